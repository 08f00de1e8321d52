/*
 * Imports one presentation file into a new project folder and reports the outcome through
 * ConversionCompleteEvent with "Complete", "Failed", "Cancelled" or a path error. StartConversion
 * drives the whole run. It prepares the folders, asking about overwrites through a dialog whose
 * answer lands in messageResponse, copies the source file and writes a skeleton project XML. It
 * then hands conversion to PowerPointToFlash, whose per-slide events move each slide's movie and
 * image into place, fills the XML from the converter's output and bumps local statistics. Fields
 * such as outPutPath, presentationInfo and the string flags carry state between these steps, so
 * their order matters.
 */
#region NameSpaces..
using System;
using System.IO;
using System.Xml;
using System.Collections;
using System.Threading;
using System.Text;
using System.Windows.Forms;
using WelteVan.APException;
using SELVARIA.PPT2Flash;
using System.Collections.Generic;
#endregion

namespace WelteVan.Lite
{
    internal class ConvertPowerPoint
    {
        #region fields
        /// <summary>
        /// Full path of the source presentation; StartConversion checks that it exists before
        /// touching the disk.
        /// </summary>
        private string inputFilePath = "";
        /// <summary>
        /// Holds the parent directory at first; StartConversion appends the folder name, e.g.
        /// "C:\Projects" becomes "C:\Projects\Demo", and every later path is built from the new
        /// value, so a second StartConversion call on the same instance would nest the folder
        /// again.
        /// </summary>
        private string outPutPath = "";
        /// <summary>
        /// Used as the project folder name, the staging subfolder name, the copied file's name and
        /// the presentationTitle property in the project XML.
        /// </summary>
        private string presentationFolderName = "";
        /// <summary>
        /// Location of the copied source inside the project's PowerPoint folder; this copy, not the
        /// original, is what the converter reads.
        /// </summary>
        private string pptFilePath = "";
        /// <summary>
        /// Set only after a successful conversion, to search.xml in the project root; GetSlideText
        /// returns an empty string while this file is missing.
        /// </summary>
        private string searchXMLPath = "";
        /// <summary>
        /// One shared exception object: it writes the log and, with its message fields filled, is
        /// itself the exception thrown by the wrapping catch blocks.
        /// </summary>
        private WelteVan.APException.AuthorPointException excepObj = null;
        /// <summary>
        /// Size in bytes of the copied file; it stays 0 if it cannot be read, which
        /// UpdateCustomerInfo counts in its smallest bucket.
        /// </summary>
        private long powerPointSize;
        /// <summary>
        /// Thumbnail size passed to the converter, 200 wide by 150 high.
        /// </summary>
        private int slideThumbnailsHeight = 150;
        private int slideThumbnailsWidth = 200;
        /// <summary>
        /// Total slide count as last reported by the converter's progress event; it stays 0 if no
        /// slide was processed.
        /// </summary>
        private double slidesInPresentation;
        /// <summary>
        /// Supplies the log path, default settings, profile and template; it must be set before
        /// StartConversion, whose first statement logs through it.
        /// </summary>
        private Common commonFieldsObject;
        /// <summary>
        /// Raised with "Complete", "Failed", "Cancelled" or a path error text; StartConversion
        /// invokes it without a null check, so a handler must be attached before the run starts.
        /// </summary>
        internal delegate void ConversionComplete(string errorMessage);
        internal event ConversionComplete ConversionCompleteEvent;

        /// <summary>
        /// Raised with the project path just before an existing project is overwritten; the
        /// subfolders are created right after it returns, and it is also invoked without a null
        /// check.
        /// </summary>
        internal delegate void DeletePresentationOnOverwright(string presentationPath);
        internal event DeletePresentationOnOverwright DeletePresentationOnOverwrightEvent;
        /// <summary>
        /// The form that owns the import: status updates go through its Invoke, and one overwrite
        /// path makes it the dialog's owner.
        /// </summary>
        private Import AccessImportObject;
        /// <summary>
        /// Shared buffer: InitializeXML builds the skeleton XML in it, then UpdateXMLFile clears it
        /// and reuses it for the slide fragments.
        /// </summary>
        private StringBuilder presentationInfo = null;

        /// <summary>
        /// Flags kept as "true"/"false" strings; UpdateXMLFile sets them from the converter's XML
        /// and UpdateCustomerInfo parses them with Convert.ToBoolean, so they must keep that
        /// spelling.
        /// </summary>
        private string hasAudio = "false";
        private string autoNavigate = "false";
        private string hasAnimations = "false";
        /// <summary>
        /// Whole-presentation duration as hh:mm:ss text, filled by UpdateXMLFile.
        /// </summary>
        private string totalTime = "0";
        /// <summary>
        /// Raw audio value read from the converter's XML and written back unchanged into the
        /// project XML.
        /// </summary>
        private string audio = "";
        private string hasTransitions = "false";
        private string navigateOnClick = "false";
        /// <summary>
        /// Frames per second handed to the converter.
        /// </summary>
        private int frameRate = 20;
        private bool showSpeakerNotesInOutput;
        private string presentationTitle = "";
        /// <summary>
        /// Created in StartConversion after InitializeXML; SetConversionSettings writes the image
        /// quality into it, so it must exist before that call.
        /// </summary>
        private PowerPointToFlash ppt2flash = null;
        private bool useNarrations;
        private aPLiteMessageBox aPLiteMessageBoxObject;
        /// <summary>
        /// Last overwrite answer, starting as Yes; the dialog's response event replaces it and
        /// CreateProjectFolders branches on it.
        /// </summary>
        private aPLiteMessageBox.MessageResult messageResponse = aPLiteMessageBox.MessageResult.Yes;
        #endregion

        #region constructor
        /// <summary>
        /// this constructor is called from Access
        /// </summary>
        /// <param name="accessCalledObject"></param>
        public ConvertPowerPoint(Import accessCalledObject)
        {
            // Keeps the calling form for status updates and dialog ownership, and creates the
            // exception object used for both logging and thrown errors.
            AccessImportObject = accessCalledObject;
            excepObj = new WelteVan.APException.AuthorPointException();
        }
        #endregion


        #region properties
        /// <summary>
        /// The title of the presentation 
        /// </summary>
        /// <value></value>
        public string PresentationTitle
        {
            // Only the skeleton's title element uses this value; the presentationTitle property in
            // the project XML is filled from the folder name instead.
            set { presentationTitle = value; }
        }
        /// <summary>
        /// the path where the ppt is
        /// </summary>
        /// <value></value>
        public string PowerPointFilePath
        {
            get { return inputFilePath; }
            set { inputFilePath = value; }
        }

        /// <summary>
        /// The folder name of the presentation
        /// </summary>
        /// <value></value>
        public string PresentationFolderName
        {
            set { presentationFolderName = value; }
        }
        /// <summary>
        /// the path where the project is to be created
        /// </summary>
        /// <value></value>
        public string OutPutPath
        {
            get { return outPutPath; }
            set { outPutPath = value; }
        }
        /// <summary>
        /// Sets the common fields object used for settings, profile and logging
        /// </summary>
        /// <value></value>
        internal Common SetCommonFieldsObject
        {
            set { commonFieldsObject = value; }
        }

