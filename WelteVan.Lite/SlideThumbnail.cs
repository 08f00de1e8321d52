/*
 * Builds one slide tile. The constructor lays out the designer controls and stores the slide info
 * and the shared Common object. LoadSlideInfo then shows the slide number, the preview image, up
 * to two status icons and the duration without its first three characters. Hover on the preview
 * swaps background images only while isSelected is false, and SetSelectionBackGround sets or
 * clears that flag along with the matching images. A click on the preview, or RaiseClickEvent,
 * hands the stored info by ref to ThumbnailClickedEvent subscribers with a frame number of "0".
 * The background here is a Panel whose BackgroundImage is swapped, and no exception is caught or
 * logged.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;

namespace WelteVan.Lite
{
    /// <summary>
    /// To create the slide thumbnail
    /// </summary>
    internal class SlideThumbnail : UserControl
    {
        #region FIELDS
        //Height of the thumbnail
        private const int slideHeight = 88;
        //Width of the thumbnail
        private const int slideWidth = 118;
        //SlideInfo structure object
        private Common.SlideInfo slideInfo;
        //boolean to know whether the current slide thumbnail is selected or not
        private bool isSelected = false;
        //Common object
        private Common commonFields;
        //Custom delegate
        internal delegate void ThumbnailClicked(ref Common.SlideInfo slideInfo, SlideThumbnail sender, string frameNumber);
        //Event which is fired when thumbnail is clicked
        internal event ThumbnailClicked ThumbnailClickedEvent;
        #endregion

        #region CONSTRUCTORS AND PROPERTIES

        /// <summary>
        /// To create a slide image thumail
        /// </summary>
        internal SlideThumbnail(Common.SlideInfo slideInfoObject, ref Common commonFieldsObject)
        {
            //Setting the styles to enable double buffering of the control.
            //So that the control will be resized faster.
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            // Must come before LoadSlideInfo, which fills the controls created here; commonFields
            // and slideInfo are likewise set before that call because it reads both.
            InitializeComponent();
            commonFields = commonFieldsObject;
            slideInfo = slideInfoObject;
            LoadSlideInfo();
        }

        /// <summary>
        /// To highlight the thumbnail when mouse pointer moves over it
        /// </summary>
        private void slideImagePanel_MouseEnter(object sender, EventArgs e)
        {
            // Skipped while the tile is selected, so the hover shades never overwrite the selected
            // look.
            if (!isSelected)
            {
                slideBGPanel.BackgroundImage = global::WelteVan.Lite.Properties.Resources.Untitled_1_copy;
                this.BackgroundImage = global::WelteVan.Lite.Properties.Resources.hover_shades_06;
            }
        }

        /// <summary>
        /// To highlight the thumbnail when mouse pointer moves away the thumbnail
        /// </summary>
        private void slideImagePanel_MouseLeave(object sender, EventArgs e)
        {
            // Returns an unselected tile to its normal shades; a selected tile is left unchanged.
            if (!isSelected)
            {
                slideBGPanel.BackgroundImage = global::WelteVan.Lite.Properties.Resources.dark_grey_shade;
                this.BackgroundImage = global::WelteVan.Lite.Properties.Resources.orignal_shades_03;
            }
        }

        /// <summary>
        /// Property to return SlideInfo structure variable
        /// </summary>
        internal Common.SlideInfo GetSlideInfoObject
        {
            get
            {
                return slideInfo;
            }
        }

        #endregion

        #region METHODS

        /// <summary>
        /// To raise click event of the slide thumbnail
        /// </summary>
        internal void RaiseClickEvent()
        {
            // Runs the click handler directly, so the owner can select a tile from code exactly as
            // a mouse click would.
            slideImagePanel_Click(this, new EventArgs());
        }

        /// <summary>
        /// To register an even if the slide has been clicked. 
        /// Fires "ThumbnailClicked" event
        /// </summary>
        private void slideImagePanel_Click(object sender, EventArgs e)
        {
            // The frame number passed is always "0". slideInfo goes by ref, so a handler that
            // assigns to it replaces the info this tile keeps and returns from GetSlideInfoObject.
            ThumbnailClickedEvent(ref slideInfo, this, "0");
        }

        /// <summary>
        /// To fill the thumbnail with details
        /// </summary>
        private void LoadSlideInfo()
        {
            //Writing the slide number
            slideNumberLabel.Text = slideInfo.slideNumber.ToString();
            ToolTip tt = new ToolTip(components);
            tt.SetToolTip(slideNumberLabel, slideInfo.slideNumber.ToString());
            //Checking whether the slide image exists or not
            if (File.Exists(slideInfo.slideImage))
            {
                // Loaded only when the file exists. The picture box, sized from slideWidth and
                // slideHeight to 118 by 88, zooms the returned image to fit while keeping its
                // aspect ratio.
                slideImagePanel.Image = commonFields.GetImageAsGraphics(slideInfo.slideImage, 0, 0);
            }
            //Checking whether the slide has animation or not
            if (slideInfo.hasAnimation)
            {
                // Icons fill firstLabel, then secondLabel, in the order animation, audio. A slide
                // with only audio shows it in firstLabel; with both, audio moves to secondLabel.
                firstLabel.Image = global::WelteVan.Lite.Properties.Resources.animated1;
                firstLabel.Visible = true;
                ToolTip tt2 = new ToolTip(components);
                tt2.SetToolTip(firstLabel, "Slide has animations");
            }
            //Checking whether the slide has audio or not
            if (slideInfo.hasAudio)
            {
                if (firstLabel.Visible)
                {
                    secondLabel.Image = global::WelteVan.Lite.Properties.Resources.audio1;
                    secondLabel.Visible = true;
                    ToolTip tt2 = new ToolTip(components);
                    tt2.SetToolTip(secondLabel, "Slide has audio");
                }
                else
                {
                    firstLabel.Image = global::WelteVan.Lite.Properties.Resources.audio1;
                    firstLabel.Visible = true;
                    ToolTip tt2 = new ToolTip(components);
                    tt2.SetToolTip(firstLabel, "Slide has audio");
                }
            }
            //To update the duration of the slide
            slideDurationLabel.Text = slideInfo.duration.Substring(3);
        }

        /// <summary>
        /// to change background colour when a particular thumbnail selected
        /// </summary>
        internal void SetSelectionBackGround(bool clearBackground)
        {
            // Passing true clears the selection and restores the normal shades; passing false
            // selects the tile and blocks hover changes until it is cleared.
            if (clearBackground)
            {
                isSelected = false;
                this.BackgroundImage = global::WelteVan.Lite.Properties.Resources.orignal_shades_03;
                slideBGPanel.BackgroundImage = global::WelteVan.Lite.Properties.Resources.dark_grey_shade;
            }
            else
            {
                this.BackgroundImage = global::WelteVan.Lite.Properties.Resources.selected_shades_08;
                slideBGPanel.BackgroundImage = global::WelteVan.Lite.Properties.Resources.Untitled_1_copy;
                isSelected = true;
            }
        }
        #endregion

        /// <summary>
        /// Designer-wired Load handler that is left empty, since the constructor already filled the
        /// tile.
        /// </summary>
        private void SlideThumbnail_Load(object sender, EventArgs e)
        {

        }

        private System.Windows.Forms.Panel topDummyPanel;
        private System.Windows.Forms.Panel rightDummyPanel;
        private System.Windows.Forms.Panel panelLeft;
        private System.Windows.Forms.Label secondLabel;
        private System.Windows.Forms.Label slideDurationLabel;
        private System.Windows.Forms.Label firstLabel;
        private System.Windows.Forms.Panel panelIcons;
        /// <summary>
        /// Fill-docked panel behind the preview; hover and selection swap its BackgroundImage.
        /// </summary>
        public System.Windows.Forms.Panel slideBGPanel;
        private System.Windows.Forms.Label slideNumberLabel;
        private System.ComponentModel.IContainer components = new System.ComponentModel.Container();
        private System.Windows.Forms.Label thirdLabel;
        /// <summary>
        /// Preview of 118 by 88 pixels at the background panel's top-left corner; its mouse and
        /// click events drive the highlighting and ThumbnailClickedEvent.
        /// </summary>
        internal System.Windows.Forms.PictureBox slideImagePanel;

        /// <summary>
        /// overridden Dispose methods
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.topDummyPanel = new System.Windows.Forms.Panel();
            this.rightDummyPanel = new System.Windows.Forms.Panel();
            this.panelLeft = new System.Windows.Forms.Panel();
            this.slideNumberLabel = new System.Windows.Forms.Label();
            this.slideDurationLabel = new System.Windows.Forms.Label();
            this.panelIcons = new System.Windows.Forms.Panel();
            this.thirdLabel = new System.Windows.Forms.Label();
            this.firstLabel = new System.Windows.Forms.Label();
            this.secondLabel = new System.Windows.Forms.Label();
            this.slideBGPanel = new System.Windows.Forms.Panel();
            this.slideImagePanel = new System.Windows.Forms.PictureBox();
            this.panelLeft.SuspendLayout();
            this.panelIcons.SuspendLayout();
            this.slideBGPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.slideImagePanel)).BeginInit();
            this.SuspendLayout();
            // 
            // topDummyPanel
            // 
            this.topDummyPanel.BackColor = System.Drawing.Color.Transparent;
            this.topDummyPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.topDummyPanel.Location = new System.Drawing.Point(19, 0);
            this.topDummyPanel.Name = "topDummyPanel";
            this.topDummyPanel.Size = new System.Drawing.Size(121, 3);
            this.topDummyPanel.TabIndex = 9;
            // 
            // rightDummyPanel
            // 
            this.rightDummyPanel.BackColor = System.Drawing.Color.Transparent;
            this.rightDummyPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.rightDummyPanel.Location = new System.Drawing.Point(140, 0);
            this.rightDummyPanel.Name = "rightDummyPanel";
            this.rightDummyPanel.Size = new System.Drawing.Size(3, 94);
            this.rightDummyPanel.TabIndex = 8;
            // 
            // panelLeft
            // 
            this.panelLeft.BackColor = System.Drawing.Color.Transparent;
            this.panelLeft.Controls.Add(this.slideNumberLabel);
            this.panelLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLeft.Location = new System.Drawing.Point(0, 0);
            this.panelLeft.Name = "panelLeft";
            this.panelLeft.Size = new System.Drawing.Size(19, 94);
            this.panelLeft.TabIndex = 7;
            // 
            // slideNumberLabel
            // 
            this.slideNumberLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.slideNumberLabel.AutoSize = true;
            this.slideNumberLabel.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.slideNumberLabel.Location = new System.Drawing.Point(3, 3);
            this.slideNumberLabel.Name = "slideNumberLabel";
            this.slideNumberLabel.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.slideNumberLabel.Size = new System.Drawing.Size(0, 11);
            this.slideNumberLabel.TabIndex = 1;
            this.slideNumberLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // slideDurationLabel
            // 
            this.slideDurationLabel.AutoSize = true;
            this.slideDurationLabel.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.slideDurationLabel.Location = new System.Drawing.Point(slideWidth, 3);
            this.slideDurationLabel.Name = "slideDurationLabel";
            this.slideDurationLabel.Size = new System.Drawing.Size(28, 11);
            this.slideDurationLabel.TabIndex = 0;
            this.slideDurationLabel.Text = "03:05";
            // 
            // panelIcons
            // 
            this.panelIcons.BackColor = System.Drawing.Color.Transparent;
            this.panelIcons.Controls.Add(this.thirdLabel);
            this.panelIcons.Controls.Add(this.firstLabel);
            this.panelIcons.Controls.Add(this.slideDurationLabel);
            this.panelIcons.Controls.Add(this.secondLabel);
            this.panelIcons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelIcons.Location = new System.Drawing.Point(0, 94);
            this.panelIcons.Name = "panelIcons";
            this.panelIcons.Size = new System.Drawing.Size(143, 18);
            this.panelIcons.TabIndex = 6;
            // 
            // thirdLabel
            // 
            this.thirdLabel.Location = new System.Drawing.Point(58, 0);
            this.thirdLabel.Name = "thirdLabel";
            this.thirdLabel.Size = new System.Drawing.Size(19, 18);
            this.thirdLabel.TabIndex = 2;
            this.thirdLabel.Visible = false;
            // 
            // firstLabel
            // 
            this.firstLabel.Location = new System.Drawing.Point(18, 0);
            this.firstLabel.Name = "firstLabel";
            this.firstLabel.Size = new System.Drawing.Size(21, 18);
            this.firstLabel.TabIndex = 0;
            this.firstLabel.Visible = false;
            // 
            // secondLabel
            // 
            this.secondLabel.Location = new System.Drawing.Point(38, 0);
            this.secondLabel.Name = "secondLabel";
            this.secondLabel.Size = new System.Drawing.Size(19, 18);
            this.secondLabel.TabIndex = 1;
            this.secondLabel.Visible = false;
            // 
            // slideBGPanel
            // 
            this.slideBGPanel.BackColor = System.Drawing.Color.Transparent;
            this.slideBGPanel.BackgroundImage = global::WelteVan.Lite.Properties.Resources.dark_grey_shade;
            this.slideBGPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.slideBGPanel.Controls.Add(this.slideImagePanel);
            this.slideBGPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.slideBGPanel.Location = new System.Drawing.Point(19, 3);
            this.slideBGPanel.Name = "slideBGPanel";
            this.slideBGPanel.Size = new System.Drawing.Size(121, 91);
            this.slideBGPanel.TabIndex = 10;
            // 
            // slideImagePanel
            // 
            this.slideImagePanel.BackColor = System.Drawing.Color.Black;
            this.slideImagePanel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.slideImagePanel.Location = new System.Drawing.Point(0, 0);
            this.slideImagePanel.Name = "slideImagePanel";
            this.slideImagePanel.Size = new System.Drawing.Size(slideWidth, slideHeight);
            this.slideImagePanel.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.slideImagePanel.TabIndex = 0;
            this.slideImagePanel.TabStop = false;
            this.slideImagePanel.MouseLeave += new System.EventHandler(this.slideImagePanel_MouseLeave);
            this.slideImagePanel.Click += new System.EventHandler(this.slideImagePanel_Click);
            this.slideImagePanel.MouseEnter += new System.EventHandler(this.slideImagePanel_MouseEnter);
            // 
            // SlideThumbnail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImage = global::WelteVan.Lite.Properties.Resources.orignal_shades_03;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.slideBGPanel);
            this.Controls.Add(this.topDummyPanel);
            this.Controls.Add(this.rightDummyPanel);
            this.Controls.Add(this.panelLeft);
            this.Controls.Add(this.panelIcons);
            this.DoubleBuffered = true;
            this.Name = "SlideThumbnail";
            this.Size = new System.Drawing.Size(143, 112);
            this.Load += new System.EventHandler(this.SlideThumbnail_Load);
            this.panelLeft.ResumeLayout(false);
            this.panelLeft.PerformLayout();
            this.panelIcons.ResumeLayout(false);
            this.panelIcons.PerformLayout();
            this.slideBGPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.slideImagePanel)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
