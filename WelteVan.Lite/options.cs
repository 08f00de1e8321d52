/*
 * Runs the options dialog, where a tree switches between three stacked panels for presenter
 * profiles, default template and output settings, all backed by the Common object handed in
 * through SetCommonFields before the form loads. Options_Load fills the profile combo from the
 * hashtable that FillProfiles returns, selects the stored template colour and layout, and copies
 * stored settings into the controls. Edits only set one of three dirty flags and enable Apply.
 * Apply saves each flagged area in the order profiles, settings, templates and clears the flags,
 * while Ok saves the same areas and closes. SaveProfiles validates the name and e-mail, writes
 * through UpdateProfiles and may offer to make the profile the default.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using WelteVan.APException;

namespace WelteVan.Lite
{
    public partial class Options : Form
    {
        /// <summary>
        /// Container the designer code creates for components such as the tree's image list;
        /// Dispose releases it.
        /// </summary>
        private IContainer components=null;
        private ComponentResourceManager resources = null;
        /// <summary>
        /// Dirty flags, one per panel. Change handlers set them, saveButton_Click saves each
        /// flagged area and clears its flag, and buttonOK_Click saves the flagged areas before
        /// closing. An untouched dialog therefore writes nothing for that area.
        /// </summary>
        bool saveProfilesOnOk = false;
        bool saveSettingsOnOk = false;
        bool saveTemplatesOnOk = false;

        /// <summary>
        /// Profiles keyed by profile name with Common.PresenterProfile values. Options_Load fills
        /// it, SaveProfiles removes and re-adds the edited entry, and deleteProfileButton_Click
        /// drops entries. Lookups by combo text return null for names that were typed but never
        /// saved.
        /// </summary>
        private System.Collections.Hashtable profilesList = null;
        /// <summary>
        /// Logger used by nearly every handler through WriteLog with
        /// commonFieldsObject.LogFilePath, so commonFieldsObject must be set before any handler
        /// runs.
        /// </summary>
        private APException.AuthorPointException excepObj = null;
        /// <summary>
        /// Kept as a field so newProfileName_SetProfileNameEvent can set AddProfile on the dialog
        /// that raised it, and addNewProfileButton_Click can read the result after ShowDialog
        /// returns.
        /// </summary>
        private New_Proifile_Name newProfileName = null;
        /// <summary>
        /// Profile-combo text captured on click or arrow key. profilesComboBox_SelectedIndexChanged
        /// compares the current text with it and returns early when they match, so re-picking the
        /// profile already shown does not wipe unsaved edits in the fields.
        /// </summary>
        string currentTextInSelectedTextField = "";
        /// <summary>
        /// Position of the profile to select when the form loads; it is updated after every profile
        /// selection. Options_Load applies it after sorting, so it counts in sorted order and must
        /// be below the item count, or the SelectedIndex setter throws ArgumentOutOfRangeException.
        /// </summary>
        int comboSelectedIndex = 0;
        /// <summary>
        /// Only checked in cancelButton_Click, which deactivates it when it is set.
        /// </summary>
        private ToolTip mailToolTip=null;

     
        /// <summary>
        /// panelToSelect is stored for Options_Load, which uses it as an index into the tree's root
        /// nodes: Profiles, Templates and Settings at 0, 1 and 2 in the designer order.
        /// InitializeComponent must run first because the handlers rely on the controls it creates.
        /// </summary>
        public Options(short panelToSelect)
        {
            InitializeComponent();
            selectedPanelIndex = panelToSelect;
            excepObj = new AuthorPointException();
        }

        internal delegate void ChangeSaveStatus(bool showHide);

        internal event ChangeSaveStatus changeSaveStatusObject;

        /// <summary>
        /// Releases the designer container only on an explicit Dispose, not from a finalizer; the
        /// base call disposes the form's controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Common Fields

        Common commonFieldsObject;
        /// <summary>
        /// Write-only entry point for the shared Common object. It must be assigned before the form
        /// is shown, because Options_Load and almost every handler dereference it for logging and
        /// data, and a null value throws on the first WriteLog call.
        /// </summary>
        internal Common SetCommonFields
        {
            set
            {
                commonFieldsObject = value;
            }
        }

        /// <summary>
        /// Lets the opener choose which profile, by position in the sorted list, loads first, and
        /// read back the position last selected.
        /// </summary>
        internal int SelectedIndex{
            get{
                return comboSelectedIndex;
            }
            set{
                comboSelectedIndex = value;
            }
        }
        bool profileChanged;
        /// <summary>
        /// Becomes true after a profile is saved or deleted, and stays true when the dialog is then
        /// cancelled, since the change is already stored, so code holding the form can read it
        /// after closing.
        /// </summary>
        internal bool ProfileHasChanged{
            get{
                return profileChanged;
            }
            set{
                profileChanged = value;
            }
        }
        #endregion
        #region events



        /// <summary>
        /// Matches the node by its text, not its index, so renaming a node in the designer breaks
        /// the match. The chosen panel and group box are shown and docked Fill, while the others
        /// are hidden and undocked (DockStyle.None) so they take no layout space in optionsPanel.
        /// </summary>
        private void optionsTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node.Text == "Profiles")
            {
                profilesPanel.Visible = true;
                groupBoxProfiles.Visible = true;

                profilesPanel.Dock = DockStyle.Fill;
                groupBoxProfiles.Dock = DockStyle.Fill;


                templatesPanel.Visible = false;
                groupBoxTemplates.Visible = false;
                
                templatesPanel.Dock = DockStyle.None;
                groupBoxTemplates.Dock = DockStyle.None;

                settingsPanel.Visible = false;
                groupBoxSettings.Visible = false;
                
                settingsPanel.Dock = DockStyle.None;
                groupBoxSettings.Dock= DockStyle.None;

                // From the Profiles panel, Ok stays disabled until at least one profile exists;
                // the other two panels always enable it.
                if (profilesComboBox.Items.Count > 0)
                {
                    buttonOK.Enabled = true;
                }
                else
                {
                    buttonOK.Enabled = false;
                }
            }
            else if (e.Node.Text == "Templates")
            {
                profilesPanel.Visible = false;
                groupBoxProfiles.Visible = false;
                profilesPanel.Dock = DockStyle.None;
                groupBoxProfiles.Dock = DockStyle.None;



                templatesPanel.Visible = true;
                groupBoxTemplates.Visible = true;
                templatesPanel.Dock = DockStyle.Fill;
                groupBoxTemplates.Dock = DockStyle.Fill;


                settingsPanel.Visible = false;
                groupBoxSettings.Visible = false;
                settingsPanel.Dock = DockStyle.None;
                groupBoxSettings.Dock = DockStyle.None;

                buttonOK.Enabled = true;
            }
            else if (e.Node.Text == "Settings")
            {
                profilesPanel.Visible = false;
                groupBoxProfiles.Visible = false;
                profilesPanel.Dock = DockStyle.None;
                groupBoxProfiles.Dock = DockStyle.None;
                templatesPanel.Visible = false;
                groupBoxTemplates.Visible = false;
                templatesPanel.Dock = DockStyle.None;
                groupBoxTemplates.Dock = DockStyle.None;

                settingsPanel.Visible = true;
                groupBoxSettings.Visible = true;
                settingsPanel.Dock = DockStyle.Fill;
                groupBoxSettings.Dock = DockStyle.Fill;

                buttonOK.Enabled = true;
            }
        }
       
       
       




        private void profilesPanel_Paint(object sender, PaintEventArgs e)
        {
        }



        /// <summary>
        /// Records the text before the drop-down opens so that the later SelectedIndexChanged can
        /// tell a real change from re-picking the same profile.
        /// </summary>
        private void profilesComboBox_Click(object sender, EventArgs e)
        {
            currentTextInSelectedTextField = profilesComboBox.Text;
        }

        /// <summary>
        /// Each click builds a fresh name dialog and subscribes once, so handlers never pile up on
        /// one instance. The subscribed callback decides AddProfile. When that flag is true after
        /// the modal dialog closes, the title box is emptied and focused so the user starts filling
        /// in the new profile.
        /// </summary>
        private void addNewProfileButton_Click(object sender, EventArgs e)
        {
            excepObj.WriteLog(commonFieldsObject.LogFilePath, "Start adding New profile in Options class---- " + System.Environment.NewLine);
            newProfileName = new New_Proifile_Name();
            newProfileName.SetProfileNameEvent += new New_Proifile_Name.SetProfileName(newProfileName_SetProfileNameEvent);
            newProfileName.ShowDialog();
            if (newProfileName.AddProfile)
            {
                presenterTitle.Text = "";
                presenterTitle.SelectAll();
                presenterTitle.Focus();
            }
            newProfileName.Dispose();

        }

        /// <summary>
        /// A non-empty name not yet in the combo is appended and selected as a new profile. Every
        /// other name goes to the overwrite prompt. Either accepted path leaves the fields blank
        /// and AddProfile true.
        /// </summary>
        void newProfileName_SetProfileNameEvent(string profileName)
        {
            excepObj.WriteLog(commonFieldsObject.LogFilePath, "Set new profile ---- " + System.Environment.NewLine);
            if (profileName.Length > 0 && profilesComboBox.Items.Contains(profileName) == false)
            {
                profilesComboBox.Items.Add(profileName);
                // Selecting the new name raises SelectedIndexChanged, which finds no stored entry
                // and only clears. ClearProfile then disables the image and logo links, which is
                // why they are re-enabled right after it.
                profilesComboBox.SelectedItem = profileName;
                ClearProfile();
                newProfileName.AddProfile = true;
                changePresenterLogoLinkLabel.Enabled = true;
                changePresenterImageLinkLabel.Enabled = true;
            }
            else
            {
                if (MessageBox.Show("The profile name you specified already exists." + "\r\n" + "Do you wish to continue and the overwrite existing profile?", "Profile Name exists!", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    // On a DropDownList combo, setting Text selects the matching item, which loads
                    // the stored profile; ClearProfile then blanks it. A later SaveProfiles
                    // removes the old key and re-adds it, replacing the stored entry under the
                    // same name.
                    profilesComboBox.Text = profileName;
                    ClearProfile();
                    newProfileName.AddProfile = true;
                    changePresenterLogoLinkLabel.Enabled = true;
                    changePresenterImageLinkLabel.Enabled = true;

                }
                else
                {
                    // A false AddProfile makes addNewProfileButton_Click leave the current fields
                    // untouched.
                    newProfileName.AddProfile = false;
                }
                
            }


        }
       
        /// <summary>
        /// Commits a typed name into the item list, then returns the combo from the editable
        /// DropDown style that SaveProfiles switches on for name entry back to DropDownList. The
        /// typed name is then selected, keeping the fields being named (index 0 when none was
        /// typed).
        /// </summary>
        private void profilesComboBox_LostFocus(object sender, EventArgs e)
        {
            string typedName = profilesComboBox.Text.Trim();
            if (profilesComboBox.Text.Trim().Length > 0 && !profilesComboBox.Items.Contains(profilesComboBox.Text.Trim()))
            { 
                    profilesComboBox.Items.Add(profilesComboBox.Text.Trim());
            }
            if (profilesComboBox.DropDownStyle == ComboBoxStyle.DropDown)
            {
                profilesComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
                currentTextInSelectedTextField = typedName;
                if (typedName.Length > 0)
                {
                    profilesComboBox.SelectedItem = typedName;
                }
                else if (profilesComboBox.Items.Count > 0)
                {
                    profilesComboBox.SelectedIndex = 0;
                }
            }

        }

        private void ClearSelectedProfile()
        {
        }

        /// <summary>
        /// Loads the stored profile whose key equals the combo text into the fields. Everything is
        /// cleared first, so a name with no stored entry leaves blank fields and the placeholder
        /// pictures. Any failure is logged and shown in a message box, not thrown.
        /// </summary>
        private void profilesComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (currentTextInSelectedTextField == profilesComboBox.Text)
                {
                    return;
                }
                ClearProfile();

                if (profilesList[profilesComboBox.Text] != null)
                {
                    Common.PresenterProfile myProfile = (Common.PresenterProfile)(profilesList[profilesComboBox.Text]);
                    // The comparison with the default profile name ignores case, so "Sales" and
                    // "sales" both count as the default and leave Set as Default disabled.
                    if (profilesComboBox.Text.Equals(commonFieldsObject.DefaultProfile.profileName, StringComparison.CurrentCultureIgnoreCase))
                    {
                        setAsDefaultButton.Enabled = false;
                    }
                    else
                    {
                        setAsDefaultButton.Enabled = true;
                    }


                    presenterTitle.Text = myProfile.presenterTitle;
                    presenterName.Text = myProfile.presenterName;
                    presenterOrganization.Text = myProfile.presenterOrganization;
                    presenterEMailID.Text = myProfile.presenterEMail;
                    // Pictures load only when the stored file still exists. Otherwise the
                    // placeholder and a null Tag set by ClearProfile remain, so a later save
                    // stores no path for that picture. The link stays enabled either way so a new
                    // picture can be chosen.
                    if (System.IO.File.Exists(myProfile.presenterImage))
                    {
                        // Image.FromFile keeps the file open until the image is disposed; the
                        // ClearProfile call above disposes the previous image and releases its
                        // file.
                        presenterImage.Image = Image.FromFile(myProfile.presenterImage);
                        presenterImage.Tag = myProfile.presenterImage;
                        changePresenterImageLinkLabel.Text = "Change Presenter's Image";
                    }
                    changePresenterImageLinkLabel.Enabled = true;
                    if (System.IO.File.Exists(myProfile.presenterLogo))
                    {
                        presenterLogo.Image = Image.FromFile(myProfile.presenterLogo);
                        presenterLogo.Tag = myProfile.presenterLogo;
                        changePresenterLogoLinkLabel.Text = "Change Presenter's Logo";
                    }
                    changePresenterLogoLinkLabel.Enabled = true;

                }
                // Remembered so the SelectedIndex property reports the last profile shown.
                comboSelectedIndex = profilesComboBox.SelectedIndex;
            }
            catch (Exception ex)
            {
                excepObj.WriteLog(commonFieldsObject.LogFilePath, "Cannot select profile from combo--Error Message " + ex.ToString() + "   ---- " + System.Environment.NewLine);
                MessageBox.Show(ex.ToString());
            }

        }

        /// <summary>
        /// Deleting needs a stored entry: the default profile cannot be deleted while others exist,
        /// and deleting the last profile needs confirmation. The name is still removed from the
        /// combo when there is no stored entry, which discards a typed or newly added name that was
        /// never saved. The deletion is written at once through UpdateProfiles instead of waiting
        /// for Apply or Ok.
        /// </summary>
        private void deleteProfileButton_Click(object sender, EventArgs e)
        {
            excepObj.WriteLog(commonFieldsObject.LogFilePath, "delete profile --   ---- " + System.Environment.NewLine);
            if (profilesList[profilesComboBox.Text.Trim()] != null)
            {
                if (profilesComboBox.Items.Count > 1 && profilesComboBox.Text.Trim().Equals(commonFieldsObject.DefaultProfile.profileName))
                {
                    MessageBox.Show("This is your Default Profile." + "\r\n" + "Set some other profile as default and then try to delete this.", "Default Profile!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                if (profilesComboBox.Items.Count == 1)
                {
                    if (MessageBox.Show("This is your only Profile. Are you sure you want to delete this?", "Only one Profile!", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
                        return;
                }

                // The second argument is true here and false in SaveProfiles; that flag is what
                // separates this removal from a save in the shared UpdateProfiles call.
                commonFieldsObject.UpdateProfiles((Common.PresenterProfile)profilesList[profilesComboBox.Text.Trim()],true);

                profilesList.Remove(profilesComboBox.Text.Trim());
            }
            ClearProfile();
            if (profilesComboBox.Text.Trim().Length >= 0 && profilesComboBox.Items.Contains(profilesComboBox.Text.Trim()))
                profilesComboBox.Items.Remove(profilesComboBox.Text.Trim());
            if (profilesComboBox.Items.Count > 0)
            {
                // Captures the text before selecting index 0, so that whenever the first remaining
                // name differs from it, SelectedIndexChanged loads that profile instead of
                // returning early.
                currentTextInSelectedTextField = profilesComboBox.Text;
                profilesComboBox.SelectedIndex = 0;
                changePresenterImageLinkLabel.Enabled = true;
                changePresenterLogoLinkLabel.Enabled = true;

            }
            else
            {
                // With no profiles left, there is nothing to delete or make default.
                setAsDefaultButton.Enabled = false;
                deleteProfileButton.Enabled = false;
            }
            buttonOK.Enabled = true;
            profileChanged = true;
        }

        /// <summary>
        /// Resets the profile fields to an empty state. Each current picture is disposed before the
        /// placeholder goes back, which releases any file Image.FromFile held open, and its Tag is
        /// set to null so SaveProfiles stores no path. Both links revert to their "Set" text and
        /// are disabled, so callers re-enable them when a profile is active.
        /// </summary>
        private void ClearProfile()
        {
            excepObj.WriteLog(commonFieldsObject.LogFilePath, "Crear profile --   ---- " + System.Environment.NewLine);
            presenterTitle.Text = "";
            presenterName.Text = "";
            presenterOrganization.Text = "";
            presenterEMailID.Text = "";
            if (presenterImage.Image != null)
            {
                presenterImage.Image.Dispose();
                presenterImage.Image = null;
                presenterImage.Tag = null;
                presenterImage.Image = WelteVan.Lite.Properties.Resources.avatar;
            }
            changePresenterImageLinkLabel.Text = "Set Presenter's Image";
            changePresenterImageLinkLabel.Enabled = false;
            if (presenterLogo.Image != null)
            {
                presenterLogo.Image.Dispose();
                presenterLogo.Image = null;
                presenterLogo.Tag = null;
                presenterLogo.Image = WelteVan.Lite.Properties.Resources.logo;
            }
            changePresenterLogoLinkLabel.Text = "Set Presenter's Logo";
            changePresenterLogoLinkLabel.Enabled = false;
        }




        /// <summary>
        /// Draws a one-pixel separator from the heading's right edge to the preview's right edge at
        /// the heading's vertical centre. With the designer sizes, the label at (18,24) is 51 by
        /// 13, so the line runs at y = 24 + 13/2 = 30 from x 69 to 42 + 320 = 362.
        /// </summary>
        private void templatesPanel_Paint(object sender, PaintEventArgs e)
        {

            using (Pen p = new Pen(SystemColors.ControlText, 1.0F))
            {
                e.Graphics.DrawLine(p, templateLabel.Right, templateLabel.Top + templateLabel.Height / 2,
                            templatePictureBox.Right, templateLabel.Top + templateLabel.Height / 2);
            }
        }

        /// <summary>
        /// Draws a separator after each section heading, each ending at the right edge of the
        /// image-quality spinner (311 + 39 = 350 with the designer values). For the Image Quality
        /// label at (25,29), 74 by 13, the line runs at y = 35 from x 99 to 350. Integer division
        /// puts the line at the lower middle row when the label height is odd.
        /// </summary>
        private void settingsPanel_Paint(object sender, PaintEventArgs e)
        {

            using (Pen p = new Pen(SystemColors.ControlText, 1.0F))
            {
                e.Graphics.DrawLine(p, imageQualityLabel.Right, imageQualityLabel.Top + imageQualityLabel.Height / 2,
                            imageQualityNumericUpDown.Right, imageQualityLabel.Top + imageQualityLabel.Height / 2);
                e.Graphics.DrawLine(p, audioQualityLabel.Right, audioQualityLabel.Top + audioQualityLabel.Height / 2,
                            imageQualityNumericUpDown.Right, audioQualityLabel.Top + audioQualityLabel.Height / 2);
                e.Graphics.DrawLine(p, slideShowSettings.Right, slideShowSettings.Top + slideShowSettings.Height / 2,
                            imageQualityNumericUpDown.Right, slideShowSettings.Top + slideShowSettings.Height / 2);
                e.Graphics.DrawLine(p, speakerNotesLabel.Right, speakerNotesLabel.Top + speakerNotesLabel.Height / 2,
                            imageQualityNumericUpDown.Right, speakerNotesLabel.Top + speakerNotesLabel.Height / 2);
                e.Graphics.DrawLine(p, presentationLocationLabel.Right, presentationLocationLabel.Top + presentationLocationLabel.Height / 2,
                            imageQualityNumericUpDown.Right, presentationLocationLabel.Top + presentationLocationLabel.Height / 2);


            }
        }


        /// <summary>
        /// The order of steps matters here. Selecting the tree node shows a panel through
        /// AfterSelect. The profiles are added and then sorted, so comboSelectedIndex counts in
        /// sorted order, and setting SelectedIndex loads that profile through SelectedIndexChanged.
        /// Template selections raise preview redraws. SetDefaultSettings raises the settings change
        /// handlers and the template selections the template handlers, which is why Apply and the
        /// settings and template flags are reset at the end.
        /// </summary>
        private void Options_Load(object sender, EventArgs e)
        {

            // Throws ArgumentOutOfRangeException when the constructor's panel index is outside 0
            // to 2.
            optionsTreeView.SelectedNode = optionsTreeView.Nodes[selectedPanelIndex];
            
            excepObj.WriteLog(commonFieldsObject.LogFilePath, "Start filling profiles on LOAD in Options class---- " + System.Environment.NewLine);
            profilesList = commonFieldsObject.FillProfiles();
            excepObj.WriteLog(commonFieldsObject.LogFilePath, "Profiles filled successfully on LOAD in Options class---- " + System.Environment.NewLine);
            if (profilesList.Count > 0)
            {

                foreach (System.Collections.DictionaryEntry entry in profilesList)
                {
                    profilesComboBox.Items.Add(entry.Key.ToString());
                }
                // Sorted is turned on after all names are added, so the whole list is sorted
                // before an index is applied.
                profilesComboBox.Sorted = true;
                profilesComboBox.SelectedIndex = comboSelectedIndex;
                changePresenterImageLinkLabel.Enabled = true;
                changePresenterLogoLinkLabel.Enabled = true;
                buttonOK.Enabled = true;
                excepObj.WriteLog(commonFieldsObject.LogFilePath, "Profiles added successfully to the combo in Options class---- " + System.Environment.NewLine);
            }
            else
            {
                buttonOK.Enabled = false;
                deleteProfileButton.Enabled = false;
                setAsDefaultButton.Enabled = false;
            }

            excepObj.WriteLog(commonFieldsObject.LogFilePath, "Get default template in Options class---- " + System.Environment.NewLine);
            // SelectedItem matches by string equality against the designer's colour list (Blue,
            // Brown, Dark Green, Green, Purple, Silver), and each change of selection raises the
            // preview redraw.
            optionsTemplateColorsComboBox.SelectedItem = commonFieldsObject.DefaultTemplate.color;
            if (optionsTemplateColorsComboBox.SelectedIndex < 0)
            {
                optionsTemplateColorsComboBox.SelectedIndex = 0;
            }
            // The layout must equal one of "E-Learning Compact", "E-Learning Standard" or "Trade
            // Show" exactly to be selected.
            optionsTemplateLayoutComboBox.SelectedItem = commonFieldsObject.DefaultTemplate.layout;
            if (optionsTemplateLayoutComboBox.SelectedIndex < 0)
            {
                optionsTemplateLayoutComboBox.SelectedIndex = 0;
            }
            excepObj.WriteLog(commonFieldsObject.LogFilePath, "Get default settings in Options class---- " + System.Environment.NewLine);
            SetDefaultSettings();
            // The dialog finishes with the first tree node, Profiles, selected and the tree
            // focused.
            optionsTreeView.SelectedNode = optionsTreeView.Nodes[0];
            optionsTreeView.Select();

            saveButton.Enabled = false;
            saveSettingsOnOk = false;
            saveTemplatesOnOk = false;

        }
        /// <summary>
        /// Copies the stored settings, which arrive as strings, into the controls. Errors are
        /// logged and rethrown to Options_Load. Each assignment raises the matching change handler,
        /// so Options_Load clears the settings flag afterwards.
        /// </summary>
        private void SetDefaultSettings()
        {
            excepObj.WriteLog(commonFieldsObject.LogFilePath, "SetDefaultSettings method called ---- " + System.Environment.NewLine);
            Common.PresentationSettings myPresentationSetting = commonFieldsObject.GetDefaultSettings(false);
            try
            {
                // The track bar accepts 1 to 10 (minimum 1 in the designer, maximum left at its
                // default of 10). A stored "7" gives 7, and ValueChanged then shows 70 in the
                // spinner, while a value outside the range throws and is rethrown.
                imageQualityTrackBar.Value = Convert.ToInt32(myPresentationSetting.imagequality);
                // "exclude" in any letter case means audio is left out, shown as a disabled combo.
                // Any other value is selected only when it equals a list item such as "Medium".
                if (myPresentationSetting.audioquality.Trim().Equals("exclude", StringComparison.CurrentCultureIgnoreCase))
                {
                    audioQualitycomboBox.Enabled = false;
                }
                else
                {
                    audioQualitycomboBox.Enabled = true;
                    audioQualitycomboBox.SelectedItem = myPresentationSetting.audioquality;
                }
                // Only a lower-case "yes" after trimming checks Use. Checking Do not use then runs
                // its handler, which disables the audio combo even when an audio level was just
                // selected.
                if (myPresentationSetting.usenarrations.Trim() == "yes")
                {
                    useNarrationsRadioButton.Checked = true;
                }
                else
                {
                    donotUseNarrationsRadioButton.Checked = true;
                }
                if (myPresentationSetting.showspeakernotes.Trim() == "yes")
                {
                    showSpeakerNotesCheckBox.Checked = true;
                }
                else
                {
                    showSpeakerNotesCheckBox.Checked = false;
                }
                // The automatic-update value is compared without trimming, so only an exact "yes"
                // ticks the box.
                if (myPresentationSetting.automaticUpates == "yes")
                {
                    autoUpdateCheckBox.Checked = true;
                }
                else
                {
                    autoUpdateCheckBox.Checked = false;
                }
                // A null location throws here and reaches the catch, which logs and rethrows.
                outputLocationTextBox.Text = myPresentationSetting.defaultlocation.ToString();

            }
            catch (Exception ex)
            {
                excepObj.WriteLog(commonFieldsObject.LogFilePath, "Cannot set default settings.Error Message : " + ex.ToString() + "  ---- " + System.Environment.NewLine);
                throw;
            }
            
        }
        
        private void panelSaveCancel_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// A profile name must be present. The new picture is loaded before the old one is
        /// disposed, so a file that fails to load leaves the current picture in place, and the
        /// catch logs a code string and shows a message. The path goes into Tag, which SaveProfiles
        /// stores, and the profile is marked dirty so Apply and Ok will save it.
        /// </summary>
        private void changePresenterImageLinkLabel_Click(object sender, EventArgs e)
        {
            if (profilesComboBox.Text.Trim().Length < 1) return;
            excepObj.WriteLog(commonFieldsObject.LogFilePath, "Changing presenter Image ---- " + System.Environment.NewLine);
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "jpg files (*.jpg)|*.jpg"
                + "|gif files (*.gif)|*.gif|bmp files (*.bmp)|*.bmp";

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                     Image changedImage = Image.FromFile(openFileDialog.FileName);
                     if (presenterImage.Image != null)
                     {
                         presenterImage.Image.Dispose();
                     }
                         presenterImage.Image = changedImage;
                         presenterImage.Tag = openFileDialog.FileName;
                         saveButton.Enabled = true;
                         saveProfilesOnOk = true;
                         buttonOK.Enabled = true;
                         setAsDefaultButton.Enabled = true;
                         deleteProfileButton.Enabled = true;
                         excepObj.WriteLog(commonFieldsObject.LogFilePath,"Set presenter logo :" +  presenterImage.Tag + "---- " + System.Environment.NewLine);
                     changePresenterImageLinkLabel.Text = "Change Presenter's Image";
                }
                catch (Exception ex)
                {
                    excepObj.Description = ex.ToString();
                    excepObj.WriteLog(commonFieldsObject.LogFilePath,"APCO_564");
                    MessageBox.Show("authorPOINT Lite was unable to load the image,"+"\r\n"+ "select some other image for your Profile", "Presenter Image", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        /// <summary>
        /// Click handler for the logo link (changePresenterLogoLinkLabel). It follows the same
        /// steps as the image link: the picture is loaded before the old one is disposed, and the
        /// path is kept in Tag for SaveProfiles.
        /// </summary>
        private void changePresenterLogoLinkLabel_Click(object sender, EventArgs e)
        {
            if (profilesComboBox.Text.Trim().Length < 1) return;
            excepObj.WriteLog(commonFieldsObject.LogFilePath, "Changing presenter logo ---- " + System.Environment.NewLine);
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "jpg files (*.jpg)|*.jpg"
                + "|gif files (*.gif)|*.gif|bmp files (*.bmp)|*.bmp";

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    Image changedImage = Image.FromFile(openFileDialog.FileName);
                        
                         
                        if (presenterLogo.Image != null)
                        {
                            presenterLogo.Image.Dispose();
                        }
                        presenterLogo.Image = changedImage;
                        presenterLogo.Tag = openFileDialog.FileName;
                        saveButton.Enabled = true;
                        saveProfilesOnOk = true;
                        buttonOK.Enabled = true;
                        setAsDefaultButton.Enabled = true;
                        deleteProfileButton.Enabled = true;
                        excepObj.WriteLog(commonFieldsObject.LogFilePath, "Set presenter logo :" + presenterLogo.Tag + "---- " + System.Environment.NewLine);
                        changePresenterLogoLinkLabel.Text = "Change Presenter's Logo";
                }
                catch (Exception ex)
                {
                    excepObj.Description = ex.ToString();
                    excepObj.WriteLog(commonFieldsObject.LogFilePath,"APCO_602");
                    MessageBox.Show("authorPOINT Lite was unable to load the logo,"+ "\r\n" +"select some other image for your Logo", "Presenter Logo", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        /// <summary>
        /// Saves the flagged areas in the order profiles, settings, templates. A false return from
        /// SaveProfiles means validation failed and its tooltip is showing, so the whole apply
        /// stops with settings and templates unsaved and the flags still set, letting the user
        /// correct the entry and press Apply again. Rethrown save errors are shown in a message
        /// box, and the flags of the failing step stay set.
        /// </summary>
        private void saveButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (saveProfilesOnOk)
                {
                    excepObj.WriteLog(commonFieldsObject.LogFilePath, "Saving Profiles on -saveButton- in Options class---- " + System.Environment.NewLine);
                    if (SaveProfiles() == false)
                        return;
                    // A saved profile can now be deleted or made default.
                    if (profilesComboBox.Items.Count > 0)
                    {
                        deleteProfileButton.Enabled = true;
                        setAsDefaultButton.Enabled = true;
                    }
                    profileChanged = true;
                    saveProfilesOnOk = false;

                }
                if (saveSettingsOnOk)
                {
                    excepObj.WriteLog(commonFieldsObject.LogFilePath, "Saving Settings on -saveButton- in Options class---- " + System.Environment.NewLine);
                    SaveSettings();
                    saveSettingsOnOk = false;
                }
                if (saveTemplatesOnOk)
                {
                    excepObj.WriteLog(commonFieldsObject.LogFilePath, "Saving Templates on -saveButton- in Options class---- " + System.Environment.NewLine);
                    // Reuses the template panel's button handler, which saves the layout and
                    // colour pair; it reports its own errors and does not throw.
                    setDefaultTemplate_Click(sender, e);
                    saveTemplatesOnOk = false;
                }
                saveButton.Enabled = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Builds a new settings record from the controls as strings and writes it with
        /// UpdateSettings; the format matches what SetDefaultSettings reads back. The track bar
        /// value is stored as "1" to "10", a disabled audio combo as "exclude", and radio buttons
        /// and check boxes as "yes" or "no". Failures are logged and rethrown to Apply or Ok.
        /// </summary>
        private void SaveSettings()
        {
            Common.PresentationSettings presentationSettingsInfo = new Common.PresentationSettings();
            try
            {
                excepObj.WriteLog(commonFieldsObject.LogFilePath, "SaveSettings method called in Options class---- " + System.Environment.NewLine);
                presentationSettingsInfo.imagequality = imageQualityTrackBar.Value.ToString();
                if (audioQualitycomboBox.Enabled)
                {
                    // The combo text, such as "High", is stored as it appears, so
                    // SetDefaultSettings can select it again by equality.
                    presentationSettingsInfo.audioquality = audioQualitycomboBox.Text.Trim();
                }
                else
                {
                    presentationSettingsInfo.audioquality = "exclude";
                }
                if (useNarrationsRadioButton.Checked)
                {
                    presentationSettingsInfo.usenarrations = "yes";
                }
                else
                {
                    presentationSettingsInfo.usenarrations = "no";
                }
                if (showSpeakerNotesCheckBox.Checked)
                {
                    presentationSettingsInfo.showspeakernotes = "yes";
                }
                else
                {
                    presentationSettingsInfo.showspeakernotes = "no";
                }
                if (autoUpdateCheckBox.Checked)
                {
                    presentationSettingsInfo.automaticUpates = "yes";
                }
                else
                {
                    presentationSettingsInfo.automaticUpates = "no";
                }
                presentationSettingsInfo.defaultlocation = outputLocationTextBox.Text.Trim();
                commonFieldsObject.UpdateSettings(presentationSettingsInfo);
                excepObj.WriteLog(commonFieldsObject.LogFilePath, "Settings updated in Options class---- " + System.Environment.NewLine);
            }
            catch (Exception ex)
            {
                excepObj.WriteLog(commonFieldsObject.LogFilePath, "Settings cannot be updated in Options class :" + ex.ToString() + "---- " + System.Environment.NewLine);
                throw;
            }
        }

        /// <summary>
        /// Validates, then stores the profile shown in the fields, and returns false after showing
        /// an inline tooltip when a check fails. The tooltip is placed by adding the parent offsets
        /// to the control position; with the designer values the name tip lands at x = 123 + 0 + 92
        /// = 215. For a missing name, the combo switches to the editable DropDown style so a name
        /// can be typed.
        /// </summary>
        private bool SaveProfiles()
        {
            Common.PresenterProfile myPresenterData = new Common.PresenterProfile();
            try
            {
                excepObj.WriteLog(commonFieldsObject.LogFilePath, "SaveProfiles method called in Options class---- " + System.Environment.NewLine);
                if (profilesComboBox.Text.Trim().Length < 1)
                {
                    lblToolTip.Text = "Specify some name for the Profile!";
                    lblToolTip.Left = optionsPanel.Left + profilesPanel.Left + profilesComboBox.Left;
                    lblToolTip.Top = optionsPanel.Top + profilesPanel.Top + profilesComboBox.Bottom;
                    lblToolTip.Visible = true;
                    lblToolTip.BringToFront();
                    profilesComboBox.DropDownStyle = ComboBoxStyle.DropDown;
                    profilesComboBox.Focus();
                    profilesComboBox.SelectAll();
                    return false;
                }
                myPresenterData.profileName = profilesComboBox.Text.Trim();
                myPresenterData.presenterTitle = presenterTitle.Text.Trim();
                myPresenterData.presenterName = presenterName.Text.Trim();
                myPresenterData.presenterOrganization = presenterOrganization.Text.Trim();
                // The e-mail check goes through the shared ValidateEmail.
                if (!commonFieldsObject.ValidateEmail(presenterEMailID.Text.Trim()))
                {
                    lblToolTip.Text = "The E-Mail address specified is invalid.";
                    lblToolTip.Left = optionsPanel.Left + profilesPanel.Left + presenterEMailID.Left;
                    lblToolTip.Top = optionsPanel.Top + profilesPanel.Top + presenterEMailID.Bottom;
                    lblToolTip.Visible = true;
                    lblToolTip.BringToFront();
                    presenterEMailID.Focus();
                    presenterEMailID.SelectAll();
                    return false;
                }
                myPresenterData.presenterEMail = presenterEMailID.Text.Trim();
                // A null Tag means no chosen or existing picture file, so that path stays unset in
                // the saved profile.
                if (presenterImage.Tag != null)
                {
                    myPresenterData.presenterImage = presenterImage.Tag.ToString().Trim();
                }
                if (presenterLogo.Tag != null)
                {
                    myPresenterData.presenterLogo = presenterLogo.Tag.ToString().Trim();
                }
                // The existing key is removed only now, after the checks, because Hashtable.Add
                // throws ArgumentException on a key that is already present.
                if (profilesList[profilesComboBox.Text.Trim()] != null)
                {
                    profilesList.Remove(profilesComboBox.Text.Trim());
                }
                profilesList.Add(profilesComboBox.Text.Trim(), myPresenterData);
                commonFieldsObject.UpdateProfiles(myPresenterData, false);
                // An empty default-profile name means none is set, so the user is offered to make
                // this profile the default through the same path as the Set as Default button.
                if (commonFieldsObject.DefaultProfile.profileName.Length < 1)
                {
                    if (MessageBox.Show("You do not have any Default Profile set." + "Do you want to set this Profile as default?" + "\r\n" + "Click No if you want to set some other profile as default manually.", "Set Default Profile", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                    {
                        setAsDefaultButton_Click(this, new EventArgs());
                    }
                }
                excepObj.WriteLog(commonFieldsObject.LogFilePath, "Profiles updated in Options class---- " + System.Environment.NewLine);
                return true;
            }
            catch (Exception ex)
            {
                excepObj.WriteLog(commonFieldsObject.LogFilePath, "Profiles cannot be updated in Options class :" + ex.ToString() + "---- " + System.Environment.NewLine);
                throw;
            }
        }


        private void FillProfiles()
        {
        }


        /// <summary>
        /// Any exception while closing is written to the console rather than shown. The button also
        /// has DialogResult Cancel, and Escape reaches it as the form's CancelButton.
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (mailToolTip != null)
                {
                    mailToolTip.Active = false;
                }
                this.Close();
            }
            catch (Exception ee)
            {
                Console.WriteLine(ee.ToString());
            }
        }

        /// <summary>
        /// Marks profiles dirty only when a profile name is present and the box has focus. Text
        /// changes made in code, such as loading or clearing a profile, happen while the box is
        /// unfocused and so do not count as user edits.
        /// </summary>
        private void presenterOrganization_TextChanged(object sender, EventArgs e)
        {
            if (profilesComboBox.Text.Trim().Length < 1)
            {
                return;
            }
            else if(presenterOrganization.Focused)
            {
                buttonOK.Enabled = true;
                saveButton.Enabled = true;
                saveProfilesOnOk = true;
                setAsDefaultButton.Enabled = true;
                deleteProfileButton.Enabled = true;
            }
        }

        /// <summary>
        /// Follows the same focus rule as the organisation box.
        /// </summary>
        private void presenterTitle_TextChanged(object sender, EventArgs e)
        {
            if (profilesComboBox.Text.Trim().Length < 1)
            {
                return;
            }
            else if (presenterTitle.Focused)
            {
                buttonOK.Enabled = true;
                saveButton.Enabled = true;
                saveProfilesOnOk = true;
                setAsDefaultButton.Enabled = true;
                deleteProfileButton.Enabled = true;
            }
        }

        /// <summary>
        /// Follows the same focus rule for the name box.
        /// </summary>
        private void presenterName_TextChanged(object sender, EventArgs e)
        {
            if (profilesComboBox.Text.Trim().Length < 1)
            {
                return;
            }
            else if (presenterName.Focused)
            {
                buttonOK.Enabled = true;
                saveButton.Enabled = true;
                saveProfilesOnOk = true;
                setAsDefaultButton.Enabled = true;
                deleteProfileButton.Enabled = true;
            }
        }

        /// <summary>
        /// Marks an e-mail edit dirty like the other boxes; the address is checked only when
        /// SaveProfiles runs.
        /// </summary>
        private void presenterEMailID_TextChanged(object sender, EventArgs e)
        {
            if (profilesComboBox.Text.Trim().Length < 1)
            {
                return;
            }
             else if(presenterEMailID.Focused)
                {
                    buttonOK.Enabled = true;
                    saveButton.Enabled = true;
                    saveProfilesOnOk = true;
                    setAsDefaultButton.Enabled = true;
                    deleteProfileButton.Enabled = true;
                }
             
        }

        /// <summary>
        /// Saves the flagged areas in the same order as Apply and then closes; it is also the
        /// form's AcceptButton, so Enter triggers it. A failed profile validation returns before
        /// closing so the tooltip stays visible. Flags are not cleared because the form closes, and
        /// errors are shown in a message box with the dialog left open.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            try
            {
                if (saveProfilesOnOk)
                {
                    if (SaveProfiles() == false)
                        return;
                    
                    profileChanged = true;
                }
                if (saveSettingsOnOk)
                {
                    SaveSettings();
                }
                if (saveTemplatesOnOk)
                {
                    setDefaultTemplate_Click(sender, e);
                }
                this.Close();
            }
            catch (Exception ese)
            {
                MessageBox.Show(ese.ToString());
            }
        }

        /// <summary>
        /// Stores the combo text as the default profile and disables the button, since the shown
        /// profile is now the default; SelectedIndexChanged enables it again for other profiles.
        /// Errors are shown, not thrown, so SaveProfiles carries on after calling this.
        /// </summary>
        private void setAsDefaultButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (profilesComboBox.Text.Trim().Length > 0)
                {
                    commonFieldsObject.SetDefaultProfile(profilesComboBox.Text);
                    setAsDefaultButton.Enabled = false;                    
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        private void toolStripProfiles_Paint(object sender, PaintEventArgs e)
        {

        }


        /// <summary>
        /// Redraws the preview for the new colour and marks templates dirty. Any exception goes
        /// back to the Windows Forms event dispatch.
        /// </summary>
        private void optionsTemplateColorsComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                SetTemplatePreview();
                saveButton.Enabled = true;
                saveTemplatesOnOk = true;
                

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Does the same as the colour handler, for a change of layout.
        /// </summary>
        private void optionsTemplateLayoutComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                SetTemplatePreview();
                saveButton.Enabled = true;
                saveTemplatesOnOk = true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Picks the preview from the lower-cased colour and layout. Blue and any unmatched colour
        /// take the outer default branch, and "e-learning standard" or any unmatched layout takes
        /// the inner default. For example, "Dark Green" with "Trade Show" becomes "dark green" and
        /// "trade show" and shows Trade_ShowDarkGreen, while "Blue" with "E-Learning Standard"
        /// shows E_Learning_Standard_without_videoBlue. Errors are logged and rethrown.
        /// </summary>
        private void SetTemplatePreview()
        {
            excepObj.WriteLog(commonFieldsObject.LogFilePath, "SetTemplatePreview method called in Options class---- " + System.Environment.NewLine);
            string currentColor = this.optionsTemplateColorsComboBox.Text.ToLower();
            string currentLayout = this.optionsTemplateLayoutComboBox.Text.ToLower();
            excepObj.WriteLog(commonFieldsObject.LogFilePath, "Template color :" + currentColor + " ---- " + System.Environment.NewLine);
            excepObj.WriteLog(commonFieldsObject.LogFilePath, "Template layout :" + currentLayout + " ---- " + System.Environment.NewLine);
            try
            {
               
                switch (currentColor)
                {
                    case "green":
                        switch (currentLayout)
                        {
                            case "e-learning compact":
                                templatePictureBox.Image = WelteVan.Lite.Properties.Resources.E_Learning_CompactGreen;
                                break;
                            case "trade show":
                                templatePictureBox.Image = WelteVan.Lite.Properties.Resources.Trade_ShowGreen;
                                break;
                            default:
                                templatePictureBox.Image = global::WelteVan.Lite.Properties.Resources.E_Learning_Standard_without_videoGreen  ;
                                break;
                        }
                        break;
                    case "purple":
                        switch (currentLayout)
                        {
                            case "e-learning compact":
                                templatePictureBox.Image = WelteVan.Lite.Properties.Resources.E_Learning_CompactPurple;
                                break;
                            case "trade show":
                                templatePictureBox.Image = WelteVan.Lite.Properties.Resources.Trade_ShowPurple;
                                break;
                            default:
                                templatePictureBox.Image = WelteVan.Lite.Properties.Resources.E_Learning_Standard_without_videoPurple;
                                break;
                        }
                        break;
                    case "dark green":
                        switch (currentLayout)
                        {
                            case "e-learning compact":
                                templatePictureBox.Image = WelteVan.Lite.Properties.Resources.E_Learning_CompactDarkGreen;
                                break;
                            case "trade show":
                                templatePictureBox.Image = WelteVan.Lite.Properties.Resources.Trade_ShowDarkGreen;
                                break;
                            default:
                                templatePictureBox.Image = WelteVan.Lite.Properties.Resources.E_Learning_Standard_without_videoDarkGreen;
                                break;
                        }
                        break;
                    case "brown":
                        switch (currentLayout)
                        {
                            case "e-learning compact":
                                templatePictureBox.Image = WelteVan.Lite.Properties.Resources.E_Learning_CompactBrown;
                                break;
                            case "trade show":
                                templatePictureBox.Image = WelteVan.Lite.Properties.Resources.Trade_ShowBrown;
                                break;
                            default:
                                templatePictureBox.Image = WelteVan.Lite.Properties.Resources.E_Learning_Standard_without_videoBrown;
                                break;
                        }
                        break;
                    // Silver draws on differently named resources, but follows the same three-way
                    // choice of layout.
                    case "silver":
                        switch (currentLayout)
                        {
                            case "e-learning compact":
                                templatePictureBox.Image = WelteVan.Lite.Properties.Resources.E_CompactXp;
                                break;
                            case "trade show":
                                templatePictureBox.Image = WelteVan.Lite.Properties.Resources.tradeShowXp;
                                break;
                            default:
                                templatePictureBox.Image = WelteVan.Lite.Properties.Resources.silverXp1;
                                break;
                        }
                        break;
                    default:
                        switch (currentLayout)
                        {
                            case "e-learning compact":
                                templatePictureBox.Image = WelteVan.Lite.Properties.Resources.E_Learning_CompactBlue;
                                break;
                            case "trade show":
                                templatePictureBox.Image = WelteVan.Lite.Properties.Resources.Trade_ShowBlue;
                                break;
                            default:
                                templatePictureBox.Image = global::WelteVan.Lite.Properties.Resources.E_Learning_Standard_without_videoBlue;
                                break;
                        }
                        break;
                }

            }
            catch (Exception ex)
            {
                excepObj.WriteLog(commonFieldsObject.LogFilePath, "Cannot set new template Error Message :" + ex.ToString() + "---- " + System.Environment.NewLine);
                throw ex;

            }

        }

        private void templatePictureBox_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Stores the default template as layout and colour joined by a tilde; for example, Trade
        /// Show with Purple gives "Trade Show~Purple". Errors are shown here and not thrown, so
        /// Apply and Ok carry on when this fails.
        /// </summary>
        private void setDefaultTemplate_Click(object sender, EventArgs e)
        {
            try
            {
                string templateName = optionsTemplateLayoutComboBox.Text + "~" + optionsTemplateColorsComboBox.Text;
                commonFieldsObject.SetDefaultTemplate(templateName);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }


        /// <summary>
        /// Any change to the speaker-notes box marks settings dirty.
        /// </summary>
        private void optionsSettingSpeakerNotesCheckBox_CheckedChanged(object sender, EventArgs e)
        {
                saveButton.Enabled = true;
                saveSettingsOnOk = true;
        }

        /// <summary>
        /// CheckedChanged fires when the button is checked and when it is unchecked, so both
        /// directions mark settings dirty. When narrations are turned on with no audio level
        /// chosen, index 1, "Low", is selected.
        /// </summary>
        private void useNarrationsRadioButton_CheckedChanged(object sender, EventArgs e)
        {

            if (useNarrationsRadioButton.Checked)
            {
                audioQualitycomboBox.Enabled = true;
                if (audioQualitycomboBox.Text.Trim().Length < 1)
                {
                    audioQualitycomboBox.SelectedIndex = 1;
                }
            }

            saveButton.Enabled = true;
            saveSettingsOnOk = true;
        }

        /// <summary>
        /// Also fires for changes made in code, such as SetDefaultSettings and the narration
        /// handler.
        /// </summary>
        private void audioQualitycomboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
                saveButton.Enabled = true;
                saveSettingsOnOk = true;
        }


        /// <summary>
        /// Marks settings dirty while dragging; ValueChanged, which follows, also enables Apply.
        /// </summary>
        private void imageQualityTrackBar_Scroll(object sender, EventArgs e)
        {
            saveSettingsOnOk = true;
        }

        /// <summary>
        /// Mirrors the track bar into the spinner at ten times its value, so 7 shows as 70. The
        /// spinner's range is 10 to 100 (minimum 10 in the designer, default maximum 100), which
        /// covers 1 to 10 exactly. The spinner's own handler then sets the track bar to 70 / 10 =
        /// 7; that value is unchanged, so no further ValueChanged fires and the loop ends.
        /// </summary>
        private void imageQualityTrackBar_ValueChanged(object sender, EventArgs e)
        {
            imageQualityNumericUpDown.Value = imageQualityTrackBar.Value * 10;
            saveButton.Enabled = true;
            saveSettingsOnOk = true;
        }

        private void audioQualitycomboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Picks a new output folder, starting from the current one, and replaces the designer's
        /// dialog instance. A path is accepted only when it differs from the current text and its
        /// root (such as "D:\" for "D:\Shows\Out", or "/" for "/home/me/Shows") is in
        /// GetValidSystemDrives. A rejected choice leaves the text unchanged with no message.
        /// </summary>
        private void changeStoreButton_Click(object sender, EventArgs e)
        {
            excepObj.WriteLog(commonFieldsObject.LogFilePath, "Changing storage location---- " + System.Environment.NewLine);
            folderBrowserDialogObject = new FolderBrowserDialog();
            folderBrowserDialogObject.SelectedPath = outputLocationTextBox.Text;
            try
            {
                if (folderBrowserDialogObject.ShowDialog() == DialogResult.OK)
                {
                    if (outputLocationTextBox.Text != folderBrowserDialogObject.SelectedPath)
                    {
                        System.Collections.ArrayList systemDrives = commonFieldsObject.GetValidSystemDrives();
                        // The length check comes before GetPathRoot, so an empty path is skipped.
                        if (folderBrowserDialogObject.SelectedPath.Trim().Length > 0 && systemDrives.Contains(System.IO.Path.GetPathRoot(folderBrowserDialogObject.SelectedPath)))
                        {
                            outputLocationTextBox.Text = folderBrowserDialogObject.SelectedPath;
                            saveSettingsOnOk = true;
                            saveButton.Enabled = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                excepObj.Description = ex.ToString();
                excepObj.WriteLog(commonFieldsObject.LogFilePath, "APOP_1122");
                ex = null;
            }
        }

        /// <summary>
        /// Integer division maps the spinner back onto the track bar. Typing 65 gives 6: from 70,
        /// the track bar changes and resets the spinner to 60, but from 60 the track bar value is
        /// unchanged, so the spinner keeps 65 while the stored value stays "6". The Increment of 10
        /// keeps spinner steps on whole multiples.
        /// </summary>
        private void imageQualityNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            imageQualityTrackBar.Value = (int)imageQualityNumericUpDown.Value / 10;
        }

        private void presenterLogo_Click(object sender, EventArgs e)
        {

        }

        private void changePresenterImageLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {

        }

        private void changePresenterLogoLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {

        }

        /// <summary>
        /// Only disables the audio combo. The dirty flag is set by the Use handler, which fires as
        /// that button unchecks.
        /// </summary>
        private void donotUseNarrationsRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (donotUseNarrationsRadioButton.Checked)
            {
                audioQualitycomboBox.Enabled = false;
            }
        }

        /// <summary>
        /// Typing in the e-mail box hides any validation tooltip left by SaveProfiles.
        /// </summary>
        private void presenterEMailID_KeyDown(object sender, KeyEventArgs e)
        {
            lblToolTip.Visible = false;
        }

        /// <summary>
        /// Clicking the tooltip also dismisses it.
        /// </summary>
        private void lblToolTip_Click(object sender, EventArgs e)
        {
            lblToolTip.Visible = false;
        }

        /// <summary>
        /// Any change to the update box marks settings dirty.
        /// </summary>
        private void autoUpdateCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            saveButton.Enabled = true;
            saveSettingsOnOk = true;
        }

        private void changeStoreButton_ClientSizeChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Arrow keys change the selection of a DropDownList before KeyUp, so this captures the
        /// text just loaded as the new baseline for the same-text check in SelectedIndexChanged.
        /// </summary>
        private void profilesComboBox_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode.Equals(Keys.Down) || e.KeyCode.Equals(Keys.Up) || e.KeyCode.Equals(Keys.Left) || e.KeyCode.Equals(Keys.Right))
            {
                currentTextInSelectedTextField = profilesComboBox.Text;
            }
        }

      
        #endregion

    }
}