        /// <summary>
        /// Exposes the last overwrite answer, including Cancel when the dialog was closed that way.
        /// </summary>
        internal aPLiteMessageBox.MessageResult GetOverriteMessageResult
        {
            get
            {
                return messageResponse;
            }
        }
        /// <summary>
        /// The audio quality of the output
        /// </summary>
        private string audioQuality = "medium";// default to medium
        /// <summary>
        /// The image quality of the output .. 1-10
        /// </summary>
        private int imageQuality = 9;// default to 9
        #endregion
        /// <summary>
        /// Method called for acutal conversion.
        /// </summary>
        public void StartConversion()
        {
            try
            {
                excepObj.WriteLog(commonFieldsObject.LogFilePath, "Entered StartConversion method in ConvertPowerPoint class---- \r\n");
                // Status updates are marshalled through the form's Invoke with a key ("statusBar",
                // "progressBar", "listitem" or "presentationinfo") and a text value.
                AccessImportObject.Invoke(AccessImportObject.updateStatusObject, new object[2] { "statusBar", "Initializing import of " + presentationFolderName });
                // One dialog is built per run and reused for every overwrite question; its event
                // handler copies the chosen button into messageResponse, which
                // CreateProjectFolders reads after ShowDialog returns.
                aPLiteMessageBoxObject = new aPLiteMessageBox(
                        "Presentation exists!", "There is already a presentation folder existing at the location you specified.\r\nDo you wish to overwrite it?",
                        aPLiteMessageBox.MessageStyle.Question, aPLiteMessageBox.MessageButtons.YesYesToAllNoNoYoAll); // here if user have not presetted the behavior
                aPLiteMessageBoxObject.MessageResponseEvent += new aPLiteMessageBox.MessageResponse(aPLiteMessageBoxObject_MessageResponseEvent);
                // A missing source file skips all disk work and reports the path error text
                // instead.
                if (File.Exists(inputFilePath))
                {
                    #region creating folder and directories for conversion.

                    // Turns the parent path into the project path, e.g. "C:\Projects" with folder
                    // "Demo" gives "C:\Projects\Demo".
                    this.outPutPath = this.outPutPath + "\\" + presentationFolderName;
                    // The copied source is always named after the folder with a .ppt extension,
                    // e.g. "C:\Projects\Demo\PowerPoint\Demo.ppt".
                    this.pptFilePath = this.outPutPath + "\\PowerPoint\\" + presentationFolderName + ".ppt";

                    // False means the user declined or cancelled; nothing has been copied yet and
                    // no completion event is raised on this path.
                    if (!this.CreateProjectFolders())
                    {
                        return;//if cancelled return to the parent method
                    }
                    #endregion
                    //copy powerpoint file to PowerPoint folder under Project folder
                    File.Copy(this.inputFilePath, this.pptFilePath, true);

                    //get ppt file size
                    try
                    {
                        // Size is measured on the copy; any failure leaves powerPointSize at 0 and
                        // is swallowed, so statistics cannot stop the import.
                        if (File.Exists(this.pptFilePath))
                        {
                            FileInfo powerpointFileInfo = new FileInfo(this.pptFilePath);
                            powerPointSize = powerpointFileInfo.Length;
                        }
                    }
                    catch { }
                    excepObj.WriteLog(commonFieldsObject.LogFilePath, "Copied powerpoint file to PowerPoint folder---- \r\n");

                    excepObj.WriteLog(commonFieldsObject.LogFilePath, "InitializeXML method called---- \r\n");

                    // Needs the Data folder created above; writes the skeleton project XML that
                    // UpdateXMLFile fills in later.
                    this.InitializeXML();

                    ppt2flash = new PowerPointToFlash();

                    excepObj.WriteLog(commonFieldsObject.LogFilePath, "SetConversionSettings method called ---- \r\n");

                    // Must run after ppt2flash exists, since it sets the converter's image
                    // quality, and before the switch below, since it may change audioQuality to
                    // "exclude".
                    SetConversionSettings();

                    // Maps each extra thumbnail file name to its "width,height" text for the
                    // converter.
                    Hashtable ht = new Hashtable();
                    ht.Add("Slide-118_88.jpg", "118,88");
                    ht.Add("Slide-180_135.jpg", "180,135");

                    bool IsConversionSuccessful = false;

                    ppt2flash.ThumbNailInfo = ht;

                    // SlideFlashCreated moves each slide's files into the project; SlideProcessed
                    // updates progress and the slide count.
                    ppt2flash.SlideFlashCreatedEvent += new PowerPointToFlash.SlideFlashCreated(ppt2flash_SlideFlashCreatedEvent);
                    ppt2flash.SlideProcessedEvent += new PowerPointToFlash.SlideProcessed(ppt2flash_SlideProcessedEvent);

                    // The thread culture's decimal separator, e.g. "," under many European
                    // cultures, is handed to the converter so its number text matches this thread.
                    ppt2flash.SetDecimalCharacter = System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator;

                    excepObj.WriteLog(commonFieldsObject.LogFilePath, "Decimal separator is-: " + System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator + " ---\r\n");


                    excepObj.WriteLog(commonFieldsObject.LogFilePath, "Audio quality is-: " + this.audioQuality + " ---\r\n");


                    excepObj.WriteLog(commonFieldsObject.LogFilePath, "Conversion Wrapper method ConvertPowerPointToFlash called ---\r\n");
                    // Every branch makes the same call except for the audio setting, with output
                    // going to a staging subfolder named like the project, e.g. "...\Demo\Demo";
                    // unrecognised values fall to Low, the same as "low", and "exclude" maps to
                    // None.
                    switch (audioQuality.ToLower())
                    {
                        case ("very low"):
                            IsConversionSuccessful = ppt2flash.ConvertPowerPointToFlash(this.pptFilePath, this.outPutPath + "\\" + presentationFolderName,
                                                                                SELVARIA.PPT2Flash.PowerPointToFlash.SlideNavigationSettings.Linear, true, slideThumbnailsWidth,
                                                                                slideThumbnailsHeight, useNarrations, this.frameRate, SELVARIA.PPT2Flash.PowerPointToFlash.AudioQualitySettings.VeryLow,
                                                                                true, false);
                            break;
                        case ("medium"):
                            IsConversionSuccessful = ppt2flash.ConvertPowerPointToFlash(this.pptFilePath, this.outPutPath + "\\" + presentationFolderName,
                                                            SELVARIA.PPT2Flash.PowerPointToFlash.SlideNavigationSettings.Linear, true, slideThumbnailsWidth,
                                                            slideThumbnailsHeight, useNarrations, this.frameRate, SELVARIA.PPT2Flash.PowerPointToFlash.AudioQualitySettings.Medium,
                                                            true, false);
                            break;
                        case ("high"):
                            IsConversionSuccessful = ppt2flash.ConvertPowerPointToFlash(this.pptFilePath, this.outPutPath + "\\" + presentationFolderName,
                                                            SELVARIA.PPT2Flash.PowerPointToFlash.SlideNavigationSettings.Linear, true, slideThumbnailsWidth,
                                                            slideThumbnailsHeight, useNarrations, this.frameRate, SELVARIA.PPT2Flash.PowerPointToFlash.AudioQualitySettings.High,
                                                            true, false);
                            break;
                        case ("low"):
                            IsConversionSuccessful = ppt2flash.ConvertPowerPointToFlash(this.pptFilePath, this.outPutPath + "\\" + presentationFolderName,
                                                                                SELVARIA.PPT2Flash.PowerPointToFlash.SlideNavigationSettings.Linear, true, slideThumbnailsWidth,
                                                                                slideThumbnailsHeight, useNarrations, this.frameRate, SELVARIA.PPT2Flash.PowerPointToFlash.AudioQualitySettings.Low,
                                                                                true, false);
                            break;
                        case ("exclude"):
                            IsConversionSuccessful = ppt2flash.ConvertPowerPointToFlash(this.pptFilePath, this.outPutPath + "\\" + presentationFolderName,
                                                                                SELVARIA.PPT2Flash.PowerPointToFlash.SlideNavigationSettings.Linear, true, slideThumbnailsWidth,
                                                                                slideThumbnailsHeight, useNarrations, this.frameRate, SELVARIA.PPT2Flash.PowerPointToFlash.AudioQualitySettings.None,
                                                                                true, false);
                            break;
                        default:
                            IsConversionSuccessful = ppt2flash.ConvertPowerPointToFlash(this.pptFilePath, this.outPutPath + "\\" + presentationFolderName,
                                                                                SELVARIA.PPT2Flash.PowerPointToFlash.SlideNavigationSettings.Linear, true, slideThumbnailsWidth,
                                                                                slideThumbnailsHeight, useNarrations, this.frameRate, SELVARIA.PPT2Flash.PowerPointToFlash.AudioQualitySettings.Low,
                                                                                true, false);
                            break;
                    }
                    if (IsConversionSuccessful)
                    {
                        excepObj.WriteLog(commonFieldsObject.LogFilePath, "Conversion Successful... ---\r\n");

                        // Non-image files in the staging root are lifted into the project:
                        // slides.xml into Slides, everything else into the root, which is where
                        // UpdateXMLFile and GetSlideText later look for authorPresentation.xml and
                        // search.xml. Images are skipped because the slide event and the thumbnail
                        // loop place them.
                        DirectoryInfo DirInfo = new DirectoryInfo(this.outPutPath + "\\" + presentationFolderName);
                        FileInfo[] FI = DirInfo.GetFiles();

                        foreach (FileInfo FileItem in FI)
                        {
                            if (!FileItem.Name.ToLower().EndsWith(".jpg"))
                            {
                                if (FileItem.Name.Trim().ToLower() == "slides.xml")
                                {
                                    File.Copy(FileItem.FullName, this.outPutPath + "\\Slides\\" + FileItem.Name, true);
                                }
                                else
                                {
                                    File.Copy(FileItem.FullName, this.outPutPath + "\\" + FileItem.Name, true);
                                }
                            }
                        }
                        excepObj.WriteLog(commonFieldsObject.LogFilePath, "Files copied from the conversion folder---\r\n");
                        // Thumbnails from the staging ThumbNails folder go to the project's Images
                        // folder, replacing same-named files; GetFiles throws if that folder is
                        // absent, and the run then ends in "Failed".
                        DirInfo = new DirectoryInfo(this.outPutPath + "\\" + presentationFolderName + "\\ThumbNails");
                        FI = DirInfo.GetFiles();
                        foreach (FileInfo FileItem in FI)
                        {
                            File.Copy(FileItem.FullName, this.outPutPath + "\\Images\\" + FileItem.Name, true);

                        }
                        excepObj.WriteLog(commonFieldsObject.LogFilePath, "Thumbnails for authorSTREAM copied---\r\n");
                        // Removing the staging folder is best effort; a failure leaves it on disk
                        // but does not stop the import.
                        try
                        {
                            Directory.Delete(this.outPutPath + "\\" + presentationFolderName, true);
                        }
                        catch { }


                        // Must be set before UpdateXMLFile, because GetSlideText reads this file
                        // for every slide.
                        this.searchXMLPath = this.outPutPath + "\\search.xml";
                        excepObj.WriteLog(commonFieldsObject.LogFilePath, "UpdateXMLFile method called---\r\n");
                        // do the xml operations
                        this.UpdateXMLFile();
                        // update the local usage statistics

                        this.UpdateCustomerInfo();
                        // UpdateCustomerInfo runs after UpdateXMLFile because it reads the flags
                        // that method sets. If a handler of this event throws, the general catch
                        // below raises the event a second time with "Failed".
                        ConversionCompleteEvent("Complete"); //Invoking the conversionComplete event Success

                        excepObj.WriteLog(commonFieldsObject.LogFilePath, "PowerPoint file imported successfully---\r\n");
                    }
                    else
                    {
                        excepObj.WriteLog(commonFieldsObject.LogFilePath, "PowerPoint import failed---\r\n");
                        ConversionCompleteEvent("Failed");//Invoking the conversionComplete event failed!. 
                    }
                }
                else
                {
                    excepObj.WriteLog(commonFieldsObject.LogFilePath, "PowerPoint import failed---\r\n");
                    ConversionCompleteEvent("PowerPoint file path is incorrect.");//Invoking the conversionComplete event Failed!!. 
                }
            }
            catch (System.Threading.ThreadAbortException)
            {
                // A ThreadAbortException means the thread running this method was aborted; the
                // runtime re-raises it once this block ends, so the thread still stops after the
                // event handler returns.
                excepObj.WriteLog(commonFieldsObject.LogFilePath, "PowerPoint import cancelled---\r\n");
                ConversionCompleteEvent("Cancelled");//Invoking the conversionComplete event Failed!!. 
            }
            catch (Exception e)
            {
                // Any other failure, including those rethrown by CreateProjectFolders,
                // InitializeXML and UpdateXMLFile, is reduced to "Failed"; the details exist only
                // in the log those methods write.
                excepObj.WriteLog(commonFieldsObject.LogFilePath, "PowerPoint import failed---\r\n");
                ConversionCompleteEvent("Failed");//Invoking the conversionComplete event Failed!!. 
            }
        }

