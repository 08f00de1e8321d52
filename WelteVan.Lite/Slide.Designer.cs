namespace WelteVan.Lite
{
    partial class Slide
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Slide));
            this.slideNumberLabel = new System.Windows.Forms.Label();
            this.slideNotesTextBox = new System.Windows.Forms.TextBox();
            this.editSlideNotesButton = new System.Windows.Forms.Button();
            this.slideTitlePanel = new System.Windows.Forms.Panel();
            this.slideTitleTextBox = new System.Windows.Forms.TextBox();
            this.editSlideTitleButton = new System.Windows.Forms.Button();
            this.speakerNotesPanel = new System.Windows.Forms.Panel();
            this.viewSlideButton = new System.Windows.Forms.Button();
            this.previousToolStripButton = new System.Windows.Forms.Button();
            this.nextToolStripButton = new System.Windows.Forms.Button();
            this.leftDummyPanel = new System.Windows.Forms.Panel();
            this.bgPanel = new System.Windows.Forms.Panel();
            this.slideShockwaveFlash = new AxShockwaveFlashObjects.AxShockwaveFlash();
            this.slideTitlePanel.SuspendLayout();
            this.speakerNotesPanel.SuspendLayout();
            this.bgPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.slideShockwaveFlash)).BeginInit();
            this.SuspendLayout();
            // 
            // slideNumberLabel
            // 
            this.slideNumberLabel.AutoSize = true;
            this.slideNumberLabel.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.slideNumberLabel.Location = new System.Drawing.Point(1, 5);
            this.slideNumberLabel.Name = "slideNumberLabel";
            this.slideNumberLabel.Size = new System.Drawing.Size(0, 11);
            this.slideNumberLabel.TabIndex = 7;
            // 
            // slideNotesTextBox
            // 
            this.slideNotesTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.slideNotesTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.slideNotesTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.slideNotesTextBox.Location = new System.Drawing.Point(1, 23);
            this.slideNotesTextBox.Multiline = true;
            this.slideNotesTextBox.Name = "slideNotesTextBox";
            this.slideNotesTextBox.ReadOnly = true;
            this.slideNotesTextBox.Size = new System.Drawing.Size(391, 45);
            this.slideNotesTextBox.TabIndex = 2;
            this.slideNotesTextBox.LostFocus += new System.EventHandler(this.slideNotesTextBox_LostFocus);
            this.slideNotesTextBox.TextChanged += new System.EventHandler(this.slideNotesTextBox_TextChanged);
            // 
            // editSlideNotesButton
            // 
            this.editSlideNotesButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.editSlideNotesButton.AutoSize = true;
            this.editSlideNotesButton.BackColor = System.Drawing.Color.Transparent;
            this.editSlideNotesButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.editSlideNotesButton.Enabled = false;
            this.editSlideNotesButton.FlatAppearance.BorderSize = 0;
            this.editSlideNotesButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.editSlideNotesButton.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.editSlideNotesButton.Location = new System.Drawing.Point(399, 51);
            this.editSlideNotesButton.Name = "editSlideNotesButton";
            this.editSlideNotesButton.Size = new System.Drawing.Size(69, 21);
            this.editSlideNotesButton.TabIndex = 4;
            this.editSlideNotesButton.Text = "[Edit Notes]";
            this.editSlideNotesButton.UseVisualStyleBackColor = false;
            this.editSlideNotesButton.Click += new System.EventHandler(this.editSlideNotesButton_Click);
            // 
            // slideTitlePanel
            // 
            this.slideTitlePanel.BackColor = System.Drawing.Color.Transparent;
            this.slideTitlePanel.Controls.Add(this.slideTitleTextBox);
            this.slideTitlePanel.Controls.Add(this.editSlideTitleButton);
            this.slideTitlePanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.slideTitlePanel.Location = new System.Drawing.Point(10, 0);
            this.slideTitlePanel.Name = "slideTitlePanel";
            this.slideTitlePanel.Size = new System.Drawing.Size(468, 25);
            this.slideTitlePanel.TabIndex = 9;
            // 
            // slideTitleTextBox
            // 
            this.slideTitleTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(236)))), ((int)(((byte)(244)))));
            this.slideTitleTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.slideTitleTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.slideTitleTextBox.Location = new System.Drawing.Point(2, 6);
            this.slideTitleTextBox.Name = "slideTitleTextBox";
            this.slideTitleTextBox.ReadOnly = true;
            this.slideTitleTextBox.Size = new System.Drawing.Size(374, 14);
            this.slideTitleTextBox.TabIndex = 0;
            this.slideTitleTextBox.LostFocus += new System.EventHandler(this.slideTitleTextBox_LostFocus);
            this.slideTitleTextBox.TextChanged += new System.EventHandler(this.slideTitleTextBox_TextChanged);
            // 
            // editSlideTitleButton
            // 
            this.editSlideTitleButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.editSlideTitleButton.AutoSize = true;
            this.editSlideTitleButton.BackColor = System.Drawing.Color.Transparent;
            this.editSlideTitleButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.editSlideTitleButton.Enabled = false;
            this.editSlideTitleButton.FlatAppearance.BorderSize = 0;
            this.editSlideTitleButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.editSlideTitleButton.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.editSlideTitleButton.Location = new System.Drawing.Point(382, 2);
            this.editSlideTitleButton.Name = "editSlideTitleButton";
            this.editSlideTitleButton.Size = new System.Drawing.Size(83, 21);
            this.editSlideTitleButton.TabIndex = 1;
            this.editSlideTitleButton.Text = "[Edit Slide Title]";
            this.editSlideTitleButton.UseVisualStyleBackColor = false;
            this.editSlideTitleButton.Click += new System.EventHandler(this.editSlideTitleButton_Click);
            // 
            // speakerNotesPanel
            // 
            this.speakerNotesPanel.Controls.Add(this.viewSlideButton);
            this.speakerNotesPanel.Controls.Add(this.slideNumberLabel);
            this.speakerNotesPanel.Controls.Add(this.previousToolStripButton);
            this.speakerNotesPanel.Controls.Add(this.nextToolStripButton);
            this.speakerNotesPanel.Controls.Add(this.slideNotesTextBox);
            this.speakerNotesPanel.Controls.Add(this.editSlideNotesButton);
            this.speakerNotesPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.speakerNotesPanel.Location = new System.Drawing.Point(10, 380);
            this.speakerNotesPanel.Name = "speakerNotesPanel";
            this.speakerNotesPanel.Size = new System.Drawing.Size(468, 75);
            this.speakerNotesPanel.TabIndex = 0;
            // 
            // viewSlideButton
            // 
            this.viewSlideButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.viewSlideButton.BackColor = System.Drawing.Color.Transparent;
            this.viewSlideButton.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.viewSlideButton.Enabled = false;
            this.viewSlideButton.FlatAppearance.BorderSize = 0;
            this.viewSlideButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.viewSlideButton.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.viewSlideButton.Image = global::WelteVan.Lite.Properties.Resources.slide_zoom_icon;
            this.viewSlideButton.Location = new System.Drawing.Point(382, 6);
            this.viewSlideButton.Name = "viewSlideButton";
            this.viewSlideButton.Size = new System.Drawing.Size(23, 17);
            this.viewSlideButton.TabIndex = 8;
            this.viewSlideButton.UseVisualStyleBackColor = false;
            this.viewSlideButton.Click += new System.EventHandler(this.viewSlideButton_Click);
            // 
            // previousToolStripButton
            // 
            this.previousToolStripButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.previousToolStripButton.BackColor = System.Drawing.Color.Transparent;
            this.previousToolStripButton.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.previousToolStripButton.Enabled = false;
            this.previousToolStripButton.FlatAppearance.BorderSize = 0;
            this.previousToolStripButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.previousToolStripButton.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.previousToolStripButton.Image = global::WelteVan.Lite.Properties.Resources.previous;
            this.previousToolStripButton.Location = new System.Drawing.Point(412, 4);
            this.previousToolStripButton.Name = "previousToolStripButton";
            this.previousToolStripButton.Size = new System.Drawing.Size(25, 21);
            this.previousToolStripButton.TabIndex = 6;
            this.previousToolStripButton.UseVisualStyleBackColor = false;
            this.previousToolStripButton.Click += new System.EventHandler(this.previousToolStripButton_Click);
            // 
            // nextToolStripButton
            // 
            this.nextToolStripButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.nextToolStripButton.BackColor = System.Drawing.Color.Transparent;
            this.nextToolStripButton.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.nextToolStripButton.Enabled = false;
            this.nextToolStripButton.FlatAppearance.BorderSize = 0;
            this.nextToolStripButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.nextToolStripButton.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nextToolStripButton.Image = global::WelteVan.Lite.Properties.Resources.next;
            this.nextToolStripButton.Location = new System.Drawing.Point(439, 3);
            this.nextToolStripButton.Name = "nextToolStripButton";
            this.nextToolStripButton.Size = new System.Drawing.Size(24, 22);
            this.nextToolStripButton.TabIndex = 5;
            this.nextToolStripButton.UseVisualStyleBackColor = false;
            this.nextToolStripButton.Click += new System.EventHandler(this.nextToolStripButton_Click);
            // 
            // leftDummyPanel
            // 
            this.leftDummyPanel.BackColor = System.Drawing.Color.Transparent;
            this.leftDummyPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.leftDummyPanel.Location = new System.Drawing.Point(0, 0);
            this.leftDummyPanel.Name = "leftDummyPanel";
            this.leftDummyPanel.Size = new System.Drawing.Size(10, 455);
            this.leftDummyPanel.TabIndex = 7;
            // 
            // bgPanel
            // 
            this.bgPanel.BackColor = System.Drawing.SystemColors.Window;
            this.bgPanel.BackgroundImage = global::WelteVan.Lite.Properties.Resources.Picture3;
            this.bgPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.bgPanel.Controls.Add(this.slideShockwaveFlash);
            this.bgPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bgPanel.Location = new System.Drawing.Point(10, 25);
            this.bgPanel.Name = "bgPanel";
            this.bgPanel.Size = new System.Drawing.Size(468, 355);
            this.bgPanel.TabIndex = 10;
            this.bgPanel.Resize += new System.EventHandler(this.bgPanel_Resize);
            // 
            // slideShockwaveFlash
            // 
            this.slideShockwaveFlash.Enabled = true;
            this.slideShockwaveFlash.Location = new System.Drawing.Point(3, 3);
            this.slideShockwaveFlash.Name = "slideShockwaveFlash";
            this.slideShockwaveFlash.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("slideShockwaveFlash.OcxState")));
            this.slideShockwaveFlash.Size = new System.Drawing.Size(452, 339);
            this.slideShockwaveFlash.TabIndex = 0;
            this.slideShockwaveFlash.Enter += new System.EventHandler(this.slideShockwaveFlash_Enter);
            // 
            // Slide
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.bgPanel);
            this.Controls.Add(this.slideTitlePanel);
            this.Controls.Add(this.speakerNotesPanel);
            this.Controls.Add(this.leftDummyPanel);
            this.Name = "Slide";
            this.Size = new System.Drawing.Size(478, 455);
            this.Load += new System.EventHandler(this.Slide_Load);
            this.slideTitlePanel.ResumeLayout(false);
            this.slideTitlePanel.PerformLayout();
            this.speakerNotesPanel.ResumeLayout(false);
            this.speakerNotesPanel.PerformLayout();
            this.bgPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.slideShockwaveFlash)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label slideNumberLabel;
        private System.Windows.Forms.Button previousToolStripButton;
        private System.Windows.Forms.Button nextToolStripButton;
        private System.Windows.Forms.Panel bgPanel;
        private AxShockwaveFlashObjects.AxShockwaveFlash slideShockwaveFlash;
        private System.Windows.Forms.TextBox slideNotesTextBox;
        private System.Windows.Forms.Button editSlideNotesButton;
        private System.Windows.Forms.Panel slideTitlePanel;
        private System.Windows.Forms.TextBox slideTitleTextBox;
        private System.Windows.Forms.Button editSlideTitleButton;
        private System.Windows.Forms.Panel speakerNotesPanel;
        private System.Windows.Forms.Panel leftDummyPanel;
        private System.Windows.Forms.Button viewSlideButton;
    }
}
