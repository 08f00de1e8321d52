/*
 * Runs a dialog in which the user signs in to a presentation-sharing web service, reviews the
 * locally built presentations that the server does not yet hold, edits their details and uploads
 * them one after another. Sign-in runs on the UI thread in validateUserButton_Click: a connection
 * probe, authentication, the category download, then a listing built from solution.xml. The upload
 * runs StartBatchUpload on a worker thread. For each queued row it checks disk space, stages and
 * zips the slides, asks the service for FTP details, sends the zip and polls the service until it
 * reports the content done. The worker shares per-presentation fields with the UI thread and a
 * progress timer. It reaches list rows only through Control.Invoke on the updateUploadObject and
 * getHTValuesObject delegates, which can run because uploadButton_Click keeps pumping messages
 * with Application.DoEvents until the thread ends.
 */
using System;
using System.Data;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace WelteVan.Lite
{
    /// <summary>
    /// This dialog allows the user to upload the opened presentation file to authorSTREAM server.
    /// It provides a well defined GUI for the users to validate the user entered authorSTREAM user credentials, 
    /// if required create account on authorSTREAM, sign in on authorSTREAM and upload the presentation for sharing 
    /// on the authorSTREAM online. 
    /// </summary>
    public partial class UploadToAuthorSTREAM : System.Windows.Forms.Form
    {

        /// <summary>
        /// This method can be used to check if the presentation is currently uploading
        /// to the authorSTREAM server.
        /// </summary>
        internal bool IsUploading
        {
            // Reports isBusyUploading. StartBatchUpload sets it true at the start of each queued
            // presentation and false after the last one, and UploadToAuthorSTREAM_FormClosing
            // clears it when the user agrees to stop a running upload.
            get { return this.isBusyUploading; }
        }

        #region Events
        /// <summary>
        /// Delegate to represent the checkChangesMade event
        /// </summary>
        public delegate void ChangesMade();

        /// <summary>
        /// The event that is raised when the dialog is closing
        /// </summary>
        public event UploadToAuthorSTREAM.ChangesMade checkChangesMade;
        #endregion

        #region Variables
        /// <summary>
        /// Wraps UpdateUploadProgressMethod. The upload thread passes it to Control.Invoke with a
        /// key such as "Status" or "presentationURL" and a comma-separated message, so list rows
        /// are only changed on the UI thread.
        /// </summary>
        public UpdateUploadProgress updateUploadObject;
        /// <summary>
        /// Wraps GetHTValuesMethod. StartBatchUpload invokes it on the UI thread to fetch the list
        /// of PresentationDetails that uploadButton_Click built before starting the thread.
        /// </summary>
        public GetHashTableValues getHTValuesObject;
        /// <summary>
        /// Wraps disposeFormMethod, which calls Dispose(true) on this form.
        /// </summary>
        public disposeForm disposeFormObject;
        private bool isBusyUploading;
        /// <summary>
        /// Presentations picked for listing, added through Common.AddByAccessDate with each
        /// project's lastaccessdate value as the key. FillPresentationsList walks it by index, and
        /// each call to AddPresentationsToTheList replaces it with a new list.
        /// </summary>
        private System.Collections.SortedList latestAccessedPresentations = null;
        /// <summary>
        /// Path of the presentation being handled right now. While listing, FillPresentationsList
        /// sets it per row before GetSlideNotesAndText reads it. While uploading, StartBatchUpload
        /// sets it per item before FetchDiskSpace, StartUploading and CopySlides read it, so those
        /// calls must follow that assignment.
        /// </summary>
        private string presentationPath = "";
        /// <summary>
        /// Path of the top-level authorPresentation.xml of the current presentation, set by
        /// GetSlideNotesAndText.
        /// </summary>
        private string presentationXMLPath = "";
        private string presentationName = "";
        /// <summary>
        /// Staging folder for the current upload, under local application data and named after the
        /// presentation folder's name up to its first dot. StartUploading recreates it and
        /// CopySlides fills its slides subfolder.
        /// </summary>
        private string tempZipFilePath = "";
        /// <summary>
        /// Last backslash-separated segment of presentationPath, set in StartUploading and split
        /// into tempFolderName.
        /// </summary>
        private string powerPointFileName = "";
        /// <summary>
        /// Web-service client created by ValidateUser and then used by AddCategories and Upload.
        /// FormClosing aborts any call pending on it, and Dispose in the designer part releases it.
        /// </summary>
        authorSTREAMWebService.authorSTREAM authorSTREAMWS = null;
        /// <summary>
        /// Login request that ValidateUser builds from the account fields and from the trimmed
        /// e-mail and password boxes.
        /// </summary>
        authorSTREAMWebService.LoginAccountUserInfo loginInfoWS = null;
        /// <summary>
        /// Id returned by Authenticate. A value above zero counts as a successful sign-in, and the
        /// id is sent with GetUserPresentations and with each upload request.
        /// </summary>
        private int userId;
        /// <summary>
        /// Id that RequestUpload gives the presentation being uploaded. It names the remote FTP
        /// folder and zip, is passed to FtpRequestCompleted and GetContentStatus, and
        /// UpdateSolutionFile writes it as the pid attribute.
        /// </summary>
        private int presentationId;
        private string validationEmail = @"^\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*";
        /// <summary>
        /// FTP credentials and target path that RequestUpload returns for the current presentation;
        /// Upload reads the host, the port and the last path segment from ftpPath.
        /// </summary>
        private string ftpUserName = "";
        private string ftpPassword = "";
        private string ftpPath = "";
        /// <summary>
        /// Public address of the uploaded presentation, from RequestUpload. It is logged and shown
        /// in the URL column once the item completes.
        /// </summary>
        private string presentationUrl = "";
        /// <summary>
        /// Zip that StartUploading builds beside the staging folder, with the same base name plus
        /// .zip. Upload measures it and sends it over FTP.
        /// </summary>
        private string zippedFilePath = "";
        /// <summary>
        /// Path of settings.xml under the user's documents folder. GetUsersList sets it on load and
        /// UpdateUsersList reuses it, so UpdateUsersList depends on GetUsersList having run first.
        /// </summary>
        private string settingFilePath = "";
        /// <summary>
        /// Size of the current zip in bytes, set in Upload. The progress timer reports only while
        /// it is above zero, which is why StartBatchUpload sets it back to 0 after a success.
        /// </summary>
        private double zipFileSize;
        /// <summary>
        /// Kilobytes added to the FTP byte count when timerFTPUpload_Tick works out the percentage.
        /// </summary>
        private int TotalProgress = 0;
        /// <summary>
        /// Kilobytes sent so far, recomputed on each timer tick from
        /// FileTransfer.TotalBytesTranfered.
        /// </summary>
        private int progressValue = 0;
        /// <summary>
        /// Worker thread running StartBatchUpload. uploadButton_Click waits on it, and FormClosing
        /// suspends, resumes or aborts it.
        /// </summary>
        private System.Threading.Thread threadUpload = null;
        /// <summary>
        /// Host part of ftpPath, taken in Upload as the text between "//" and the next "/".
        /// </summary>
        private string ftpPathIP = "";
        /// <summary>
        /// Comma-separated e-mail addresses read from settings.xml. They feed the user-name
        /// auto-complete list, and UpdateUsersList extends them after a successful sign-in.
        /// </summary>
        private string authorStreamUsers = "";
        private string presentationUniqueName = "";
        /// <summary>
        /// Result of the last RequestUpload call, from which Upload copies the FTP details, the id
        /// and the URL.
        /// </summary>
        authorSTREAMWebService.RequestUploaded requestUploadedSuccess;
        /// <summary>
        /// Host of the configured web-service address, plus the port when it is not the scheme
        /// default. Used to build the sign-up, forgotten-password and connection-check page
        /// addresses and the error texts.
        /// </summary>
        private string onlineServerName = new Uri(Properties.Settings.Default.SELRILIA_authorSTREAMWebService_authorSTREAM).Authority;
        /// <summary>
        /// Category id of the presentation being uploaded, unboxed from PresentationDetails and
        /// sent as CategoryID in the upload request.
        /// </summary>
        private int currentUploadCategoryID;
        /// <summary>
        /// Maps a category name to its id; AddCategories builds it. Names come from the list's
        /// Category column, and AddSelectedItemsToHashTable converts the looked-up value with
        /// Convert.ToInt32.
        /// </summary>
        private System.Collections.Hashtable categoriesList = null;
        /// <summary>
        /// Keys are the first column of GetUserPresentations as strings. AddPresentationsToTheList
        /// leaves out projects whose pid attribute is one of these keys. Stays null when the server
        /// returns no rows.
        /// </summary>
        private System.Collections.Hashtable alreadyUploadedPresentations;
        /// <summary>
        /// Account name and password sent with every web-service request: login, category list,
        /// upload request, completion and content status.
        /// </summary>
        private string webServiceAccountName = "YOUR_WEB_SERVICE_ACCOUNT";
        private string webServicePassword = "YOUR_WEB_SERVICE_PASSWORD";
        /// <summary>
        /// Per-presentation metadata shared between methods. GetSlideNotesAndText fills these
        /// fields from the presentation's XML while listing, and StartBatchUpload overwrites them
        /// from the queued row before uploading.
        /// </summary>
        private string defaulttags = "";
        private string presenterName = "";
        private string presenterCompany = "";
        private string presentationDescription = "";
        private string presentationTitle = "";
        /// <summary>
        /// Daily log file built by FetchLogFilePath; every WriteLog call in this class passes it.
        /// </summary>
        private string logFilePath = "";

        /// <summary>
        /// Set by FormClosing just before it aborts the upload thread. The catch blocks in
        /// StartBatchUpload then log the abort and dispose the form instead of marking rows as
        /// failed.
        /// </summary>
        private bool formIsClosing;


        /// <summary>
        /// FTP connection opened in Upload. Upload closes it after the file is sent, and UploadFile
        /// closes it when sending fails.
        /// </summary>
        IM.selriRelFTP.Web.Ftp.FtpConnection ftpConnection = null;
        /// <summary>
        /// Upload object used in Upload only to create the remote folder; UploadFile builds its own
        /// for the file transfer.
        /// </summary>
        IM.selriRelFTP.Web.Ftp.PassiveFileUpload uploadFTPObject = null;
        /// <summary>
        /// File name split on dots. Element 0 names the staging folder, the local zip and the
        /// FileName in the upload request; for a folder named "Deck.v2" it is "Deck".
        /// </summary>
        string[] tempFolderName;
        /// <summary>
        /// Name of the first category returned by GetCategories. It is written into the Category
        /// column of every new list row and offered as the default in the edit dialog, and stays
        /// empty when the server returns no categories.
        /// </summary>
        private string defaultcategory = "";
        /// <summary>
        /// Snapshot of the list rows as boxed PresentationDetails. It is taken on the UI thread
        /// before the upload thread starts, so the thread never reads the ListView directly.
        /// </summary>
        System.Collections.ArrayList selectedItemsHashTable = null;
        /// <summary>
        /// Most recently opened edit dialog. UpdateUploadProgressMethod copies its values back into
        /// the selected rows for the "lstviewpresentations" key.
        /// </summary>
        EditUploadDetails editUploadDetailsObject = null;
        /// <summary>
        /// Logger created in the Load handler; every method that logs assumes Load has already run.
        /// </summary>
        WelteVan.APException.AuthorPointException uploadExceptionLog = null;
        /// <summary>
        /// Becomes true after the first presentation completes. From then on ItemSelectionChanged
        /// switches the context menu from editing and deleting to copying URLs.
        /// </summary>
        private bool presentationUploaded;
        #endregion
        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public UploadToAuthorSTREAM()
        {
            //
            // Required for Windows Form Designer support
            //
            this.InitializeComponent();
            // The three delegates are bound after InitializeComponent so the upload thread can
            // reach these UI-thread methods through Control.Invoke.
            updateUploadObject = new UpdateUploadProgress(UpdateUploadProgressMethod);
            getHTValuesObject = new GetHashTableValues(GetHTValuesMethod);
            disposeFormObject = new disposeForm(disposeFormMethod);
        }
        #endregion

        #region Methods 
        /// <summary>
        /// Method to find size of a directory
        /// </summary>
        private void DirectorySize(string DirectoryPath)
        {
            // Adds the size of every file in the folder, and by recursion in all its subfolders,
            // to the freeBytesRequired field. A missing or unreadable folder throws;
            // FetchDiskSpace catches and ignores that, keeping whatever had been added before the
            // failure.
            System.IO.DirectoryInfo dirInfo1 = new System.IO.DirectoryInfo(DirectoryPath);

            // Loop through the list of all the files under the Directory
            foreach (System.IO.FileInfo fileInfo in dirInfo1.GetFiles())
            {
                freeBytesRequired += fileInfo.Length; // update the directory size
            }

            // Returns the list of all the Directories under specified path
            foreach (System.IO.DirectoryInfo dirInfo in dirInfo1.GetDirectories())
            {
                // Invoke recursive function
                DirectorySize(dirInfo.FullName);
            }
        }

        /// <summary>
        /// Method to fetch the Disk Space available
        /// </summary>
        private void FetchDiskSpace()
        {
            // The drive checked is the one holding the documents folder, not the drive that holds
            // presentationPath.
            string userDocumentsPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            userDocumentsPath = System.IO.Path.Combine(userDocumentsPath, "selriRel Projects");
            try
            {
                // Adds the current presentation folder's size to the 50 MB baseline, so a 20 MB
                // folder means 70 MB must be free on the first call.
                DirectorySize(presentationPath);
            }
            catch
            {
            }
            try
            {
                try
                {
                    // Win32 call on the first three characters of the path, a drive root such as
                    // "C:\". freeBytesAvailable receives the bytes available to the calling user;
                    // the bool result is not checked.
                    bool success = GetDiskFreeSpaceEx(userDocumentsPath.Substring(0, 3),
                        out freeBytesAvailable,
                        out totalNumberOfBytes,
                        out totalNumberOfFreeBytes);
                }
                catch (Exception)
                {
                    // No kernel32 (Mono on Linux): the free space of the mount holding the projects folder.
                    string mountPoint = "";
                    // Picks the longest drive name that begins the path. With "/" and "/home/"
                    // mounted, a path under /home/ takes the free space of "/home/".
                    foreach (System.IO.DriveInfo drive in System.IO.DriveInfo.GetDrives())
                        if (userDocumentsPath.StartsWith(drive.Name) && drive.Name.Length > mountPoint.Length)
                        {
                            mountPoint = drive.Name;
                            freeBytesAvailable = drive.AvailableFreeSpace;
                        }
                }
                // Too little space throws a plain Exception. StartBatchUpload's general catch
                // marks the row Failed and shows this message in the row's URL column.
                if (freeBytesAvailable < freeBytesRequired)
                {
                    Exception _authorPointException = new Exception("Not enough space availabe on presentation folder's drive.Delete some files and try again.");
                    throw _authorPointException;
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Method to check if connections are working
        /// </summary>
        private bool CheckConnections()
        {
            // Returns true when the service's registration page answers within 40 seconds.
            // Otherwise it probes a second, fixed site to tell a blocked or down service apart
            // from no Internet at all. It then puts a matching message in errorMessageTextBox and
            // returns false, and validateUserButton_Click logs that text and stops the sign-in.
            string authorSTREAMUrl = "";
            System.Net.HttpWebRequest _HttpWebRequest;
            System.Net.HttpWebResponse _HttpWebResonse;

            try
            {
                // Needs uploadExceptionLog, which the Load handler creates.
                uploadExceptionLog.CustomisedMessage = "authorSTREAM Upload";
                uploadExceptionLog.SetExceptionType = WelteVan.APException.AuthorPointException.ExceptionType.Information;
                uploadExceptionLog.WriteLog(this.logFilePath, "***Checking connection to authorSTREAM Index Page***");
                uploadExceptionLog.RaiseExceptionEvent();

                authorSTREAMUrl = "http://"+this.onlineServerName+"/register.aspx";

                // Create Internet connection to the Web page
                _HttpWebRequest = ((System.Net.HttpWebRequest)(System.Net.WebRequest.Create(authorSTREAMUrl)));
                // Timeout is in milliseconds; GetResponse throws a WebException once it passes.
                _HttpWebRequest.Timeout = 40000; //40 seconds
                
                // Send the Request
                _HttpWebResonse = ((System.Net.HttpWebResponse)(_HttpWebRequest.GetResponse()));

                //Close the web  connection to the Web page
                _HttpWebRequest.Abort();

                return true;
            }
            catch (System.Net.WebException webException)
            {
                //if authorSTREAM online failed check if the vendor web site is working
                try
                {
                    // Reached only for a WebException from the first probe; any other exception
                    // from that probe goes to the outer catch further down.
                    authorSTREAMUrl = "http://www.vendor-portal.example/authorpoint/index.htm";

                    // Create Internet connection to the Web page
                    _HttpWebRequest = ((System.Net.HttpWebRequest)(System.Net.WebRequest.Create(authorSTREAMUrl)));
                    _HttpWebRequest.Timeout = 40000;

                    // Send the Request
                    _HttpWebResonse = ((System.Net.HttpWebResponse)(_HttpWebRequest.GetResponse()));

                    //Error Message if we are able to connect to the vendor web site but not authorSTREAM online.
                    this.errorMessageTextBox.Text= "The server is not responding or System Firewall / Security settings on the network does not allow access to "+this.onlineServerName+". Please contact your System administrator.";


                    //Close the web  connection to the Web page
                    _HttpWebRequest.Abort();

                    // The log gets the original WebException from the first probe, not anything
                    // from the second.
                    uploadExceptionLog.CustomisedMessage = "You cannot access "+this.onlineServerName;
                    uploadExceptionLog.SetExceptionType = WelteVan.APException.AuthorPointException.ExceptionType.Information;
                    uploadExceptionLog.WriteLog(logFilePath, webException.Message);
                    uploadExceptionLog.RaiseExceptionEvent();

                    // Repaints at once so the error text shows before control returns to the click
                    // handler.
                    this.Refresh();
                    return false;
                }
                catch (System.Net.WebException _sWebException)
                {
                    // Both probes failed. The answer only picks which message is shown; the method
                    // returns false either way.
                    if (MessageBox.Show("Please verify your Internet connection.\nIs it working fine ?", "Upload to authorSTREAM",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        this.errorMessageTextBox.Text = "The server is not responding or System Firewall / Security settings on the network does not allow access to " + onlineServerName + ". Please contact your System administrator.";
                        return false;
                    }
                    else
                    {
                        this.errorMessageTextBox.Text = "You need Internet access to upload your presentations to " + onlineServerName;
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    //Error Message if we are unable to connect to the vendor web site as well as authorSTREAM online.
                    this.errorMessageTextBox.Text = "You cannot upload your presentations at the moment.";
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Failures of the first probe that are not a WebException land here, for example
                // an address that WebRequest.Create rejects.
                this.errorMessageTextBox.Text = "The server is not responding or System Firewall / Security settings on the network does not allow access to " + this.onlineServerName + ". Please contact your System administrator.";
                return false;
            }
                finally
                {
                    _HttpWebRequest = null;
                    _HttpWebResonse = null;
                }
        }

        /// <summary>
        /// Method to fetch log file path
        /// </summary>
        private void FetchLogFilePath()
        {
            // Builds the date part of the log name from the culture-dependent text of
            // DateTime.Today. Slashes are removed and everything from the first space on, the time
            // part, is dropped. A month/day/year culture therefore yields digits only, while other
            // separators stay in the name.
            string todayDate = System.DateTime.Today.ToString().Replace("/","");
            todayDate = todayDate.Substring(0,todayDate.IndexOf(" "));
            this.logFilePath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            // Creates the Settings folder under the documents folder if it is missing, so WriteLog
            // has somewhere to write.
            if (!(System.IO.Directory.Exists(this.logFilePath + @"\authorGEN Projects\Settings")))
            {
                System.IO.Directory.CreateDirectory(this.logFilePath + @"\authorGEN Projects\Settings");
            }
            this.logFilePath = this.logFilePath + @"\authorGEN Projects\Settings\AGOnline_" + todayDate + ".log";
        }

        /// <summary>
        /// Method run on the Form Load
        /// </summary>
        private void UploadToAuthorSTREAM_Load(object sender, EventArgs e)
        {
            // The log path and the logger come first, since every later step writes to the log.
            FetchLogFilePath();
            this.uploadExceptionLog = new WelteVan.APException.AuthorPointException();
            // The designer starts both panels hidden. The list panel is shown here but stays empty
            // until sign-in fills it.
            this.pnlValidateUser.Visible = true;
            this.pnlPresentationsList.Visible = true;
            // Enter submits the credentials until sign-in succeeds; validateUserButton_Click then
            // gives AcceptButton back to the Upload button.
            this.AcceptButton = this.validateUserButton;
            // Also sets settingFilePath, which UpdateUsersList needs later.
            GetUsersList();
            this.txtUserName.Select();

        }

        /// <summary>
        /// Method to fetch user names stored in environment settings
        /// </summary>
        private void GetUsersList()
        {
            try
            {
                // Reads the comma-separated list under AuthorPoint/authorstreamusers. A missing
                // file, a missing node or a load error leaves the auto-complete list empty,
                // because errors are swallowed.
                settingFilePath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\selriRel Projects\Settings\settings.xml";
                if (System.IO.File.Exists(settingFilePath))
                {
                    System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
                    // A null XmlResolver stops the document from fetching external DTDs or
                    // entities while it loads.
                    xmlDocument.XmlResolver = null;
                    xmlDocument.Load(settingFilePath);
                    System.Xml.XmlNode xmlNodeUserList = xmlDocument.SelectSingleNode("AuthorPoint/authorstreamusers");
                    if (xmlNodeUserList != null)
                    {
                        authorStreamUsers = xmlNodeUserList.InnerText.Trim();
                        AssignAutoCompleteList();
                    }
                    xmlDocument = null;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Method to assign auto complete list
        /// </summary>
        private void AssignAutoCompleteList()
        {
            // Rebuilds the auto-complete source from authorStreamUsers; splitting an empty string
            // gives a single empty entry.
            string[] users = authorStreamUsers.Split(new char[] { ',' });
            System.Windows.Forms.AutoCompleteStringCollection userNameCollection = new System.Windows.Forms.AutoCompleteStringCollection();
            for (int listitem = 0; listitem < users.Length; listitem++)
            {
                userNameCollection.Add(users[listitem]);
            }
            this.txtUserName.AutoCompleteCustomSource = userNameCollection;
        }

        /// <summary>
        /// Method to update the list of user values
        /// </summary>
        private void UpdateUsersList()
        {
            try
            {
                // The test is String.Contains on the comma-joined list: when the trimmed e-mail
                // already occurs in it, nothing is written. Otherwise the e-mail is appended and
                // the file is saved.
                if (!(authorStreamUsers.Contains(txtUserName.Text.Trim())))
                {
                    if (System.IO.File.Exists(settingFilePath))
                    {
                        System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
                        xmlDocument.XmlResolver = null;
                        xmlDocument.Load(settingFilePath);
                        System.Xml.XmlNode xmlNodeUserList = xmlDocument.SelectSingleNode("AuthorPoint/authorstreamusers");
                        if (xmlNodeUserList != null)
                        {
                            // Joins with a comma unless the list is empty: "" plus x gives "x",
                            // and "x" plus y gives "x,y".
                            if (authorStreamUsers != "")
                            {
                                authorStreamUsers = authorStreamUsers + "," + txtUserName.Text.Trim();
                            }
                            else
                            {
                                authorStreamUsers = txtUserName.Text.Trim();
                            }
                            xmlNodeUserList.InnerText = authorStreamUsers;
                        }
                        else
                        {
                            // No list node yet, so a new authorstreamusers element under the
                            // AuthorPoint root holds the single address.
                            System.Xml.XmlNode xmlNode = xmlDocument.SelectSingleNode("AuthorPoint");
                            System.Xml.XmlElement xmlUserList = xmlDocument.CreateElement("authorstreamusers");
                            xmlUserList.InnerText = txtUserName.Text.Trim();
                            xmlNode.AppendChild(xmlUserList);
                            authorStreamUsers = txtUserName.Text.Trim();
                        }
                        // Saves only when settings.xml already existed; AssignAutoCompleteList
                        // then offers the new address straight away.
                        xmlDocument.Save(settingFilePath);
                        AssignAutoCompleteList();
                        xmlDocument = null;
                    }
                }
            }
            catch
            {
            }
        }

        /*Delegate*/
        public delegate void disposeForm();

        /*Method To dispose the form*/
        private void disposeFormMethod()
        {
            // Runs the designer-part Dispose, which also releases the web-service client.
            Dispose(true);
        }

        /*Delegate*/
        public delegate System.Collections.ArrayList GetHashTableValues(string controlToUpdate);

        /*Method To fetch the hashtable values*/
        private System.Collections.ArrayList GetHTValuesMethod(string variableValue)
        {
            // Ignores its argument and returns the snapshot from AddSelectedItemsToHashTable. It
            // is called through Invoke, so the upload thread reads the field on the UI thread.
            return this.selectedItemsHashTable;
        }

        /// <summary>
        /// One queued upload: the row's title, category id, folder path, tags and description.
        /// AddSelectedItemsToHashTable captures it and StartBatchUpload unboxes it.
        /// </summary>
        private struct PresentationDetails
        {
            public string presentationTopic;
            public int categoryID;
            public string presentationPath;
            public string presentationTags;
            public string presentationDescription;
        }

        /// <summary>
        /// Method to fill the presentations to be uploaded
        /// </summary>
        private void FillPresenationsSortList()
        {
            try
            {
                // Lists the projects recorded in solution.xml under the documents folder. If the
                // file is missing nothing is added, and the caller finds an empty list.
                string userDocumentsPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal); ;
                string solutionFilePath = userDocumentsPath + "\\selriRel Projects\\solution.xml";

                if (System.IO.File.Exists(solutionFilePath))
                {
                    System.Xml.XmlDocument solutionXmlDocument = new System.Xml.XmlDocument();
                    solutionXmlDocument.XmlResolver = null;
                    solutionXmlDocument.Load(solutionFilePath);
                    System.Xml.XmlNodeList presentationNodes = solutionXmlDocument.SelectNodes("solution/project");
                    AddPresentationsToTheList(presentationNodes, true);
                    solutionXmlDocument = null;
                }
            }
            catch (Exception)
            {
                // Errors reach validateUserButton_Click, which shows the message and turns Cancel
                // into Close.
                throw;
            }
        }

        /// <summary>
        /// Method to Add Presentations to the list
        /// </summary>
        private void AddPresentationsToTheList(System.Xml.XmlNodeList presentationNodes, bool clearList)
        {
            // For each project node, copies its name, location, build date and last access date
            // into a PresenationsInfo. Subject to the checks below, it passes the entry to
            // Common.AddByAccessDate keyed by lastaccessdate. Nodes without that attribute are
            // always left out.
            latestAccessedPresentations = new System.Collections.SortedList();

            try
            {
                PresenationsInfo _presentationsInfo;


                foreach (System.Xml.XmlNode xmlNode in presentationNodes)
                {
                    _presentationsInfo = new PresenationsInfo();
                    // Each attribute is optional; a missing one leaves the matching
                    // PresenationsInfo field at its default.
                    if (xmlNode.Attributes["name"] != null)
                    {
                        _presentationsInfo.presentationTitle = xmlNode.Attributes["name"].Value;
                    }
                    if (xmlNode.Attributes["location"] != null)
                    {
                        _presentationsInfo.presentationPath = xmlNode.Attributes["location"].Value;
                    }
                    if (xmlNode.Attributes["dateofbuild"] != null)
                    {
                        _presentationsInfo.dateOfPublish = xmlNode.Attributes["dateofbuild"].Value;
                    }
                    if (xmlNode.Attributes["lastaccessdate"] != null)
                    {
                        _presentationsInfo.dateOfLastAccessed = xmlNode.Attributes["lastaccessdate"].Value;
                    }
                    // A project whose pid the server already lists in alreadyUploadedPresentations
                    // is left out. Projects with no server list, or with no pid, go through the
                    // same file test as any other.
                    if (xmlNode.Attributes["pid"] != null)
                    {
                        if (this.alreadyUploadedPresentations != null)
                        {
                            if (!this.alreadyUploadedPresentations.ContainsKey(xmlNode.Attributes["pid"].Value))
                                if (xmlNode.Attributes["lastaccessdate"] != null && (!System.IO.File.Exists(_presentationsInfo.presentationPath)))
                                {// used to check if the presentation file exists
                                    Common.AddByAccessDate(latestAccessedPresentations, xmlNode.Attributes["lastaccessdate"].Value, _presentationsInfo);
                                }
                        }
                        else
                        {
                            if (xmlNode.Attributes["lastaccessdate"] != null && (!System.IO.File.Exists(_presentationsInfo.presentationPath)))
                            {// used to check if the presentation file exists
                                Common.AddByAccessDate(latestAccessedPresentations, xmlNode.Attributes["lastaccessdate"].Value, _presentationsInfo);
                            }
                        }
                    }
                    else
                    {
                        if (xmlNode.Attributes["lastaccessdate"] != null && (!System.IO.File.Exists(_presentationsInfo.presentationPath)))
                        {// used to check if the presentation file exists
                            Common.AddByAccessDate(latestAccessedPresentations, xmlNode.Attributes["lastaccessdate"].Value, _presentationsInfo);
                        }
                    }

                }

                // Turns latestAccessedPresentations into ListView rows.
                FillPresentationsList(true, clearList);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Method to fill the Presentations list
        /// </summary>
        private void FillPresentationsList(bool fillAllPresentations, bool clearList)
        {
            try
            {
                // Walks latestAccessedPresentations by index. For each entry it loads the
                // presentation's own metadata through GetSlideNotesAndText before building a row.
                // Exceptions, including those from GetSlideNotesAndText, go to the caller.
                for (int _count = 0; _count < latestAccessedPresentations.Count; _count++)
                {
                    PresenationsInfo _presentationsInfo;
                    _presentationsInfo = new PresenationsInfo();
                    _presentationsInfo = (PresenationsInfo)latestAccessedPresentations.GetByIndex(_count);
                    // The shared metadata fields are cleared first, so values from the previous
                    // presentation cannot leak into this row when its XML lacks a node.
                    defaulttags = "";
                    presenterName = "";
                    presenterCompany = "";
                    presentationTitle = "";
                    presentationDescription = "";
                    presentationPath = _presentationsInfo.presentationPath;
                    // Reads presentationPath and fills presentationTitle, presentationDescription,
                    // defaulttags, presenterName and presenterCompany. It also rewrites that
                    // presentation's top-level authorPresentation.xml.
                    GetSlideNotesAndText();
                    System.Windows.Forms.ListViewItem listViewItem = null;
                    // The title from the presentation's XML wins; the name from solution.xml is
                    // used when that title is empty.
                    if (presentationTitle == "")
                        listViewItem = new System.Windows.Forms.ListViewItem(_presentationsInfo.presentationTitle);
                    else
                        listViewItem = new System.Windows.Forms.ListViewItem(presentationTitle);

                    // Tags are the keywords, presenter name and company joined with commas,
                    // skipping empty parts. Keywords "a,b", name "" and company "c" give "a,b,c";
                    // keywords "" and name "p" give "p".
                    if (defaulttags != "")
                    {
                        if (presenterName != "")
                            defaulttags = defaulttags + "," + presenterName;
                    }
                    else
                        defaulttags = presenterName;


                    if (defaulttags != "")
                    {
                        if (presenterCompany != "")
                            defaulttags = defaulttags + "," + presenterCompany;
                    }
                    else
                        defaulttags = presenterCompany;




                    // Column layout used across the class: 0 title, 1 description, 2 tags, 3
                    // category, 4 status, 5 URL. Image 3 is the image keyed in_que.gif in the
                    // designer.
                    listViewItem.ImageIndex = 3;
                    listViewItem.SubItems.Add(presentationDescription);
                    listViewItem.SubItems.Add(defaulttags);
                    listViewItem.SubItems.Add(this.defaultcategory);
                    listViewItem.SubItems.Add("Not Started");
                    listViewItem.SubItems.Add("");
                    // The folder path rides in Tag, and AddSelectedItemsToHashTable reads it back
                    // as the upload path.
                    listViewItem.Tag = presentationPath;

                    listViewItem.ToolTipText = presentationPath;
                    this.lstViewPresentations.ShowItemToolTips = true;

                    // Inserting at index 0 puts each new row on top, so rows show in the reverse
                    // of the sorted list's order.
                    this.lstViewPresentations.Items.Insert(0, listViewItem);
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Method to authenticate the user on authorSTREAM
        /// </summary>
        private bool ValidateUser()
        {
            try
            {
                // Builds a fresh client, signs in with the trimmed e-mail and password, then loads
                // the ids the user already has on the server. Returns true only for a user id
                // above zero. Any exception, including a network error, returns false, which the
                // caller reports as an invalid user name or password.
                this.authorSTREAMWS = new authorSTREAMWebService.authorSTREAM();
                //Fault tolerence

                this.authorSTREAMWS.Timeout = 999999;
                this.loginInfoWS = new authorSTREAMWebService.LoginAccountUserInfo();
                this.loginInfoWS.EncAccountName = this.webServiceAccountName;
                this.loginInfoWS.EncAccountPassword = this.webServicePassword;
                this.loginInfoWS.EncUserName = txtUserName.Text.Trim();
                this.loginInfoWS.EncUserPassword = txtPassword.Text.Trim();
                this.userId = authorSTREAMWS.Authenticate(loginInfoWS);

                // This call runs before userId is checked, so it is made with whatever id
                // Authenticate returned.
                DataSet dtAlreadyUploaded = authorSTREAMWS.GetUserPresentations(userId);
                int tablecount = dtAlreadyUploaded.Tables[0].Rows.Count;
                if (tablecount >0)
                {
                    this.alreadyUploadedPresentations = new System.Collections.Hashtable();
                    for (int _count = 0; _count < tablecount; _count++)
                    {
                        // Key and value are both the first column. A repeated id makes
                        // Hashtable.Add throw, and the method then returns false.
                        this.alreadyUploadedPresentations.Add(dtAlreadyUploaded.Tables[0].Rows[_count][0].ToString(), dtAlreadyUploaded.Tables[0].Rows[_count][0].ToString());
                    }
                }

                if (this.userId > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Every failure looks the same to the caller as wrong credentials.
                return false;
            }
        }

        /*Delegate*/
        public delegate void UpdateUploadProgress(string controlToUpdate, string statusMessage);
        /*delegate end*/

        private void UpdateUploadProgressMethod(string controlToUpdate, string statusMessage)
        {
            // Runs on the UI thread through updateUploadObject. The key is lower-cased, so
            // "Status" and "status" reach the same case. Keys with no case here, such as
            // "proBarUpload" or "lblUploadPercentage", change nothing.
            controlToUpdate = controlToUpdate.ToLower();
            switch (controlToUpdate)
            {
                case "lstviewpresentations":
                    // Copies values from the last edit dialog back into the selected rows. With
                    // several rows selected only the category changes; with one row, the title,
                    // description, tags and category all change.
                    if ((this.editUploadDetailsObject != null))
                    {
                        if (this.lstViewPresentations.SelectedItems.Count > 1)
                        {

                            foreach (System.Windows.Forms.ListViewItem _uploadItem in this.lstViewPresentations.SelectedItems)
                            {
                                _uploadItem.SubItems[3].Text = this.editUploadDetailsObject.DefaultCategory;
                            }
                        }
                        else
                        {

                            foreach (System.Windows.Forms.ListViewItem _uploadItem in this.lstViewPresentations.SelectedItems)
                            {
                                _uploadItem.SubItems[3].Text = this.editUploadDetailsObject.DefaultCategory;
                                _uploadItem.SubItems[0].Text = this.editUploadDetailsObject.EditTitleText;
                                _uploadItem.SubItems[1].Text = this.editUploadDetailsObject.EditDescText;
                                _uploadItem.SubItems[2].Text = this.editUploadDetailsObject.EditTagsText;

                            }
                        }
                    }
                    break;
                case "status":
                    // Message format is "status,title". Element 0 becomes the row's Status text
                    // and element 1 is compared with each row's title; the first row that matches
                    // is updated and the loop stops.
                    string[] statusIndex = statusMessage.Split(new char[] { ',' });
                    foreach (System.Windows.Forms.ListViewItem _uploadItem in this.lstViewPresentations.Items)
                    {
                        if (_uploadItem.SubItems[0].Text == statusIndex[1].ToString())
                        {
                            _uploadItem.SubItems[4].Text = statusIndex[0].ToString();
                            // "Complete" shows image 0 (success.gif) and hides the status picture.
                            // Text starting with "in progress" or "uploaded", ignoring case, shows
                            // image 4 (convert.gif) on a light green row. Any other text, such as
                            // Failed, shows image 1 (cross.gif).
                            if (statusIndex[0].ToString() == "Complete")
                            {
                                this.conversionStatusPictureBox.Visible = false;
                                _uploadItem.ImageIndex = 0;
                            }
                            else if (statusIndex[0].StartsWith("in progress", StringComparison.CurrentCultureIgnoreCase) || statusIndex[0].StartsWith("uploaded", StringComparison.CurrentCultureIgnoreCase))
                            {
                                _uploadItem.ImageIndex = 4;
                                _uploadItem.BackColor = System.Drawing.Color.FromArgb(242, 248, 233);

                            }
                            else
                                _uploadItem.ImageIndex = 1;

                            break;
                        }
                    }
                    break;
                case "presentationurl":
                    // Same "value,title" format: element 0 goes into the URL column of the first
                    // row whose title matches. Failure messages also arrive here, which is why
                    // ItemSelectionChanged enables Copy URL only for text starting with "http".
                    string[] presentationURLTable = statusMessage.Split(new char[] { ',' });
                    foreach (System.Windows.Forms.ListViewItem _uploadItem in this.lstViewPresentations.Items)
                    {
                        if (_uploadItem.SubItems[0].Text == presentationURLTable[1].ToString())
                        {
                            _uploadItem.SubItems[5].Text = presentationURLTable[0].ToString();
                            break;
                        }
                    }
                    break;

            }
        }

        /// <summary>
        /// Method to copy the slides
        /// </summary>
        private void CopySlides()
        {
            try
            {
                // Stages the upload. Every .swf in the Slides folder, three thumbnails from the
                // Images folder and the top-level authorPresentation.xml are copied into the
                // staging slides tree, overwriting files left by earlier runs. A missing thumbnail
                // or XML file throws an Exception with a readable message, which is logged here
                // and rethrown so the batch marks the row Failed.
                System.IO.DirectoryInfo slidesFolder = new System.IO.DirectoryInfo(presentationPath + "\\Slides");
                System.IO.FileInfo[] swfFiles = slidesFolder.GetFiles("*.swf");
                foreach (System.IO.FileInfo file in swfFiles)
                {
                    if (System.IO.File.Exists(file.FullName))
                    {
                        System.IO.File.Copy(file.FullName, this.tempZipFilePath + "\\slides\\" + file.Name, true);
                    }
                    else
                    {
                        Exception _authorPointException = new Exception("Some files are missing in the Slides folder.Please check if the slides folder contains all the required .swf files");
                        throw _authorPointException;
                    }
                }

                this.uploadExceptionLog.CustomisedMessage = "authorSTREAM Upload";
                this.uploadExceptionLog.SetExceptionType = WelteVan.APException.AuthorPointException.ExceptionType.Information;
                uploadExceptionLog.WriteLog(this.logFilePath, "Copied slides....");
                this.uploadExceptionLog.RaiseExceptionEvent();

                string dataDocumentsPath = presentationPath;
                // All three thumbnails are required; the first one missing stops the copy.
                if (System.IO.File.Exists(dataDocumentsPath + "\\Images\\slide1.jpg"))
                    System.IO.File.Copy(dataDocumentsPath + "\\Images\\slide1.jpg", this.tempZipFilePath + "\\slides\\Images\\slide1.jpg", true);
                else
                {
                    Exception _authorPointException = new Exception("Could not find the file slide1.jpg.Please check if the file exists in the Images folder.");
                    throw _authorPointException;
                }

                if (System.IO.File.Exists(dataDocumentsPath + "\\Images\\Slide-118_88.jpg"))
                    System.IO.File.Copy(dataDocumentsPath + "\\Images\\Slide-118_88.jpg", this.tempZipFilePath + "\\slides\\Images\\Slide-118_88.jpg", true);
                else
                {
                    Exception _authorPointException = new Exception("Could not find the file Slide-118_88.jpg.Please check if the file exists in the Images folder.");
                    throw _authorPointException;
                }

                if (System.IO.File.Exists(dataDocumentsPath + "\\Images\\Slide-180_135.jpg"))
                    System.IO.File.Copy(dataDocumentsPath + "\\Images\\Slide-180_135.jpg", this.tempZipFilePath + "\\slides\\Images\\Slide-180_135.jpg", true);
                else
                {
                    Exception _authorPointException = new Exception("Could not find the file Slide-180_135.jpg.Please check if the file exists in the Images folder.");
                    throw _authorPointException;
                }

                this.uploadExceptionLog.CustomisedMessage = "authorSTREAM Upload";
                this.uploadExceptionLog.SetExceptionType = WelteVan.APException.AuthorPointException.ExceptionType.Information;
                uploadExceptionLog.WriteLog(this.logFilePath, "Copied thumbnail....");
                this.uploadExceptionLog.RaiseExceptionEvent();

                // This is the top-level copy that GetSlideNotesAndText updated while listing.
                if (System.IO.File.Exists(presentationPath + "\\authorPresentation.xml"))
                    System.IO.File.Copy(presentationPath + "\\authorPresentation.xml", this.tempZipFilePath + "\\slides\\authorPresentation.xml", true);
                else
                {
                    Exception _authorPointException = new Exception("Could not find the file authorPresentation.xml.Please check if the file exists at " + presentationPath);
                    throw _authorPointException;
                }

                this.uploadExceptionLog.CustomisedMessage = "authorSTREAM Upload";
                this.uploadExceptionLog.SetExceptionType = WelteVan.APException.AuthorPointException.ExceptionType.Information;
                uploadExceptionLog.WriteLog(this.logFilePath, "Copied authorPresentation.xml....");
                this.uploadExceptionLog.RaiseExceptionEvent();
            }
            catch (Exception ex)
            {
                // Logs the full exception text, then rethrows it unchanged.
                this.uploadExceptionLog.CustomisedMessage = "authorSTREAM Upload";
                this.uploadExceptionLog.SetExceptionType = WelteVan.APException.AuthorPointException.ExceptionType.Information;
                uploadExceptionLog.WriteLog(this.logFilePath, "CopySlides method exception...." + ex.ToString());
                this.uploadExceptionLog.RaiseExceptionEvent();
                throw;
            }
        }

        /// <summary>
        /// Method that is used to upload to FTP
        /// </summary>
        private void Upload()
        {
            try
            {
                // Asks the service for an upload slot, creates the remote folder, sends the zip
                // over FTP, reports the transfer done and polls until GetContentStatus returns
                // true. It must run after StartUploading has set tempFolderName and
                // zippedFilePath, and after StartBatchUpload has set the metadata fields.
                this.Invoke(this.updateUploadObject, "lblUploadPercentage", "Starting the Upload....");
                

                authorSTREAMWebService.RequestUploadDetails _UploadDetails = new authorSTREAMWebService.RequestUploadDetails();
                _UploadDetails.CategoryID = this.currentUploadCategoryID;
                // Question marks in the description and tags are sent as spaces; the title is sent
                // unchanged.
                _UploadDetails.Description = presentationDescription.Replace('?',' ');
                _UploadDetails.EncAccountName = this.webServiceAccountName;
                _UploadDetails.EncAccountPassword = this.webServicePassword;
                // The name sent here is the staging name plus .zip, while the file stored on the
                // FTP server is named after the presentation id.
                _UploadDetails.FileName = this.tempFolderName[0].Trim()+".zip";
                _UploadDetails.Tags = defaulttags.Replace('?',' ');
                _UploadDetails.Title = presentationTitle;
                _UploadDetails.UserId = this.userId;
                uploadExceptionLog.CustomisedMessage = "authorSTREAM Upload";
                uploadExceptionLog.SetExceptionType = WelteVan.APException.AuthorPointException.ExceptionType.Information;
                uploadExceptionLog.WriteLog(this.logFilePath, "Upload method -- Calling web service method RequestUploaded().");
                this.uploadExceptionLog.RaiseExceptionEvent();
                this.requestUploadedSuccess = new WelteVan.Lite.authorSTREAMWebService.RequestUploaded();
                // The reply carries everything the transfer needs: FTP user, password and path,
                // the new presentation id, its public URL and a unique name.
                this.requestUploadedSuccess = this.authorSTREAMWS.RequestUpload(_UploadDetails);
                uploadExceptionLog.CustomisedMessage = "authorSTREAM Upload";
                uploadExceptionLog.SetExceptionType = WelteVan.APException.AuthorPointException.ExceptionType.Information;
                uploadExceptionLog.WriteLog(this.logFilePath, "Upload method -- webservice method RequestUploadDetails called.");
                this.uploadExceptionLog.RaiseExceptionEvent();
                this.ftpUserName = this.requestUploadedSuccess.FTPUserName;
                this.ftpPassword = this.requestUploadedSuccess.FTPPassword;
                this.ftpPath = this.requestUploadedSuccess.FTPPath;
                this.presentationId = this.requestUploadedSuccess.PresentationID;
                this.presentationUrl = this.requestUploadedSuccess.PresentationUrl;
                this.presentationUniqueName = this.requestUploadedSuccess.PresentationUniqueName;

                // Takes the host from ftpPath: the text after the first "//" and before the next
                // "/".
                ftpPathIP = ftpPath.Substring(ftpPath.IndexOf("//") + 2);
                ftpPathIP = ftpPathIP.Substring(0, ftpPathIP.IndexOf("/"));

                // zipFileSize becomes non-zero here, which lets timerFTPUpload_Tick start
                // reporting percentages for this presentation.
                System.IO.FileInfo _fileInfo = new System.IO.FileInfo(this.zippedFilePath);
                zipFileSize = _fileInfo.Length;

                uploadExceptionLog.CustomisedMessage = "authorSTREAM Upload";
                uploadExceptionLog.SetExceptionType = WelteVan.APException.AuthorPointException.ExceptionType.Information;
                uploadExceptionLog.WriteLog(this.logFilePath, "Upload method -- FTP Connection creation started.");
                this.uploadExceptionLog.RaiseExceptionEvent();
                // Host and port come from ftpPath parsed as a Uri. When the address has no port,
                // Uri supplies the scheme default, 21 for ftp.
                this.ftpConnection = IM.selriRelFTP.Web.Ftp.FtpConnection.Create(new Uri(this.ftpPath).Host, (short)new Uri(this.ftpPath).Port, Console.Out, Console.Out, this.ftpUserName, this.ftpPassword);
                uploadExceptionLog.CustomisedMessage = "authorSTREAM Upload";
                uploadExceptionLog.SetExceptionType = WelteVan.APException.AuthorPointException.ExceptionType.Information;
                uploadExceptionLog.WriteLog(this.logFilePath, "Upload method -- FTP Connection created successfully.");
                this.uploadExceptionLog.RaiseExceptionEvent();
                // A PassiveFileUpload with empty paths is used only for DirCreate and then
                // dropped.
                this.uploadFTPObject = new IM.selriRelFTP.Web.Ftp.PassiveFileUpload(this.ftpConnection, "", "", IM.selriRelFTP.Web.Ftp.FileTransfer.TransferMode.Binary);
                // The remote folder is the last segment of ftpPath plus the id. A path ending in
                // "incoming" with id 42 gives "incoming/42", and the zip goes to
                // "incoming/42/42.zip".
                string ftpUploadDirPath = this.ftpPath.Substring(this.ftpPath.LastIndexOf("/") + 1) + "/" + this.presentationId;
                uploadFTPObject.DirCreate(ftpUploadDirPath, Console.Out, Console.Out);

                // The total in kilobytes uses the same (size + 65555) / 1024 as the timer, so
                // 1,048,576 bytes gives 1088. The "proBarUpload" key has no case in
                // UpdateUploadProgressMethod.
                this.Invoke(this.updateUploadObject, "proBarUpload", "0,0," + Convert.ToInt32((zipFileSize + 65555) / 1024).ToString());

                uploadFTPObject = null;
                uploadExceptionLog.CustomisedMessage = "authorSTREAM Upload";
                uploadExceptionLog.SetExceptionType = WelteVan.APException.AuthorPointException.ExceptionType.Information;
                uploadExceptionLog.WriteLog(this.logFilePath, "Upload method -- File Upload started.");
                this.uploadExceptionLog.RaiseExceptionEvent();

                //Upload to FTP
                UploadFile(presentationId + ".zip", this.zippedFilePath, ftpUploadDirPath + "/", this.ftpConnection);


                // Closed here only on success; UploadFile closes the connection itself when the
                // transfer throws.
                ftpConnection.Close();
                uploadExceptionLog.CustomisedMessage = "authorSTREAM Upload";
                uploadExceptionLog.SetExceptionType = WelteVan.APException.AuthorPointException.ExceptionType.Information;
                uploadExceptionLog.WriteLog(this.logFilePath, "Upload method -- File Uploaded successfully.");
                this.uploadExceptionLog.RaiseExceptionEvent();

                // FtpRequestCompleted and GetContentStatus identify the upload by the presentation
                // id plus the account fields.
                authorSTREAMWebService.ContentDetails _ContentDetails = new authorSTREAMWebService.ContentDetails();
                _ContentDetails.EncAccountName = this.webServiceAccountName;
                _ContentDetails.EncAccountPassword = this.webServicePassword;
                _ContentDetails.PresentationID = this.presentationId;
                authorSTREAMWS.FtpRequestCompleted(_ContentDetails);
                uploadExceptionLog.CustomisedMessage = "authorSTREAM Upload";
                uploadExceptionLog.SetExceptionType = WelteVan.APException.AuthorPointException.ExceptionType.Information;
                uploadExceptionLog.WriteLog(this.logFilePath, "Upload method -- web service method-- FTPRequestCompleted called successfully.");
                this.uploadExceptionLog.RaiseExceptionEvent();
                // Polls with no delay between calls until the service reports the content done.
                // Until then the row keeps the last status the timer set.
                while (!(authorSTREAMWS.GetContentStatus(_ContentDetails)))
                {
                    Application.DoEvents();
                }
            }
            catch (ApplicationException applicationException)
            {
                // Logged and rethrown; StartBatchUpload shows its own server-not-responding text
                // for this exception type.
                uploadExceptionLog.CustomisedMessage = "authorSTREAM Upload";
                uploadExceptionLog.SetExceptionType = WelteVan.APException.AuthorPointException.ExceptionType.Information;
                uploadExceptionLog.WriteLog(this.logFilePath, "Upload method Exception--" + applicationException.ToString());
                this.uploadExceptionLog.RaiseExceptionEvent();
                throw applicationException;
            }
            catch (System.Threading.ThreadAbortException threadAbortException)
            {
                // Logs the abort that FormClosing raised. The runtime raises ThreadAbortException
                // again at the end of this catch, so StartBatchUpload's handler still sees it.
                uploadExceptionLog.CustomisedMessage = "authorSTREAM Upload";
                uploadExceptionLog.SetExceptionType = WelteVan.APException.AuthorPointException.ExceptionType.Information;
                uploadExceptionLog.WriteLog(this.logFilePath, "Upload method Exception--" + threadAbortException.ToString());
                this.uploadExceptionLog.RaiseExceptionEvent();
                threadAbortException = null;
            }
            catch (Exception ex)
            {
                // Other failures are logged and rethrown to StartBatchUpload, which shows
                // ex.Message in the URL column.
                uploadExceptionLog.CustomisedMessage = "authorSTREAM Upload";
                uploadExceptionLog.SetExceptionType = WelteVan.APException.AuthorPointException.ExceptionType.Information;
                uploadExceptionLog.WriteLog(this.logFilePath, "Upload method Exception--" + ex.ToString());
                this.uploadExceptionLog.RaiseExceptionEvent();
                ex = null;
                throw;
            }
        }

        /// <summary>
        /// Method to upload an individual file to FTP directory
        /// </summary>
        /// <param name="remoteFilename">Name of the File to be uploaded</param>
        /// <param name="fullNameandPath">Name and path of the file to be uploaded</param>
        /// <param name="dirUploadPath">Directory Upload Path</param>
        /// <param name="ftpCon">Details about the FTP connection</param>
        private void UploadFile(string remoteFilename, string fullNameandPath, string dirUploadPath, IM.selriRelFTP.Web.Ftp.FtpConnection ftpCon)
        {
            // Sends one local file over the given connection, in binary mode, to dirUploadPath +
            // remoteFilename. On failure it closes the connection, ignores any error from closing,
            // and rethrows the original exception.
            IM.selriRelFTP.Web.Ftp.PassiveFileUpload uploadFTPObject = new IM.selriRelFTP.Web.Ftp.PassiveFileUpload(ftpCon, fullNameandPath, dirUploadPath + remoteFilename, IM.selriRelFTP.Web.Ftp.FileTransfer.TransferMode.Binary);
            try
            {
                Application.DoEvents();
                uploadFTPObject.Upload(Console.Out, Console.Out);

                
            }
            catch (Exception ex)
            {
                uploadFTPObject = null;
                try
                {
                    ftpCon.Close();
                }
                catch
                {
                }
                throw;
            }
        }

        /// <summary>
        /// Method that is called to update the solution file
        /// </summary>
        /// <param name="currentProjectFolderPath">Presentations's path</param>
        private void UpdateSolutionFile(string currentProjectFolderPath)
        {
            // Marks a project as uploaded. It finds the project node in solution.xml whose
            // location equals the path exactly and gives it a pid attribute holding
            // presentationId; XmlAttributeCollection.Append replaces an existing attribute of that
            // name. Errors are swallowed, so a failed write cannot fail an upload that already
            // succeeded.
            try
            {
                string userDocumentsPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal); ;
                string solutionFilePath = userDocumentsPath + "\\selriRel Projects\\solution.xml";
                if (System.IO.File.Exists(solutionFilePath))
                {
                    System.Xml.XmlDocument solutionXmlDocument = new System.Xml.XmlDocument();
                    solutionXmlDocument.XmlResolver = null;
                    solutionXmlDocument.Load(solutionFilePath);
                    System.Xml.XmlNode xmlNode = null;
                    foreach (System.Xml.XmlNode projectNode in solutionXmlDocument.SelectNodes("solution/project"))
                    {
                        if (projectNode.Attributes["location"] != null && projectNode.Attributes["location"].Value == currentProjectFolderPath)
                        {
                            xmlNode = projectNode;
                            break;
                        }
                    }
                    if (xmlNode != null)
                    {
                        System.Xml.XmlAttribute UploadedTimeAttribute = null;
                        UploadedTimeAttribute = solutionXmlDocument.CreateAttribute("pid");
                        UploadedTimeAttribute.Value = presentationId.ToString();
                        xmlNode.Attributes.Append(UploadedTimeAttribute);
                    }
                    // Saves even when no node matched, in which case the file keeps its content.
                    solutionXmlDocument.Save(solutionFilePath);
                }
            }
            catch
            {
            }
        }

        /*For Batch upload*/
        private void StartBatchUpload()
        {

            /*For extracting the hash table values*/
            System.Collections.ArrayList selectedPresentations = new System.Collections.ArrayList();
            // Fetches the snapshot through Invoke so the ArrayList is read on the UI thread. Each
            // PresentationDetails is then handled in order, one at a time.
            selectedPresentations = (System.Collections.ArrayList)this.Invoke(this.getHTValuesObject, "selectedItemsHashTable");
            for (int i = 0; i < selectedPresentations.Count; i++)
            {
                this.isBusyUploading = true;
                // The progress-bar key has no case in UpdateUploadProgressMethod, so this call
                // changes nothing on screen.
                this.Invoke(this.updateUploadObject, "proBarUpload", "0,0,0");
                /*For replacing the presentationPath with the actual path*/
                PresentationDetails selectedPresentation = new PresentationDetails();
                // Copies the queued row into the shared fields that FetchDiskSpace,
                // StartUploading, Upload and the progress timer read, so it must happen before any
                // of them runs.
                selectedPresentation = (PresentationDetails)selectedPresentations[i];
                presentationPath = selectedPresentation.presentationPath;
                presentationTitle = selectedPresentation.presentationTopic;
                currentUploadCategoryID = selectedPresentation.categoryID;
                defaulttags = selectedPresentation.presentationTags;
                presentationDescription = selectedPresentation.presentationDescription;
                /*For updating the status as Inprogress as the batch upload has started*/
                this.Invoke(this.updateUploadObject, "Status", "In progress," + presentationTitle);
                // Failures are handled per presentation: the row is marked Failed with a message
                // and the loop moves on to the next one.
                try
                {
                    //Check if there's enough space on the disk
                    this.FetchDiskSpace();
                    uploadExceptionLog.CustomisedMessage = "authorSTREAM Upload";
                    uploadExceptionLog.SetExceptionType = WelteVan.APException.AuthorPointException.ExceptionType.Information;
                    uploadExceptionLog.WriteLog(this.logFilePath, "StartUploading method called....");
                    this.uploadExceptionLog.RaiseExceptionEvent();
                    /*For calling Start Uploading method which does the actual upload*/
                    StartUploading();

                    /*For logging that the presentation is uploaded successfully*/

                    try
                    {
                        uploadExceptionLog.CustomisedMessage = "authorSTREAM Upload";
                        uploadExceptionLog.SetExceptionType = WelteVan.APException.AuthorPointException.ExceptionType.Information;
                        uploadExceptionLog.WriteLog(this.logFilePath, presentationTitle + " converted successfully with the URL " + this.presentationUrl);
                        this.uploadExceptionLog.RaiseExceptionEvent();

                        // Bookkeeping after a good upload sits in its own try with an empty catch,
                        // so a failure here cannot turn an uploaded presentation into a Failed
                        // row.
                        UpdateSolutionFile(presentationPath);
                        UpdateCustomerInfo();
                        /*For updating the status as Complete for the presentation that is successfully uploaded*/
                        this.presentationUploaded = true;
                        zipFileSize = 0; // the progress timer stops reporting, so it cannot overwrite "Complete"
                        this.Invoke(this.updateUploadObject, "Status", "Complete," + presentationTitle);
                        this.Invoke(this.updateUploadObject, "presentationURL", this.presentationUrl + "," + presentationTitle);
                    }
                    catch
                    {
                    }

                    // Resets the FTP library's static byte counter so the next presentation's
                    // progress starts from zero.
                    IM.selriRelFTP.Web.Ftp.FileTransfer.TotalBytesTranfered = 0;
                }
                catch (ApplicationException applicationException)
                {
                    // When the user asked to close, the row is left alone and the form is
                    // disposed. Otherwise the row shows a server-not-responding message.
                    if (!this.formIsClosing)
                    {
                        uploadExceptionLog.WriteLog(this.logFilePath, "Upload failed for " + presentationTitle + " with the Error Message--" + applicationException.ToString());

                        this.Invoke(this.updateUploadObject, "Status", "Failed," + presentationTitle);
                        this.Invoke(this.updateUploadObject, "presentationURL", "The upload failed as the authorSTREAM server is not responding." + "," + presentationTitle);
                    }
                    else
                    {
                        uploadExceptionLog.WriteLog(this.logFilePath, "Upload was aborted after" + presentationTitle + " with the Error Message--" + applicationException.ToString());
                        base.Dispose();
                    }
                }
                catch (System.Threading.ThreadAbortException threadAbortException)
                {
                    // The runtime raises the abort again when this catch ends, so no further
                    // presentation starts in either branch.
                    if (!this.formIsClosing)
                    {

                        uploadExceptionLog.WriteLog(this.logFilePath, "Upload was aborted after" + presentationTitle + " with the Error Message--" + threadAbortException.ToString());

                        this.Invoke(this.updateUploadObject, "Status", "Failed," + presentationTitle);
                        this.Invoke(this.updateUploadObject, "presentationURL", "The upload failed with the error message: " + threadAbortException.Message + "," + presentationTitle);
                    }
                    else
                    {
                        uploadExceptionLog.WriteLog(this.logFilePath, "Upload was aborted after" + presentationTitle + " with the Error Message--" + threadAbortException.ToString());
                        base.Dispose();
                    }
                }
                catch (Exception ex)
                {
                    // Any other failure, such as low disk space or a missing thumbnail, puts
                    // ex.Message into the row's URL column.
                    uploadExceptionLog.WriteLog(this.logFilePath, "Upload failed for " + presentationTitle + " with the Error Message--" + ex.ToString());

                    this.Invoke(this.updateUploadObject, "Status", "Failed," + presentationTitle);
                    this.Invoke(this.updateUploadObject, "presentationURL", "The upload failed with the error message: " + ex.Message + "," + presentationTitle);
                }
            }
            // Reached after the last presentation; the two keys that follow have no case in
            // UpdateUploadProgressMethod.
            this.isBusyUploading = false;
            this.Invoke(this.updateUploadObject, "lblUploadPercentageVis", "false");
            this.Invoke(this.updateUploadObject, "probaruploadVis", "false");

        }
        /*End of BatchUpload*/

        private void UpdateCustomerInfo()
        {
            // Raises the upload counter in liteinfo.xml by one, so "4" becomes "5". A missing file
            // skips everything, and a missing node saves the file unchanged. A non-numeric value
            // throws in Convert.ToInt32 and is swallowed without saving.
            System.Xml.XmlDocument uploadCountXmlDocument = null;
            try
            {
                string infoPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\selriRel Projects\\Settings\\liteinfo.xml";
                if (System.IO.File.Exists(infoPath))
                {
                    uploadCountXmlDocument = new System.Xml.XmlDocument();
                    uploadCountXmlDocument.XmlResolver = null;
                    uploadCountXmlDocument.Load(infoPath);
                    System.Xml.XmlNode xmlNodePresentationCount = uploadCountXmlDocument.SelectSingleNode("presentation/onauthorstream");
                    if (xmlNodePresentationCount != null)
                    {
                        int currentUploadCount = Convert.ToInt32(xmlNodePresentationCount.InnerText.Trim()) + 1;
                        xmlNodePresentationCount.InnerText = currentUploadCount.ToString().Trim();
                    }
                    uploadCountXmlDocument.Save(infoPath);
                    uploadCountXmlDocument = null;
                }
            }
            catch
            {
            }
            finally
            {
                uploadCountXmlDocument = null;
                
            }
        }

        /// <summary>
        /// Method that does the actual start of the upload
        /// </summary>
        private void StartUploading()
        {
            // Builds the zip for presentationPath and hands it to Upload. It recreates the staging
            // folder with its slides and slides\Images subfolders, copies the files, zips the
            // folder and uploads it; any exception passes to StartBatchUpload.
            try
            {
                this.Invoke(this.updateUploadObject, "lblUploadPercentage", "Initializing the upload.....");
                // For a path ending in "\Deck.v2", the name is "Deck.v2" and tempFolderName[0] is
                // "Deck", so staging goes to AuthorPoint\Upload\Deck under local application data.
                powerPointFileName = this.presentationPath.Substring(this.presentationPath.LastIndexOf("\\") + 1);
                tempFolderName = powerPointFileName.Split(new char[] { '.' });
                tempZipFilePath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + @"\AuthorPoint\Upload\" + tempFolderName[0].Trim();
                try
                {
                    // Removes a staging folder left by an earlier run so stale files do not end up
                    // in the zip. A failed delete is ignored, and the copies below overwrite what
                    // they can.
                    if (System.IO.Directory.Exists(tempZipFilePath))
                    {
                        System.IO.Directory.Delete(tempZipFilePath, true);
                    }
                }
                catch
                {
                }
                uploadExceptionLog.WriteLog(this.logFilePath, "Started creating temp directories....");

                System.IO.Directory.CreateDirectory(tempZipFilePath);
                System.IO.Directory.CreateDirectory(tempZipFilePath + @"\slides");
                System.IO.Directory.CreateDirectory(tempZipFilePath + @"\slides\Images");
                CopySlides();

                WelteVan.CM.DC.zip.selriRelZip _SelriRelZip = new WelteVan.CM.DC.zip.selriRelZip();
                // The zip sits beside the staging folder: Upload\Deck becomes Upload\Deck.zip.
                zippedFilePath = tempZipFilePath.Substring(0, tempZipFilePath.LastIndexOf("\\") + 1) + tempFolderName[0].Trim()+ ".zip";
                // The trailing backslash marks the folder whose contents are zipped.
                _SelriRelZip.zipFile(tempZipFilePath + "\\", zippedFilePath);

                this.Upload();
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Method to fetch the Slide text and notes
        /// </summary>
        private void GetSlideNotesAndText()
        {
            // Loads the presentation's properties from Data\authorPresentation.xml into the shared
            // fields. It then writes the title, thumbnail name, audio and click-navigation values
            // and the per-slide notes and text into the top-level authorPresentation.xml and saves
            // it. It does this only when that top-level file exists; otherwise the fields keep
            // their cleared values. Any error is logged and rethrown.
            System.Xml.XmlDocument authorPresentationXmlDocument = null;
            System.Xml.XmlDocument existingPresentationXmlDocument = null;
            try
            {
                presentationXMLPath = presentationPath;
                presentationName = presentationXMLPath.Substring(this.presentationXMLPath.LastIndexOf(@"\") + 1);
                presentationXMLPath = presentationXMLPath + @"\authorPresentation.xml";

                if (System.IO.File.Exists(presentationXMLPath))
                {
                    existingPresentationXmlDocument = new System.Xml.XmlDocument();
                    existingPresentationXmlDocument.XmlResolver = null;
                    // The metadata is read from the copy in the Data subfolder; the existence
                    // check above is on the top-level copy.
                    existingPresentationXmlDocument.Load(presentationPath + @"\Data\authorPresentation.xml");
                    string audio = "", navigationonclick = "";
                    // Each property is read only if its node exists, so an absent node keeps the
                    // value the caller cleared.
                    System.Xml.XmlNode xmlNode = existingPresentationXmlDocument.SelectSingleNode("presentation/properties/presenterName");
                    if (xmlNode != null)
                        presenterName = xmlNode.InnerText;

                    xmlNode = existingPresentationXmlDocument.SelectSingleNode("presentation/properties/presenterCompany");
                    if (xmlNode != null)
                        presenterCompany = xmlNode.InnerText;

                    xmlNode = existingPresentationXmlDocument.SelectSingleNode("presentation/properties/presentationTitle");
                    if (xmlNode != null)
                        presentationTitle = xmlNode.InnerText;

                    xmlNode = existingPresentationXmlDocument.SelectSingleNode("presentation/properties/presentationDescription");
                    if (xmlNode != null)
                        presentationDescription = xmlNode.InnerText;

                    xmlNode = existingPresentationXmlDocument.SelectSingleNode("presentation/properties/presentationKeywords");
                    if (xmlNode != null)
                        defaulttags = xmlNode.InnerText;

                    xmlNode = existingPresentationXmlDocument.SelectSingleNode("presentation/properties/audio");
                    if (xmlNode != null)
                        audio = xmlNode.InnerText;

                    xmlNode = existingPresentationXmlDocument.SelectSingleNode("presentation/properties/navigationonclick");
                    if (xmlNode != null)
                        navigationonclick = xmlNode.InnerText;

                    authorPresentationXmlDocument = new System.Xml.XmlDocument();
                    authorPresentationXmlDocument.XmlResolver = null;
                    authorPresentationXmlDocument.Load(presentationXMLPath);

                    xmlNode = authorPresentationXmlDocument.SelectSingleNode("presentation/properties/title");
                    if (xmlNode != null)
                        xmlNode.InnerText = presentationTitle;

                    xmlNode = authorPresentationXmlDocument.SelectSingleNode("presentation/properties/thumbnail");
                    // Fixed thumbnail name, matching the slide1.jpg that CopySlides puts into
                    // slides\Images.
                    if (xmlNode != null)
                        xmlNode.InnerText = "slide1.jpg";

                    xmlNode = authorPresentationXmlDocument.SelectSingleNode("presentation/properties/audio");
                    if (xmlNode != null)
                        xmlNode.InnerText = audio;

                    xmlNode = authorPresentationXmlDocument.SelectSingleNode("presentation/properties/navigationonclick");
                    if (xmlNode != null)
                        xmlNode.InnerText = navigationonclick;

                    // Slides are paired by position, the n-th slide of each document, and text is
                    // copied only when the target's index attribute equals the source's id. If the
                    // source has fewer slides, Item returns null and reading its attribute throws.
                    System.Xml.XmlNodeList newSlideNodes = existingPresentationXmlDocument.SelectNodes("presentation/slides/slide");
                    System.Xml.XmlNodeList authorPresentationSlideNodes = authorPresentationXmlDocument.SelectNodes("presentation/slides/slide");

                    int count = 0;
                    foreach (System.Xml.XmlNode authorPresentationSlideNode in authorPresentationSlideNodes)
                    {
                        System.Xml.XmlNode newSlideNode = newSlideNodes.Item(count);
                        if (authorPresentationSlideNode.Attributes["index"].Value == newSlideNode.Attributes["id"].Value)
                        {
                            // Notes are wrapped in CDATA so markup characters in the text are kept
                            // literally.
                            if (newSlideNode.SelectSingleNode("notes") != null && authorPresentationSlideNode.SelectSingleNode("notes") != null)
                                authorPresentationSlideNode.SelectSingleNode("notes").InnerXml = "<![CDATA[" + newSlideNode.SelectSingleNode("notes").InnerText + "]]>";

                            // XPath is case-sensitive: the source element is slideText and the
                            // target element is slidetext.
                            if (newSlideNode.SelectSingleNode("slideText") != null && authorPresentationSlideNode.SelectSingleNode("slidetext") != null)
                                authorPresentationSlideNode.SelectSingleNode("slidetext").InnerXml = "<![CDATA[" + newSlideNode.SelectSingleNode("slideText").InnerText + "]]>";
                        }
                        count++;
                    }
                    // Saved on every listing, not only at upload time.
                    authorPresentationXmlDocument.Save(presentationXMLPath);
                }
            }
            catch (Exception ex)
            {
                uploadExceptionLog.CustomisedMessage = "authorSTREAM Upload";
                uploadExceptionLog.SetExceptionType = WelteVan.APException.AuthorPointException.ExceptionType.Information;
                uploadExceptionLog.WriteLog(this.logFilePath, "GetSlideNotesAndText method exception..." + ex.ToString());
                this.uploadExceptionLog.RaiseExceptionEvent();
                throw;
            }
        }

        /// <summary>
        /// Method to add categories
        /// </summary>
        private void AddCategories()
        {
            // Fills categoriesList from GetCategories and takes the first row's name as
            // defaultcategory. It must run after ValidateUser has created authorSTREAMWS, and
            // before the list is filled, because new rows copy defaultcategory into their Category
            // column.
            try
            {
                uploadExceptionLog.CustomisedMessage = "Adding categories from Web Service....";
                uploadExceptionLog.SetExceptionType = WelteVan.APException.AuthorPointException.ExceptionType.Information;
                uploadExceptionLog.WriteLog(this.logFilePath, "Adding categories from Web Service....");
                this.uploadExceptionLog.RaiseExceptionEvent();

                authorSTREAMWebService.LoginAccountInfo LoginInfo = new authorSTREAMWebService.LoginAccountInfo();
                LoginInfo.EncAccountName = webServiceAccountName;
                LoginInfo.EncAccountPassword = webServicePassword;
                DataSet dtCategories = authorSTREAMWS.GetCategories(LoginInfo);
                int tablecount = dtCategories.Tables[0].Rows.Count;
                if (tablecount > 0)
                {
                    this.categoriesList = new System.Collections.Hashtable();
                    // Column 1 is the category name and column 0 its id.
                    this.defaultcategory = dtCategories.Tables[0].Rows[0][1].ToString();
                    for (int _count = 0; _count < tablecount; _count++)
                    {
                        this.categoriesList.Add(dtCategories.Tables[0].Rows[_count][1].ToString(), dtCategories.Tables[0].Rows[_count][0].ToString());
                    }
                }
                else
                {
                    // With an empty result the map holds one fixed entry with an int value, and
                    // defaultcategory stays empty, so new rows start with an empty Category.
                    this.categoriesList = new System.Collections.Hashtable();
                    this.categoriesList.Add("Entertainment",3);
                }
            }
            catch (Exception ex)
            {
                uploadExceptionLog.CustomisedMessage = "Cannot add categories from Web Service....";
                uploadExceptionLog.SetExceptionType = WelteVan.APException.AuthorPointException.ExceptionType.Information;
                uploadExceptionLog.WriteLog(this.logFilePath, ex.Message);
                this.uploadExceptionLog.RaiseExceptionEvent();
                // Rethrown to validateUserButton_Click, which then stops before listing
                // presentations.
                throw;
            }
        }

        /*Method to add the items into the Hashtable that are selected in the Listview*/
        void AddSelectedItemsToHashTable()
        {
            // Builds one PresentationDetails per list row, in display order, covering every row
            // and not only the selected ones. It reads each column after any edits.
            this.selectedItemsHashTable = new System.Collections.ArrayList();
            PresentationDetails selectedListViewItems;
            foreach (System.Windows.Forms.ListViewItem item in this.lstViewPresentations.Items)
            {
                selectedListViewItems = new PresentationDetails();
                selectedListViewItems.presentationTopic = item.SubItems[0].Text.Trim();
                // The Category text must be a key of categoriesList. Convert.ToInt32 handles both
                // the string ids from the server and the int fallback. An unknown name makes the
                // lookup null and throws, and uploadButton_Click handles that by closing the form.
                selectedListViewItems.categoryID = Convert.ToInt32(this.categoriesList[item.SubItems[3].Text.Trim()].ToString());
                // Tag holds the folder path set by FillPresentationsList.
                selectedListViewItems.presentationPath = item.Tag.ToString();
                selectedListViewItems.presentationTags = item.SubItems[2].Text.Trim();
                selectedListViewItems.presentationDescription = item.SubItems[1].Text.Trim();
                this.selectedItemsHashTable.Add(selectedListViewItems);
            }
        }

        /// <summary>
        /// Method that is run on the Timer Tick event
        /// </summary>
        private void timerFTPUpload_Tick(object sender, EventArgs e)
        {
            // Runs on the UI thread at the timer's interval while the upload thread works, turning
            // the FTP library's static byte count into a status message for the current row.
            // Errors are ignored, so one bad tick does not stop later ones.
            try
            {
                progressValue = 0;
                Application.DoEvents();
                // Both values must be positive; zipFileSize is zero before Upload measures the zip
                // and again after a presentation completes.
                if (IM.selriRelFTP.Web.Ftp.FileTransfer.TotalBytesTranfered > 0 && zipFileSize > 0)
                {
                    progressValue = Convert.ToInt32(IM.selriRelFTP.Web.Ftp.FileTransfer.TotalBytesTranfered / 1024);
                }

                // Percentage of the padded size in kilobytes. For a 1,048,576-byte zip the divisor
                // is (1,048,576 + 65,555) / 1024, about 1088.02. After 524,288 bytes,
                // progressValue is 512 and the result is about 47.06.
                double Progress = (TotalProgress + progressValue) * 100 / ((zipFileSize + 65555) / 1024);
                if (zipFileSize > 0)
                {
                    // Above 99 percent the row reads Generating URL. Below it, the example above
                    // reads "Uploaded 47.06% of 1 MB of" followed by the title.
                    if (Progress > 99)
                    {
                        this.Invoke(this.updateUploadObject, "Status", "Generating URL.....," + presentationTitle);
                    }
                    else
                    {
                        // The MB figure is the byte count divided by 1024 twice and rounded to two
                        // places.
                        this.Invoke(this.updateUploadObject, "Status", "Uploaded " + Math.Round((double)((TotalProgress + progressValue) * 100 / ((zipFileSize + 65555) / 1024)), 2) + "% of " + Math.Round((double)((double)(zipFileSize / 1024) / 1024), 2) + " MB of " + presentationTitle + "," + presentationTitle);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Closing runs UploadToAuthorSTREAM_FormClosing, which asks before stopping a running
        /// upload.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (System.Threading.ThreadAbortException threadAbortException)
            {
                //The Thread was aborted when it was using FTP upload
                this.threadUpload = null;

            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Method that is run on the edit details button click
        /// </summary>
        private void editDetailsButton_Click(object sender, EventArgs e)
        {
            // Opens the modal edit dialog for the selection. With several rows it gets only the
            // flag and defaultcategory; with one row it gets that row's title, description, tags
            // and category. UpdateUploadProgressMethod reads the dialog's properties for the
            // lstviewpresentations key.
            if (this.lstViewPresentations.SelectedItems.Count > 0)
            {
                this.editUploadDetailsObject = new EditUploadDetails(this);
                this.editUploadDetailsObject.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
                if (this.lstViewPresentations.SelectedItems.Count > 1)
                {
                    this.editUploadDetailsObject.SelectedMoreThanOne = true;
                    this.editUploadDetailsObject.DefaultCategory = this.defaultcategory;
                }
                else
                {
                    try
                    {
                        this.editUploadDetailsObject.EditTitleText = this.lstViewPresentations.SelectedItems[0].SubItems[0].Text.ToString();
                        this.editUploadDetailsObject.EditDescText = this.lstViewPresentations.SelectedItems[0].SubItems[1].Text.ToString();
                        this.editUploadDetailsObject.EditTagsText = this.lstViewPresentations.SelectedItems[0].SubItems[2].Text.ToString();
                        this.editUploadDetailsObject.DefaultCategory = this.lstViewPresentations.SelectedItems[0].SubItems[3].Text.ToString();
                        this.editUploadDetailsObject.SelectedMoreThanOne = false;
                    }
                    catch
                    {
                        // Fallback if reading the selected row throws: the title, description and
                        // tags come from the first row instead.
                        this.editUploadDetailsObject.EditTitleText = this.lstViewPresentations.Items[0].SubItems[0].Text.ToString();
                        this.editUploadDetailsObject.EditDescText = this.lstViewPresentations.Items[0].SubItems[1].Text.ToString();
                        this.editUploadDetailsObject.DefaultCategory = this.lstViewPresentations.SelectedItems[0].SubItems[3].Text.ToString();
                        this.editUploadDetailsObject.EditTagsText = this.lstViewPresentations.Items[0].SubItems[2].Text.ToString();
                        this.editUploadDetailsObject.SelectedMoreThanOne = false;
                    }
                }
                // The dialog receives the whole name-to-id map.
                this.editUploadDetailsObject.CategoryCombo = this.categoriesList;

                this.editUploadDetailsObject.ShowDialog();
                // Disabled once the dialog closes; the next selection change enables it again as
                // long as nothing has been uploaded.
                this.editDetailsButton.Enabled = false;
            }
            else
            {
                MessageBox.Show("Please select the presentation in the list to edit", "Edit details", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }


        /// <summary>
        /// Keeps the context menu in step with the upload state; items 0, 1 and 2 are Edit details,
        /// Copy URL and Delete, in the designer's order. Before any upload, Edit and Delete are on
        /// and Copy URL is off. Afterwards Edit and Delete are off, and Copy URL is on only when
        /// the changed row's URL column starts with "http".
        /// </summary>
        private void lstViewPresentations_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            try
            {
                if (!(this.presentationUploaded))
                {
                    this.editDetailsButton.Enabled = true;
                    this.listViewContextMenuStrip.Items[0].Enabled = true;
                    this.listViewContextMenuStrip.Items[1].Enabled = false;
                    this.listViewContextMenuStrip.Items[2].Enabled = true;
                }
                else
                {
                    System.Windows.Forms.ListViewItem uploadItem = new System.Windows.Forms.ListViewItem();
                    this.listViewContextMenuStrip.Items[2].Enabled = false;
                    uploadItem = e.Item;
                    if (uploadItem.SubItems[5].Text != "" && uploadItem.SubItems[5].Text.StartsWith("http"))
                    {
                        this.listViewContextMenuStrip.Items[0].Enabled = false;
                        this.listViewContextMenuStrip.Items[1].Enabled = true;
                    }
                    else
                    {
                        this.listViewContextMenuStrip.Items[0].Enabled = false;
                        this.listViewContextMenuStrip.Items[1].Enabled = false;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same as editDetailsButton_Click, except that the dialog is made TopMost.
        /// </summary>
        private void editDetailsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.lstViewPresentations.SelectedItems.Count > 0)
            {
                this.editUploadDetailsObject = new EditUploadDetails(this);
                this.editUploadDetailsObject.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
                if (this.lstViewPresentations.SelectedItems.Count > 1)
                {
                    this.editUploadDetailsObject.SelectedMoreThanOne = true;
                    this.editUploadDetailsObject.DefaultCategory = this.defaultcategory;
                }
                else
                {
                    try
                    {
                        this.editUploadDetailsObject.EditTitleText = this.lstViewPresentations.SelectedItems[0].SubItems[0].Text.ToString();
                        this.editUploadDetailsObject.EditDescText = this.lstViewPresentations.SelectedItems[0].SubItems[1].Text.ToString();
                        this.editUploadDetailsObject.EditTagsText = this.lstViewPresentations.SelectedItems[0].SubItems[2].Text.ToString();
                        this.editUploadDetailsObject.DefaultCategory = this.lstViewPresentations.SelectedItems[0].SubItems[3].Text.ToString();
                        this.editUploadDetailsObject.SelectedMoreThanOne = false;
                    }
                    catch
                    {
                        this.editUploadDetailsObject.EditTitleText = this.lstViewPresentations.Items[0].SubItems[0].Text.ToString();
                        this.editUploadDetailsObject.EditDescText = this.lstViewPresentations.Items[0].SubItems[1].Text.ToString();
                        this.editUploadDetailsObject.DefaultCategory = this.lstViewPresentations.SelectedItems[0].SubItems[3].Text.ToString();
                        this.editUploadDetailsObject.EditTagsText = this.lstViewPresentations.Items[0].SubItems[2].Text.ToString();
                        this.editUploadDetailsObject.SelectedMoreThanOne = false;
                    }
                }

                this.editUploadDetailsObject.CategoryCombo = this.categoriesList;
                this.editUploadDetailsObject.TopMost = true;
                this.editUploadDetailsObject.ShowDialog();
                this.editDetailsButton.Enabled = false;
            }
            else
            {
                MessageBox.Show("Please select the presentation in the list to edit", "Edit details", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Each selected row's URL replaces the clipboard in turn, so with several rows the last
        /// one stays. Passing true keeps the data on the clipboard after the program exits.
        /// </summary>
        private void copyURLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (System.Windows.Forms.ListViewItem selectedListViewItem in this.lstViewPresentations.SelectedItems)
                {
                    Clipboard.SetDataObject(selectedListViewItem.SubItems[5].Text, true);
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Opens the service's sign-up page in Internet Explorer. If that fails the page goes to
        /// Common.OpenWithSystem, and a second failure is ignored.
        /// </summary>
        private void llblSignUp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start("IExplore.exe", "http://"+this.onlineServerName+"/register.aspx");
            }
            catch
            {
                // No Internet Explorer (Mono on Linux): the system's opener for the page.
                try { Common.OpenWithSystem("http://" + this.onlineServerName + "/register.aspx"); }
                catch { }
            }
        }

        /// <summary>
        /// Same pattern for the forgotten-password page.
        /// </summary>
        private void llblForgetPassword_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start("IExplore.exe", "http://"+this.onlineServerName+"/forgotpassword.aspx");
            }
            catch
            {
                // No Internet Explorer (Mono on Linux): the system's opener for the page.
                try { Common.OpenWithSystem("http://" + this.onlineServerName + "/forgotpassword.aspx"); }
                catch { }
            }
        }

        /// <summary>
        /// If the upload thread is alive, pauses it and asks whether to stop: Yes aborts the
        /// thread, No cancels the close. It then aborts any pending web-service call and raises
        /// checkChangesMade. Because uploadButton_Click does not return until the thread ends, this
        /// handler runs from inside that method's DoEvents loop during an upload.
        /// </summary>
        private void UploadToAuthorSTREAM_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                //To confirm that Upload should be aborted in between even if Upload thread is busy.
                if (this.threadUpload != null && this.threadUpload.IsAlive)
                {
                    // Suspended so the upload makes no progress while the question is open.
                    this.threadUpload.Suspend();
                    if (MessageBox.Show("Files are being uploaded to authorSTREAM, closing the window will stop the current Presentation's Upload.\r\nDo you wish to stop the Upload?", "Presentations being uploaded!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    {

                        // Resumed before Abort, because aborting a suspended thread raises
                        // ThreadStateException in the calling thread.
                        this.threadUpload.Resume();
                        this.timerFTPUpload.Stop();
                        // Set before Abort so the handlers in StartBatchUpload take their closing
                        // branch.
                        this.formIsClosing = true;
                        this.threadUpload.Abort();
                        this.isBusyUploading = false;
                    }
                    else
                    {

                        // No: the thread carries on and the close is cancelled.
                        this.threadUpload.Resume();
                        e.Cancel = true;
                        this.BringToFront();
                        return;
                    }
                }

                // Cancels a call the client may have in progress, such as the GetContentStatus
                // polling.
                if (this.authorSTREAMWS != null)
                {
                    this.authorSTREAMWS.Abort();
                }

                // Raised on every close that gets this far, whether or not anything was uploaded.
                this.checkChangesMade();
            }
            catch (System.Threading.ThreadAbortException threadAbortException)
            {

                uploadExceptionLog.WriteLog(this.logFilePath, "UploadtoAuthorSTREAM form closing event Thread Abort exception.---" + threadAbortException.ToString());
            }
            catch (Exception ex)
            {

                uploadExceptionLog.WriteLog(this.logFilePath, "UploadtoAuthorSTREAM form closing event exception.---" + ex.ToString());
            }
        }

        /// <summary>
        /// Sign-in flow, all on the UI thread: check the e-mail and password boxes, probe the
        /// connection, authenticate, save the e-mail for auto-complete, load categories and fill
        /// the list. The order matters: AddCategories needs the client from ValidateUser, and the
        /// listing needs both the server's uploaded ids and defaultcategory.
        /// </summary>
        private void validateUserButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Old error text is cleared so any message from CheckConnections is the only one
                // shown.
                this.errorMessageTextBox.Text = "";
                this.Cursor = Cursors.WaitCursor;
                /*The below validations are checked before authenticating userName and password*/

                if (this.txtUserName.Text.Trim() == "")
                {
                    this.Cursor = Cursors.Arrow;
                    MessageBox.Show("Email address is required. Please specify the Email address.", "Upload to authorSTREAM", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    txtUserName.SelectAll();
                    return;
                }
                else if (this.txtPassword.Text.Trim() == "")
                {
                    this.Cursor = Cursors.Arrow;
                    MessageBox.Show("Password is required. Please enter the password.", "Upload to authorSTREAM", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    txtPassword.SelectAll();
                    return;
                }
                else if (!System.Text.RegularExpressions.Regex.IsMatch(txtUserName.Text, validationEmail))
                {
                    this.Cursor = Cursors.Arrow;
                    MessageBox.Show("Please enter a valid E-Mail address.", "Upload to authorSTREAM", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    txtUserName.SelectAll();
                    return;
                }

                // On failure, the text that CheckConnections put in errorMessageTextBox is also
                // written to the log.
                if (!CheckConnections())
                {
                    uploadExceptionLog.WriteLog(this.logFilePath, this.errorMessageTextBox.Text);
                    this.Cursor = Cursors.Arrow;
                    return;
                }

                uploadExceptionLog.WriteLog(this.logFilePath, "User Validation started");
                /*To do User Authentication*/
                if (ValidateUser())
                {
                    uploadExceptionLog.WriteLog(this.logFilePath, "User Validated");
                    // The e-mail is saved only after a successful sign-in.
                    UpdateUsersList();
                    AddCategories();
                    uploadExceptionLog.WriteLog(this.logFilePath, "Categories Added");
                    FillPresenationsSortList();
                    // Locks the credential panel and the links, so the list can be filled only
                    // once.
                    this.pnlValidateUser.Enabled = false;
                    llblForgetPassword.Enabled = false;
                    llblSignUp.Enabled = false;
                    // An empty list means every project was filtered out or none exist, so the
                    // form offers only Close.
                    if (this.lstViewPresentations.Items.Count < 1)
                    {
                        MessageBox.Show("All existing presentations have been already uploaded to authorSTREAM. \n\rImport new presentations to upload to authorSTREAM.", "Already uploaded", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.btnCancel.Text = "Close";
                        this.Cursor = Cursors.Arrow;
                        return;
                    }

                    uploadExceptionLog.WriteLog(this.logFilePath, "Presentations List filled successfully.");
                    // Gives Enter to the Upload button now that there is something to upload.
                    this.pnlPresentationsList.Enabled = true;
                    this.uploadButton.Enabled = true;
                    this.uploadButton.Select();
                    this.AcceptButton = this.uploadButton;
                    try
                    {                        
                        
                    }
                    catch
                    {
                    }
                }
                else
                {
                    // Invalid credentials leave the panel enabled so the user can try again.
                    this.Cursor = Cursors.Arrow;
                    this.Cursor = Cursors.Arrow;
                    MessageBox.Show("Invalid username/password.\r\nPlease enter valid username/password.", "Upload to authorSTREAM", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    txtUserName.SelectAll();
                    return;
                }
                this.Cursor = Cursors.Arrow;
            }
            catch (Exception ex)
            {
                // Errors from the category download or the listing show in errorMessageTextBox,
                // and the form is left to be closed.
                this.Cursor = Cursors.Arrow;
                this.errorMessageTextBox.Text = ex.Message;
                this.btnCancel.Text = "Close";
            }
        }

        /// <summary>
        /// Snapshots the rows, starts the progress timer and runs StartBatchUpload on a new thread.
        /// It then pumps messages with Application.DoEvents until that thread ends, so the form
        /// repaints, the timer ticks and the thread's Invoke calls can run. Afterwards Upload is
        /// hidden and Cancel becomes Close; any exception closes and disposes the form.
        /// </summary>
        private void uploadButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.pnlPresentationsList.Enabled == true)
                {
                    this.uploadButton.Enabled = false;
                    // Taken before the thread starts, so edits made during the upload do not reach
                    // the queue.
                    AddSelectedItemsToHashTable();
                    this.editDetailsButton.Enabled = false;

                    uploadExceptionLog.CustomisedMessage = "authorSTREAM Upload";
                    uploadExceptionLog.SetExceptionType = WelteVan.APException.AuthorPointException.ExceptionType.Information;
                    uploadExceptionLog.WriteLog(this.logFilePath, "Upload thread started....");
                    this.uploadExceptionLog.RaiseExceptionEvent();
                    this.timerFTPUpload.Enabled = true;
                    this.timerFTPUpload.Start();
                    try
                    {
                        /*For creating a thread and starting it*/
                        threadUpload = new System.Threading.Thread(new System.Threading.ThreadStart(StartBatchUpload));
                        threadUpload.Priority = System.Threading.ThreadPriority.Normal;
                        threadUpload.Start();

                        /*This is to ensure that this form(Upload to authorSTREAM) remains busy while upload is happening*/
                        while (threadUpload.IsAlive)
                        {
                            Application.DoEvents();
                        }
                        System.Threading.Thread.Sleep(1);
                        // An exit asked for during the upload has closed every window, but Mono's
                        // DoEvents above took its quit message: end the program here.
                        if (Application.OpenForms.Count == 0)
                            Environment.Exit(0);

                        // One batch per dialog: Upload is hidden once the thread has finished.
                        this.uploadButton.Visible = false;
                        this.timerFTPUpload.Stop();
                        this.btnCancel.Text = "Close";
                    }
                    catch (System.Threading.ThreadAbortException threadAbortException)
                    {
                        // The thread was aborted while this handler waited, so the form is closed
                        // and disposed.
                        threadUpload = null;
                        this.Close();
                        this.Dispose(true);
                    }
                    catch (Exception ex)
                    {
                        this.Close();
                        this.Dispose(true);
                    }
                }
            }
            catch (Exception ex)
            {
                this.Close();
                this.Dispose(true);
            }
        }

        /// <summary>
        /// The Delete menu item and the Delete key share DeleteSelectedItems; errors are written to
        /// the console.
        /// </summary>
        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                DeleteSelectedItems();
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// Removes every selected row, then selects and scrolls to the row now at the index of the
        /// last removed one. With four rows and only index 1 selected, the former index 2 row moves
        /// to index 1 and is selected. With no rows left, Edit and Upload are disabled; errors are
        /// swallowed.
        /// </summary>
        private void DeleteSelectedItems()
        {
            try
            {
                if (this.lstViewPresentations.SelectedItems.Count > 0)
                {
                    int _index = 0;
                    foreach (System.Windows.Forms.ListViewItem _listItem in this.lstViewPresentations.SelectedItems)
                    {
                        _index = _listItem.Index;
                        this.lstViewPresentations.Items.Remove(_listItem);
                    }
                    if (this.lstViewPresentations.Items.Count > 0)
                    {
                        this.lstViewPresentations.Items[_index].Selected = true;
                        this.lstViewPresentations.Items[_index].EnsureVisible();
                    }
                    else
                    {
                        this.editDetailsButton.Enabled = false;
                        this.uploadButton.Enabled = false;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Opens the edit dialog on double-click, but only while the Edit button is enabled. Unlike
        /// the button, it presets DefaultCategory with defaultcategory rather than the row's own
        /// category.
        /// </summary>
        private void lstViewPresentations_DoubleClick(object sender, EventArgs e)
        {
            if (this.editDetailsButton.Enabled)
            {
                if (this.lstViewPresentations.SelectedItems.Count > 0)
                {
                    this.editUploadDetailsObject = new EditUploadDetails(this);
                    this.editUploadDetailsObject.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
                    if (this.lstViewPresentations.SelectedItems.Count > 1)
                        this.editUploadDetailsObject.SelectedMoreThanOne = true;
                    else
                    {
                        try
                        {
                            this.editUploadDetailsObject.EditTitleText = this.lstViewPresentations.SelectedItems[0].SubItems[0].Text.ToString();
                            this.editUploadDetailsObject.EditDescText = this.lstViewPresentations.SelectedItems[0].SubItems[1].Text.ToString();
                            this.editUploadDetailsObject.EditTagsText = this.lstViewPresentations.SelectedItems[0].SubItems[2].Text.ToString();
                            this.editUploadDetailsObject.SelectedMoreThanOne = false;
                        }
                        catch
                        {
                            this.editUploadDetailsObject.EditTitleText = this.lstViewPresentations.Items[0].SubItems[0].Text.ToString();
                            this.editUploadDetailsObject.EditDescText = this.lstViewPresentations.Items[0].SubItems[1].Text.ToString();
                            this.editUploadDetailsObject.EditTagsText = this.lstViewPresentations.Items[0].SubItems[2].Text.ToString();
                            this.editUploadDetailsObject.SelectedMoreThanOne = false;
                        }

                    }
                    this.editUploadDetailsObject.CategoryCombo = this.categoriesList;
                    this.editUploadDetailsObject.DefaultCategory = this.defaultcategory;
                    this.editUploadDetailsObject.ShowDialog();
                }
                else
                {
                    MessageBox.Show("Please select the presentation in the list to edit", "Edit details", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// The Delete key removes the selected rows, just like the Delete menu item.
        /// </summary>
        private void lstViewPresentations_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                try
                {
                    DeleteSelectedItems();
                }
                catch (Exception ex)
                {
                    System.Console.WriteLine(ex.ToString());
                }
            }
        }
        #endregion

        /// <summary>
        /// Win32 free-space query in kernel32. Where that library is absent the call throws, and
        /// FetchDiskSpace falls back to DriveInfo.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        public static extern bool GetDiskFreeSpaceEx(string lpDirectoryName,
                                                     out long lpFreeBytesAvailable,
                                                     out ulong lpTotalNumberOfBytes,
                                                     out ulong lpTotalNumberOfFreeBytes);

        /// <summary>
        /// Free bytes for the current user, written by GetDiskFreeSpaceEx or by the DriveInfo
        /// fallback.
        /// </summary>
        long freeBytesAvailable = 0;
        ulong totalNumberOfBytes = 0;
        ulong totalNumberOfFreeBytes = 0;
        /// <summary>
        /// Starts at 52,428,800 bytes; DirectorySize adds the presentation folder's size on top of
        /// it before the comparison in FetchDiskSpace.
        /// </summary>
        long freeBytesRequired = 50 * 1024 * 1024;// 50 MB
    }
}
