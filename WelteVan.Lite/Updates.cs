/*
 * Runs the update dialog as a stack of same-sized panels inside one lower panel, showing one at a
 * time as a step. On load it builds a CheckForUpdates helper from this form, the assembly version
 * and the install path, and asks it to check. Its completion callback reads the UpdatesAvailable
 * string and picks the update-list, up-to-date or new-version panel. Choosing to download runs the
 * helper on a worker thread while the UI thread pumps messages until that thread ends, and then
 * the install-now-or-later panel appears. SetCommonFields must be assigned before the form loads,
 * because the check reads the install path from it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

using System.Reflection;

namespace WelteVan.Lite
{
	public class Updates : System.Windows.Forms.Form
	{
		public delegate void UpdatesWindowMinimized();
		/// <summary>
		/// Raised from Updates_SizeChanged on every other size change, starting with the first.
		/// </summary>
		public event UpdatesWindowMinimized UpdatesWindowMinimizedEvent;

		private System.Windows.Forms.TableLayoutPanel mainTableLayoutPanel;
		private System.Windows.Forms.Panel lowerPanel;
		private System.Windows.Forms.Panel checkUpdatesPanel;
		private System.Windows.Forms.Label checkLatestLabel;
		private System.Windows.Forms.TextBox checkLatestTextBox;
		private System.Windows.Forms.Button cancelCheckLatestButton;
		private System.Windows.Forms.Panel listOfUpdatesPanel;
		private System.Windows.Forms.Button donotdownloadButton;
		private System.Windows.Forms.Button downloadUpdatesButton;
		private System.Windows.Forms.Label installLabel;
		private System.Windows.Forms.TextBox listofUpdatesTextBox;
		private System.Windows.Forms.Label listOfUpdatesLabel;
		private System.Windows.Forms.Panel downloadCompletePanel;
		private System.Windows.Forms.Button installLaterButton;
		private System.Windows.Forms.Button installNowButton;
		private System.Windows.Forms.Label installNowLabel;
		private System.Windows.Forms.Label downloadCompleteLabel;
		private System.Windows.Forms.Panel installLaterPanel;
		private System.Windows.Forms.TextBox donotForgetTextBox;
		private System.Windows.Forms.Button donotForgetButton;
		private System.Windows.Forms.Panel checkingUpdatesPanel;
		private System.Windows.Forms.TextBox latestUsingTextBox;
		private System.Windows.Forms.Button checkingUpdatesButton;
		private System.Windows.Forms.Panel newVersionPanel;
		private System.Windows.Forms.Button donotCheckNewButton;
		private System.Windows.Forms.Button downloadNewButton;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox newReleaseTextBox;
		private System.Windows.Forms.Panel downloadProgressPanel;
		private System.Windows.Forms.ProgressBar downloadProgressBar;
		private System.Windows.Forms.Button cancelDownloadButton;
		private System.Windows.Forms.Label downloadProgressLabel;
		private System.Windows.Forms.Label bannerLabel;

		private System.ComponentModel.IContainer components = null;

		private CheckForUpdates checkforUpdatesObject = null;
		private System.Threading.Thread downloadUpdatesThread = null;

		public delegate void UpdatesProgress(string controlToUpdate,string statusMessage) ;
		/// <summary>
		/// Public so code holding this form can report progress; the constructor binds it to
		/// UpdatesProgressMethod.
		/// </summary>
		public UpdatesProgress updateProgressObject = null;

		/// <summary>
		/// showForm alternates on each size change, hiddenMode is set through OpenHiddenMode, and
		/// cancelCalled records a confirmed cancel so FormClosing does not ask a second time.
		/// </summary>
		private bool showForm = false,hiddenMode = false,cancelCalled = false;

		Common commonFieldsObject=null;

		public Common SetCommonFields
		{
			set
			{
				commonFieldsObject = value;
			}
		}

		public Updates()
		{
			// Initializes the form control.
			InitializeComponent();
			updateProgressObject = new UpdatesProgress(UpdatesProgressMethod);
		}

		/// <summary>
		/// Any assignment, true or false, turns hidden mode on. It must happen before Load for the
		/// window to start minimized.
		/// </summary>
		public bool OpenHiddenMode
		{
			set
			{
				hiddenMode = true;
			}
		}
			
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Updates));
			this.mainTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.lowerPanel = new System.Windows.Forms.Panel();
			this.downloadCompletePanel = new System.Windows.Forms.Panel();
			this.installLaterButton = new System.Windows.Forms.Button();
			this.installNowButton = new System.Windows.Forms.Button();
			this.installNowLabel = new System.Windows.Forms.Label();
			this.downloadCompleteLabel = new System.Windows.Forms.Label();
			this.installLaterPanel = new System.Windows.Forms.Panel();
			this.donotForgetTextBox = new System.Windows.Forms.TextBox();
			this.donotForgetButton = new System.Windows.Forms.Button();
			this.checkUpdatesPanel = new System.Windows.Forms.Panel();
			this.checkLatestLabel = new System.Windows.Forms.Label();
			this.checkLatestTextBox = new System.Windows.Forms.TextBox();
			this.cancelCheckLatestButton = new System.Windows.Forms.Button();
			this.checkingUpdatesPanel = new System.Windows.Forms.Panel();
			this.checkingUpdatesButton = new System.Windows.Forms.Button();
			this.latestUsingTextBox = new System.Windows.Forms.TextBox();
			this.listOfUpdatesPanel = new System.Windows.Forms.Panel();
			this.donotdownloadButton = new System.Windows.Forms.Button();
			this.downloadUpdatesButton = new System.Windows.Forms.Button();
			this.installLabel = new System.Windows.Forms.Label();
			this.listofUpdatesTextBox = new System.Windows.Forms.TextBox();
			this.listOfUpdatesLabel = new System.Windows.Forms.Label();
			this.newVersionPanel = new System.Windows.Forms.Panel();
			this.donotCheckNewButton = new System.Windows.Forms.Button();
			this.downloadNewButton = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.newReleaseTextBox = new System.Windows.Forms.TextBox();
			this.downloadProgressPanel = new System.Windows.Forms.Panel();
			this.downloadProgressBar = new System.Windows.Forms.ProgressBar();
			this.cancelDownloadButton = new System.Windows.Forms.Button();
			this.downloadProgressLabel = new System.Windows.Forms.Label();
			this.bannerLabel = new System.Windows.Forms.Label();
			this.mainTableLayoutPanel.SuspendLayout();
			this.lowerPanel.SuspendLayout();
			this.downloadCompletePanel.SuspendLayout();
			this.installLaterPanel.SuspendLayout();
			this.checkUpdatesPanel.SuspendLayout();
			this.checkingUpdatesPanel.SuspendLayout();
			this.listOfUpdatesPanel.SuspendLayout();
			this.newVersionPanel.SuspendLayout();
			this.downloadProgressPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainTableLayoutPanel
			// 
			this.mainTableLayoutPanel.ColumnCount = 1;
			this.mainTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.mainTableLayoutPanel.Controls.Add(this.lowerPanel, 0, 1);
			this.mainTableLayoutPanel.Controls.Add(this.bannerLabel, 0, 0);
			this.mainTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mainTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
			this.mainTableLayoutPanel.Name = "mainTableLayoutPanel";
			this.mainTableLayoutPanel.RowCount = 2;
			this.mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 17.68116F));
			this.mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 82.31884F));
			this.mainTableLayoutPanel.Size = new System.Drawing.Size(475, 296);
			this.mainTableLayoutPanel.TabIndex = 0;
			// 
			// lowerPanel
			// 
			this.lowerPanel.Controls.Add(this.newVersionPanel);
			this.lowerPanel.Controls.Add(this.downloadProgressPanel);
			this.lowerPanel.Controls.Add(this.downloadCompletePanel);
			this.lowerPanel.Controls.Add(this.installLaterPanel);
			this.lowerPanel.Controls.Add(this.checkUpdatesPanel);
			this.lowerPanel.Controls.Add(this.checkingUpdatesPanel);
			this.lowerPanel.Controls.Add(this.listOfUpdatesPanel);
			this.lowerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lowerPanel.Location = new System.Drawing.Point(3, 55);
			this.lowerPanel.Name = "lowerPanel";
			this.lowerPanel.Size = new System.Drawing.Size(469, 238);
			this.lowerPanel.TabIndex = 0;
			// 
			// downloadCompletePanel
			// 
			this.downloadCompletePanel.Controls.Add(this.installLaterButton);
			this.downloadCompletePanel.Controls.Add(this.installNowButton);
			this.downloadCompletePanel.Controls.Add(this.installNowLabel);
			this.downloadCompletePanel.Controls.Add(this.downloadCompleteLabel);
			this.downloadCompletePanel.Location = new System.Drawing.Point(7, 2);
			this.downloadCompletePanel.Name = "downloadCompletePanel";
			this.downloadCompletePanel.Size = new System.Drawing.Size(460, 228);
			this.downloadCompletePanel.TabIndex = 12;
			this.downloadCompletePanel.Visible = false;
			// 
			// installLaterButton
			// 
			this.installLaterButton.Location = new System.Drawing.Point(333, 134);
			this.installLaterButton.Name = "installLaterButton";
			this.installLaterButton.Size = new System.Drawing.Size(76, 23);
			this.installLaterButton.TabIndex = 3;
			this.installLaterButton.Text = "Install later";
			this.installLaterButton.UseVisualStyleBackColor = true;
			this.installLaterButton.Click += new System.EventHandler(this.installLaterButton_Click);
			// 
			// installNowButton
			// 
			this.installNowButton.Location = new System.Drawing.Point(251, 134);
			this.installNowButton.Name = "installNowButton";
			this.installNowButton.Size = new System.Drawing.Size(76, 23);
			this.installNowButton.TabIndex = 2;
			this.installNowButton.Text = "Install now";
			this.installNowButton.UseVisualStyleBackColor = true;
			this.installNowButton.Click += new System.EventHandler(this.installNowButton_Click);
			// 
			// installNowLabel
			// 
			this.installNowLabel.AutoSize = true;
			this.installNowLabel.Location = new System.Drawing.Point(58, 139);
			this.installNowLabel.Name = "installNowLabel";
			this.installNowLabel.Size = new System.Drawing.Size(188, 13);
			this.installNowLabel.TabIndex = 1;
			this.installNowLabel.Text = "Would you like to install the updates ?";
			// 
			// downloadCompleteLabel
			// 
			this.downloadCompleteLabel.AutoSize = true;
			this.downloadCompleteLabel.Location = new System.Drawing.Point(117, 86);
			this.downloadCompleteLabel.Name = "downloadCompleteLabel";
			this.downloadCompleteLabel.Size = new System.Drawing.Size(226, 13);
			this.downloadCompleteLabel.TabIndex = 0;
			this.downloadCompleteLabel.Text = "Updates have been downloaded successfully.";
			// 
			// installLaterPanel
			// 
			this.installLaterPanel.Controls.Add(this.donotForgetTextBox);
			this.installLaterPanel.Controls.Add(this.donotForgetButton);
			this.installLaterPanel.Location = new System.Drawing.Point(2, 5);
			this.installLaterPanel.Name = "installLaterPanel";
			this.installLaterPanel.Size = new System.Drawing.Size(460, 228);
			this.installLaterPanel.TabIndex = 15;
			this.installLaterPanel.Visible = false;
			// 
			// donotForgetTextBox
			// 
			this.donotForgetTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.donotForgetTextBox.Font = new System.Drawing.Font("Tahoma", 9F);
			this.donotForgetTextBox.Location = new System.Drawing.Point(52, 79);
			this.donotForgetTextBox.Multiline = true;
			this.donotForgetTextBox.Name = "donotForgetTextBox";
			this.donotForgetTextBox.ReadOnly = true;
			this.donotForgetTextBox.Size = new System.Drawing.Size(367, 32);
			this.donotForgetTextBox.TabIndex = 4;
			this.donotForgetTextBox.Text = "Do not forget to install the updates later as these will increase your experience" +
				" with authorPOINT Lite.";
			// 
			// donotForgetButton
			// 
			this.donotForgetButton.Location = new System.Drawing.Point(188, 167);
			this.donotForgetButton.Name = "donotForgetButton";
			this.donotForgetButton.Size = new System.Drawing.Size(76, 23);
			this.donotForgetButton.TabIndex = 3;
			this.donotForgetButton.Text = "OK";
			this.donotForgetButton.UseVisualStyleBackColor = true;
			this.donotForgetButton.Click += new System.EventHandler(this.donotForgetButton_Click);
			// 
			// checkUpdatesPanel
			// 
			this.checkUpdatesPanel.Controls.Add(this.checkLatestLabel);
			this.checkUpdatesPanel.Controls.Add(this.checkLatestTextBox);
			this.checkUpdatesPanel.Controls.Add(this.cancelCheckLatestButton);
			this.checkUpdatesPanel.Location = new System.Drawing.Point(0, 3);
			this.checkUpdatesPanel.Name = "checkUpdatesPanel";
			this.checkUpdatesPanel.Size = new System.Drawing.Size(460, 228);
			this.checkUpdatesPanel.TabIndex = 13;
			// 
			// checkLatestLabel
			// 
			this.checkLatestLabel.AutoSize = true;
			this.checkLatestLabel.Location = new System.Drawing.Point(189, 70);
			this.checkLatestLabel.Name = "checkLatestLabel";
			this.checkLatestLabel.Size = new System.Drawing.Size(73, 13);
			this.checkLatestLabel.TabIndex = 5;
			this.checkLatestLabel.Text = "Please wait...";
			// 
			// checkLatestTextBox
			// 
			this.checkLatestTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.checkLatestTextBox.Location = new System.Drawing.Point(74, 119);
			this.checkLatestTextBox.Multiline = true;
			this.checkLatestTextBox.Name = "checkLatestTextBox";
			this.checkLatestTextBox.ReadOnly = true;
			this.checkLatestTextBox.Size = new System.Drawing.Size(321, 19);
			this.checkLatestTextBox.TabIndex = 4;
			this.checkLatestTextBox.Text = "authorPOINT Lite is checking for the latest updates available.";
			// 
			// cancelCheckLatestButton
			// 
			this.cancelCheckLatestButton.Location = new System.Drawing.Point(188, 169);
			this.cancelCheckLatestButton.Name = "cancelCheckLatestButton";
			this.cancelCheckLatestButton.Size = new System.Drawing.Size(76, 23);
			this.cancelCheckLatestButton.TabIndex = 3;
			this.cancelCheckLatestButton.Text = "Cancel";
			this.cancelCheckLatestButton.UseVisualStyleBackColor = true;
			// 
			// checkingUpdatesPanel
			// 
			this.checkingUpdatesPanel.Controls.Add(this.checkingUpdatesButton);
			this.checkingUpdatesPanel.Controls.Add(this.latestUsingTextBox);
			this.checkingUpdatesPanel.Location = new System.Drawing.Point(3, 5);
			this.checkingUpdatesPanel.Name = "checkingUpdatesPanel";
			this.checkingUpdatesPanel.Size = new System.Drawing.Size(460, 228);
			this.checkingUpdatesPanel.TabIndex = 14;
			this.checkingUpdatesPanel.Visible = false;
			// 
			// checkingUpdatesButton
			// 
			this.checkingUpdatesButton.Location = new System.Drawing.Point(194, 190);
			this.checkingUpdatesButton.Name = "checkingUpdatesButton";
			this.checkingUpdatesButton.Size = new System.Drawing.Size(76, 23);
			this.checkingUpdatesButton.TabIndex = 3;
			this.checkingUpdatesButton.Text = "OK";
			this.checkingUpdatesButton.UseVisualStyleBackColor = true;
			this.checkingUpdatesButton.Click += new System.EventHandler(this.checkingUpdatesButton_Click);
			// 
			// latestUsingTextBox
			// 
			this.latestUsingTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.latestUsingTextBox.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.latestUsingTextBox.Location = new System.Drawing.Point(65, 79);
			this.latestUsingTextBox.Multiline = true;
			this.latestUsingTextBox.Name = "latestUsingTextBox";
			this.latestUsingTextBox.ReadOnly = true;
			this.latestUsingTextBox.Size = new System.Drawing.Size(356, 32);
			this.latestUsingTextBox.TabIndex = 4;
			this.latestUsingTextBox.Text = "You are using latest version of authorPOINT Lite at present. There are no updates" +
				" available for this version.";
			// 
			// listOfUpdatesPanel
			// 
			this.listOfUpdatesPanel.Controls.Add(this.donotdownloadButton);
			this.listOfUpdatesPanel.Controls.Add(this.downloadUpdatesButton);
			this.listOfUpdatesPanel.Controls.Add(this.installLabel);
			this.listOfUpdatesPanel.Controls.Add(this.listofUpdatesTextBox);
			this.listOfUpdatesPanel.Controls.Add(this.listOfUpdatesLabel);
			this.listOfUpdatesPanel.Location = new System.Drawing.Point(2, 5);
			this.listOfUpdatesPanel.Name = "listOfUpdatesPanel";
			this.listOfUpdatesPanel.Size = new System.Drawing.Size(460, 228);
			this.listOfUpdatesPanel.TabIndex = 0;
			this.listOfUpdatesPanel.Visible = false;
			// 
			// donotdownloadButton
			// 
			this.donotdownloadButton.Location = new System.Drawing.Point(371, 192);
			this.donotdownloadButton.Name = "donotdownloadButton";
			this.donotdownloadButton.Size = new System.Drawing.Size(75, 23);
			this.donotdownloadButton.TabIndex = 4;
			this.donotdownloadButton.Text = "No";
			this.donotdownloadButton.UseVisualStyleBackColor = true;
			this.donotdownloadButton.Click += new System.EventHandler(this.donotdownloadButton_Click);
			// 
			// downloadUpdatesButton
			// 
			this.downloadUpdatesButton.Location = new System.Drawing.Point(290, 192);
			this.downloadUpdatesButton.Name = "downloadUpdatesButton";
			this.downloadUpdatesButton.Size = new System.Drawing.Size(75, 23);
			this.downloadUpdatesButton.TabIndex = 3;
			this.downloadUpdatesButton.Text = "Yes";
			this.downloadUpdatesButton.UseVisualStyleBackColor = true;
			this.downloadUpdatesButton.Click += new System.EventHandler(this.downloadUpdatesButton_Click);
			// 
			// installLabel
			// 
			this.installLabel.AutoSize = true;
			this.installLabel.Location = new System.Drawing.Point(82, 197);
			this.installLabel.Name = "installLabel";
			this.installLabel.Size = new System.Drawing.Size(210, 13);
			this.installLabel.TabIndex = 2;
			this.installLabel.Text = "Do you want to download these updates ?";
			// 
			// listofUpdatesTextBox
			// 
			this.listofUpdatesTextBox.BackColor = System.Drawing.SystemColors.Window;
			this.listofUpdatesTextBox.Location = new System.Drawing.Point(16, 37);
			this.listofUpdatesTextBox.Multiline = true;
			this.listofUpdatesTextBox.Name = "listofUpdatesTextBox";
			this.listofUpdatesTextBox.ReadOnly = true;
			this.listofUpdatesTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.listofUpdatesTextBox.Size = new System.Drawing.Size(427, 149);
			this.listofUpdatesTextBox.TabIndex = 1;
			// 
			// listOfUpdatesLabel
			// 
			this.listOfUpdatesLabel.AutoSize = true;
			this.listOfUpdatesLabel.Location = new System.Drawing.Point(15, 21);
			this.listOfUpdatesLabel.Name = "listOfUpdatesLabel";
			this.listOfUpdatesLabel.Size = new System.Drawing.Size(130, 13);
			this.listOfUpdatesLabel.TabIndex = 0;
			this.listOfUpdatesLabel.Text = "List of updates available :";
			// 
			// newVersionPanel
			// 
			this.newVersionPanel.Controls.Add(this.donotCheckNewButton);
			this.newVersionPanel.Controls.Add(this.downloadNewButton);
			this.newVersionPanel.Controls.Add(this.label1);
			this.newVersionPanel.Controls.Add(this.newReleaseTextBox);
			this.newVersionPanel.Location = new System.Drawing.Point(3, 5);
			this.newVersionPanel.Name = "newVersionPanel";
			this.newVersionPanel.Size = new System.Drawing.Size(460, 228);
			this.newVersionPanel.TabIndex = 10;
			this.newVersionPanel.Visible = false;
			// 
			// donotCheckNewButton
			// 
			this.donotCheckNewButton.Location = new System.Drawing.Point(329, 156);
			this.donotCheckNewButton.Name = "donotCheckNewButton";
			this.donotCheckNewButton.Size = new System.Drawing.Size(75, 23);
			this.donotCheckNewButton.TabIndex = 4;
			this.donotCheckNewButton.Text = "No";
			this.donotCheckNewButton.UseVisualStyleBackColor = true;
			this.donotCheckNewButton.Click += new System.EventHandler(this.donotCheckNewButton_Click);
			// 
			// downloadNewButton
			// 
			this.downloadNewButton.Location = new System.Drawing.Point(248, 156);
			this.downloadNewButton.Name = "downloadNewButton";
			this.downloadNewButton.Size = new System.Drawing.Size(75, 23);
			this.downloadNewButton.TabIndex = 3;
			this.downloadNewButton.Text = "Yes";
			this.downloadNewButton.UseVisualStyleBackColor = true;
			this.downloadNewButton.Click += new System.EventHandler(this.downloadNewButton_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(65, 161);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(178, 13);
			this.label1.TabIndex = 2;
			this.label1.Text = "Do you want to download this now?";
			// 
			// newReleaseTextBox
			// 
			this.newReleaseTextBox.BackColor = System.Drawing.SystemColors.Control;
			this.newReleaseTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.newReleaseTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.newReleaseTextBox.Location = new System.Drawing.Point(54, 76);
			this.newReleaseTextBox.Multiline = true;
			this.newReleaseTextBox.Name = "newReleaseTextBox";
			this.newReleaseTextBox.Size = new System.Drawing.Size(350, 44);
			this.newReleaseTextBox.TabIndex = 5;
			this.newReleaseTextBox.Text = "New version of authorPOINT Lite is available for download. Please visit www.author" +
				"GEN.com to download the latest version.";
			// 
			// downloadProgressPanel
			// 
			this.downloadProgressPanel.Controls.Add(this.downloadProgressBar);
			this.downloadProgressPanel.Controls.Add(this.cancelDownloadButton);
			this.downloadProgressPanel.Controls.Add(this.downloadProgressLabel);
			this.downloadProgressPanel.Location = new System.Drawing.Point(3, 3);
			this.downloadProgressPanel.Name = "downloadProgressPanel";
			this.downloadProgressPanel.Size = new System.Drawing.Size(460, 228);
			this.downloadProgressPanel.TabIndex = 11;
			this.downloadProgressPanel.Visible = false;
			// 
			// downloadProgressBar
			// 
			this.downloadProgressBar.Location = new System.Drawing.Point(31, 111);
			this.downloadProgressBar.Name = "downloadProgressBar";
			this.downloadProgressBar.Size = new System.Drawing.Size(397, 14);
			this.downloadProgressBar.TabIndex = 5;
			// 
			// cancelDownloadButton
			// 
			this.cancelDownloadButton.Location = new System.Drawing.Point(354, 156);
			this.cancelDownloadButton.Name = "cancelDownloadButton";
			this.cancelDownloadButton.Size = new System.Drawing.Size(75, 23);
			this.cancelDownloadButton.TabIndex = 3;
			this.cancelDownloadButton.Text = "Cancel";
			this.cancelDownloadButton.UseVisualStyleBackColor = true;
			this.cancelDownloadButton.Click += new System.EventHandler(this.cancelDownloadButton_Click);
			// 
			// downloadProgressLabel
			// 
			this.downloadProgressLabel.AutoSize = true;
			this.downloadProgressLabel.Location = new System.Drawing.Point(164, 69);
			this.downloadProgressLabel.Name = "downloadProgressLabel";
			this.downloadProgressLabel.Size = new System.Drawing.Size(121, 13);
			this.downloadProgressLabel.TabIndex = 0;
			this.downloadProgressLabel.Text = "downloading updates...";
			// 
			// bannerLabel
			// 
			this.bannerLabel.AutoSize = true;
			this.bannerLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.bannerLabel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bannerLabel.Image = global::WelteVan.Lite.Properties.Resources.updates_icon;
			this.bannerLabel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.bannerLabel.Location = new System.Drawing.Point(3, 0);
			this.bannerLabel.Name = "bannerLabel";
			this.bannerLabel.Size = new System.Drawing.Size(469, 52);
			this.bannerLabel.TabIndex = 1;
			this.bannerLabel.Text = "          authorPOINT Lite Updates";
			this.bannerLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// Updates
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(475, 296);
			this.Controls.Add(this.mainTableLayoutPanel);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "Updates";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Updates";
			this.SizeChanged += new System.EventHandler(this.Updates_SizeChanged);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Updates_FormClosing);
			this.Load += new System.EventHandler(this.Updates_Load);
			this.mainTableLayoutPanel.ResumeLayout(false);
			this.mainTableLayoutPanel.PerformLayout();
			this.lowerPanel.ResumeLayout(false);
			this.downloadCompletePanel.ResumeLayout(false);
			this.downloadCompletePanel.PerformLayout();
			this.installLaterPanel.ResumeLayout(false);
			this.installLaterPanel.PerformLayout();
			this.checkUpdatesPanel.ResumeLayout(false);
			this.checkUpdatesPanel.PerformLayout();
			this.checkingUpdatesPanel.ResumeLayout(false);
			this.checkingUpdatesPanel.PerformLayout();
			this.listOfUpdatesPanel.ResumeLayout(false);
			this.listOfUpdatesPanel.PerformLayout();
			this.newVersionPanel.ResumeLayout(false);
			this.newVersionPanel.PerformLayout();
			this.downloadProgressPanel.ResumeLayout(false);
			this.downloadProgressPanel.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion
			
		/// <summary>
		/// While StartChecking runs, the checking panel is visible. After it returns, the
		/// update-list panel is shown, and any error appears as a message box.
		/// </summary>
		private void Updates_Load(object sender, System.EventArgs e)
		{
			try
			{
				if(hiddenMode)
					this.WindowState = FormWindowState.Minimized;

				this.checkUpdatesPanel.Visible = true;
				StartChecking();
				// A failed check is reported, not shown as an empty list; a hidden check just ends.
				if(checkforUpdatesObject.ErrorString != "")
				{
					if(!hiddenMode)
						MessageBox.Show("Check for updates process failed to check the latest updates.\r\n" + checkforUpdatesObject.ErrorString, "Updates", MessageBoxButtons.OK, MessageBoxIcon.Error);
					// Closing inside Load would dispose the form that Show is still showing.
					BeginInvoke(new MethodInvoker(Close));
					return;
				}
				this.checkUpdatesPanel.Visible = false;
				this.listOfUpdatesPanel.Visible = true;
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.ToString());
			}
		}

		/// <summary>
		/// Only the name "downloadprogressbar" is handled, in any case. Its message is parsed as
		/// the bar value, so ("DownloadProgressBar", "40") sets the bar to 40. Other names are
		/// ignored. Non-numeric text, or a number outside the bar's default 0 to 100 range, throws.
		/// </summary>
		private void UpdatesProgressMethod(string controlToUpdate,string statusMessage)
		{
			controlToUpdate = controlToUpdate.ToLower();

			switch (controlToUpdate)
			{
				case  "downloadprogressbar":
					downloadProgressBar.Value = Convert.ToInt32 (statusMessage);
					break;
			}
		}
 
		public void StartChecking()
		{
			try
			{				
				checkforUpdatesObject = new CheckForUpdates(this);
				checkforUpdatesObject.updatesReadComplete += new CheckForUpdates.ReadUpdatesComplete(checkforUpdatesObject_updatesReadComplete);

				checkforUpdatesObject.ProductVersion=this.GetType().Assembly.GetName().Version.ToString();
				checkforUpdatesObject.InstallPath = commonFieldsObject.ProductInstallPath;
				
				// The same call is made with true from DownloadUpdates on the worker thread.
				checkforUpdatesObject.ChkUpdates(false);
			}
			catch
			{
				throw;
			}
		}

		private void checkforUpdatesObject_updatesReadComplete()
		{
			try
			{
				// The helper reports its result as one of three strings. Any other value leaves
				// the panels unchanged.
				if(checkforUpdatesObject.UpdatesAvailable =="available")
				{
					// Descriptions are joined with no separator, and tabs are removed, so each
					// entry's own line breaks set the layout.
					string text="";
					for(int i=0;i < checkforUpdatesObject.PatchDescArraylist.Count;i++)
					{
						text+=checkforUpdatesObject.PatchDescArraylist[i].ToString();
					}

					this.listofUpdatesTextBox.Text= text.Replace("\t","") ;

					this.listOfUpdatesPanel.Visible = true;
					this.checkUpdatesPanel.Visible = false;
				}
				else if(checkforUpdatesObject.UpdatesAvailable =="latest")
				{
					this.checkingUpdatesPanel.Visible = true;
					this.checkUpdatesPanel.Visible = false;
					// In hidden mode, when no update is found, the form closes without ever being
					// shown (after Load, as closing inside it disposes the form Show is showing).
					if(hiddenMode)
					{
						BeginInvoke(new MethodInvoker(Close));
						return;
					}
				}
				else if(checkforUpdatesObject.UpdatesAvailable =="new")
				{
					this.checkingUpdatesPanel.Visible = false;
					this.checkUpdatesPanel.Visible = false;
					this.newVersionPanel.Visible = true;
				}

				// In hidden mode, any other result restores the window and raises it above others
				// so the user sees the offer.
				if(hiddenMode)
				{
					this.WindowState=System.Windows.Forms.FormWindowState.Normal;
					this.TopMost=true;
					this.BringToFront();
				}
			}
			catch
			{
				throw;
			}
		}

		private void downloadUpdatesButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				downloadProgressPanel.Visible = true;
				listOfUpdatesPanel.Visible = false;
				// The worker only calls the helper. The progress panel stays up until the loop
				// below sees the thread end.
				downloadUpdatesThread= new Thread(new ThreadStart(DownloadUpdates));
				downloadUpdatesThread.Priority = ThreadPriority.Normal;
				downloadUpdatesThread.Start();
				// The null check is needed because the abort handlers clear the field. DoEvents
				// keeps Cancel and close requests working while this handler waits.
				while(downloadUpdatesThread != null && downloadUpdatesThread.IsAlive)
				{
					System.Windows.Forms.Application.DoEvents();
				}	
				// A stopped download leaves the form closed; it is disposed here, once this
				// handler's loop is no longer pumping (a modal form disposed under it keeps
				// ShowDialog waiting for good under Mono).
				if(downloadUpdatesThread == null)
				{
					this.Dispose(true);
					return;
				}
				// A failed download is reported, not offered for install.
				if(checkforUpdatesObject.ErrorString != "")
				{
					MessageBox.Show("The updates could not be downloaded.\r\n" + checkforUpdatesObject.ErrorString, "Updates", MessageBoxButtons.OK, MessageBoxIcon.Error);
					DeleteUpdatesFolder();
					return;
				}
				downloadProgressPanel.Visible = false;
				downloadCompletePanel.Visible = true;			
			}
			catch(Exception ex)
			{				
				System.Windows.Forms.MessageBox.Show(ex.ToString());
			}
		}

		/// <summary>
		/// Runs on the worker thread. When it is aborted by a cancel, it ends quietly: the UI thread
		/// that aborted it has cleared the thread field and closes the form.
		/// </summary>
		private void DownloadUpdates()
		{			
			try
			{				
				checkforUpdatesObject.ChkUpdates(true);							
			}
			catch (ThreadAbortException )
			{								
			}
			catch(Exception )
			{
				throw ;
			}
		}
		
		private void donotdownloadButton_Click(object sender, System.EventArgs e)
		{
			DeleteUpdatesFolder();
		}

		private void checkingUpdatesButton_Click(object sender, System.EventArgs e)
		{
			DeleteUpdatesFolder();
		}

		/// <summary>
		/// Recursively deletes the product's folder under the local application data directory and
		/// ignores failures. The finally block closes the form whether or not the delete worked.
		/// </summary>
		private void DeleteUpdatesFolder()
		{
			try
			{
				try
				{
					if(System.IO.Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData)+@"\authorPOINT Lite"))
					{
						System.IO.Directory.Delete(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData)+@"\authorPOINT Lite",true);
					}
				}
				catch
				{}		
			}
			finally
			{
				this.Close();
				this.Dispose(true);
			}
		}	
		
		private void installLaterButton_Click(object sender, System.EventArgs e)
		{
			this.installLaterPanel.Visible = true;
			this.downloadCompletePanel.Visible = false;
			// The main window's status strip then offers the downloaded updates for install.
			foreach(Form form in Application.OpenForms)
			{
				if(form is Main)
					((Main)form).updateStatusObject("statusbar", "updates");
			}
		}

		private void donotForgetButton_Click(object sender, System.EventArgs e)
		{
			this.Close();
			this.Dispose(true);
		}

		private void cancelDownloadButton_Click(object sender, System.EventArgs e)
		{
			bool keepDownloading = false;
			try
			{
				try
				{
					if(downloadUpdatesThread!=null && downloadUpdatesThread.IsAlive)
					{					
						// The worker is paused while the question is shown, so the download does
						// not move on during the prompt.
						downloadUpdatesThread.Suspend();
	
						keepDownloading = System.Windows.Forms.MessageBox.Show("Updates are being downloaded. \n\rDo you wish to stop the updates download?","Updates being downloaded!",MessageBoxButtons.YesNo,MessageBoxIcon.Warning)!= DialogResult.Yes;
						if(!keepDownloading)
						{
							// The thread is resumed before Abort because aborting a suspended
							// thread throws instead of stopping it. cancelCalled stops FormClosing
							// from asking again.
							cancelCalled = true;						
							downloadUpdatesThread.Resume();													
							downloadUpdatesThread.Abort();
							downloadUpdatesThread = null;
						}
						else
						{
							downloadUpdatesThread.Resume();					
						}
					}
				}
				catch (ThreadAbortException )
				{
					downloadUpdatesThread = null;
				}
				catch (Exception )
				{
					downloadUpdatesThread = null;
				}
			}
			finally
			{
				// The form closes unless the user chose to keep downloading; a stopped download's
				// form is disposed by the download handler.
				if(!keepDownloading)
				{
					this.Close();
					if(!cancelCalled)
						this.Dispose(true);
				}
			}
		}

		private void installNowButton_Click(object sender, System.EventArgs e)
		{
			try
			{						
				// Starts the installer from the product install path. A failed start is reported,
				// and the form closes either way.
				System.Diagnostics.Process.Start(commonFieldsObject.ProductInstallPath+@"\InstallUpdates.exe");
			}
			catch(Exception ex)
			{
				MessageBox.Show("The updates could not be installed.\r\n" + ex.Message, "Updates", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				this.Close();
				this.Dispose(true);
			}
		}	

		private void Updates_SizeChanged(object sender, System.EventArgs e)
		{
			try
			{
            
				// A minimize followed by a restore shows the flip: the first change raises the
				// event and sends the window back, and the second only resets the flag.
				if( showForm == false)
				{
					
					UpdatesWindowMinimizedEvent();
					this.SendToBack();						
					showForm = true;
				
				}
				else
				{
					showForm = false;
				
				}
			}
			catch(Exception ex)
			{
				
				Console.Write(ex.ToString());
			}
		}

		private void Updates_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			try
			{
				// Closing during a running download asks for confirmation. Answering No resumes
				// the worker and keeps the form open.
				if(!cancelCalled)
				{
					if(downloadUpdatesThread!=null && downloadUpdatesThread.IsAlive)
					{					
						downloadUpdatesThread.Suspend();

						if(MessageBox.Show("Updates are being downloaded. \n\rDo you wish to stop the updates download?","Updates being downloaded!",MessageBoxButtons.YesNo,MessageBoxIcon.Warning)== DialogResult.Yes)
						{						
							downloadUpdatesThread.Resume();													
							downloadUpdatesThread.Abort();
							downloadUpdatesThread = null;
						}
						else
						{
							downloadUpdatesThread.Resume();					
							e.Cancel = true;
						}
					}
				}

			}
			catch (ThreadAbortException )
			{
				downloadUpdatesThread = null;
			}
			catch (Exception )
			{
				downloadUpdatesThread = null;
			}
		}

		private void downloadNewButton_Click(object sender, System.EventArgs e)
		{
			try
			{							
				// Opens a fixed web address in a browser process, then closes the form. Failures
				// are ignored.
				try
				{
					System.Diagnostics.Process.Start("IExplore.exe","http://www.selrirel.com");
				}
				catch (System.ComponentModel.Win32Exception)
				{
					// No Internet Explorer (Mono on Linux): the system's opener for the page.
					Common.OpenWithSystem("http://www.selrirel.com");
				}
				this.Close();
				this.Dispose();
			}
			catch
			{}
		}

		private void donotCheckNewButton_Click(object sender, System.EventArgs e)
		{
			this.Close();
			this.Dispose(true);
		}		
	}
}
