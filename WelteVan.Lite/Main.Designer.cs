using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using FarsiLibrary.Win;
using SELVARIA.PPT2Flash;
using WelteVan.APException;
namespace WelteVan.Lite
{
    partial class Main
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;



        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main));
            this.ToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.mainToolStripContainer = new System.Windows.Forms.ToolStripContainer();
            this.presentationSplitContainer = new System.Windows.Forms.SplitContainer();
            this.tabStripObject = new FarsiLibrary.Win.FATabStrip();
            this.tabPageThumbnails = new FarsiLibrary.Win.FATabStripItem();
            this.presentationsFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.presentationsContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.showAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.recentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.slideSplitContainer = new System.Windows.Forms.SplitContainer();
            this.selectedSlide = new WelteVan.Lite.Slide();
            this.presentationSettingsObject = new WelteVan.Lite.PresentationSettings();
            this.slidesFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.slideThumbnailsToolStrip = new System.Windows.Forms.ToolStrip();
            this.dummyToolStripLabel = new System.Windows.Forms.ToolStripLabel();
            this.slideThumbnailsToolStripLabel = new System.Windows.Forms.ToolStripLabel();
            this.thirdSeparatorToolStripButton = new System.Windows.Forms.ToolStripSeparator();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.fileMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.importToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.firstToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.secondToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.uploadToaSToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.refreshToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.findToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.presentationDescriptionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.presentersProfileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.presentationSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.indexToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.updatesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.quickStartToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.searchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.askAQuestionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.customerExpProgToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mainToolStrip = new System.Windows.Forms.ToolStrip();
            this.importToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.saveToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.viewToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.deleteToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.secondToolStripButton = new System.Windows.Forms.ToolStripSeparator();
            this.uploadToaSToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.presentationThumbnailsPanel = new System.Windows.Forms.Panel();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.statusToolStripLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusProgressBarObject = new System.Windows.Forms.ToolStripProgressBar();
            this.dummyToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.progressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.cancelProcessButton = new System.Windows.Forms.ToolStripSplitButton();
            this.showImportWindowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveChangeTimer = new System.Windows.Forms.Timer(this.components);
            this.saveChangesBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.mainToolStripContainer.ContentPanel.SuspendLayout();
            this.mainToolStripContainer.TopToolStripPanel.SuspendLayout();
            this.mainToolStripContainer.SuspendLayout();
            this.presentationSplitContainer.Panel1.SuspendLayout();
            this.presentationSplitContainer.Panel2.SuspendLayout();
            this.presentationSplitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabStripObject)).BeginInit();
            this.tabStripObject.SuspendLayout();
            this.tabPageThumbnails.SuspendLayout();
            this.presentationsContextMenu.SuspendLayout();
            this.slideSplitContainer.Panel1.SuspendLayout();
            this.slideSplitContainer.Panel2.SuspendLayout();
            this.slideSplitContainer.SuspendLayout();
            this.slideThumbnailsToolStrip.SuspendLayout();
            this.menuStrip.SuspendLayout();
            this.mainToolStrip.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainToolStripContainer
            // 
            // 
            // mainToolStripContainer.ContentPanel
            // 
            this.mainToolStripContainer.ContentPanel.Controls.Add(this.presentationSplitContainer);
            this.mainToolStripContainer.ContentPanel.Size = new System.Drawing.Size(888, 575);
            this.mainToolStripContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainToolStripContainer.Location = new System.Drawing.Point(0, 0);
            this.mainToolStripContainer.Name = "mainToolStripContainer";
            this.mainToolStripContainer.Size = new System.Drawing.Size(888, 643);
            this.mainToolStripContainer.TabIndex = 4;
            this.mainToolStripContainer.Text = "toolStripContainer1";
            // 
            // mainToolStripContainer.TopToolStripPanel
            // 
            this.mainToolStripContainer.TopToolStripPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.mainToolStripContainer.TopToolStripPanel.Controls.Add(this.menuStrip);
            this.mainToolStripContainer.TopToolStripPanel.Controls.Add(this.mainToolStrip);
            // 
            // presentationSplitContainer
            // 
            this.presentationSplitContainer.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.presentationSplitContainer.Cursor = System.Windows.Forms.Cursors.Default;
            this.presentationSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.presentationSplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.presentationSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.presentationSplitContainer.Name = "presentationSplitContainer";
            // 
            // presentationSplitContainer.Panel1
            // 
            this.presentationSplitContainer.Panel1.BackColor = System.Drawing.SystemColors.Control;
            this.presentationSplitContainer.Panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.presentationSplitContainer.Panel1.Controls.Add(this.tabStripObject);
            // 
            // presentationSplitContainer.Panel2
            // 
            this.presentationSplitContainer.Panel2.Controls.Add(this.slideSplitContainer);
            this.presentationSplitContainer.Size = new System.Drawing.Size(888, 575);
            this.presentationSplitContainer.SplitterDistance = 245;
            this.presentationSplitContainer.SplitterIncrement = 2;
            this.presentationSplitContainer.SplitterWidth = 2;
            this.presentationSplitContainer.TabIndex = 0;
            // 
            // tabStripObject
            // 
            this.tabStripObject.AlwaysShowClose = false;
            this.tabStripObject.AlwaysShowMenuGlyph = false;
            this.tabStripObject.AutoScroll = true;
            this.tabStripObject.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabStripObject.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabStripObject.Items.AddRange(new FarsiLibrary.Win.FATabStripItem[] {
            this.tabPageThumbnails});
            this.tabStripObject.Location = new System.Drawing.Point(0, 0);
            this.tabStripObject.Name = "tabStripObject";
            this.tabStripObject.SelectedItem = this.tabPageThumbnails;
            this.tabStripObject.Size = new System.Drawing.Size(241, 571);
            this.tabStripObject.TabIndex = 1;
            // 
            // tabPageThumbnails
            // 
            this.tabPageThumbnails.CanClose = false;
            this.tabPageThumbnails.Controls.Add(this.presentationsFlowLayoutPanel);
            this.tabPageThumbnails.Image = ((System.Drawing.Image)(resources.GetObject("tabPageThumbnails.Image")));
            this.tabPageThumbnails.IsDrawn = true;
            this.tabPageThumbnails.Name = "tabPageThumbnails";
            this.tabPageThumbnails.Selected = true;
            this.tabPageThumbnails.Size = new System.Drawing.Size(239, 550);
            this.tabPageThumbnails.TabIndex = 1;
            this.tabPageThumbnails.Title = "Presentations";
            // 
            // presentationsFlowLayoutPanel
            // 
            this.presentationsFlowLayoutPanel.AutoScroll = true;
            this.presentationsFlowLayoutPanel.BackColor = System.Drawing.Color.White;
            this.presentationsFlowLayoutPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.presentationsFlowLayoutPanel.ContextMenuStrip = this.presentationsContextMenu;
            this.presentationsFlowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.presentationsFlowLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.presentationsFlowLayoutPanel.Name = "presentationsFlowLayoutPanel";
            this.presentationsFlowLayoutPanel.Size = new System.Drawing.Size(239, 550);
            this.presentationsFlowLayoutPanel.TabIndex = 3;
            this.presentationsFlowLayoutPanel.MouseEnter += new System.EventHandler(this.presentationsFlowLayoutPanel_MouseEnter);
            // 
            // presentationsContextMenu
            // 
            this.presentationsContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showAllToolStripMenuItem,
            this.recentToolStripMenuItem});
            this.presentationsContextMenu.Name = "presentationsContextMenu";
            this.presentationsContextMenu.Size = new System.Drawing.Size(153, 70);
            this.presentationsContextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.presentationsContextMenu_Opening);
            // 
            // showAllToolStripMenuItem
            // 
            this.showAllToolStripMenuItem.Name = "showAllToolStripMenuItem";
            this.showAllToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.showAllToolStripMenuItem.Text = "Show All";
            this.showAllToolStripMenuItem.Click += new System.EventHandler(this.showAllToolStripMenuItem_Click);
            // 
            // recentToolStripMenuItem
            // 
            this.recentToolStripMenuItem.Enabled = false;
            this.recentToolStripMenuItem.Name = "recentToolStripMenuItem";
            this.recentToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.recentToolStripMenuItem.Text = "Recent";
            this.recentToolStripMenuItem.Click += new System.EventHandler(this.recentToolStripMenuItem_Click);
            // 
            // slideSplitContainer
            // 
            this.slideSplitContainer.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.slideSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.slideSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.slideSplitContainer.Name = "slideSplitContainer";
            this.slideSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // slideSplitContainer.Panel1
            // 
            this.slideSplitContainer.Panel1.BackColor = System.Drawing.SystemColors.Window;
            this.slideSplitContainer.Panel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("slideSplitContainer.Panel1.BackgroundImage")));
            this.slideSplitContainer.Panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.slideSplitContainer.Panel1.Controls.Add(this.selectedSlide);
            this.slideSplitContainer.Panel1.Controls.Add(this.presentationSettingsObject);
            this.slideSplitContainer.Panel1.MouseEnter += new System.EventHandler(this.slideSplitContainer_Panel1_MouseEnter);
            // 
            // slideSplitContainer.Panel2
            // 
            this.slideSplitContainer.Panel2.AutoScroll = true;
            this.slideSplitContainer.Panel2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.slideSplitContainer.Panel2.Controls.Add(this.slidesFlowLayoutPanel);
            this.slideSplitContainer.Panel2.Controls.Add(this.slideThumbnailsToolStrip);
            this.slideSplitContainer.Size = new System.Drawing.Size(641, 575);
            this.slideSplitContainer.SplitterDistance = 418;
            this.slideSplitContainer.SplitterIncrement = 2;
            this.slideSplitContainer.SplitterWidth = 2;
            this.slideSplitContainer.TabIndex = 0;
            // 
            // selectedSlide
            // 
            this.selectedSlide.BackColor = System.Drawing.Color.Transparent;
            this.selectedSlide.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.selectedSlide.Dock = System.Windows.Forms.DockStyle.Fill;
            this.selectedSlide.Location = new System.Drawing.Point(0, 0);
            this.selectedSlide.Name = "selectedSlide";
            this.selectedSlide.Size = new System.Drawing.Size(351, 414);
            this.selectedSlide.TabIndex = 5;
            // 
            // presentationSettingsObject
            // 
            this.presentationSettingsObject.AutoScroll = true;
            this.presentationSettingsObject.BackColor = System.Drawing.Color.Transparent;
            this.presentationSettingsObject.Dock = System.Windows.Forms.DockStyle.Right;
            this.presentationSettingsObject.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.presentationSettingsObject.Location = new System.Drawing.Point(351, 0);
            this.presentationSettingsObject.MinimumSize = new System.Drawing.Size(286, 445);
            this.presentationSettingsObject.Name = "presentationSettingsObject";
            this.presentationSettingsObject.Size = new System.Drawing.Size(286, 445);
            this.presentationSettingsObject.TabIndex = 4;
            // 
            // slidesFlowLayoutPanel
            // 
            this.slidesFlowLayoutPanel.AutoScroll = true;
            this.slidesFlowLayoutPanel.AutoSize = true;
            this.slidesFlowLayoutPanel.BackColor = System.Drawing.SystemColors.Window;
            this.slidesFlowLayoutPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.slidesFlowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.slidesFlowLayoutPanel.Location = new System.Drawing.Point(0, 27);
            this.slidesFlowLayoutPanel.Name = "slidesFlowLayoutPanel";
            this.slidesFlowLayoutPanel.Size = new System.Drawing.Size(637, 124);
            this.slidesFlowLayoutPanel.TabIndex = 2;
            this.slidesFlowLayoutPanel.WrapContents = false;
            this.slidesFlowLayoutPanel.MouseEnter += new System.EventHandler(this.slidesFlowLayoutPanel_MouseEnter);
            // 
            // slideThumbnailsToolStrip
            // 
            this.slideThumbnailsToolStrip.AutoSize = false;
            this.slideThumbnailsToolStrip.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.slideThumbnailsToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.slideThumbnailsToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dummyToolStripLabel,
            this.slideThumbnailsToolStripLabel,
            this.thirdSeparatorToolStripButton});
            this.slideThumbnailsToolStrip.Location = new System.Drawing.Point(0, 0);
            this.slideThumbnailsToolStrip.Name = "slideThumbnailsToolStrip";
            this.slideThumbnailsToolStrip.Size = new System.Drawing.Size(637, 27);
            this.slideThumbnailsToolStrip.Stretch = true;
            this.slideThumbnailsToolStrip.TabIndex = 0;
            // 
            // dummyToolStripLabel
            // 
            this.dummyToolStripLabel.Font = new System.Drawing.Font("Tahoma", 5.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dummyToolStripLabel.Name = "dummyToolStripLabel";
            this.dummyToolStripLabel.Size = new System.Drawing.Size(7, 24);
            this.dummyToolStripLabel.Text = " ";
            // 
            // slideThumbnailsToolStripLabel
            // 
            this.slideThumbnailsToolStripLabel.Image = ((System.Drawing.Image)(resources.GetObject("slideThumbnailsToolStripLabel.Image")));
            this.slideThumbnailsToolStripLabel.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.slideThumbnailsToolStripLabel.Name = "slideThumbnailsToolStripLabel";
            this.slideThumbnailsToolStripLabel.Size = new System.Drawing.Size(109, 24);
            this.slideThumbnailsToolStripLabel.Text = "Slide Thumbnails";
            // 
            // thirdSeparatorToolStripButton
            // 
            this.thirdSeparatorToolStripButton.Name = "thirdSeparatorToolStripButton";
            this.thirdSeparatorToolStripButton.Size = new System.Drawing.Size(6, 27);
            // 
            // menuStrip
            // 
            this.menuStrip.AllowItemReorder = true;
            this.menuStrip.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.menuStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileMenu,
            this.toolsMenu,
            this.editMenu,
            this.helpMenu});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.menuStrip.ShowItemToolTips = true;
            this.menuStrip.Size = new System.Drawing.Size(888, 24);
            this.menuStrip.TabIndex = 1;
            this.menuStrip.Text = "MenuStrip";
            // 
            // fileMenu
            // 
            this.fileMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.importToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.firstToolStripSeparator,
            this.saveToolStripMenuItem,
            this.secondToolStripSeparator,
            this.exitToolStripMenuItem});
            this.fileMenu.ImageTransparentColor = System.Drawing.SystemColors.ActiveBorder;
            this.fileMenu.Name = "fileMenu";
            this.fileMenu.Size = new System.Drawing.Size(35, 20);
            this.fileMenu.Text = "&File";
            // 
            // importToolStripMenuItem
            // 
            this.importToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("importToolStripMenuItem.Image")));
            this.importToolStripMenuItem.Name = "importToolStripMenuItem";
            this.importToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.importToolStripMenuItem.Text = "Import";
            this.importToolStripMenuItem.Click += new System.EventHandler(this.importToolStripMenuItem_Click);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.Enabled = false;
            this.viewToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("viewToolStripMenuItem.Image")));
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.viewToolStripMenuItem.Text = "View";
            this.viewToolStripMenuItem.Click += new System.EventHandler(this.viewToolStripMenuItem_Click);
            // 
            // firstToolStripSeparator
            // 
            this.firstToolStripSeparator.Name = "firstToolStripSeparator";
            this.firstToolStripSeparator.Size = new System.Drawing.Size(114, 6);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Enabled = false;
            this.saveToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("saveToolStripMenuItem.Image")));
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.saveToolStripMenuItem.Text = "Save";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // secondToolStripSeparator
            // 
            this.secondToolStripSeparator.Name = "secondToolStripSeparator";
            this.secondToolStripSeparator.Size = new System.Drawing.Size(114, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.exitToolStripMenuItem.Text = "E&xit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // toolsMenu
            // 
            this.toolsMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.uploadToaSToolStripMenuItem,
            this.refreshToolStripMenuItem,
            this.optionsToolStripMenuItem});
            this.toolsMenu.Name = "toolsMenu";
            this.toolsMenu.Size = new System.Drawing.Size(44, 20);
            this.toolsMenu.Text = "&Tools";
            // 
            // uploadToaSToolStripMenuItem
            // 
            this.uploadToaSToolStripMenuItem.Enabled = false;
            this.uploadToaSToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("uploadToaSToolStripMenuItem.Image")));
            this.uploadToaSToolStripMenuItem.Name = "uploadToaSToolStripMenuItem";
            this.uploadToaSToolStripMenuItem.Size = new System.Drawing.Size(206, 22);
            this.uploadToaSToolStripMenuItem.Text = "Upload to authorSTREAM";
            this.uploadToaSToolStripMenuItem.Click += new System.EventHandler(this.uploadToaSToolStripMenuItem_Click);
            // 
            // refreshToolStripMenuItem
            // 
            this.refreshToolStripMenuItem.Name = "refreshToolStripMenuItem";
            this.refreshToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.refreshToolStripMenuItem.Size = new System.Drawing.Size(206, 22);
            this.refreshToolStripMenuItem.Text = "Refresh";
            this.refreshToolStripMenuItem.Click += new System.EventHandler(this.refreshToolStripMenuItem_Click);
            // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            this.optionsToolStripMenuItem.Size = new System.Drawing.Size(206, 22);
            this.optionsToolStripMenuItem.Text = "&Options";
            this.optionsToolStripMenuItem.Click += new System.EventHandler(this.optionsToolStripMenuItem_Click);
            // 
            // editMenu
            // 
            this.editMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteToolStripMenuItem,
            this.toolStripSeparator1,
            this.findToolStripMenuItem,
            this.presentationDescriptionToolStripMenuItem,
            this.presentersProfileToolStripMenuItem,
            this.presentationSettingsToolStripMenuItem});
            this.editMenu.Name = "editMenu";
            this.editMenu.Size = new System.Drawing.Size(37, 20);
            this.editMenu.Text = "&Edit";
            this.editMenu.Visible = false;
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Enabled = false;
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.deleteToolStripMenuItem.Text = "Delete Presentation";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(199, 6);
            // 
            // findToolStripMenuItem
            // 
            this.findToolStripMenuItem.Name = "findToolStripMenuItem";
            this.findToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.findToolStripMenuItem.Text = "Find";
            // 
            // presentationDescriptionToolStripMenuItem
            // 
            this.presentationDescriptionToolStripMenuItem.Enabled = false;
            this.presentationDescriptionToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("presentationDescriptionToolStripMenuItem.Image")));
            this.presentationDescriptionToolStripMenuItem.Name = "presentationDescriptionToolStripMenuItem";
            this.presentationDescriptionToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.presentationDescriptionToolStripMenuItem.Text = "Presentation Description";
            this.presentationDescriptionToolStripMenuItem.Visible = false;
            this.presentationDescriptionToolStripMenuItem.Click += new System.EventHandler(this.presentationDetailsToolStripMenuItem_Click);
            // 
            // presentersProfileToolStripMenuItem
            // 
            this.presentersProfileToolStripMenuItem.Enabled = false;
            this.presentersProfileToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("presentersProfileToolStripMenuItem.Image")));
            this.presentersProfileToolStripMenuItem.Name = "presentersProfileToolStripMenuItem";
            this.presentersProfileToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.presentersProfileToolStripMenuItem.Text = "Presenter\'s Profile ";
            this.presentersProfileToolStripMenuItem.Visible = false;
            // 
            // presentationSettingsToolStripMenuItem
            // 
            this.presentationSettingsToolStripMenuItem.Enabled = false;
            this.presentationSettingsToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("presentationSettingsToolStripMenuItem.Image")));
            this.presentationSettingsToolStripMenuItem.Name = "presentationSettingsToolStripMenuItem";
            this.presentationSettingsToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.presentationSettingsToolStripMenuItem.Text = "Presentation Settings";
            this.presentationSettingsToolStripMenuItem.Visible = false;
            // 
            // helpMenu
            // 
            this.helpMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.indexToolStripMenuItem,
            this.toolStripSeparator3,
            this.updatesToolStripMenuItem,
            this.toolStripSeparator2,
            this.quickStartToolStripMenuItem,
            this.searchToolStripMenuItem,
            this.askAQuestionToolStripMenuItem,
            this.toolStripSeparator4,
            this.customerExpProgToolStripMenuItem,
            this.toolStripSeparator8,
            this.aboutToolStripMenuItem});
            this.helpMenu.Name = "helpMenu";
            this.helpMenu.Size = new System.Drawing.Size(40, 20);
            this.helpMenu.Text = "&Help";
            // 
            // indexToolStripMenuItem
            // 
            this.indexToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Black;
            this.indexToolStripMenuItem.Name = "indexToolStripMenuItem";
            this.indexToolStripMenuItem.Size = new System.Drawing.Size(314, 22);
            this.indexToolStripMenuItem.Text = "Upgrade to authorPOINT";
            this.indexToolStripMenuItem.Click += new System.EventHandler(this.indexToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(311, 6);
            // 
            // updatesToolStripMenuItem
            // 
            this.updatesToolStripMenuItem.Name = "updatesToolStripMenuItem";
            this.updatesToolStripMenuItem.Size = new System.Drawing.Size(314, 22);
            this.updatesToolStripMenuItem.Text = "Check for Updates";
            this.updatesToolStripMenuItem.Click += new System.EventHandler(this.updatesToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(311, 6);
            // 
            // quickStartToolStripMenuItem
            // 
            this.quickStartToolStripMenuItem.Name = "quickStartToolStripMenuItem";
            this.quickStartToolStripMenuItem.Size = new System.Drawing.Size(314, 22);
            this.quickStartToolStripMenuItem.Text = "Quick Start ";
            this.quickStartToolStripMenuItem.Click += new System.EventHandler(this.quickStartToolStripMenuItem_Click);
            // 
            // searchToolStripMenuItem
            // 
            this.searchToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Black;
            this.searchToolStripMenuItem.Name = "searchToolStripMenuItem";
            this.searchToolStripMenuItem.Size = new System.Drawing.Size(314, 22);
            this.searchToolStripMenuItem.Text = "Online Help";
            this.searchToolStripMenuItem.Click += new System.EventHandler(this.searchToolStripMenuItem_Click);
            // 
            // askAQuestionToolStripMenuItem
            // 
            this.askAQuestionToolStripMenuItem.Name = "askAQuestionToolStripMenuItem";
            this.askAQuestionToolStripMenuItem.Size = new System.Drawing.Size(314, 22);
            this.askAQuestionToolStripMenuItem.Text = "Ask a Question";
            this.askAQuestionToolStripMenuItem.Click += new System.EventHandler(this.askAQuestionToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(311, 6);
            // 
            // customerExpProgToolStripMenuItem
            // 
            this.customerExpProgToolStripMenuItem.Name = "customerExpProgToolStripMenuItem";
            this.customerExpProgToolStripMenuItem.Size = new System.Drawing.Size(314, 22);
            this.customerExpProgToolStripMenuItem.Text = "Participate in our Customer Experience Program";
            this.customerExpProgToolStripMenuItem.Click += new System.EventHandler(this.customerExpProgToolStripMenuItem_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(311, 6);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(314, 22);
            this.aboutToolStripMenuItem.Text = "&About authorPOINT Lite";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // mainToolStrip
            // 
            this.mainToolStrip.AllowItemReorder = true;
            this.mainToolStrip.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.mainToolStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.mainToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.mainToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.importToolStripButton,
            this.saveToolStripButton,
            this.viewToolStripButton,
            this.deleteToolStripButton,
            this.secondToolStripButton,
            this.uploadToaSToolStripButton});
            this.mainToolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.mainToolStrip.Location = new System.Drawing.Point(0, 24);
            this.mainToolStrip.Name = "mainToolStrip";
            this.mainToolStrip.Size = new System.Drawing.Size(888, 44);
            this.mainToolStrip.Stretch = true;
            this.mainToolStrip.TabIndex = 2;
            // 
            // importToolStripButton
            // 
            this.importToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("importToolStripButton.Image")));
            this.importToolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.importToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.importToolStripButton.Name = "importToolStripButton";
            this.importToolStripButton.Size = new System.Drawing.Size(43, 41);
            this.importToolStripButton.Text = "Import";
            this.importToolStripButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.importToolStripButton.Click += new System.EventHandler(this.importToolStripButton_Click);
            // 
            // saveToolStripButton
            // 
            this.saveToolStripButton.Enabled = false;
            this.saveToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("saveToolStripButton.Image")));
            this.saveToolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.saveToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.saveToolStripButton.Name = "saveToolStripButton";
            this.saveToolStripButton.Size = new System.Drawing.Size(35, 41);
            this.saveToolStripButton.Text = "Save";
            this.saveToolStripButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.saveToolStripButton.Click += new System.EventHandler(this.saveToolStripButton_Click);
            // 
            // viewToolStripButton
            // 
            this.viewToolStripButton.Enabled = false;
            this.viewToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("viewToolStripButton.Image")));
            this.viewToolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.viewToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.viewToolStripButton.Name = "viewToolStripButton";
            this.viewToolStripButton.Size = new System.Drawing.Size(33, 41);
            this.viewToolStripButton.Text = "View";
            this.viewToolStripButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.viewToolStripButton.Click += new System.EventHandler(this.viewToolStripButton_Click);
            // 
            // deleteToolStripButton
            // 
            this.deleteToolStripButton.Enabled = false;
            this.deleteToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("deleteToolStripButton.Image")));
            this.deleteToolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.deleteToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.deleteToolStripButton.Name = "deleteToolStripButton";
            this.deleteToolStripButton.Size = new System.Drawing.Size(42, 41);
            this.deleteToolStripButton.Text = "Delete";
            this.deleteToolStripButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.deleteToolStripButton.Click += new System.EventHandler(this.deleteToolStripButton_Click);
            // 
            // secondToolStripButton
            // 
            this.secondToolStripButton.Name = "secondToolStripButton";
            this.secondToolStripButton.Size = new System.Drawing.Size(6, 44);
            // 
            // uploadToaSToolStripButton
            // 
            this.uploadToaSToolStripButton.BackColor = System.Drawing.Color.Transparent;
            this.uploadToaSToolStripButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("uploadToaSToolStripButton.BackgroundImage")));
            this.uploadToaSToolStripButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.uploadToaSToolStripButton.Enabled = false;
            this.uploadToaSToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("uploadToaSToolStripButton.Image")));
            this.uploadToaSToolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.uploadToaSToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.uploadToaSToolStripButton.Name = "uploadToaSToolStripButton";
            this.uploadToaSToolStripButton.Size = new System.Drawing.Size(156, 41);
            this.uploadToaSToolStripButton.Text = "Upload to authorSTREAM";
            this.uploadToaSToolStripButton.Click += new System.EventHandler(this.uploadToaSToolStripButton_Click);
            // 
            // presentationThumbnailsPanel
            // 
            this.presentationThumbnailsPanel.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.presentationThumbnailsPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.presentationThumbnailsPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.presentationThumbnailsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.presentationThumbnailsPanel.Location = new System.Drawing.Point(1, 20);
            this.presentationThumbnailsPanel.Name = "presentationThumbnailsPanel";
            this.presentationThumbnailsPanel.Size = new System.Drawing.Size(204, 338);
            this.presentationThumbnailsPanel.TabIndex = 2;
            // 
            // statusStrip
            // 
            this.statusStrip.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusToolStripLabel,
            this.statusProgressBarObject,
            this.dummyToolStripStatusLabel,
            this.progressBar,
            this.cancelProcessButton});
            this.statusStrip.Location = new System.Drawing.Point(0, 643);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(888, 23);
            this.statusStrip.TabIndex = 2;
            this.statusStrip.Text = "StatusStrip";
            // 
            // statusToolStripLabel
            // 
            this.statusToolStripLabel.Name = "statusToolStripLabel";
            this.statusToolStripLabel.Size = new System.Drawing.Size(38, 18);
            this.statusToolStripLabel.Text = "Status";
            // 
            // statusProgressBarObject
            // 
            this.statusProgressBarObject.Name = "statusProgressBarObject";
            this.statusProgressBarObject.Size = new System.Drawing.Size(100, 17);
            this.statusProgressBarObject.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            // 
            // dummyToolStripStatusLabel
            // 
            this.dummyToolStripStatusLabel.AutoSize = false;
            this.dummyToolStripStatusLabel.Name = "dummyToolStripStatusLabel";
            this.dummyToolStripStatusLabel.Size = new System.Drawing.Size(835, 18);
            this.dummyToolStripStatusLabel.Spring = true;
            this.dummyToolStripStatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // progressBar
            // 
            this.progressBar.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.progressBar.AutoToolTip = true;
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(200, 17);
            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBar.Visible = false;
            // 
            // cancelProcessButton
            // 
            this.cancelProcessButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.cancelProcessButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.cancelProcessButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showImportWindowToolStripMenuItem});
            this.cancelProcessButton.Image = ((System.Drawing.Image)(resources.GetObject("cancelProcessButton.Image")));
            this.cancelProcessButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cancelProcessButton.Name = "cancelProcessButton";
            this.cancelProcessButton.Size = new System.Drawing.Size(55, 17);
            this.cancelProcessButton.Text = "Cancel";
            this.cancelProcessButton.Visible = false;
            // 
            // showImportWindowToolStripMenuItem
            // 
            this.showImportWindowToolStripMenuItem.Name = "showImportWindowToolStripMenuItem";
            this.showImportWindowToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.showImportWindowToolStripMenuItem.Text = "Show Import Window";
            this.showImportWindowToolStripMenuItem.Visible = false;
            // 
            // saveChangeTimer
            // 
            this.saveChangeTimer.Interval = 1;
            // 
            // saveChangesBackgroundWorker
            // 
            this.saveChangesBackgroundWorker.WorkerReportsProgress = true;
            this.saveChangesBackgroundWorker.WorkerSupportsCancellation = true;
            this.saveChangesBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.saveChangesBackgroundWorker_DoWork);
            this.saveChangesBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.saveChangesBackgroundWorker_RunWorkerCompleted);
            this.saveChangesBackgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.saveChangesBackgroundWorker_ProgressChanged);
            // 
            // Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(888, 666);
            this.Controls.Add(this.mainToolStripContainer);
            this.Controls.Add(this.statusStrip);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.KeyPreview = true;
            this.Name = "Main";
            this.Text = "authorPOINT Lite";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Deactivate += new System.EventHandler(this.Main_Deactivate);
            this.Activated += new System.EventHandler(this.Main_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Main_FormClosing);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Main_KeyUp);
            this.Load += new System.EventHandler(this.Main_Load);
            this.mainToolStripContainer.ContentPanel.ResumeLayout(false);
            this.mainToolStripContainer.TopToolStripPanel.ResumeLayout(false);
            this.mainToolStripContainer.TopToolStripPanel.PerformLayout();
            this.mainToolStripContainer.ResumeLayout(false);
            this.mainToolStripContainer.PerformLayout();
            this.presentationSplitContainer.Panel1.ResumeLayout(false);
            this.presentationSplitContainer.Panel2.ResumeLayout(false);
            this.presentationSplitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabStripObject)).EndInit();
            this.tabStripObject.ResumeLayout(false);
            this.tabPageThumbnails.ResumeLayout(false);
            this.presentationsContextMenu.ResumeLayout(false);
            this.slideSplitContainer.Panel1.ResumeLayout(false);
            this.slideSplitContainer.Panel2.ResumeLayout(false);
            this.slideSplitContainer.Panel2.PerformLayout();
            this.slideSplitContainer.ResumeLayout(false);
            this.slideThumbnailsToolStrip.ResumeLayout(false);
            this.slideThumbnailsToolStrip.PerformLayout();
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.mainToolStrip.ResumeLayout(false);
            this.mainToolStrip.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Controls Instantiation
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolTip ToolTip;
        private System.Windows.Forms.ToolStripContainer mainToolStripContainer;
        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem editMenu;
        private System.Windows.Forms.ToolStripMenuItem toolsMenu;
        private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpMenu;
        private System.Windows.Forms.ToolStripMenuItem indexToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem searchToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStrip mainToolStrip;
        private System.Windows.Forms.ToolStripMenuItem fileMenu;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton importToolStripButton;
        private System.Windows.Forms.ToolStripButton saveToolStripButton;
        private System.Windows.Forms.ToolStripButton viewToolStripButton;
        private System.Windows.Forms.ToolStripButton uploadToaSToolStripButton;
        private System.Windows.Forms.ToolStripSeparator secondToolStripButton;
        private System.Windows.Forms.ToolStripMenuItem importToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator firstToolStripSeparator;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator secondToolStripSeparator;
        private System.Windows.Forms.ToolStripMenuItem uploadToaSToolStripMenuItem;
        private System.Windows.Forms.SplitContainer presentationSplitContainer;
        private System.Windows.Forms.SplitContainer slideSplitContainer;
        private System.Windows.Forms.ToolStrip slideThumbnailsToolStrip;
        private System.Windows.Forms.ToolStripLabel slideThumbnailsToolStripLabel;
        private System.Windows.Forms.ToolStripSeparator thirdSeparatorToolStripButton;
        private System.Windows.Forms.ToolStripButton deleteToolStripButton;
        private FarsiLibrary.Win.FATabStrip tabStripObject;
        private FarsiLibrary.Win.FATabStripItem tabPageThumbnails;
        private System.Windows.Forms.Panel presentationThumbnailsPanel;
        private System.Windows.Forms.ToolStripLabel dummyToolStripLabel;
        private System.Windows.Forms.FlowLayoutPanel presentationsFlowLayoutPanel;
        private System.Windows.Forms.FlowLayoutPanel slidesFlowLayoutPanel;
        private System.Windows.Forms.ToolStripStatusLabel dummyToolStripStatusLabel;
        private System.Windows.Forms.ToolStripProgressBar progressBar;
        private ToolStripSplitButton cancelProcessButton;
        private ToolStripMenuItem showImportWindowToolStripMenuItem;
        private ToolStripMenuItem deleteToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem presentationDescriptionToolStripMenuItem;
        private ToolStripMenuItem presentersProfileToolStripMenuItem;
        private ToolStripMenuItem presentationSettingsToolStripMenuItem;
        private ToolStripMenuItem findToolStripMenuItem;
        private PresentationSettings presentationSettingsObject;
        private ToolStripMenuItem askAQuestionToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem updatesToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem customerExpProgToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripProgressBar statusProgressBarObject;
        private ToolStripStatusLabel statusToolStripLabel;
        private Timer saveChangeTimer;
        private System.ComponentModel.BackgroundWorker saveChangesBackgroundWorker;
        private ToolStripMenuItem quickStartToolStripMenuItem;
        private Slide selectedSlide;
        private ToolStripMenuItem refreshToolStripMenuItem;
        private ContextMenuStrip presentationsContextMenu;
        private ToolStripMenuItem showAllToolStripMenuItem;
        private ToolStripMenuItem recentToolStripMenuItem;
        #endregion
    }
}
