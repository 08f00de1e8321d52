/*
 * Builds one presentation tile. The constructor lays out the designer controls and stores the
 * presentation info and the shared Common object. LoadSlideInfo then fills in the title, tooltip,
 * preview image, up to three status icons and the duration, shown without its first three
 * characters. Mouse enter and leave on the preview swap the tile's background images for a hover
 * look, but only while isSelected is false, so a selected tile keeps its selected look. A click on
 * the preview, or RaiseClickEvent from code, passes the stored info by ref to
 * PresentationClickedEvent subscribers, and any failure is caught and written to the log.
 * SetSelectionBackGround is how the owner marks or unmarks the tile.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;

namespace WelteVan.Lite
{
    internal class PresentationThumbnail : UserControl
    {

        #region FIELDS
        //Presentation information object
        private Common.PresenationsInfo presentationInfo;
        //Custom delegate
        internal delegate void PresentationClicked(ref Common.PresenationsInfo presentationInfo, PresentationThumbnail sender);
        //Event which is fired when presentation is clicked
        internal event PresentationClicked PresentationClickedEvent;
        //Common object
        private Common commonObject;
        //Height of the thumbnail
        private const int slideHeight = 0;
        //Width of the thumbnail
        private const int slideWidth = 0;
        //To inidcate whether the presentation is selected or not
        private bool isSelected = false;
        private System.ComponentModel.IContainer components = new System.ComponentModel.Container();
        //Creating object for AP Exception class
        private APException.AuthorPointException excepLog = null;
        #endregion

        /// <summary>
        /// overridden Dispose methods
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only a managed dispose, with disposing true, touches the component container, and
            // only when it is non-null; the base call always runs so child controls are released
            // too.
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
            this.panelIcons = new System.Windows.Forms.Panel();
            this.presentationTitlelabel = new System.Windows.Forms.Label();
            this.presentationDurationLabel = new System.Windows.Forms.Label();
            this.panelLeft = new System.Windows.Forms.Panel();
            this.thirdLabel = new System.Windows.Forms.Label();
            this.firstLabel = new System.Windows.Forms.Label();
            this.secondLabel = new System.Windows.Forms.Label();
            this.rightDummyPanel = new System.Windows.Forms.Panel();
            this.topDummyPanel = new System.Windows.Forms.Panel();
            this.slideImagePanel = new System.Windows.Forms.PictureBox();
            this.slideBGPanel = new System.Windows.Forms.PictureBox();
            this.panelIcons.SuspendLayout();
            this.panelLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.slideImagePanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.slideBGPanel)).BeginInit();
            this.SuspendLayout();
            // 
            // panelIcons
            // 
            this.panelIcons.BackColor = System.Drawing.Color.Transparent;
            this.panelIcons.Controls.Add(this.presentationTitlelabel);
            this.panelIcons.Controls.Add(this.presentationDurationLabel);
            this.panelIcons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelIcons.Location = new System.Drawing.Point(0, 142);
            this.panelIcons.Name = "panelIcons";
            this.panelIcons.Size = new System.Drawing.Size(212, 20);
            this.panelIcons.TabIndex = 1;
            // 
            // presentationTitlelabel
            // 
            this.presentationTitlelabel.AutoSize = true;
            this.presentationTitlelabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.presentationTitlelabel.Location = new System.Drawing.Point(22, 3);
            this.presentationTitlelabel.Name = "presentationTitlelabel";
            this.presentationTitlelabel.Size = new System.Drawing.Size(72, 13);
            this.presentationTitlelabel.TabIndex = 1;
            this.presentationTitlelabel.Text = "Great Images";
            // 
            // presentationDurationLabel
            // 
            this.presentationDurationLabel.AutoSize = true;
            this.presentationDurationLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.presentationDurationLabel.Location = new System.Drawing.Point(170, 3);
            this.presentationDurationLabel.Name = "presentationDurationLabel";
            this.presentationDurationLabel.Size = new System.Drawing.Size(35, 13);
            this.presentationDurationLabel.TabIndex = 0;
            this.presentationDurationLabel.Text = "23:05";
            // 
            // panelLeft
            // 
            this.panelLeft.BackColor = System.Drawing.Color.Transparent;
            this.panelLeft.Controls.Add(this.thirdLabel);
            this.panelLeft.Controls.Add(this.firstLabel);
            this.panelLeft.Controls.Add(this.secondLabel);
            this.panelLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLeft.Location = new System.Drawing.Point(0, 0);
            this.panelLeft.Name = "panelLeft";
            this.panelLeft.Size = new System.Drawing.Size(25, 142);
            this.panelLeft.TabIndex = 2;
            // 
            // thirdLabel
            // 
            this.thirdLabel.Location = new System.Drawing.Point(5, 43);
            this.thirdLabel.Name = "thirdLabel";
            this.thirdLabel.Size = new System.Drawing.Size(19, 16);
            this.thirdLabel.TabIndex = 2;
            this.thirdLabel.Visible = false;
            // 
            // firstLabel
            // 
            this.firstLabel.Location = new System.Drawing.Point(5, 2);
            this.firstLabel.Name = "firstLabel";
            this.firstLabel.Size = new System.Drawing.Size(21, 17);
            this.firstLabel.TabIndex = 0;
            this.firstLabel.Visible = false;
            // 
            // secondLabel
            // 
            this.secondLabel.Location = new System.Drawing.Point(6, 20);
            this.secondLabel.Name = "secondLabel";
            this.secondLabel.Size = new System.Drawing.Size(19, 16);
            this.secondLabel.TabIndex = 1;
            this.secondLabel.Visible = false;
            // 
            // rightDummyPanel
            // 
            this.rightDummyPanel.BackColor = System.Drawing.Color.Transparent;
            this.rightDummyPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.rightDummyPanel.Location = new System.Drawing.Point(209, 0);
            this.rightDummyPanel.Name = "rightDummyPanel";
            this.rightDummyPanel.Size = new System.Drawing.Size(3, 142);
            this.rightDummyPanel.TabIndex = 3;
            // 
            // topDummyPanel
            // 
            this.topDummyPanel.BackColor = System.Drawing.Color.Transparent;
            this.topDummyPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.topDummyPanel.Location = new System.Drawing.Point(25, 0);
            this.topDummyPanel.Name = "topDummyPanel";
            this.topDummyPanel.Size = new System.Drawing.Size(184, 3);
            this.topDummyPanel.TabIndex = 4;
            // 
            // slideImagePanel
            // 
            this.slideImagePanel.BackColor = System.Drawing.Color.Black;
            this.slideImagePanel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.slideImagePanel.Location = new System.Drawing.Point(25, 3);
            this.slideImagePanel.Name = "slideImagePanel";
            this.slideImagePanel.Size = new System.Drawing.Size(180, 135);
            this.slideImagePanel.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.slideImagePanel.TabIndex = 6;
            this.slideImagePanel.TabStop = false;
            this.slideImagePanel.MouseLeave += new System.EventHandler(this.slideImagePanel_MouseLeave);
            this.slideImagePanel.Click += new System.EventHandler(this.slideImagePanel_Click);
            this.slideImagePanel.MouseEnter += new System.EventHandler(this.slideImagePanel_MouseEnter);
            // 
            // slideBGPanel
            // 
            this.slideBGPanel.BackColor = System.Drawing.Color.Transparent;
            this.slideBGPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.slideBGPanel.Image = global::WelteVan.Lite.Properties.Resources.dark_grey_shade;
            this.slideBGPanel.Location = new System.Drawing.Point(25, 3);
            this.slideBGPanel.Name = "slideBGPanel";
            this.slideBGPanel.Size = new System.Drawing.Size(184, 139);
            this.slideBGPanel.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.slideBGPanel.TabIndex = 5;
            this.slideBGPanel.TabStop = false;
            // 
            // PresentationThumbnail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImage = global::WelteVan.Lite.Properties.Resources.orignal_shades_03;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.slideImagePanel);
            this.Controls.Add(this.slideBGPanel);
            this.Controls.Add(this.topDummyPanel);
            this.Controls.Add(this.rightDummyPanel);
            this.Controls.Add(this.panelLeft);
            this.Controls.Add(this.panelIcons);
            this.DoubleBuffered = true;
            this.Name = "PresentationThumbnail";
            this.Size = new System.Drawing.Size(212, 162);
            this.Load += new System.EventHandler(this.PresentationThumbnail_Load);
            this.panelIcons.ResumeLayout(false);
            this.panelIcons.PerformLayout();
            this.panelLeft.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.slideImagePanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.slideBGPanel)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Bottom strip, 20 pixels high, holding the title label at the left and the duration label
        /// at the right.
        /// </summary>
        private System.Windows.Forms.Panel panelIcons;
        /// <summary>
        /// Left column, 25 pixels wide, holding the three icon labels stacked vertically; all start
        /// hidden and LoadSlideInfo reveals them.
        /// </summary>
        private System.Windows.Forms.Panel panelLeft;
        /// <summary>
        /// Three-pixel spacer on the right edge that keeps the fill-docked background off the
        /// border.
        /// </summary>
        private System.Windows.Forms.Panel rightDummyPanel;
        /// <summary>
        /// Three-pixel spacer along the top, serving the same purpose as the right spacer.
        /// </summary>
        private System.Windows.Forms.Panel topDummyPanel;
        private System.Windows.Forms.Label firstLabel;
        private System.Windows.Forms.Label secondLabel;
        private System.Windows.Forms.Label presentationDurationLabel;
        private System.Windows.Forms.Label presentationTitlelabel;
        /// <summary>
        /// Fill-docked picture box behind the preview; hover and selection swap its Image between
        /// the highlight and normal shades.
        /// </summary>
        private System.Windows.Forms.PictureBox slideBGPanel;
        private System.Windows.Forms.Label thirdLabel;

        #region CONSTRUCTORS AND PROPERTIES
        /// <summary>
        /// To create a slide image thumail
        /// </summary>
        internal PresentationThumbnail(Common.PresenationsInfo presentationInfoObject, ref Common commonFieldsObject)
        {
            //Setting the styles to enable double buffering of the control.
            //So that the control will be resized faster.
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            // Must run before LoadSlideInfo, which writes into the labels and picture box that
            // this call creates.
            InitializeComponent();
            // The info, commonObject and excepLog must all be set before LoadSlideInfo, which
            // reads the info, logs through excepLog to commonObject.LogFilePath and calls Common
            // helpers.
            presentationInfo = presentationInfoObject;
            commonObject = commonFieldsObject;
            excepLog = new APException.AuthorPointException();
            LoadSlideInfo();
        }

        /// <summary>
        /// Property to return SlideInfo structure variable
        /// </summary>
        public Common.PresenationsInfo GetPresentationInfo
        {
            get
            {
                return presentationInfo;
            }
        }

        /// <summary>
        /// Clickable preview; its MouseEnter, MouseLeave and Click handlers drive the hover
        /// highlight and the click event, and it is internal so other classes in the assembly can
        /// reach it.
        /// </summary>
        internal System.Windows.Forms.PictureBox slideImagePanel;
        #endregion

        #region METHODS
        /// <summary>
        /// Load handler wired by the designer; all filling happens in the constructor, so nothing
        /// is left to do here.
        /// </summary>
        private void PresentationThumbnail_Load(object sender, EventArgs e)
        {
 
        }

        /// <summary>
        /// To highlight the thumbnail when mouse pointer moves over it
        /// </summary>
        private void slideImagePanel_MouseEnter(object sender, EventArgs e)
        {
            // Hover is ignored while the tile is selected, so moving the mouse over a selected
            // tile does not replace its selected background.
            if (!isSelected)
            {
                slideBGPanel.Image = global::WelteVan.Lite.Properties.Resources.Untitled_1_copy;
                this.BackgroundImage = global::WelteVan.Lite.Properties.Resources.hover_shades_06;
            }
        }

        /// <summary>
        /// To highlight the thumbnail when mouse pointer moves away the thumbnail
        /// </summary>
        private void slideImagePanel_MouseLeave(object sender, EventArgs e)
        {
            // Restores the normal shades only for unselected tiles; a selected tile keeps its look
            // after the mouse leaves.
            if (!isSelected)
            {
                slideBGPanel.Image = global::WelteVan.Lite.Properties.Resources.dark_grey_shade;
                this.BackgroundImage = global::WelteVan.Lite.Properties.Resources.orignal_shades_03;
            }
        }
        /// <summary>
        /// To fill the thumbnail with details
        /// </summary>
        private void LoadSlideInfo()
        {
            excepLog.WriteLog(commonObject.LogFilePath, "Entered method LoadSlideInfo in presentationThumbnail class---\n\r");
            // The label gets the title as shaped by BreakTitle with a limit of 20, while the
            // tooltip keeps the full title so it can be read on hover.
            presentationTitlelabel.Text = commonObject.BreakTitle(presentationInfo.presentationTitle, 20);
            ToolTip tt = new ToolTip(components);
            tt.SetToolTip(presentationTitlelabel, presentationInfo.presentationTitle);
            //Checking whether the slide image exists or not
            if (File.Exists(presentationInfo.presentationThumbnail))
            {
                // The preview is loaded only when the file exists; otherwise the picture box stays
                // empty on its black background.
                slideImagePanel.Image = commonObject.GetImageAsGraphics(presentationInfo.presentationThumbnail, slideWidth, slideHeight);
            }
            //Checking whether the slide has animation or not
            if (presentationInfo.hasAnimations)
            {
                // Icons fill the slots first, second and third in the order animation, audio,
                // online, and each later check looks at which slots are already visible. For
                // example, audio plus online with no animation puts audio in firstLabel and the
                // online icon in secondLabel.
                firstLabel.Image = global::WelteVan.Lite.Properties.Resources.animated1;
                firstLabel.Visible = true;
                ToolTip tt2 = new ToolTip(components);
                tt2.SetToolTip(firstLabel, "Presentation has animations");
            }
            //Checking whether the slide has audio or not
            if (presentationInfo.hasAudio)
            {
                // Audio takes the second slot only when the animation icon already holds the
                // first.
                if (firstLabel.Visible)
                {
                    secondLabel.Image = global::WelteVan.Lite.Properties.Resources.audio1;
                    secondLabel.Visible = true;
                    ToolTip tt2 = new ToolTip(components);
                    tt2.SetToolTip(secondLabel, "Presentation has audio");
                }
                else
                {
                    firstLabel.Image = global::WelteVan.Lite.Properties.Resources.audio1;
                    firstLabel.Visible = true;
                    ToolTip tt2 = new ToolTip(components);
                    tt2.SetToolTip(firstLabel, "Presentation has audio");
                }
            }
            //Checking whether the slide is uploaded in authorSTREAM or not
            if (presentationInfo.isUploadedOnaS)
            {
                // The online icon goes to the first free slot; with all three flags set it lands
                // in thirdLabel.
                if (firstLabel.Visible)
                {
                    if (secondLabel.Visible)
                    {
                        thirdLabel.Image = global::WelteVan.Lite.Properties.Resources.ats_icon;
                        thirdLabel.Visible = true;
                        ToolTip tt2 = new ToolTip(components);
                        tt2.SetToolTip(thirdLabel, "Available on authorSTREAM");
                    }
                    else
                    {
                        secondLabel.Image = global::WelteVan.Lite.Properties.Resources.ats_icon;
                        secondLabel.Visible = true;
                        ToolTip tt2 = new ToolTip(components);
                        tt2.SetToolTip(secondLabel, "Available on authorSTREAM");
                    }
                }
                else
                {
                    firstLabel.Image = global::WelteVan.Lite.Properties.Resources.ats_icon;
                    firstLabel.Visible = true;
                    ToolTip tt2 = new ToolTip(components);
                    tt2.SetToolTip(firstLabel, "Available on authorSTREAM");
                }
            }
            //To update the duration of the slide
            presentationDurationLabel.Text = presentationInfo.duration.Substring(3);
            // Logs the shortened title as it appears in the label, not the full one.
            excepLog.WriteLog(commonObject.LogFilePath, "Loaded presenation :" + presentationTitlelabel.Text + "---\n\r");
        }

        /// <summary>
        /// Lets the owner select this tile from code through the same handler a mouse click uses.
        /// </summary>
        internal void RaiseClickEvent()
        {
            try
            {
                slideImagePanel_Click(this, new EventArgs());
            }
            catch (Exception ex)
            {
                // The exception text and a fixed log code are recorded and the exception is
                // swallowed, so the caller never sees it.
                excepLog.Description = ex.ToString();
                excepLog.WriteLog(commonObject.LogFilePath, "APPT_169");
                ex = null;
            }
        }

        /// <summary>
        /// To register an even if the slide has been clicked. 
        /// Fires "ThumbnailClicked" event
        /// </summary>
        private void slideImagePanel_Click(object sender, EventArgs e)
        {
            try
            {
                // presentationInfo goes by ref, so a handler that assigns to its parameter
                // replaces the info this tile holds and later returns from GetPresentationInfo.
                PresentationClickedEvent(ref presentationInfo, this);
            }
            catch (Exception ex)
            {
                // Exceptions from subscribers are logged under a code distinct from
                // RaiseClickEvent's and are not rethrown.
                excepLog.Description = ex.ToString();
                excepLog.WriteLog(commonObject.LogFilePath, "APPT_182");
                ex = null;
            }
        }

        /// <summary>
        /// to change background colour when a particular thumbnail selected
        /// </summary>
        internal void SetSelectionBackGround(bool clearBackground)
        {
            // Passing true clears the selection and restores the normal shades. Passing false
            // marks the tile selected with the selected shades, after which the hover handlers
            // leave it alone.
            if (clearBackground)
            {
                isSelected = false;
                this.BackgroundImage = global::WelteVan.Lite.Properties.Resources.orignal_shades_03;
                slideBGPanel.Image = global::WelteVan.Lite.Properties.Resources.dark_grey_shade;
            }
            else
            {
                this.BackgroundImage = global::WelteVan.Lite.Properties.Resources.selected_shades_08;
                slideBGPanel.Image = global::WelteVan.Lite.Properties.Resources.Untitled_1_copy; ;
                isSelected = true;
            }
          
        }
        #endregion
    }
}