        /// <summary>
        /// Method to update the usage statistics in the local lite info file
        /// </summary>
        private void UpdateCustomerInfo()
        {
            XmlDocument liteXML = null;
            try
            {
                // Statistics live in a settings file under the user's personal documents folder;
                // if it is absent nothing is counted.
                string fileLocation = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\selriRel Projects\\Settings\\liteinfo.xml";
                if (File.Exists(fileLocation))
                {

                    liteXML = new XmlDocument();
                    // Clearing XmlResolver stops the load from fetching external resources such as
                    // DTDs; the same is done for every XML load in this class.
                    liteXML.XmlResolver = null;
                    liteXML.Load(fileLocation);

                    // Size buckets by bytes: under 500000 low, under 1000000 medium, under 2000000
                    // high, else veryhigh; e.g. 750000 bytes adds one to the medium attribute. A
                    // missing attribute or non-numeric count throws, the outer catch swallows it
                    // and Save is never reached.
                    XmlNode node = liteXML.SelectSingleNode("presentation/pptsize");
                    if (node != null)
                    {
                        if (this.powerPointSize < 500000)
                        {
                            int newCount = Convert.ToInt32(node.Attributes["low"].Value) + 1;
                            node.Attributes["low"].Value = newCount.ToString();
                        }
                        else if (this.powerPointSize < 1000000)
                        {
                            int newCount = Convert.ToInt32(node.Attributes["medium"].Value) + 1;
                            node.Attributes["medium"].Value = newCount.ToString();
                        }
                        else if (this.powerPointSize < 2000000)
                        {
                            int newCount = Convert.ToInt32(node.Attributes["high"].Value) + 1;
                            node.Attributes["high"].Value = newCount.ToString();
                        }
                        else
                        {
                            int newCount = Convert.ToInt32(node.Attributes["veryhigh"].Value) + 1;
                            node.Attributes["veryhigh"].Value = newCount.ToString();
                        }
                    }

                    // Slide-count buckets: under 10 low, under 30 medium, under 60 high, else
                    // veryhigh; e.g. 25 slides increments medium.
                    node = liteXML.SelectSingleNode("presentation/slides");
                    if (node != null)
                    {
                        if (this.slidesInPresentation < 10)
                        {
                            int newCount = Convert.ToInt32(node.Attributes["low"].Value) + 1;
                            node.Attributes["low"].Value = newCount.ToString();
                        }
                        else if (this.slidesInPresentation < 30)
                        {
                            int newCount = Convert.ToInt32(node.Attributes["medium"].Value) + 1;
                            node.Attributes["medium"].Value = newCount.ToString();
                        }
                        else if (this.slidesInPresentation < 60)
                        {
                            int newCount = Convert.ToInt32(node.Attributes["high"].Value) + 1;
                            node.Attributes["high"].Value = newCount.ToString();
                        }
                        else
                        {
                            int newCount = Convert.ToInt32(node.Attributes["veryhigh"].Value) + 1;
                            node.Attributes["veryhigh"].Value = newCount.ToString();
                        }
                    }

                    // autoNavigate is the inverse of navigationonclick, so a presentation not
                    // advanced by clicks counts as rehearsed; each counter here is the node's
                    // trimmed text plus one.
                    if (Convert.ToBoolean(autoNavigate))
                    {
                        // this means navigation is rehearsed
                        node = liteXML.SelectSingleNode("presentation/powerpoint/rehearsed");
                        if (node != null)
                        {
                            int newCount = Convert.ToInt32(node.InnerText.Trim()) + 1;
                            node.InnerText = newCount.ToString().Trim();
                        }
                    }

                    if (Convert.ToBoolean(hasAnimations))
                    {
                        // this means it does have animations
                        node = liteXML.SelectSingleNode("presentation/powerpoint/withanimations");
                        if (node != null)
                        {
                            int newCount = Convert.ToInt32(node.InnerText.Trim()) + 1;
                            node.InnerText = newCount.ToString().Trim();
                        }
                    }

                    if (Convert.ToBoolean(hasAudio))
                    {
                        // this means it does have audio
                        node = liteXML.SelectSingleNode("presentation/powerpoint/withaudio");
                        if (node != null)
                        {
                            int newCount = Convert.ToInt32(node.InnerText.Trim()) + 1;
                            node.InnerText = newCount.ToString().Trim();
                        }
                    }
                    // Saving last means no partial counts are written when an earlier step fails.
                    liteXML.Save(fileLocation);
                }
            }

            catch { }
            finally
            {
                liteXML = null;
            }


        }


