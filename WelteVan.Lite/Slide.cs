/*
 * Shows one converted slide in an embedded Flash player, lets the user edit its title and speaker
 * notes, and steps through its animation clicks. LoadPresentationInfo must run first. It clears
 * the view and reads the slides XML into two tables: clicksTable maps a "swfname~frame" key to a
 * comma-joined attribute string, and clicksIndexTable maps each document position to its key.
 * LoadSlideInfo then looks up the current slide's key, passes the attribute string to the Flash
 * movie, fills the text boxes and sets clicksTableCounter to the matching position. Next and
 * Previous move that counter and raise SetSlideEvent with the slide number and frame parsed from
 * the key. Edits flag SlideInfo and PresentationInfo as edited and raise changeSaveStatusObject.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace WelteVan.Lite
{
    public partial class Slide : UserControl
    {
        #region Private members

        #region System objects

        Common.SlideInfo slideInfo;
        Common.PresenationsInfo presentationInfo;
        Common commonObject;

        #endregion

        #region Simple variables

        /// <summary>
        /// Trimmed text recorded when an edit button is clicked; the LostFocus handlers compare
        /// against it to decide whether anything changed. Title and notes share this one baseline,
        /// so it holds the text of whichever box was opened for editing last.
        /// </summary>
        string comparisionString = "";
        /// <summary>
        /// Set by LoadPresentationInfo and shown as the total in the "Slide n of m" label.
        /// </summary>
        private int totalSlides;
        private bool isOnClick;
        /// <summary>
        /// Gates both TextChanged handlers: while false, text changes raise no save-status event.
        /// </summary>
        private bool loadFirstTime;
        private string clicksXMLPath = "";

        #endregion

        #region Complex variables

        // Load the slides XML and add it this hashtable
        Hashtable clicksTable = null;
        // To correlate slide number and frame number
        Hashtable clicksIndexTable = null;

        // to traverse through clicks element
        int clicksTableCounter = 0;

        /// <summary>
        /// Folder of the slides XML, including the trailing backslash; passed to the Flash movie as
        /// the slidePath variable.
        /// </summary>
        private string slidePath = "";

        System.Windows.Forms.ToolTip slideTitleToolTip = new System.Windows.Forms.ToolTip();
        System.Windows.Forms.ToolTip slideNotesToolTip = new System.Windows.Forms.ToolTip();

        private SlidePreview slidesViewObject = null;

        #endregion

        #endregion

        #region Constructor - Destructor

        public Slide()
        {
            InitializeComponent();
        }

        #endregion

        #region Delegates and Events

        /// <summary>
        /// Raised with true when title or notes text changes or notes are committed; raising it
        /// with no subscriber throws NullReferenceException.
        /// </summary>
        internal delegate void ChangeSaveStatus(bool showHide);
        internal event ChangeSaveStatus changeSaveStatusObject;

        /// <summary>
        /// Raised by Next and Previous with the slide number and frame, both as strings parsed from
        /// a clicksIndexTable key.
        /// </summary>
        internal delegate void SetSlide(string slideNumber, string frameNumber);
        internal event SetSlide SetSlideEvent;

        #endregion

        #region Properties

        internal bool LoadFirstTime
        {
            set
            {
                this.loadFirstTime = value;
            }
        }

        internal bool IsOnClick
        {
            set
            {
                this.isOnClick = value;
            }
        }

        internal Common SetCommonObject
        {
            set
            {
                this.commonObject = value;
            }
        }

        /// <summary>
        /// Repositions navigation without changing which buttons are enabled; LoadSlideInfo
        /// overwrites it when it finds the slide's key.
        /// </summary>
        internal int SetClicksCounter
        {
            set
            {
                clicksTableCounter = value;
            }
        }

        #endregion

        #region User Interactions

        private void editSlideTitleButton_Click(object sender, EventArgs e)
        {
            slideTitleTextBox.ReadOnly = false;
            slideTitleTextBox.Focus();
            slideTitleTextBox.SelectAll();
            comparisionString = slideTitleTextBox.Text.Trim();
        }

        private void editSlideNotesButton_Click(object sender, EventArgs e)
        {
            slideNotesTextBox.ReadOnly = false;
            slideNotesTextBox.Focus();
            slideNotesTextBox.SelectAll();
            comparisionString = slideNotesTextBox.Text.Trim();
        }

        /// <summary>
        /// Runs on every focus loss, whether or not the box is editable. Only an editable box whose
        /// trimmed text differs from the baseline marks slide and presentation as edited and stores the title. The box
        /// is locked again either way. No save-status event is raised here; TextChanged raises it
        /// while loadFirstTime is true.
        /// </summary>
        private void slideTitleTextBox_LostFocus(object sender, EventArgs e)
        {
            if (!slideTitleTextBox.ReadOnly && !comparisionString.Equals(slideTitleTextBox.Text.Trim()))
            {
                slideInfo.edited = true;
                slideInfo.slideTitle = slideTitleTextBox.Text.Trim();
                presentationInfo.edited = true;
            }

            slideTitleTextBox.ReadOnly = true;
        }

        /// <summary>
        /// Same rule as the title, but changeSaveStatusObject is also raised. Any exception is
        /// written to the console, which skips the relock and leaves the box editable.
        /// </summary>
        private void slideNotesTextBox_LostFocus(object sender, EventArgs e)
        {
            try
            {
                if (!slideNotesTextBox.ReadOnly && !comparisionString.Equals(slideNotesTextBox.Text.Trim()))
                {
                    slideInfo.edited = true;
                    slideInfo.slideNotes = slideNotesTextBox.Text.Trim();
                    presentationInfo.edited = true;
                    changeSaveStatusObject(true);
                }

                slideNotesTextBox.ReadOnly = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
        }

        #endregion

        #region Data Loading

        /// <summary>
        /// Loads the slide information.
        /// </summary>
        /// <param name="slideInfoObject"></param>
        internal void LoadSlideInfo(ref Common.SlideInfo slideInfoObject, string frame)
        {
            slideInfo = slideInfoObject;
            this.slideNumberLabel.Text = "Slide " + slideInfo.slideNumber + " of " + totalSlides;

            // The key is the SWF file name after the last backslash, then "~", then the frame:
            // "out\\slide3.swf" with frame "2" gives "slide3.swf~2". clicksTable must already
            // exist; an unknown key leaves the movie as it was.
            if (clicksTable[(slideInfo.slideSWF.Substring(slideInfo.slideSWF.LastIndexOf("\\") + 1) + "~" + frame)] != null)
            {
                // Rewinds the movie and sets both Flash variables before jumping the "vbCall"
                // target to its "loadSlide" label.
                slideShockwaveFlash.GotoFrame(1);

                string flashVariableString = clicksTable[(slideInfo.slideSWF.Substring(slideInfo.slideSWF.LastIndexOf("\\") + 1) + "~" + frame)].ToString();
                slideShockwaveFlash.SetVariable("slidePath", slidePath);
                slideShockwaveFlash.SetVariable("slideString", flashVariableString);
                slideShockwaveFlash.TGotoLabel("vbCall", "loadSlide");
            }

            // An empty title shows an instruction placeholder and drops the tooltip. The
            // placeholder is ordinary text, so the preview caption and the edit baseline both see
            // it.
            if (slideInfo.slideTitle.Length < 1)
            {
                slideTitleTextBox.Text = "[Click \"Edit Slide Title\" to enter Slide Title]";
                slideTitleToolTip.RemoveAll();
            }
            else
            {
                slideTitleTextBox.Text = slideInfo.slideTitle;
                slideTitleToolTip.SetToolTip(slideTitleTextBox, slideInfo.slideTitle);
            }

            if (slideInfo.slideNotes.Length < 1)
            {
                slideNotesTextBox.Text = "[Click \"Edit Notes\" to enter Slide Notes]";
                slideNotesToolTip.RemoveAll();
            }
            else
            {
                slideNotesTextBox.Text = slideInfo.slideNotes;
                slideNotesToolTip.SetToolTip(slideNotesTextBox, slideInfo.slideNotes);
            }

            // Set only after the boxes are filled, so text assigned during the first load does not
            // count as a change. From then on every TextChanged raises changeSaveStatusObject,
            // including those from later loads and ClearSlide, until the owner resets the flag
            // through LoadFirstTime.
            loadFirstTime = true;

            editSlideNotesButton.Enabled = true;
            editSlideTitleButton.Enabled = true;
            viewSlideButton.Enabled = true;

            // Reverse lookup from key to position. Keys are unique because a duplicate makes
            // clicksTable.Add throw before clicksIndexTable.Add, so the first match is the only
            // one. With no match the counter and buttons stay unchanged.
            foreach (DictionaryEntry DE in clicksIndexTable)
            {
                if (DE.Value.ToString().Equals(slideInfo.slideSWF.Substring(slideInfo.slideSWF.LastIndexOf("\\") + 1) + "~" + frame))
                {
                    clicksTableCounter = (int)DE.Key;
                    // For example, with 5 entries position 0 enables only Next, position 4 enables
                    // only Previous, and positions 1 to 3 enable both; fewer than 2 entries
                    // disables both.
                    if (clicksIndexTable.Count < 2)
                    {
                        previousToolStripButton.Enabled = false;
                        nextToolStripButton.Enabled = false;
                    }
                    else
                    {
                        if (clicksTableCounter == 0)
                        {
                            previousToolStripButton.Enabled = false;
                            nextToolStripButton.Enabled = true;
                        }
                        else if (clicksTableCounter == clicksIndexTable.Count - 1)
                        {
                            previousToolStripButton.Enabled = true;
                            nextToolStripButton.Enabled = false;
                        }
                        else
                        {
                            previousToolStripButton.Enabled = true;
                            nextToolStripButton.Enabled = true;
                        }
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Loads the presentation info.
        /// </summary>
        /// <param name="presentationInfoObject"></param>
        internal void LoadPresentationInfo(ref Common.PresenationsInfo presentationInfoObject)
        {
            // Throws when the slides XML file is absent, leaving the view uncleared; otherwise the
            // view is cleared before the click tables are rebuilt.
            presentationInfo = presentationInfoObject;
            totalSlides = presentationInfo.totalSlides;

            // If conversion process is complete...
            if (File.Exists(presentationInfo.slidesXMLPath))
            {
                ClearSlide();
                LoadSlidesXML(presentationInfo.slidesXMLPath);
            }
            else
            {
                throw new Exception("Incomplete conversion, slides.xml not found at " + presentationInfo.slidesXMLPath);
            }
        }

        /// <summary>
        /// Resets navigation to position 0 and rebuilds both tables from the root/slide nodes. If
        /// the file is missing it returns before the tables are replaced, keeping the old ones. Any
        /// exception, including a duplicate key, is written to the console and leaves the tables
        /// holding only the nodes read so far.
        /// </summary>
        private void LoadSlidesXML(string clicksXMLPath)
        {
            XmlDocument slidesXML = null;
            clicksTableCounter = 0;
            previousToolStripButton.Enabled = false;

            try
            {
                slidesXML = new XmlDocument();

                if (!File.Exists(clicksXMLPath))
                {
                    MessageBox.Show("Could no find the clicks information", "Missing info", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                slidesXML.Load(clicksXMLPath);
                XmlNodeList xnList = null;

                // Get the slides node
                xnList = slidesXML.SelectNodes("root/slide");


                clicksTable = new Hashtable();
                clicksIndexTable = new Hashtable();
                String tableEntry = "";
                String counterString = "";
                String slideNumString = "";

                if (xnList != null)
                {
                    for (int i = 0; i < xnList.Count; i++)
                    {
                        tableEntry = "";
                        if (xnList.Item(i).Attributes["name"] != null)
                        {
                            // A name of "0" reuses the previous node's name in the key, while the
                            // entry text still starts with "0". For example, nodes
                            // "slide1.swf"/frame 1 then "0"/frame 2 give the keys "slide1.swf~1"
                            // and "slide1.swf~2".
                            if (!xnList.Item(i).Attributes["name"].InnerText.Trim().Equals("0"))
                                slideNumString = xnList.Item(i).Attributes["name"].InnerText;

                            // The entry text joins the raw attributes with ", " in the order name,
                            // frame, swidth, sheight, transition, skipping absent ones: name
                            // "s.swf", frame "1", swidth "720" give "s.swf, 1, 720".
                            tableEntry = xnList.Item(i).Attributes["name"].InnerText;
                        }

                        if (xnList.Item(i).Attributes["frame"] != null)
                        {
                            counterString = xnList.Item(i).Attributes["frame"].InnerText;
                            tableEntry += ", " + xnList.Item(i).Attributes["frame"].InnerText;
                        }

                        if (xnList.Item(i).Attributes["swidth"] != null)
                        {
                            tableEntry += ", " + xnList.Item(i).Attributes["swidth"].InnerText;
                        }

                        if (xnList.Item(i).Attributes["sheight"] != null)
                        {
                            tableEntry += ", " + xnList.Item(i).Attributes["sheight"].InnerText;
                        }

                        if (xnList.Item(i).Attributes["transition"] != null)
                        {
                            tableEntry += ", " + xnList.Item(i).Attributes["transition"].InnerText;
                        }

                        clicksTable.Add(slideNumString + "~" + counterString, tableEntry);

                        // Position i is the node's document order; Next and Previous step through
                        // these integer keys.
                        clicksIndexTable.Add(i, slideNumString + "~" + counterString);
                    }
                }

                if (clicksIndexTable.Count > 0)
                {
                    // For example, "out\\slides.xml" gives "out\\".
                    slidePath = clicksXMLPath.Substring(0, clicksXMLPath.LastIndexOf("\\") + 1);
                }
                else
                {
                    // An empty table leaves Next disabled; Previous was already disabled above.
                    nextToolStripButton.Enabled = false;
                }
            }
            catch (Exception exc)
            {
                Console.WriteLine(exc.ToString());
            }
            finally
            {
                slidesXML = null;
            }
        }

        /// <summary>
        /// Blanks the texts, disables every button, then sends the "vbCall" target to its
        /// "clearPlayer" label. Blanking fires TextChanged, so the save-status event is raised if
        /// loadFirstTime is already true.
        /// </summary>
        internal void ClearSlide()
        {
            this.slideTitleTextBox.Text = "";
            this.editSlideTitleButton.Enabled = false;
            this.slideNotesTextBox.Text = "";
            this.editSlideNotesButton.Enabled = false;
            this.slideNumberLabel.Text = "";
            this.viewSlideButton.Enabled = false;
            this.nextToolStripButton.Enabled = false;
            this.previousToolStripButton.Enabled = false;
            this.slideShockwaveFlash.TGotoLabel("vbCall", "clearPlayer");
        }

        #endregion

        private void Slide_Load(object sender, EventArgs e)
        {
            // The player movie loads from the application folder; LoadSlideInfo later feeds it
            // each slide through Flash variables.
            slideShockwaveFlash.Movie = Application.StartupPath + "\\Index.swf";
            System.Windows.Forms.ToolTip buttonToolTip = new System.Windows.Forms.ToolTip();
            buttonToolTip.SetToolTip(this.nextToolStripButton, "Next");
            buttonToolTip.SetToolTip(this.previousToolStripButton, "Previous");
            buttonToolTip.SetToolTip(this.viewSlideButton, "Enlarge Slide");
        }

        /// <summary>
        /// Controls the action when user clicks NEXT button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void nextToolStripButton_Click(object sender, EventArgs e)
        {
            {
                try
                {
                    // Increments the counter even when no entry exists at the new position.
                    clicksTableCounter++;
                    if (clicksIndexTable[clicksTableCounter] != null)
                    {
                        string tempString = clicksIndexTable[clicksTableCounter].ToString();
                        string tempSln = tempString.Substring(0, tempString.LastIndexOf("~"));
                        // Drops the first five characters and the extension: "slide7.swf~3" yields
                        // slide "7" and frame "3". A name shorter than five characters before the
                        // dot throws ArgumentOutOfRangeException, which the catch shows in a
                        // message box.
                        tempSln = tempSln.Substring(5, tempSln.LastIndexOf(".") - 5);

                        SetSlideEvent(tempSln, tempString.Substring(tempString.LastIndexOf("~") + 1));
                    }

                    // Next is disabled at the last position; Previous is always enabled after a
                    // forward step.
                    if (clicksTableCounter == clicksIndexTable.Count - 1)
                    {
                        nextToolStripButton.Enabled = false;
                    }
                    else
                    {
                        nextToolStripButton.Enabled = true;
                    }
                    previousToolStripButton.Enabled = true;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                }
            }
        }

        /// <summary>
        /// Controls the action when user clicks PREVIOUS button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void previousToolStripButton_Click(object sender, EventArgs e)
        {
            {
                try
                {
                    // Mirror of Next: steps back, parses the key the same way, disables Previous
                    // at position 0 or below and always re-enables Next.
                    clicksTableCounter--;
                    if (clicksIndexTable[clicksTableCounter] != null)
                    {
                        string tempString = clicksIndexTable[clicksTableCounter].ToString();
                        string tempSln = tempString.Substring(0, tempString.LastIndexOf("~"));
                        tempSln = tempSln.Substring(5, tempSln.LastIndexOf(".") - 5);

                        SetSlideEvent(tempSln, tempString.Substring(tempString.LastIndexOf("~") + 1));
                    }

                    if (clicksTableCounter < 1)
                    {
                        previousToolStripButton.Enabled = false;
                    }
                    else
                    {
                        previousToolStripButton.Enabled = true;
                    }
                    nextToolStripButton.Enabled = true;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                }
            }
        }

        private void slideShockwaveFlash_Enter(object sender, EventArgs e)
        {
            
        }

        private void bgPanel_Resize(object sender, EventArgs e)
        {
            // The player sits at (3, 3), so subtracting 6 leaves a 3-pixel border on each side: a
            // 468×355 panel gives a 462×349 player.
            this.slideShockwaveFlash.Width = this.bgPanel.Width - 6;
            this.slideShockwaveFlash.Height = this.bgPanel.Height - 6;
        }

        private void viewSlideButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Shows, restores and activates the preview, then passes it the SWF path, the
                // slide size and a caption of presentation title, "-" and the title box text,
                // which may be the placeholder.
                slidesViewObject = SlidePreview.GetSlideViewInstance();
                slidesViewObject.Show();
                slidesViewObject.WindowState = FormWindowState.Normal;
                slidesViewObject.BringToFront();
                slidesViewObject.Activate();
                slidesViewObject.SetSlide((presentationInfo.presentationTitle + "-" + slideTitleTextBox.Text),
                                            slideInfo.slideSWF, slideInfo.slideWidth, slideInfo.slideHeight);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.ToString());
            }
        }

        /// <summary>
        /// Fires for text set by code as well as typing, so ClearSlide and LoadSlideInfo also
        /// trigger it once loadFirstTime is true.
        /// </summary>
        private void slideTitleTextBox_TextChanged(object sender, EventArgs e)
        {
            if (loadFirstTime)
                changeSaveStatusObject(true);
        }

        private void slideNotesTextBox_TextChanged(object sender, EventArgs e)
        {
            if (loadFirstTime)
                changeSaveStatusObject(true);
        }
    }
}
