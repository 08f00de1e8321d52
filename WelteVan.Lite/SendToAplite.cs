/*
 * Copies one slide deck into a new project folder and fills it with per-slide swf movies, images
 * and XML. Load derives a title and a default project folder from the passed path; Send creates
 * the folder tree, copies the deck and writes a skeleton Data\authorPresentation.xml on the UI
 * thread, then runs StartConversion on a worker thread while the UI thread pumps messages. The
 * converter writes into a temporary subfolder named after the title; its events and the later
 * steps move that output into the project tree, merge the XML and register the project in the
 * solution list. The worker reaches the form only through Invoke of updateStatusObject.
 */
namespace WelteVan.Lite
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Drawing.Text;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;
    using System.Xml;
    using WelteVan.APException;
    using SELVARIA.PPT2Flash;
    using WelteVan.Lite.Properties;

    /// <summary>
    /// A fixed dialog whose Send button changes its role: it starts the import, and after a
    /// successful import it reads View and opens the generated index.html instead. Both state
    /// fields and form controls are shared between the UI thread and the single conversion thread,
    /// so only one import can run at a time.
    /// </summary>
    public class SendToAplite : System.Windows.Forms.Form
    {
        /// <summary>
        /// Set by SetConversionSettings from the default settings; when false, UpdateXMLFile writes
        /// an empty notes element for every slide instead of the speaker notes.
        /// </summary>
        private bool showSpeakerNotesInOutput;
        /// <summary>
        /// Passed to the converter and written to the useNarrations property; when
        /// SetConversionSettings leaves it false it also forces audioQuality to "exclude", so the
        /// audio track is switched off.
        /// </summary>
        private bool useNarrations;
        /// <summary>
        /// With no arguments, powerpointFile keeps its empty default, so Load has no deck path to
        /// work from.
        /// </summary>
        internal SendToAplite()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only an argument list of exactly one element is taken as the deck path; any other count
        /// leaves powerpointFile empty.
        /// </summary>
        internal SendToAplite(string[] args)
        {
            InitializeComponent();
            // The single argument may be a short 8.3 path, which Load expands with ToLongPathName
            // before using it.
            if (args.Length == 1)//File path has been passed as argument
            {
                powerpointFile = args[0];
            }
        }
        /// <summary>
        /// Holds one of the keywords the StartConversion switch understands ("very low", "low",
        /// "medium", "high", "exclude"); any other text falls through to the default branch, which
        /// converts with low audio quality.
        /// </summary>
        String audioQuality = "";
        #region Form Variables
        
        /// <summary>
        /// One instance serves both as the logger for every step and as the exception object that
        /// InitializeXML, WritePlayerInfoFile and ConvertMilliSecondsToString fill in and throw, so
        /// each throw overwrites the message of the last one.
        /// </summary>
        WelteVan.APException.AuthorPointException excepObj = null;
        private string inputFilePath = "";
        /// <summary>
        /// Set to &lt;project&gt;\search.xml only after the conversion output has been copied to
        /// the project root; until then GetSlideText finds no file and returns an empty string.
        /// </summary>
        private string searchXMLPath = "";
        /// <summary>
        /// Names both the presentation and the temporary conversion subfolder
        /// &lt;outputPath&gt;\&lt;title&gt;, so it must not change between starting the converter
        /// and the cleanup in StartConversion.
        /// </summary>
        private string presentationTitle = "";
        /// <summary>
        /// Starts as the long form of the source path; InitializeConversion repoints it at the copy
        /// inside the project's PowerPoint folder, and the converter reads whichever path it holds
        /// when StartConversion runs.
        /// </summary>
        private string powerpointFile = "";
        /// <summary>
        /// Filled only after a successful import with &lt;project&gt;\index.html; the View branch
        /// of importButton_Click launches it through the shell.
        /// </summary>
        private string presentationLaunch = "";
        /// <summary>
        /// The project folder root. Load and changeLocationButton_Click keep it equal to
        /// presentationLocationTextBox.Text; CreateFolders and the deck copy use the text box while
        /// InitializeXML and the worker use this field, so the two must stay in step.
        /// </summary>
        private string outputPath = "";
        /// <summary>
        /// Together with slideThumbnailsWidth this gives the 200 x 150 slide image size passed to
        /// every ConvertPowerPointToFlash call.
        /// </summary>
        private int slideThumbnailsHeight = 150;
        private int slideThumbnailsWidth = 200;
        /// <summary>
        /// Reused buffer: InitializeXML builds the whole skeleton document in it, and UpdateXMLFile
        /// later clears it and fills it with the slide elements, so InitializeXML must have run
        /// first or the buffer is null.
        /// </summary>
        private System.Text.StringBuilder presentationInfo = null;
        /// <summary>
        /// Created in Load; supplies the default projects path, log file, solution file path,
        /// default profile and settings for every later step.
        /// </summary>
        private Common commonFieldsObject;
       
       
        /// <summary>
        /// Stored on the settings scale, one tenth of the value given to the converter; for example
        /// a setting of "7" is kept here as 7 and sent as 70.
        /// </summary>
        private int imageQuality;
        /// <summary>
        /// Frame rate for every audio setting except "exclude", which passes 12 instead; the
        /// per-slide time in UpdateXMLFile divides by its own constant 20 rather than reading this
        /// field.
        /// </summary>
        private int frameRate = 20;
        private System.Windows.Forms.ToolTip tempToolTip = null;
        /// <summary>
        /// A new converter is created for each run inside StartConversion, and its slide events are
        /// wired there.
        /// </summary>
        private SELVARIA.PPT2Flash.PowerPointToFlash ppt2flash = null;
        /// <summary>
        /// Set by importButton_Click; cancelButton_Click and SendToAplite_FormClosing check IsAlive
        /// on it to decide whether an import is still running.
        /// </summary>
        private System.Threading.Thread conversionThread = null;
        /// <summary>
        /// Must exist before the worker starts, since every status update from the worker and from
        /// the converter events goes through Invoke with this delegate.
        /// </summary>
        public UpdateStatus updateStatusObject;
        /// <summary>
        /// These four strings keep their defaults until UpdateXMLFile sends a "presentationinfo"
        /// message, and UpdateSolutionFile then writes them as project attributes, so that message
        /// must arrive before the solution file is updated.
        /// </summary>
        private string isNarrated = "false";
        private string isRehearsed = "false";
        private string duration = "0";
        private string isAnimated = "false";
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel mainTableLayoutPanel;
        private System.Windows.Forms.Panel headerPanel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel centerPanel;
        private System.Windows.Forms.Label statusPanel;
        private System.Windows.Forms.TextBox presentationLocationTextBox;
        private System.Windows.Forms.TextBox presentationTitleTextBox;
        private System.Windows.Forms.Label saveAtLabel;
        private System.Windows.Forms.Label titleLabel;
        private System.Windows.Forms.Button changeLocationButton;
        private System.Windows.Forms.Button openaPLitebutton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button importButton;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialogObject;
        private System.Windows.Forms.PictureBox loaderPictureBox;

        #region UnManaged Code
        // UnManaged Code
        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        static extern uint GetLongPathName(string lpszShortPath, [Out] StringBuilder lpszLongPath, uint cchBuffer);
        #endregion

        #endregion

        /// <summary>
        /// Runs before the dialog is shown and prepares every shared helper; the worker later
        /// depends on commonFieldsObject, excepObj and updateStatusObject created here.
        /// </summary>
        private void SendToAplite_Load(object sender, System.EventArgs e)
        {
            //Have it in tooltip object
            tempToolTip = new ToolTip();
            //The common fields have been initailaized
            excepObj = new WelteVan.APException.AuthorPointException();
            commonFieldsObject = new Common();
            updateStatusObject = new UpdateStatus(this.UpdateStatusMethod);
            // The shell may hand over a short 8.3 path, which would give the title and folder a
            // short name, so the long form is used from here on.
            string tempPowerpointFile = ToLongPathName(powerpointFile);
            powerpointFile = tempPowerpointFile;
            // The Tag keeps the full source path for importButton_Click, because the title box
            // text can be edited and no longer points to the file.
            presentationTitleTextBox.Tag = powerpointFile;
            // This first value of outputPath is replaced a few lines below; only the default
            // projects path is kept.
            outputPath = tempPowerpointFile.Substring(0, tempPowerpointFile.LastIndexOf("\\") + 1);
            //We need to get ourselves the file name out only the name of the file
            tempPowerpointFile = Path.GetFileName(tempPowerpointFile);
            //We have got the title for the presentation out...
            presentationTitleTextBox.Text = this.presentationTitle = Path.GetFileNameWithoutExtension(tempPowerpointFile);
            // Example: title "Q3 Review" with a default projects path of D:\Projects gives
            // D:\Projects\Q3 Review for both the text box and outputPath.
            presentationLocationTextBox.Text = outputPath = this.commonFieldsObject.DefaultProjectsPath + "\\" + this.presentationTitleTextBox.Text;
        }
        /// <summary>
        /// Expands an 8.3 short path to its long form through the Win32 GetLongPathName call.
        /// </summary>
        public static string ToLongPathName(string shortName)
        {
            // The buffer capacity of 256 characters is passed as the size limit, so the call can
            // write at most that many characters.
            StringBuilder builder = new StringBuilder(256);
            uint bufferSize = (uint)builder.Capacity;
            // The call's returned length is not read; the result is whatever text the call left in
            // the buffer. Without kernel32 (Mono on Linux) there is no short form: the path stays.
            try { SendToAplite.GetLongPathName(shortName, builder, bufferSize); }
            catch (EntryPointNotFoundException) { return shortName; }
            return builder.ToString();
        }

        #region Button Click Events
        
        /// <summary>
        /// Does two jobs depending on its text: "Close" closes the dialog, while "Cancel" (shown
        /// during an import) asks whether to stop the worker.
        /// </summary>
        private void cancelButton_Click(object sender, System.EventArgs e)
        {
            try
            {
                //If it has to be closed
                if (cancelButton.Text.Equals("close", StringComparison.CurrentCultureIgnoreCase)) this.Close(); else
                {
                    //Suspend the thread
                    if (this.conversionThread != null && this.conversionThread.IsAlive)
                    {
                        // The worker is paused while the question is open, so it makes no further
                        // progress during the question.
                        this.conversionThread.Suspend();
                        if (MessageBox.Show("Files are being sent to authorPOINT lite, closing the window will stop the Import.\r\nDo you wish to stop sending the files?", "Files being imported to aP Lite!", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                        {
                            // The thread is resumed before Abort, because aborting a suspended
                            // thread raises ThreadStateException in the caller instead of stopping
                            // it.
                            this.conversionThread.Resume();
                            this.Invoke(this.updateStatusObject, new string[] { "cancel", "Cancelled" });
                            // Abort raises ThreadAbortException in StartConversion, whose handler
                            // logs and reports "cancel" again; the wait loop in importButton_Click
                            // stops waiting once the thread shows AbortRequested.
                            this.conversionThread.Abort();
                        }
                        else
                        {
                            // On No the worker simply continues where it was paused.
                            this.conversionThread.Resume();
                        }

                    }
                }
            }
            catch (System.Threading.ThreadAbortException ex) { ex = null; }
            catch (Exception ex) { ex = null; }

        }

        /// <summary>
        /// Handles both states of the button: with the text "Send" it validates input, creates the
        /// folders and runs the conversion to completion; with any other text it opens the
        /// generated presentation.
        /// </summary>
        private void importButton_Click(object sender, System.EventArgs e)
        {
            //If the import button text is import as is, then start the import process
            if (importButton.Text.Equals("send", StringComparison.CurrentCultureIgnoreCase))
            {
                // The animated loader image signals that work has started; the early returns below
                // replace it with the cross image.
                this.loaderPictureBox.Image = global::WelteVan.Lite.Properties.Resources.preloader_03;
                try
                {
                    //Check out for the presentation title...
                    if (presentationTitleTextBox.Text.Trim().Length < 1)
                    {
                        tempToolTip.Show("Specify some Title for your presentation!", presentationTitleTextBox, 5000);
                        presentationTitleTextBox.SelectAll();
                        presentationTitleTextBox.Focus();
                        statusPanel.Text = "Change the location for the output.";
                        this.loaderPictureBox.Image = global::WelteVan.Lite.Properties.Resources.cross;
                        cancelButton.Text = "Close";
                        return;
                    }
                    // CreateFolders returns false when the user declines to overwrite an existing
                    // folder, and that case is handled like a failure; exceptions it throws go to
                    // the catch below and are shown as text.
                    if (!CreateFolders(presentationLocationTextBox.Text))
                    {
                        tempToolTip.Show("aP Lite was not able to create the folders at location specified.\r\nSelect some other location.", changeLocationButton, 5000);
                        presentationLocationTextBox.SelectAll();
                        presentationLocationTextBox.Focus();
                        statusPanel.Text = "Change the location for the output.";
                        this.loaderPictureBox.Image = global::WelteVan.Lite.Properties.Resources.cross;
                        cancelButton.Text = "Close";
                        return;
                    }
                    else
                    {
                        // The edited title is taken here, but the location text box still holds
                        // the folder built from the title at load or change time, so the two can
                        // differ.
                        this.presentationTitle = this.presentationTitleTextBox.Text;
                        // This runs on the UI thread before the worker starts, so the deck copy
                        // and the skeleton XML already exist when StartConversion begins.
                        this.InitializeConversion(this.presentationTitleTextBox.Tag.ToString(), presentationLocationTextBox.Text);
                        //Now start the import process
                        this.conversionThread = new System.Threading.Thread(new System.Threading.ThreadStart(this.StartConversion));
                        this.conversionThread.Priority = System.Threading.ThreadPriority.Normal;
                        cancelButton.Text = "Cancel";
                        importButton.Enabled = false;
                        changeLocationButton.Enabled = false;
                        presentationTitleTextBox.ReadOnly = true;
                        presentationLocationTextBox.ReadOnly = true;
                        // Controls are locked first, so the title and location cannot change while
                        // the worker reads outputPath and presentationTitle.
                        this.conversionThread.Start();
                        // The handler does not return until the worker ends: the DoEvents loop
                        // that follows keeps the form responsive and lets the worker's Invoke
                        // calls run, and it stops when the thread has finished or an abort has
                        // been requested.
                        System.Windows.Forms.Application.DoEvents();
                        while ((this.conversionThread != null && this.conversionThread.IsAlive) && this.conversionThread.ThreadState != System.Threading.ThreadState.AbortRequested) System.Windows.Forms.Application.DoEvents();
                        
                    }

                }
                catch (Exception ex)
                {
                    // Only exceptions from the UI-thread steps reach here; worker failures are
                    // reported through the status label instead.
                    MessageBox.Show(ex.ToString());
                }
                finally
                {
                    // Runs also after the early returns above; it unlocks the inputs but leaves
                    // importButton's text alone, so after a success it still reads View.
                    cancelButton.Text = "Close";
                    importButton.Enabled = true;
                    changeLocationButton.Enabled = true;
                    presentationTitleTextBox.ReadOnly = false;
                    presentationLocationTextBox.ReadOnly = false;
                }
            }
            else
            {
                //Open the presentation
                try
                {
                    // presentationLaunch is an .html path, so the shell opens it with the program
                    // registered for that file type.
                    Common.OpenWithSystem(this.presentationLaunch);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                }
            }
        }

        #endregion

        #region PPT to Flash Conversion related methods
        
        /// <summary>
        /// Copies the deck into the project and writes the skeleton presentation XML; every error
        /// is only logged, so the import still starts afterwards.
        /// </summary>
        private void InitializeConversion(string inputFile, string outputPath)
        {
            string pptFile = inputFile;
            string destinationFile = outputPath;
            try
            {
                //Copy the ppt file into the project folder
                destinationFile = outputPath + "\\PowerPoint\\" + Path.GetFileName(inputFile);
                File.Copy(pptFile, destinationFile, true);
                // From here on the converter works on the copy; if the copy throws, this line is
                // skipped and powerpointFile still holds the source path.
                this.powerpointFile = destinationFile;
                //Write down the authorpresentation.xml file with contents
                this.InitializeXML();
            }
            catch (Exception ex)
            {
                // The skeleton write happens in InitializeXML inside this try, so its failure is
                // also logged here and not shown to the user.
                this.excepObj.WriteLog(this.commonFieldsObject.LogFilePath, "InitializeXML failed with the errorMessage" + ex.ToString() + " ---- \r\n");
            }
        }
        /// <summary>
        /// Runs on the worker thread: configures and runs the converter, moves its output into the
        /// project tree, merges the XML and registers the project, reporting each stage through
        /// Invoke.
        /// </summary>
        private void StartConversion()
        {
            try
            {
                this.excepObj.WriteLog(this.commonFieldsObject.LogFilePath, "Entered StartConversion method in ConvertPowerPoint class---- \r\n");
                // The form's controls belong to the UI thread, so the worker changes them only
                // through Invoke with updateStatusObject.
                this.Invoke(this.updateStatusObject, new string[] { "label", "Initializing import of " + this.presentationTitle });
                // The converter must exist before SetConversionSettings runs, because that method
                // writes the image quality straight onto it.
                this.ppt2flash = new SELVARIA.PPT2Flash.PowerPointToFlash();
                //Set ImageQuality for Screen slides
                this.SetConversionSettings();//Sets image and audio quality
                this.excepObj.WriteLog(this.commonFieldsObject.LogFilePath, "SetConversionSettings method called ---- \r\n");
                bool flag = false;
                // Maps each thumbnail file name to its "width,height" text; these thumbnails
                // appear later in the ThumbNails subfolder that is copied into Images.
                Hashtable thumbnailSizes = new Hashtable();
                //Add Actual Size of Thumbnail
                thumbnailSizes.Add("Slide-118_88.jpg", "118,88");
                thumbnailSizes.Add("Slide-180_135.jpg", "180,135");
                this.ppt2flash.ThumbNailInfo = thumbnailSizes;
                // The two handlers move each slide's files as soon as it is finished and update
                // the progress label.
                this.ppt2flash.SlideFlashCreatedEvent += new PowerPointToFlash.SlideFlashCreated(ppt2flash_SlideFlashCreatedEvent);
                this.ppt2flash.SlideProcessedEvent += new PowerPointToFlash.SlideProcessed(ppt2flash_SlideProcessedEvent);
                // The converter receives the decimal separator of the current culture, for example
                // "," on a German system, which is also written to the log.
                this.ppt2flash.SetDecimalCharacter = System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                this.excepObj.WriteLog(this.commonFieldsObject.LogFilePath, "Decimal separator is-: " + System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator + " ---\r\n");
                this.excepObj.WriteLog(this.commonFieldsObject.LogFilePath, "Audio quality is-: " + audioQuality + " ---\r\n");
                //Pass on the exclude if the narrations are not required in the presentation
                this.excepObj.WriteLog(this.commonFieldsObject.LogFilePath, "Conversion Wrapper method ConvertPowerPointToFlash called ---\r\n");
                // Chooses the audio setting from audioQuality; all branches convert the same file
                // into the same temporary folder <outputPath>\<title> with normal navigation and
                // the 200 x 150 slide size.
                switch (this.audioQuality.ToLower())
                {
                    case "very low":
                        flag = this.ppt2flash.ConvertPowerPointToFlash(this.powerpointFile, this.outputPath + "\\" + this.presentationTitle, PowerPointToFlash.SlideNavigationSettings.Normal, true, this.slideThumbnailsWidth, this.slideThumbnailsHeight, this.useNarrations, this.frameRate, PowerPointToFlash.AudioQualitySettings.VeryLow, true, false);
                       break;
                    case "medium":
                        flag = this.ppt2flash.ConvertPowerPointToFlash(this.powerpointFile, this.outputPath + "\\" + this.presentationTitle, PowerPointToFlash.SlideNavigationSettings.Normal, true, this.slideThumbnailsWidth, this.slideThumbnailsHeight, this.useNarrations, this.frameRate, PowerPointToFlash.AudioQualitySettings.Medium, true, false);
                       break;
                   case "high":
                        flag = this.ppt2flash.ConvertPowerPointToFlash(this.powerpointFile, this.outputPath + "\\" + this.presentationTitle, PowerPointToFlash.SlideNavigationSettings.Normal, true, this.slideThumbnailsWidth, this.slideThumbnailsHeight, this.useNarrations, this.frameRate, PowerPointToFlash.AudioQualitySettings.High, true, false);
                        break;
                   case "low":
                        flag = this.ppt2flash.ConvertPowerPointToFlash(this.powerpointFile, this.outputPath + "\\" + this.presentationTitle, PowerPointToFlash.SlideNavigationSettings.Normal, true, this.slideThumbnailsWidth, this.slideThumbnailsHeight, this.useNarrations, this.frameRate, PowerPointToFlash.AudioQualitySettings.Low, true, false);
                        break;
                   case "exclude":
                        // With narrations off, SetConversionSettings sets "exclude", which turns
                        // audio off and uses 12 frames per second instead of frameRate.
                        flag = this.ppt2flash.ConvertPowerPointToFlash(this.powerpointFile, this.outputPath + "\\" + this.presentationTitle, PowerPointToFlash.SlideNavigationSettings.Normal, true, this.slideThumbnailsWidth, this.slideThumbnailsHeight, this.useNarrations, 12, PowerPointToFlash.AudioQualitySettings.Off, true, false);
                        break;
                    // Any unrecognised or empty keyword converts with low audio quality.
                    default:
                        flag = this.ppt2flash.ConvertPowerPointToFlash(this.powerpointFile, this.outputPath + "\\" + this.presentationTitle, PowerPointToFlash.SlideNavigationSettings.Normal, true, this.slideThumbnailsWidth, this.slideThumbnailsHeight, this.useNarrations, this.frameRate, PowerPointToFlash.AudioQualitySettings.Low, true, false);
                       break;
                }
                // A false result leaves the temporary folder in place and only reports the error.
                if (flag)
                {
                    this.excepObj.WriteLog(this.commonFieldsObject.LogFilePath, "Conversion Successful... ---\r\n");
                    //Copy on the files into required folders
                    DirectoryInfo tempDirectory = new DirectoryInfo(this.outputPath + "\\" + this.presentationTitle);
                    // Copies every top-level file except .jpg images: slides.xml goes to Slides
                    // and the rest to the project root, which is where UpdateXMLFile and
                    // GetSlideText later read authorPresentation.xml and search.xml.
                    foreach (FileInfo tempFile in tempDirectory.GetFiles())
                    {
                      // Top-level .jpg files are skipped because the slide images were already
                      // copied by ppt2flash_SlideFlashCreatedEvent.
                      if (!tempFile.Name.ToLower().EndsWith(".jpg"))
                            if (tempFile.Name.Trim().ToLower() == "slides.xml") File.Copy(tempFile.FullName, this.outputPath + "\\Slides\\" + tempFile.Name, true);
                            else File.Copy(tempFile.FullName, this.outputPath + "\\" + tempFile.Name, true);
                    }
                    this.excepObj.WriteLog(this.commonFieldsObject.LogFilePath, "Files copied from the conversion folder---\r\n");
                    // The thumbnails produced from thumbnailSizes are copied flat into the
                    // project's Images folder.
                    tempDirectory = new DirectoryInfo(this.outputPath + "\\" + this.presentationTitle + "\\ThumbNails");
                    foreach (FileInfo tempFile in tempDirectory.GetFiles())
                    {
                        // Existing files of the same name in Images are overwritten.
                        File.Copy(tempFile.FullName, this.outputPath + "\\Images\\" + tempFile.Name, true);
                    }
                    this.excepObj.WriteLog(this.commonFieldsObject.LogFilePath, "Thumbnails for authorSTREAM copied---\r\n");
                    //now at the last clean up the conversion directory
                    try { Directory.Delete(this.outputPath + "\\" + this.presentationTitle, true); } catch { }
                    // Must be set before UpdateXMLFile, whose GetSlideText calls read this path; a
                    // missing file makes them return an empty string.
                    this.searchXMLPath = this.outputPath + "\\search.xml";
                    this.excepObj.WriteLog(this.commonFieldsObject.LogFilePath, "UpdateXMLFile method called---\r\n");
                    // UpdateXMLFile also sends the "presentationinfo" message, so the flags
                    // UpdateSolutionFile writes are only current after this call.
                    this.UpdateXMLFile();
                    // Default files are copied after the XML merge; index.html, which
                    // presentationLaunch points to, is expected in the project root after this
                    // call.
                    this.commonFieldsObject.CopyDefaultFiles(this.outputPath);
                    this.presentationLaunch = this.outputPath + "\\index.html";
                    // The project is registered under its title and folder; a failure here throws
                    // to the general catch below and the import is reported as failed.
                    this.UpdateSolutionFile(this.presentationTitle, this.outputPath);
                    this.commonFieldsObject.PutGlobalSettingsEntryForFlash(this.outputPath); 
                    this.excepObj.WriteLog(this.commonFieldsObject.LogFilePath, "PowerPoint file imported successfully---\r\n");
                    // This message switches the Send button to View and enables the button that
                    // opens the companion tool.
                    this.Invoke(this.updateStatusObject, new string[] { "success", "PowerPoint import successfull" });
                }
                else
                {
                    this.excepObj.WriteLog(this.commonFieldsObject.LogFilePath, "PowerPoint import failed---\r\n");
                    this.Invoke(this.updateStatusObject, new string[] { "error", "PowerPoint import failed" });
                }
            }
            catch (System.Threading.ThreadAbortException e1)
            {
                // The runtime raises ThreadAbortException again at the end of this catch block, so
                // the thread still ends after reporting the cancellation.
                this.excepObj.WriteLog(this.commonFieldsObject.LogFilePath, "PowerPoint import cancelled---\r\n");
                this.Invoke(this.updateStatusObject, new string[] { "cancel", "PowerPoint import cancelled" });
            }
            catch (Exception e2)
            {
                // Any failure after conversion, including in UpdateXMLFile or UpdateSolutionFile,
                // lands here; files already moved into the project folder stay there.
                this.excepObj.WriteLog(this.commonFieldsObject.LogFilePath, "PowerPoint import failed---\r\n");
                this.Invoke(this.updateStatusObject, new string[] { "error", "PowerPoint import failed" });
            }
        }
       
        /// <summary>
        /// The first argument is a command keyword that UpdateStatusMethod switches on, the second
        /// the text or data for that command.
        /// </summary>
        public delegate void UpdateStatus(string controlToUpdate, string statusMessage);
        /// <summary>
        /// Runs on the UI thread through Invoke; the keyword is matched without regard to case and
        /// unknown keywords change nothing.
        /// </summary>
        private void UpdateStatusMethod(string controlToUpdate, string statusMessage)
        {
            //Convert to lower case
            controlToUpdate = controlToUpdate.ToLower();
            // Receives the split values of a "presentationinfo" message.
            string[] temppresentationInfo;
            // "label" only sets the status text; "error" and "cancel" also show the cross image;
            // "success" shows the tick, relabels Send as View and enables the open button.
            switch (controlToUpdate)
            {
                case "label":
                    this.statusPanel.Text = statusMessage;
                    break;
                case "error":
                    this.statusPanel.Text = statusMessage;
                    this.loaderPictureBox.Image = global::WelteVan.Lite.Properties.Resources.cross;
                    break;
                case "cancel":
                    this.statusPanel.Text = statusMessage;
                    this.loaderPictureBox.Image = global::WelteVan.Lite.Properties.Resources.cross;
                    break;
                case "success":
                    this.statusPanel.Text = statusMessage;
                    this.loaderPictureBox.Image = global::WelteVan.Lite.Properties.Resources.success;
                    this.importButton.Text = "View";
                    this.openaPLitebutton.Enabled = true;
                    break;
                // Expects four comma-separated values in the order narrated, rehearsed, animated,
                // duration; UpdateXMLFile sends "true,false,true,00:05:10" style text built from
                // audio, click navigation, animations and total time. Fewer than four values
                // throw, and Invoke passes that exception back to the worker.
                case "presentationinfo":
                     temppresentationInfo = statusMessage.Split(',');
                     this.isNarrated = temppresentationInfo[0].Trim();
                     this.isRehearsed = temppresentationInfo[1].Trim();
                     this.isAnimated = temppresentationInfo[2].Trim();
                     this.duration = temppresentationInfo[3].Trim();
                    break;
            }
        }
       

        #endregion

        #region XML Generation

        #region Solution file updating

        /// <summary>
        /// Adds or refreshes the project's entry in the shared solution XML file; a project is
        /// identified by the exact pair of name and location, so the same title at another folder
        /// gets its own entry.
        /// </summary>
        private void UpdateSolutionFile(string presentationTitle, string presentationPath)
        {
            try
            {
                // When the file does not yet exist, a document with an empty solution root is
                // built and saved at the end.
                XmlDocument solutionFileDocument = new XmlDocument();
                if (File.Exists(this.commonFieldsObject.ProjectsSolutionPath))
                    solutionFileDocument.Load(this.commonFieldsObject.ProjectsSolutionPath);
                else
                {
                    XmlElement upperElement = solutionFileDocument.CreateElement("solution");
                    solutionFileDocument.AppendChild(upperElement);
                }
                // The loaded file must have a root element named solution, since project lookup
                // and insertion both go through this node.
                XmlNode solutionFileNode = solutionFileDocument.SelectSingleNode("solution");
                XmlNode tempNode = null;
                // Stops at the first project whose name and location both match exactly, with case
                // counting.
                foreach (XmlNode projectNode in solutionFileNode.SelectNodes("project"))
                {
                    XmlAttribute nameAttribute = projectNode.Attributes["name"];
                    XmlAttribute locationAttribute = projectNode.Attributes["location"];
                    if (nameAttribute != null && nameAttribute.Value == presentationTitle && locationAttribute != null && locationAttribute.Value == presentationPath)
                    {
                        tempNode = projectNode;
                        break;
                    }
                }
                // A new entry gets all eight attributes, both dates set to the current local time
                // in the current culture's format.
                if (tempNode == null)
                {
                    tempNode = solutionFileDocument.CreateElement("project");
                    XmlAttribute tempAttribute = solutionFileDocument.CreateAttribute("name");
                    tempAttribute.Value = presentationTitle;
                    tempNode.Attributes.Append(tempAttribute);
                    tempAttribute = solutionFileDocument.CreateAttribute("location");
                    tempAttribute.Value = presentationPath;
                    tempNode.Attributes.Append(tempAttribute);
                     tempAttribute = solutionFileDocument.CreateAttribute("dateofbuild");
                    // DateTime.Now.ToString() uses the current culture, so the stored date text
                    // differs between regional settings.
                    tempAttribute.Value = DateTime.Now.ToString();
                    tempNode.Attributes.Append(tempAttribute);
                    tempAttribute = solutionFileDocument.CreateAttribute("lastaccessdate");
                    tempAttribute.Value = DateTime.Now.ToString();
                    tempNode.Attributes.Append(tempAttribute);
                    tempAttribute = solutionFileDocument.CreateAttribute("isNarrated");
                    tempAttribute.Value = this.isNarrated;
                    tempNode.Attributes.Append(tempAttribute);
                    tempAttribute = solutionFileDocument.CreateAttribute("isRehearsed");
                    tempAttribute.Value = this.isRehearsed;
                    tempNode.Attributes.Append(tempAttribute);
                    tempAttribute = solutionFileDocument.CreateAttribute("isAnimated");
                    tempAttribute.Value = this.isAnimated;
                    tempNode.Attributes.Append(tempAttribute);
                    tempAttribute = solutionFileDocument.CreateAttribute("duration");
                    tempAttribute.Value = this.duration;
                    tempNode.Attributes.Append(tempAttribute);

                    // The new project is appended after the existing ones, so the file keeps the
                    // order in which projects were first sent.
                    solutionFileNode.AppendChild(tempNode); 
                }
                else
                {
                    // For an existing entry dateofbuild is only refreshed when present, while
                    // lastaccessdate and the four presentation flags are added when missing.
                    XmlAttribute tempAttribute = tempNode.Attributes["dateofbuild"];
                    if (tempAttribute != null)
                        tempAttribute.Value = DateTime.Now.ToString();
                    tempAttribute = tempNode.Attributes["lastaccessdate"];
                    if (tempAttribute != null)
                        tempAttribute.Value = DateTime.Now.ToString();
                    else
                    {
                        tempAttribute = solutionFileDocument.CreateAttribute("lastaccessdate");
                        tempAttribute.Value = DateTime.Now.ToString();
                        tempNode.Attributes.Append(tempAttribute);
                    }
                    tempAttribute = tempNode.Attributes["isNarrated"];
                    if (tempAttribute != null)
                    {
                        tempAttribute.Value = this.isNarrated;
                    }
                    else
                    {
                        tempAttribute = solutionFileDocument.CreateAttribute("isNarrated");
                        tempAttribute.Value = this.isNarrated;
                        tempNode.Attributes.Append(tempAttribute);
                    }
                    tempAttribute = tempNode.Attributes["isRehearsed"];
                    if (tempAttribute != null)
                    {
                        tempAttribute.Value = this.isRehearsed;
                    }
                    else
                    {
                        tempAttribute = solutionFileDocument.CreateAttribute("isRehearsed");
                        tempAttribute.Value = this.isRehearsed;
                        tempNode.Attributes.Append(tempAttribute);
                    }
                    tempAttribute = tempNode.Attributes["isAnimated"];
                    if (tempAttribute != null)
                    {
                        tempAttribute.Value = this.isAnimated;
                    }
                    else
                    {
                        tempAttribute = solutionFileDocument.CreateAttribute("isAnimated");
                        tempAttribute.Value = this.isAnimated;
                        tempNode.Attributes.Append(tempAttribute);
                    }
                    tempAttribute = tempNode.Attributes["duration"];
                    if (tempAttribute != null)
                    {
                        tempAttribute.Value = this.duration;
                    }
                    else
                    {
                        tempAttribute = solutionFileDocument.CreateAttribute("duration");
                        tempAttribute.Value = this.duration;
                        tempNode.Attributes.Append(tempAttribute);
                    }
                }
                //Write back the document
                solutionFileDocument.Save(this.commonFieldsObject.ProjectsSolutionPath);
            }
            catch (Exception ex)
            {
                // The error is logged and rethrown, so StartConversion reports the import as
                // failed.
                this.excepObj.WriteLog(this.commonFieldsObject.LogFilePath, "solution  file updation failed with the Error Message :- " + ex.ToString() + "---\r\n");
                throw;
            }
        }
        #endregion

        #region PPT To Flash Events
        /// <summary>
        /// Converts the converter's progress numbers into a status line; the doubles print without
        /// decimals for whole values, so 3 of 12 shows "Processing Slide 3 of 12".
        /// </summary>
        private void ppt2flash_SlideProcessedEvent(double currentslide, double totalslides)
        {

            try
            {
                // The handler may run off the UI thread, so the label is changed through Invoke.
                this.Invoke(this.updateStatusObject, new string[] { "label", "Processing Slide " + currentslide + " of " + totalslides });
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Called once per finished slide: moves that slide's image and swf out of the temporary
        /// folder into Images and Slides under lower-case names, so slide 3 always ends up as
        /// slide3.jpg and slide3.swf.
        /// </summary>
        private void ppt2flash_SlideFlashCreatedEvent(double currentslide, double totalslides)
        {
            //Move the slide image to the output location
            #region copy thumbnails
            if (File.Exists(this.outputPath + "\\" + this.presentationTitle + "\\Images\\slide" + currentslide + ".jpg"))
            {
                // The image is copied and left in place; the temporary folder is deleted as a
                // whole at the end of StartConversion.
                File.Copy(this.outputPath + "\\" + this.presentationTitle + "\\Images\\slide" + currentslide + ".jpg", this.outputPath + "\\Images\\slide" + currentslide + ".jpg", true);
            }
            else if (File.Exists(this.outputPath + "\\" + this.presentationTitle + "\\Images\\Slide" + currentslide + ".jpg"))
            {
                if (File.Exists(this.outputPath + "\\" + this.presentationTitle + "\\Images\\Slide" + currentslide + ".jpg"))
                    File.Copy(this.outputPath + "\\" + this.presentationTitle + "\\Images\\Slide" + currentslide + ".jpg", this.outputPath + "\\Images\\slide" + currentslide + ".jpg", true);
            }
            #endregion

            #region copy the files to slide folders

            // A double formats without decimals for whole numbers, so slide 3 gives "\slide3.swf".
            string fileName = "\\slide" + currentslide + ".swf";
            if (File.Exists(this.outputPath + "\\" + this.presentationTitle + fileName))
            {
                // The swf is copied then deleted, so the later top-level copy loop in
                // StartConversion does not copy it a second time into the project root.
                File.Copy(this.outputPath + "\\" + this.presentationTitle + fileName, this.outputPath + "\\Slides\\slide" + currentslide + ".swf", true);
                File.Delete(this.outputPath + "\\" + this.presentationTitle + fileName);
            }
            else if (File.Exists(this.outputPath + "\\" + this.presentationTitle + "\\Slide" + currentslide + ".swf"))
            {
                File.Copy(this.outputPath + "\\" + this.presentationTitle + "\\Slide" + currentslide + ".swf", this.outputPath + "\\Slides\\slide" + currentslide + ".swf", true);
                File.Delete(this.outputPath + "\\" + this.presentationTitle + "\\Slide" + currentslide + ".swf");
            }
            #endregion
            // Reports publishing progress through the same status delegate as the processed-slide
            // event.
            this.Invoke(this.updateStatusObject, new string[] { "label", "Publishing Slide " + currentslide + " to flash of " + totalslides });
        }


        #endregion

       /// <summary>
       /// Builds the initial Data\authorPresentation.xml: the title, creation date, default
       /// template and presenter profile, plus empty placeholder elements that UpdateXMLFile fills
       /// after conversion. UpdateXMLFile only writes into elements it finds, so removing a
       /// placeholder here means that value is never stored.
       /// </summary>
       private void InitializeXML()
        {
            try
            {
                // The profile and template values come from Common's defaults; the same defaults
                // are used for every import.
                Common.PresenterProfile defaultProfile=this.commonFieldsObject.GetDefaultProfileInfo();
                Common.PresentationSettings defaultSettings = commonFieldsObject.GetDefaultSettings(false);
                Common.PresentationTemplate defaultTemplate=this.commonFieldsObject.GetDefaultTemplateInfo();
                // The builder is kept in the field because UpdateXMLFile reuses it for the slide
                // elements.
                this.presentationInfo = new StringBuilder();
                //The entire thing has to be written to the xml file so that we can store on the information for processing
                this.presentationInfo.Append("<?xml version=\"1.0\" encoding=\"UTF-8\" ?>\r\n");
                // The document is assembled as raw text, so values placed outside CDATA sections,
                // such as the template color and layout, are written without escaping.
                this.presentationInfo.Append("<presentation>\r\n");
                this.presentationInfo.Append("<properties>\r\n");
                // The title is wrapped in CDATA so characters like & or < in it do not break the
                // document.
                this.presentationInfo.Append("<title><![CDATA[" + this.presentationTitle + "]]></title>\r\n");
                // The creation date uses the current culture's default date format.
                this.presentationInfo.Append("<creationDate>" + DateTime.Now + "</creationDate>\r\n");
                this.presentationInfo.Append("<audio></audio>\r\n");
                this.presentationInfo.Append("<navigationonclick></navigationonclick>\r\n");
                this.presentationInfo.Append("<animations></animations>\r\n");
                this.presentationInfo.Append("<transitions></transitions>\r\n");
                this.presentationInfo.Append("<video></video>");
                this.presentationInfo.Append("<templatecolor>" + defaultTemplate.color + "</templatecolor>");
                this.presentationInfo.Append("<layout>" + defaultTemplate.layout + "</layout>");
                // Each profile field is written inside CDATA when it has text and as an empty
                // element otherwise, so the element is always present.
                if (defaultProfile.profileName != null && defaultProfile.profileName.Length > 0)
                {
                    this.presentationInfo.Append("<profile><![CDATA[" + defaultProfile.profileName + "]]></profile>");
                }
                else
                {
                    this.presentationInfo.Append("<profile></profile>");
                }
                if (defaultProfile.presenterTitle != null && defaultProfile.presenterTitle.Length > 0)
                {
                    this.presentationInfo.Append("<presenterTitle><![CDATA[" + defaultProfile.presenterTitle + "]]></presenterTitle>");
                }
                else
                {
                    this.presentationInfo.Append("<presenterTitle></presenterTitle>");
                }
                if (defaultProfile.presenterName != null && defaultProfile.presenterName.Length > 0)
                {
                    this.presentationInfo.Append("<presenterName><![CDATA[" + defaultProfile.presenterName + "]]></presenterName>");
                }
                else
                {
                    this.presentationInfo.Append("<presenterName></presenterName>");
                }
                if (defaultProfile.presenterOrganization != null && defaultProfile.presenterOrganization.Length > 0)
                {
                    this.presentationInfo.Append("<presenterCompany><![CDATA[" + defaultProfile.presenterOrganization + "]]></presenterCompany>");
                }
                else
                {
                    this.presentationInfo.Append("<presenterCompany></presenterCompany>");
                }
                if (defaultProfile.presenterEMail != null && defaultProfile.presenterEMail.Length > 0)
                {
                    this.presentationInfo.Append("<presenterEmail><![CDATA[" + defaultProfile.presenterEMail + "]]></presenterEmail>");
                }
                else
                {
                    this.presentationInfo.Append("<presenterEmail></presenterEmail>");
                }
                if (defaultProfile.presenterImage != null && File.Exists(defaultProfile.presenterImage))
                {
                    // Only the file name is kept, so D:\Pics\me.png becomes Images\me.png in the
                    // project.
                    File.Copy(defaultProfile.presenterImage, this.outputPath + "\\Images\\" + Path.GetFileName(defaultProfile.presenterImage), true);
                    this.presentationInfo.Append("<presenterPhoto><![CDATA[Images/" + Path.GetFileName(defaultProfile.presenterImage) + "]]></presenterPhoto>");
                    this.presentationInfo.Append("<presenterPhotoWidth>" + defaultProfile.presenterImageWidth + "</presenterPhotoWidth>");
                    this.presentationInfo.Append("<presenterPhotoHeight>" + defaultProfile.presenterImageHeight + "</presenterPhotoHeight>");
                }
                // The logo follows the same rule as the photo: copied only if the file exists,
                // otherwise its three elements are omitted.
                if (defaultProfile.presenterLogo != null && File.Exists(defaultProfile.presenterLogo.ToString()))
                {
                    File.Copy(defaultProfile.presenterLogo, this.outputPath + "\\Images\\" + Path.GetFileName(defaultProfile.presenterLogo), true);
                    this.presentationInfo.Append("<presentationLogo><![CDATA[Images/" + Path.GetFileName(defaultProfile.presenterLogo) + "]]></presentationLogo>");
                    this.presentationInfo.Append("<presentationLogoHeight>" + defaultProfile.presenterLogoHeight + "</presentationLogoHeight>");
                    this.presentationInfo.Append("<presentationLogoWidth>" + defaultProfile.presenterLogoWidth + "</presentationLogoWidth>");
                }
                // The following empty elements are placeholders that UpdateXMLFile fills with the
                // title, deck name, keywords, quality values and note and narration flags.
                this.presentationInfo.Append("<presentationTitle><![CDATA[]]></presentationTitle>\r\n");
                this.presentationInfo.Append("<powerpointFile><![CDATA[]]></powerpointFile>\r\n");
                this.presentationInfo.Append("<presentationDescription><![CDATA[]]></presentationDescription>");
                this.presentationInfo.Append("<presentationKeywords><![CDATA[]]></presentationKeywords>");
                this.presentationInfo.Append("<audioQuality><![CDATA[]]></audioQuality>");
                this.presentationInfo.Append("<imageQuality><![CDATA[]]></imageQuality>");
                this.presentationInfo.Append("<showslidenotesinoutput></showslidenotesinoutput>");
                // The slides element is left empty here and replaced with the merged slide list by
                // UpdateXMLFile.
                this.presentationInfo.Append("<useNarrations></useNarrations>");
                this.presentationInfo.Append("</properties>\r\n");
                this.presentationInfo.Append("<slides>\r\n");
                this.presentationInfo.Append("</slides>\r\n");
                this.presentationInfo.Append("</presentation>");
                // The Data folder must already exist, which CreateFolders guarantees before
                // InitializeConversion calls this method.
                this.WritePlayerInfoFile(this.presentationInfo.ToString());
                this.excepObj.WriteLog(this.commonFieldsObject.LogFilePath, "InitializeXML completed ---- \r\n");
            }
            catch (WelteVan.APException.AuthorPointException ex)
            {
                // An exception already of the project's own type is logged and passed on
                // unchanged.
                this.excepObj.WriteLog(this.commonFieldsObject.LogFilePath, "InitializeXML failed with the errorMessage" + ex.ToString() + " ---- \r\n");
                throw;
            }
            catch (System.Exception ex)
            {
                // Other exceptions are copied into the shared excepObj and thrown as that type;
                // InitializeConversion then logs it.
                excepObj.CustomisedMessage = ex.Message;
                excepObj.Description = ex.ToString();
                excepObj.SetExceptionType = WelteVan.APException.AuthorPointException.ExceptionType.SpecificException;
                throw excepObj;
            }
        }
        //Write the presentationInfo in the authorPresentation.xml file
        private void WritePlayerInfoFile(string contentToWrite)
        {
            // Writes the given text to <outputPath>\Data\authorPresentation.xml in UTF-8,
            // replacing any earlier file.
            FileStream filestreamobj = null;
            StreamWriter objWriter = null;
            string filepath = "";
            filepath = this.outputPath + "\\Data\\authorPresentation.xml";
            try
            {
                // FileMode.Create truncates an existing file, and FileShare.None keeps other
                // readers out while it is written.
                filestreamobj = new FileStream(filepath, FileMode.Create, FileAccess.Write, FileShare.None);
                // The XML declaration already says UTF-8, so the writer's encoding must match it.
                objWriter = new StreamWriter(filestreamobj, Encoding.UTF8);
                objWriter.Write(contentToWrite);
            }
            catch (Exception ex)
            {
                excepObj.CustomisedMessage = ex.Message;
                excepObj.Description = ex.ToString();
                excepObj.SetExceptionType = WelteVan.APException.AuthorPointException.ExceptionType.SpecificException;
                throw excepObj;
            }
            finally
            {
                // Closing the writer flushes the text and also closes the stream; the second close
                // is harmless.
                if (objWriter != null)
                {
                    objWriter.Close();
                    objWriter = null;
                }
                if (filestreamobj != null)
                {
                    filestreamobj.Close();
                    filestreamobj = null;
                }
            }
        }

        private void GetPresentationDefaultSettings()
        {
        }

        /// <summary>
        /// Prepares the project folder with its Data, Slides, Images and PowerPoint subfolders;
        /// returns false only when the folder exists and the user declines to overwrite it, and
        /// rethrows any other error.
        /// </summary>
        private bool CreateFolders(string outputLocation)
        {
            bool retVal = true;
            string msg;
            try
            {
                // An existing folder is only replaced after the user agrees.
                if (Directory.Exists(outputLocation))
                {
                    msg = "";
                    // The message differs when the folder holds a project file named after the
                    // folder itself, for example D:\Projects\Q3\Q3.agn.
                    if (File.Exists(outputLocation + "\\" + outputLocation.Substring(outputLocation.LastIndexOf("\\") + 1)+".agn"))msg = "An authorPOINT Project exists at the location you specified.\r\nDo you wish to overwrite it?";else
                    msg = "There is already a presentation folder existing at the location you specified.\r\nDo you wish to overwrite it?";
                    if (MessageBox.Show(msg, "Presentation Overrite", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                    {
                        // A failed delete is ignored; CreateDirectory does not fail for folders
                        // that already exist, so the import then continues in the remaining folder
                        // with its older files.
                        try { Directory.Delete(outputLocation, true); }
                        catch (Exception ex) { ex = null; }
                        // All four subfolders are needed later: Data for the presentation XML,
                        // Slides for slides.xml and the swf files, Images for slide images and
                        // thumbnails, PowerPoint for the deck copy.
                        Directory.CreateDirectory(outputLocation);
                        Directory.CreateDirectory(outputLocation + "\\Data");
                        Directory.CreateDirectory(outputLocation + "\\Slides");
                        Directory.CreateDirectory(outputLocation + "\\Images");
                        Directory.CreateDirectory(outputLocation + "\\PowerPoint");
                        retVal = true;
                    }
                    else
                    {
                        // Declining leaves the existing folder untouched.
                        retVal = false;
                    }
                }
                else
                {
                    // A new location gets the same folder tree; CreateDirectory also creates any
                    // missing parent folders.
                    Directory.CreateDirectory(outputLocation);
                    Directory.CreateDirectory(outputLocation + "\\Data");
                    Directory.CreateDirectory(outputLocation + "\\Slides");
                    Directory.CreateDirectory(outputLocation + "\\Images");
                    Directory.CreateDirectory(outputLocation + "\\PowerPoint");
                    retVal = true;
                }
                return retVal;
            }
            catch (Exception ex)
            {
                // The exception reaches importButton_Click, which shows its text in a message box.
                throw;
            }
        }
        #endregion

      

        /// <summary>
        /// Merge the search.xml and authorPresentation.xml
        /// </summary>
        private void UpdateXMLFile()
        {
            // Reads the converter's authorPresentation.xml from the project root, derives
            // presentation flags and per-slide entries using the text from search.xml, and writes
            // them into the skeleton in Data. It must run after the output files are copied to the
            // root and after searchXMLPath is set.
            XmlDocument xpresentation = null;
            try
            {
                xpresentation = new XmlDocument();

                // This is the converter's own file, copied to the root by StartConversion; its
                // properties and slides are the source of the merge.
                xpresentation.Load(this.outputPath + "\\authorPresentation.xml");
                // These defaults stand when the converter's file lacks the matching property
                // element.
                string audioValue = "false", navigationValue = "false", animationValue = "false", transitionValue = "false", totalTime = "0";
                string presentationKeywords = "";
                string audioOnOff = "";
                // Audio counts as present only when the element's text is exactly "on" ignoring
                // case and spaces.
                XmlNode tempNode = xpresentation.SelectSingleNode("presentation/properties/audio");
                if (tempNode != null)
                {
                   audioOnOff = tempNode.InnerText.ToLower().Trim();
                    // audioOnOff keeps the raw text, which is later written back to the audio
                    // property, while audioValue becomes the narrated flag.
                    if (audioOnOff == "on") audioValue = "true"; else audioValue = "false";
                }
                string autoNavigationOnOff = "false";
                // The meaning is inverted: a navigationonclick value of "false" makes
                // navigationValue "true", and this value is sent as the rehearsed flag.
                tempNode = xpresentation.SelectSingleNode("presentation/properties/navigationonclick");
                if (tempNode != null)
                {
                    autoNavigationOnOff = tempNode.InnerText.ToLower().Trim();
                    // Any text other than "false", including an empty element, makes
                    // navigationValue "false".
                    if (autoNavigationOnOff == "false") navigationValue = "true"; else navigationValue = "false";
                }
                tempNode = xpresentation.SelectSingleNode("presentation/properties/animations");
                if (tempNode != null)
                {
                    // Animations and transitions count as present for any text other than "false".
                    if (tempNode.InnerText.ToLower().Trim() == "false") animationValue = "false"; else animationValue = "true";
                }
                tempNode = xpresentation.SelectSingleNode("presentation/properties/transitions");
                if (tempNode != null)
                {
                    if (tempNode.InnerText.ToLower().Trim() == "false") transitionValue = "false"; else transitionValue = "true";
                }
                // The total time is read as whole seconds; for example "310" becomes 310000 ms and
                // then "00:05:10".
                tempNode = xpresentation.SelectSingleNode("presentation/properties/totaltime");
                    if (tempNode != null)
                    {
                       // Text that is not a whole number makes Convert.ToInt64 throw, which fails
                       // the whole merge.
                       totalTime = ConvertMilliSecondsToString(System.Convert.ToInt64(tempNode.InnerText.Trim()) * 1000);
                    }
                    // The flags are sent in the order narrated, rehearsed, animated, duration,
                    // which is the order UpdateStatusMethod splits them in.
                    this.Invoke(this.updateStatusObject, new string[] { "presentationinfo", audioValue + "," + navigationValue + "," + animationValue + "," + totalTime });
                // Each slide element must carry an index attribute and transition, width, height,
                // fileurl and totalframes child elements, since these are read without null
                // checks.
                XmlNodeList slidesNodeList = xpresentation.SelectNodes("presentation/slides/slide");
                // The builder still holds the skeleton from InitializeXML; it is cleared here and
                // reused for the new slide list.
                presentationInfo.Remove(0, presentationInfo.Length);
                foreach (XmlNode slideNode in slidesNodeList)
                {
                    // GetSlideText returns "title\r\n\r\n%slide text\r\n\r\n#notes"; the three
                    // parts are cut out at those markers.
                    string slideContent = GetSlideText(System.Convert.ToInt32(slideNode.Attributes["index"].Value));
                    // If search.xml has no entry for this slide the text is empty, the marker is
                    // not found and Substring throws, failing the merge.
                    string slideTitle = slideContent.Substring(0, slideContent.IndexOf("\r\n\r\n%"));
                    // Adding 5 skips the four line-break characters and the marker sign;
                    // "Intro\r\n\r\n%Hello \r\n\r\n#Note " gives title "Intro", text "Hello " and
                    // notes "Note ".
                    string speakerNotesText = slideContent.Substring(slideContent.IndexOf("\r\n\r\n#") + 5);
                    string slideTextSearch = slideContent.Substring(slideContent.IndexOf("\r\n\r\n%") + 5, slideContent.IndexOf("\r\n\r\n#") - (slideContent.IndexOf("\r\n\r\n%") + 5));
                    // Only the first slide contributes to the keywords.
                    if (slideNode.Attributes["index"].Value == "1")
                    {
                        // The first slide's trimmed title, with vertical-tab characters removed,
                        // becomes the keywords unless it reads "slide1" ignoring case.
                        if (slideTitle.ToLower() != "slide1") presentationKeywords = slideTitle.Trim().Replace("\v", ""); else if (slideTitle.ToLower() != "slide" + slideNode.Attributes["index"].Value)//its the title only the first time.
                        {
                            if (presentationKeywords != "") presentationKeywords = presentationKeywords + "," + slideTitle.Trim().Replace("\v", ""); else presentationKeywords = slideTitle.Trim().Replace("\v", "");
                        }
                    }
                    // Builds the slide element as text; the id is taken from the converter's index
                    // attribute.
                    presentationInfo.Append("<slide id=\"" + slideNode.Attributes["index"].Value + "\">\r\n");
                    presentationInfo.Append("<transition>" + slideNode.SelectSingleNode("transition").InnerText.Trim() + "</transition>\r\n");
                    presentationInfo.Append("<width>" + slideNode.SelectSingleNode("width").InnerText.Trim() + "</width>\r\n");
                    presentationInfo.Append("<height>" + slideNode.SelectSingleNode("height").InnerText.Trim() + "</height>\r\n");
                    // Only the file name of the converter's path is kept, and the entry points
                    // into Slides where the slide event moved the swf.
                    string slideFilePath = slideNode.SelectSingleNode("fileurl").InnerText.Trim();
                    slideFilePath = slideFilePath.Substring(slideFilePath.LastIndexOf("\\") + 1);
                    presentationInfo.Append("<fileUrl>Slides/" + slideFilePath+ "</fileUrl>\r\n");
                    Bitmap thumb = null;
                    // The image name is lower-cased because ppt2flash_SlideFlashCreatedEvent
                    // stores images as slideN.jpg.
                    string jpegFilePath = slideFilePath.ToLower().Replace(".swf", ".jpg");
                    // When the image is missing the slideImage element is left out.
                    if (File.Exists(this.outputPath + "\\" + "Images\\" + jpegFilePath))
                    {
                        // The image is read (through a stream, as a copy) only for its real pixel
                        // height and width for the slideImage attributes.
                        thumb = (Bitmap)this.commonFieldsObject.GetImageAsGraphics(this.outputPath + "\\" + "Images\\" + jpegFilePath, 0, 0);
                        presentationInfo.Append("<slideImage height =\"" + System.Convert.ToString(thumb.Height) + "\" width=\"" + System.Convert.ToString(thumb.Width) + "\">Images/" + jpegFilePath + "</slideImage>\r\n");
                        thumb.Dispose();
                    }
                    presentationInfo.Append("<title><![CDATA[" + slideTitle.Trim().Replace("\v", "") + "]]></title>\r\n");
                    // Notes are kept only when the default settings ask for speaker notes in the
                    // output.
                    if (showSpeakerNotesInOutput)
                    {
                        presentationInfo.Append("<notes><![CDATA[" + speakerNotesText.Replace("\v", "") + "]]></notes>\r\n");
                    }
                    else //blank the notes
                    {

                        presentationInfo.Append("<notes><![CDATA[]]></notes>\r\n");
                    }
                    presentationInfo.Append("<slideText><![CDATA[" + slideTextSearch.Replace("\v", "") + "]]></slideText>\r\n");
                    // Animation markup is copied as-is from the converter's slide node when
                    // present.
                    if (slideNode.SelectSingleNode("animations") != null)
                    {
                        presentationInfo.Append("<animations>\r\n");
                        presentationInfo.Append(slideNode.SelectSingleNode("animations").InnerXml.Trim() + "\r\n");
                        presentationInfo.Append("</animations>\r\n");
                    }
                    // Every slide is written to advance without waiting for the user.
                    presentationInfo.Append("<waitforuser>false</waitforuser>\r\n");
                    presentationInfo.Append("<totalframes>" + slideNode.SelectSingleNode("totalframes").InnerText.Trim() + "</totalframes>\r\n");
                    // Slide time is totalframes divided by frameRate (20 per second); 150
                    // frames gives 7500 ms.
                    int slideTime = System.Convert.ToInt32((System.Convert.ToDouble(slideNode.SelectSingleNode("totalframes").InnerText.Trim()) / System.Convert.ToDouble(this.frameRate)) * 1000);
                    presentationInfo.Append("<time>" + ConvertMilliSecondsToString(slideTime) + "</time>\r\n");
                    presentationInfo.Append("</slide>");
                }
                //Update the working on file so that the player can be benifit out of the saved updates that we are performing here
                xpresentation.Load(this.outputPath + "\\Data\\authorPresentation.xml");
                // The merged slide elements replace the empty slides element of the skeleton
                // written by InitializeXML.
                XmlNode updatedNode = xpresentation.SelectSingleNode("presentation/slides");
                if (updatedNode != null)
                    updatedNode.InnerXml = presentationInfo.ToString();
                // Audio and navigation are written back as the raw text read from the converter,
                // while animations and transitions are normalised to "true" or "false".
                updatedNode = xpresentation.SelectSingleNode("presentation/properties/audio");
                if (updatedNode != null)
                    updatedNode.InnerText = audioOnOff;
                updatedNode = xpresentation.SelectSingleNode("presentation/properties/navigationonclick");
                if (updatedNode != null)
                    updatedNode.InnerText = autoNavigationOnOff;
                updatedNode = xpresentation.SelectSingleNode("presentation/properties/animations");
                if (updatedNode != null)
                    updatedNode.InnerText = animationValue;
                updatedNode = xpresentation.SelectSingleNode("presentation/properties/transitions");
                if (updatedNode != null)
                    updatedNode.InnerText = transitionValue;
                // Each property is written only if its placeholder exists in the skeleton.
                updatedNode = xpresentation.SelectSingleNode("presentation/properties/presentationKeywords");
                if (updatedNode != null)
                    updatedNode.InnerText = presentationKeywords;
                updatedNode = xpresentation.SelectSingleNode("presentation/properties/imageQuality");
                // The image quality is written on the settings scale, for example 9 rather than
                // 90.
                if (updatedNode != null)
                    updatedNode.InnerText = this.imageQuality.ToString();
                updatedNode = xpresentation.SelectSingleNode("presentation/properties/audioQuality");
                if (updatedNode != null)
                    updatedNode.InnerText = this.audioQuality;
                updatedNode = xpresentation.SelectSingleNode("presentation/properties/showslidenotesinoutput");
                // bool.ToString gives "True" or "False" with a capital letter.
                if (updatedNode != null)
                    updatedNode.InnerText = showSpeakerNotesInOutput.ToString();
                updatedNode = xpresentation.SelectSingleNode("presentation/properties/presentationTitle");
                if (updatedNode != null)
                    updatedNode.InnerText = this.presentationTitle;
                updatedNode = xpresentation.SelectSingleNode("presentation/properties/powerpointFile");
                if (updatedNode != null)
                    updatedNode.InnerText = Path.GetFileName(this.powerpointFile);
                // Narration use is written in the same "True"/"False" form.
                updatedNode = xpresentation.SelectSingleNode("presentation/properties/useNarrations");
                if (updatedNode != null)
                    updatedNode.InnerText = this.useNarrations.ToString();
                // The merged document overwrites the skeleton in Data.
                xpresentation.Save(this.outputPath + "\\Data\\authorPresentation.xml");
                this.excepObj.WriteLog(this.commonFieldsObject.LogFilePath, "UpdateXMLFile method completed successfully---\r\n");
            }
            catch (Exception ex)
            {
                // Logged and rethrown, so StartConversion reports the import as failed.
                this.excepObj.WriteLog(this.commonFieldsObject.LogFilePath, "UpdateXMLFile method failed with the Error Message :-" + ex.ToString() + "---\r\n");
                throw;
            }
            finally
            {
                // Clears the local reference whether the merge succeeded or not.
                xpresentation = null;
            }
        }

        /// <summary>
        /// Builds the searchable text of one slide from search.xml in the form "title\r\n\r\n%slide
        /// text\r\n\r\n#notes", the shape UpdateXMLFile splits on; returns an empty string when
        /// search.xml is missing.
        /// </summary>
        private string GetSlideText(int slideNumber)
        {
            // Stays empty when the search file exists but has no slide with this index.
            string retVal="";
            if (File.Exists(this.searchXMLPath))
            {
                XmlDocument xmlDoc = new XmlDocument();
                string slideHeader = "";
                // The search file is loaded again for every slide.
                xmlDoc.Load(searchXMLPath);
                XmlNode contentNode = xmlDoc.SelectSingleNode("content");
                StringBuilder slideContent = new StringBuilder();
                // Every slide element with a matching index attribute is used; several matches are
                // appended one after another.
                XmlNodeList slideNodeList = contentNode.SelectNodes("slide[@index='" + slideNumber + "']");
                foreach (XmlNode slideParentNode in slideNodeList)
                {
                    // A missing or blank title attribute falls back to "Slide N", for example
                    // "Slide 4".
                    if (slideParentNode.Attributes["title"] != null)
                    {
                        slideHeader = slideParentNode.Attributes["title"].InnerText;
                        // Only a non-blank title is kept and followed by the "%" marker that
                        // separates it from the slide text.
                        if (slideHeader.Trim().Length > 0)
                        {
                            Console.WriteLine(slideHeader.IndexOf("\"").ToString());
                            slideHeader += "\r\n\r\n%";
                        }
                        else slideHeader = "Slide " + slideNumber + "\r\n\r\n%";
                    }
                    else slideHeader = "Slide " + slideNumber + "\r\n\r\n%";
                    // The header always ends with "\r\n\r\n%", so the title can be split off even
                    // when the slide has no text.
                    slideContent.Append(slideHeader);
                    // Each slidetext entry is appended as its text (entities decoded) followed by a space.
                    XmlNodeList slideTextNodes = slideParentNode.SelectNodes("slidetext");
                    if (slideTextNodes != null)
                    {
                        foreach (XmlNode slideTextNode in slideTextNodes)
                        {
                            slideContent.Append(slideTextNode.InnerText.ToString() + " ");
                        }
                    }
                    // The "#" marker always follows, so the notes can be found even when there are
                    // none.
                    slideContent.Append("\r\n\r\n#");
                    slideTextNodes = slideParentNode.SelectNodes("slidenotes");
                    if (slideTextNodes != null)
                    {
                        foreach (XmlNode slideTextNode in slideTextNodes)
                        {
                            slideContent.Append(slideTextNode.InnerText.ToString() + " ");
                        }
                    }
                }
                // Quotes are turned into apostrophes, & into "and", and < and > into entities,
                // after the markers are in place, so the markers are not affected.
                retVal = slideContent.ToString();
                if (retVal.Length > 0)
                {
                    retVal = retVal.Replace("\"", "'");
                    retVal = retVal.Replace("“", "'");
                    retVal = retVal.Replace("”", "'");
                    // Any & in the text is replaced by the word "and".
                    retVal = retVal.Replace("&", "and");
                    retVal = retVal.Replace("<", "&lt;");
                    retVal = retVal.Replace(">", "&gt;");
                }

                // Returns the cleaned text, or the empty string when no matching slide was found.
                return retVal;
            }
            else return "";
        }

        //Method to make string from the milliseconds
        /// <summary>
        /// Gets the total duration time of the presentation
        /// </summary>
        /// <param name="milliSeconds">the total amount of milliseconds</param>
        private string ConvertMilliSecondsToString(long milliSeconds)
        {
            // Formats a millisecond count as "hh:mm:ss"; the milliseconds part is dropped, so 7500
            // gives "00:00:07" and 310000 gives "00:05:10".
            try
            {
                //Converting into timespan
                System.TimeSpan ts = new System.TimeSpan(0, 0, 0, 0, (int)milliSeconds);
                //Total duration of the media file in milliseconds
                string hh = ts.Hours.ToString(); ;
                // Single-digit parts get a leading zero, so 5 minutes shows as "05".
                string mm = ts.Minutes.ToString();
                string ss = ts.Seconds.ToString();
                string ms = ts.Milliseconds.ToString();
                if (hh.Length == 1) hh = "0" + hh;
                if (mm.Length == 1) mm = "0" + mm;
                if (ss.Length == 1) ss = "0" + ss;
                // Only the hours, minutes and seconds parts of the TimeSpan are used.
                return hh + ":" + mm + ":" + ss;
            }
            catch (Exception ex)
            {
                // Errors are copied into the shared excepObj and thrown as that type.
                excepObj.CustomisedMessage = ex.Message;
                excepObj.Description = ex.ToString();
                excepObj.SetExceptionType = WelteVan.APException.AuthorPointException.ExceptionType.SpecificException;
                throw excepObj;
            }
        }

        /// <summary>
        /// Reads the default settings and applies them: image quality to the converter and to
        /// imageQuality, plus audioQuality, useNarrations and showSpeakerNotesInOutput for later
        /// steps. It must run before the audio switch in StartConversion.
        /// </summary>
        private void SetConversionSettings()
        {
            Common.PresentationSettings defaultSettings = commonFieldsObject.GetDefaultSettings(false);
            // The settings store image quality on a small scale, multiplied by ten for the
            // converter, so "7" sends 70.
            if (defaultSettings.imagequality.Length > 0)
            {
                // A value that is not a whole number makes Convert.ToInt32 throw, which ends
                // StartConversion with a failed import.
                this.ppt2flash.SetImageQuality = System.Convert.ToInt32(defaultSettings.imagequality) * 10;
                this.imageQuality = System.Convert.ToInt32(defaultSettings.imagequality);
            }
            else
            {
                // Without a stored value the converter gets 90 and the project records 9.
                this.ppt2flash.SetImageQuality = 90;
                this.imageQuality = 9;
            }
            // The stored audio quality text is used as-is, so it must match one of the
            // StartConversion switch keywords to take effect.
            if (defaultSettings.audioquality.Length > 0)
            {
                //If the quailty is setup for the default setting get it otherwise it has been set for the rehearsal settings
                this.audioQuality = defaultSettings.audioquality;
            }
            else
            {
                // Empty audio quality falls back to "low".
                this.audioQuality = "low";
            }
            // Narrations are used only when the setting says "yes" ignoring case.
            if (defaultSettings.usenarrations.Length > 0 && defaultSettings.usenarrations.ToLower() == "yes")
            {
                this.useNarrations = true;
            }
            else
            {
                this.useNarrations = false;
                // Without narrations the audio quality is overridden with "exclude", which
                // switches audio off in StartConversion.
                this.audioQuality = "exclude";
            }
            // Speaker notes are kept only when the setting says "yes" ignoring case.
            if (defaultSettings.showspeakernotes.Length > 0 && defaultSettings.showspeakernotes.ToLower()=="yes")
            {
                this.showSpeakerNotesInOutput = true;
            }
            else
            {
                this.showSpeakerNotesInOutput = false;
            }
            // The completion is logged through excepObj like every other step.
            this.excepObj.WriteLog(this.commonFieldsObject.LogFilePath, "SetConversionSettings method completed ---- \r\n");
        }

        private void centerPanel_Paint(object sender, PaintEventArgs e)
        {

        }

      
        #region Form Controls

        /// <summary>
        /// Lets the user pick a new parent folder; the project folder becomes that folder plus the
        /// current title.
        /// </summary>
        private void changeLocationButton_Click(object sender, EventArgs e)
        {
            // Cancelling the folder dialog leaves the location unchanged.
            if (this.folderBrowserDialogObject.ShowDialog() == DialogResult.OK)
            {
                    //Proceed only if the target path has changed
                    if (presentationLocationTextBox.Text != folderBrowserDialogObject.SelectedPath)
                    {
                        // Only folders on drives listed by GetValidSystemDrives are accepted.
                        ArrayList tempSystemDriveDetails = commonFieldsObject.GetValidSystemDrives();
                        // The drive check takes the folder's root, so "D:\Work" is checked as "D:\"
                        // (and /home/me as /); a rejected choice is ignored without a message.
                        if (this.folderBrowserDialogObject.SelectedPath.Trim().Length > 0 && tempSystemDriveDetails.Contains(Path.GetPathRoot(this.folderBrowserDialogObject.SelectedPath)))
                        {
                            //Set the target directory text box as per the supplied target directory
                            presentationLocationTextBox.Text = this.outputPath = folderBrowserDialogObject.SelectedPath.TrimEnd('\\') + "\\" + this.presentationTitleTextBox.Text;
                            // Trailing backslashes are removed before joining, so "D:\" with title
                            // "Q3" gives "D:\Q3"; the button returns to "Send" so a finished
                            // dialog can send again to the new place.
                            this.importButton.Text = "Send";
                        }
                    }
            }
        }

        /// <summary>
        /// Starts aPLite.exe from the application's own folder.
        /// </summary>
        private void openaPLitebutton_Click(object sender, EventArgs e)
        {
            try
            {
                //open the presentation in the player (joined with the system's separator: Mono
                // takes the program's folder from this path)
             Process.Start(Path.Combine(Application.StartupPath, "aPLite.exe"));
            }
            catch (Exception ex)
            {
                // A failed start is logged and reported with a message box instead of being
                // thrown.
                this.excepObj.WriteLog(this.commonFieldsObject.LogFilePath, ex.ToString() + "\r\n");
                MessageBox.Show("Could not open aP Lite, try to open it manually from Start.", "Start aP Lite manually", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        #endregion

        #region Application Events
        /// <summary>
        /// Prevents the dialog from closing while the worker is alive, since the worker still calls
        /// back into the form through Invoke.
        /// </summary>
        private void SendToAplite_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // IsAlive is checked because conversionThread stays null until the first Send.
                if (this.conversionThread != null && this.conversionThread.IsAlive)
                {
                    MessageBox.Show("PowerPoint file is being sent to authorPOINT Lite.\r\nCancel the process before closing the window.", "Send to aP Lite in progress", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    // Setting Cancel keeps the form open; the user must stop the import with the
                    // Cancel button first.
                    e.Cancel = true;
                }

            }
            catch (System.Threading.ThreadAbortException ex) { ex = null; }
            catch (Exception ex) { ex = null; }
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer's component container before the base form cleans up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SendToAplite));
            this.mainTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.centerPanel = new System.Windows.Forms.Panel();
            this.loaderPictureBox = new System.Windows.Forms.PictureBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.openaPLitebutton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.importButton = new System.Windows.Forms.Button();
            this.changeLocationButton = new System.Windows.Forms.Button();
            this.saveAtLabel = new System.Windows.Forms.Label();
            this.statusPanel = new System.Windows.Forms.Label();
            this.titleLabel = new System.Windows.Forms.Label();
            this.presentationLocationTextBox = new System.Windows.Forms.TextBox();
            this.presentationTitleTextBox = new System.Windows.Forms.TextBox();
            this.headerPanel = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.folderBrowserDialogObject = new System.Windows.Forms.FolderBrowserDialog();
            this.mainTableLayoutPanel.SuspendLayout();
            this.centerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.loaderPictureBox)).BeginInit();
            this.headerPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainTableLayoutPanel
            // 
            this.mainTableLayoutPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.mainTableLayoutPanel.ColumnCount = 1;
            this.mainTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.mainTableLayoutPanel.Controls.Add(this.centerPanel, 0, 1);
            this.mainTableLayoutPanel.Controls.Add(this.headerPanel, 0, 0);
            this.mainTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.mainTableLayoutPanel.Name = "mainTableLayoutPanel";
            this.mainTableLayoutPanel.RowCount = 2;
            this.mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 29.55466F));
            this.mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 70.44534F));
            this.mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.mainTableLayoutPanel.Size = new System.Drawing.Size(545, 276);
            this.mainTableLayoutPanel.TabIndex = 0;
            // 
            // centerPanel
            // 
            this.centerPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.centerPanel.Controls.Add(this.loaderPictureBox);
            this.centerPanel.Controls.Add(this.groupBox1);
            this.centerPanel.Controls.Add(this.openaPLitebutton);
            this.centerPanel.Controls.Add(this.cancelButton);
            this.centerPanel.Controls.Add(this.importButton);
            this.centerPanel.Controls.Add(this.changeLocationButton);
            this.centerPanel.Controls.Add(this.saveAtLabel);
            this.centerPanel.Controls.Add(this.statusPanel);
            this.centerPanel.Controls.Add(this.titleLabel);
            this.centerPanel.Controls.Add(this.presentationLocationTextBox);
            this.centerPanel.Controls.Add(this.presentationTitleTextBox);
            this.centerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.centerPanel.Location = new System.Drawing.Point(3, 84);
            this.centerPanel.Name = "centerPanel";
            this.centerPanel.Size = new System.Drawing.Size(539, 189);
            this.centerPanel.TabIndex = 1;
            this.centerPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.centerPanel_Paint);
            // 
            // loaderPictureBox
            // 
            this.loaderPictureBox.Image = global::WelteVan.Lite.Properties.Resources.in_que1;
            this.loaderPictureBox.Location = new System.Drawing.Point(108, 79);
            this.loaderPictureBox.Name = "loaderPictureBox";
            this.loaderPictureBox.Size = new System.Drawing.Size(25, 25);
            this.loaderPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.loaderPictureBox.TabIndex = 20;
            this.loaderPictureBox.TabStop = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point(108, 129);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(396, 2);
            this.groupBox1.TabIndex = 19;
            this.groupBox1.TabStop = false;
            // 
            // openaPLitebutton
            // 
            this.openaPLitebutton.Enabled = false;
            this.openaPLitebutton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.openaPLitebutton.Location = new System.Drawing.Point(195, 143);
            this.openaPLitebutton.Name = "openaPLitebutton";
            this.openaPLitebutton.Size = new System.Drawing.Size(148, 23);
            this.openaPLitebutton.TabIndex = 18;
            this.openaPLitebutton.Text = "Open in authorPOINT Lite";
            this.openaPLitebutton.UseVisualStyleBackColor = true;
            this.openaPLitebutton.Click += new System.EventHandler(this.openaPLitebutton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cancelButton.Location = new System.Drawing.Point(430, 143);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 17;
            this.cancelButton.Text = "Close";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // importButton
            // 
            this.importButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.importButton.Location = new System.Drawing.Point(349, 143);
            this.importButton.Name = "importButton";
            this.importButton.Size = new System.Drawing.Size(75, 23);
            this.importButton.TabIndex = 16;
            this.importButton.Text = "Send";
            this.importButton.UseVisualStyleBackColor = true;
            this.importButton.Click += new System.EventHandler(this.importButton_Click);
            // 
            // changeLocationButton
            // 
            this.changeLocationButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.changeLocationButton.Location = new System.Drawing.Point(430, 47);
            this.changeLocationButton.Name = "changeLocationButton";
            this.changeLocationButton.Size = new System.Drawing.Size(75, 23);
            this.changeLocationButton.TabIndex = 15;
            this.changeLocationButton.Text = "Change";
            this.changeLocationButton.UseVisualStyleBackColor = true;
            this.changeLocationButton.Click += new System.EventHandler(this.changeLocationButton_Click);
            // 
            // saveAtLabel
            // 
            this.saveAtLabel.AutoSize = true;
            this.saveAtLabel.Location = new System.Drawing.Point(59, 53);
            this.saveAtLabel.Name = "saveAtLabel";
            this.saveAtLabel.Size = new System.Drawing.Size(45, 13);
            this.saveAtLabel.TabIndex = 14;
            this.saveAtLabel.Text = "Save At";
            // 
            // statusPanel
            // 
            this.statusPanel.AutoSize = true;
            this.statusPanel.BackColor = System.Drawing.Color.Transparent;
            this.statusPanel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.statusPanel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.statusPanel.Location = new System.Drawing.Point(139, 84);
            this.statusPanel.Name = "statusPanel";
            this.statusPanel.Size = new System.Drawing.Size(171, 13);
            this.statusPanel.TabIndex = 10;
            this.statusPanel.Text = "Click on Send to start the process ";
            this.statusPanel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // titleLabel
            // 
            this.titleLabel.AutoSize = true;
            this.titleLabel.Location = new System.Drawing.Point(15, 27);
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.Size = new System.Drawing.Size(91, 13);
            this.titleLabel.TabIndex = 13;
            this.titleLabel.Text = "Presentation Title";
            // 
            // presentationLocationTextBox
            // 
            this.presentationLocationTextBox.BackColor = System.Drawing.Color.White;
            this.presentationLocationTextBox.Location = new System.Drawing.Point(110, 50);
            this.presentationLocationTextBox.Name = "presentationLocationTextBox";
            this.presentationLocationTextBox.ReadOnly = true;
            this.presentationLocationTextBox.Size = new System.Drawing.Size(314, 21);
            this.presentationLocationTextBox.TabIndex = 12;
            // 
            // presentationTitleTextBox
            // 
            this.presentationTitleTextBox.Location = new System.Drawing.Point(110, 24);
            this.presentationTitleTextBox.Name = "presentationTitleTextBox";
            this.presentationTitleTextBox.Size = new System.Drawing.Size(314, 21);
            this.presentationTitleTextBox.TabIndex = 11;
            // 
            // headerPanel
            // 
            this.headerPanel.BackgroundImage = global::WelteVan.Lite.Properties.Resources._070607_splash_installer_01_1;
            this.headerPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.headerPanel.Controls.Add(this.label1);
            this.headerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.headerPanel.Location = new System.Drawing.Point(3, 3);
            this.headerPanel.Name = "headerPanel";
            this.headerPanel.Size = new System.Drawing.Size(539, 75);
            this.headerPanel.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Image = global::WelteVan.Lite.Properties.Resources.import_ppt_icon;
            this.label1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label1.Location = new System.Drawing.Point(9, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(334, 48);
            this.label1.TabIndex = 10;
            this.label1.Text = "              Sending PowerPoint to authorPOINT Lite ";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // SendToAplite
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(545, 276);
            this.Controls.Add(this.mainTableLayoutPanel);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "SendToAplite";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Send to authorPOINT Lite";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SendToAplite_FormClosing);
            this.Load += new System.EventHandler(this.SendToAplite_Load);
            this.mainTableLayoutPanel.ResumeLayout(false);
            this.centerPanel.ResumeLayout(false);
            this.centerPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.loaderPictureBox)).EndInit();
            this.headerPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
