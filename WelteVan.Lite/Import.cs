/*
 * Lets the user queue slide-show files in a list, one at a time through a file dialog or by
 * searching a chosen folder on a BackgroundWorker; each row holds the display name, a status text
 * and an output folder, and keeps the full source path in its Tag. Pressing import walks the rows
 * in order and runs each conversion on its own thread, while the UI thread pumps messages until
 * that thread ends. Worker threads report back through UpdateStatusMethod via Invoke, keyed by a
 * command string, and that method drives row status, icons and progress bars. A row whose status
 * starts with "complete" gets default files copied and a project entry written to the XML solution
 * file, and new entries go to subscribers through PresentationImportedEvent. Cancelling or closing
 * mid-run suspends the conversion thread, asks the user, and aborts it on confirmation.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using WelteVan.APException;
using WelteVan.Lite.Properties;
using System.Threading;
using System.IO;
using System.Xml;
using System.Diagnostics;


namespace WelteVan.Lite
{
    /// <summary>
    /// Assign SetCommonFields before the dialog is used, because nearly every handler reads paths
    /// and the log location from commonFieldsObject. ConvertStatusBar, ConvertProgressBar and
    /// CancelProcessButton must also be set before a conversion starts, since the import loop,
    /// UpdateStatusMethod and the cancel paths write to them without checks.
    /// </summary>
    public class Import : System.Windows.Forms.Form
    {
        #region "Delegates"

        /// <summary>
        /// Raised directly from Import_FormClosing whenever no folder search is running, so a
        /// subscriber must be attached before the form closes.
        /// </summary>
        public delegate void ChangesMade();

        /// <summary>
        /// Carries the path received from ConvertPowerPoint's event of the same shape, passed on
        /// unchanged.
        /// </summary>
        internal delegate void DeletePresentationOnOverwright(string presentationPath);

        public delegate void ImportWindowMinimized();

        /// <summary>
        /// Receives the ArrayList of XmlNode project elements that UpdateSolutionFile collected
        /// during one import run.
        /// </summary>
        public delegate void PresentationsImported(ArrayList listOfPresentations);

        /// <summary>
        /// The first argument is a command key, lower-cased before matching, so any casing works;
        /// the type of the second argument depends on the key: text, a value convertible to int, or
        /// a Hashtable.
        /// </summary>
        public delegate void UpdateStatus(string controlToUpdate, object statusMessage);

        #endregion

        #region "Public Events"

        /// <summary>
        /// Invoked directly once the import loop ends normally, so a subscriber must be attached;
        /// when the queue was empty at start, the list is not recreated and subscribers get the
        /// previous run's list, or null on a first run.
        /// </summary>
        public event PresentationsImported PresentationImportedEvent;

        public event ImportWindowMinimized ImportWindowMinimizedEvent;
        
        /// <summary>
        /// pptConvertObject_DeletePresentationOnOverwrightEvent calls this without a null check, so
        /// a handler must be attached before any conversion runs.
        /// </summary>
        internal event DeletePresentationOnOverwright DeletePresentationOnOverwrightEvent;

        public event ChangesMade checkChangesMade;

        #endregion


        #region "Private Fields"

        /// <summary>
        /// The row now being converted, shared by the import loop and UpdateStatusMethod; the
        /// "statusbar" and "listitem" commands write to this row, so they assume a conversion has
        /// already set it.
        /// </summary>
        private System.Windows.Forms.ListViewItem currentListItemBeingAdded = null;
        /// <summary>
        /// Created in Import_Load, so every handler that logs depends on the form having loaded
        /// first.
        /// </summary>
        private AuthorPointException exceptionLog = null;
        private Common commonFieldsObject = null;
        /// <summary>
        /// Filled when SetCommonFields is assigned, from the template info the common object
        /// returns.
        /// </summary>
        private Common.PresentationTemplate defaultTemplate;
        private string defaultLocation = "";
        /// <summary>
        /// The three host toolbar items below are given from outside through the write-only
        /// properties, and cancelling hides the progress bar and cancel button.
        /// </summary>
        private ToolStripProgressBar progressBar;
        private ToolStripLabel statusBar;
        private ToolStripSplitButton cancelProcessButton;
        /// <summary>
        /// A new worker is made for each folder selection; the Stop button and Import_FormClosing
        /// read this field to cancel the search or block closing while it runs.
        /// </summary>
        private BackgroundWorker fillPowerPointFiles;
        /// <summary>
        /// Filled by the folder search; each key is a full file path, which becomes a row Tag, and
        /// each value is the text shown in the row.
        /// </summary>
        private Hashtable pptFilesToAdd;
        /// <summary>
        /// Holds the project nodes that UpdateSolutionFile newly added (or gave a missing
        /// lastaccessdate) during the current run.
        /// </summary>
        private ArrayList importedPresentationsList;
        /// <summary>
        /// Bound in the constructor; worker and conversion threads pass it to Invoke so their
        /// updates run on the UI thread.
        /// </summary>
        public UpdateStatus updateStatusObject;
        /// <summary>
        /// Set by the cancel and close paths and checked at the top of each loop pass, so the rows
        /// after the cancelled one are left untouched; cleared at the start of each run.
        /// </summary>
        private bool conversionCancelled = false;
        /// <summary>
        /// The thread running the current conversion; the import loop spins until it ends, and the
        /// cancel and close handlers suspend, resume and abort it.
        /// </summary>
        private Thread convertThread=null;
        // data for the segments
        private string isNarrated = "false", isRehearsed = "false", duration = "0", isAnimated = "false";
        /// <summary>
        /// True only while the import loop is processing rows; exposed to other code through
        /// IsImporting.
        /// </summary>
        private bool isBusyImporting = false;

        #endregion

        #region "Form Controls"

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox importFilesGroupBox;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.OpenFileDialog openPPTFileDialog;
        private System.Windows.Forms.FolderBrowserDialog pptFolderBrowserDialog;
        private System.Windows.Forms.ProgressBar progressBarOnImport;
        private System.Windows.Forms.Label labelStatus;
        private System.Windows.Forms.ContextMenuStrip contextMenuForList;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.Label labelImportCount;
        private System.Windows.Forms.TableLayoutPanel mainTableLayoutPanel;
        private System.Windows.Forms.FlowLayoutPanel bottomFlowLayoutPanel;
        private System.Windows.Forms.Button importButton;
        private System.Windows.Forms.Panel bannerPanel;
        private System.Windows.Forms.Button addFolderButton;
        private System.Windows.Forms.Button addFileButton;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ImageList imageListObject;
        private System.Windows.Forms.ToolStripMenuItem playToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ListView importPresentationsList;
        private System.Windows.Forms.ColumnHeader columnFile;
        private System.Windows.Forms.ColumnHeader columnConversionStatus;
        private System.Windows.Forms.ColumnHeader columnOutputLocation;
        private System.Windows.Forms.Button changeLocationButton;
        private System.Windows.Forms.TextBox outputLocationTextBox;
        private System.Windows.Forms.PictureBox conversionStatusPictureBox;

        #endregion

        #region "Public Properties"

        internal bool IsImporting
        {
            get { return isBusyImporting; }
        }
        /// <summary>
        /// Write-only hooks through which the host hands over its toolbar progress bar, status
        /// label and cancel button for this dialog to drive.
        /// </summary>
        public ToolStripProgressBar ConvertProgressBar
        {
            set { progressBar = value; }
        }

        public ToolStripLabel ConvertStatusBar
        {
            set { statusBar = value; }
        }

        public ToolStripSplitButton CancelProcessButton
        {
            set { cancelProcessButton = value; }
        }

        /// <summary>
        /// Reads the default template as soon as the value is assigned, so the value must not be
        /// null.
        /// </summary>
        internal Common SetCommonFields
        {
            set
            {
                commonFieldsObject = value;
                defaultTemplate = commonFieldsObject.GetDefaultTemplateInfo();
            }
        }

        #endregion

        #region "Class constructor

        /// <summary>
        /// The delegate is bound after the controls exist and must be in place before any worker
        /// thread calls Invoke with it.
        /// </summary>
        public Import()
        {
            InitializeComponent();
            updateStatusObject = new UpdateStatus(UpdateStatusMethod);
            this.Resize += new EventHandler(Import_Resize);
        }

        /// <summary>
        /// Tells the host when the window is minimized, so it can offer the window back from its
        /// status strip.
        /// </summary>
        private void Import_Resize(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Minimized && ImportWindowMinimizedEvent != null)
                ImportWindowMinimizedEvent();
        }


        #endregion

        /// <summary>
        /// Closing raises Import_FormClosing, so a running import goes through the same
        /// confirm-and-abort prompt as the window's close box.
        /// </summary>
        public void CancelProcess()
        {
            Close();
        }
        #region "Form Load Event"

        // load event for the import form
        private void Import_Load(object sender, EventArgs e)
        {
            exceptionLog = new AuthorPointException();
        }

        #endregion

        #region "Import window List event"

        private void importPresentationsList_Click(object sender, EventArgs e)
        {

        }

        #endregion

        #region "Import window Buttons"

        // Button to browse for a powerpoint file to convert
        private void addFileButton_Click(object sender, EventArgs e)
        {
            try
            {

                // Any result other than Cancel counts as a choice.
                if (openPPTFileDialog.ShowDialog() != DialogResult.Cancel)
                {
                    String filename = openPPTFileDialog.FileName.Trim();
                    ListViewItem listItemToAdd = new ListViewItem();
                    outputLocationTextBox.Text = "Output location: " + commonFieldsObject.DefaultProjectsPath;
                    // The display name is the file name, e.g. C:\Talks\intro.ppt shows as
                    // intro.ppt.
                    listItemToAdd.Text = Path.GetFileName(filename);
                    // The full path stays in Tag, where the import loop reads it back as the
                    // source file.
                    listItemToAdd.Tag = filename;
                    // SubItems[1] is the status and SubItems[2] the output folder; other handlers
                    // find them by these indices and only rows whose status is "Not Started" may
                    // have their location changed.
                    listItemToAdd.SubItems.Add("Not Started");
                    listItemToAdd.SubItems.Add(commonFieldsObject.DefaultProjectsPath);
                    // Image 2 marks queued rows; 3 is in progress, 0 complete and 1 failed or
                    // cancelled, as set elsewhere in this form.
                    listItemToAdd.ImageIndex = 2;
                    importPresentationsList.Items.Add(listItemToAdd);
                    outputLocationTextBox.Text = "Output location: " + commonFieldsObject.DefaultProjectsPath;
                    importButton.Enabled = true;
                    exceptionLog.WriteLog(commonFieldsObject.LogFilePath, "Added powerpoint file " + filename + " to the import window--- " + Environment.NewLine);
                }

            }
            catch
            {
                
            }
       }

        // Button to browse for a folder to convert
        private void addFolderButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog picks a source folder, so it offers no way to create a new one.
                pptFolderBrowserDialog.ShowNewFolderButton = false;
                if (pptFolderBrowserDialog.ShowDialog() == DialogResult.OK)
                {
                    // search files in background thread to apply stop button and update progress bar here (label)
                    fillPowerPointFiles = new BackgroundWorker();
                    // WorkerSupportsCancellation lets the Stop button call CancelAsync; the search
                    // loop sees that through CancellationPending in
                    // commonFieldsObject_SearchingFilesEvent.
                    fillPowerPointFiles.DoWork += new DoWorkEventHandler(fillPowerPointFiles_DoWork);
                    fillPowerPointFiles.WorkerSupportsCancellation = true;
                    fillPowerPointFiles.RunWorkerCompleted += new RunWorkerCompletedEventHandler(fillPowerPointFiles_RunWorkerCompleted);
                    // change location button to use as stop button
                    changeLocationButton.Text = "Stop";
                    // While the search runs this button reads "Stop", and
                    // changeLocationButton_Click uses the text to choose between cancelling the
                    // search and choosing a folder; the "filesearhcomplete" update sets it back to
                    // "Change".
                    changeLocationButton.Enabled = true;
                    // The chosen path is passed as the worker argument and read back in DoWork
                    // through e.Argument.
                    fillPowerPointFiles.RunWorkerAsync(pptFolderBrowserDialog.SelectedPath);
                }
            }
            catch (Exception ee)
            {
                ee = null;
            }
        }


      
        /// <summary>
        /// Sends the pptFilesToAdd field, not e.Result, to UpdateStatusMethod, which adds the found
        /// files as rows.
        /// </summary>
        private void fillPowerPointFiles_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // The key becomes "filesearhcomplete" after UpdateStatusMethod lower-cases it,
                // which is the spelling its switch matches.
                this.Invoke(updateStatusObject, "fileSearhComplete", pptFilesToAdd);
            }
            catch (Exception excp)
            {
                MessageBox.Show(excp.ToString());
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread; the common object gets these DoWorkEventArgs and has its
        /// cancel flag cleared before the search starts, so a Stop from an earlier search does not
        /// end this one at once.
        /// </summary>
        private void fillPowerPointFiles_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                exceptionLog.WriteLog(commonFieldsObject.LogFilePath, "Adding powerpoints folder " + pptFolderBrowserDialog.SelectedPath + " to the import windows---" + Environment.NewLine);
                commonFieldsObject.SetDoWorkEventArgs = e;
                commonFieldsObject.CancelFileImport = false;
                pptFilesToAdd = new Hashtable();
                // The search reports each folder it enters through this event, and the handler is
                // where a pending Stop is passed on.
                commonFieldsObject.SearchingFilesEvent -= new Common.SearchingFiles(commonFieldsObject_SearchingFilesEvent);
                commonFieldsObject.SearchingFilesEvent += new Common.SearchingFiles(commonFieldsObject_SearchingFilesEvent);
                // GetPowerPointFiles gets the empty table, fills it from the chosen folder and
                // returns it into the same field that RunWorkerCompleted later sends on.
                pptFilesToAdd = commonFieldsObject.GetPowerPointFiles(e.Argument.ToString(), pptFilesToAdd);
            }
            catch (Exception ex)
            {
                exceptionLog.WriteLog(commonFieldsObject.LogFilePath, "Cannot add the powerpoint file in import bulk." + Environment.NewLine + ex.ToString());
                MessageBox.Show(ex.Message, "Import folder", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                ex = null;
            }
        }

        /// <summary>
        /// Called on the worker thread for each folder searched; Invoke shows the folder name on
        /// the UI thread, and a pending cancel sets CancelFileImport on the shared object, the same
        /// flag DoWork cleared before the search.
        /// </summary>
        private void commonFieldsObject_SearchingFilesEvent(string currentFolder)
        {
            try
            {
                this.Invoke(updateStatusObject, "searching", currentFolder);
                if (fillPowerPointFiles.CancellationPending)
                {
                    commonFieldsObject.CancelFileImport = true;
                }
            }
            catch
            {
            }
        }

      
        // button to start the import process
        private void importButton_Click(object sender, EventArgs e)
        {

            exceptionLog.WriteLog(commonFieldsObject.LogFilePath, "Start importing powerpoint files.---" + Environment.NewLine);
            cancelButton.Text = "Cancel";
            // The button text doubles as the mode: after a run it reads "Import More", and a click
            // then clears processed rows instead of importing.
            if (importButton.Text.ToLower() == "import more")
            {
                // reset the window (over a copy, since rows are removed on the way)
                foreach (ListViewItem temp in new ArrayList(importPresentationsList.Items))
                {
                    // Every row whose status is no longer "Not Started" (complete, failed,
                    // cancelled or already exists) is removed, so only queued files remain.
                    if (!temp.SubItems[1].Text.Equals("not started", StringComparison.CurrentCultureIgnoreCase))
                    {
                        importPresentationsList.Items.Remove(temp);
                    }
                }
                // Nothing is running in this branch, so the cancel button goes back to plain
                // closing.
                cancelButton.Text = "Close";
                if (importPresentationsList.Items.Count > 0)
                {
                    importButton.Enabled = true;
                }
                else
                {
                    importButton.Enabled = false;
                }
                // Restoring the label makes the next click take the import branch.
                importButton.Text = "Import Now";
            }
            else
            {
                // Cleared so that a cancel from an earlier run does not stop this one at the first
                // row.
                conversionCancelled = false;
                try
                {
                    if (importPresentationsList.Items.Count > 0)
                    {
                        importedPresentationsList = new ArrayList();
                    }
                    labelStatus.Visible = true;
                    // With the context menu off, rows cannot be removed, played or opened while
                    // the loop holds references to them; the Delete key handler checks the same
                    // Enabled flag.
                    contextMenuForList.Enabled = false;
                    // One converter is reused for every row; its output path, source path and
                    // folder name are set again before each thread starts, and its two events
                    // report back to this form.
                    ConvertPowerPoint pptConvertObject = new ConvertPowerPoint(this);
                    pptConvertObject.SetCommonFieldsObject = commonFieldsObject;
                    pptConvertObject.DeletePresentationOnOverwrightEvent += new ConvertPowerPoint.DeletePresentationOnOverwright(pptConvertObject_DeletePresentationOnOverwrightEvent);
                    pptConvertObject.ConversionCompleteEvent += new ConvertPowerPoint.ConversionComplete(pptConvertObject_ConversionCompleteEvent);
                    // The add and location buttons are disabled so the queue and output folders
                    // cannot change while the loop reads them.
                    importButton.Enabled = false;
                    addFileButton.Enabled = false;
                    addFolderButton.Enabled = false;
                    changeLocationButton.Enabled = false;
                    foreach (ListViewItem item in importPresentationsList.Items)
                    {
                        // The loop stops when the converter's overwrite prompt returned Cancel or
                        // a cancel path set conversionCancelled; the rows still waiting keep "Not
                        // Started".
                        if(pptConvertObject.GetOverriteMessageResult == aPLiteMessageBox.MessageResult.Cancel || conversionCancelled)
                            break;
                        isBusyImporting = true;
                        currentListItemBeingAdded = item;
                        string currentFile = currentListItemBeingAdded.Tag.ToString().Trim();

                        statusBar.Text = "Importing file" + currentFile;
                        labelStatus.Text = "Importing file" + currentFile;
                        exceptionLog.WriteLog(commonFieldsObject.LogFilePath, "Start importing powerpoint file " + currentFile + ".---" + Environment.NewLine);
                        // The output folder comes from the row's third column, which
                        // changeLocationButton_Click may have changed from the default.
                        pptConvertObject.OutPutPath = item.SubItems[2].Text.Trim();
                        pptConvertObject.PowerPointFilePath = currentFile;
                        // Strips the directory and the extension, e.g. C:\Decks\q1 review.ppt
                        // becomes q1 review, which names the output subfolder and the project.
                        currentFile = Path.GetFileNameWithoutExtension(currentFile).Trim();
                        pptConvertObject.PresentationFolderName = currentFile;
                        pptConvertObject.PresentationTitle = currentFile;
                        exceptionLog.WriteLog(commonFieldsObject.LogFilePath, "Conversion started for " + currentFile + ".---" + Environment.NewLine);
                        // StartConversion runs on a dedicated thread; the converter's events come
                        // back on that thread and reach the UI through Invoke.
                        convertThread = new Thread(new ThreadStart(pptConvertObject.StartConversion));
                        convertThread.Priority = ThreadPriority.Normal;
                        convertThread.Start();

                        // The light tint marks the active row and is reset to the window color
                        // only when the row completes.
                        currentListItemBeingAdded.BackColor = Color.FromArgb(242, 248, 233);
                        currentListItemBeingAdded.SubItems[1].Text = "In Progress";
                        currentListItemBeingAdded.ImageIndex = 3;
                        // Sizes the spinner picture box as a square matching the row height, places it
                        // over the row and shows it; the "listitem" update hides it again.
                        conversionStatusPictureBox.Height = currentListItemBeingAdded.SubItems[0].Bounds.Height;
                        conversionStatusPictureBox.Width = conversionStatusPictureBox.Height;
                        AlignConversionIndicator();
                        conversionStatusPictureBox.Visible = true;
                        Application.DoEvents();
                        // Pumping messages here keeps the window responsive and lets the
                        // conversion thread's Invoke calls run; a blocked UI thread would leave
                        // those calls waiting for good. The loop also ends as soon as an abort has
                        // been requested.
                        while (convertThread != null && convertThread.IsAlive && convertThread.ThreadState != System.Threading.ThreadState.AbortRequested)
                        {
                            Application.DoEvents();
                        }
                        // Success is judged only from the status text that the "listitem" update
                        // set from the converter's message; any other text skips the copying and
                        // the catalog update.
                        if (currentListItemBeingAdded.SubItems[1].Text.ToLower().StartsWith("complete"))
                        {
                            exceptionLog.WriteLog(commonFieldsObject.LogFilePath, "Copying default files---" + Environment.NewLine);
                            // The target is output folder plus backslash plus the name from above,
                            // e.g. D:\Out\q1 review, the same folder the converter was told to
                            // write.
                            commonFieldsObject.CopyDefaultFiles(item.SubItems[2].Text.Trim() + "\\" + currentFile);
                            exceptionLog.WriteLog(commonFieldsObject.LogFilePath, "Default files copied---" + Environment.NewLine);
                            exceptionLog.WriteLog(commonFieldsObject.LogFilePath, "solution  file is being updated---" + Environment.NewLine);
                            // UpdateSolutionFile logs and rethrows on failure, which lands in the
                            // general catch and ends the whole run.
                            UpdateSolutionFile(currentFile, item.SubItems[2].Text.Trim() + "\\" + currentFile);
                            commonFieldsObject.PutGlobalSettingsEntryForFlash(item.SubItems[2].Text.Trim() + "\\" + currentFile);
                            currentListItemBeingAdded.BackColor = SystemColors.Window;
                        }
                    }
                   
                    isBusyImporting = false;
                    // Called directly once every row has been processed or the loop has broken
                    // off.
                    PresentationImportedEvent.Invoke(importedPresentationsList);
                    importButton.Enabled = true;
                    // The new label switches the next click of this button to the cleanup branch.
                    importButton.Text = "Import More";
                    addFileButton.Enabled = true;
                    addFolderButton.Enabled = true;
                    changeLocationButton.Enabled = true;
                    cancelButton.Text = "Close";
                    contextMenuForList.Enabled = true;
                }
                catch(ThreadAbortException ee){
                    currentListItemBeingAdded.SubItems[1].Text = "Cancelled";
                    currentListItemBeingAdded.ImageIndex = 1;
                    ee = null;
                    convertThread = null;
                    importButton.Text = "Import More";
                    cancelButton.Text = "Close";
                    ee = null;
                    contextMenuForList.Enabled = true;
                    isBusyImporting = false;
                }
                catch (Exception ex)
                {
                    conversionStatusPictureBox.Visible = false;
                    importButton.Enabled = true;
                    addFileButton.Enabled = true;
                    addFolderButton.Enabled = true;
                    changeLocationButton.Enabled = true;
                    currentListItemBeingAdded.SubItems[1].Text = "Failed";
                    currentListItemBeingAdded.ImageIndex = 1;
                    importButton.Text = "Import More";
                    cancelButton.Text = "Close";
                    contextMenuForList.Enabled = true;
                    isBusyImporting = false;
                }
            }
        }

        /// <summary>
        /// Places the spinner over the current row's first cell, 2 pixels in from its top-left, by
        /// adding the list's and group box's offsets to the cell bounds, which are measured in list
        /// coordinates.
        /// </summary>
        private void AlignConversionIndicator()
        {
            conversionStatusPictureBox.Left =
                    currentListItemBeingAdded.SubItems[0].Bounds.Left + 2 + importFilesGroupBox.Left +
                    importPresentationsList.Left;
            conversionStatusPictureBox.Top = currentListItemBeingAdded.SubItems[0].Bounds.Top + 2 +
                                             importPresentationsList.Top;
        }

        /// <summary>
        /// Passes the converter's request on to this form's own subscribers.
        /// </summary>
        private void pptConvertObject_DeletePresentationOnOverwrightEvent(string presentationPath)
        {
            DeletePresentationOnOverwrightEvent(presentationPath);
        }
        /// <summary>
        /// Runs on the conversion thread and hands the message to the "listitem" case on the UI
        /// thread; Invoke throws InvalidOperationException when the form's handle no longer exists,
        /// and that is caught here.
        /// </summary>
        private void pptConvertObject_ConversionCompleteEvent(string errorMessage)
        {
            try
            {
                this.Invoke(updateStatusObject, "listitem", errorMessage);
            }
            catch (System.InvalidOperationException ex)
            {
                ex = null;
            }
        }

        private void pptConvertObject_ErrorOccurredEvent(string errorMessage)
        {
        }
        // this sub is fired when  teh user pressed cancel button 
        // no matter what the import windows procedure is, the user wants to close the window
        private void cancelButton_Click(object sender, EventArgs e)
        {
            try
            {
                // "Close" means no conversion is running, so the button just closes the form.
                if (cancelButton.Text.ToLower() == "close")
                {
                    this.Close();
                }
                else
                {
                    if (convertThread != null && convertThread.IsAlive)
                    {
                        // Suspending the converter while the question is shown keeps it from
                        // finishing or changing the row during the prompt.
                        convertThread.Suspend();
                        if (MessageBox.Show("Files are being imported to authorPOINT lite, closing the window will stop the Import." + Environment.NewLine +
                            "Do you wish to stop the files Import?", "Files being imported!", MessageBoxButtons.YesNo,
                            MessageBoxIcon.Exclamation) == DialogResult.Yes)
                        {
                            // The thread is resumed before Abort, because aborting a suspended
                            // thread throws ThreadStateException.
                            convertThread.Resume();
                            progressBar.Visible = false;
                            cancelProcessButton.Visible = false;
                            // Runs UpdateStatusMethod on the UI thread to set the row's text to
                            // "Cancelled" with the failure icon before the thread is aborted.
                            this.Invoke(updateStatusObject, "listitem", "Cancelled");
                            statusBar.Text = "Import of files was cancelled.";
                            convertThread.Abort();
                            // Once the busy-wait in the import loop sees the abort requested, this
                            // flag makes the loop break before the next row.
                            conversionCancelled = true;
                        }
                        else
                        {
                            convertThread.Resume();
                        }
                    }
                }
            }
            catch (ThreadAbortException ex)
            {
                ex = null;
            }
            catch (Exception)
            {
                throw;
            }
        }


        #endregion

        #region "Routine to update the Import window status"

        /// <summary>
        /// Runs on the UI thread and dispatches on the lower-cased key; unknown keys are ignored,
        /// and "statusbar" and "listitem" need currentListItemBeingAdded to be set.
        /// </summary>
        private void UpdateStatusMethod(string controlToUpdate, object statusMessage)
        {
            controlToUpdate = controlToUpdate.ToLower();
            string [] presentationInfo;
            Hashtable tempHashTable;
            ListViewItem listItemToAdd;
            switch (controlToUpdate)
            {
                // Writes the same text to the host's status label and to the current row's status
                // column.
                case "statusbar":
                    statusBar.Text = statusMessage.ToString();
                    currentListItemBeingAdded.SubItems[1].Text = statusMessage.ToString();
                    break;
                // Convert.ToInt32 accepts any numeric payload; a value outside the bar's Minimum
                // to Maximum range makes ProgressBar throw ArgumentOutOfRangeException.
                case "progressbar":
                    progressBar.Value = Convert.ToInt32(statusMessage);
                    progressBarOnImport.Value = progressBar.Value;
                    break;
                // Hides the spinner and picks the icon by message prefix: "Failed...", "Cancelled"
                // or "Already exists..." give icon 1, "Complete..." gives icon 0, and anything
                // else, e.g. "In Progress", keeps the current icon.
                case "listitem":
                    conversionStatusPictureBox.Visible = false;
                    currentListItemBeingAdded.SubItems[1].Text = statusMessage.ToString();
                    if (!(statusMessage.ToString().ToLower().StartsWith("failed") || statusMessage.ToString().ToLower().StartsWith("cancelled") ||
                        statusMessage.ToString().ToLower().StartsWith("already exists")))
                    {
                        if (statusMessage.ToString().ToLower().StartsWith("complete"))
                        {
                            currentListItemBeingAdded.ImageIndex = 0;
                        }
                    }
                    else
                    {
                        currentListItemBeingAdded.ImageIndex = 1;
                    }
                    break;


                // Expects four comma-separated fields in the order narrated, rehearsed, animated,
                // duration, e.g. "true, false, true, 120" sets isNarrated "true", isRehearsed
                // "false", isAnimated "true", duration "120"; fewer fields throw
                // IndexOutOfRangeException. The values stay until the next such message, and
                // UpdateSolutionFile writes whatever is current.
                case "presentationinfo":
                    presentationInfo = statusMessage.ToString().Split(',');
                    isNarrated = presentationInfo[0].Trim();
                    isRehearsed=presentationInfo[1].Trim();
                    isAnimated=presentationInfo[2].Trim();
                    duration=presentationInfo[3].Trim();
                    break;
                // Shows the folder being searched in the location box while the worker runs.
                case "searching":
                    outputLocationTextBox.Text = "Searching: " + statusMessage;
                    break;
                // Adds one queued row per found file, with the key as Tag and the value as the
                // shown text, then turns the Stop button back into a disabled Change button until
                // a row is selected.
                case "filesearhcomplete":
                    
                    tempHashTable = (Hashtable)statusMessage;
                    if (tempHashTable != null)
                    {
                        foreach (DictionaryEntry ppt in tempHashTable)
                        {
                            listItemToAdd = new ListViewItem();
                            listItemToAdd.Text = ppt.Value.ToString();
                            listItemToAdd.Tag = ppt.Key;
                            listItemToAdd.ImageIndex = 2;
                            listItemToAdd.SubItems.Add("Not Started");
                            listItemToAdd.SubItems.Add(commonFieldsObject.DefaultProjectsPath);
                            importPresentationsList.Items.Add(listItemToAdd);
                            exceptionLog.WriteLog(commonFieldsObject.LogFilePath,
                                "Adding powerpoint file " + ppt + " to the import window---" + System.Environment.NewLine);
                        }
                        // Counts every row in the list, including ones added earlier, so "No
                        // PowerPoint file found" appears only when the whole list is empty.
                        if (importPresentationsList.Items.Count > 0)
                        {
                            outputLocationTextBox.Text = "";
                            changeLocationButton.Text = "Change";
                            changeLocationButton.Enabled = false;
                            importButton.Enabled = true;
                        }
                        else
                        {
                            outputLocationTextBox.Text = "No PowerPoint file found";
                            changeLocationButton.Text = "Change";
                            changeLocationButton.Enabled = false;
                            return;
                        }

                        
                    }
                    else
                    {
                        outputLocationTextBox.Text ="No PowerPoint file found";
                        changeLocationButton.Text = "Change";
                        changeLocationButton.Enabled = false;
                    }
                    break;
            }
        }

        /// <summary>
        /// Loads the solution XML, or starts one with a bare solution root when the file is
        /// missing, then finds or creates the project element for this presentation and saves the
        /// file back. XmlResolver is null, so external entities and DTDs named in the file are not
        /// fetched while loading.
        /// </summary>
        private void UpdateSolutionFile(string presentationTitle, string presentationPath)
        {
            try
            {
                XmlDocument solutionFileObject = null;
                solutionFileObject = new XmlDocument();
                solutionFileObject.XmlResolver = null;
                if (File.Exists(commonFieldsObject.ProjectsSolutionPath))
                {
                    solutionFileObject.Load(commonFieldsObject.ProjectsSolutionPath);
                }
                else
                {
                    XmlElement rootObjectFromFile = solutionFileObject.CreateElement("solution");
                    solutionFileObject.AppendChild(rootObjectFromFile);
                   
                }
                // Finds the root element named solution; if the file's root has another name this
                // is null, the next lines throw, and the catch logs and rethrows.
                XmlNode solutionNode = solutionFileObject.SelectSingleNode("solution");
                XmlNode currentProjectNode = solutionNode;
                XmlNode projectNode = null;
                // A match needs both name and location equal with case-sensitive comparison, e.g.
                // name q1 review at D:\Out\q1 review; the same deck sent to another folder gets a
                // second project element.
                foreach (XmlNode candidateNode in currentProjectNode.SelectNodes("project"))
                {
                    XmlAttribute nameAttribute = candidateNode.Attributes["name"];
                    XmlAttribute locationAttribute = candidateNode.Attributes["location"];
                    if (nameAttribute != null && locationAttribute != null && nameAttribute.Value == presentationTitle && locationAttribute.Value == presentationPath)
                    {
                        projectNode = candidateNode;
                        break;
                    }
                }
                bool changes;
                changes = false;
                XmlAttribute att;
                // A new element gets all eight attributes; the dates use DateTime.Now.ToString(),
                // so their format follows the current culture.
                if (projectNode == null)
                {
                    projectNode = solutionFileObject.CreateElement("project");
                    att = solutionFileObject.CreateAttribute("name");
                    att.Value = presentationTitle;
                    projectNode.Attributes.Append(att);
                    att = solutionFileObject.CreateAttribute("location");
                    att.Value = presentationPath;
                    projectNode.Attributes.Append(att);
                    att = solutionFileObject.CreateAttribute("dateofbuild");
                    att.Value = DateTime.Now.ToString();
                    projectNode.Attributes.Append(att);
                    att = solutionFileObject.CreateAttribute("lastaccessdate");
                    att.Value = DateTime.Now.ToString();
                    projectNode.Attributes.Append(att);
                    att = solutionFileObject.CreateAttribute("isNarrated");
                    att.Value = isNarrated;
                    projectNode.Attributes.Append(att);
                    att = solutionFileObject.CreateAttribute("isRehearsed");
                    att.Value = isRehearsed;
                    projectNode.Attributes.Append(att);
                    att = solutionFileObject.CreateAttribute("isAnimated");
                    att.Value = isAnimated;
                    projectNode.Attributes.Append(att);
                    att = solutionFileObject.CreateAttribute("duration");
                    att.Value = duration;
                    projectNode.Attributes.Append(att);

                    // changes is set only for a new element or an existing one that lacked
                    // lastaccessdate, so only those nodes reach importedPresentationsList.
                    changes = true;
                    solutionNode.AppendChild(projectNode);
                }
                else
                {
                    // On an existing element, dateofbuild is updated only when already present,
                    // and the four segment attributes are added when missing without setting
                    // changes.
                    att = projectNode.Attributes["dateofbuild"];
                    if (att != null) att.Value = DateTime.Now.ToString();
                    att = projectNode.Attributes["lastaccessdate"];
                    if (att != null) att.Value = DateTime.Now.ToString();
                    else
                    {
                        changes = true;
                        att = solutionFileObject.CreateAttribute("lastaccessdate");
                        att.Value = DateTime.Now.ToString();
                        projectNode.Attributes.Append(att);
                    }
                    att = projectNode.Attributes["isNarrated"];
                    if (att != null)
                    {
                        att.Value = isNarrated;
                    }
                    else
                    {
                        att = solutionFileObject.CreateAttribute("isNarrated");
                        att.Value = isNarrated;
                        projectNode.Attributes.Append(att);
                    }

                    att = projectNode.Attributes["isRehearsed"];
                    if (att != null)
                    {
                        att.Value = isRehearsed;
                    }
                    else
                    {
                        att = solutionFileObject.CreateAttribute("isRehearsed");
                        att.Value = isRehearsed;
                        projectNode.Attributes.Append(att);
                    }

                    att = projectNode.Attributes["isAnimated"];
                    if (att != null)
                    {
                        att.Value = isAnimated;
                    }
                    else
                    {
                        att = solutionFileObject.CreateAttribute("isAnimated");
                        att.Value = isAnimated;
                        projectNode.Attributes.Append(att);
                    }

                    att = projectNode.Attributes["duration"];
                    if (att != null)
                    {
                        att.Value = duration;
                    }
                    else
                    {
                        att = solutionFileObject.CreateAttribute("duration");
                        att.Value = duration;
                        projectNode.Attributes.Append(att);
                    }
                }


                if (changes)
                {
                    // The stored node belongs to this method's XmlDocument, so subscribers receive
                    // elements of that in-memory copy.
                    importedPresentationsList.Add(projectNode);
                }
                // The file is always saved, since refreshed dates and segment values on an
                // existing element must be written even when changes is false.
                solutionFileObject.Save(commonFieldsObject.ProjectsSolutionPath);
            }
            catch (Exception ex)
            {
                exceptionLog.WriteLog(commonFieldsObject.LogFilePath, "solution  file updation failed with the Error Message :- " + ex.ToString() + "---" + Environment.NewLine);
                // Rethrown after logging so the import loop's general catch ends the run.
                throw;
            }
        }

        #endregion


        /// <summary>
        /// With several rows selected the location box is cleared but Change stays enabled for a
        /// bulk change; with one it shows that selected row's folder; with none Change is disabled.
        /// </summary>
        private void importPresentationsList_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {

            if (importPresentationsList.SelectedItems.Count > 1)
            {
                outputLocationTextBox.Text = "";
                changeLocationButton.Enabled = true;
            }
            else if (importPresentationsList.SelectedItems.Count < 1)
            {
                changeLocationButton.Enabled = false;
            }
            else
            {
                outputLocationTextBox.Text = "Output location: " + importPresentationsList.SelectedItems[0].SubItems[2].Text;
                changeLocationButton.Enabled = true;
            }

        }


        /// <summary>
        /// The button's text picks the mode: "Stop" cancels the running folder search, any other
        /// text lets the user choose a new output folder for the selected rows.
        /// </summary>
        private void changeLocationButton_Click(object sender, EventArgs e)
        {
            try
            {
                if(changeLocationButton.Text.Trim().Equals("stop",StringComparison.CurrentCultureIgnoreCase))
                {
                    if (fillPowerPointFiles != null)
                    {
                        if (!fillPowerPointFiles.CancellationPending)
                        {
                            // CancelAsync sets CancellationPending, which
                            // commonFieldsObject_SearchingFilesEvent checks for each folder the
                            // search enters.
                            fillPowerPointFiles.CancelAsync();
                        }
                    }
                }
                else
                {

                    if (pptFolderBrowserDialog.ShowDialog() == DialogResult.OK)
                    {
                        // The folder's root, e.g. E:\ for E:\Out (/ on Linux), must appear in the
                        // list GetValidSystemDrives returns; otherwise nothing changes.
                        ArrayList systemDriversList = commonFieldsObject.GetValidSystemDrives();
                        if (pptFolderBrowserDialog.SelectedPath.Trim().Length > 0 && systemDriversList.Contains(Path.GetPathRoot(pptFolderBrowserDialog.SelectedPath)))
                        {
                            foreach (ListViewItem item in importPresentationsList.SelectedItems)
                            {
                                // Only rows still "Not Started" take the new folder, so finished
                                // rows keep the location their output was written to.
                                if (item.SubItems[1].Text.Trim().Equals("not started", StringComparison.CurrentCultureIgnoreCase))
                                {
                                    item.SubItems[2].Text = pptFolderBrowserDialog.SelectedPath;
                                            outputLocationTextBox.Text = "Output location: " + pptFolderBrowserDialog.SelectedPath;
                                }
                            }
                        }
                    }
                }
              
            }
            catch (Exception ex)
            {
            }
        }


        /// <summary>
        /// A running conversion is handled first: Yes aborts it and lets the close go on, No
        /// cancels the close. A running folder search then always blocks closing; otherwise
        /// checkChangesMade is raised.
        /// </summary>
        private void Import_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (convertThread != null && convertThread.IsAlive)
            {
                // Suspended during the prompt and resumed in both branches, since Abort cannot be
                // applied to a suspended thread.
                convertThread.Suspend();
                if (MessageBox.Show("Files are being imported to authorPOINT lite, closing the window will stop the Import." + Environment.NewLine +
                    "Do you wish to stop the files Import?", "Files being imported!", MessageBoxButtons.YesNo,
                    MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    convertThread.Resume();
                    progressBar.Visible = false;
                    cancelProcessButton.Visible = false;
                    // Marks the current row cancelled on the UI thread before the thread is
                    // aborted.
                    this.Invoke(updateStatusObject, "listitem", "Cancelled");
                    statusBar.Text = "Import of files was cancelled.";
                    convertThread.Abort();
                    conversionCancelled = true;
                    isBusyImporting = false;
                }
                else
                {
                    convertThread.Resume();
                    // Cancelling the close event keeps the form open, and the return skips the
                    // search check and checkChangesMade.
                    e.Cancel = true;
                    this.BringToFront();
                    return;
                }
            }
            // The search must be stopped with the Stop button before the form can close.
            if (fillPowerPointFiles != null && fillPowerPointFiles.IsBusy)
            {
                MessageBox.Show("Stop the PowerPoint file search by Clicking Stop button at right bottom" + Environment.NewLine +
                    "before closing the window.", "Files being searched!", MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
                e.Cancel = true;
            }
            else
            {
                checkChangesMade();
            }
        }

        /// <summary>
        /// Right arrow opens the context menu beside the first selected row; Delete removes the
        /// selected rows unless an import is running; Return and navigation keys are left to the
        /// list's default handling.
        /// </summary>
        private void importPresentationsList_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return)
                {
                }
                else if (e.KeyCode == Keys.End || e.KeyCode == Keys.Home || e.KeyCode == Keys.Down || e.KeyCode == Keys.Up)
                {

                }
                else if (e.KeyCode == Keys.Right)
                {
                    if (importPresentationsList.SelectedItems.Count > 0)
                    {
                        // x is the row's left edge plus the status column width plus half the
                        // output column width, e.g. 0 + 180 + 270 / 2 = 315 with the designer
                        // widths; y is the row's top.
                        Point itemLocation = new Point(importPresentationsList.SelectedItems[0].GetBounds(ItemBoundsPortion.ItemOnly).Left + importPresentationsList.Columns[1].Width + importPresentationsList.Columns[2].Width / 2, importPresentationsList.SelectedItems[0].GetBounds(ItemBoundsPortion.ItemOnly).Top);
                        contextMenuForList.Show(importPresentationsList, itemLocation);
                    }
                }
                else if (e.KeyCode == Keys.Delete)
                {
                    // The menu is disabled during an import, so the same flag blocks removing rows
                    // while the loop uses them.
                    if (contextMenuForList.Enabled)
                    {
                        // remove all selected items (over a copy, since they leave the selection)
                        foreach (ListViewItem item in new ArrayList(importPresentationsList.SelectedItems))
                        {
                            importPresentationsList.Items.Remove(item);
                            if (importPresentationsList.Items.Count > 0)
                            {
                                // The count label is rewritten after every removal, and cleared
                                // once the list is empty.
                                labelImportCount.Text = importPresentationsList.Items.Count.ToString() + " PowerPoints are ready for Import in authorPOINT Lite.";
                            }
                            else
                            {
                                labelImportCount.Text = "";
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ex = null;
            }
        }

        /// <summary>
        /// Removes every selected row; the menu cannot open during an import because it is disabled
        /// then.
        /// </summary>
        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // remove all selected items (over a copy, since they leave the selection)
            foreach (ListViewItem item in new ArrayList(importPresentationsList.SelectedItems))
            {
                importPresentationsList.Items.Remove(item);
                if (importPresentationsList.Items.Count > 0)
                {
                    labelImportCount.Text = importPresentationsList.Items.Count.ToString() + " PowerPoints are ready for Import in authorPOINT Lite.";
                }
                else
                {
                    labelImportCount.Text = "";
                }
            }
        }

        /// <summary>
        /// Keeps progressBarOnImport as wide as the status column while that column is resized.
        /// </summary>
        private void importPresentationsList_ColumnWidthChanging(object sender, ColumnWidthChangingEventArgs e)
        {
            if (e.ColumnIndex == 1)
            {
                progressBarOnImport.Width = importPresentationsList.Columns[1].Width;
            }
        }

        /// <summary>
        /// No selection cancels the menu; several rows allow only Remove; a single row enables Play
        /// and Open only when its trimmed status equals "complete" exactly, unlike the prefix tests
        /// elsewhere.
        /// </summary>
        private void contextMenuForList_Opening(object sender, CancelEventArgs e)
        {
            if (importPresentationsList.SelectedItems.Count < 1)
            {
                e.Cancel = true;
            }
            else if (importPresentationsList.SelectedItems.Count > 1)
            {
                playToolStripMenuItem.Enabled = false;
                openToolStripMenuItem.Enabled = false;
                deleteToolStripMenuItem.Enabled = true;
            }
            else if (importPresentationsList.SelectedItems.Count == 1)
            {
                if (importPresentationsList.SelectedItems[0].SubItems[1].Text.Trim().ToLower() == "complete")
                {
                    playToolStripMenuItem.Enabled = true;
                    openToolStripMenuItem.Enabled = true;
                }
                else
                {
                    playToolStripMenuItem.Enabled = false;
                    openToolStripMenuItem.Enabled = false;
                    deleteToolStripMenuItem.Enabled = true;
                }
            }
        }

        private void outputLocationTextBox_TextChanged(object sender, EventArgs e)
        {

        }

        private void importPresentationsList_ControlAdded(object sender, ControlEventArgs e)
        {

        }

        private void importPresentationsList_DragEnter(object sender, DragEventArgs e)
        {
        }

        private void importPresentationsList_DragDrop(object sender, DragEventArgs e)
        {
        }

        private void importPresentationsList_ItemSelectionChanged_1(object sender, ListViewItemSelectionChangedEventArgs e)
        {
        }

        /// <summary>
        /// Builds output folder + \ + name without extension + \Index.html, e.g. D:\Out\q1
        /// review\Index.html, and hands it to the shell's default handler; a failure is logged.
        /// </summary>
        private void playToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (ListViewItem item in importPresentationsList.SelectedItems)
                {
                    Common.OpenWithSystem(item.SubItems[2].Text.ToString() + "\\" + Path.GetFileNameWithoutExtension(item.Text) + "\\Index.html");
                }
            }
            catch (Exception ex)
            {
                exceptionLog.Description = ex.ToString();
                exceptionLog.WriteLog(commonFieldsObject.LogFilePath, "APIM_910");
                ex = null;
            }
        }

        /// <summary>
        /// Opens the output subfolder, e.g. D:\Out\q1 review, through the shell; failures are
        /// logged the same way as Play.
        /// </summary>
        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (ListViewItem item in importPresentationsList.SelectedItems)
                {
                    Common.OpenWithSystem(item.SubItems[2].Text.ToString() + "\\" + Path.GetFileNameWithoutExtension(item.Text));
                }
            }
            catch (Exception ex)
            {
                exceptionLog.Description = ex.ToString();
                exceptionLog.WriteLog(commonFieldsObject.LogFilePath, "APIM_910");
                ex = null;
            }
        }

        private void importPresentationsList_MouseDown(object sender, MouseEventArgs e)
        {
           
        }

        #region "Form Designer"

        /// <summary>
        /// Disposes the components container, which owns the context menu and image list created
        /// with it in InitializeComponent.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and wires the controls; the image list order fixes icon indices 0 to 3 used for
        /// row status, the file dialog filter allows only .ppt and .pps, and the right-to-left flow
        /// panel puts Cancel to the right of Import.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Import));
            this.importFilesGroupBox = new System.Windows.Forms.GroupBox();
            this.conversionStatusPictureBox = new System.Windows.Forms.PictureBox();
            this.importPresentationsList = new System.Windows.Forms.ListView();
            this.columnFile = new System.Windows.Forms.ColumnHeader();
            this.columnConversionStatus = new System.Windows.Forms.ColumnHeader();
            this.columnOutputLocation = new System.Windows.Forms.ColumnHeader();
            this.contextMenuForList = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.playToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imageListObject = new System.Windows.Forms.ImageList(this.components);
            this.changeLocationButton = new System.Windows.Forms.Button();
            this.outputLocationTextBox = new System.Windows.Forms.TextBox();
            this.labelImportCount = new System.Windows.Forms.Label();
            this.progressBarOnImport = new System.Windows.Forms.ProgressBar();
            this.cancelButton = new System.Windows.Forms.Button();
            this.openPPTFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.pptFolderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.labelStatus = new System.Windows.Forms.Label();
            this.mainTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.bottomFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.importButton = new System.Windows.Forms.Button();
            this.bannerPanel = new System.Windows.Forms.Panel();
            this.addFolderButton = new System.Windows.Forms.Button();
            this.addFileButton = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.importFilesGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.conversionStatusPictureBox)).BeginInit();
            this.contextMenuForList.SuspendLayout();
            this.mainTableLayoutPanel.SuspendLayout();
            this.bottomFlowLayoutPanel.SuspendLayout();
            this.bannerPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // importFilesGroupBox
            // 
            this.importFilesGroupBox.Controls.Add(this.conversionStatusPictureBox);
            this.importFilesGroupBox.Controls.Add(this.importPresentationsList);
            this.importFilesGroupBox.Controls.Add(this.changeLocationButton);
            this.importFilesGroupBox.Controls.Add(this.outputLocationTextBox);
            this.importFilesGroupBox.Controls.Add(this.labelImportCount);
            this.importFilesGroupBox.Controls.Add(this.progressBarOnImport);
            this.importFilesGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.importFilesGroupBox.Location = new System.Drawing.Point(3, 68);
            this.importFilesGroupBox.Name = "importFilesGroupBox";
            this.importFilesGroupBox.Size = new System.Drawing.Size(637, 286);
            this.importFilesGroupBox.TabIndex = 0;
            this.importFilesGroupBox.TabStop = false;
            // 
            // conversionStatusPictureBox
            // 
            this.conversionStatusPictureBox.BackColor = System.Drawing.Color.White;
            this.conversionStatusPictureBox.Image = Resources.loading1;
            this.conversionStatusPictureBox.Location = new System.Drawing.Point(250, 0);
            this.conversionStatusPictureBox.Name = "conversionStatusPictureBox";
            this.conversionStatusPictureBox.Size = new System.Drawing.Size(16, 16);
            this.conversionStatusPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.conversionStatusPictureBox.TabIndex = 15;
            this.conversionStatusPictureBox.TabStop = false;
            this.conversionStatusPictureBox.Visible = false;
            // 
            // importPresentationsList
            // 
            this.importPresentationsList.Alignment = System.Windows.Forms.ListViewAlignment.SnapToGrid;
            this.importPresentationsList.AllowDrop = true;
            this.importPresentationsList.BackColor = System.Drawing.SystemColors.Window;
            this.importPresentationsList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnFile,
            this.columnConversionStatus,
            this.columnOutputLocation});
            this.importPresentationsList.ContextMenuStrip = this.contextMenuForList;
            this.importPresentationsList.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.importPresentationsList.FullRowSelect = true;
            this.importPresentationsList.GridLines = true;
            this.importPresentationsList.Location = new System.Drawing.Point(6, 16);
            this.importPresentationsList.Name = "importPresentationsList";
            this.importPresentationsList.Size = new System.Drawing.Size(624, 226);
            this.importPresentationsList.SmallImageList = this.imageListObject;
            this.importPresentationsList.TabIndex = 12;
            this.importPresentationsList.UseCompatibleStateImageBehavior = false;
            this.importPresentationsList.View = System.Windows.Forms.View.Details;
            this.importPresentationsList.DragEnter += new System.Windows.Forms.DragEventHandler(this.importPresentationsList_DragEnter);
            this.importPresentationsList.DragDrop += new System.Windows.Forms.DragEventHandler(this.importPresentationsList_DragDrop);
            this.importPresentationsList.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.importPresentationsList_ItemSelectionChanged);
            this.importPresentationsList.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.importPresentationsList_ControlAdded);
            this.importPresentationsList.KeyUp += new System.Windows.Forms.KeyEventHandler(this.importPresentationsList_KeyUp);
            this.importPresentationsList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.importPresentationsList_MouseDown);
            // 
            // columnFile
            // 
            this.columnFile.Text = "File";
            this.columnFile.Width = 159;
            // 
            // columnConversionStatus
            // 
            this.columnConversionStatus.Text = "Status";
            this.columnConversionStatus.Width = 180;
            // 
            // columnOutputLocation
            // 
            this.columnOutputLocation.Text = "Output Location";
            this.columnOutputLocation.Width = 270;
            // 
            // contextMenuForList
            // 
            this.contextMenuForList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteToolStripMenuItem,
            this.playToolStripMenuItem,
            this.openToolStripMenuItem});
            this.contextMenuForList.Name = "contextMenuForList";
            this.contextMenuForList.Size = new System.Drawing.Size(195, 70);
            this.contextMenuForList.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuForList_Opening);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
            this.deleteToolStripMenuItem.Text = "Remove";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // playToolStripMenuItem
            // 
            this.playToolStripMenuItem.Name = "playToolStripMenuItem";
            this.playToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
            this.playToolStripMenuItem.Text = "Play";
            this.playToolStripMenuItem.Click += new System.EventHandler(this.playToolStripMenuItem_Click);
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
            this.openToolStripMenuItem.Text = "Open Output Location ";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // imageListObject
            // 
            this.imageListObject.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListObject.ImageStream")));
            this.imageListObject.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListObject.Images.SetKeyName(0, "");
            this.imageListObject.Images.SetKeyName(1, "");
            this.imageListObject.Images.SetKeyName(2, "");
            this.imageListObject.Images.SetKeyName(3, "convert.gif");
            // 
            // changeLocationButton
            // 
            this.changeLocationButton.Enabled = false;
            this.changeLocationButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.changeLocationButton.Location = new System.Drawing.Point(553, 248);
            this.changeLocationButton.Name = "changeLocationButton";
            this.changeLocationButton.Size = new System.Drawing.Size(75, 23);
            this.changeLocationButton.TabIndex = 14;
            this.changeLocationButton.Text = "Change";
            this.changeLocationButton.UseVisualStyleBackColor = true;
            this.changeLocationButton.Click += new System.EventHandler(this.changeLocationButton_Click);
            // 
            // outputLocationTextBox
            // 
            this.outputLocationTextBox.BackColor = System.Drawing.SystemColors.Control;
            this.outputLocationTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.outputLocationTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.outputLocationTextBox.Location = new System.Drawing.Point(31, 253);
            this.outputLocationTextBox.Name = "outputLocationTextBox";
            this.outputLocationTextBox.ReadOnly = true;
            this.outputLocationTextBox.Size = new System.Drawing.Size(519, 14);
            this.outputLocationTextBox.TabIndex = 13;
            this.outputLocationTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.outputLocationTextBox.TextChanged += new System.EventHandler(this.outputLocationTextBox_TextChanged);
            // 
            // labelImportCount
            // 
            this.labelImportCount.Location = new System.Drawing.Point(222, 169);
            this.labelImportCount.Name = "labelImportCount";
            this.labelImportCount.Size = new System.Drawing.Size(365, 17);
            this.labelImportCount.TabIndex = 9;
            this.labelImportCount.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // progressBarOnImport
            // 
            this.progressBarOnImport.Location = new System.Drawing.Point(621, 0);
            this.progressBarOnImport.Name = "progressBarOnImport";
            this.progressBarOnImport.Size = new System.Drawing.Size(10, 18);
            this.progressBarOnImport.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBarOnImport.TabIndex = 6;
            this.progressBarOnImport.Visible = false;
            // 
            // cancelButton
            // 
            this.cancelButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cancelButton.Location = new System.Drawing.Point(559, 3);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 3;
            this.cancelButton.Text = "Close";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // openPPTFileDialog
            // 
            this.openPPTFileDialog.Filter = "PowerPoint Files (*.ppt;*.pps)|*.ppt;*.pps";
            // 
            // labelStatus
            // 
            this.labelStatus.AutoSize = true;
            this.labelStatus.Location = new System.Drawing.Point(14, 347);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(0, 13);
            this.labelStatus.TabIndex = 7;
            this.labelStatus.Visible = false;
            // 
            // mainTableLayoutPanel
            // 
            this.mainTableLayoutPanel.ColumnCount = 1;
            this.mainTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 97.37303F));
            this.mainTableLayoutPanel.Controls.Add(this.importFilesGroupBox, 0, 1);
            this.mainTableLayoutPanel.Controls.Add(this.bottomFlowLayoutPanel, 0, 2);
            this.mainTableLayoutPanel.Controls.Add(this.bannerPanel, 0, 0);
            this.mainTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.mainTableLayoutPanel.Name = "mainTableLayoutPanel";
            this.mainTableLayoutPanel.RowCount = 3;
            this.mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 18.20728F));
            this.mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 81.79272F));
            this.mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 37F));
            this.mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.mainTableLayoutPanel.Size = new System.Drawing.Size(643, 395);
            this.mainTableLayoutPanel.TabIndex = 8;
            // 
            // bottomFlowLayoutPanel
            // 
            this.bottomFlowLayoutPanel.Controls.Add(this.cancelButton);
            this.bottomFlowLayoutPanel.Controls.Add(this.importButton);
            this.bottomFlowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bottomFlowLayoutPanel.Location = new System.Drawing.Point(3, 360);
            this.bottomFlowLayoutPanel.Name = "bottomFlowLayoutPanel";
            this.bottomFlowLayoutPanel.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.bottomFlowLayoutPanel.Size = new System.Drawing.Size(637, 32);
            this.bottomFlowLayoutPanel.TabIndex = 7;
            // 
            // importButton
            // 
            this.importButton.Enabled = false;
            this.importButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.importButton.Location = new System.Drawing.Point(478, 3);
            this.importButton.Name = "importButton";
            this.importButton.Size = new System.Drawing.Size(75, 23);
            this.importButton.TabIndex = 2;
            this.importButton.Text = "Import Now";
            this.importButton.UseVisualStyleBackColor = true;
            this.importButton.Click += new System.EventHandler(this.importButton_Click);
            // 
            // bannerPanel
            // 
            this.bannerPanel.Controls.Add(this.addFolderButton);
            this.bannerPanel.Controls.Add(this.addFileButton);
            this.bannerPanel.Controls.Add(this.label1);
            this.bannerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bannerPanel.Location = new System.Drawing.Point(3, 3);
            this.bannerPanel.Name = "bannerPanel";
            this.bannerPanel.Size = new System.Drawing.Size(637, 59);
            this.bannerPanel.TabIndex = 8;
            // 
            // addFolderButton
            // 
            this.addFolderButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.addFolderButton.Location = new System.Drawing.Point(529, 20);
            this.addFolderButton.Name = "addFolderButton";
            this.addFolderButton.Size = new System.Drawing.Size(97, 23);
            this.addFolderButton.TabIndex = 8;
            this.addFolderButton.Text = "Select folder";
            this.addFolderButton.UseVisualStyleBackColor = true;
            this.addFolderButton.Click += new System.EventHandler(this.addFolderButton_Click);
            // 
            // addFileButton
            // 
            this.addFileButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.addFileButton.Location = new System.Drawing.Point(426, 20);
            this.addFileButton.Name = "addFileButton";
            this.addFileButton.Size = new System.Drawing.Size(97, 23);
            this.addFileButton.TabIndex = 7;
            this.addFileButton.Text = "Select file";
            this.addFileButton.UseVisualStyleBackColor = true;
            this.addFileButton.Click += new System.EventHandler(this.addFileButton_Click);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Image = Resources.import_ppt_icon;
            this.label1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label1.Location = new System.Drawing.Point(11, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(241, 55);
            this.label1.TabIndex = 9;
            this.label1.Text = "Import PowerPoint Files";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Import
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(643, 395);
            this.Controls.Add(this.mainTableLayoutPanel);
            this.Controls.Add(this.labelStatus);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "Import";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Import Files";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Import_FormClosing);
            this.Load += new System.EventHandler(this.Import_Load);
            this.importFilesGroupBox.ResumeLayout(false);
            this.importFilesGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.conversionStatusPictureBox)).EndInit();
            this.contextMenuForList.ResumeLayout(false);
            this.mainTableLayoutPanel.ResumeLayout(false);
            this.bottomFlowLayoutPanel.ResumeLayout(false);
            this.bannerPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

    }
}