        /// <summary>
        /// Method to update the authorPOINT .xml file
        /// </summary>
        private void UpdateXMLFile()
        {
            XmlDocument projectXML = null;
            try
            {

                projectXML = new XmlDocument();
                projectXML.XmlResolver = null;
                // First pass: reads the converter's own authorPresentation.xml from the project
                // root to learn the presentation's properties; the same XmlDocument is reloaded
                // from the Data folder later.
                projectXML.Load(outPutPath + "\\authorPresentation.xml");


                XmlNode node = projectXML.SelectSingleNode("presentation/properties/audio");
                if (node != null)
                {
                    // The raw value is kept so it can be written back unchanged; only "on" sets
                    // hasAudio.
                    audio = node.InnerText.ToLower().Trim();
                    if (audio == "on") hasAudio = "true";
                    else hasAudio = "false";
                }

                node = projectXML.SelectSingleNode("presentation/properties/navigationonclick");
                if (node != null)
                {
                    navigateOnClick = node.InnerText.ToLower().Trim();
                    // Inverse mapping, e.g. "false" gives autoNavigate "true"; navigateOnClick
                    // itself is kept for the project XML.
                    if (navigateOnClick == "false") autoNavigate = "true";
                    else autoNavigate = "false";
                }


                node = projectXML.SelectSingleNode("presentation/properties/animations");
                if (node != null)
                {
                    // Anything other than "false", even empty text, counts as having animations;
                    // transitions below follow the same rule.
                    if (node.InnerText.ToLower().Trim() == "false") hasAnimations = "false";
                    else hasAnimations = "true";
                }


                node = projectXML.SelectSingleNode("presentation/properties/transitions");
                if (node != null)
                {
                    if (node.InnerText.ToLower().Trim() == "false") hasTransitions = "false";
                    else hasTransitions = "true";
                }

                node = projectXML.SelectSingleNode("presentation/properties/totaltime");
                if (node != null)
                {
                    // totaltime is read as whole seconds and scaled to milliseconds, e.g. 90
                    // becomes 90000 and then "00:01:30"; non-numeric text throws and fails the
                    // import.
                    totalTime = ConvertMilliSecondsToString(Convert.ToInt64(node.InnerText.Trim()) * 1000);
                }

                // get the slide information
                AccessImportObject.Invoke(AccessImportObject.updateStatusObject, new object[2] { "presentationinfo", this.hasAudio + "," + this.autoNavigate + "," + this.hasAnimations + "," + this.totalTime });
                // Each slide element from the converter becomes one fragment appended to
                // presentationInfo.
                XmlNodeList slideNodeList = projectXML.SelectNodes("presentation/slides/slide");
                // Clears the skeleton left by InitializeXML, which is already on disk.
                presentationInfo.Remove(0, presentationInfo.Length);
                string slideKeywords = "";
                foreach (XmlNode slideNode in slideNodeList)
                {
                    // GetSlideText returns title, the marker "\r\n\r\n%", body, the marker
                    // "\r\n\r\n#", then notes; if either marker is missing, as with the empty text
                    // returned when search.xml is absent, Substring throws and the import fails.
                    string slideText = GetSlideText(Convert.ToInt32(slideNode.Attributes["index"].Value));

                    string title = slideText.Substring(0, slideText.IndexOf("\r\n\r\n%"));
                    // Both markers are five characters long, hence + 5; e.g. "Intro\r\n\r\n%Hello
                    // \r\n\r\n#Say hi " yields title "Intro", contents "Hello " and notes "Say hi
                    // ".
                    string notesText = slideText.Substring(slideText.IndexOf("\r\n\r\n#") + 5);
                    string slideContents = slideText.Substring(slideText.IndexOf("\r\n\r\n%") + 5, slideText.IndexOf("\r\n\r\n#") - (slideText.IndexOf("\r\n\r\n%") + 5));
                    // Keywords come only from the first slide's title, with vertical-tab
                    // characters removed.
                    if (slideNode.Attributes["index"].Value == "1")
                    {
                        if (title.ToLower() != "slide1")
                            slideKeywords = title.Trim().Replace("\u000B", "");
                        else
                        {
                            if (title.ToLower() != "slide" + slideNode.Attributes["index"].Value)
                            {
                                if (slideKeywords != "")
                                    slideKeywords = slideKeywords + "," + title.Trim().Replace("\u000B", "");
                                else
                                    slideKeywords = title.Trim().Replace("\u000B", "");
                            }
                        }
                    }

                    // Fragments are joined with no wrapper and later assigned as the slides node's
                    // InnerXml, which parses them, so every fragment must be well-formed XML.
                    presentationInfo.Append("<slide id=\"" + slideNode.Attributes["index"].Value + "\">\r\n");
                    // transition, width, height, fileurl and totalframes are required child nodes;
                    // a missing one throws here and fails the import.
                    presentationInfo.Append("<transition>" + slideNode.SelectSingleNode("transition").InnerText.Trim() + "</transition>\r\n");
                    presentationInfo.Append("<width>" + slideNode.SelectSingleNode("width").InnerText.Trim() + "</width>\r\n");
                    presentationInfo.Append("<height>" + slideNode.SelectSingleNode("height").InnerText.Trim() + "</height>\r\n");

                    string url = slideNode.SelectSingleNode("fileurl").InnerText.Trim();
                    // Keeps only the file name, e.g. "C:\Work\slide3.swf" becomes "slide3.swf",
                    // and points it at the project's Slides folder, where SlideFlashCreated placed
                    // the movie.
                    url = url.Substring(url.LastIndexOf("\\") + 1);

                    presentationInfo.Append("<fileUrl>Slides/" + url + "</fileUrl>\r\n");

                    System.Drawing.Bitmap bmp = null;
                    // append the thumb info
                    string thumbName = url.ToLower().Replace(".swf", ".jpg");
                    string thumbPath = this.outPutPath + "\\Images\\" + thumbName;
                    if (File.Exists(thumbPath))
                    {
                        // The bitmap is read (through a stream, as a copy) only for its pixel
                        // height and width for the attributes.
                        bmp = (System.Drawing.Bitmap)commonFieldsObject.GetImageAsGraphics(thumbPath, 0, 0);
                        presentationInfo.Append("<slideImage height =\"" + Convert.ToString(bmp.Height)
                            + "\" width=\"" + Convert.ToString(bmp.Width) + "\">Images/" + thumbName + "</slideImage>\r\n");
                        bmp.Dispose();
                    }

                    presentationInfo.Append("<title><![CDATA[" + title.Trim().Replace("\u000B", "") + "]]></title>\r\n");
                    // A notes element is always emitted; its text is empty unless the settings
                    // asked for speaker notes.
                    if (showSpeakerNotesInOutput)
                    {
                        presentationInfo.Append("<notes><![CDATA[" + notesText.Replace("\u000B", "") + "]]></notes>\r\n");
                    }
                    else
                    {
                        presentationInfo.Append("<notes><![CDATA[]]></notes>\r\n");
                    }
                    presentationInfo.Append("<slideText><![CDATA[" + slideContents.Replace("\u000B", "") + "]]></slideText>\r\n");

                    // Animation markup from the converter is copied verbatim when present.
                    if (slideNode.SelectSingleNode("animations") != null)
                    {
                        presentationInfo.Append("<animations>\r\n");
                        presentationInfo.Append(slideNode.SelectSingleNode("animations").InnerXml.Trim() + "\r\n");
                        presentationInfo.Append("</animations>\r\n");
                    }
                    presentationInfo.Append("<waitforuser>false</waitforuser>\r\n");
                    presentationInfo.Append("<totalframes>" + slideNode.SelectSingleNode("totalframes").InnerText.Trim() + "</totalframes>\r\n");
                    // Slide duration divides by frameRate (20 per second): e.g. 100 frames gives 100 / 20
                    // = 5 seconds, 5000 ms, "00:00:05".
                    int millseconds = Convert.ToInt32((Convert.ToDouble(slideNode.SelectSingleNode("totalframes").InnerText.Trim())
                                                           / Convert.ToDouble(frameRate)) * 1000);

                    presentationInfo.Append("<time>" + ConvertMilliSecondsToString(millseconds) + "</time>\r\n");
                    presentationInfo.Append("</slide>");
                }
                // Second pass: loads the skeleton that InitializeXML wrote to Data and fills its
                // placeholders; any node that is missing is silently skipped.
                projectXML.Load(outPutPath + "\\Data\\authorPresentation.xml");

                node = projectXML.SelectSingleNode("presentation/slides");
                // Setting InnerXml replaces the empty slides element with the parsed slide
                // fragments.
                if (node != null) node.InnerXml = presentationInfo.ToString();

                node = projectXML.SelectSingleNode("presentation/properties/audio");
                if (node != null) node.InnerText = audio;


                node = projectXML.SelectSingleNode("presentation/properties/navigationonclick");
                if (node != null) node.InnerText = navigateOnClick;



                node = projectXML.SelectSingleNode("presentation/properties/animations");
                if (node != null) node.InnerText = hasAnimations;



                node = projectXML.SelectSingleNode("presentation/properties/transitions");
                if (node != null) node.InnerText = hasTransitions;

                node = projectXML.SelectSingleNode("presentation/properties/presentationKeywords");
                if (node != null) node.InnerText = slideKeywords;

                node = projectXML.SelectSingleNode("presentation/properties/imageQuality");
                if (node != null) node.InnerText = imageQuality.ToString();

                node = projectXML.SelectSingleNode("presentation/properties/audioQuality");
                if (node != null) node.InnerText = audioQuality;


                node = projectXML.SelectSingleNode("presentation/properties/showslidenotesinoutput");
                if (node != null) node.InnerText = showSpeakerNotesInOutput.ToString();
                                
                node = projectXML.SelectSingleNode("presentation/properties/presentationTitle");
                // presentationTitle and powerpointFile both derive from the folder name, matching
                // the copy made in StartConversion, e.g. "Demo" and "Demo.ppt".
                if (node != null) node.InnerText = presentationFolderName;


                node = projectXML.SelectSingleNode("presentation/properties/powerpointFile");
                if (node != null) node.InnerText = presentationFolderName + ".ppt";

                node = projectXML.SelectSingleNode("presentation/properties/useNarrations");
                if (node != null) node.InnerText = useNarrations.ToString();
                // Saved over the same Data file it was loaded from.
                projectXML.Save(outPutPath + "\\Data\\authorPresentation.xml");
                excepObj.WriteLog(commonFieldsObject.LogFilePath, "UpdateXMLFile method completed successfully---\r\n");
            }
            catch (Exception e)
            {
                // The failure is logged with full details and rethrown, so StartConversion reports
                // "Failed".
                excepObj.WriteLog(commonFieldsObject.LogFilePath, "UpdateXMLFile method failed with the Error Message :-" + e.ToString() + "---\r\n");
                throw;
            }
            finally
            {
                projectXML = null;
            }
        }

