using System;

namespace WelteVan.Lite
{
    partial class Options
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Profiles");
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("Templates");
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("Settings");
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WelteVan.Lite.Options));
            this.panelSaveCancel = new System.Windows.Forms.Panel();
            this.buttonOK = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.saveButton = new System.Windows.Forms.Button();
            this.lblToolTip = new System.Windows.Forms.Label();
            this.panelOptionsTree = new System.Windows.Forms.Panel();
            this.optionsTreeView = new System.Windows.Forms.TreeView();
            this.imageListObject = new System.Windows.Forms.ImageList(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.leftDummyLabel = new System.Windows.Forms.Label();
            this.topDummyLabel = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.optionsPanel = new System.Windows.Forms.Panel();
            this.groupBoxTemplates = new System.Windows.Forms.GroupBox();
            this.templatesPanel = new System.Windows.Forms.Panel();
            this.setDefaultTemplate = new System.Windows.Forms.Button();
            this.optionsLayoutLabel = new System.Windows.Forms.Label();
            this.optionsTemplateLayoutComboBox = new System.Windows.Forms.ComboBox();
            this.optionsTemplateColorLabel = new System.Windows.Forms.Label();
            this.optionsTemplateColorsComboBox = new System.Windows.Forms.ComboBox();
            this.templatePictureBox = new System.Windows.Forms.PictureBox();
            this.templateLabel = new System.Windows.Forms.Label();
            this.groupBoxProfiles = new System.Windows.Forms.GroupBox();
            this.profilesPanel = new System.Windows.Forms.Panel();
            this.setAsDefaultButton = new System.Windows.Forms.Button();
            this.presenterEMailID = new System.Windows.Forms.TextBox();
            this.presenterEMailIDLabel = new System.Windows.Forms.Label();
            this.deleteProfileButton = new System.Windows.Forms.Button();
            this.presenterOrganization = new System.Windows.Forms.TextBox();
            this.presenterOrganizationLabel = new System.Windows.Forms.Label();
            this.addNewProfileButton = new System.Windows.Forms.Button();
            this.presenterName = new System.Windows.Forms.TextBox();
            this.presenterNameLabel = new System.Windows.Forms.Label();
            this.presenterTitle = new System.Windows.Forms.TextBox();
            this.presenterTitleLabel = new System.Windows.Forms.Label();
            this.changePresenterLogoLinkLabel = new System.Windows.Forms.LinkLabel();
            this.changePresenterImageLinkLabel = new System.Windows.Forms.LinkLabel();
            this.presenterLogo = new System.Windows.Forms.PictureBox();
            this.presenterLogoLabel = new System.Windows.Forms.Label();
            this.presenterImage = new System.Windows.Forms.PictureBox();
            this.presenterImageLabel = new System.Windows.Forms.Label();
            this.selectProfileLabel = new System.Windows.Forms.Label();
            this.profilesComboBox = new System.Windows.Forms.ComboBox();
            this.groupBoxSettings = new System.Windows.Forms.GroupBox();
            this.settingsPanel = new System.Windows.Forms.Panel();
            this.updatesLabel = new System.Windows.Forms.Label();
            this.autoUpdateCheckBox = new System.Windows.Forms.CheckBox();
            this.outputLocationTextBox = new System.Windows.Forms.TextBox();
            this.changeStoreButton = new System.Windows.Forms.Button();
            this.presentationLocationLabel = new System.Windows.Forms.Label();
            this.speakerNotesLabel = new System.Windows.Forms.Label();
            this.showSpeakerNotesCheckBox = new System.Windows.Forms.CheckBox();
            this.audioQualitycomboBox = new System.Windows.Forms.ComboBox();
            this.donotUseNarrationsRadioButton = new System.Windows.Forms.RadioButton();
            this.useNarrationsRadioButton = new System.Windows.Forms.RadioButton();
            this.imageQualityNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.imageQualityTrackBar = new System.Windows.Forms.TrackBar();
            this.slideShowSettings = new System.Windows.Forms.Label();
            this.audioQualityLabel = new System.Windows.Forms.Label();
            this.imageQualityLabel = new System.Windows.Forms.Label();
            this.folderBrowserDialogObject = new System.Windows.Forms.FolderBrowserDialog();
            this.panelSaveCancel.SuspendLayout();
            this.panelOptionsTree.SuspendLayout();
            this.optionsPanel.SuspendLayout();
            this.groupBoxTemplates.SuspendLayout();
            this.templatesPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.templatePictureBox)).BeginInit();
            this.groupBoxProfiles.SuspendLayout();
            this.profilesPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.presenterLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.presenterImage)).BeginInit();
            this.groupBoxSettings.SuspendLayout();
            this.settingsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imageQualityNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageQualityTrackBar)).BeginInit();
            this.SuspendLayout();
            // 
            // panelSaveCancel
            // 
            this.panelSaveCancel.Controls.Add(this.buttonOK);
            this.panelSaveCancel.Controls.Add(this.cancelButton);
            this.panelSaveCancel.Controls.Add(this.saveButton);
            this.panelSaveCancel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelSaveCancel.Location = new System.Drawing.Point(0, 431);
            this.panelSaveCancel.Name = "panelSaveCancel";
            this.panelSaveCancel.Size = new System.Drawing.Size(550, 43);
            this.panelSaveCancel.TabIndex = 15;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(313, 9);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(74, 24);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "Ok";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(394, 9);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(74, 24);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // saveButton
            // 
            this.saveButton.Enabled = false;
            this.saveButton.Location = new System.Drawing.Point(474, 9);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(64, 24);
            this.saveButton.TabIndex = 0;
            this.saveButton.Text = "Apply";
            this.saveButton.UseVisualStyleBackColor = true;
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // lblToolTip
            // 
            this.lblToolTip.AutoSize = true;
            this.lblToolTip.BackColor = System.Drawing.SystemColors.Info;
            this.lblToolTip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblToolTip.Location = new System.Drawing.Point(274, 217);
            this.lblToolTip.Name = "lblToolTip";
            this.lblToolTip.Size = new System.Drawing.Size(2, 15);
            this.lblToolTip.TabIndex = 17;
            this.lblToolTip.Visible = false;
            this.lblToolTip.Click += new System.EventHandler(this.lblToolTip_Click);
            // 
            // panelOptionsTree
            // 
            this.panelOptionsTree.Controls.Add(this.optionsTreeView);
            this.panelOptionsTree.Controls.Add(this.label1);
            this.panelOptionsTree.Controls.Add(this.leftDummyLabel);
            this.panelOptionsTree.Controls.Add(this.topDummyLabel);
            this.panelOptionsTree.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelOptionsTree.Location = new System.Drawing.Point(0, 0);
            this.panelOptionsTree.Name = "panelOptionsTree";
            this.panelOptionsTree.Size = new System.Drawing.Size(123, 431);
            this.panelOptionsTree.TabIndex = 18;
            // 
            // optionsTreeView
            // 
            this.optionsTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.optionsTreeView.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.optionsTreeView.FullRowSelect = true;
            this.optionsTreeView.HideSelection = false;
            this.optionsTreeView.ImageIndex = 0;
            this.optionsTreeView.ImageList = this.imageListObject;
            this.optionsTreeView.Location = new System.Drawing.Point(10, 7);
            this.optionsTreeView.Name = "optionsTreeView";
            treeNode1.ImageIndex = 1;
            treeNode1.Name = "profilesNode";
            treeNode1.SelectedImageKey = "profile_ico.gif";
            treeNode1.Text = "Profiles";
            treeNode2.ImageKey = "template.gif";
            treeNode2.Name = "templatesNode";
            treeNode2.SelectedImageKey = "template.gif";
            treeNode2.Text = "Templates";
            treeNode3.Name = "settingsNode";
            treeNode3.SelectedImageKey = "settings.gif";
            treeNode3.Text = "Settings";
            this.optionsTreeView.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2,
            treeNode3});
            this.optionsTreeView.SelectedImageIndex = 0;
            this.optionsTreeView.ShowLines = false;
            this.optionsTreeView.ShowRootLines = false;
            this.optionsTreeView.Size = new System.Drawing.Size(103, 424);
            this.optionsTreeView.TabIndex = 1;
            this.optionsTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.optionsTreeView_AfterSelect);
            // 
            // imageListObject
            // 
            this.imageListObject.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListObject.ImageStream")));
            this.imageListObject.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListObject.Images.SetKeyName(0, "settings.gif");
            this.imageListObject.Images.SetKeyName(1, "profile_ico.gif");
            this.imageListObject.Images.SetKeyName(2, "template.gif");
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Right;
            this.label1.Location = new System.Drawing.Point(113, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(10, 13);
            this.label1.TabIndex = 14;
            this.label1.Text = " ";
            // 
            // leftDummyLabel
            // 
            this.leftDummyLabel.AutoSize = true;
            this.leftDummyLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.leftDummyLabel.Location = new System.Drawing.Point(0, 7);
            this.leftDummyLabel.Name = "leftDummyLabel";
            this.leftDummyLabel.Size = new System.Drawing.Size(10, 13);
            this.leftDummyLabel.TabIndex = 1;
            this.leftDummyLabel.Text = " ";
            // 
            // topDummyLabel
            // 
            this.topDummyLabel.AutoSize = true;
            this.topDummyLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.topDummyLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 5.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.topDummyLabel.Location = new System.Drawing.Point(0, 0);
            this.topDummyLabel.Name = "topDummyLabel";
            this.topDummyLabel.Size = new System.Drawing.Size(0, 7);
            this.topDummyLabel.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Dock = System.Windows.Forms.DockStyle.Right;
            this.label2.Location = new System.Drawing.Point(540, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(10, 13);
            this.label2.TabIndex = 20;
            this.label2.Text = " ";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Dock = System.Windows.Forms.DockStyle.Top;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 5.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(123, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(0, 7);
            this.label3.TabIndex = 22;
            // 
            // optionsPanel
            // 
            this.optionsPanel.Controls.Add(this.groupBoxTemplates);
            this.optionsPanel.Controls.Add(this.groupBoxProfiles);
            this.optionsPanel.Controls.Add(this.groupBoxSettings);
            this.optionsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.optionsPanel.Location = new System.Drawing.Point(123, 7);
            this.optionsPanel.Name = "optionsPanel";
            this.optionsPanel.Size = new System.Drawing.Size(417, 424);
            this.optionsPanel.TabIndex = 23;
            // 
            // groupBoxTemplates
            // 
            this.groupBoxTemplates.Controls.Add(this.templatesPanel);
            this.groupBoxTemplates.Location = new System.Drawing.Point(6, 3);
            this.groupBoxTemplates.Name = "groupBoxTemplates";
            this.groupBoxTemplates.Size = new System.Drawing.Size(201, 203);
            this.groupBoxTemplates.TabIndex = 20;
            this.groupBoxTemplates.TabStop = false;
            this.groupBoxTemplates.Text = "Templates";
            // 
            // templatesPanel
            // 
            this.templatesPanel.Controls.Add(this.setDefaultTemplate);
            this.templatesPanel.Controls.Add(this.optionsLayoutLabel);
            this.templatesPanel.Controls.Add(this.optionsTemplateLayoutComboBox);
            this.templatesPanel.Controls.Add(this.optionsTemplateColorLabel);
            this.templatesPanel.Controls.Add(this.optionsTemplateColorsComboBox);
            this.templatesPanel.Controls.Add(this.templatePictureBox);
            this.templatesPanel.Controls.Add(this.templateLabel);
            this.templatesPanel.Location = new System.Drawing.Point(6, 19);
            this.templatesPanel.Name = "templatesPanel";
            this.templatesPanel.Size = new System.Drawing.Size(160, 154);
            this.templatesPanel.TabIndex = 18;
            this.templatesPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.templatesPanel_Paint);
            // 
            // setDefaultTemplate
            // 
            this.setDefaultTemplate.AutoSize = true;
            this.setDefaultTemplate.FlatAppearance.BorderSize = 0;
            this.setDefaultTemplate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.setDefaultTemplate.Image = ((System.Drawing.Image)(resources.GetObject("setDefaultTemplate.Image")));
            this.setDefaultTemplate.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.setDefaultTemplate.Location = new System.Drawing.Point(219, 367);
            this.setDefaultTemplate.Name = "setDefaultTemplate";
            this.setDefaultTemplate.Size = new System.Drawing.Size(107, 27);
            this.setDefaultTemplate.TabIndex = 39;
            this.setDefaultTemplate.Text = "Set as Default";
            this.setDefaultTemplate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.setDefaultTemplate.UseVisualStyleBackColor = true;
            this.setDefaultTemplate.Click += new System.EventHandler(this.setDefaultTemplate_Click);
            // 
            // optionsLayoutLabel
            // 
            this.optionsLayoutLabel.AutoSize = true;
            this.optionsLayoutLabel.Location = new System.Drawing.Point(44, 340);
            this.optionsLayoutLabel.Name = "optionsLayoutLabel";
            this.optionsLayoutLabel.Size = new System.Drawing.Size(79, 13);
            this.optionsLayoutLabel.TabIndex = 33;
            this.optionsLayoutLabel.Text = "Select Layout :";
            // 
            // optionsTemplateLayoutComboBox
            // 
            this.optionsTemplateLayoutComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.optionsTemplateLayoutComboBox.FormattingEnabled = true;
            this.optionsTemplateLayoutComboBox.Items.AddRange(new object[] {
            "E-Learning Compact",
            "E-Learning Standard",
            "Trade Show"});
            this.optionsTemplateLayoutComboBox.Location = new System.Drawing.Point(128, 337);
            this.optionsTemplateLayoutComboBox.Name = "optionsTemplateLayoutComboBox";
            this.optionsTemplateLayoutComboBox.Size = new System.Drawing.Size(214, 21);
            this.optionsTemplateLayoutComboBox.TabIndex = 34;
            this.optionsTemplateLayoutComboBox.SelectedIndexChanged += new System.EventHandler(this.optionsTemplateLayoutComboBox_SelectedIndexChanged);
            // 
            // optionsTemplateColorLabel
            // 
            this.optionsTemplateColorLabel.AutoSize = true;
            this.optionsTemplateColorLabel.Location = new System.Drawing.Point(52, 308);
            this.optionsTemplateColorLabel.Name = "optionsTemplateColorLabel";
            this.optionsTemplateColorLabel.Size = new System.Drawing.Size(71, 13);
            this.optionsTemplateColorLabel.TabIndex = 31;
            this.optionsTemplateColorLabel.Text = "Select Color :";
            // 
            // optionsTemplateColorsComboBox
            // 
            this.optionsTemplateColorsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.optionsTemplateColorsComboBox.FormattingEnabled = true;
            this.optionsTemplateColorsComboBox.Items.AddRange(new object[] {
            "Blue",
            "Brown",
            "Dark Green",
            "Green",
            "Purple",
            "Silver"});
            this.optionsTemplateColorsComboBox.Location = new System.Drawing.Point(128, 308);
            this.optionsTemplateColorsComboBox.Name = "optionsTemplateColorsComboBox";
            this.optionsTemplateColorsComboBox.Size = new System.Drawing.Size(100, 21);
            this.optionsTemplateColorsComboBox.TabIndex = 32;
            this.optionsTemplateColorsComboBox.SelectedIndexChanged += new System.EventHandler(this.optionsTemplateColorsComboBox_SelectedIndexChanged);
            // 
            // templatePictureBox
            // 
            this.templatePictureBox.Image = global::WelteVan.Lite.Properties.Resources.silverXp1;
            this.templatePictureBox.Location = new System.Drawing.Point(42, 52);
            this.templatePictureBox.Name = "templatePictureBox";
            this.templatePictureBox.Size = new System.Drawing.Size(320, 240);
            this.templatePictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.templatePictureBox.TabIndex = 30;
            this.templatePictureBox.TabStop = false;
            this.templatePictureBox.Click += new System.EventHandler(this.templatePictureBox_Click);
            // 
            // templateLabel
            // 
            this.templateLabel.AutoSize = true;
            this.templateLabel.Location = new System.Drawing.Point(18, 24);
            this.templateLabel.Name = "templateLabel";
            this.templateLabel.Size = new System.Drawing.Size(51, 13);
            this.templateLabel.TabIndex = 29;
            this.templateLabel.Text = "Template";
            // 
            // groupBoxProfiles
            // 
            this.groupBoxProfiles.Controls.Add(this.profilesPanel);
            this.groupBoxProfiles.Location = new System.Drawing.Point(13, 5);
            this.groupBoxProfiles.Name = "groupBoxProfiles";
            this.groupBoxProfiles.Size = new System.Drawing.Size(456, 388);
            this.groupBoxProfiles.TabIndex = 18;
            this.groupBoxProfiles.TabStop = false;
            this.groupBoxProfiles.Text = "Profiles";
            // 
            // profilesPanel
            // 
            this.profilesPanel.Controls.Add(this.setAsDefaultButton);
            this.profilesPanel.Controls.Add(this.presenterEMailID);
            this.profilesPanel.Controls.Add(this.presenterEMailIDLabel);
            this.profilesPanel.Controls.Add(this.deleteProfileButton);
            this.profilesPanel.Controls.Add(this.presenterOrganization);
            this.profilesPanel.Controls.Add(this.presenterOrganizationLabel);
            this.profilesPanel.Controls.Add(this.addNewProfileButton);
            this.profilesPanel.Controls.Add(this.presenterName);
            this.profilesPanel.Controls.Add(this.presenterNameLabel);
            this.profilesPanel.Controls.Add(this.presenterTitle);
            this.profilesPanel.Controls.Add(this.presenterTitleLabel);
            this.profilesPanel.Controls.Add(this.changePresenterLogoLinkLabel);
            this.profilesPanel.Controls.Add(this.changePresenterImageLinkLabel);
            this.profilesPanel.Controls.Add(this.presenterLogo);
            this.profilesPanel.Controls.Add(this.presenterLogoLabel);
            this.profilesPanel.Controls.Add(this.presenterImage);
            this.profilesPanel.Controls.Add(this.presenterImageLabel);
            this.profilesPanel.Controls.Add(this.selectProfileLabel);
            this.profilesPanel.Controls.Add(this.profilesComboBox);
            this.profilesPanel.Location = new System.Drawing.Point(0, -1);
            this.profilesPanel.Name = "profilesPanel";
            this.profilesPanel.Size = new System.Drawing.Size(321, 316);
            this.profilesPanel.TabIndex = 17;
            // 
            // setAsDefaultButton
            // 
            this.setAsDefaultButton.AutoSize = true;
            this.setAsDefaultButton.FlatAppearance.BorderSize = 0;
            this.setAsDefaultButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.setAsDefaultButton.Image = global::WelteVan.Lite.Properties.Resources._default;
            this.setAsDefaultButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.setAsDefaultButton.Location = new System.Drawing.Point(288, 369);
            this.setAsDefaultButton.Name = "setAsDefaultButton";
            this.setAsDefaultButton.Size = new System.Drawing.Size(107, 30);
            this.setAsDefaultButton.TabIndex = 10;
            this.setAsDefaultButton.Text = "Set as Default";
            this.setAsDefaultButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.setAsDefaultButton.UseVisualStyleBackColor = true;
            this.setAsDefaultButton.Click += new System.EventHandler(this.setAsDefaultButton_Click);
            // 
            // presenterEMailID
            // 
            this.presenterEMailID.Location = new System.Drawing.Point(215, 185);
            this.presenterEMailID.Name = "presenterEMailID";
            this.presenterEMailID.Size = new System.Drawing.Size(169, 21);
            this.presenterEMailID.TabIndex = 5;
            this.presenterEMailID.TextChanged += new System.EventHandler(this.presenterEMailID_TextChanged);
            this.presenterEMailID.KeyDown += new System.Windows.Forms.KeyEventHandler(this.presenterEMailID_KeyDown);
            // 
            // presenterEMailIDLabel
            // 
            this.presenterEMailIDLabel.AutoSize = true;
            this.presenterEMailIDLabel.Location = new System.Drawing.Point(176, 185);
            this.presenterEMailIDLabel.Name = "presenterEMailIDLabel";
            this.presenterEMailIDLabel.Size = new System.Drawing.Size(35, 13);
            this.presenterEMailIDLabel.TabIndex = 64;
            this.presenterEMailIDLabel.Text = "E-mail";
            // 
            // deleteProfileButton
            // 
            this.deleteProfileButton.AutoSize = true;
            this.deleteProfileButton.FlatAppearance.BorderSize = 0;
            this.deleteProfileButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.deleteProfileButton.Image = global::WelteVan.Lite.Properties.Resources.delete;
            this.deleteProfileButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.deleteProfileButton.Location = new System.Drawing.Point(211, 369);
            this.deleteProfileButton.Name = "deleteProfileButton";
            this.deleteProfileButton.Size = new System.Drawing.Size(74, 30);
            this.deleteProfileButton.TabIndex = 9;
            this.deleteProfileButton.Text = "Delete";
            this.deleteProfileButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.deleteProfileButton.UseVisualStyleBackColor = true;
            this.deleteProfileButton.Click += new System.EventHandler(this.deleteProfileButton_Click);
            // 
            // presenterOrganization
            // 
            this.presenterOrganization.Location = new System.Drawing.Point(215, 157);
            this.presenterOrganization.Name = "presenterOrganization";
            this.presenterOrganization.Size = new System.Drawing.Size(169, 21);
            this.presenterOrganization.TabIndex = 4;
            this.presenterOrganization.TextChanged += new System.EventHandler(this.presenterOrganization_TextChanged);
            // 
            // presenterOrganizationLabel
            // 
            this.presenterOrganizationLabel.AutoSize = true;
            this.presenterOrganizationLabel.Location = new System.Drawing.Point(143, 158);
            this.presenterOrganizationLabel.Name = "presenterOrganizationLabel";
            this.presenterOrganizationLabel.Size = new System.Drawing.Size(68, 13);
            this.presenterOrganizationLabel.TabIndex = 62;
            this.presenterOrganizationLabel.Text = "Organisation";
            // 
            // addNewProfileButton
            // 
            this.addNewProfileButton.AutoSize = true;
            this.addNewProfileButton.FlatAppearance.BorderSize = 0;
            this.addNewProfileButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.addNewProfileButton.Image = global::WelteVan.Lite.Properties.Resources.new_profile;
            this.addNewProfileButton.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.addNewProfileButton.Location = new System.Drawing.Point(148, 369);
            this.addNewProfileButton.Name = "addNewProfileButton";
            this.addNewProfileButton.Size = new System.Drawing.Size(60, 30);
            this.addNewProfileButton.TabIndex = 8;
            this.addNewProfileButton.Text = "New";
            this.addNewProfileButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.addNewProfileButton.UseVisualStyleBackColor = true;
            this.addNewProfileButton.Click += new System.EventHandler(this.addNewProfileButton_Click);
            // 
            // presenterName
            // 
            this.presenterName.Location = new System.Drawing.Point(215, 129);
            this.presenterName.Name = "presenterName";
            this.presenterName.Size = new System.Drawing.Size(169, 21);
            this.presenterName.TabIndex = 3;
            this.presenterName.TextChanged += new System.EventHandler(this.presenterName_TextChanged);
            // 
            // presenterNameLabel
            // 
            this.presenterNameLabel.AutoSize = true;
            this.presenterNameLabel.Location = new System.Drawing.Point(174, 131);
            this.presenterNameLabel.Name = "presenterNameLabel";
            this.presenterNameLabel.Size = new System.Drawing.Size(34, 13);
            this.presenterNameLabel.TabIndex = 60;
            this.presenterNameLabel.Text = "Name";
            // 
            // presenterTitle
            // 
            this.presenterTitle.Location = new System.Drawing.Point(215, 101);
            this.presenterTitle.Name = "presenterTitle";
            this.presenterTitle.Size = new System.Drawing.Size(169, 21);
            this.presenterTitle.TabIndex = 2;
            this.presenterTitle.TextChanged += new System.EventHandler(this.presenterTitle_TextChanged);
            // 
            // presenterTitleLabel
            // 
            this.presenterTitleLabel.AutoSize = true;
            this.presenterTitleLabel.Location = new System.Drawing.Point(182, 103);
            this.presenterTitleLabel.Name = "presenterTitleLabel";
            this.presenterTitleLabel.Size = new System.Drawing.Size(27, 13);
            this.presenterTitleLabel.TabIndex = 58;
            this.presenterTitleLabel.Text = "Title";
            // 
            // changePresenterLogoLinkLabel
            // 
            this.changePresenterLogoLinkLabel.AutoSize = true;
            this.changePresenterLogoLinkLabel.Location = new System.Drawing.Point(29, 336);
            this.changePresenterLogoLinkLabel.Name = "changePresenterLogoLinkLabel";
            this.changePresenterLogoLinkLabel.Size = new System.Drawing.Size(106, 13);
            this.changePresenterLogoLinkLabel.TabIndex = 7;
            this.changePresenterLogoLinkLabel.TabStop = true;
            this.changePresenterLogoLinkLabel.Text = "Set Presenter\'s Logo";
            this.changePresenterLogoLinkLabel.Click += new System.EventHandler(this.changePresenterLogoLinkLabel_Click);
            this.changePresenterLogoLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.changePresenterLogoLinkLabel_LinkClicked);
            // 
            // changePresenterImageLinkLabel
            // 
            this.changePresenterImageLinkLabel.AutoSize = true;
            this.changePresenterImageLinkLabel.Location = new System.Drawing.Point(29, 228);
            this.changePresenterImageLinkLabel.Name = "changePresenterImageLinkLabel";
            this.changePresenterImageLinkLabel.Size = new System.Drawing.Size(113, 13);
            this.changePresenterImageLinkLabel.TabIndex = 6;
            this.changePresenterImageLinkLabel.TabStop = true;
            this.changePresenterImageLinkLabel.Text = "Set Presenter\'s Image";
            this.changePresenterImageLinkLabel.Click += new System.EventHandler(this.changePresenterImageLinkLabel_Click);
            this.changePresenterImageLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.changePresenterImageLinkLabel_LinkClicked);
            // 
            // presenterLogo
            // 
            this.presenterLogo.ErrorImage = global::WelteVan.Lite.Properties.Resources.logo;
            this.presenterLogo.Image = global::WelteVan.Lite.Properties.Resources.logo;
            this.presenterLogo.Location = new System.Drawing.Point(32, 273);
            this.presenterLogo.Name = "presenterLogo";
            this.presenterLogo.Size = new System.Drawing.Size(240, 55);
            this.presenterLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.presenterLogo.TabIndex = 55;
            this.presenterLogo.TabStop = false;
            this.presenterLogo.Tag = "\"\"";
            this.presenterLogo.Click += new System.EventHandler(this.presenterLogo_Click);
            // 
            // presenterLogoLabel
            // 
            this.presenterLogoLabel.AutoSize = true;
            this.presenterLogoLabel.Location = new System.Drawing.Point(24, 256);
            this.presenterLogoLabel.Name = "presenterLogoLabel";
            this.presenterLogoLabel.Size = new System.Drawing.Size(87, 13);
            this.presenterLogoLabel.TabIndex = 54;
            this.presenterLogoLabel.Text = "Presenter\'s Logo";
            // 
            // presenterImage
            // 
            this.presenterImage.ErrorImage = global::WelteVan.Lite.Properties.Resources.avatar;
            this.presenterImage.Image = global::WelteVan.Lite.Properties.Resources.avatar;
            this.presenterImage.Location = new System.Drawing.Point(32, 81);
            this.presenterImage.Name = "presenterImage";
            this.presenterImage.Size = new System.Drawing.Size(105, 144);
            this.presenterImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.presenterImage.TabIndex = 53;
            this.presenterImage.TabStop = false;
            this.presenterImage.Tag = "\"\"";
            // 
            // presenterImageLabel
            // 
            this.presenterImageLabel.AutoSize = true;
            this.presenterImageLabel.Location = new System.Drawing.Point(19, 60);
            this.presenterImageLabel.Name = "presenterImageLabel";
            this.presenterImageLabel.Size = new System.Drawing.Size(94, 13);
            this.presenterImageLabel.TabIndex = 52;
            this.presenterImageLabel.Text = "Presenter\'s Image";
            // 
            // selectProfileLabel
            // 
            this.selectProfileLabel.AutoSize = true;
            this.selectProfileLabel.Location = new System.Drawing.Point(19, 22);
            this.selectProfileLabel.Name = "selectProfileLabel";
            this.selectProfileLabel.Size = new System.Drawing.Size(67, 13);
            this.selectProfileLabel.TabIndex = 27;
            this.selectProfileLabel.Text = "Profile Name";
            // 
            // profilesComboBox
            // 
            this.profilesComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.profilesComboBox.FormattingEnabled = true;
            this.profilesComboBox.Location = new System.Drawing.Point(92, 19);
            this.profilesComboBox.Name = "profilesComboBox";
            this.profilesComboBox.Size = new System.Drawing.Size(200, 21);
            this.profilesComboBox.TabIndex = 1;
            this.profilesComboBox.SelectedIndexChanged += new System.EventHandler(this.profilesComboBox_SelectedIndexChanged);
            this.profilesComboBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.profilesComboBox_KeyUp);
            this.profilesComboBox.Click += new System.EventHandler(this.profilesComboBox_Click);
            this.profilesComboBox.LostFocus += new System.EventHandler(this.profilesComboBox_LostFocus);
            // 
            // groupBoxSettings
            // 
            this.groupBoxSettings.Controls.Add(this.settingsPanel);
            this.groupBoxSettings.Location = new System.Drawing.Point(7, 204);
            this.groupBoxSettings.Name = "groupBoxSettings";
            this.groupBoxSettings.Size = new System.Drawing.Size(188, 122);
            this.groupBoxSettings.TabIndex = 19;
            this.groupBoxSettings.TabStop = false;
            this.groupBoxSettings.Text = "Settings";
            // 
            // settingsPanel
            // 
            this.settingsPanel.Controls.Add(this.updatesLabel);
            this.settingsPanel.Controls.Add(this.autoUpdateCheckBox);
            this.settingsPanel.Controls.Add(this.outputLocationTextBox);
            this.settingsPanel.Controls.Add(this.changeStoreButton);
            this.settingsPanel.Controls.Add(this.presentationLocationLabel);
            this.settingsPanel.Controls.Add(this.speakerNotesLabel);
            this.settingsPanel.Controls.Add(this.showSpeakerNotesCheckBox);
            this.settingsPanel.Controls.Add(this.audioQualitycomboBox);
            this.settingsPanel.Controls.Add(this.donotUseNarrationsRadioButton);
            this.settingsPanel.Controls.Add(this.useNarrationsRadioButton);
            this.settingsPanel.Controls.Add(this.imageQualityNumericUpDown);
            this.settingsPanel.Controls.Add(this.imageQualityTrackBar);
            this.settingsPanel.Controls.Add(this.slideShowSettings);
            this.settingsPanel.Controls.Add(this.audioQualityLabel);
            this.settingsPanel.Controls.Add(this.imageQualityLabel);
            this.settingsPanel.Location = new System.Drawing.Point(-150, -303);
            this.settingsPanel.Name = "settingsPanel";
            this.settingsPanel.Size = new System.Drawing.Size(508, 479);
            this.settingsPanel.TabIndex = 15;
            this.settingsPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.settingsPanel_Paint);
            // 
            // updatesLabel
            // 
            this.updatesLabel.AutoSize = true;
            this.updatesLabel.Location = new System.Drawing.Point(25, 266);
            this.updatesLabel.Name = "updatesLabel";
            this.updatesLabel.Size = new System.Drawing.Size(133, 13);
            this.updatesLabel.TabIndex = 117;
            this.updatesLabel.Text = "authorPOINT Lite Updates";
            // 
            // autoUpdateCheckBox
            // 
            this.autoUpdateCheckBox.AutoSize = true;
            this.autoUpdateCheckBox.Checked = true;
            this.autoUpdateCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.autoUpdateCheckBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.autoUpdateCheckBox.Location = new System.Drawing.Point(63, 288);
            this.autoUpdateCheckBox.Name = "autoUpdateCheckBox";
            this.autoUpdateCheckBox.Size = new System.Drawing.Size(280, 17);
            this.autoUpdateCheckBox.TabIndex = 116;
            this.autoUpdateCheckBox.Text = "Check for the updates automatically (Recommended)";
            this.autoUpdateCheckBox.UseVisualStyleBackColor = true;
            this.autoUpdateCheckBox.CheckedChanged += new System.EventHandler(this.autoUpdateCheckBox_CheckedChanged);
            // 
            // outputLocationTextBox
            // 
            this.outputLocationTextBox.BackColor = System.Drawing.SystemColors.Control;
            this.outputLocationTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.outputLocationTextBox.Location = new System.Drawing.Point(72, 349);
            this.outputLocationTextBox.Name = "outputLocationTextBox";
            this.outputLocationTextBox.ReadOnly = true;
            this.outputLocationTextBox.Size = new System.Drawing.Size(309, 14);
            this.outputLocationTextBox.TabIndex = 115;
            // 
            // changeStoreButton
            // 
            this.changeStoreButton.Location = new System.Drawing.Point(313, 363);
            this.changeStoreButton.Name = "changeStoreButton";
            this.changeStoreButton.Size = new System.Drawing.Size(75, 23);
            this.changeStoreButton.TabIndex = 7;
            this.changeStoreButton.Text = "Change";
            this.changeStoreButton.UseVisualStyleBackColor = true;
            this.changeStoreButton.Click += new System.EventHandler(this.changeStoreButton_Click);
            this.changeStoreButton.ClientSizeChanged += new System.EventHandler(this.changeStoreButton_ClientSizeChanged);
            // 
            // presentationLocationLabel
            // 
            this.presentationLocationLabel.AutoSize = true;
            this.presentationLocationLabel.Location = new System.Drawing.Point(25, 325);
            this.presentationLocationLabel.Name = "presentationLocationLabel";
            this.presentationLocationLabel.Size = new System.Drawing.Size(171, 13);
            this.presentationLocationLabel.TabIndex = 113;
            this.presentationLocationLabel.Text = "Default Location for Presentations";
            // 
            // speakerNotesLabel
            // 
            this.speakerNotesLabel.AutoSize = true;
            this.speakerNotesLabel.Location = new System.Drawing.Point(25, 205);
            this.speakerNotesLabel.Name = "speakerNotesLabel";
            this.speakerNotesLabel.Size = new System.Drawing.Size(77, 13);
            this.speakerNotesLabel.TabIndex = 112;
            this.speakerNotesLabel.Text = "Speaker Notes";
            // 
            // showSpeakerNotesCheckBox
            // 
            this.showSpeakerNotesCheckBox.AutoSize = true;
            this.showSpeakerNotesCheckBox.Checked = true;
            this.showSpeakerNotesCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.showSpeakerNotesCheckBox.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.showSpeakerNotesCheckBox.Location = new System.Drawing.Point(63, 222);
            this.showSpeakerNotesCheckBox.Name = "showSpeakerNotesCheckBox";
            this.showSpeakerNotesCheckBox.Size = new System.Drawing.Size(190, 17);
            this.showSpeakerNotesCheckBox.TabIndex = 6;
            this.showSpeakerNotesCheckBox.Text = "Show Speaker Notes in the output";
            this.showSpeakerNotesCheckBox.UseVisualStyleBackColor = true;
            this.showSpeakerNotesCheckBox.CheckedChanged += new System.EventHandler(this.optionsSettingSpeakerNotesCheckBox_CheckedChanged);
            // 
            // audioQualitycomboBox
            // 
            this.audioQualitycomboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.audioQualitycomboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.audioQualitycomboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.audioQualitycomboBox.FormattingEnabled = true;
            this.audioQualitycomboBox.ItemHeight = 13;
            this.audioQualitycomboBox.Items.AddRange(new object[] {
            "Very Low",
            "Low",
            "Medium",
            "High"});
            this.audioQualitycomboBox.Location = new System.Drawing.Point(63, 110);
            this.audioQualitycomboBox.Name = "audioQualitycomboBox";
            this.audioQualitycomboBox.Size = new System.Drawing.Size(132, 21);
            this.audioQualitycomboBox.TabIndex = 110;
            this.audioQualitycomboBox.SelectionChangeCommitted += new System.EventHandler(this.audioQualitycomboBox_SelectionChangeCommitted);
            this.audioQualitycomboBox.SelectedIndexChanged += new System.EventHandler(this.audioQualitycomboBox_SelectedIndexChanged);
            // 
            // donotUseNarrationsRadioButton
            //
            this.donotUseNarrationsRadioButton.AutoSize = true;
            this.donotUseNarrationsRadioButton.Location = new System.Drawing.Point(170, 169);
            this.donotUseNarrationsRadioButton.Name = "donotUseNarrationsRadioButton";
            this.donotUseNarrationsRadioButton.Size = new System.Drawing.Size(77, 17);
            this.donotUseNarrationsRadioButton.TabIndex = 5;
            this.donotUseNarrationsRadioButton.Text = "Do not use";
            this.donotUseNarrationsRadioButton.UseVisualStyleBackColor = true;
            this.donotUseNarrationsRadioButton.CheckedChanged += new System.EventHandler(this.donotUseNarrationsRadioButton_CheckedChanged);
            // 
            // useNarrationsRadioButton
            // 
            this.useNarrationsRadioButton.AutoSize = true;
            this.useNarrationsRadioButton.Checked = true;
            this.useNarrationsRadioButton.Location = new System.Drawing.Point(63, 169);
            this.useNarrationsRadioButton.Name = "useNarrationsRadioButton";
            this.useNarrationsRadioButton.Size = new System.Drawing.Size(83, 17);
            this.useNarrationsRadioButton.TabIndex = 4;
            this.useNarrationsRadioButton.TabStop = true;
            this.useNarrationsRadioButton.Text = "Use if found";
            this.useNarrationsRadioButton.UseVisualStyleBackColor = true;
            this.useNarrationsRadioButton.CheckedChanged += new System.EventHandler(this.useNarrationsRadioButton_CheckedChanged);
            // 
            // imageQualityNumericUpDown
            // 
            this.imageQualityNumericUpDown.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.imageQualityNumericUpDown.Location = new System.Drawing.Point(311, 52);
            this.imageQualityNumericUpDown.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.imageQualityNumericUpDown.Name = "imageQualityNumericUpDown";
            this.imageQualityNumericUpDown.Size = new System.Drawing.Size(39, 21);
            this.imageQualityNumericUpDown.TabIndex = 2;
            this.imageQualityNumericUpDown.Value = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.imageQualityNumericUpDown.ValueChanged += new System.EventHandler(this.imageQualityNumericUpDown_ValueChanged);
            // 
            // imageQualityTrackBar
            // 
            this.imageQualityTrackBar.BackColor = System.Drawing.SystemColors.Control;
            this.imageQualityTrackBar.Location = new System.Drawing.Point(63, 45);
            this.imageQualityTrackBar.Minimum = 1;
            this.imageQualityTrackBar.Name = "imageQualityTrackBar";
            this.imageQualityTrackBar.Size = new System.Drawing.Size(241, 45);
            this.imageQualityTrackBar.TabIndex = 1;
            this.imageQualityTrackBar.Value = 6;
            this.imageQualityTrackBar.ValueChanged += new System.EventHandler(this.imageQualityTrackBar_ValueChanged);
            this.imageQualityTrackBar.Scroll += new System.EventHandler(this.imageQualityTrackBar_Scroll);
            // 
            // slideShowSettings
            // 
            this.slideShowSettings.AutoSize = true;
            this.slideShowSettings.Location = new System.Drawing.Point(25, 147);
            this.slideShowSettings.Name = "slideShowSettings";
            this.slideShowSettings.Size = new System.Drawing.Size(145, 13);
            this.slideShowSettings.TabIndex = 105;
            this.slideShowSettings.Text = "Narrations/Rehearse Timings";
            // 
            // audioQualityLabel
            // 
            this.audioQualityLabel.AutoSize = true;
            this.audioQualityLabel.Location = new System.Drawing.Point(25, 90);
            this.audioQualityLabel.Name = "audioQualityLabel";
            this.audioQualityLabel.Size = new System.Drawing.Size(71, 13);
            this.audioQualityLabel.TabIndex = 104;
            this.audioQualityLabel.Text = "Audio Quality";
            // 
            // imageQualityLabel
            // 
            this.imageQualityLabel.AutoSize = true;
            this.imageQualityLabel.Location = new System.Drawing.Point(25, 29);
            this.imageQualityLabel.Name = "imageQualityLabel";
            this.imageQualityLabel.Size = new System.Drawing.Size(74, 13);
            this.imageQualityLabel.TabIndex = 103;
            this.imageQualityLabel.Text = "Image Quality";
            // 
            // Options
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(550, 474);
            this.Controls.Add(this.optionsPanel);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.panelOptionsTree);
            this.Controls.Add(this.lblToolTip);
            this.Controls.Add(this.panelSaveCancel);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Options";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Options";
            this.Load += new System.EventHandler(this.Options_Load);
            this.panelSaveCancel.ResumeLayout(false);
            this.panelOptionsTree.ResumeLayout(false);
            this.panelOptionsTree.PerformLayout();
            this.optionsPanel.ResumeLayout(false);
            this.groupBoxTemplates.ResumeLayout(false);
            this.templatesPanel.ResumeLayout(false);
            this.templatesPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.templatePictureBox)).EndInit();
            this.groupBoxProfiles.ResumeLayout(false);
            this.profilesPanel.ResumeLayout(false);
            this.profilesPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.presenterLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.presenterImage)).EndInit();
            this.groupBoxSettings.ResumeLayout(false);
            this.settingsPanel.ResumeLayout(false);
            this.settingsPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imageQualityNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageQualityTrackBar)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private System.Windows.Forms.Panel panelSaveCancel;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button saveButton;
        private System.Windows.Forms.Label lblToolTip;
        private System.Windows.Forms.Panel panelOptionsTree;
        private System.Windows.Forms.Label leftDummyLabel;
        private System.Windows.Forms.Label topDummyLabel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel optionsPanel;
        private System.Windows.Forms.GroupBox groupBoxTemplates;
        private System.Windows.Forms.Panel templatesPanel;
        private System.Windows.Forms.Label optionsLayoutLabel;
        private System.Windows.Forms.ComboBox optionsTemplateLayoutComboBox;
        private System.Windows.Forms.Label optionsTemplateColorLabel;
        private System.Windows.Forms.ComboBox optionsTemplateColorsComboBox;
        private System.Windows.Forms.PictureBox templatePictureBox;
        private System.Windows.Forms.Label templateLabel;
        private System.Windows.Forms.GroupBox groupBoxSettings;
        private System.Windows.Forms.Panel settingsPanel;
        private System.Windows.Forms.Button changeStoreButton;
        private System.Windows.Forms.Label presentationLocationLabel;
        private System.Windows.Forms.Label speakerNotesLabel;
        private System.Windows.Forms.CheckBox showSpeakerNotesCheckBox;
        private System.Windows.Forms.ComboBox audioQualitycomboBox;
        private System.Windows.Forms.RadioButton donotUseNarrationsRadioButton;
        private System.Windows.Forms.RadioButton useNarrationsRadioButton;
        private System.Windows.Forms.NumericUpDown imageQualityNumericUpDown;
        private System.Windows.Forms.TrackBar imageQualityTrackBar;
        private System.Windows.Forms.Label slideShowSettings;
        private System.Windows.Forms.Label audioQualityLabel;
        private System.Windows.Forms.Label imageQualityLabel;
        private System.Windows.Forms.GroupBox groupBoxProfiles;
        private System.Windows.Forms.Panel profilesPanel;
        private System.Windows.Forms.TextBox presenterEMailID;
        private System.Windows.Forms.Label presenterEMailIDLabel;
        private System.Windows.Forms.TextBox presenterOrganization;
        private System.Windows.Forms.Label presenterOrganizationLabel;
        private System.Windows.Forms.TextBox presenterName;
        private System.Windows.Forms.Label presenterNameLabel;
        private System.Windows.Forms.TextBox presenterTitle;
        private System.Windows.Forms.Label presenterTitleLabel;
        private System.Windows.Forms.LinkLabel changePresenterLogoLinkLabel;
        private System.Windows.Forms.LinkLabel changePresenterImageLinkLabel;
        private System.Windows.Forms.PictureBox presenterLogo;
        private System.Windows.Forms.Label presenterLogoLabel;
        private System.Windows.Forms.PictureBox presenterImage;
        private System.Windows.Forms.Label presenterImageLabel;
        private System.Windows.Forms.Label selectProfileLabel;
        private System.Windows.Forms.ComboBox profilesComboBox;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button setAsDefaultButton;
        private System.Windows.Forms.Button deleteProfileButton;
        private System.Windows.Forms.Button addNewProfileButton;
        private System.Windows.Forms.Button setDefaultTemplate;
        private System.Windows.Forms.TextBox outputLocationTextBox;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialogObject;
        private System.Windows.Forms.ImageList imageListObject;
        private System.Windows.Forms.Label updatesLabel;
        private System.Windows.Forms.CheckBox autoUpdateCheckBox;
        private System.Windows.Forms.TreeView optionsTreeView;

        #region Variables

        short selectedPanelIndex;
        #endregion

      #endregion
    }
}
