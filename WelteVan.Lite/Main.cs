/*
 * Drives the main window: it reads the projects solution XML, turns each project entry into a
 * presentation thumbnail ordered by last access, and when a thumbnail is clicked it loads that
 * presentation's data XML into slide thumbnails, the slide viewer and the settings panel. Edits
 * made in those controls only enable the Save commands. SaveChanges asks the user, then
 * SaveDetails runs StartSaveThread on a BackgroundWorker, which may reconvert the source deck,
 * rewrites both presentation XML files and copies template and image files. The shared fields
 * selectedPresentation, selectedPresentationControl, raisePresentationClick and
 * presentationBeingSaved tie selection, saving and the post-save reload together, so the usual
 * order is: offer to save, change the selection, reload. The Import, upload, Options and Updates
 * windows are opened from here and report back through events that add, remove or re-save
 * presentations.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Runtime.InteropServices;
using FarsiLibrary.Win;
using SELVARIA.PPT2Flash;
using WelteVan.APException;
namespace WelteVan.Lite
{
    #region Main

    /// <summary>
    /// This class holds all the methods and properities and methods for Main form
    /// </summary>
    public partial class Main : Form
    {
        #region DLL Imports

        /// <summary>
        /// Win32 calls used by the FindWindow(string) helper below to find a top-level window by
        /// its title and bring it to the front, so a second copy of the same window is not opened.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern int SetForegroundWindow(int hWnd);

        /// <summary>
        /// IsIconic is nonzero when the window is minimized; the helper then restores the window
        /// instead of just showing it.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool IsIconic(int hWnd);


        /// <summary>
        /// This is the overload the helper reaches, because null converts only to string and not to
        /// int. A null class name matches windows of any class, so the lookup depends on the title
        /// text alone.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "FindWindow")]
        private static extern int FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll", EntryPoint = "FindWindow")]
        private static extern int FindWindow(int lpClassName, string lpWindowName);

        /// <summary>
        /// The show command is one of the ShowWindowConstants values cast to int; the return value
        /// is ignored by the helper.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "ShowWindow")]
        private static extern int ShowWindow(int hWnd, int nCmdWindow);

        /// <summary>
        /// Holds the Win32 show-command numbers. Several names share a value, for example SW_NORMAL
        /// and SW_SHOWNORMAL are both 1, so these values only make sense cast to int for
        /// ShowWindow.
        /// </summary>
        private enum ShowWindowConstants
        {
            SW_SHOWNORMAL = 1,
            SW_NORMAL = 1,
            SW_SHOWMINIMIZED = 2,
            SW_SHOWMAXIMIZED = 3,
            SW_MAXIMIZE = 3,
            SW_SHOWNOACTIVATE = 4,
            SW_SHOW = 5,
            SW_MINIMIZE = 6,
            SW_SHOWMINNOACTIVE = 7,
            SW_SHOWNA = 8,
            /// <summary>
            /// SW_RESTORE (9) brings a minimized window back to its former size and position, which
            /// is why the helper uses it for iconic windows.
            /// </summary>
            SW_RESTORE = 9,
            SW_SHOWDEFAULT = 10,
            SW_FORCEMINIMIZE = 11,
            SW_MAX = 10,

            /// <summary>
            /// These last four are the WM_SHOWWINDOW status codes, which reuse numbers already
            /// taken by the show commands above.
            /// </summary>
            SW_OTHERUNZOOM = 4,
            SW_OTHERZOOM = 2,
            SW_PARENTCLOSING = 1,
            SW_PARENTOPENING = 3,
        }


        /// <summary>
        /// Signature for status updates sent through Control.Invoke from the save worker.
        /// UpdateStatusMethod reads controlToUpdate as "statusbar", "refresh" or "progressbar", in
        /// any case.
        /// </summary>
        public delegate void UpdateStatusOnUI(string controlToUpdate, string statusMessage);

        #endregion

        #region InstanceVariables
        /// <summary>
        /// Shared settings object holding the log, solution and install paths and the quick start
        /// flag, handed by reference to thumbnails and child windows. It stays null under the
        /// parameterless constructor, so loading, saving and logging all need the three-argument
        /// constructor.
        /// </summary>
        private Common commonFields = null;

        /// <summary>
        /// Slide records of the selected presentation, keyed by the slide id attribute as text
        /// ("1", "2", …). FillSlideInfo rebuilds it on every load, and SetThumbnails reads it in
        /// numeric order.
        /// </summary>
        private Hashtable slidesInSelectedPresentation;
        /// <summary>
        /// Thumbnail currently highlighted in the presentation list. It is the starting point for
        /// neighbour lookups when deleting, and it is what the post-save refresh clicks again.
        /// </summary>
        private PresentationThumbnail selectedPresentationControl;
        /// <summary>
        /// Slide thumbnail currently highlighted; next/previous navigation starts from it through
        /// GetNextControl.
        /// </summary>
        private SlideThumbnail selectedSlideControl;
        /// <summary>
        /// Presentations read from XML, keyed by last access date. SortedList keeps keys ascending,
        /// so the most recently used entry has the highest index.
        /// </summary>
        private SortedList latestAccessedPresentations = null;

        /// <summary>
        /// Working copy of the selected presentation's information. FillSlideInfo fills it from the
        /// data XML, and it is passed by ref to the settings panel and the slide viewer.
        /// </summary>
        private Common.PresenationsInfo selectedPresentation;
        private string presenterProfileUsed = "";
        /// <summary>
        /// Path of the selected presentation's index.html, set on selection whether or not its data
        /// XML exists; empty until one is selected. DeleteSelectedPresentation derives the folder
        /// to delete from it.
        /// </summary>
        private string currentPresentationSelected = "";
        /// <summary>
        /// True while this form is active. The mouse-enter handlers take focus only when it is set,
        /// so hovering over the panels does not pull focus away from the Import or other windows.
        /// </summary>
        private bool mainFormIsActive = true;
        /// <summary>
        /// Set when starting a save fails. The next RunWorkerCompleted then leaves
        /// presentationBeingSaved unchanged and clears this flag.
        /// </summary>
        private bool isSavingChanges;

        /// <summary>
        /// Running value passed to ReportProgress during a save. It only grows, so on large saves
        /// it passes 100, and the progress handler clamps it.
        /// </summary>
        private int progressValue;

        /// <summary>
        /// Splash form shown before this one; it is disposed together with this form.
        /// </summary>
        private Form splashScreenObject = null;
        private AuthorPointException exceptionLog = null;
        private Import importWindow = null;

        /// <summary>
        /// Quick start window last shown; InvokeQuickStart replaces it with a new one each time.
        /// </summary>
        private frmQuickStart quickStartWindow = null;
        /// <summary>
        /// Status-strip button created the first time the Import window is minimized and reused
        /// afterwards; clicking it brings back the same Import window.
        /// </summary>
        private ToolStripSplitButton importWindowToolStripButton;
        private ToolStripMenuItem importCancelToolStripMenu;
        /// <summary>
        /// Upload window. While it reports an upload in progress, FormClosing cancels the
        /// application exit.
        /// </summary>
        private UploadToAuthorSTREAM startUpload = null;
        /// <summary>
        /// Folder of the presentation whose save was last started. View skips launching that
        /// presentation while this is set, and the completion refresh reloads it if it is still
        /// selected.
        /// </summary>
        private string presentationBeingSaved = "";
        private Options optionsObject = null;
        private Updates checkUpdates;
        /// <summary>
        /// When false, clicks on the presentation that is already selected are ignored. It is set
        /// to true before programmatic clicks (after filling the list, saving or deleting) that
        /// must reload the slides even for the same presentation.
        /// </summary>
        private bool raisePresentationClick = true;
        #endregion

        #region Delegates
        /// <summary>
        /// These delegates let list and menu changes be run on the UI thread through Invoke when
        /// the delete path is reached from another thread.
        /// </summary>
        internal delegate void ClearSlides();
        internal delegate void SetMenusItems(bool enable);
        internal RemovePresentation RemovePresentationObject;
        internal delegate void RemovePresentation(PresentationThumbnail presentationObjectToRemove);
        internal SetMenusItems SetMenusItemsObject;
        internal ClearSlides ClearSlidesObject;
        public UpdateStatusOnUI updateStatusObject;

        #endregion

        #region C'TORS

        #region Main
        /// <summary>
        /// User defined default c'tor taking nothing and returning nothing
        /// </summary>
        public Main()
        {
            // The styles are set before InitializeComponent so the form repaints fully on resize
            // and does all its painting in WM_PAINT, which cuts flicker.
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            InitializeComponent();
            // Only the log object is created here. commonFields and updateStatusObject stay unset,
            // so LoadPresentations and saving need the other constructor.
            exceptionLog = new AuthorPointException();
        }
        #endregion

        #region Main(splashScreen, commonClassObject,excepObject)
        /// <summary>
        /// User defined c'tor accepting the splash screen, the common fields and the exception log
        /// </summary>
        public Main(Form splashScreen, Common commonClassObject,AuthorPointException excepObject)
        {
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            InitializeComponent();
            // Mono's ToolStripPanel lays its two rows over one another and hides the toolbar:
            // the menu and the toolbar dock on the window itself, the menu on top.
            Controls.Add(mainToolStrip);
            Controls.Add(menuStrip);
            mainToolStrip.Dock = menuStrip.Dock = DockStyle.Top;
            splashScreenObject = splashScreen;
            commonFields = commonClassObject;
            exceptionLog = excepObject;
            // The save worker calls this through Invoke, so it has to exist before any save
            // starts.
            updateStatusObject = new UpdateStatusOnUI(UpdateStatusMethod);
        }
        #endregion
        #endregion

        #region Load() and show QuickStart

        #region LoadPresentations()
        /// <summary>
        /// <para>Loads the presentations</para>
        /// <para>Accepts: Nothing</para>
        /// <para>Returns: Nothing</para>
        /// </summary>
        public void LoadPresentations()
        {
            try
            {
                // Makes the automatic click after the list is filled load the slides even when it
                // hits the presentation already selected.
                raisePresentationClick = true;
                selectedSlide.SetCommonObject = commonFields;
                selectedSlide.LoadFirstTime = false;

                // Refresh runs this again: each handler is detached first so it stays attached once.
                selectedSlide.Load -= new EventHandler(selectedSlide_Load);
                selectedSlide.Load += new EventHandler(selectedSlide_Load);

                // The settings panel receives the shared object before SetDefaultValues runs on
                // it.
                presentationSettingsObject.SetCommonFieldsObject = this.commonFields;

                // Edits in the settings panel and the slide viewer raise changeSaveStatus, which
                // only enables or disables Save. Nothing is written until the user saves or
                // answers Yes to a SaveChanges prompt.
                presentationSettingsObject.changeSaveStatusObject -= new PresentationSettings.ChangeSaveStatus(presentationSettingsObject_changeSaveStatusObject);
                presentationSettingsObject.changeSaveStatusObject += new PresentationSettings.ChangeSaveStatus(presentationSettingsObject_changeSaveStatusObject);
                // The list is rebuilt below, so no presentation is selected until its click: the
                // default profile that SetDefaultValues selects is not reported as an edit.
                selectedPresentationControl = null;
                presentationSettingsObject.SetDefaultValues();
                // The viewer raises SetSlideEvent when it moves to another slide, so the slide
                // strip selection follows it.
                selectedSlide.SetSlideEvent -= new Slide.SetSlide(selectedSlide_SetSlideEvent);
                selectedSlide.SetSlideEvent += new Slide.SetSlide(selectedSlide_SetSlideEvent);
                selectedSlide.changeSaveStatusObject -= new Slide.ChangeSaveStatus(selectedSlide_changeSaveStatusObject);
                selectedSlide.changeSaveStatusObject += new Slide.ChangeSaveStatus(selectedSlide_changeSaveStatusObject);
                exceptionLog.WriteLog(commonFields.LogFilePath, "Start Loading presentations in Main class.Called method FillPresentationsSortList---\r\n");
                // Reads the solution file and fills the list, which also clicks the newest
                // presentation so its slides load.
                FillPresentationsSortList();
            }
            catch (Exception ex)
            {
                exceptionLog.WriteLog(commonFields.LogFilePath, "Exception While Loading presentations in Main class. \r\n" + ex.ToString());
                // After logging, the exception goes to the caller; the Refresh menu shows it in a
                // message box.
                throw;
            }
        }
        #endregion
        #region Main_Load()
        private void Main_Load(object sender, EventArgs e)
        {
            // The presentation panel gets its thumbnail width plus 10 pixels. The slide splitter
            // gives the viewer the top three quarters: a height of 575 gives 575 - 575/4 = 575 -
            // 143 = 432, using integer division.
            presentationSplitContainer.SplitterDistance = presentationsFlowLayoutPanel.Width + 10;
            slideSplitContainer.SplitterDistance = slideSplitContainer.Height - slideSplitContainer.Height / 4;
            presentationSplitContainer.Visible = true;
            slideSplitContainer.Visible = true;
            presentationsFlowLayoutPanel.Focus();
            // The first slide click is replayed here because SetThumbnails raises it only while
            // the form is visible, and at startup the slides are built before the form is shown.
            if (selectedSlideControl != null) { selectedSlideControl.RaiseClickEvent(); }
        }
        #endregion

        #region ShowQuickStart()
        public void ShowQuickStart()
        {
            // The quick start window opens at launch only while the stored setting is on; the Help
            // menu item opens it either way.
            if (commonFields.ShowQuickStart)
            {
                InvokeQuickStart();
            }
        }

        private void InvokeQuickStart()
        {
            // The current setting is passed in so the window's option starts in the same state;
            // changes come back through QuickStartOptionChangedEvent.
            quickStartWindow = new frmQuickStart(commonFields.ShowQuickStart);
            quickStartWindow.QuickStartOptionChangedEvent += new frmQuickStart.QuickStartOptionChanged(quickStartWindow_QuickStartOptionChangedEvent);
            quickStartWindow.ShowWindowsEvent += new frmQuickStart.ShowWindows(quickStartWindow_ShowWindowsEvent);
            quickStartWindow.Show();
        }

        private void quickStartWindow_ShowWindowsEvent(string windowName)
        {
            // Window names sent by the quick start window; unknown names are ignored.
            switch (windowName)
            {
                case "import":

                    OpenImportWindow();

                    break;

                case "upload":
                    // The upload button's state is used to tell whether there is anything to
                    // upload. SetMenus enables it only once a presentation has loaded, so a
                    // disabled button sends the user to Import instead.
                    if (!uploadToaSToolStripButton.Enabled)
                    {
                        MessageBox.Show("There are no presentations to upload. authorPOINT Lite will now open\r\nthe Import window in which you can Import PowerPoint files.", "Import Presentations to Upload", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        OpenImportWindow();
                    }
                    else
                        LaunchUploadtoAS();
                    break;

                case "options":

                    // Reuses the menu handler, which shows Options modally.
                    optionsToolStripMenuItem_Click(this, new EventArgs());

                    break;

                default:
                    break;
            }
        }

        private void quickStartWindow_QuickStartOptionChangedEvent(bool quickStartValue)
        {
            // Keeps the shared setting in step with the option in the quick start window.
            commonFields.ShowQuickStart = quickStartValue;
        }
        #endregion
        #endregion

        #region ExitToolStripMenuItem_Click(object sender, EventArgs e)
        private void ExitToolsStripMenuItem_Click(object sender, EventArgs e)
        {
            // Application.Exit raises FormClosing, so the import and upload checks and the save
            // prompt still run before the application ends.
            Application.Exit();
        }
        #endregion

        #region FillPresentationsSortList()
        /// <summary>
        /// <para>Reads the Projects solution file.</para>
        /// <para>Accepts: Nothing</para>
        /// <para>Returns: Nothing</para>
        /// </summary>
        private void FillPresentationsSortList()
        {
            try
            {
                // If there is no solution file, nothing is read and the thumbnails already shown
                // stay as they are.
                if (File.Exists(commonFields.ProjectsSolutionPath))
                {
                    XmlDocument projectXml = new XmlDocument();
                    projectXml.Load(commonFields.ProjectsSolutionPath);

                    // Each solution/project element describes one converted presentation through
                    // attributes such as name, location, lastaccessdate and pid.
                    XmlNodeList presentationNodes = projectXml.SelectNodes("solution/project");
                    exceptionLog.WriteLog(commonFields.LogFilePath, "Start Reading solution file to list presentations in Main class.Called method AddPresentationsToTheList---\r\n");
                    AddPresentationsToTheList(presentationNodes, true);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion
        #region AddPresentationsToTheList(System.Xml.XmlNodeList presentationNodes)
        /// <summary>
        /// <para>Adds the presentations to the list control</para>
        /// <para>Accepts: XmlNodeList containing the Projects.</para>
        /// <para>Returns: Nothing</para>
        /// </summary>
        private void AddPresentationsToTheList(XmlNodeList presentationNodes, bool clearList)
        {
            // A new list is made on every call, so after an import it holds only the imported
            // projects and not the whole solution.
            latestAccessedPresentations = new SortedList();
            try
            {
                Common.PresenationsInfo presentationInfoOb;

                foreach (XmlNode presentationNode in presentationNodes)
                {
                    presentationInfoOb = new Common.PresenationsInfo();

                    if (presentationNode.Attributes["name"] != null)
                    {
                        presentationInfoOb.presentationTitle = presentationNode.Attributes["name"].Value;
                    }

                    // location is the presentation folder. An entry whose Images\Slide-180_135.jpg
                    // is missing is skipped completely. An entry with no location attribute is not
                    // skipped here, but it is left with an empty path.
                    if (presentationNode.Attributes["location"] != null)
                    {
                        presentationInfoOb.presentationPath = presentationNode.Attributes["location"].Value;

                        if (!File.Exists(presentationInfoOb.presentationPath + "\\Images\\Slide-180_135.jpg"))
                        { continue; }
                        else
                        {
                            presentationInfoOb.presentationThumbnail = presentationInfoOb.presentationPath + "\\Images\\Slide-180_135.jpg";
                        }
                    }

                    if (presentationNode.Attributes["dateofbuild"] != null)
                    {
                        presentationInfoOb.dateOfPublish = presentationNode.Attributes["dateofbuild"].Value;
                    }


                    if (presentationNode.Attributes["lastaccessdate"] != null)
                    {
                        presentationInfoOb.dateOfLastAccessed = presentationNode.Attributes["lastaccessdate"].Value;
                    }

                    if (presentationNode.Attributes["isRehearsed"] != null)
                    {
                        // Convert.ToBoolean accepts "True" or "False" in any case and throws
                        // FormatException on other text; the exception is passed up and stops the
                        // whole fill.
                        presentationInfoOb.isRehearsed = Convert.ToBoolean(presentationNode.Attributes["isRehearsed"].Value);
                    }

                    if (presentationNode.Attributes["isNarrated"] != null)
                    {
                        presentationInfoOb.hasAudio = Convert.ToBoolean(presentationNode.Attributes["isNarrated"].Value);
                    }

                    if (presentationNode.Attributes["isAnimated"] != null)
                    {
                        presentationInfoOb.hasAnimations = Convert.ToBoolean(presentationNode.Attributes["isAnimated"].Value);
                    }

                    if (presentationNode.Attributes["duration"] != null)
                    {
                        presentationInfoOb.duration = presentationNode.Attributes["duration"].Value;
                    }
                    // if not uploaded on authorSTREAM the pid must be empty 
                    if (presentationNode.Attributes["pid"] != null && presentationNode.Attributes["pid"].Value != "")
                    {
                        presentationInfoOb.isUploadedOnaS = true;
                    }
                    else
                        presentationInfoOb.isUploadedOnaS = false;

                    // The slide list path is built from the folder using the standard Slides
                    // layout (the name the converter writes), not read from the XML.
                    presentationInfoOb.slidesXMLPath = presentationInfoOb.presentationPath + "\\Slides\\Slides.Xml";

                    // Only entries with a lastaccessdate are listed. File.Exists is false for a
                    // folder path, so an ordinary presentation folder passes the second test. The
                    // date is parsed with the current culture. Entries with the same date (decks
                    // imported within one second) keep their file order, one tick apart.
                    if (presentationNode.Attributes["lastaccessdate"] != null && !File.Exists(presentationInfoOb.presentationPath))
                    {
                        Common.AddByAccessDate(latestAccessedPresentations, presentationNode.Attributes["lastaccessdate"].Value, presentationInfoOb);
                    }
                }
                exceptionLog.WriteLog(commonFields.LogFilePath, "Start filling presentations in Main class to listview.Called method FillPresentationsList---\r\n");

                // Show All is enabled while the list is in recent mode, so its state decides
                // whether only the newest ten or all entries are shown.
                if (showAllToolStripMenuItem.Enabled) FillPresentationsList(true, clearList);
                else FillPresentationsList(false, clearList);
            }

            catch (Exception)
            {
                throw;
            }
        }
        #endregion
        #region FillPresentationsList()
        /// <summary>
        /// <para>Fill Presentation list, only the latest presentations are listed when fillRecentPresentations is true</para>
        /// <para>Accepts: fillRecentPresentations as bool</para>
        /// <para>Returns: Nothing</para>
        /// </summary>
        private void FillPresentationsList(bool fillRecentPresentations, bool clearList)
        {
            try
            {

                //bound of 10 presentations 
                int upperBound = 10;
                // With no entries to show it returns before clearing, so the thumbnails already on
                // screen stay.
                if (latestAccessedPresentations.Count < 1) { return; }

                // Start index into the ascending SortedList; only the entries from this index to
                // the end are added.
                int lastPresentationIndex = latestAccessedPresentations.Count;


                if (clearList)
                {
                    // Full reload: every thumbnail is removed and rebuilt from the sorted list.
                    presentationsFlowLayoutPanel.Controls.Clear();
                }
                else
                {
                    // When imported entries are added to a full list of ten, the last control (the
                    // oldest) is removed first. Only one is removed, however many entries are
                    // added.
                    if (presentationsFlowLayoutPanel.Controls.Count == upperBound) presentationsFlowLayoutPanel.Controls.RemoveAt(upperBound-1);


                    // In add mode the list holds only the imported entries, so all of them are
                    // added.
                    lastPresentationIndex = 0;
                }
                if (fillRecentPresentations)
                {
                    // Recent mode keeps the newest ten. With 15 entries the loop starts at 15 - 10
                    // = 5 and adds indexes 5 to 14; with 7 entries it starts at 0.
                    if (lastPresentationIndex > upperBound)
                    {
                        lastPresentationIndex -= upperBound;
                    }
                    else lastPresentationIndex = 0;
                }
                else
                {
                    lastPresentationIndex = 0;
                }
                // Entries are visited from oldest to newest, and each is moved to child index 0,
                // so the newest one ends up at the top of the panel.
                for (int i = lastPresentationIndex; i < latestAccessedPresentations.Count; i++)
                {
                    Common.PresenationsInfo presentation = new Common.PresenationsInfo();
                    presentation = (Common.PresenationsInfo)latestAccessedPresentations.GetByIndex(i);
                    PresentationThumbnail newThumb = new PresentationThumbnail(presentation, ref commonFields);
                    newThumb.PresentationClickedEvent += new PresentationThumbnail.PresentationClicked(newThumb_PresentationClickedEvent);
                    // Name is set to the folder path so that Controls[path] can find the thumbnail
                    // when a presentation is deleted or overwritten by an import.
                    newThumb.Name = presentation.presentationPath;
                    presentationsFlowLayoutPanel.Controls.Add(newThumb);
                    presentationsFlowLayoutPanel.Controls.SetChildIndex(newThumb, 0);
                }

                // After filling, the top control (the newest presentation) is clicked to load its
                // slides. Setting the flag makes this reload happen even if that presentation was
                // already selected.
                if (presentationsFlowLayoutPanel.Controls.Count > 0)
                {
                    PresentationThumbnail firstPresentaion = (PresentationThumbnail)presentationsFlowLayoutPanel.Controls[0];
                    raisePresentationClick = true;
                    firstPresentaion.RaiseClickEvent();
                }
                exceptionLog.WriteLog(commonFields.LogFilePath, "Presentations added to the listview.---\r\n");
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #region newThumb_PresentationClickedEvent(ref Common.PresenationsInfo presentationInfo, PresentationThumbnail sender)
        /// <summary>
        /// <para>Raised when a presentation thumbnail is clicked, selects it and loads its slides</para>
        /// <para>Accepts: presentation information and the clicked thumbnail</para>
        /// <para>Returns: Nothing</para>
        /// </summary>
        private void newThumb_PresentationClickedEvent(ref Common.PresenationsInfo presentationInfo, PresentationThumbnail sender)
        {
            // Repeated clicks on the selected presentation are ignored unless a reload was
            // requested. The flag is tested first, so when a reload is requested the path
            // comparison is never evaluated.
            if (!raisePresentationClick && presentationInfo.presentationPath.Equals(selectedPresentation.presentationPath))
            {
                return;
            }
            // Cleared before anything else, so further clicks on this presentation are ignored
            // until some code requests a reload again.
            raisePresentationClick = false;
            // Pending edits of the current selection are offered for saving before the selection
            // and its slides are replaced.
            SaveChanges();
            if (selectedPresentationControl != null)
            {
                // The argument is inverted: true gives the old thumbnail its normal background
                // back, and false paints the new one as selected.
                selectedPresentationControl.SetSelectionBackGround(true);
            }
            selectedPresentationControl = sender;
            selectedPresentationControl.SetSelectionBackGround(false);
            selectedPresentation = presentationInfo;
            // Loads the data XML into selectedPresentation and rebuilds the slide strip, the
            // viewer and the settings panel.
            FillSlideInfo(presentationInfo.presentationPath);
            presentationsFlowLayoutPanel.Focus();
        }
        #endregion

        #region FillSlideInfo(string selectedPresentationLocation)
        /// <summary>
        /// <para>Reads the presentation data file and fills the presentation and slide information</para>
        /// <para>Accepts: location of the selected presentation</para>
        /// <para>Returns: Nothing</para>
        /// </summary>
        public void FillSlideInfo(string selectedPresentationLocation)
        {
            exceptionLog.WriteLog(commonFields.LogFilePath, "FillSlideInfo method called in Main class ---\r\n");
            // Set before anything is read, so View and Delete point at this folder even if its data
            // XML is missing or fails to load.
            currentPresentationSelected = selectedPresentationLocation + "\\index.html";
            // A folder without Data\authorPresentation.xml is not loaded; the previous slides,
            // viewer, settings and menus stay as they were, but View and Delete act on this folder.
            if (!File.Exists(selectedPresentationLocation + "\\Data\\authorPresentation.xml"))
            {
                return;
            }
            slidesInSelectedPresentation = new Hashtable();
            XmlDocument presentationXml = new XmlDocument();
            try
            {
                presentationXml.Load(selectedPresentationLocation + "\\Data\\authorPresentation.xml");
                XmlNode propertyNode = presentationXml.SelectSingleNode("presentation/properties/profile");
                // Presenter fields are read only when a profile node exists. Without one, the
                // presenter values already in selectedPresentation are kept.
                if (propertyNode != null)
                {
                    selectedPresentation.presenterProfileUsed = propertyNode.InnerText;
                    selectedPresentation.presenterProfile.profileName = propertyNode.InnerText;

                    propertyNode = presentationXml.SelectSingleNode("presentation/properties/presenterTitle");
                    if (propertyNode != null) selectedPresentation.presenterProfile.presenterTitle = propertyNode.InnerText;

                    propertyNode = presentationXml.SelectSingleNode("presentation/properties/presenterName");
                    if (propertyNode != null) selectedPresentation.presenterProfile.presenterName = propertyNode.InnerText;

                    propertyNode = presentationXml.SelectSingleNode("presentation/properties/presenterCompany");
                    if (propertyNode != null) selectedPresentation.presenterProfile.presenterOrganization = propertyNode.InnerText;

                    propertyNode = presentationXml.SelectSingleNode("presentation/properties/presenterEmail");
                    if (propertyNode != null) selectedPresentation.presenterProfile.presenterEMail = propertyNode.InnerText;

                    propertyNode = presentationXml.SelectSingleNode("presentation/properties/presenterPhoto");
                    if (propertyNode != null) selectedPresentation.presenterProfile.presenterImage = propertyNode.InnerText;

                    propertyNode = presentationXml.SelectSingleNode("presentation/properties/presenterPhotoHeight");
                    if (propertyNode != null) selectedPresentation.presenterProfile.presenterImageHeight = propertyNode.InnerText;

                    propertyNode = presentationXml.SelectSingleNode("presentation/properties/presenterPhotoWidth");
                    if (propertyNode != null) selectedPresentation.presenterProfile.presenterImageWidth = propertyNode.InnerText;

                    propertyNode = presentationXml.SelectSingleNode("presentation/properties/presentationLogo");
                    if (propertyNode != null) selectedPresentation.presenterProfile.presenterLogo = propertyNode.InnerText;

                    propertyNode = presentationXml.SelectSingleNode("presentation/properties/presentationLogoHeight");
                    if (propertyNode != null) selectedPresentation.presenterProfile.presenterLogoHeight = propertyNode.InnerText;

                    propertyNode = presentationXml.SelectSingleNode("presentation/properties/presentationLogoWidth");
                    if (propertyNode != null) selectedPresentation.presenterProfile.presenterLogoWidth = propertyNode.InnerText;
                }

                propertyNode = presentationXml.SelectSingleNode("presentation/properties/presentationTitle");
                if (propertyNode != null) selectedPresentation.presentationTitle = propertyNode.InnerText;

                propertyNode = presentationXml.SelectSingleNode("presentation/properties/powerpointFile");
                if (propertyNode != null) selectedPresentation.presentationPPTFile = propertyNode.InnerText;

                propertyNode = presentationXml.SelectSingleNode("presentation/properties/presentationDescription");
                if (propertyNode != null) selectedPresentation.presentationDescription = propertyNode.InnerText;

                propertyNode = presentationXml.SelectSingleNode("presentation/properties/presentationKeywords");
                if (propertyNode != null) selectedPresentation.presentationKeywords = propertyNode.InnerText;

                // The folder path is taken from the argument, not from the XML.
                selectedPresentation.presentationPath = selectedPresentationLocation;

                propertyNode = presentationXml.SelectSingleNode("presentation/properties/templatecolor");
                if (propertyNode != null) selectedPresentation.presentationTemplateColor = propertyNode.InnerText;

                propertyNode = presentationXml.SelectSingleNode("presentation/properties/layout");
                if (propertyNode != null) selectedPresentation.presentationTemplateStyle = propertyNode.InnerText;

                propertyNode = presentationXml.SelectSingleNode("presentation/properties/audioQuality");
                if (propertyNode != null) selectedPresentation.presentationAudioQuality = propertyNode.InnerText;

                propertyNode = presentationXml.SelectSingleNode("presentation/properties/imageQuality");
                if (propertyNode != null) selectedPresentation.presentationImageQuality = propertyNode.InnerText;

                propertyNode = presentationXml.SelectSingleNode("presentation/properties/showslidenotesinoutput");
                // Convert.ToBoolean throws on text other than True or False; the catch below then
                // logs the error and passes it on.
                if (propertyNode != null) selectedPresentation.showSpeakerNotes = Convert.ToBoolean(propertyNode.InnerText);

                propertyNode = presentationXml.SelectSingleNode("presentation/properties/useNarrations");
                if (propertyNode != null) selectedPresentation.useNarrations = Convert.ToBoolean(propertyNode.InnerText);

                // A presentation with no slide elements gets a totalSlides of 0 and an empty slide
                // table.
                XmlNodeList slideNodes = presentationXml.SelectNodes("presentation/slides/slide");
                if (slideNodes != null)
                {
                    selectedPresentation.totalSlides = slideNodes.Count;
                    foreach (XmlNode slideNode in slideNodes)
                    {
                        Common.SlideInfo slideInfo = new Common.SlideInfo();
                        // Slides without an id attribute are skipped, but they are still counted
                        // in totalSlides above.
                        if (slideNode.Attributes["id"] == null)
                        {
                            continue;
                        }

                        XmlNode slideProperty = slideNode.SelectSingleNode("slideImage");
                        // Paths in the XML use forward slashes and are relative to the folder;
                        // they become absolute Windows paths, so "Images/s1.jpg" under C:\P\Deck
                        // becomes C:\P\Deck\Images\s1.jpg.
                        if (slideProperty != null) slideInfo.slideImage = selectedPresentationLocation + "\\" + slideProperty.InnerText.Replace("/", "\\");

                        slideProperty = slideNode.SelectSingleNode("fileUrl");
                        if (slideProperty != null) slideInfo.slideSWF = selectedPresentationLocation + "\\" + slideProperty.InnerText.Replace("/", "\\");

                        slideProperty = slideNode.SelectSingleNode("notes");
                        if (slideProperty != null) slideInfo.slideNotes = slideProperty.InnerText.Trim();

                        slideProperty = slideNode.SelectSingleNode("time");
                        if (slideProperty != null) slideInfo.duration = slideProperty.InnerText.Trim();

                        slideProperty = slideNode.SelectSingleNode("title");
                        if (slideProperty != null) slideInfo.slideTitle = slideProperty.InnerText.Trim();

                        slideProperty = slideNode.SelectSingleNode("width");
                        // The width may be stored with a fraction; only the part before the dot is
                        // parsed, so "720.5" gives 720. A missing width or height defaults to 720
                        // by 540.
                        if (slideProperty != null) slideInfo.slideWidth = Convert.ToInt32(slideProperty.InnerText.Trim().Split('.')[0]);
                        else slideInfo.slideWidth = 720;

                        slideProperty = slideNode.SelectSingleNode("height");
                        if (slideProperty != null) slideInfo.slideHeight = Convert.ToInt32(slideProperty.InnerText.Trim().Split('.')[0]);
                        else slideInfo.slideHeight = 540;

                        // A slide counts as animated when it has an animations child, even an
                        // empty one.
                        slideInfo.hasAnimation = slideNode.SelectSingleNode("animations") != null;

                        slideProperty = slideNode.SelectSingleNode("time");
                        if (slideProperty != null) slideInfo.slideTime = slideProperty.InnerText;

                        // id must be integer text. Hashtable.Add throws when an id repeats, and
                        // that stops the load.
                        slideInfo.slideNumber = Convert.ToInt32(slideNode.Attributes["id"].Value);
                        slidesInSelectedPresentation.Add(slideNode.Attributes["id"].Value.ToString(), slideInfo);
                    }
                }
                // Thumbnails are built before the settings panel gets the presentation.
                // SetThumbnails also stores the slide controls on selectedPresentation, and the
                // save walks those controls later.
                SetThumbnails();
                presentationSettingsObject.SetPresentationInformation(ref selectedPresentation);
                // A loaded presentation enables View, Upload and Delete and leaves Save disabled
                // until an edit is reported.
                SetMenus(true);
            }
            catch (Exception ex)
            {
                exceptionLog.WriteLog(commonFields.LogFilePath, "FillSlideInfo method failed in Main class with the Error Message :" + ex.ToString() + " ---\r\n");
                throw;
            }
        }
        #endregion

        #region SetThumbnails()
        /// <summary>
        /// <para>Creates the slide thumbnails of the selected presentation</para>
        /// <para>Accepts: Nothing</para>
        /// <para>Returns: Nothing</para>
        /// </summary>
        public void SetThumbnails()
        {
            exceptionLog.WriteLog(commonFields.LogFilePath, "SetThumbnails method called in Main class ---\r\n");
            // Nothing to show before a presentation has been loaded.
            if (slidesInSelectedPresentation == null)
            {
                return;
            }
            slidesFlowLayoutPanel.Controls.Clear();
            // The array is sized to the number of slide records, and the slide ids are expected to
            // run from 1 to N.
            Control[] slideControls = new Control[slidesInSelectedPresentation.Count];
            try
            {
                // Slides are looked up by id text in ascending order, and the first missing id
                // stops the loop. With ids 1, 2 and 4, only two thumbnails are built and the third
                // array slot stays null.
                for (int slideIndex = 1; slideIndex <= slidesInSelectedPresentation.Count; slideIndex++)
                {
                    if (slidesInSelectedPresentation[slideIndex.ToString()] == null)
                    {
                        break;
                    }
                    SlideThumbnail newSlide = new SlideThumbnail((Common.SlideInfo)slidesInSelectedPresentation[slideIndex.ToString()], ref commonFields);
                    newSlide.ThumbnailClickedEvent += new SlideThumbnail.ThumbnailClicked(newSlide_ThumbnailClickedEvent);
                    slideControls[slideIndex - 1] = newSlide;
                }
                // StartSaveThread walks slideObjects to find edited slides, so it has to match the
                // thumbnails shown for this presentation.
                selectedPresentation.slideObjects = slideControls;
                slidesFlowLayoutPanel.Controls.AddRange(slideControls);
                // The viewer gets the whole presentation first; the slide click that follows loads
                // the first slide into it.
                selectedSlide.LoadFirstTime = false;
                selectedSlide.LoadPresentationInfo(ref selectedPresentation);
                if (slideControls.Length > 0)
                {
                    SlideThumbnail firstSlide = (SlideThumbnail)slideControls[0];
                    if (firstSlide != null)
                    {
                        selectedSlideControl = firstSlide;
                        // While the form is hidden (at startup), the click is left to Main_Load.
                        if (this.Visible) selectedSlideControl.RaiseClickEvent();
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #region newSlide_ThumbnailClickedEvent(ref Common.SlideInfo slideInfo, SlideThumbnail sender, string frameNumber)
        /// <summary>
        /// Single place where a slide becomes selected. Mouse clicks, next/previous buttons and
        /// viewer navigation all end here, and frameNumber is passed through so the viewer can open
        /// the slide at that frame.
        /// </summary>
        private void newSlide_ThumbnailClickedEvent(ref Common.SlideInfo slideInfo, SlideThumbnail sender, string frameNumber)
        {
            if (selectedSlideControl != null)
            {
                selectedSlideControl.SetSelectionBackGround(true);
            }
            selectedSlideControl = sender;
            selectedSlideControl.SetSelectionBackGround(false);
            // Scrolling keeps the selected thumbnail visible when navigation moves past the edge
            // of the strip.
            slidesFlowLayoutPanel.ScrollControlIntoView(selectedSlideControl);
            selectedSlide.LoadFirstTime = false;
            selectedSlide.LoadSlideInfo(ref slideInfo, frameNumber);
            // Focus goes back to the slide strip once the viewer has loaded the slide.
            slidesFlowLayoutPanel.Focus();
        }
        #endregion

        #region selectedSlide_SetSlideEvent(string slideNumber, string frameNumber)
        private void selectedSlide_SetSlideEvent(string slideNumber, string frameNumber)
        {
            try
            {
                // slideNumber is 1-based, so "3" picks the third control in the strip. Non-numeric
                // or out-of-range text throws, and the exception is only written to the console.
                SlideThumbnail slideControl = (SlideThumbnail)slidesFlowLayoutPanel.Controls[Convert.ToInt32(slideNumber) - 1];
                if (slideControl != null)
                {
                    Common.SlideInfo slideInfo = slideControl.GetSlideInfoObject;
                    newSlide_ThumbnailClickedEvent(ref slideInfo, slideControl, frameNumber);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
        }
        #endregion

        #region UpdateStatusMethod(string controlToUpdate, string statusMessage)
        /// <summary>
        /// <para>Updates the status bar, the progress bar or refreshes the selected presentation</para>
        /// <para>Accepts: name of the control to update and the status message</para>
        /// <para>Returns: Nothing</para>
        /// </summary>
        private void UpdateStatusMethod(string controlToUpdate, string statusMessage)
        {
            // The target name is lowered first, so "StatusBar" and "statusbar" both match.
            controlToUpdate = controlToUpdate.ToLower();
            switch (controlToUpdate)
            {
                case "statusbar":
                    statusToolStripLabel.Text = statusMessage;
                    // "Ready" also hides the save progress bar; the label shows the text in any
                    // case.
                    if (statusMessage.Equals("ready", StringComparison.CurrentCultureIgnoreCase))
                    {
                        statusProgressBarObject.Visible = false;
                    }
                    // "updates" adds a clickable install button to the status strip; each such
                    // message adds another button.
                    if (statusMessage.Equals("updates", StringComparison.CurrentCultureIgnoreCase))
                    {
                        ToolStripButton updatesButton = new ToolStripButton("Click to install updates");
                        updatesButton.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                        updatesButton.TextImageRelation = TextImageRelation.ImageBeforeText;
                        updatesButton.Image = Properties.Resources.updates_icon;
                        updatesButton.ForeColor = Color.Blue;
                        updatesButton.Click += new EventHandler(updatesButton_Click);
                        updatesButton.ToolTipText = "Updates are ready for installation";
                        statusStrip.Items.Add(updatesButton);
                    }
                    break;

                case "refresh":
                    string selectedPresentationPath = selectedPresentation.presentationPath;
                    // The reload happens only when the selected presentation is the one that was
                    // saved. It relies on SaveDetails having set raisePresentationClick, so this
                    // click is not ignored as a repeat.
                    if (selectedPresentationPath.Equals(presentationBeingSaved, StringComparison.CurrentCultureIgnoreCase))
                    {
                        selectedPresentationControl.RaiseClickEvent();
                    }
                    break;

                case "progressbar":
                    // statusMessage must be integer text, and the value must lie within the bar's
                    // range, or setting it throws.
                    statusProgressBarObject.Value = Convert.ToInt32(statusMessage);
                    break;

                default:
                    break;
            }
        }

        private void updatesButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Starts the update installer from the install folder if it is there; failures are
                // logged under a code and not shown to the user.
                if (File.Exists(commonFields.ProductInstallPath + "\\InstallUpdates.exe"))
                {
                    System.Diagnostics.Process.Start(commonFields.ProductInstallPath + "\\InstallUpdates.exe");
                }
            }
            catch (Exception ex)
            {
                exceptionLog.Description = ex.ToString();
                exceptionLog.WriteLog(commonFields.LogFilePath, "APMA_823");
            }
        }
        #endregion

        #region OpenImportWindow()
        private void importToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenImportWindow();
        }

        /// <summary>
        /// <para>Opens the Import window or brings the open one to the front</para>
        /// <para>Accepts: Nothing</para>
        /// <para>Returns: Nothing</para>
        /// </summary>
        private void OpenImportWindow()
        {
            try
            {
                // The window is found by its title anywhere on the desktop. If it exists, it is
                // brought forward, no second Import is created, and importWindow keeps referring
                // to the earlier one.
                if (!FindWindow("Import Files"))
                {
                    importWindow = new Import();
                    importWindow.DeletePresentationOnOverwrightEvent += new Import.DeletePresentationOnOverwright(importWindow_DeletePresentationOnOverwrightEvent);
                    importWindow.PresentationImportedEvent += new Import.PresentationsImported(importWindow_PresentationImportedEvent);
                    importWindow.ImportWindowMinimizedEvent += new Import.ImportWindowMinimized(importWindow_ImportWindowMinimizedEvent);
                    importWindow.checkChangesMade += new Import.ChangesMade(importWindow_checkChangesMade);
                    // The Import window reports conversion progress through this form's
                    // status-strip progress bar, cancel button and label, so those items are
                    // shared between the two windows.
                    importWindow.ConvertProgressBar = progressBar;
                    importWindow.CancelProcessButton = cancelProcessButton;
                    importWindow.ConvertStatusBar = dummyToolStripStatusLabel;
                    importWindow.SetCommonFields = commonFields;
                    importWindow.TopMost = false;
                    importWindow.Show();
                }
                // Marks this form as inactive so the mouse-enter handlers do not pull focus from
                // the Import window; Main_Activated sets it back.
                mainFormIsActive = false;
            }
            catch
            {
            }
        }

        private void importWindow_checkChangesMade()
        {
            // The Import window calls this before it may overwrite presentations, so pending edits
            // are offered for saving first.
            SaveChanges();
        }
        #endregion

        #region SetMenus(bool enable)
        /// <summary>
        /// to enable or disable the necessary menu items
        /// </summary>
        /// <param name="enable">menu items to be either disabled or enabled ture for enable and false for disable</param>
        private void SetMenus(bool enable)
        {
            exceptionLog.WriteLog(commonFields.LogFilePath, "Start setting Menus in Main class. \r\n");

            // Enabling leaves Save off; only edit notifications from the viewer or the settings
            // panel turn it on.
            if (enable)
            {
                viewToolStripButton.Enabled = true;
                viewToolStripMenuItem.Enabled = true;

                uploadToaSToolStripButton.Enabled = true;
                uploadToaSToolStripMenuItem.Enabled = true;

                deleteToolStripButton.Enabled = true;
                deleteToolStripMenuItem.Enabled = true;

                saveToolStripButton.Enabled = false;
                saveToolStripMenuItem.Enabled = false;
            }
            else
            {
                viewToolStripButton.Enabled = false;
                viewToolStripMenuItem.Enabled = false;

                uploadToaSToolStripButton.Enabled = false;
                uploadToaSToolStripMenuItem.Enabled = false;

                deleteToolStripButton.Enabled = false;
                deleteToolStripMenuItem.Enabled = false;

                saveToolStripButton.Enabled = false;
                saveToolStripMenuItem.Enabled = false;
            }
        }
        #endregion

        #region ViewSelectedPresentation()
        /// <summary>
        /// <para>Raised when the View presentation button in the toolbar is clicked</para>
        /// <para>Launches the selected presentation.</para>
        /// <para>Accepts: object and event arguments.</para>
        /// <para>Returns: Nothing</para>
        /// </summary>
        private void viewToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                // A Yes to the save prompt starts a background save and records its folder in
                // presentationBeingSaved.
                SaveChanges();
                // The selected presentation is not launched while it is the one recorded as being
                // saved. The path stays set until that save completes, so only this presentation
                // is blocked from viewing.
                if (!presentationBeingSaved.Equals(selectedPresentation.presentationPath, StringComparison.CurrentCultureIgnoreCase))
                {
                    ViewSelectedPresentation("");
                }
            }
            catch (Exception ex)
            {
                exceptionLog.WriteLog(commonFields.LogFilePath, ex.ToString());
                MessageBox.Show("aP lite could not launch the Presentation.\r\nRefer to log files at " + commonFields.LogFilePath + " for more details", "Presentation launch", MessageBoxButtons.OK, MessageBoxIcon.Warning);

            }
        }

        private void ViewSelectedPresentation(string presentationPath)
        {
            // An empty path means the selected presentation's index.html. A given path is opened
            // only if the file exists, and Process.Start hands the file to its associated program.
            if (presentationPath.Length > 0)
            {
                if (File.Exists(presentationPath))
                {
                    Common.OpenWithSystem(presentationPath);
                }
            }
            else if (File.Exists(currentPresentationSelected))
            {
                Common.OpenWithSystem(currentPresentationSelected);
            }
        }

        #endregion

        #region nextSlideToolStripButton_Click(object sender, EventArgs e)
        private void nextSlideToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                // GetNextControl moves in tab order among the strip's children; when there is no
                // further control it returns null and nothing is selected.
                SlideThumbnail tempSlideControl = (SlideThumbnail)slidesFlowLayoutPanel.GetNextControl(selectedSlideControl, true);
                if (tempSlideControl != null) tempSlideControl.RaiseClickEvent();
            }
            catch (Exception e1)
            {
                exceptionLog.WriteLog(commonFields.LogFilePath, "Select next slide. Error Message :" + e1.ToString() + "----\r\n");
                Console.WriteLine(e1.ToString());
            }
        }
        #endregion

        #region previousToolStripButton_Click(object sender, EventArgs e)
        private void previousToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Same as the next-slide button, moving backward in tab order.
                SlideThumbnail tempSlideControl = (SlideThumbnail)slidesFlowLayoutPanel.GetNextControl(selectedSlideControl, false);
                if (tempSlideControl != null) tempSlideControl.RaiseClickEvent();
            }
            catch (Exception e1)
            {
                exceptionLog.WriteLog(commonFields.LogFilePath, "Select previous slide. Error Message :" + e1.ToString() + "----\r\n");
                Console.WriteLine(e1.ToString());
            }
        }
        #endregion

        #region ChangeSelectedThumbnail(bool forSlide, bool next)
        /// <summary>
        /// method to change the slide or slidePanel selected
        /// </summary>
        /// <param name="forSlide">true if the selection has to be done on the slides</param>
        /// <param name="next">true if the next slide has to be selected false if the previous has to be selected </param>
        private void ChangeSelectedThumbnail(bool forSlide, bool next)
        {
            exceptionLog.WriteLog(commonFields.LogFilePath, "Start changing slideThumbnails in ChangeSelectedThumbnail method in Main class. \r\n");

            // Slide navigation works only while the slide strip has focus; presentation navigation
            // works whatever has focus.
            if (slidesFlowLayoutPanel.Focused && forSlide)
            {
                SlideThumbnail tempSlideControl;
                if (next)
                {
                    tempSlideControl = (SlideThumbnail)slidesFlowLayoutPanel.GetNextControl(selectedSlideControl, true);
                }
                else
                {
                    tempSlideControl = (SlideThumbnail)slidesFlowLayoutPanel.GetNextControl(selectedSlideControl, false);
                }

                if (tempSlideControl != null) tempSlideControl.RaiseClickEvent();
            }
            else if (!forSlide)
            {
                PresentationThumbnail tempPresentationControl;
                if (next)
                {
                    // Moving to another presentation goes through its click event, which offers to
                    // save and then loads that presentation's slides.
                    tempPresentationControl = (PresentationThumbnail)presentationsFlowLayoutPanel.GetNextControl(selectedPresentationControl, true);
                }
                else
                {
                    tempPresentationControl = (PresentationThumbnail)presentationsFlowLayoutPanel.GetNextControl(selectedPresentationControl, false);
                }
                if (tempPresentationControl != null) tempPresentationControl.RaiseClickEvent();
            }
        }
        #endregion

        #region slidesFlowLayoutPanel_MouseEnter(object sender, EventArgs e)
        /// <summary>
        /// To Set the focus on the flowLayoutPanel to navigate in the series of the thumbnails.
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">Event Argument</param>
        private void slidesFlowLayoutPanel_MouseEnter(object sender, EventArgs e)
        {
            // Hovering over a strip gives it focus only while this form is active, so other
            // windows keep their focus.
            if (mainFormIsActive) slidesFlowLayoutPanel.Focus();
        }
        #endregion

        #region presentationsFlowLayoutPanel_MouseEnter(object sender, EventArgs e)
        /// <summary>
        /// To Set the focus on the presentation flowLayoutPanel to navigate in the series of the thumbnails.
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">Event Argument</param>
        private void presentationsFlowLayoutPanel_MouseEnter(object sender, EventArgs e)
        {
            if (mainFormIsActive) presentationsFlowLayoutPanel.Focus();
        }
        private void slideSplitContainer_Panel1_MouseEnter(object sender, EventArgs e)
        {
            if (mainFormIsActive) slideSplitContainer.Panel1.Focus();
        }
        #endregion

        #region deleteToolStripButton_Click(object sender, EventArgs e)
        /// <summary>
        /// To Delete Presentation
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">Event Argument</param>
        private void deleteToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Save is turned off after deletion, which clears the pending-edit indication.
                if (MessageBox.Show("Are you sure you want to delete the presentation ?", "Delete confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    DeleteSelectedPresentation();
                    saveToolStripMenuItem.Enabled = false;
                    saveToolStripButton.Enabled = false;
                }

            }
            catch (Exception ex)
            {
                exceptionLog.WriteLog(commonFields.LogFilePath, "Cannot delete presentation in Main class.Error Message : " + ex.ToString() + "\r\n");
                MessageBox.Show(ex.ToString());
            }
        }
        #endregion

        #region DeleteSelectedPresentation()
        /// <summary>
        /// <para>Deletes the presentation, Updates the Projects solution file,Removes the Thumbnail from the LayoutPanel.</para>
        /// <para>Accepts: Nothing</para>
        /// <para>Returns: Nothing</para>
        /// </summary>

        private void DeleteSelectedPresentation()
        {
            try
            {
                // Nothing happens until a presentation has been selected.
                if (selectedPresentationControl != null)
                {
                    // The folder is found by cutting the file name off the selected index.html
                    // path, so C:\P\Deck\index.html gives C:\P\Deck.
                    string selectedPresentationPath = currentPresentationSelected.Substring(0, currentPresentationSelected.LastIndexOf("\\"));
                    // A project file named after the folder, such as C:\P\Deck\Deck.agn, triggers
                    // a second confirmation, because the whole folder is removed below.
                    if (File.Exists(selectedPresentationPath + "\\" + Path.GetFileName(selectedPresentationPath) + ".agn"))
                    {
                        if (MessageBox.Show("An authorPOINT Project exists at the location you specified.\r\nDo you wish to delete it?", "Delete Presentation !", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        {
                            return;
                        }
                    }
                    // The presentation to select afterwards is looked for backward in tab order
                    // first, then forward; it is null when this was the only one.
                    PresentationThumbnail nextPresentationControl = (PresentationThumbnail)presentationsFlowLayoutPanel.GetNextControl(selectedPresentationControl, false);
                    if (nextPresentationControl == null)
                    {
                        nextPresentationControl = (PresentationThumbnail)presentationsFlowLayoutPanel.GetNextControl(selectedPresentationControl, true);
                    }
                    // The thumbnail bitmap is released before the control is removed and before
                    // the folder it was loaded from is deleted.
                    selectedPresentationControl.slideImagePanel.Image.Dispose();
                    selectedPresentationControl.slideImagePanel.Image = null;
                    selectedSlide.LoadFirstTime = false;
                    // Requests a reload so the neighbour click below is not ignored, and the
                    // viewer is loaded on the next slide click.
                    raisePresentationClick = true;
                    
                    // When called from another thread, the removal goes through Invoke. On the UI
                    // thread the control is looked up by its Name, which FillPresentationsList set
                    // to the folder path.
                    if (presentationsFlowLayoutPanel.InvokeRequired)
                    {
                        RemovePresentationObject = new RemovePresentation(RemovePresentationMethod);
                        this.Invoke(RemovePresentationObject,new object[] {selectedPresentationControl}) ;
                    }
                    else
                    {
                        presentationsFlowLayoutPanel.Controls[selectedPresentationPath].Dispose();
                    }
                    

                    exceptionLog.WriteLog(commonFields.LogFilePath, "Deleted selected Presentation thumbnail in Main class.----\r\n");
                    exceptionLog.WriteLog(commonFields.LogFilePath, "Start deleting slide thumbnails in Main class.----\r\n");
                    // Slide bitmaps are released too, since their images sit in the folder that is
                    // about to be deleted.
                    for (int i = 0; i < slidesFlowLayoutPanel.Controls.Count; i++)
                    {
                        SlideThumbnail tempSlide = (SlideThumbnail)slidesFlowLayoutPanel.Controls[i];
                        if (tempSlide != null && tempSlide.slideImagePanel.Image != null)
                        {
                            tempSlide.slideImagePanel.Image.Dispose();
                            tempSlide.slideImagePanel.Image = null;
                        }
                    }
                    exceptionLog.WriteLog(commonFields.LogFilePath, "Slide thumbnails deleted successfully in Main class.----\r\n");
                    // Clearing the strip and selecting the neighbour go together; when no
                    // neighbour is left, the viewer and settings panel are emptied instead.
                    if (slidesFlowLayoutPanel.InvokeRequired)
                    {
                        ClearSlidesObject = new ClearSlides(ClearSlidesMethod);
                        this.Invoke(ClearSlidesObject);
                    }
                    else
                    {
                        slidesFlowLayoutPanel.Controls.Clear();
                        if (nextPresentationControl != null)
                        {
                            nextPresentationControl.RaiseClickEvent();
                        }
                        else
                        {
                            selectedSlide.ClearSlide();
                            presentationSettingsObject.ClearSettings();
                        }
                    }

                    try
                    {
                        // A failed folder deletion is logged under a code and the delete carries
                        // on, so the entry is still removed from the solution file even if files
                        // remain on disk.
                        Directory.Delete(selectedPresentationPath, true);
                    }
                    catch (Exception ex)
                    {
                        exceptionLog.Description = ex.ToString();
                        exceptionLog.WriteLog(commonFields.LogFilePath, "aPMA_1281");                         
                    }
                    exceptionLog.WriteLog(commonFields.LogFilePath, "Deleted presentation directory.----\r\n");
                    RemoveProjectFromSolutionFile(selectedPresentationPath);

                    // Once the last presentation is gone, View, Upload and Delete are disabled.
                    if (presentationsFlowLayoutPanel.Controls.Count < 1)
                    {
                        if (presentationsFlowLayoutPanel.InvokeRequired)
                        {
                            SetMenusItemsObject = new SetMenusItems(SetMenus);
                            this.Invoke(SetMenusItemsObject, new object[] { false });
                        }
                        else
                        {
                            SetMenus(false);
                        }
                    }


                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #region RemoveProjectFromSolutionFile()
        /// <summary>
        /// <para>Removes project from the solution file for object which is deleted</para>
        /// <para>Accepts: string selectedPresentationPath</para>
        /// <para>Returns: Nothing</para>
        /// </summary>
        private void RemoveProjectFromSolutionFile(string selectedPresentationPath)
        {
            try
            {
                if (File.Exists(commonFields.ProjectsSolutionPath))
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.Load(commonFields.ProjectsSolutionPath);
                    XmlNode root = xmlDoc.SelectSingleNode("solution");
                    XmlNode project = null;
                    foreach (XmlNode projectNode in xmlDoc.SelectNodes("solution/project"))
                    {
                        // The location attribute must match the folder path exactly, case
                        // included. Only the first match is removed, and the file is saved only
                        // when a match was found.
                        if (projectNode.Attributes["location"] != null && projectNode.Attributes["location"].Value == selectedPresentationPath)
                        {
                            project = projectNode;
                            break;
                        }
                    }
                    if (project != null)
                    {
                        root.RemoveChild(project);
                        xmlDoc.Save(commonFields.ProjectsSolutionPath);
                    }
                    exceptionLog.WriteLog(commonFields.LogFilePath, "Updated solution file.----\r\n");
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #region StartSaveThread()
        /// <summary>
        /// <para>Saves the changes of all edited presentations, reconverts them if the quality settings changed</para>
        /// <para>Accepts: Nothing</para>
        /// <para>Returns: Nothing</para>
        /// </summary>
        private void StartSaveThread()
        {
            try
            {
                // Runs on the worker thread. Progress starts at 1 and rises by one per step, so a
                // save with many steps passes 100 and the handler clamps the bar at 100.
                progressValue = 1;
                saveChangesBackgroundWorker.ReportProgress(progressValue++);
                exceptionLog.WriteLog(commonFields.LogFilePath, "Start saving changes made-----\r\n");
                // Every thumbnail in the list is checked, not just the selected one; only
                // presentations whose information is marked edited are written.
                foreach (Control presentationControl in presentationsFlowLayoutPanel.Controls)
                {
                    saveChangesBackgroundWorker.ReportProgress(progressValue++);
                    PresentationThumbnail presentationThumbnail = (PresentationThumbnail)presentationControl;
                    Common.PresenationsInfo presentationInfo = presentationThumbnail.GetPresentationInfo;
                    string conversionPath = "";
                    bool converted = true;
                    if (!presentationInfo.edited)
                    {
                        continue;
                    }
                    saveChangesBackgroundWorker.ReportProgress(progressValue++);

                    // Only changes to image quality, audio quality or narration use need the
                    // source PowerPoint file converted again; text, profile and template edits
                    // only rewrite files.
                    if (presentationInfo.imageQualityEdited || presentationInfo.audioQualityEdited || presentationInfo.narrationsEdited)
                    {
                        // Conversion writes into a subfolder named after the presentation folder,
                        // so C:\P\Deck converts into C:\P\Deck\Deck.
                        conversionPath = presentationInfo.presentationPath + "\\" + Path.GetFileName(presentationInfo.presentationPath);
                        PowerPointToFlash ppt2flash = new PowerPointToFlash();
                        // The source is the copy kept in the presentation's PowerPoint folder,
                        // under the file name stored in the data XML.
                        string powerPointFile = presentationInfo.presentationPath + "\\PowerPoint\\" + presentationInfo.presentationPPTFile;
                        ppt2flash.SlideFlashCreatedEvent += new PowerPointToFlash.SlideFlashCreated(ppt2flash_SlideFlashCreatedEvent);
                        ppt2flash.SlideProcessedEvent += new PowerPointToFlash.SlideProcessed(ppt2flash_SlideProcessedEvent);
                        // Stored image quality is a number scaled by ten, so "8" becomes 80.
                        // Non-numeric text throws and ends the whole save.
                        ppt2flash.SetImageQuality = Convert.ToInt32(presentationInfo.presentationImageQuality) * 10;

                        PowerPointToFlash.AudioQualitySettings audioQuality;
                        // The stored text is matched case-insensitively; "low" and any value not
                        // listed map to Low.
                        switch (presentationInfo.presentationAudioQuality.ToLower())
                        {
                            case "very low":
                                audioQuality = PowerPointToFlash.AudioQualitySettings.VeryLow;
                                break;
                            case "medium":
                                audioQuality = PowerPointToFlash.AudioQualitySettings.Medium;
                                break;
                            case "high":
                                audioQuality = PowerPointToFlash.AudioQualitySettings.High;
                                break;
                            case "exclude":
                                audioQuality = PowerPointToFlash.AudioQualitySettings.Exclude;
                                break;
                            default:
                                audioQuality = PowerPointToFlash.AudioQualitySettings.Low;
                                break;
                        }
                        // Apart from the paths, narrations and audio quality, the conversion
                        // arguments are fixed here. A false result skips this presentation
                        // entirely and leaves its XML unchanged.
                        converted = ppt2flash.ConvertPowerPointToFlash(powerPointFile, conversionPath, PowerPointToFlash.SlideNavigationSettings.OnClick, false, 0, 0, presentationInfo.useNarrations, 12, audioQuality, true, false);
                    }

                    if (!converted)
                    {
                        continue;
                    }
                    saveChangesBackgroundWorker.ReportProgress(progressValue++);

                    // conversionPath is still empty when no reconversion was needed, so no files
                    // are copied.
                    if (conversionPath != "")
                    {
                        saveChangesBackgroundWorker.ReportProgress(progressValue++);
                        DirectoryInfo conversionFolder = new DirectoryInfo(conversionPath);
                        foreach (FileInfo convertedFile in conversionFolder.GetFiles())
                        {
                            if (convertedFile.Name.ToLower().EndsWith(".swf"))
                            {
                                saveChangesBackgroundWorker.ReportProgress(progressValue++);
                                // Only .swf files whose names start with "slide" replace the slide
                                // files, under the lower-case names the data XML gives them. The
                                // data XML and conversion logs go to the presentation root, so the
                                // output XML read further down is the newly converted one.
                                if (convertedFile.Name.ToLower().StartsWith("slide")) File.Copy(convertedFile.FullName, presentationInfo.presentationPath + "\\Slides\\" + convertedFile.Name.ToLower(), true);
                            }
                            else if (convertedFile.Name.Equals("authorpresentation.xml", StringComparison.CurrentCultureIgnoreCase) || convertedFile.Name.Equals("conversionlog.txt", StringComparison.CurrentCultureIgnoreCase) || convertedFile.Name.Equals("conversionreport.txt", StringComparison.CurrentCultureIgnoreCase))
                            {
                                File.Copy(convertedFile.FullName, presentationInfo.presentationPath + "\\" + convertedFile.Name, true);
                            }
                        }
                        try
                        {
                            // The temporary conversion folder is removed; if that fails, it stays
                            // on disk and the save carries on.
                            Directory.Delete(conversionPath, true);
                        }
                        catch
                        {
                        }
                    }

                    XmlDocument presentationXml = new XmlDocument();
                    presentationXml.Load(presentationInfo.presentationPath + "\\Data\\authorPresentation.xml");

                    // Returns the named child of presentation/properties and creates an empty one
                    // when it is missing, so every property below can be written even into data
                    // files that lack it.
                    Func<string, XmlNode> getPropertyNode = delegate(string propertyName)
                    {
                        XmlNode node = presentationXml.SelectSingleNode("presentation/properties/" + propertyName);
                        if (node == null)
                        {
                            presentationXml.SelectSingleNode("presentation/properties").AppendChild(presentationXml.CreateElement(propertyName));
                            node = presentationXml.SelectSingleNode("presentation/properties/" + propertyName);
                        }
                        return node;
                    };

                    saveChangesBackgroundWorker.ReportProgress(progressValue++);
                    XmlNode propertyNode = getPropertyNode("presentationTitle");
                    // A null field leaves the stored text as it was, while an empty string clears
                    // it.
                    if (presentationInfo.presentationTitle != null) propertyNode.InnerText = presentationInfo.presentationTitle;

                    saveChangesBackgroundWorker.ReportProgress(progressValue++);
                    propertyNode = getPropertyNode("presentationDescription");
                    if (presentationInfo.presentationDescription != null) propertyNode.InnerText = presentationInfo.presentationDescription;

                    saveChangesBackgroundWorker.ReportProgress(progressValue++);
                    propertyNode = getPropertyNode("presentationKeywords");
                    if (presentationInfo.presentationKeywords != null) propertyNode.InnerText = presentationInfo.presentationKeywords;

                    saveChangesBackgroundWorker.ReportProgress(progressValue++);
                    // Template files are read from Common\Templates under the install folder.
                    string templatesPath = commonFields.ProductInstallPath + "\\Common\\Templates\\";
                    propertyNode = getPropertyNode("templatecolor");
                    if (presentationInfo.presentationTemplateColor != null)
                    {
                        propertyNode.InnerText = presentationInfo.presentationTemplateColor;
                        saveChangesBackgroundWorker.ReportProgress(progressValue++);
                        string colorFile;
                        string indexFile;
                        // A colour with its own XML uses that file, and "silver" (any case) also
                        // gets silver.swf while other colours get index.swf. An unknown colour
                        // falls back to blue.xml with index.swf.
                        if (File.Exists(templatesPath + presentationInfo.presentationTemplateColor + ".xml"))
                        {
                            colorFile = templatesPath + presentationInfo.presentationTemplateColor + ".xml";
                            if (presentationInfo.presentationTemplateColor.Equals("silver", StringComparison.CurrentCultureIgnoreCase)) indexFile = templatesPath + "silver.swf";
                            else indexFile = templatesPath + "index.swf";
                        }
                        else
                        {
                            colorFile = templatesPath + "blue.xml";
                            indexFile = templatesPath + "index.swf";
                        }
                        string targetFile = presentationInfo.presentationPath + "\\Data\\color.xml";
                        File.Copy(colorFile, targetFile, true);
                        // The copy's attributes are reset to Normal so a read-only template copy
                        // does not make the next overwriting File.Copy fail.
                        File.SetAttributes(targetFile, FileAttributes.Normal);
                        targetFile = presentationInfo.presentationPath + "\\index.swf";
                        File.Copy(indexFile, targetFile, true);
                        File.SetAttributes(targetFile, FileAttributes.Normal);
                    }

                    propertyNode = getPropertyNode("layout");
                    if (presentationInfo.presentationTemplateStyle != null)
                    {
                        propertyNode.InnerText = presentationInfo.presentationTemplateStyle;
                        saveChangesBackgroundWorker.ReportProgress(progressValue++);
                        string layoutFile;
                        if (File.Exists(templatesPath + presentationInfo.presentationTemplateStyle + ".xml"))
                        {
                            layoutFile = templatesPath + presentationInfo.presentationTemplateStyle + ".xml";
                        }
                        else
                        {
                            // A layout name with no matching XML falls back to the "E-Learning
                            // Standard" layout.
                            layoutFile = templatesPath + "E-Learning Standard.xml";
                        }
                        string targetFile = presentationInfo.presentationPath + "\\Data\\layout.xml";
                        File.Copy(layoutFile, targetFile, true);
                        File.SetAttributes(targetFile, FileAttributes.Normal);
                    }

                    saveChangesBackgroundWorker.ReportProgress(progressValue++);
                    propertyNode = getPropertyNode("audioQuality");
                    if (presentationInfo.presentationAudioQuality != null) propertyNode.InnerText = presentationInfo.presentationAudioQuality;

                    saveChangesBackgroundWorker.ReportProgress(progressValue++);
                    propertyNode = getPropertyNode("imageQuality");
                    if (presentationInfo.presentationImageQuality != null) propertyNode.InnerText = presentationInfo.presentationImageQuality;

                    saveChangesBackgroundWorker.ReportProgress(progressValue++);
                    propertyNode = getPropertyNode("showslidenotesinoutput");
                    // Booleans are written with bool.ToString as "True" or "False", which
                    // FillSlideInfo reads back with Convert.ToBoolean.
                    propertyNode.InnerText = presentationInfo.showSpeakerNotes.ToString();

                    saveChangesBackgroundWorker.ReportProgress(progressValue++);
                    propertyNode = getPropertyNode("useNarrations");
                    propertyNode.InnerText = presentationInfo.useNarrations.ToString();

                    saveChangesBackgroundWorker.ReportProgress(progressValue++);
                    // Presenter fields are written only when a profile is set; otherwise the
                    // stored presenter values are left alone.
                    if (presentationInfo.presenterProfileUsed != null)
                    {
                        saveChangesBackgroundWorker.ReportProgress(progressValue++);
                        propertyNode = getPropertyNode("profile");
                        propertyNode.InnerText = presentationInfo.presenterProfileUsed;

                        Common.PresenterProfile presenterProfile = presentationInfo.presenterProfile;
                        propertyNode = getPropertyNode("presenterTitle");
                        propertyNode.InnerText = presenterProfile.presenterTitle;

                        saveChangesBackgroundWorker.ReportProgress(progressValue++);
                        propertyNode = getPropertyNode("presenterName");
                        propertyNode.InnerText = presenterProfile.presenterName;

                        saveChangesBackgroundWorker.ReportProgress(progressValue++);
                        propertyNode = getPropertyNode("presenterCompany");
                        propertyNode.InnerText = presenterProfile.presenterOrganization;

                        saveChangesBackgroundWorker.ReportProgress(progressValue++);
                        propertyNode = getPropertyNode("presenterEmail");
                        propertyNode.InnerText = presenterProfile.presenterEMail;

                        saveChangesBackgroundWorker.ReportProgress(progressValue++);
                        // A photo path replaces the previous photo. The old file named by the node
                        // is deleted (failures are ignored), the node gets "Images\" plus the new
                        // file name, and the file is copied in if it exists at the given path.
                        if (presenterProfile.presenterImage != null)
                        {
                            propertyNode = getPropertyNode("presenterPhoto");
                            if (File.Exists(presentationInfo.presentationPath + "\\Images\\" + propertyNode.InnerText))
                            {
                                try
                                {
                                    File.Delete(presentationInfo.presentationPath + "\\Images\\" + propertyNode.InnerText);
                                }
                                catch
                                {
                                }
                            }
                            // Only the file name is kept, so D:\Pics\me.jpg gives me.jpg.
                            string photoFileName = Path.GetFileName(presenterProfile.presenterImage);
                            propertyNode.InnerText = "Images\\" + photoFileName;
                            if (File.Exists(presenterProfile.presenterImage))
                            {
                                File.Copy(presenterProfile.presenterImage, presentationInfo.presentationPath + "\\Images\\" + photoFileName, true);
                            }
                            propertyNode = getPropertyNode("presenterPhotoHeight");
                            propertyNode.InnerText = presenterProfile.presenterImageHeight.ToString();
                            propertyNode = getPropertyNode("presenterPhotoWidth");
                            propertyNode.InnerText = presenterProfile.presenterImageWidth.ToString();
                        }
                        else
                        {
                            // With no photo, the stored reference is cleared without creating the
                            // node.
                            propertyNode = presentationXml.SelectSingleNode("presentation/properties/presenterPhoto");
                            if (propertyNode != null) propertyNode.InnerText = "";
                        }

                        saveChangesBackgroundWorker.ReportProgress(progressValue++);
                        // The logo goes through the same steps as the photo, under the
                        // presentationLogo nodes.
                        if (presenterProfile.presenterLogo != null)
                        {
                            propertyNode = getPropertyNode("presentationLogo");
                            if (File.Exists(presentationInfo.presentationPath + "\\Images\\" + propertyNode.InnerText))
                            {
                                try
                                {
                                    File.Delete(presentationInfo.presentationPath + "\\Images\\" + propertyNode.InnerText);
                                }
                                catch
                                {
                                }
                            }
                            string logoFileName = Path.GetFileName(presenterProfile.presenterLogo);
                            propertyNode.InnerText = "Images\\" + logoFileName;
                            if (File.Exists(presenterProfile.presenterLogo))
                            {
                                File.Copy(presenterProfile.presenterLogo, presentationInfo.presentationPath + "\\Images\\" + logoFileName, true);
                            }
                            propertyNode = getPropertyNode("presentationLogoHeight");
                            propertyNode.InnerText = presenterProfile.presenterLogoHeight.ToString();
                            propertyNode = getPropertyNode("presentationLogoWidth");
                            propertyNode.InnerText = presenterProfile.presenterLogoWidth.ToString();
                        }
                        else
                        {
                            propertyNode = presentationXml.SelectSingleNode("presentation/properties/presentationLogo");
                            if (propertyNode != null) propertyNode.InnerText = "";
                        }
                    }

                    saveChangesBackgroundWorker.ReportProgress(progressValue++);
                    XmlDocument outputXml = new XmlDocument();
                    // The output XML at the folder root is read after any reconversion has
                    // replaced it. Its navigation and audio values are copied into the data XML so
                    // the two files agree.
                    outputXml.Load(presentationInfo.presentationPath + "\\authorPresentation.xml");

                    XmlNode outputNode = outputXml.SelectSingleNode("presentation/properties/navigationonclick");
                    propertyNode = getPropertyNode("navigationonclick");
                    if (outputNode != null) propertyNode.InnerText = outputNode.InnerText.Trim();

                    outputNode = outputXml.SelectSingleNode("presentation/properties/audio");
                    propertyNode = getPropertyNode("audio");
                    if (outputNode != null) propertyNode.InnerText = outputNode.InnerText.Trim();

                    // Titles and notes are written only for slides marked edited; slideObjects
                    // holds the thumbnails that SetThumbnails built for this presentation.
                    for (int slideIndex = 1; slideIndex <= presentationInfo.slideObjects.Length; slideIndex++)
                    {
                        SlideThumbnail slideThumbnail = (SlideThumbnail)presentationInfo.slideObjects[slideIndex - 1];
                        Common.SlideInfo slideInfo = slideThumbnail.GetSlideInfoObject;
                        if (!slideInfo.edited)
                        {
                            continue;
                        }
                        saveChangesBackgroundWorker.ReportProgress(progressValue++);

                        // The data XML identifies slides by id and the output XML by index, both
                        // with the same slide number, so slide 3 matches slide[@id='3'] and
                        // slide[@index='3']. A slide missing from either file is skipped there.
                        XmlNode[] slideNodes = new XmlNode[] {
                            presentationXml.SelectSingleNode("presentation/slides/slide[@id='" + slideInfo.slideNumber + "']"),
                            outputXml.SelectSingleNode("presentation/slides/slide[@index='" + slideInfo.slideNumber + "']") };
                        foreach (XmlNode slideNode in slideNodes)
                        {
                            if (slideNode == null) continue;
                            // Existing title and notes elements are updated; missing ones are not
                            // created.
                            if (slideNode.SelectSingleNode("title") != null) slideNode.SelectSingleNode("title").InnerText = slideInfo.slideTitle.Trim();
                            if (slideNode.SelectSingleNode("notes") != null) slideNode.SelectSingleNode("notes").InnerText = slideInfo.slideNotes.Trim();
                        }
                        slideInfo.edited = false;
                    }

                    saveChangesBackgroundWorker.ReportProgress(progressValue++);
                    // Both files are saved only at the end of a presentation. An exception earlier
                    // leaves its XML unchanged apart from files already copied, and the remaining
                    // presentations are not processed.
                    presentationXml.Save(presentationInfo.presentationPath + "\\Data\\authorPresentation.xml");
                    outputXml.Save(presentationInfo.presentationPath + "\\authorPresentation.xml");
                    // Saved: the next save writes (and reconverts) only what is edited after this one.
                    presentationInfo.edited = presentationInfo.imageQualityEdited = presentationInfo.audioQualityEdited = presentationInfo.narrationsEdited = false;
                    exceptionLog.WriteLog(commonFields.LogFilePath, "Saved changes made to the xml files-----\r\n");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void ppt2flash_SlideProcessedEvent(double currentslide, double totalslides)
        {
            // Each converted slide adds one step, so the bar keeps moving during a long
            // conversion.
            saveChangesBackgroundWorker.ReportProgress(progressValue++);
        }

        private void ppt2flash_SlideFlashCreatedEvent(double currentslide, double totalslides)
        {
            saveChangesBackgroundWorker.ReportProgress(progressValue++);
        }
        #endregion

        #region SaveDetails()
        /// <summary>
        /// <para>Saves the changes made to the selected presentation.</para>
        /// <para>Accepts: Nothing</para>
        /// <para>Returns: Nothing</para>
        /// </summary>
        private void SaveDetails()
        {
            try
            {
                // One save at a time: while the worker is running, a second request only shows an
                // error.
                if (!saveChangesBackgroundWorker.IsBusy)
                {
                    // Menus stay disabled during the save. FillSlideInfo enables them again when
                    // the completion refresh reloads the saved presentation, if it is still
                    // selected.
                    DisableMenuItemsOnSave();
                    statusProgressBarObject.Visible = true;
                    // Lets the completion refresh reload the same presentation despite the rule
                    // that ignores repeated clicks.
                    raisePresentationClick = true;
                    // Only the selected presentation's folder is recorded, although
                    // StartSaveThread writes every edited presentation.
                    presentationBeingSaved = selectedPresentation.presentationPath;
                    saveChangesBackgroundWorker.WorkerSupportsCancellation = true;
                    saveChangesBackgroundWorker.RunWorkerAsync();
                }
                else
                {
                    MessageBox.Show("Changes are already being saved. \n\r You can save the current changes once the earlier changes made are saved successfully.", "Save Changes failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (System.Threading.ThreadAbortException thEx)
            {
                exceptionLog.WriteLog(commonFields.LogFilePath, "Save changes failed with the Error Message.----" + thEx.ToString() + " \r\n");
                MessageBox.Show("Changes made to the presentations were not saved. \n\r Please check the log file for the error in the settings folder.", "Save Changes failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Makes the next completion leave presentationBeingSaved as it is.
                isSavingChanges = true;
            }
            catch (Exception ex)
            {
                exceptionLog.WriteLog(commonFields.LogFilePath, "Save changes failed with the Error Message.----" + ex.ToString() + " \r\n");
                MessageBox.Show("Changes made to the presentations were not saved. \n\r Please check the log file for the error in the settings folder.", "Save Changes failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                isSavingChanges = true;
            }
        }
        #endregion

        #region saveToolStripButton_Click(object sender, EventArgs e)
        private void saveToolStripButton_Click(object sender, EventArgs e)
        {
            presentationsFlowLayoutPanel.Focus();
            SaveDetails();
        }

        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            presentationsFlowLayoutPanel.Focus();
            SaveDetails();
        }
        #endregion

        #region aboutToolStripMenuItem_Click(object sender, EventArgs e)
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AboutaPLite aboutWindow = new AboutaPLite();
            aboutWindow.ShowDialog();
        }
        #endregion

        #region DisableMenuItemsOnSave()
        /// <summary>
        /// <para>Disables all the menu items on save </para>
        /// <para>Accepts: nothing</para>
        /// <para>Returns: Nothing</para>
        /// </summary>
        private void DisableMenuItemsOnSave()
        {
            try
            {
                saveToolStripMenuItem.Enabled = false;
                saveToolStripButton.Enabled = false;
                deleteToolStripButton.Enabled = false;
                deleteToolStripMenuItem.Enabled = false;
                uploadToaSToolStripButton.Enabled = false;
                uploadToaSToolStripMenuItem.Enabled = false;
                viewToolStripButton.Enabled = false;
                viewToolStripMenuItem.Enabled = false;
            }
            catch
            {
            }
        }
        #endregion

        #region ClearSlidesMethod()
        /// <summary>
        /// <para>Clears the slides in the selected presentation</para>
        /// <para>Accepts: Nothing</para>
        /// <para>Returns: Nothing</para>
        /// </summary>
        private void ClearSlidesMethod()
        {
            try
            {
                slidesFlowLayoutPanel.Controls.Clear();
                slidesFlowLayoutPanel.Controls.Clear();
                // Here only the backward neighbour is tried; when there is none, the viewer and
                // settings panel are cleared.
                PresentationThumbnail nextPresentationControl = (PresentationThumbnail)presentationsFlowLayoutPanel.GetNextControl(selectedPresentationControl, false);
                if (nextPresentationControl != null)
                {
                    nextPresentationControl.RaiseClickEvent();
                }
                else
                {
                    selectedSlide.ClearSlide();
                    presentationSettingsObject.ClearSettings();
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #region RemovePresentationMethod(PresentationThumbnail presentationObjectToRemove)
        /// <summary>
        /// <para>Removes the Presentation Thumbnail for the selected object</para>
        /// <para>Accepts: Presentation Thumbnail object</para>
        /// <para>Returns: Nothing</para>
        /// </summary>
        /// <param name="presentationObjectToRemove"></param>
        private void RemovePresentationMethod(PresentationThumbnail presentationObjectToRemove)
        {
            try
            {
                // The thumbnail is taken out of the panel first and then disposed.
                presentationsFlowLayoutPanel.Controls.Remove(presentationObjectToRemove);
                presentationObjectToRemove.Dispose();
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #region importWindow_DeletePresentationOnOverwrightEvent(string presentationPath)
        private void importWindow_DeletePresentationOnOverwrightEvent(string presentationPath)
        {
            // Raised on the conversion thread: the list is changed on this form's thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new Import.DeletePresentationOnOverwright(importWindow_DeletePresentationOnOverwrightEvent), presentationPath);
                return;
            }
            try
            {
                // Thumbnails are found by Name, which is the folder path; a path that is not in
                // the list does nothing.
                PresentationThumbnail newPresentationObject = (PresentationThumbnail)presentationsFlowLayoutPanel.Controls[presentationPath];
                if (newPresentationObject == null)
                {
                    return;
                }
                // If the overwritten presentation is the selected one, the full delete runs,
                // including folder deletion and solution cleanup, so the call below finds no entry
                // and leaves the file unchanged. Otherwise only the thumbnail is removed and its
                // solution entry dropped.
                if (newPresentationObject == selectedPresentationControl && currentPresentationSelected.Trim().Length > 0)
                {
                    DeleteSelectedPresentation();
                }
                else
                {
                    newPresentationObject.slideImagePanel.Image.Dispose();
                    newPresentationObject.slideImagePanel.Image = null;

                    RemovePresentationObject = new RemovePresentation(RemovePresentationMethod);
                    // Invoke runs the removal on the UI thread, whichever thread raised the event.
                    this.Invoke(RemovePresentationObject, new object[] {newPresentationObject});
                }


                RemoveProjectFromSolutionFile(presentationPath);
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #region importWindow_ImportWindowMinimizedEvent()
        private void importWindow_ImportWindowMinimizedEvent()
        {
            // The status button and its Cancel item are built once and reused on later minimizes.
            if (importWindowToolStripButton == null)
            {
                importWindowToolStripButton = new ToolStripSplitButton("Adding presentations");
                importWindowToolStripButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

                importCancelToolStripMenu = new ToolStripMenuItem("Cancel");
                importCancelToolStripMenu.Click += new EventHandler(importCancelToolStripMenu_Click);
                importWindowToolStripButton.DropDownItems.Add(importCancelToolStripMenu);
                importWindowToolStripButton.Click += new EventHandler(importWindowToolStripButton_Click);
            }

            // Index 4 puts the button just before the cancel button, the fifth item the designer
            // adds to the status strip.
            statusStrip.Items.Insert(4, importWindowToolStripButton);

        }

        private void importWindowToolStripButton_Click(object sender, EventArgs e)
        {
            // Restoring the Import window takes the button off the status strip and hides the
            // shared progress bar.
            statusStrip.Items.Remove(importWindowToolStripButton);
            progressBar.Visible = false;
            importWindow.Show();
            importWindow.WindowState = FormWindowState.Normal;
        }

        private void importCancelToolStripMenu_Click(object sender, EventArgs e)
        {
            try
            {
                // Failures while cancelling are ignored.
                importWindow.CancelProcess();
            }
            catch
            {
            }
        }
        #endregion

        #region AddConvertedPresentations()
        /// <summary>
        /// <para>Adds Converted Presentations</para>
        /// <para>Accepts: ArrayList containing list od Presentations</para>
        /// <para>Returns: Nothing</para>
        /// </summary>
        public void AddConvertedPresentations(ArrayList listOfPresentations)
        {
            // Imported project nodes belong to another document, so each one is imported into a
            // new document under a "root" element, and the same parsing used for the solution file
            // then runs on them.
            XmlDocument newPresentationsxmlDoc = new XmlDocument();
            XmlElement newPresentationsParentNode = newPresentationsxmlDoc.CreateElement("root");
            exceptionLog.WriteLog(commonFields.LogFilePath, "Start adding converted presentations to the list in Main class. \r\n");
            try
            {
                foreach (Object presentationNode in listOfPresentations)
                {
                    XmlNode newNode = newPresentationsxmlDoc.ImportNode((XmlNode)presentationNode, true);
                    newPresentationsParentNode.AppendChild(newNode);
                }
                newPresentationsxmlDoc.AppendChild(newPresentationsParentNode);
                XmlNodeList newprojectsNodes = newPresentationsParentNode.SelectNodes("project");

                // false keeps the current list and adds the new thumbnails at the top.
                AddPresentationsToTheList(newprojectsNodes, false);

            }
            catch (Exception ex)
            {
                exceptionLog.WriteLog(commonFields.LogFilePath, "Failed adding converted presentations to the list in Main class. \r\n");
                // Failures are logged and written to the console only; the import itself is not
                // undone.
                Console.WriteLine(ex.ToString());
            }
        }
        #endregion

        #region importWindow_PresentationImportedEvent(ArrayList listOfPresentations)
        private void importWindow_PresentationImportedEvent(ArrayList listOfPresentations)
        {
            // Whatever was imported, the Import window is brought back to the front and the shared
            // status-strip items are reset.
            if (listOfPresentations != null && listOfPresentations.Count > 0) AddConvertedPresentations(listOfPresentations);
            if (importWindowToolStripButton != null)
            {
                statusStrip.Items.Remove(importWindowToolStripButton);
            }
            importWindow.BringToFront();
            importWindow.WindowState = FormWindowState.Normal;
            importWindow.Activate();
            dummyToolStripStatusLabel.Text = "";
            progressBar.Visible = false;
            cancelProcessButton.Visible = false;
        }
        #endregion

        #region exitToolStripMenuItem_Click(object sender, EventArgs e)
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }
        #endregion

        #region presentationDetailsToolStripMenuItem_Click(object sender, EventArgs e)
        private void presentationDetailsToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }
        #endregion

        #region optionsToolStripMenuItem_Click(object sender, EventArgs e)
        private void optionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Options opens modally on the presenter tab. It is disposed once closed, which also
            // lets go of the dialogs it owned; left to the finalizer, they lay out its labels after
            // its fonts are gone and end the program.
            optionsObject = new Options(ProfileManagerTabs.PresenterTab);
            optionsObject.SetCommonFields = commonFields;
            optionsObject.FormClosed += new FormClosedEventHandler(optionsObject_FormClosed);
            optionsObject.ShowDialog();
            optionsObject.Dispose();
        }

        private void optionsObject_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // If the profile was changed, the settings panel is given the Options window and
                // resets its settings from it.
                if (optionsObject.ProfileHasChanged)
                {
                    presentationSettingsObject.SetOptionsWindow = optionsObject;
                    presentationSettingsObject.ResetSettings();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
        }
        #endregion


        #region Event Handler implementations

        #region viewToolStripMenuItem_Click(object sender, EventArgs e)
        private void viewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            viewToolStripButton_Click(sender, e);
        }
        #endregion

        #region uploadToaSToolStripMenuItem_Click(object sender, EventArgs e)
        private void uploadToaSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LaunchUploadtoAS();
        }
        #endregion

        #region startUpload_checkChangesMade()
        private void startUpload_checkChangesMade()
        {
            SaveChanges();
        }
        #endregion


        #region importToolStripButton_Click(object sender, EventArgs e)
        private void importToolStripButton_Click(object sender, EventArgs e)
        {
            SaveChanges();
            OpenImportWindow();
        }
        #endregion

        #region LaunchUploadtoAS()

        /// <summary>
        /// <para>Raised when the Upload to authorSTREAM toolstrip menu item is clicked</para>
        /// <para>Recreates and initialize the objects required to make authorSTREAM service calls</para>
        /// <para>Accepts: Nothing</para>
        /// <para>Returns: Nothing</para>
        /// </summary>
        private void LaunchUploadtoAS()
        {
            presentationsFlowLayoutPanel.Focus();
            // Pending edits are offered for saving before uploading, and again whenever the upload
            // window asks through checkChangesMade.
            SaveChanges();
            // If a window with the upload title is already open, it is brought forward instead of
            // a new upload window being created.
            if (!FindWindow("Upload to authorSTREAM"))
            {
                startUpload = new UploadToAuthorSTREAM();
                startUpload.StartPosition = FormStartPosition.CenterScreen;
                startUpload.checkChangesMade += new UploadToAuthorSTREAM.ChangesMade(startUpload_checkChangesMade);
                startUpload.Show();
            }
        }

        #endregion

        #region uploadToaSToolStripButton_Click
        private void uploadToaSToolStripButton_Click(object sender, EventArgs e)
        { LaunchUploadtoAS(); }
        #endregion

        #region selectedSlide_Load(object sender, EventArgs e)
        private void selectedSlide_Load(object sender, EventArgs e) { }
        #endregion

        #region presentationSettingsObject_changeSaveStatusObject(bool showHide)
        private void presentationSettingsObject_changeSaveStatusObject(bool showHide)
        {
            // The Save state changes only once a presentation has been selected.
            if (selectedPresentationControl != null)
            {
                saveToolStripMenuItem.Enabled = showHide;
                saveToolStripButton.Enabled = showHide;
            }
        }
        #endregion

        #region selectedSlide_changeSaveStatusObject(bool showHide)
        private void selectedSlide_changeSaveStatusObject(bool showHide)
        {
            if (selectedPresentationControl != null)
            {
                saveToolStripMenuItem.Enabled = showHide;
                saveToolStripButton.Enabled = showHide;
            }
        }
        #endregion

        #region SaveChanges()
        private void SaveChanges()
        {
            // Save being enabled is the sign of unsaved edits. The prompt is skipped while the
            // form is hidden, such as during startup.
            if (saveToolStripButton.Enabled && this.Visible)
            {
                string saveMessage = "You have made changes to the existing presentations.\r\nDo you wish to save the changes?";
                // A profile update on the selected presentation gets its own wording.
                if (selectedPresentation.updated)
                {
                    saveMessage = "You have updated the profile you are using in the selected presentation.\r\nDo you wish to update the profile information in the output?";
                }

                if (MessageBox.Show(saveMessage, "Save changes!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    // updated is cleared on the working copy before the save starts.
                    selectedPresentation.updated = false;
                    SaveDetails();
                }
                else
                {
                    // Answering No only turns Save off; the edited flags that StartSaveThread
                    // reads are not reset here.
                    saveToolStripMenuItem.Enabled = false;
                    saveToolStripButton.Enabled = false;
                }

            }
        }
        #endregion

        #region FindWindow(string windowName)
        /// <summary>
        /// FindWindow method to checks for the instance of a windows forms window already open.
        /// </summary>
        /// <param name="windowName">Name of the window to be looked for</param>
        /// <returns>returns true if the window is already open and false if not.</returns>
        private bool FindWindow(string windowName)
        {
            try
            {
                // Matches the title only, in any window class; 0 means no such window. After
                // bringing the window forward, restoring it first if minimized, the helper returns
                // true.
                int windowHandle;
                try
                {
                    windowHandle = FindWindow(null, windowName);
                }
                catch (Exception)
                {
                    // No user32 (Mono on Linux): look among this program's own open windows.
                    foreach (Form openForm in Application.OpenForms)
                    {
                        if (openForm.Text != windowName) continue;
                        if (openForm.WindowState == FormWindowState.Minimized) openForm.WindowState = FormWindowState.Normal;
                        openForm.Show();
                        openForm.Activate();
                        return true;
                    }
                    return false;
                }
                if (windowHandle != 0)
                {
                    SetForegroundWindow(windowHandle);
                    if (IsIconic(windowHandle))
                    {
                        ShowWindow(windowHandle, (int)ShowWindowConstants.SW_RESTORE);
                    }
                    else
                    {
                        ShowWindow(windowHandle, (int)ShowWindowConstants.SW_SHOW);
                    }
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #endregion

        #region Main_Activated(object sender, EventArgs e)
        private void Main_Activated(object sender, EventArgs e)
        {
            mainFormIsActive = true;
        }
        #endregion

        #region Main_Deactivate(object sender, EventArgs e)
        private void Main_Deactivate(object sender, EventArgs e)
        {
            mainFormIsActive = false;
        }
        #endregion

        #region Main_FormClosing(object sender, FormClosingEventArgs e)
        /// <summary>
        /// <para>Raised when the main form is closed</para>
        /// <para>Includes the save message if the presentation is changed</para>
        /// <para>Accepts: object and event arguments.</para>
        /// <para>Returns: Nothing</para>
        /// </summary>
        private void Main_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The Import window is asked to close; while it still reports an import in progress,
            // the application exit is cancelled.
            if (importWindow != null && !importWindow.IsDisposed)
            {
                importWindow.Close();
                if (importWindow.IsImporting)
                {
                    e.Cancel = true;
                    return;
                }
            }
            // The upload window gets the same treatment: closing is cancelled while it reports an
            // upload in progress.
            if (startUpload != null && !startUpload.IsDisposed)
            {
                startUpload.Close();
                if (startUpload.IsUploading)
                {
                    e.Cancel = true;
                    return;
                }
            }

            // During a save the user chooses. No waits for the worker and then offers any newer
            // edits; Yes requests cancellation and lets the form close.
            if (saveChangesBackgroundWorker.IsBusy)
            {
                if (MessageBox.Show("Saving changes process is underway.\r\nDo you wish to close the application anyways?", "Save changes!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                {
                    while (saveChangesBackgroundWorker != null && saveChangesBackgroundWorker.IsBusy)
                    {
                        // DoEvents lets the worker's completion be processed on this thread while
                        // waiting; without it IsBusy would not turn false and the loop would not
                        // end.
                        Application.DoEvents();
                    }
                    SaveChanges();
                }
                else
                {
                    saveChangesBackgroundWorker.CancelAsync();
                }
            }
            else
            {
                // With no save running, the prompt may start one, and the loop then waits for it
                // to finish before the form closes.
                SaveChanges();
                while (saveChangesBackgroundWorker != null && saveChangesBackgroundWorker.IsBusy)
                {
                    Application.DoEvents();
                }
            }
        }
        #endregion

        #region Main_KeyUp(object sender, KeyEventArgs e)
        private void Main_KeyUp(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Return:
                    break;
                case Keys.Up:
                    break;
                case Keys.Down:
                    break;
                case Keys.Right:
                    break;
                case Keys.Left:
                    break;
                case Keys.Delete:
                    break;
            }
        }
        #endregion

        #region indexToolStripMenuItem_Click(object sender, EventArgs e)
        private void indexToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens a fixed web page in the default browser.
            Common.OpenWithSystem("http://www.vendor.example/authorpoint/trialversion.htm");
        }
        #endregion

        #region customerExpProgToolStripMenuItem_Click(object sender, EventArgs e)
        private void customerExpProgToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The dialog gets the shared object by reference.
            CustomerInfo custInfo = new CustomerInfo(ref commonFields);
            custInfo.ShowDialog();
        }
        #endregion
        
        #region saveChangesBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        private void saveChangesBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Runs on the worker thread, so the status text goes through Invoke. Any exception
                // from the save is logged here and rethrown, so RunWorkerCompleted gets it in
                // e.Error and tells the user; the status returns to Ready either way.
                this.Invoke(updateStatusObject, new object[] { "statusbar", "Saving changes..." });
                StartSaveThread();
            }
            catch (Exception ex)
            {
                exceptionLog.WriteLog(commonFields.LogFilePath, ex.ToString() + "\r\n");
                throw;
            }
        }
        #endregion

        #region saveChangesBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        private void saveChangesBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // progressValue keeps rising past 100 on large saves; the bar just stays full.
            statusProgressBarObject.Value = Math.Min(e.ProgressPercentage, 100);
        }
        #endregion

        #region saveChangesBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        private void saveChangesBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            statusProgressBarObject.Visible = false;
            // These run on the UI thread. refresh reloads the saved presentation if it is still
            // selected; then the status goes back to Ready, which also hides the progress bar.
            this.Invoke(updateStatusObject, new object[] { "refresh", "" });
            this.Invoke(updateStatusObject, new object[] { "statusbar", "Ready" });
            // An error DoWork rethrew is reported with the box SaveDetails shows when a save fails.
            if (e.Error != null)
            {
                MessageBox.Show("Changes made to the presentations were not saved. \n\r Please check the log file for the error in the settings folder.", "Save Changes failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // After a normal save the recorded folder is cleared, so View works again for that
            // presentation.
            if (!isSavingChanges)
            {
                presentationBeingSaved = "";
            }
            isSavingChanges = false;
        }
        #endregion

        #region quickStartToolStripMenuItem_Click(object sender, EventArgs e)
        private void quickStartToolStripMenuItem_Click(object sender, EventArgs e)
        {
            InvokeQuickStart();
        }
        #endregion

        #region refreshToolStripMenuItem_Click(object sender, EventArgs e)
        private void refreshToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Pending edits are offered for saving, and saved, before the list is reloaded from
                // the solution file; errors are shown in full in a message box.
                SaveChanges();
                while (saveChangesBackgroundWorker.IsBusy) Application.DoEvents();
                LoadPresentations();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }
        #endregion

        #region updatesToolStripMenuItem_Click(object sender, EventArgs e)
        private void updatesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                CheckForUpdates();
            }
            catch (Exception)
            {
                MessageBox.Show("Check for updates process failed to check the latest updates", "Updates", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void CheckForUpdates()
        {
            try
            {

                // The update check runs modally in the Updates dialog; if showing it throws, the
                // dialog is disposed and the error goes to the menu handler.
                checkUpdates = new Updates();
                checkUpdates.SetCommonFields = commonFields;
                checkUpdates.ShowDialog();

            }
            catch (Exception ex)
            {
                if (checkUpdates != null)
                {
                    checkUpdates.Dispose();
                }
                throw ex;
            }
        }
        #endregion

        #region searchToolStripMenuItem_Click(object sender, EventArgs e)
        private void searchToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens a fixed help page in the default browser.
            Common.OpenWithSystem("http://www.vendor.example/authorpoint-lite-free/howto-convert-ppt-to-flash.aspx");
        }
        #endregion

        #region askAQuestionToolStripMenuItem_Click(object sender, EventArgs e)
        private void askAQuestionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens a fixed support page in the default browser.
            Common.OpenWithSystem("http://www.vendor.example/authorpoint-lite-free/support-contact.aspx");
        }
        #endregion

        private void showAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Show All and Recent switch each other on and off. The disabled item names the
            // current mode, which AddPresentationsToTheList reads from Show All's state. Pending
            // edits are saved before the list is rebuilt.
            SaveChanges();
            while (saveChangesBackgroundWorker.IsBusy) Application.DoEvents();
            showAllToolStripMenuItem.Enabled = false;
            FillPresentationsSortList();
            recentToolStripMenuItem.Enabled = true;
        }

        private void recentToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveChanges();
            while (saveChangesBackgroundWorker.IsBusy) Application.DoEvents();
            showAllToolStripMenuItem.Enabled = true;
            FillPresentationsSortList();
            recentToolStripMenuItem.Enabled = false;
        }

        private void presentationsContextMenu_Opening(object sender, CancelEventArgs e)
        {
            // The Show All/Recent menu does not open while the list is empty.
            if (presentationsFlowLayoutPanel.Controls.Count < 1) e.Cancel = true;
        }

        #region GUI Generator code

        #region Dispose(bool disposing)
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The splash form passed to the constructor is disposed here too.
            if (splashScreenObject != null)
            {
                splashScreenObject.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #endregion
    }
    #endregion
}