        /// <summary>
        /// Method to set the conversion settings
        /// </summary>
        private void SetConversionSettings()
        {
            // Reads the stored defaults; an empty string in any setting means keep the built-in
            // value.
            Common.PresentationSettings presentationSettings = commonFieldsObject.GetDefaultSettings(false);

            if (presentationSettings.imagequality.Length > 0)
            {
                // Settings hold quality on a 1-10 scale and the converter gets ten times that,
                // e.g. "7" gives 70 and the default 9 gives 90; non-numeric text throws. The
                // unscaled value is kept for the project XML.
                this.ppt2flash.SetImageQuality = Convert.ToInt32(presentationSettings.imagequality) * 10;
                this.imageQuality = Convert.ToInt32(presentationSettings.imagequality);
            }
            else
            {
                ppt2flash.SetImageQuality = imageQuality * 10;
            }

          

            // Stored as given; StartConversion lowercases it when choosing the converter's audio
            // setting.
            if (presentationSettings.audioquality.Length > 0)
            {
                this.audioQuality = presentationSettings.audioquality;
            }

            // Narrations are on only for "yes" in any letter case; otherwise audio is forced to
            // "exclude", overriding any quality set above, and the project XML records that value.
            if ((presentationSettings.usenarrations.Length > 0) && (presentationSettings.usenarrations.ToLower() == "yes"))
            {
                this.useNarrations = true;
            }
            else
            {
                this.useNarrations = false;
                this.audioQuality = "exclude";
            }

   


            // Speaker notes follow the same "yes" rule and decide whether UpdateXMLFile writes
            // notes text.
            if ((presentationSettings.showspeakernotes.Length > 0) && (presentationSettings.showspeakernotes.ToLower() == "yes"))
            {
                this.showSpeakerNotesInOutput = true;
            }
            else
            {
                this.showSpeakerNotesInOutput = false;
            }
            excepObj.WriteLog(commonFieldsObject.LogFilePath, "SetConversionSettings method completed ---- \r\n");
        }

