using System;
using System.Windows.Forms;

namespace WelteVan.Lite
{
    partial class UploadToAuthorSTREAM
    {
        private System.Windows.Forms.GroupBox grpSubmitOptions;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button uploadButton;
        private System.Windows.Forms.Panel pnlValidateUser;
        private System.Windows.Forms.GroupBox grpValidateUser;
        private System.Windows.Forms.LinkLabel llblForgetPassword;
        private System.Windows.Forms.LinkLabel llblSignUp;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.Label lblUserName;
        private System.Windows.Forms.Timer timerFTPUpload;
        private System.Windows.Forms.ContextMenuStrip listViewContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem editDetailsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyURLToolStripMenuItem;
        private System.Windows.Forms.Button validateUserButton;
        private System.Windows.Forms.GroupBox listOfPresentationsGroupBox;
        private System.Windows.Forms.Button editDetailsButton;
        private System.Windows.Forms.ListView lstViewPresentations;
        private System.Windows.Forms.Panel pnlPresentationsList;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ImageList imageListObject;
        private System.Windows.Forms.PictureBox conversionStatusPictureBox;
        private System.Windows.Forms.ColumnHeader Title;
        private System.Windows.Forms.ColumnHeader Description;
        private System.Windows.Forms.ColumnHeader Tags;
        private System.Windows.Forms.ColumnHeader Category;
        private System.Windows.Forms.ColumnHeader Status;
        private System.Windows.Forms.ColumnHeader UploadedPresentationURL;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox errorMessageTextBox;
        private System.Windows.Forms.ToolTip uploadToolTip;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region "Dispose"
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (authorSTREAMWS != null)
            {
                authorSTREAMWS.Dispose();
                authorSTREAMWS = null;
            }
            try
            {
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }
            catch
            {
            }
        }
        #endregion Dispose

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UploadToAuthorSTREAM));
            this.listViewContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.editDetailsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyURLToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.grpSubmitOptions = new System.Windows.Forms.GroupBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.uploadButton = new System.Windows.Forms.Button();
            this.pnlValidateUser = new System.Windows.Forms.Panel();
            this.grpValidateUser = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.validateUserButton = new System.Windows.Forms.Button();
            this.llblSignUp = new System.Windows.Forms.LinkLabel();
            this.llblForgetPassword = new System.Windows.Forms.LinkLabel();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.lblUserName = new System.Windows.Forms.Label();
            this.timerFTPUpload = new System.Windows.Forms.Timer(this.components);
            this.listOfPresentationsGroupBox = new System.Windows.Forms.GroupBox();
            this.errorMessageTextBox = new System.Windows.Forms.TextBox();
            this.conversionStatusPictureBox = new System.Windows.Forms.PictureBox();
            this.editDetailsButton = new System.Windows.Forms.Button();
            this.lstViewPresentations = new System.Windows.Forms.ListView();
            this.Title = new System.Windows.Forms.ColumnHeader();
            this.Description = new System.Windows.Forms.ColumnHeader();
            this.Tags = new System.Windows.Forms.ColumnHeader();
            this.Category = new System.Windows.Forms.ColumnHeader();
            this.Status = new System.Windows.Forms.ColumnHeader();
            this.UploadedPresentationURL = new System.Windows.Forms.ColumnHeader();
            this.imageListObject = new System.Windows.Forms.ImageList(this.components);
            this.pnlPresentationsList = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.uploadToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.listViewContextMenuStrip.SuspendLayout();
            this.grpSubmitOptions.SuspendLayout();
            this.pnlValidateUser.SuspendLayout();
            this.grpValidateUser.SuspendLayout();
            this.listOfPresentationsGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.conversionStatusPictureBox)).BeginInit();
            this.pnlPresentationsList.SuspendLayout();
            this.SuspendLayout();
            // 
            // listViewContextMenuStrip
            // 
            this.listViewContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editDetailsToolStripMenuItem,
            this.copyURLToolStripMenuItem,
            this.deleteToolStripMenuItem});
            this.listViewContextMenuStrip.Name = "listViewContextMenuStrip";
            this.listViewContextMenuStrip.Size = new System.Drawing.Size(138, 70);
            // 
            // editDetailsToolStripMenuItem
            // 
            this.editDetailsToolStripMenuItem.Name = "editDetailsToolStripMenuItem";
            this.editDetailsToolStripMenuItem.Size = new System.Drawing.Size(137, 22);
            this.editDetailsToolStripMenuItem.Text = "Edit details";
            this.editDetailsToolStripMenuItem.Click += new System.EventHandler(this.editDetailsToolStripMenuItem_Click);
            // 
            // copyURLToolStripMenuItem
            // 
            this.copyURLToolStripMenuItem.Enabled = false;
            this.copyURLToolStripMenuItem.Name = "copyURLToolStripMenuItem";
            this.copyURLToolStripMenuItem.Size = new System.Drawing.Size(137, 22);
            this.copyURLToolStripMenuItem.Text = "Copy URL";
            this.copyURLToolStripMenuItem.Click += new System.EventHandler(this.copyURLToolStripMenuItem_Click);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(137, 22);
            this.deleteToolStripMenuItem.Text = "Delete";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // grpSubmitOptions
            // 
            this.grpSubmitOptions.Controls.Add(this.btnCancel);
            this.grpSubmitOptions.Controls.Add(this.uploadButton);
            this.grpSubmitOptions.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpSubmitOptions.Location = new System.Drawing.Point(8, 485);
            this.grpSubmitOptions.Name = "grpSubmitOptions";
            this.grpSubmitOptions.Size = new System.Drawing.Size(740, 48);
            this.grpSubmitOptions.TabIndex = 4;
            this.grpSubmitOptions.TabStop = false;
            // 
            // btnCancel
            // 
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(656, 16);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 24);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // uploadButton
            // 
            this.uploadButton.Enabled = false;
            this.uploadButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uploadButton.Location = new System.Drawing.Point(576, 16);
            this.uploadButton.Name = "uploadButton";
            this.uploadButton.Size = new System.Drawing.Size(75, 24);
            this.uploadButton.TabIndex = 1;
            this.uploadButton.Text = "Upload";
            this.uploadButton.Click += new System.EventHandler(this.uploadButton_Click);
            // 
            // pnlValidateUser
            // 
            this.pnlValidateUser.Controls.Add(this.grpValidateUser);
            this.pnlValidateUser.Location = new System.Drawing.Point(0, 52);
            this.pnlValidateUser.Name = "pnlValidateUser";
            this.pnlValidateUser.Size = new System.Drawing.Size(758, 75);
            this.pnlValidateUser.TabIndex = 5;
            this.pnlValidateUser.Visible = false;
            // 
            // grpValidateUser
            // 
            this.grpValidateUser.Controls.Add(this.label3);
            this.grpValidateUser.Controls.Add(this.label2);
            this.grpValidateUser.Controls.Add(this.validateUserButton);
            this.grpValidateUser.Controls.Add(this.llblSignUp);
            this.grpValidateUser.Controls.Add(this.llblForgetPassword);
            this.grpValidateUser.Controls.Add(this.txtPassword);
            this.grpValidateUser.Controls.Add(this.txtUserName);
            this.grpValidateUser.Controls.Add(this.lblPassword);
            this.grpValidateUser.Controls.Add(this.lblUserName);
            this.grpValidateUser.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpValidateUser.Location = new System.Drawing.Point(8, -1);
            this.grpValidateUser.Name = "grpValidateUser";
            this.grpValidateUser.Size = new System.Drawing.Size(740, 73);
            this.grpValidateUser.TabIndex = 0;
            this.grpValidateUser.TabStop = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(533, 54);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(60, 13);
            this.label3.TabIndex = 11;
            this.label3.Text = "New User?";
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label2.Location = new System.Drawing.Point(23, 20);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(107, 36);
            this.label2.TabIndex = 10;
            this.label2.Text = "Account Info";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // validateUserButton
            // 
            this.validateUserButton.Location = new System.Drawing.Point(612, 27);
            this.validateUserButton.Name = "validateUserButton";
            this.validateUserButton.Size = new System.Drawing.Size(64, 22);
            this.validateUserButton.TabIndex = 4;
            this.validateUserButton.Text = "Sign In";
            this.validateUserButton.UseVisualStyleBackColor = true;
            this.validateUserButton.Click += new System.EventHandler(this.validateUserButton_Click);
            // 
            // llblSignUp
            // 
            this.llblSignUp.AutoSize = true;
            this.llblSignUp.Location = new System.Drawing.Point(589, 53);
            this.llblSignUp.Name = "llblSignUp";
            this.llblSignUp.Size = new System.Drawing.Size(138, 13);
            this.llblSignUp.TabIndex = 6;
            this.llblSignUp.TabStop = true;
            this.llblSignUp.Text = "Sign-Up on authorSTREAM";
            this.llblSignUp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llblSignUp_LinkClicked);
            // 
            // llblForgetPassword
            // 
            this.llblForgetPassword.AutoSize = true;
            this.llblForgetPassword.Location = new System.Drawing.Point(440, 54);
            this.llblForgetPassword.Name = "llblForgetPassword";
            this.llblForgetPassword.Size = new System.Drawing.Size(92, 13);
            this.llblForgetPassword.TabIndex = 5;
            this.llblForgetPassword.TabStop = true;
            this.llblForgetPassword.Text = "Forgot Password?";
            this.llblForgetPassword.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llblForgetPassword_LinkClicked);
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(442, 28);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(165, 20);
            this.txtPassword.TabIndex = 3;
            // 
            // txtUserName
            // 
            this.txtUserName.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.txtUserName.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.txtUserName.Location = new System.Drawing.Point(207, 28);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(165, 20);
            this.txtUserName.TabIndex = 2;
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblPassword.Location = new System.Drawing.Point(379, 31);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(62, 13);
            this.lblPassword.TabIndex = 1;
            this.lblPassword.Text = "Password  :";
            // 
            // lblUserName
            // 
            this.lblUserName.AutoSize = true;
            this.lblUserName.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblUserName.Location = new System.Drawing.Point(161, 32);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(44, 13);
            this.lblUserName.TabIndex = 0;
            this.lblUserName.Text = "E-mail  :";
            // 
            // timerFTPUpload
            // 
            this.timerFTPUpload.Tick += new System.EventHandler(this.timerFTPUpload_Tick);
            // 
            // listOfPresentationsGroupBox
            // 
            this.listOfPresentationsGroupBox.Controls.Add(this.errorMessageTextBox);
            this.listOfPresentationsGroupBox.Controls.Add(this.conversionStatusPictureBox);
            this.listOfPresentationsGroupBox.Controls.Add(this.editDetailsButton);
            this.listOfPresentationsGroupBox.Controls.Add(this.lstViewPresentations);
            this.listOfPresentationsGroupBox.Location = new System.Drawing.Point(10, 1);
            this.listOfPresentationsGroupBox.Name = "listOfPresentationsGroupBox";
            this.listOfPresentationsGroupBox.Size = new System.Drawing.Size(740, 356);
            this.listOfPresentationsGroupBox.TabIndex = 3;
            this.listOfPresentationsGroupBox.TabStop = false;
            // 
            // errorMessageTextBox
            // 
            this.errorMessageTextBox.AcceptsReturn = true;
            this.errorMessageTextBox.BackColor = System.Drawing.SystemColors.Control;
            this.errorMessageTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.errorMessageTextBox.ForeColor = System.Drawing.Color.Red;
            this.errorMessageTextBox.Location = new System.Drawing.Point(101, 321);
            this.errorMessageTextBox.Multiline = true;
            this.errorMessageTextBox.Name = "errorMessageTextBox";
            this.errorMessageTextBox.ReadOnly = true;
            this.errorMessageTextBox.Size = new System.Drawing.Size(632, 31);
            this.errorMessageTextBox.TabIndex = 13;
            this.errorMessageTextBox.TabStop = false;
            // 
            // conversionStatusPictureBox
            // 
            this.conversionStatusPictureBox.BackColor = System.Drawing.SystemColors.Window;
            this.conversionStatusPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("conversionStatusPictureBox.Image")));
            this.conversionStatusPictureBox.Location = new System.Drawing.Point(16, 60);
            this.conversionStatusPictureBox.Name = "conversionStatusPictureBox";
            this.conversionStatusPictureBox.Size = new System.Drawing.Size(14, 14);
            this.conversionStatusPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.conversionStatusPictureBox.TabIndex = 12;
            this.conversionStatusPictureBox.TabStop = false;
            this.conversionStatusPictureBox.Visible = false;
            // 
            // editDetailsButton
            // 
            this.editDetailsButton.Enabled = false;
            this.editDetailsButton.Location = new System.Drawing.Point(3, 321);
            this.editDetailsButton.Name = "editDetailsButton";
            this.editDetailsButton.Size = new System.Drawing.Size(91, 25);
            this.editDetailsButton.TabIndex = 9;
            this.editDetailsButton.Text = "Edit Details";
            this.editDetailsButton.UseVisualStyleBackColor = true;
            this.editDetailsButton.Click += new System.EventHandler(this.editDetailsButton_Click);
            // 
            // lstViewPresentations
            // 
            this.lstViewPresentations.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.Title,
            this.Description,
            this.Tags,
            this.Category,
            this.Status,
            this.UploadedPresentationURL});
            this.lstViewPresentations.ContextMenuStrip = this.listViewContextMenuStrip;
            this.lstViewPresentations.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lstViewPresentations.FullRowSelect = true;
            this.lstViewPresentations.GridLines = true;
            this.lstViewPresentations.Location = new System.Drawing.Point(4, 11);
            this.lstViewPresentations.Name = "lstViewPresentations";
            this.lstViewPresentations.Size = new System.Drawing.Size(732, 307);
            this.lstViewPresentations.SmallImageList = this.imageListObject;
            this.lstViewPresentations.TabIndex = 0;
            this.lstViewPresentations.Tag = "z";
            this.lstViewPresentations.UseCompatibleStateImageBehavior = false;
            this.lstViewPresentations.View = System.Windows.Forms.View.Details;
            this.lstViewPresentations.DoubleClick += new System.EventHandler(this.lstViewPresentations_DoubleClick);
            this.lstViewPresentations.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.lstViewPresentations_ItemSelectionChanged);
            this.lstViewPresentations.KeyUp += new System.Windows.Forms.KeyEventHandler(this.lstViewPresentations_KeyUp);
            // 
            // Title
            // 
            this.Title.Text = "Title";
            this.Title.Width = 109;
            // 
            // Description
            // 
            this.Description.Text = "Description";
            this.Description.Width = 90;
            // 
            // Tags
            // 
            this.Tags.Text = "Tags";
            this.Tags.Width = 69;
            // 
            // Category
            // 
            this.Category.Text = "Category";
            this.Category.Width = 78;
            // 
            // Status
            // 
            this.Status.Text = "Status";
            this.Status.Width = 81;
            // 
            // UploadedPresentationURL
            // 
            this.UploadedPresentationURL.Text = "Uploaded Presentation URL";
            this.UploadedPresentationURL.Width = 268;
            // 
            // imageListObject
            // 
            this.imageListObject.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListObject.ImageStream")));
            this.imageListObject.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListObject.Images.SetKeyName(0, "success.gif");
            this.imageListObject.Images.SetKeyName(1, "cross.gif");
            this.imageListObject.Images.SetKeyName(2, "loading.gif");
            this.imageListObject.Images.SetKeyName(3, "in_que.gif");
            this.imageListObject.Images.SetKeyName(4, "convert.gif");
            // 
            // pnlPresentationsList
            // 
            this.pnlPresentationsList.Controls.Add(this.listOfPresentationsGroupBox);
            this.pnlPresentationsList.Location = new System.Drawing.Point(-2, 126);
            this.pnlPresentationsList.Name = "pnlPresentationsList";
            this.pnlPresentationsList.Size = new System.Drawing.Size(760, 361);
            this.pnlPresentationsList.TabIndex = 2;
            this.pnlPresentationsList.Visible = false;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Image = ((System.Drawing.Image)(resources.GetObject("label1.Image")));
            this.label1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label1.Location = new System.Drawing.Point(12, 2);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(350, 55);
            this.label1.TabIndex = 10;
            this.label1.Text = "Upload Presentations to authorSTREAM";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // UploadToAuthorSTREAM
            // 
            this.AcceptButton = this.uploadButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(756, 539);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.grpSubmitOptions);
            this.Controls.Add(this.pnlValidateUser);
            this.Controls.Add(this.pnlPresentationsList);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "UploadToAuthorSTREAM";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Upload to authorSTREAM";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.UploadToAuthorSTREAM_FormClosing);
            this.Load += new System.EventHandler(this.UploadToAuthorSTREAM_Load);
            this.listViewContextMenuStrip.ResumeLayout(false);
            this.grpSubmitOptions.ResumeLayout(false);
            this.pnlValidateUser.ResumeLayout(false);
            this.grpValidateUser.ResumeLayout(false);
            this.grpValidateUser.PerformLayout();
            this.listOfPresentationsGroupBox.ResumeLayout(false);
            this.listOfPresentationsGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.conversionStatusPictureBox)).EndInit();
            this.pnlPresentationsList.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