        /// <summary>
        /// Method invoked when the conversion for the slide is done
        /// </summary>
        /// <param name="currentslide"></param>
        /// <param name="totalslides"></param>
        private void ppt2flash_SlideProcessedEvent(double currentslide, double totalslides)
        {
            try
            {
                if (AccessImportObject != null)
                {
                    // The last reported total is what UpdateCustomerInfo buckets later.
                    this.slidesInPresentation = totalslides;
                    AccessImportObject.Invoke(AccessImportObject.updateStatusObject, new object[2] { "statusBar", "Processing Slide " + currentslide + " of " + totalslides });
                    // The percentage is truncated and capped at 100, e.g. slide 3 of 12 gives 25.
                    AccessImportObject.Invoke(AccessImportObject.updateStatusObject, new object[2] { "progressBar", Convert.ToString(Math.Min(100, (int)((currentslide / totalslides) * 100))) });
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Method involked when the conversion for the slide is done completely
        /// </summary>
        /// <param name="currentslide"></param>
        /// <param name="totalslides"></param>
        private void ppt2flash_SlideFlashCreatedEvent(double currentslide, double totalslides)
        {
            //to the jpg
            if (File.Exists(this.outPutPath + "\\" + presentationFolderName + "\\Images\\slide" + currentslide + ".jpg"))
            {
                // The slide image is looked for under a lowercase and a capitalised file name in
                // the staging Images folder and is always copied into the project's Images as
                // lowercase "slideN.jpg"; a double slide number such as 3 prints as "3".
                File.Copy(this.outPutPath + "\\" + presentationFolderName + "\\Images\\slide"
                                                    + currentslide + ".jpg", this.outPutPath + "\\Images\\slide" + currentslide + ".jpg", true);
            }

            else if (File.Exists(this.outPutPath + "\\" + presentationFolderName + "\\Images\\Slide" + currentslide + ".jpg"))
            {
                File.Copy(this.outPutPath + "\\" + presentationFolderName + "\\Images\\Slide"
                                                    + currentslide + ".jpg", this.outPutPath + "\\Images\\slide" + currentslide + ".jpg", true);
            }

            // to the swf
            if (File.Exists(this.outPutPath + "\\" + presentationFolderName + "\\slide" + currentslide + ".swf"))
            {
                // The movie is moved, by copy then delete, into Slides under a lowercase name;
                // when neither spelling exists nothing is moved and only the status is updated.
                File.Copy(this.outPutPath + "\\" + presentationFolderName + "\\slide" + currentslide
                                            + ".swf", this.outPutPath + "\\Slides\\slide" + currentslide + ".swf", true);
                File.Delete(this.outPutPath + "\\" + presentationFolderName + "\\slide" + currentslide + ".swf");
            }

            else if (File.Exists(this.outPutPath + "\\" + presentationFolderName + "\\Slide" + currentslide + ".swf"))
            {
                File.Copy(this.outPutPath + "\\" + presentationFolderName + "\\Slide" + currentslide
                                            + ".swf", this.outPutPath + "\\Slides\\slide" + currentslide + ".swf", true);
                File.Delete(this.outPutPath + "\\" + presentationFolderName + "\\Slide" + currentslide + ".swf");
            }

            // Progress uses the same truncated, capped percentage as the processing event.
            AccessImportObject.Invoke(AccessImportObject.updateStatusObject, new object[2] { "statusBar", "Publishing Slide " + currentslide + " to flash of " + totalslides });
            AccessImportObject.Invoke(AccessImportObject.updateStatusObject, new object[2] { "progressBar", Convert.ToString(Math.Min(100, (int)((currentslide / totalslides) * 100))) });
        }

        /// <summary>
        /// Initializes the project XMl file
        /// </summary>
        private void InitializeXML()
        {
            try
            {
                // Profile and template values are merged into the skeleton; the remaining
                // placeholders stay empty until UpdateXMLFile fills them.
                Common.PresenterProfile profile = commonFieldsObject.GetDefaultProfileInfo();
                Common.PresentationSettings settings = commonFieldsObject.GetDefaultSettings(false);
                Common.PresentationTemplate template = commonFieldsObject.GetDefaultTemplateInfo();

                // A fresh buffer each call; UpdateXMLFile later reuses it after clearing it.
                presentationInfo = new StringBuilder();
                presentationInfo.Append("<?xml version=\"1.0\" encoding=\"UTF-8\" ?>\r\n");
                presentationInfo.Append("<presentation>\r\n");
                presentationInfo.Append("<properties>\r\n");
                presentationInfo.Append("<title><![CDATA[" + this.presentationTitle + "]]></title>\r\n");
                // DateTime.Now is formatted with the thread's culture, so this text differs
                // between cultures.
                presentationInfo.Append("<creationDate>" + DateTime.Now + "</creationDate>\r\n");
                presentationInfo.Append("<audio></audio>\r\n");
                presentationInfo.Append("<navigationonclick></navigationonclick>\r\n");
                presentationInfo.Append("<animations></animations>\r\n");
                presentationInfo.Append("<transitions></transitions>\r\n");
                presentationInfo.Append("<video></video>");
                presentationInfo.Append("<templatecolor>" + template.color + "</templatecolor>");
                presentationInfo.Append("<layout>" + template.layout + "</layout>");
                // Each profile text is wrapped in CDATA only when non-empty; otherwise an empty
                // element keeps the node present.
                if (profile.profileName != null && profile.profileName.Length > 0)
                {
                    presentationInfo.Append("<profile><![CDATA[" + profile.profileName + "]]></profile>");
                }
                else
                {
                    presentationInfo.Append("<profile></profile>");
                }
                if (profile.presenterTitle != null && profile.presenterTitle.Length > 0)
                {
                    presentationInfo.Append("<presenterTitle><![CDATA[" + profile.presenterTitle + "]]></presenterTitle>");
                }
                else
                {
                    presentationInfo.Append("<presenterTitle></presenterTitle>");
                }
                if (profile.presenterName != null && profile.presenterName.Length > 0)
                {
                    presentationInfo.Append("<presenterName><![CDATA[" + profile.presenterName + "]]></presenterName>");
                }
                else
                {
                    presentationInfo.Append("<presenterName></presenterName>");
                }
                if (profile.presenterOrganization != null && profile.presenterOrganization.Length > 0)
                {
                    presentationInfo.Append("<presenterCompany><![CDATA[" + profile.presenterOrganization + "]]></presenterCompany>");
                }
                else
                {
                    presentationInfo.Append("<presenterCompany></presenterCompany>");
                }
                if (profile.presenterEMail != null && profile.presenterEMail.Length > 0)
                {
                    presentationInfo.Append("<presenterEmail><![CDATA[" + profile.presenterEMail + "]]></presenterEmail>");
                }
                else
                {
                    presentationInfo.Append("<presenterEmail></presenterEmail>");
                }
                // Photo and logo are copied into Images only if their files exist and are
                // referenced by the relative path "Images/name"; when absent, their elements,
                // including the size elements, are omitted entirely.
                if (profile.presenterImage != null && File.Exists(profile.presenterImage))
                {
                    File.Copy(profile.presenterImage, this.outPutPath + "\\Images\\"
                        + Path.GetFileName(profile.presenterImage), true);
                    presentationInfo.Append("<presenterPhoto><![CDATA[Images/" + Path.GetFileName(profile.presenterImage) + "]]></presenterPhoto>");
                    presentationInfo.Append("<presenterPhotoWidth>" + profile.presenterImageWidth + "</presenterPhotoWidth>");
                    presentationInfo.Append("<presenterPhotoHeight>" + profile.presenterImageHeight + "</presenterPhotoHeight>");
                }
                if (profile.presenterLogo != null && File.Exists(profile.presenterLogo.ToString()))
                {
                    File.Copy(profile.presenterLogo, this.outPutPath + "\\Images\\"
                        + Path.GetFileName(profile.presenterLogo), true);
                    presentationInfo.Append("<presentationLogo><![CDATA[Images/" + Path.GetFileName(profile.presenterLogo) + "]]></presentationLogo>");
                    presentationInfo.Append("<presentationLogoHeight>" + profile.presenterLogoHeight + "</presentationLogoHeight>");
                    presentationInfo.Append("<presentationLogoWidth>" + profile.presenterLogoWidth + "</presentationLogoWidth>");
                }
                // Empty placeholders that UpdateXMLFile finds by path and fills; renaming one
                // breaks that lookup without any error, since missing nodes are skipped.
                presentationInfo.Append("<presentationTitle><![CDATA[]]></presentationTitle>\r\n");
                presentationInfo.Append("<powerpointFile><![CDATA[]]></powerpointFile>\r\n");
                presentationInfo.Append("<presentationDescription><![CDATA[]]></presentationDescription>");
                presentationInfo.Append("<presentationKeywords><![CDATA[]]></presentationKeywords>");
                presentationInfo.Append("<audioQuality><![CDATA[]]></audioQuality>");
                presentationInfo.Append("<imageQuality><![CDATA[]]></imageQuality>");
                presentationInfo.Append("<showslidenotesinoutput></showslidenotesinoutput>");
                presentationInfo.Append("<useNarrations></useNarrations>");
                presentationInfo.Append("</properties>\r\n");
                presentationInfo.Append("<slides>\r\n");
                presentationInfo.Append("</slides>\r\n");
                presentationInfo.Append("</presentation>");
                // Writes into Data, so CreateProjectFolders must have created that folder first.
                this.WritePlayerInfoFile(presentationInfo.ToString());
                excepObj.WriteLog(commonFieldsObject.LogFilePath, "InitializeXML completed ---- \r\n");
            }
            catch (AuthorPointException e)
            {
                // An AuthorPointException from WritePlayerInfoFile is logged and passed on
                // unchanged.
                excepObj.WriteLog(commonFieldsObject.LogFilePath, "InitializeXML failed with the errorMessage" + e.ToString() + " ---- \r\n");
                throw;
            }
            catch (Exception exObj)
            {
                // Other errors are copied into the shared excepObj, marked TechnicalError and
                // thrown as that object, so its message fields always hold the latest failure.
                excepObj.CustomisedMessage = exObj.Message;
                excepObj.Description = exObj.ToString();
                excepObj.SetExceptionType = AuthorPointException.ExceptionType.TechnicalError;
                throw excepObj;
            }
        }

        /// <summary>
        /// Method to write the player info file.
        /// </summary>
        /// <param name="contentToWrite"></param>
        private void WritePlayerInfoFile(string contentToWrite)
        {
            FileStream outputFileStream = null;
            StreamWriter outputStreamWriter = null;
            string projectInfoFilePath = "";

            projectInfoFilePath = this.outPutPath + "\\Data\\authorPresentation.xml";
            try
            {
                // FileMode.Create truncates an existing file and FileShare.None blocks other
                // access during the write; Encoding.UTF8 makes the writer emit a byte-order mark
                // before the text.
                outputFileStream = new FileStream(projectInfoFilePath, FileMode.Create, FileAccess.Write, FileShare.None);
                outputStreamWriter = new StreamWriter(outputFileStream, System.Text.Encoding.UTF8);
                outputStreamWriter.Write(contentToWrite);
            }
            catch (Exception exceptionObject)
            {
                // Failures are wrapped into the shared excepObj as a TechnicalError, the same way
                // InitializeXML wraps its own errors.
                excepObj.CustomisedMessage = exceptionObject.Message;
                excepObj.Description = exceptionObject.ToString();
                excepObj.SetExceptionType = AuthorPointException.ExceptionType.TechnicalError;
                throw excepObj;
            }
            finally
            {
                // The writer is closed before the stream so its buffered text is flushed to the
                // file first; closing the stream afterwards has no further effect.
                if (outputStreamWriter != null)
                {
                    outputStreamWriter.Close();
                    outputStreamWriter = null;
                }
                if (outputFileStream != null)
                {
                    outputFileStream.Close();
                    outputFileStream = null;
                }
            }
        }

        /// <summary>
        /// gets the ppt information from the search.xml
        /// </summary>
        /// <param name="slideNumber">current slide number</param>
        /// <returns></returns>
        private string GetSlideText(int slideNumber)
        {
            string slideText = "";
            string Temptext = "";
            // Without search.xml the result is an empty string.
            if (File.Exists(this.searchXMLPath))

            {
                XmlDocument searchXML = new XmlDocument();
                searchXML.XmlResolver = null;
                searchXML.Load(this.searchXMLPath);
                XmlNode slideNode = searchXML.SelectSingleNode("content");


                StringBuilder nodeText = new StringBuilder();

                // Every slide element with the requested index adds a block; with duplicates the
                // blocks are concatenated and UpdateXMLFile splits only at the first markers.
                XmlNodeList slideNodeList = slideNode.SelectNodes("slide[@index='" + slideNumber + "']");
                foreach (XmlNode node in slideNodeList)
                {
                    // check for atribute title
                    if (node.Attributes["title"] != null)
                    {
                        // A blank or missing title attribute falls back to "Slide N", e.g. "Slide
                        // 4".
                        Temptext = node.Attributes["title"].InnerText;
                        if (Temptext.Trim().Length > 0)
                        {
                            Console.WriteLine(Temptext.IndexOf("\"").ToString());
                            Temptext = Temptext + "\r\n\r\n%";
                        }
                        else
                        {
                            Temptext = "Slide " + slideNumber + "\r\n\r\n%";
                        }

                    }
                    else
                    {
                        Temptext = "Slide " + slideNumber + "\r\n\r\n%";
                    }
                    // The markers "\r\n\r\n%" and "\r\n\r\n#" separate title, body and notes;
                    // UpdateXMLFile depends on exactly these strings.
                    nodeText.Append(Temptext);

                    XmlNodeList pptList = node.SelectNodes("slidetext");
                    if (pptList != null)
                    {
                        foreach (object o in pptList)
                        {
                            XmlNode text = (XmlNode)o;
                            // Each slidetext element adds its text (entities decoded) followed by a space;
                            // slidenotes below are handled the same way.
                            nodeText.Append(text.InnerText.ToString() + " ");
                        }
                    }

                    nodeText.Append("\r\n\r\n#");
                    pptList = node.SelectNodes("slidenotes");
                    if (pptList != null)
                    {
                        foreach (object o in pptList)
                        {
                            XmlNode text = (XmlNode)o;
                            nodeText.Append(text.InnerText.ToString() + " ");
                        }
                    }
                }
                slideText = nodeText.ToString();
                if (slideText.Length > 0)
                {
                    // Quotes become apostrophes, & becomes "and" and angle brackets become
                    // entities before the text is placed in CDATA sections, so e.g. "]]>" becomes
                    // "]]&gt;" and cannot close a section; the markers contain none of these
                    // characters and survive.
                    slideText = slideText.Replace("\"", "'");
                    slideText = slideText.Replace("“", "'");
                    slideText = slideText.Replace("”", "'");
                    slideText = slideText.Replace("&", "and");
                    slideText = slideText.Replace("<", "&lt;");
                    slideText = slideText.Replace(">", "&gt;");
                }
                return slideText;
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Method to convert the given milliseconds to hh:mm:ss format
        /// </summary>
        /// <param name="milliSeconds"></param>
        /// <returns></returns>
        private string ConvertMilliSecondsToString(long milliSeconds)
        {
            try
            {
                // The value is cast to int and only the Hours, Minutes and Seconds components are
                // used, so whole days are not added to the hours; e.g. 3725000 ms gives
                // "01:02:05".
                TimeSpan span = new TimeSpan(0, 0, 0, 0, (int)milliSeconds);
                string hours = span.Hours.ToString();
                string minutes = span.Minutes.ToString();
                string seconds = span.Seconds.ToString();
                string millseconds = span.Milliseconds.ToString();
                // Single digits are zero-padded to two; milliseconds are not part of the result.
                if (hours.Length == 1)
                {
                    hours = "0" + hours;
                }
                if (minutes.Length == 1)
                {
                    minutes = "0" + minutes;
                }
                if (seconds.Length == 1)
                {
                    seconds = "0" + seconds;
                }
                return hours + ":" + minutes + ":" + seconds;
            }
            catch (Exception exObj)
            {
               // Errors are wrapped into the shared excepObj as a TechnicalError and thrown.
               excepObj.CustomisedMessage = exObj.Message;
               excepObj.Description = exObj.ToString();
               excepObj.SetExceptionType = AuthorPointException.ExceptionType.TechnicalError;
               throw excepObj;
            }
        }

        private bool CreateProjectFolders()
        {
            // The return value means go on with the import: true after the folders were created,
            // false when the user declined or cancelled.
            bool alreadyExists = true; // we assume that the project folder([title]) already exists
            // first create the directory structure as follows
            // Title_of_the_ppt ( this is the parent folder)
            //                  \Images
            //                  \Data
            //                  \Slides
            //                  \PowerPoint
            try
            {
                // A new location simply gets the five folders; an existing one is handled
                // according to the current messageResponse.
                if (Directory.Exists(outPutPath))
                {
                    // Yes, the starting value, or No asks again for this folder; the .agn check
                    // only changes the question text, e.g. project folder "C:\P\Demo" looks for
                    // "C:\P\Demo\Demo.agn".
                    if ((messageResponse == aPLiteMessageBox.MessageResult.Yes) ||
                        (messageResponse == aPLiteMessageBox.MessageResult.No))
                    {
                        if (File.Exists(outPutPath + "\\" + outPutPath.Substring(outPutPath.LastIndexOf("\\") + 1) + ".agn"))
                        {
                            aPLiteMessageBoxObject.SetMessageText = "An authorPOINT Project exists at the location you specified.\r\nDo you wish to overwrite it?";
                            // The answer comes from messageResponse, set by the dialog's response
                            // event, and a Cancel dialog result overrides it; No or NoAll skips
                            // the folder, Cancel reports "Cancelled", and any other answer
                            // overwrites.
                            if (ShowOverwriteQuestion() == DialogResult.Cancel)
                            {
                                messageResponse = aPLiteMessageBox.MessageResult.Cancel;
                            }
                            if ((messageResponse == aPLiteMessageBox.MessageResult.No) ||
                                (messageResponse == aPLiteMessageBox.MessageResult.NoAll))
                            {
                                AccessImportObject.Invoke(AccessImportObject.updateStatusObject, new object[2] { "listitem", "Already exists" });
                                alreadyExists = false;
                            }
                            else
                                if (messageResponse == aPLiteMessageBox.MessageResult.Cancel)
                                {
                                    AccessImportObject.Invoke(AccessImportObject.updateStatusObject, new object[2] { "listitem", "Cancelled" });
                                    alreadyExists = false;
                                }
                                else
                                {
                                    // Subscribers are told before the folders are recreated;
                                    // CreateDirectory also succeeds for folders that still exist.
                                    DeletePresentationOnOverwrightEvent(this.outPutPath);
                                    Directory.CreateDirectory(this.outPutPath);
                                    Directory.CreateDirectory(this.outPutPath + "\\Data");
                                    Directory.CreateDirectory(this.outPutPath + "\\Slides");
                                    Directory.CreateDirectory(this.outPutPath + "\\Images");
                                    Directory.CreateDirectory(this.outPutPath + "\\PowerPoint");
                                    alreadyExists = true;
                                }
                        }
                        else
                        {
                            if (ShowOverwriteQuestion() == DialogResult.Cancel)
                            {
                                messageResponse = aPLiteMessageBox.MessageResult.Cancel;
                            }
                            if ((messageResponse == aPLiteMessageBox.MessageResult.No) ||
                                (messageResponse == aPLiteMessageBox.MessageResult.NoAll))
                            {
                                AccessImportObject.Invoke(AccessImportObject.updateStatusObject, new object[2] { "listitem", "Already exists" });
                                alreadyExists = false;
                            }
                            else
                                if (messageResponse == aPLiteMessageBox.MessageResult.Cancel)
                                {
                                    AccessImportObject.Invoke(AccessImportObject.updateStatusObject, new object[2] { "listitem", "Cancelled" });
                                    alreadyExists = false;
                                }
                                else
                                {
                                    DeletePresentationOnOverwrightEvent(this.outPutPath);
                                    Directory.CreateDirectory(this.outPutPath);
                                    Directory.CreateDirectory(this.outPutPath + "\\Data");
                                    Directory.CreateDirectory(this.outPutPath + "\\Slides");
                                    Directory.CreateDirectory(this.outPutPath + "\\Images");
                                    Directory.CreateDirectory(this.outPutPath + "\\PowerPoint");
                                    alreadyExists = true;
                                }
                        }
                    }
                    else
                        if ((messageResponse == aPLiteMessageBox.MessageResult.Yes) ||
                            (messageResponse == aPLiteMessageBox.MessageResult.YesAll))
                        {
                            // Reached only with YesAll, since Yes is caught above: an existing
                            // project file still triggers the dialog, while a folder without one
                            // is overwritten without asking.
                            if (File.Exists(outPutPath + "\\" + outPutPath.Substring(outPutPath.LastIndexOf("\\") + 1) + ".agn"))
                            {
                                aPLiteMessageBoxObject.SetMessageText = "An authorPOINT Project exists at the location you specified.\r\nDo you wish to overwrite it?";
                                if (ShowOverwriteQuestion() == DialogResult.Cancel)
                                {
                                    messageResponse = aPLiteMessageBox.MessageResult.Cancel;
                                }
                                if ((messageResponse == aPLiteMessageBox.MessageResult.No) ||
                                    (messageResponse == aPLiteMessageBox.MessageResult.NoAll))
                                {
                                    AccessImportObject.Invoke(AccessImportObject.updateStatusObject, new object[2] { "listitem", "Already exists" });
                                    alreadyExists = false;
                                }
                                else
                                    if (messageResponse == aPLiteMessageBox.MessageResult.Cancel)
                                    {
                                        AccessImportObject.Invoke(AccessImportObject.updateStatusObject, new object[2] { "listitem", "Cancelled" });
                                        alreadyExists = false;
                                    }
                                    else
                                    {
                                        DeletePresentationOnOverwrightEvent(this.outPutPath);
                                        Directory.CreateDirectory(this.outPutPath);
                                        Directory.CreateDirectory(this.outPutPath + "\\Data");
                                        Directory.CreateDirectory(this.outPutPath + "\\Slides");
                                        Directory.CreateDirectory(this.outPutPath + "\\Images");
                                        Directory.CreateDirectory(this.outPutPath + "\\PowerPoint");
                                        alreadyExists = true;
                                    }
                            }
                            else
                            {
                                DeletePresentationOnOverwrightEvent(this.outPutPath);
                                Directory.CreateDirectory(this.outPutPath);
                                Directory.CreateDirectory(this.outPutPath + "\\Data");
                                Directory.CreateDirectory(this.outPutPath + "\\Slides");
                                Directory.CreateDirectory(this.outPutPath + "\\Images");
                                Directory.CreateDirectory(this.outPutPath + "\\PowerPoint");
                                alreadyExists = true;
                            }
                        }
                        else
                        {
                            // Any other answer, such as NoAll or Cancel, skips the folder without
                            // a dialog and reports it as already existing.
                            AccessImportObject.Invoke(AccessImportObject.updateStatusObject, new object[2] { "listitem", "Already exists" });
                            alreadyExists = false;
                        }
                }
                else
                {
                    // Creating the project folder also creates any missing parent folders; the
                    // four subfolders receive the data XML, the slide movies, the images and the
                    // copied source.
                    Directory.CreateDirectory(this.outPutPath);
                    Directory.CreateDirectory(this.outPutPath + "\\Data");
                    Directory.CreateDirectory(this.outPutPath + "\\Slides");
                    Directory.CreateDirectory(this.outPutPath + "\\Images");
                    Directory.CreateDirectory(this.outPutPath + "\\PowerPoint");
                }
                excepObj.WriteLog(commonFieldsObject.LogFilePath, "Created output directory and subdirectories---- \r\n");
                return alreadyExists;
            }
            catch (Exception e)
            {
                excepObj.WriteLog(commonFieldsObject.LogFilePath, "Output directory and subdirectories creation failed with the errorMessage :" + e.ToString() + "---- \r\n");
                // The error is logged and rethrown, so StartConversion reports "Failed".
                throw;
            }
        }

        /// <summary>
        /// Shows the overwrite question owned by the import form, on that form's thread: this
        /// class runs on the conversion thread.
        /// </summary>
        private DialogResult ShowOverwriteQuestion()
        {
            return (DialogResult)AccessImportObject.Invoke(new Func<DialogResult>(delegate { return aPLiteMessageBoxObject.ShowDialog(AccessImportObject); }));
        }

        /// <summary>
        /// Event to get the response from the overwrite confirmation message box
        /// </summary>
        /// <param name="result"></param>
        private void aPLiteMessageBoxObject_MessageResponseEvent(aPLiteMessageBox.MessageResult result)
        {
            // Stores the button chosen in the overwrite dialog; CreateProjectFolders reads it once
            // ShowDialog returns.
            messageResponse = result;
        }
    }
}
