/*
 * Provides a three-panel settings editor for one presentation: its details (title, description,
 * keywords), a presenter profile picked from a list, and export options (image and audio quality,
 * narrations, speaker notes, template layout and colour). The host sets the shared Common object,
 * calls SetDefaultValues to fill the profile list and apply default template and export settings,
 * then calls SetPresentationInformation to load a PresenationsInfo, which becomes the object every
 * handler writes into. Handlers record a change only when their control has focus and a
 * presentation path is loaded; they then set the object's edited flags and raise
 * changeSaveStatusObject. The Edit Profile button opens an Options dialog, and closing it runs
 * ResetSettings to reload the profiles and reselect one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WelteVan.APException;

namespace WelteVan.Lite
{
    /// <summary>
    /// Presentation settings
    /// </summary>
    class PresentationSettings : UserControl
    {
        /// <summary>
        /// Maps each profile name (the key) to its Common.PresenterProfile. FillProfiles replaces
        /// it from commonFieldsObject, and the combo box items are its keys, so a profile is looked
        /// up by the combo box text.
        /// </summary>
        Hashtable profilesList;
        /// <summary>
        /// Must be set through SetCommonFieldsObject before SetDefaultValues, FillProfiles,
        /// SetDefaultSettings or the Edit Profile button run, because they all dereference it.
        /// </summary>
        Common commonFieldsObject = null;
        /// <summary>
        /// The presentation being edited, which every handler reads from and writes to.
        /// SetPresentationInformation replaces it with the caller's object.
        /// </summary>
        Common.PresenationsInfo editPresentationObject;
        /// <summary>
        /// The profile dialog. ResetSettings reads its ProfileHasChanged and SelectedIndex after it
        /// closes to decide whether and where to reselect.
        /// </summary>
        Options editProfile;
        /// <summary>
        /// When true, editProfile_changeSaveStatusObject does not raise the save notification.
        /// </summary>
        bool loadFirstTime;
        /// <summary>
        /// Name of the profile most recently applied by profilesComboBox_SelectedIndexChanged. A
        /// repeat event with the same text returns early, and setting this to "" forces the next
        /// selection to be applied again.
        /// </summary>
        string currentTextInSelectedTextField = "";
        /// <summary>
        /// Combo box index of the last profile applied to the editor.
        /// </summary>
        int currentProfileIndex;
        string compareProfile = "";

        /// <summary>
        /// Sets the paint styles, builds the designer controls, then creates an empty profile table
        /// and an empty presentation object.
        /// </summary>
        internal PresentationSettings()
        {
            // Redraws the whole control on resize and does all painting in the paint message,
            // which limits flicker when the host panel is resized.
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            InitializeComponent();
            profilesList = new Hashtable();
            // The empty object lets the handlers read presentationPath before any presentation is
            // loaded. While that path is null, every edit handler does nothing.
            this.editPresentationObject = new Common.PresenationsInfo(); 
        }

        #region Events

        //Detects change in the value of the text in the text box
        // presentationTitleTextBox
        private void presentationTitleTextBox_TextChanged(object sender, EventArgs e)
        {
            // Only typing by the user counts. SetPresentationInformation also sets Text, which
            // raises TextChanged, but the box is not focused then, so loading is not reported as
            // an edit. A null stored title also skips the update.
            if (presentationTitleTextBox.Focused && editPresentationObject.presentationPath != null)
                if (editPresentationObject.presentationTitle != null && !editPresentationObject.presentationTitle.Equals(presentationTitleTextBox.Text.Trim()))
                {
                    // The trimmed text is stored and compared. For example, typing "Intro " when
                    // "Intro" is stored compares equal after trimming, so nothing is reported.
                    editPresentationObject.presentationTitle = presentationTitleTextBox.Text.Trim();
                    editPresentationObject.edited = true;
                    changeSaveStatusObject(true);
                }
        }

        //Detects change in the value of the text in the text box
        //presentationDescriptionTextBox
        private void presentationDescriptionTextBox_TextChanged(object sender, EventArgs e)
        {
            // Same rule as the title: the box must be focused, a presentation must be loaded and
            // the stored description must be non-null before the trimmed text is compared.
            if (presentationDescriptionTextBox.Focused && editPresentationObject.presentationPath != null)
                if (editPresentationObject.presentationDescription != null && !editPresentationObject.presentationDescription.Equals(presentationDescriptionTextBox.Text.Trim()))
                {
                    editPresentationObject.presentationDescription = presentationDescriptionTextBox.Text.Trim();
                    editPresentationObject.edited = true;
                    changeSaveStatusObject(true);
                }
        }

        //Detects change in the value of the text in the text box
        //presentationKeywordsTextBox
        private void presentationKeywordsTextBox_TextChanged(object sender, EventArgs e)
        {
            // Same rule for keywords. Only a trimmed difference from the stored value marks the
            // presentation edited and notifies the host.
            if (presentationKeywordsTextBox.Focused && editPresentationObject.presentationPath != null)
                if (editPresentationObject.presentationKeywords != null && !editPresentationObject.presentationKeywords.Equals(presentationKeywordsTextBox.Text.Trim()))
                {
                    editPresentationObject.presentationKeywords = presentationKeywordsTextBox.Text.Trim();
                    editPresentationObject.edited = true;
                    changeSaveStatusObject(true);
                }
        }

        //Detects change in the selected text in the combo box
        //profilesComboBox
        private void profilesComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {

            try
            {
                // Once a real profile is chosen, the placeholder item is removed so it cannot be
                // picked again, and editing is re-enabled. A cleared selection (Mono clears it
                // while the selected placeholder is removed) chooses nothing.
                if (profilesComboBox.SelectedIndex >= 0 && !profilesComboBox.Text.Trim().Equals("Select Profile from the drop down", StringComparison.CurrentCultureIgnoreCase))
                {
                    profilesComboBox.Items.Remove("Select Profile from the drop down");
                    editProfileButton.Enabled = true;
                }

                // The event fires again for the same text, for example after the placeholder is
                // removed or when SetPresentationInformation reselects. This guard stops the
                // profile from being reapplied.
                if (currentTextInSelectedTextField == profilesComboBox.Text) return;
                
                currentTextInSelectedTextField = profilesComboBox.Text;
                // Placeholder texts are not keys in profilesList, so choosing one changes nothing
                // else.
                if (profilesList[profilesComboBox.Text] != null)
                {
                    Common.PresenterProfile tempPresenterProfile = (Common.PresenterProfile)profilesList[profilesComboBox.Text];

                    // A change of selection made by the user always marks the presentation edited
                    // and notifies the host.
                    if (profilesComboBox.Items.Count > 0 && profilesComboBox.Focused)
                    {
                        changeSaveStatusObject(true);
                        editPresentationObject.edited = true;
                        editPresentationObject.edited = true;
                    }
                    // Records the profile name on the presentation, untrimmed as shown in the
                    // combo box.
                    editPresentationObject.presenterProfileUsed = profilesComboBox.Text;


                    // Each field below follows the same pattern. The presentation is flagged
                    // updated when its stored value is null, or when it is not yet edited and its
                    // value differs case-insensitively from the chosen profile. After the check,
                    // both the read-only text box and the stored field receive the profile's
                    // value.
                    if (editPresentationObject.presenterProfile.presenterTitle == null || (!editPresentationObject.edited && !editPresentationObject.presenterProfile.presenterTitle.Equals(tempPresenterProfile.presenterTitle, StringComparison.CurrentCultureIgnoreCase)))
                    {
                        changeSaveStatusObject(true);
                        editPresentationObject.edited = true;
                        editPresentationObject.updated = true;
                    }


                    // The display and the stored title are set whether or not the check above
                    // fired.
                    this.presenterTitleTextBox.Text = tempPresenterProfile.presenterTitle;
                    editPresentationObject.presenterProfile.presenterTitle = tempPresenterProfile.presenterTitle;




                    // Same null-or-different check for the presenter name.
                    if (editPresentationObject.presenterProfile.presenterName == null || (!editPresentationObject.edited && !editPresentationObject.presenterProfile.presenterName.Equals(tempPresenterProfile.presenterName, StringComparison.CurrentCultureIgnoreCase)))
                    {
                        changeSaveStatusObject(true);
                        editPresentationObject.edited = true;
                        editPresentationObject.updated = true;
                    }

                    this.presenterNameTextBox.Text = tempPresenterProfile.presenterName;
                    editPresentationObject.presenterProfile.presenterName = tempPresenterProfile.presenterName;




                    // Same check for the organisation.
                    if (editPresentationObject.presenterProfile.presenterOrganization == null || (!editPresentationObject.edited && !editPresentationObject.presenterProfile.presenterOrganization.Equals(tempPresenterProfile.presenterOrganization, StringComparison.CurrentCultureIgnoreCase)))
                    {

                        changeSaveStatusObject(true);
                        editPresentationObject.edited = true;
                        editPresentationObject.updated = true;
                    }

                    this.presenterOrganisationTextBox.Text = tempPresenterProfile.presenterOrganization;
                    editPresentationObject.presenterProfile.presenterOrganization = tempPresenterProfile.presenterOrganization;
                    // Same check for the e-mail address.
                    if (editPresentationObject.presenterProfile.presenterEMail == null || (!editPresentationObject.edited && !editPresentationObject.presenterProfile.presenterEMail.Equals(tempPresenterProfile.presenterEMail, StringComparison.CurrentCultureIgnoreCase)))
                    {
                        changeSaveStatusObject(true);
                        editPresentationObject.edited = true;
                        editPresentationObject.updated = true;
                    }

                    this.eMailTextBox.Text = tempPresenterProfile.presenterEMail;
                    editPresentationObject.presenterProfile.presenterEMail = tempPresenterProfile.presenterEMail;



                    // The photo is applied only if its file exists. Otherwise the built-in avatar
                    // resource is shown and the stored image path is left as it was.
                    if (File.Exists(tempPresenterProfile.presenterImage))
                    {
                        if (editPresentationObject.presenterProfile.presenterImage == null || (!editPresentationObject.edited && !editPresentationObject.presenterProfile.presenterImage.Equals(tempPresenterProfile.presenterImage, StringComparison.CurrentCultureIgnoreCase)))
                        {
                            changeSaveStatusObject(true);
                            editPresentationObject.edited = true;
                            editPresentationObject.updated = true;
                        }

                        // Image.FromFile keeps the file open until the image is disposed, which is
                        // why ResetSettings disposes these images before reloading profiles.
                        this.presenterImage.Image = Image.FromFile(tempPresenterProfile.presenterImage);
                        editPresentationObject.presenterProfile.presenterImage = tempPresenterProfile.presenterImage;
                        // Tag carries the source path of the displayed photo.
                        this.presenterImage.Tag = tempPresenterProfile.presenterImage;
                        editPresentationObject.presenterProfile.presenterImageHeight = tempPresenterProfile.presenterImageHeight;
                        editPresentationObject.presenterProfile.presenterImageWidth = tempPresenterProfile.presenterImageWidth;
                    }
                    else
                    {
                        // Used when the profile has no image path or the file is missing.
                        this.presenterImage.Image = global::WelteVan.Lite.Properties.Resources.avatar;
                    }

                    // The logo follows the same rule as the photo: it is loaded only when the file
                    // exists, and the built-in logo resource is used otherwise.
                    if (File.Exists(tempPresenterProfile.presenterLogo))
                    {
                        if (editPresentationObject.presenterProfile.presenterLogo == null || (!editPresentationObject.edited && !editPresentationObject.presenterProfile.presenterLogo.Equals(tempPresenterProfile.presenterLogo, StringComparison.CurrentCultureIgnoreCase)))
                        {
                            changeSaveStatusObject(true);
                            editPresentationObject.edited = true;
                            editPresentationObject.updated = true;
                        }
                        // The logo file is loaded from disk, its path is kept in Tag, and its
                        // stored size is copied from the profile.
                        this.presenterLogo.Image = Image.FromFile(tempPresenterProfile.presenterLogo);
                        editPresentationObject.presenterProfile.presenterLogo = tempPresenterProfile.presenterLogo;
                        presenterLogo.Tag = tempPresenterProfile.presenterLogo;
                        editPresentationObject.presenterProfile.presenterLogoHeight = tempPresenterProfile.presenterLogoHeight;
                        editPresentationObject.presenterProfile.presenterLogoWidth = tempPresenterProfile.presenterLogoWidth;
                    }
                    else
                    {
                        this.presenterLogo.Image = global::WelteVan.Lite.Properties.Resources.logo;
                    }


                    // Remembers the index just applied. The stored profile is then replaced by the
                    // object taken from profilesList.
                    currentProfileIndex = profilesComboBox.SelectedIndex;
                    editPresentationObject.presenterProfile = tempPresenterProfile;

                }

            }
            catch(Exception ex)
            {
                // Any failure while applying a profile, such as an unreadable image file, is shown
                // to the user as a message box, and the method returns.
                MessageBox.Show(ex.ToString());
            }
          
        }

        //Detects the click event of the button control
        //editProfileButton
        private void editProfileButton_Click(object sender, EventArgs e)
        {
            try
            {
                // A new dialog is made on every click. It gets the shared Common object and the
                // current combo box index so it opens on the selected profile.
                editProfile = new Options(0);
                editProfile.SetCommonFields = commonFieldsObject;
                editProfile.SelectedIndex = this.profilesComboBox.SelectedIndex;
                // The handler is attached before the modal ShowDialog call, so ResetSettings runs
                // as soon as the dialog closes.
                editProfile.FormClosed += new FormClosedEventHandler(editProfile_FormClosed);
                editProfile.ShowDialog();
                editProfile.Dispose();
            }
            catch (Exception ex)
            {
                // Errors from opening the dialog are only written to the console.
                Console.WriteLine(ex.ToString());
            }
        }

        //editProfile_changeSaveStatusObject
        private void editProfile_changeSaveStatusObject(bool showHide)
        {
            // Notifies the host only when this is not a first load, a subscriber exists and a
            // presentation is loaded. The showHide argument is not forwarded; true is always
            // passed.
            if (!loadFirstTime)
                if (changeSaveStatusObject != null)
                    if (editPresentationObject.presentationPath != null)
                        changeSaveStatusObject(true);
        }

        private void editProfile_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // ResetSettings rethrows its errors, and they end here, written to the console.
                ResetSettings();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
        }

        //Detects change in the value of the control
        //imageNumericUpDown
        private void imageNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            // The up-down runs from 10 to 100 in steps of 10 and the track bar from 1 to 10.
            // Integer division maps one onto the other: typing 75 gives 7, the track bar handler
            // then sets the up-down to 70, and that value maps back to 7 with no further event, so
            // the value snaps to 70.
            imageQualityTrackBar.Value = ((int)imageNumericUpDown.Value) / 10;
            if (imageNumericUpDown.Focused && changeSaveStatusObject != null && editPresentationObject.presentationPath != null)
            {
                // Quality is stored as the track bar scale in text, for example "7", not the
                // percentage.
                if (!editPresentationObject.presentationImageQuality.Equals(imageQualityTrackBar.Value.ToString().Trim()))
                {
                    editPresentationObject.presentationImageQuality = (imageQualityTrackBar.Value).ToString().Trim();
                    editPresentationObject.edited = true;
                    editPresentationObject.imageQualityEdited = true;
                    changeSaveStatusObject(true);
                }
            }
        }

        //imageQualityTrackBar_ValueChanged
        private void imageQualityTrackBar_ValueChanged(object sender, EventArgs e)
        {
            // Mirrors the track bar into the up-down (7 becomes 70). This raises the up-down
            // handler, which recomputes the same track bar value, so the two never loop.
            imageNumericUpDown.Value = imageQualityTrackBar.Value * 10;
            if (imageQualityTrackBar.Focused && changeSaveStatusObject != null && editPresentationObject.presentationPath != null)
            {
                // Stored in the same 1 to 10 text form as the up-down handler uses, and only when
                // the user moved the slider.
                if (imageQualityTrackBar.Focused && !editPresentationObject.presentationImageQuality.Equals(imageQualityTrackBar.Value.ToString().Trim()))
                {
                    editPresentationObject.presentationImageQuality = (imageQualityTrackBar.Value).ToString().Trim();
                    editPresentationObject.edited = true;
                    editPresentationObject.imageQualityEdited = true;
                    changeSaveStatusObject(true);
                }
            }
        }

        //audioQualitycomboBox_SelectedIndexChanged
        private void audioQualitycomboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only a focused choice with a loaded presentation and a subscriber is recorded. Both
            // the comparison and the stored value use the combo box's selected item text.
            if (audioQualitycomboBox.Focused && changeSaveStatusObject != null && editPresentationObject.presentationPath != null)
            {
                if (!editPresentationObject.presentationAudioQuality.Equals(audioQualitycomboBox.SelectedItem.ToString()))
                {
                    editPresentationObject.presentationAudioQuality = audioQualitycomboBox.SelectedItem.ToString();
                    editPresentationObject.edited = true;
                    editPresentationObject.audioQualityEdited = true;
                    changeSaveStatusObject(true);
                }
            }
        }

        //speakerNotesCheckBox_CheckedChanged
        private void speakerNotesCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // The host is notified on every focused click, even when the stored value already
            // matched. The edited flag is set only on a real change.
            if (speakerNotesCheckBox.Focused && changeSaveStatusObject != null && editPresentationObject.presentationPath != null)
            {
                if (!editPresentationObject.showSpeakerNotes.Equals(speakerNotesCheckBox.Checked))
                {
                    editPresentationObject.showSpeakerNotes = speakerNotesCheckBox.Checked;
                    editPresentationObject.edited = true;
                }
                changeSaveStatusObject(true);
            }
        }

        //useNarrationsRadioButton_CheckedChanged
        private void useNarrationsRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Choosing narrations enables audio quality. If nothing is selected, index 1 is
                // chosen, which is "Low" in the designer item list.
                if (useNarrationsRadioButton.Checked)
                {
                    audioQualitycomboBox.Enabled = true;
                    if (audioQualitycomboBox.Text.Trim().Length < 1)
                    {
                        audioQualitycomboBox.SelectedIndex = 1;
                    }
                }

                // Programmatic checking from SetPresentationInformation or SetDefaultSettings only
                // changes the enabled state. Only a focused click changes the stored settings.
                if (useNarrationsRadioButton.Focused)
                {
                    if (changeSaveStatusObject != null && editPresentationObject.presentationPath != null)
                    {
                        if (!editPresentationObject.useNarrations.Equals(useNarrationsRadioButton.Checked))
                        {
                            editPresentationObject.useNarrations = useNarrationsRadioButton.Checked;
                            if (!editPresentationObject.useNarrations)
                            {
                                // "exclude" is the audio-quality marker for no narrations.
                                // SetPresentationInformation and SetDefaultSettings read it back
                                // to disable the audio combo box.
                                editPresentationObject.presentationAudioQuality = "exclude";
                            }
                            else
                            {
                                // Turning narrations back on stores the selected audio item's text
                                // in place of "exclude".
                                editPresentationObject.presentationAudioQuality = audioQualitycomboBox.SelectedItem.ToString();
                            }
                            editPresentationObject.edited = true;
                            editPresentationObject.narrationsEdited = true;
                            changeSaveStatusObject(true);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Exceptions here are discarded without logging.
                ex = null;
            }
        }

        //donotUseNarrationsradioButton_CheckedChanged
        private void donotUseNarrationsradioButton_CheckedChanged(object sender, EventArgs e)
        {
            try
            {

                // Choosing not to use narrations disables audio quality even when the change is
                // programmatic.
                if (donotUseNarrationsradioButton.Checked)
                {
                    audioQualitycomboBox.Enabled = false;
                }

                if (donotUseNarrationsradioButton.Focused)
                {
                    if (changeSaveStatusObject != null && editPresentationObject.presentationPath != null)
                    {
                        // The comparison reads the other radio button. After this one is checked,
                        // Use is unchecked, so useNarrations becomes false and audio quality
                        // becomes "exclude".
                        if (!editPresentationObject.useNarrations.Equals(useNarrationsRadioButton.Checked))
                        {
                            editPresentationObject.useNarrations = useNarrationsRadioButton.Checked;
                            if (!editPresentationObject.useNarrations)
                            {
                                editPresentationObject.presentationAudioQuality = "exclude";
                            }
                            editPresentationObject.edited = true;
                            editPresentationObject.narrationsEdited = true;
                            changeSaveStatusObject(true);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                ex = null;
            }
        }

        //optionsTemplateLayoutComboBox
        private void optionsTemplateLayoutComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A null stored style means nothing is loaded yet, so the event is ignored. The stored
            // string is compared with the selected item object, and a change is recorded only when
            // the user picked it.
            if (editPresentationObject.presentationTemplateStyle == null) return;

            if (!editPresentationObject.presentationTemplateStyle.Equals(optionsTemplateLayoutComboBox.SelectedItem))
            {
                if (optionsTemplateLayoutComboBox.Focused)
                {
                    editPresentationObject.presentationTemplateStyle = optionsTemplateLayoutComboBox.SelectedItem.ToString();
                    editPresentationObject.edited = true;
                    changeSaveStatusObject(true);
                }
            }
        }

        //optionsTemplateColorsComboBox
        private void optionsTemplateColorsComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same rule as the layout box: ignore while null, and record only a focused selection
            // that differs from the stored colour.
            if (editPresentationObject.presentationTemplateColor == null) return;

            if (!editPresentationObject.presentationTemplateColor.Equals(optionsTemplateColorsComboBox.SelectedItem))
            {
                if (optionsTemplateColorsComboBox.Focused)
                {
                    editPresentationObject.presentationTemplateColor = optionsTemplateColorsComboBox.SelectedItem.ToString();
                    editPresentationObject.edited = true;
                    changeSaveStatusObject(true);
                }
            }
        }

        //presenterProfileToolStripButton
        private void presenterProfileToolStripButton_Click(object sender, EventArgs e)
        {
            // Each of the three tab buttons hides and undocks the other two panels, docks its own
            // panel to Fill and highlights itself in light grey. The details panel is the one
            // visible at start.
            presentationDetailsGroupBox.Visible = false;
            presentationDetailsGroupBox.Dock = DockStyle.None;
            this.presentationDetailsToolStripButton.BackColor = Color.Transparent;
            presentationSettingsGroupBox.Visible = false;
            presentationSettingsGroupBox.Dock = DockStyle.None;
            presentationSettingsToolStripButton.BackColor = Color.Transparent;

            presenterProfileGroupBox.Dock = DockStyle.Fill;
            presenterProfileGroupBox.Visible = true;
            presenterProfileToolStripButton.BackColor = Color.LightGray;
        }

        //presentationDetailsToolStripButton
        private void presentationDetailsToolStripButton_Click(object sender, EventArgs e)
        {
            // Shows the details panel. Undocking the hidden panels keeps them from sharing the
            // fill area with the visible one.
            presentationSettingsGroupBox.Visible = false;
            presentationSettingsGroupBox.Dock = DockStyle.None;
            presentationSettingsToolStripButton.BackColor = Color.Transparent;
            presenterProfileGroupBox.Visible = false;
            presenterProfileGroupBox.Dock = DockStyle.None;
            presenterProfileToolStripButton.BackColor = Color.Transparent;
            presentationDetailsGroupBox.Dock = DockStyle.Fill;
            presentationDetailsGroupBox.Visible = true;
            presentationDetailsToolStripButton.BackColor = Color.LightGray;

        }

        //presentationSettingsToolStripButton
        private void presentationSettingsToolStripButton_Click(object sender, EventArgs e)
        {
            // Shows the export settings panel with the same hide, undock, dock and highlight
            // sequence.
            presentationDetailsGroupBox.Visible = false;
            presentationDetailsGroupBox.Dock = DockStyle.None;
            this.presentationDetailsToolStripButton.BackColor = Color.Transparent;
            presenterProfileGroupBox.Visible = false;
            this.presenterProfileGroupBox.Dock = DockStyle.None;
            this.presenterProfileToolStripButton.BackColor = Color.Transparent;

            presentationSettingsGroupBox.Dock = DockStyle.Fill;
            presentationSettingsGroupBox.Visible = true;
            presentationSettingsToolStripButton.BackColor = Color.LightGray;
        }

        //PresentationSettings
        private void PresentationSettings_Load(object sender, EventArgs e)
        {
            // Sizes the text boxes once on load and again on every resize.
            AlignControls();
        }

        //Resizes the controls as per the new resolution
        private void AlignControls()
        {

            // All five detail boxes take the panel width less a 30-pixel margin. For example, a
            // panel of 286 gives boxes 256 wide.
            presentationTitleTextBox.Width = presentationDetailsGroupBox.Width-30;
            presentationLocationTextBox.Width = this.presentationTitleTextBox.Width;
            presentationKeywordsTextBox.Width = this.presentationTitleTextBox.Width;
            presentationDescriptionTextBox.Width = this.presentationTitleTextBox.Width;
            presentationFileTextBox.Width = this.presentationTitleTextBox.Width;
        }

        //PresentationSettings
        private void PresentationSettings_Resize(object sender, EventArgs e)
        {
            AlignControls();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Every call shown passes true. Several handlers and ResetSettings call the event without
        /// a null check, so the host must subscribe before the user can edit or the profile dialog
        /// can close.
        /// </summary>
        internal delegate void ChangeSaveStatus(bool showHide);
        internal event ChangeSaveStatus changeSaveStatusObject;

        /// <summary>
        /// Write-only. The Common object supplies profiles, default template, default settings and
        /// the log file path.
        /// </summary>
        internal Common SetCommonFieldsObject
        {
            set
            {
                commonFieldsObject = value;
            }
        }

        /// <summary>
        /// Lets the host supply the dialog that ResetSettings inspects.
        /// </summary>
        internal Options SetOptionsWindow
        {
            set
            {
                editProfile = value;
            }
        }

        /// <summary>
        /// Created in SetDefaultValues. SetDefaultSettings writes to it, so it can only run after
        /// that assignment.
        /// </summary>
        AuthorPointException excepObj = null;

        //Sets the default values for the fields
        internal void SetDefaultValues()
        {
            // The order matters: profiles first, then the default template from
            // commonFieldsObject, then the default export settings, and last the Tag checks that
            // override defaults with fixed indexes.
            try
            {
                excepObj = new AuthorPointException();

                FillProfiles();




                excepObj.WriteLog(commonFieldsObject.LogFilePath, "Get default template in Options class---- \r\n");
                // Colour and layout are selected by item value from the default template.
                optionsTemplateColorsComboBox.SelectedItem = commonFieldsObject.DefaultTemplate.color;
                if (optionsTemplateColorsComboBox.SelectedIndex < 0)
                {
                    optionsTemplateColorsComboBox.SelectedIndex = 0;
                }
                optionsTemplateLayoutComboBox.SelectedItem = commonFieldsObject.DefaultTemplate.layout;
                if (optionsTemplateLayoutComboBox.SelectedIndex < 0)
                {
                    optionsTemplateLayoutComboBox.SelectedIndex = 0;
                }
                excepObj.WriteLog(commonFieldsObject.LogFilePath, "Get default settings in Options class---- \r\n");
                SetDefaultSettings();
                // SetPresentationInformation sets Tag to "1" when it loaded a saved value and "0"
                // when it used a fallback. Only a "0" tag resets the box here; a null tag, before
                // any presentation is loaded, keeps the defaults. Colour index 0 is "Blue".
                if (optionsTemplateColorsComboBox.Tag != null && optionsTemplateColorsComboBox.Tag.ToString() != "1")
                {
                    optionsTemplateColorsComboBox.SelectedIndex = 0;
                }

                // A layout fallback becomes index 1, "E-Learning Standard".
                if (optionsTemplateLayoutComboBox.Tag != null && optionsTemplateLayoutComboBox.Tag.ToString() != "1")
                {
                    optionsTemplateLayoutComboBox.SelectedIndex = 1;
                }


                // An audio fallback becomes index 2, "Medium".
                if (audioQualitycomboBox.Tag != null && audioQualitycomboBox.Tag.ToString() != "1")
                {
                    audioQualitycomboBox.SelectedIndex = 2;
                }



            }
            catch (Exception ex)
            {
                // Errors, including those rethrown by SetDefaultSettings, are written to the log
                // file with a fixed marker and not passed on.
                excepObj.Description = ex.ToString();
                excepObj.WriteLog(commonFieldsObject.LogFilePath, "PS.CS-164");
                ex = null;
            }
        }

        //Resets the presentation settings
        internal void ClearSettings()
        {
            try
            {
                // Clears only the five detail text boxes. Profile and export controls keep their
                // values, and any exception is swallowed.
                presentationDescriptionTextBox.Text = "";
                presentationFileTextBox.Text = "";
                presentationKeywordsTextBox.Text = "";
                presentationLocationTextBox.Text = "";
                presentationTitleTextBox.Text = "";

            }
            catch
            {
            }
        }

        //Resets the presentation settings if the profile has been edited
        internal void ResetSettings()
        {
            // Does nothing unless the dialog reports that profiles changed. In that case the
            // editor is emptied, the list is reloaded and a profile is reselected.
            try
            {
                // check if the profile which is being edited has changed
                if (editProfile != null && editProfile.ProfileHasChanged)
                {
                    // The images are disposed so the files opened by Image.FromFile are released
                    // before profiles are reloaded.
                    profilesComboBox.Items.Clear();
                    presenterTitleTextBox.Text = "";
                    presenterNameTextBox.Text = "";
                    presenterOrganisationTextBox.Text = "";
                    eMailTextBox.Text = "";
                    // Cleared so the reselection below is applied in full, not skipped as a
                    // repeat.
                    currentTextInSelectedTextField = "";
                    if (presenterImage.Image != null)
                    {
                        presenterImage.Image.Dispose();
                        presenterImage.Image = null;
                    }
                    if (presenterLogo.Image != null)
                    {
                        presenterLogo.Image.Dispose();
                        presenterLogo.Image = null;

                    }


                    FillProfiles();




                    // Reselects the dialog's index if it still exists, otherwise the first item.
                    // For example, with three profiles and index 2 selected, deleting one leaves a
                    // count of 2, which is not greater than 2, so index 0 is chosen. An empty list
                    // selects nothing.
                    if (profilesComboBox.Items.Count > editProfile.SelectedIndex)
                        profilesComboBox.SelectedIndex = editProfile.SelectedIndex;
                    else
                        if (profilesComboBox.Items.Count != 0)
                            profilesComboBox.SelectedIndex = 0;


                    editPresentationObject.presenterProfileUsed = profilesComboBox.Text.Trim();
                    // If the combo box text is not a profile, a profile with every field set to ""
                    // is stored, so later reads find empty strings and not nulls.
                    if (profilesList[profilesComboBox.Text] != null)
                        editPresentationObject.presenterProfile = (Common.PresenterProfile)profilesList[profilesComboBox.Text];
                    else
                    {
                        Common.PresenterProfile dummyProfile = new Common.PresenterProfile();
                        dummyProfile.presenterTitle = "";
                        dummyProfile.presenterName = "";
                        dummyProfile.presenterOrganization = "";
                        dummyProfile.presenterLogoWidth = "";
                        dummyProfile.presenterLogo = "";
                        dummyProfile.presenterLogoHeight = "";
                        dummyProfile.presenterImage = "";
                        dummyProfile.presenterImageHeight = "";
                        dummyProfile.presenterImageWidth = "";
                        dummyProfile.presenterEMail = "";
                        dummyProfile.profileName = "";
                        editPresentationObject.presenterProfile = dummyProfile;
                    }

                    // The presentation is always marked edited and the host notified after a
                    // profile change.
                    editPresentationObject.edited = true;
                    changeSaveStatusObject(true);
                }
            }
            catch (Exception)
            {
                // Errors are rethrown to the caller, editProfile_FormClosed.
                throw;
            }
        }

        //Sets the presentation information in the textboxes, comboboxes, pictureboxes
        internal void SetPresentationInformation(ref Common.PresenationsInfo presentationInfoObject)
        {
            // Removes both placeholder items before the real selection is made.
            int iCount;
            for (iCount = 0; iCount < profilesComboBox.Items.Count; iCount++)
            {
                if (this.profilesComboBox.Items[iCount].Equals("Select Profile from the drop down") || profilesComboBox.Items[iCount].Equals("Click [Edit Profile] below to add Profiles"))
                {
                    profilesComboBox.Items.RemoveAt(iCount);
                }
            }

            // From here on all handlers read and write the caller's presentation object.
            editPresentationObject = presentationInfoObject;

            #region Presentation Details
            presentationTitleTextBox.Text = editPresentationObject.presentationTitle;
            presentationLocationTextBox.Text = editPresentationObject.presentationPath;
            presentationFileTextBox.Text = editPresentationObject.presentationPPTFile;
            presentationDescriptionTextBox.Text = editPresentationObject.presentationDescription;
            presentationKeywordsTextBox.Text = editPresentationObject.presentationKeywords;
            // When a file name exists it is shown trimmed.
            if (editPresentationObject.presentationPPTFile != null)
                presentationFileTextBox.Text = editPresentationObject.presentationPPTFile.Trim();

            #endregion

            #region Presenter Details

            // presenterProfileUsed must not be null. The saved name is matched case-insensitively
            // against trimmed item text. If the match is already selected, no SelectedIndexChanged
            // would fire, so the guard text is cleared and the handler is called directly to load
            // the profile fields.
            if (editPresentationObject.presenterProfileUsed.Trim().Length > 0)
            {
                for (iCount = 0; iCount < profilesComboBox.Items.Count; iCount++)
                {
                    if (profilesComboBox.Items[iCount].ToString().Trim().Equals(editPresentationObject.presenterProfileUsed, StringComparison.CurrentCultureIgnoreCase))
                    {
                        if (this.profilesComboBox.SelectedIndex == iCount)
                        {
                            currentTextInSelectedTextField = "";
                            profilesComboBox_SelectedIndexChanged(this, new EventArgs());
                        }
                        else
                            profilesComboBox.SelectedIndex = iCount;
                        break;
                    }
                }
            }
            else
            {
                // No saved profile: when profiles exist, the "Select Profile" placeholder is shown
                // and Edit Profile is disabled until a real one is picked. With an empty list the
                // search loop finds nothing, so the "Click [Edit Profile]" prompt is always added
                // and Edit Profile stays enabled so a profile can be created.
                bool b;
                if (profilesComboBox.Items.Count > 0)
                {
                    b = false;
                    for (iCount = 0; iCount < profilesComboBox.Items.Count; iCount++)
                    {
                        if (profilesComboBox.Items[iCount].ToString().Equals("Select Profile from the drop down"))
                        {
                            profilesComboBox.SelectedIndex = iCount;
                            b = true;
                            break;
                        }
                    }
                    if (!b)
                    {
                        profilesComboBox.Items.Add("Select Profile from the drop down");
                        profilesComboBox.SelectedItem = "Select Profile from the drop down";
                    }
                    editProfileButton.Enabled = false;
                    currentTextInSelectedTextField = "";
                }
                else
                {
                    b = false;
                    for (iCount = 0; iCount < profilesComboBox.Items.Count; iCount++)
                    {
                        if (profilesComboBox.Items[iCount].ToString().Equals("Click [Edit Profile] below to add Profiles"))
                        {
                            profilesComboBox.SelectedIndex = iCount;
                            b = true;
                            break;
                        }
                    }
                    if (!b)
                    {
                        profilesComboBox.Items.Add("Click [Edit Profile] below to add Profiles");
                        profilesComboBox.SelectedItem = "Click [Edit Profile] below to add Profiles";
                    }
                    editProfileButton.Enabled = true;
                    currentTextInSelectedTextField = "";
                }
                // With no profile in use, the default avatar and logo are shown and the presenter
                // text boxes are blanked.
                this.presenterImage.Image = global::WelteVan.Lite.Properties.Resources.avatar;
                this.presenterLogo.Image = global::WelteVan.Lite.Properties.Resources.logo;
                this.presenterOrganisationTextBox.Text = "";
                this.presenterTitleTextBox.Text = "";
                this.presenterNameTextBox.Text = "";
                this.eMailTextBox.Text = "";
            }


            #endregion

            #region Presentations Settings

            // presentationAudioQuality must not be null. An empty value means nothing was saved,
            // so Tag becomes "0" and the first item is shown. "exclude" only disables the combo
            // box and leaves its selection unchanged.
            if (editPresentationObject.presentationAudioQuality != "")
            {
                audioQualitycomboBox.Tag = "1";
                if (editPresentationObject.presentationAudioQuality.Trim().Equals("exclude", StringComparison.CurrentCultureIgnoreCase))
                {
                    audioQualitycomboBox.Enabled = false;
                }
                else
                {
                    audioQualitycomboBox.Enabled = true;                        
                    audioQualitycomboBox.SelectedItem = editPresentationObject.presentationAudioQuality;
                }
            }
            else
            {
                audioQualitycomboBox.Tag = "0";
                audioQualitycomboBox.SelectedIndex = 0;
            }

            if (editPresentationObject.presentationImageQuality != "")
            {
                imageQualityTrackBar.Tag = "1";
                // The saved value is on the 1 to 10 scale. Convert.ToInt32 throws on non-numeric
                // text, and TrackBar throws if the value is outside 1 to 10. With no saved value
                // the default is 9.
                imageQualityTrackBar.Value = Convert.ToInt32(editPresentationObject.presentationImageQuality);
            }
            else
            {
                imageQualityTrackBar.Tag = "0";
                imageQualityTrackBar.Value = 9;
            }

            // The up-down is set separately as ten times the same value, for example "7" gives 70,
            // or 90 when nothing was saved. Neither control is focused, so neither handler reports
            // an edit.
            if (editPresentationObject.presentationImageQuality != "")
            {
                imageNumericUpDown.Tag = "1";
                imageNumericUpDown.Value = Convert.ToInt32(editPresentationObject.presentationImageQuality) * 10;
            }
            else
            {
                imageNumericUpDown.Tag = "0";
                imageNumericUpDown.Value = 90;
            }

            // Set while unfocused, so the handler does not report it as a change.
            speakerNotesCheckBox.Checked = editPresentationObject.showSpeakerNotes;

            #region Narration
            // Checking either radio button updates the audio combo box's enabled state through its
            // handler.
            if (editPresentationObject.useNarrations)
            {
                useNarrationsRadioButton.Checked = true;
            }
            else
            {
                donotUseNarrationsradioButton.Checked = true;
            }
            #endregion
            #endregion

            #region Presentation Add in


            #region optionsTemplateColorsComboBox

            // An empty colour falls back to the last item, "Silver", with Tag "0" so
            // SetDefaultValues can tell it was not saved.
            if (editPresentationObject.presentationTemplateColor != "")
            {
                optionsTemplateColorsComboBox.Tag = "1";
                optionsTemplateColorsComboBox.SelectedItem = editPresentationObject.presentationTemplateColor;
            }
            else
            {
                optionsTemplateColorsComboBox.Tag = "0";
                optionsTemplateColorsComboBox.SelectedIndex = optionsTemplateColorsComboBox.Items.Count - 1;
            }
            #endregion

            #region optionsTemplateLayoutComboBox

            // An empty layout falls back to index 0, "E-Learning Compact", with Tag "0".
            if (editPresentationObject.presentationTemplateStyle != "")
            {
                optionsTemplateLayoutComboBox.Tag = "1";
                optionsTemplateLayoutComboBox.SelectedItem = editPresentationObject.presentationTemplateStyle;
            }
            else
            {
                optionsTemplateLayoutComboBox.Tag = "0";
                optionsTemplateLayoutComboBox.SelectedIndex = 0;
            }
            #endregion
            #endregion

        }

        #endregion

        #region Private Methods

        //Fills the combo box for the profiles
        private void FillProfiles()
        {
            try
            {
                // Rebuilds the list from commonFieldsObject. Hashtable order is unspecified, so
                // Sorted puts the names in alphabetical order.
                profilesComboBox.Items.Clear();
                profilesList = commonFieldsObject.FillProfiles();

                if (profilesList.Count > 0)
                {
                    foreach (DictionaryEntry item in profilesList)
                    {
                        profilesComboBox.Items.Add(item.Key.ToString());
                    }
                    profilesComboBox.Sorted = true;

                    // The default profile is selected when its name is in the list, and the Tag is
                    // set to "1". Otherwise the first name is selected. Either selection raises
                    // SelectedIndexChanged, which loads that profile into the editor. An empty
                    // table leaves nothing selected.
                    Common.PresenterProfile presenterProfileObject = commonFieldsObject.DefaultProfile;

                    if (profilesComboBox.Items.IndexOf(presenterProfileObject.profileName) >= 0)
                    {
                        profilesComboBox.Text = presenterProfileObject.profileName;
                        profilesComboBox.Tag = "1";
                    }
                    else
                    {
                        profilesComboBox.SelectedIndex = 0;
                    }

                }

            }
            catch (Exception ex)
            {
                // Any error while loading profiles is shown in a message box and not rethrown.
                MessageBox.Show(ex.ToString());
            }
        }

        //Sets the default settings for the presentation export
        private void SetDefaultSettings()
        {
            // Requires excepObj, so it is called only from SetDefaultValues.
            excepObj.WriteLog(commonFieldsObject.LogFilePath, "SetDefaultSettings method called ---- \r\n");
            Common.PresentationSettings dummy = commonFieldsObject.GetDefaultSettings(false);

            try
            {
                
                // The default image quality uses the 1 to 10 scale. Setting the track bar also
                // updates the up-down through its handler.
                imageQualityTrackBar.Value = Convert.ToInt32(dummy.imagequality);
               

                // The "exclude" audio marker disables the combo box. Any other value is selected
                // by item text.
                if (dummy.audioquality.Trim().Equals("exclude", StringComparison.CurrentCultureIgnoreCase))
                {
                    audioQualitycomboBox.Enabled = false;
                }
                else
                {
                    audioQualitycomboBox.Enabled = true;
                    audioQualitycomboBox.SelectedItem = dummy.audioquality;
                }
                
                
                // Only the exact trimmed text "yes" turns narrations or speaker notes on, so "Yes"
                // counts as no.
                if (dummy.usenarrations.Trim() == "yes")
                {
                    useNarrationsRadioButton.Checked = true;
                }
                else
                {
                    donotUseNarrationsradioButton.Checked = true;
                }


                if (dummy.showspeakernotes.Trim() == "yes")
                {
                    speakerNotesCheckBox.Checked = true;
                }
                else
                {
                    speakerNotesCheckBox.Checked = false;
                }
            }

            catch (Exception ex)
            {
                // The error is logged, then rethrown to SetDefaultValues, which logs it again and
                // stops there.
                excepObj.WriteLog(commonFieldsObject.LogFilePath, "Cannot set default settings." + "Error Message : " +  ex.ToString() + "  ---- \r\n");
                throw;
            }
        }


        #endregion

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer container's components before the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the designer controls. The initial state is the details panel visible, the other
        /// two hidden, the track bar at 6, the up-down at 60, speaker notes checked and "Use if
        /// found" selected.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PresentationSettings));
            this.optionsPanel = new System.Windows.Forms.Panel();
            this.presenterProfileToolStripButton = new System.Windows.Forms.Button();
            this.presentationDetailsToolStripButton = new System.Windows.Forms.Button();
            this.presentationSettingsToolStripButton = new System.Windows.Forms.Button();
            this.rightImagePictureBox = new System.Windows.Forms.PictureBox();
            this.leftImagePictureBox = new System.Windows.Forms.PictureBox();
            this.presentationDetailsGroupBox = new System.Windows.Forms.Panel();
            this.tabHeadingLabel = new System.Windows.Forms.Label();
            this.presentationFileTextBox = new System.Windows.Forms.TextBox();
            this.presentationKeywordsTextBox = new System.Windows.Forms.TextBox();
            this.presentationDescriptionTextBox = new System.Windows.Forms.TextBox();
            this.presentationKeyWordsLabel = new System.Windows.Forms.Label();
            this.presentationDescriptionLabel = new System.Windows.Forms.Label();
            this.presentationTitleTextBox = new System.Windows.Forms.TextBox();
            this.presentationTitleLabel = new System.Windows.Forms.Label();
            this.presentationLocationLabel = new System.Windows.Forms.Label();
            this.powerPointFilelabel = new System.Windows.Forms.Label();
            this.presentationLocationTextBox = new System.Windows.Forms.TextBox();
            this.presenterProfileGroupBox = new System.Windows.Forms.Panel();
            this.editProfileButton = new System.Windows.Forms.Button();
            this.presenterLogoLabel = new System.Windows.Forms.Label();
            this.presenterLogo = new System.Windows.Forms.PictureBox();
            this.eMailTextBox = new System.Windows.Forms.TextBox();
            this.eMailLabel = new System.Windows.Forms.Label();
            this.presenterOrganisationTextBox = new System.Windows.Forms.TextBox();
            this.presenterOrganisationLabel = new System.Windows.Forms.Label();
            this.presenterNameTextBox = new System.Windows.Forms.TextBox();
            this.presenterNameLabel = new System.Windows.Forms.Label();
            this.presenterTitleTextBox = new System.Windows.Forms.TextBox();
            this.presenterTitleLabel = new System.Windows.Forms.Label();
            this.presenterImage = new System.Windows.Forms.PictureBox();
            this.presenterImageLabel = new System.Windows.Forms.Label();
            this.profileNameLabel = new System.Windows.Forms.Label();
            this.profilesComboBox = new System.Windows.Forms.ComboBox();
            this.presenterInfoLabel = new System.Windows.Forms.Label();
            this.presentationSettingsGroupBox = new System.Windows.Forms.Panel();
            this.optionsTemplateColorsComboBox = new System.Windows.Forms.ComboBox();
            this.templateColorLabel = new System.Windows.Forms.Label();
            this.optionsTemplateLayoutComboBox = new System.Windows.Forms.ComboBox();
            this.templateLayoutLabel = new System.Windows.Forms.Label();
            this.speakerNotesCheckBox = new System.Windows.Forms.CheckBox();
            this.speakerNotesLabel = new System.Windows.Forms.Label();
            this.narrationsGroupBox = new System.Windows.Forms.GroupBox();
            this.donotUseNarrationsradioButton = new System.Windows.Forms.RadioButton();
            this.useNarrationsRadioButton = new System.Windows.Forms.RadioButton();
            this.narrationsRehearseLabel = new System.Windows.Forms.Label();
            this.audioQualitycomboBox = new System.Windows.Forms.ComboBox();
            this.audioQualityLabel = new System.Windows.Forms.Label();
            this.imageNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.imageQualityTrackBar = new System.Windows.Forms.TrackBar();
            this.imageQualityLabel = new System.Windows.Forms.Label();
            this.presentationSettingsLabel = new System.Windows.Forms.Label();
            this.optionsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rightImagePictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.leftImagePictureBox)).BeginInit();
            this.presentationDetailsGroupBox.SuspendLayout();
            this.presenterProfileGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.presenterLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.presenterImage)).BeginInit();
            this.presentationSettingsGroupBox.SuspendLayout();
            this.narrationsGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imageNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageQualityTrackBar)).BeginInit();
            this.SuspendLayout();
            // 
            // optionsPanel
            // 
            this.optionsPanel.AutoSize = true;
            this.optionsPanel.BackColor = System.Drawing.Color.Transparent;
            this.optionsPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.optionsPanel.Controls.Add(this.presenterProfileToolStripButton);
            this.optionsPanel.Controls.Add(this.presentationDetailsToolStripButton);
            this.optionsPanel.Controls.Add(this.presentationSettingsToolStripButton);
            this.optionsPanel.Location = new System.Drawing.Point(28, 387);
            this.optionsPanel.Name = "optionsPanel";
            this.optionsPanel.Size = new System.Drawing.Size(90, 35);
            this.optionsPanel.TabIndex = 17;
            // 
            // presenterProfileToolStripButton
            // 
            this.presenterProfileToolStripButton.BackColor = System.Drawing.Color.Transparent;
            this.presenterProfileToolStripButton.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.presenterProfileToolStripButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.presenterProfileToolStripButton.FlatAppearance.BorderSize = 0;
            this.presenterProfileToolStripButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.presenterProfileToolStripButton.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.presenterProfileToolStripButton.Image = global::WelteVan.Lite.Properties.Resources.profile_ico;
            this.presenterProfileToolStripButton.Location = new System.Drawing.Point(30, 0);
            this.presenterProfileToolStripButton.Name = "presenterProfileToolStripButton";
            this.presenterProfileToolStripButton.Size = new System.Drawing.Size(30, 35);
            this.presenterProfileToolStripButton.TabIndex = 10;
            this.presenterProfileToolStripButton.UseVisualStyleBackColor = false;
            this.presenterProfileToolStripButton.Click += new System.EventHandler(this.presenterProfileToolStripButton_Click);
            // 
            // presentationDetailsToolStripButton
            // 
            this.presentationDetailsToolStripButton.BackColor = System.Drawing.Color.LightGray;
            this.presentationDetailsToolStripButton.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.presentationDetailsToolStripButton.Dock = System.Windows.Forms.DockStyle.Left;
            this.presentationDetailsToolStripButton.FlatAppearance.BorderSize = 0;
            this.presentationDetailsToolStripButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.presentationDetailsToolStripButton.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.presentationDetailsToolStripButton.Image = global::WelteVan.Lite.Properties.Resources.presentation_details;
            this.presentationDetailsToolStripButton.Location = new System.Drawing.Point(0, 0);
            this.presentationDetailsToolStripButton.Name = "presentationDetailsToolStripButton";
            this.presentationDetailsToolStripButton.Size = new System.Drawing.Size(30, 35);
            this.presentationDetailsToolStripButton.TabIndex = 9;
            this.presentationDetailsToolStripButton.UseVisualStyleBackColor = false;
            this.presentationDetailsToolStripButton.Click += new System.EventHandler(this.presentationDetailsToolStripButton_Click);
            // 
            // presentationSettingsToolStripButton
            // 
            this.presentationSettingsToolStripButton.BackColor = System.Drawing.Color.Transparent;
            this.presentationSettingsToolStripButton.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.presentationSettingsToolStripButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.presentationSettingsToolStripButton.FlatAppearance.BorderSize = 0;
            this.presentationSettingsToolStripButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.presentationSettingsToolStripButton.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.presentationSettingsToolStripButton.Image = global::WelteVan.Lite.Properties.Resources.settings;
            this.presentationSettingsToolStripButton.Location = new System.Drawing.Point(60, 0);
            this.presentationSettingsToolStripButton.Name = "presentationSettingsToolStripButton";
            this.presentationSettingsToolStripButton.Size = new System.Drawing.Size(30, 35);
            this.presentationSettingsToolStripButton.TabIndex = 7;
            this.presentationSettingsToolStripButton.UseVisualStyleBackColor = false;
            this.presentationSettingsToolStripButton.Click += new System.EventHandler(this.presentationSettingsToolStripButton_Click);
            // 
            // rightImagePictureBox
            // 
            this.rightImagePictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.rightImagePictureBox.Dock = System.Windows.Forms.DockStyle.Right;
            this.rightImagePictureBox.Image = global::WelteVan.Lite.Properties.Resources.bge_rhs_panel_06;
            this.rightImagePictureBox.Location = new System.Drawing.Point(269, 0);
            this.rightImagePictureBox.Name = "rightImagePictureBox";
            this.rightImagePictureBox.Size = new System.Drawing.Size(17, 445);
            this.rightImagePictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.rightImagePictureBox.TabIndex = 18;
            this.rightImagePictureBox.TabStop = false;
            // 
            // leftImagePictureBox
            // 
            this.leftImagePictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.leftImagePictureBox.Dock = System.Windows.Forms.DockStyle.Left;
            this.leftImagePictureBox.Image = global::WelteVan.Lite.Properties.Resources.bge_rhs_panel_031;
            this.leftImagePictureBox.Location = new System.Drawing.Point(0, 0);
            this.leftImagePictureBox.Name = "leftImagePictureBox";
            this.leftImagePictureBox.Size = new System.Drawing.Size(17, 445);
            this.leftImagePictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.leftImagePictureBox.TabIndex = 17;
            this.leftImagePictureBox.TabStop = false;
            // 
            // presentationDetailsGroupBox
            // 
            this.presentationDetailsGroupBox.BackgroundImage = global::WelteVan.Lite.Properties.Resources.new_bge_rhs_panel_04;
            this.presentationDetailsGroupBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.presentationDetailsGroupBox.Controls.Add(this.tabHeadingLabel);
            this.presentationDetailsGroupBox.Controls.Add(this.presentationFileTextBox);
            this.presentationDetailsGroupBox.Controls.Add(this.presentationKeywordsTextBox);
            this.presentationDetailsGroupBox.Controls.Add(this.presentationDescriptionTextBox);
            this.presentationDetailsGroupBox.Controls.Add(this.presentationKeyWordsLabel);
            this.presentationDetailsGroupBox.Controls.Add(this.presentationDescriptionLabel);
            this.presentationDetailsGroupBox.Controls.Add(this.presentationTitleTextBox);
            this.presentationDetailsGroupBox.Controls.Add(this.presentationTitleLabel);
            this.presentationDetailsGroupBox.Controls.Add(this.presentationLocationLabel);
            this.presentationDetailsGroupBox.Controls.Add(this.powerPointFilelabel);
            this.presentationDetailsGroupBox.Controls.Add(this.presentationLocationTextBox);
            this.presentationDetailsGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.presentationDetailsGroupBox.Location = new System.Drawing.Point(0, 0);
            this.presentationDetailsGroupBox.Name = "presentationDetailsGroupBox";
            this.presentationDetailsGroupBox.Size = new System.Drawing.Size(286, 445);
            this.presentationDetailsGroupBox.TabIndex = 22;
            // 
            // tabHeadingLabel
            // 
            this.tabHeadingLabel.AutoSize = true;
            this.tabHeadingLabel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabHeadingLabel.Location = new System.Drawing.Point(28, 28);
            this.tabHeadingLabel.Name = "tabHeadingLabel";
            this.tabHeadingLabel.Size = new System.Drawing.Size(140, 16);
            this.tabHeadingLabel.TabIndex = 30;
            this.tabHeadingLabel.Text = "Presentation Details";
            // 
            // presentationFileTextBox
            // 
            this.presentationFileTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.presentationFileTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.presentationFileTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.presentationFileTextBox.Location = new System.Drawing.Point(29, 129);
            this.presentationFileTextBox.Name = "presentationFileTextBox";
            this.presentationFileTextBox.ReadOnly = true;
            this.presentationFileTextBox.Size = new System.Drawing.Size(215, 14);
            this.presentationFileTextBox.TabIndex = 24;
            this.presentationFileTextBox.TabStop = false;
            // 
            // presentationKeywordsTextBox
            // 
            this.presentationKeywordsTextBox.BackColor = System.Drawing.Color.WhiteSmoke;
            this.presentationKeywordsTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.presentationKeywordsTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.presentationKeywordsTextBox.Location = new System.Drawing.Point(29, 320);
            this.presentationKeywordsTextBox.Multiline = true;
            this.presentationKeywordsTextBox.Name = "presentationKeywordsTextBox";
            this.presentationKeywordsTextBox.Size = new System.Drawing.Size(215, 62);
            this.presentationKeywordsTextBox.TabIndex = 27;
            this.presentationKeywordsTextBox.TextChanged += new System.EventHandler(this.presentationKeywordsTextBox_TextChanged);
            // 
            // presentationDescriptionTextBox
            // 
            this.presentationDescriptionTextBox.BackColor = System.Drawing.Color.WhiteSmoke;
            this.presentationDescriptionTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.presentationDescriptionTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.presentationDescriptionTextBox.Location = new System.Drawing.Point(29, 221);
            this.presentationDescriptionTextBox.Multiline = true;
            this.presentationDescriptionTextBox.Name = "presentationDescriptionTextBox";
            this.presentationDescriptionTextBox.Size = new System.Drawing.Size(215, 72);
            this.presentationDescriptionTextBox.TabIndex = 26;
            this.presentationDescriptionTextBox.TextChanged += new System.EventHandler(this.presentationDescriptionTextBox_TextChanged);
            // 
            // presentationKeyWordsLabel
            // 
            this.presentationKeyWordsLabel.AutoSize = true;
            this.presentationKeyWordsLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.presentationKeyWordsLabel.Location = new System.Drawing.Point(26, 304);
            this.presentationKeyWordsLabel.Name = "presentationKeyWordsLabel";
            this.presentationKeyWordsLabel.Size = new System.Drawing.Size(62, 13);
            this.presentationKeyWordsLabel.TabIndex = 25;
            this.presentationKeyWordsLabel.Text = "Keywords";
            // 
            // presentationDescriptionLabel
            // 
            this.presentationDescriptionLabel.AutoSize = true;
            this.presentationDescriptionLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.presentationDescriptionLabel.Location = new System.Drawing.Point(26, 205);
            this.presentationDescriptionLabel.Name = "presentationDescriptionLabel";
            this.presentationDescriptionLabel.Size = new System.Drawing.Size(71, 13);
            this.presentationDescriptionLabel.TabIndex = 24;
            this.presentationDescriptionLabel.Text = "Description";
            // 
            // presentationTitleTextBox
            // 
            this.presentationTitleTextBox.BackColor = System.Drawing.Color.WhiteSmoke;
            this.presentationTitleTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.presentationTitleTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.presentationTitleTextBox.Location = new System.Drawing.Point(29, 83);
            this.presentationTitleTextBox.Name = "presentationTitleTextBox";
            this.presentationTitleTextBox.Size = new System.Drawing.Size(215, 14);
            this.presentationTitleTextBox.TabIndex = 23;
            this.presentationTitleTextBox.TextChanged += new System.EventHandler(this.presentationTitleTextBox_TextChanged);
            // 
            // presentationTitleLabel
            // 
            this.presentationTitleLabel.AutoSize = true;
            this.presentationTitleLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.presentationTitleLabel.Location = new System.Drawing.Point(25, 68);
            this.presentationTitleLabel.Name = "presentationTitleLabel";
            this.presentationTitleLabel.Size = new System.Drawing.Size(32, 13);
            this.presentationTitleLabel.TabIndex = 22;
            this.presentationTitleLabel.Text = "Title";
            // 
            // presentationLocationLabel
            // 
            this.presentationLocationLabel.AutoSize = true;
            this.presentationLocationLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.presentationLocationLabel.Location = new System.Drawing.Point(26, 159);
            this.presentationLocationLabel.Name = "presentationLocationLabel";
            this.presentationLocationLabel.Size = new System.Drawing.Size(55, 13);
            this.presentationLocationLabel.TabIndex = 21;
            this.presentationLocationLabel.Text = "Location";
            // 
            // powerPointFilelabel
            // 
            this.powerPointFilelabel.AutoSize = true;
            this.powerPointFilelabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.powerPointFilelabel.Location = new System.Drawing.Point(26, 113);
            this.powerPointFilelabel.Name = "powerPointFilelabel";
            this.powerPointFilelabel.Size = new System.Drawing.Size(93, 13);
            this.powerPointFilelabel.TabIndex = 20;
            this.powerPointFilelabel.Text = "PowerPoint File";
            // 
            // presentationLocationTextBox
            // 
            this.presentationLocationTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.presentationLocationTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.presentationLocationTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.presentationLocationTextBox.HideSelection = false;
            this.presentationLocationTextBox.Location = new System.Drawing.Point(29, 174);
            this.presentationLocationTextBox.Name = "presentationLocationTextBox";
            this.presentationLocationTextBox.ReadOnly = true;
            this.presentationLocationTextBox.Size = new System.Drawing.Size(215, 14);
            this.presentationLocationTextBox.TabIndex = 25;
            this.presentationLocationTextBox.TabStop = false;
            // 
            // presenterProfileGroupBox
            // 
            this.presenterProfileGroupBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("presenterProfileGroupBox.BackgroundImage")));
            this.presenterProfileGroupBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.presenterProfileGroupBox.Controls.Add(this.editProfileButton);
            this.presenterProfileGroupBox.Controls.Add(this.presenterLogoLabel);
            this.presenterProfileGroupBox.Controls.Add(this.presenterLogo);
            this.presenterProfileGroupBox.Controls.Add(this.eMailTextBox);
            this.presenterProfileGroupBox.Controls.Add(this.eMailLabel);
            this.presenterProfileGroupBox.Controls.Add(this.presenterOrganisationTextBox);
            this.presenterProfileGroupBox.Controls.Add(this.presenterOrganisationLabel);
            this.presenterProfileGroupBox.Controls.Add(this.presenterNameTextBox);
            this.presenterProfileGroupBox.Controls.Add(this.presenterNameLabel);
            this.presenterProfileGroupBox.Controls.Add(this.presenterTitleLabel);
            this.presenterProfileGroupBox.Controls.Add(this.presenterImage);
            this.presenterProfileGroupBox.Controls.Add(this.presenterImageLabel);
            this.presenterProfileGroupBox.Controls.Add(this.profileNameLabel);
            this.presenterProfileGroupBox.Controls.Add(this.profilesComboBox);
            this.presenterProfileGroupBox.Controls.Add(this.presenterInfoLabel);
            this.presenterProfileGroupBox.Controls.Add(this.presenterTitleTextBox);
            this.presenterProfileGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.presenterProfileGroupBox.Location = new System.Drawing.Point(0, 0);
            this.presenterProfileGroupBox.Name = "presenterProfileGroupBox";
            this.presenterProfileGroupBox.Size = new System.Drawing.Size(286, 445);
            this.presenterProfileGroupBox.TabIndex = 24;
            this.presenterProfileGroupBox.Visible = false;
            // 
            // editProfileButton
            // 
            this.editProfileButton.AutoSize = true;
            this.editProfileButton.BackColor = System.Drawing.Color.Transparent;
            this.editProfileButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.editProfileButton.FlatAppearance.BorderSize = 0;
            this.editProfileButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.editProfileButton.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.editProfileButton.Location = new System.Drawing.Point(203, 365);
            this.editProfileButton.Name = "editProfileButton";
            this.editProfileButton.Size = new System.Drawing.Size(69, 21);
            this.editProfileButton.TabIndex = 66;
            this.editProfileButton.Text = "[Edit Profile]";
            this.editProfileButton.UseVisualStyleBackColor = false;
            this.editProfileButton.Click += new System.EventHandler(this.editProfileButton_Click);
            // 
            // presenterLogoLabel
            // 
            this.presenterLogoLabel.AutoSize = true;
            this.presenterLogoLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.presenterLogoLabel.Location = new System.Drawing.Point(26, 290);
            this.presenterLogoLabel.Name = "presenterLogoLabel";
            this.presenterLogoLabel.Size = new System.Drawing.Size(102, 13);
            this.presenterLogoLabel.TabIndex = 65;
            this.presenterLogoLabel.Text = "Presenter's Logo";
            // 
            // presenterLogo
            // 
            this.presenterLogo.ErrorImage = global::WelteVan.Lite.Properties.Resources.logo;
            this.presenterLogo.Image = global::WelteVan.Lite.Properties.Resources.logo;
            this.presenterLogo.Location = new System.Drawing.Point(22, 308);
            this.presenterLogo.Name = "presenterLogo";
            this.presenterLogo.Size = new System.Drawing.Size(240, 55);
            this.presenterLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.presenterLogo.TabIndex = 64;
            this.presenterLogo.TabStop = false;
            this.presenterLogo.Tag = "\"\"";
            // 
            // eMailTextBox
            // 
            this.eMailTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.eMailTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.eMailTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.eMailTextBox.Location = new System.Drawing.Point(127, 274);
            this.eMailTextBox.Name = "eMailTextBox";
            this.eMailTextBox.ReadOnly = true;
            this.eMailTextBox.Size = new System.Drawing.Size(146, 14);
            this.eMailTextBox.TabIndex = 63;
            // 
            // eMailLabel
            // 
            this.eMailLabel.AutoSize = true;
            this.eMailLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.eMailLabel.Location = new System.Drawing.Point(124, 258);
            this.eMailLabel.Name = "eMailLabel";
            this.eMailLabel.Size = new System.Drawing.Size(42, 13);
            this.eMailLabel.TabIndex = 62;
            this.eMailLabel.Text = "E-mail";
            // 
            // presenterOrganisationTextBox
            // 
            this.presenterOrganisationTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.presenterOrganisationTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.presenterOrganisationTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.presenterOrganisationTextBox.Location = new System.Drawing.Point(126, 241);
            this.presenterOrganisationTextBox.Name = "presenterOrganisationTextBox";
            this.presenterOrganisationTextBox.ReadOnly = true;
            this.presenterOrganisationTextBox.Size = new System.Drawing.Size(144, 14);
            this.presenterOrganisationTextBox.TabIndex = 61;
            // 
            // presenterOrganisationLabel
            // 
            this.presenterOrganisationLabel.AutoSize = true;
            this.presenterOrganisationLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.presenterOrganisationLabel.Location = new System.Drawing.Point(124, 225);
            this.presenterOrganisationLabel.Name = "presenterOrganisationLabel";
            this.presenterOrganisationLabel.Size = new System.Drawing.Size(79, 13);
            this.presenterOrganisationLabel.TabIndex = 60;
            this.presenterOrganisationLabel.Text = "Organisation";
            // 
            // presenterNameTextBox
            // 
            this.presenterNameTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.presenterNameTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.presenterNameTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.presenterNameTextBox.Location = new System.Drawing.Point(126, 207);
            this.presenterNameTextBox.Name = "presenterNameTextBox";
            this.presenterNameTextBox.ReadOnly = true;
            this.presenterNameTextBox.Size = new System.Drawing.Size(144, 14);
            this.presenterNameTextBox.TabIndex = 59;
            // 
            // presenterNameLabel
            // 
            this.presenterNameLabel.AutoSize = true;
            this.presenterNameLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.presenterNameLabel.Location = new System.Drawing.Point(124, 191);
            this.presenterNameLabel.Name = "presenterNameLabel";
            this.presenterNameLabel.Size = new System.Drawing.Size(39, 13);
            this.presenterNameLabel.TabIndex = 58;
            this.presenterNameLabel.Text = "Name";
            // 
            // presenterTitleTextBox
            // 
            this.presenterTitleTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.presenterTitleTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.presenterTitleTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.presenterTitleTextBox.Location = new System.Drawing.Point(126, 171);
            this.presenterTitleTextBox.Name = "presenterTitleTextBox";
            this.presenterTitleTextBox.ReadOnly = true;
            this.presenterTitleTextBox.Size = new System.Drawing.Size(144, 14);
            this.presenterTitleTextBox.TabIndex = 57;
            // 
            // presenterTitleLabel
            // 
            this.presenterTitleLabel.AutoSize = true;
            this.presenterTitleLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.presenterTitleLabel.Location = new System.Drawing.Point(123, 155);
            this.presenterTitleLabel.Name = "presenterTitleLabel";
            this.presenterTitleLabel.Size = new System.Drawing.Size(32, 13);
            this.presenterTitleLabel.TabIndex = 56;
            this.presenterTitleLabel.Text = "Title";
            // 
            // presenterImage
            // 
            this.presenterImage.ErrorImage = global::WelteVan.Lite.Properties.Resources.avatar;
            this.presenterImage.Image = global::WelteVan.Lite.Properties.Resources.avatar;
            this.presenterImage.Location = new System.Drawing.Point(30, 143);
            this.presenterImage.Name = "presenterImage";
            this.presenterImage.Size = new System.Drawing.Size(90, 120);
            this.presenterImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.presenterImage.TabIndex = 55;
            this.presenterImage.TabStop = false;
            this.presenterImage.Tag = "\"\"";
            // 
            // presenterImageLabel
            // 
            this.presenterImageLabel.AutoSize = true;
            this.presenterImageLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.presenterImageLabel.Location = new System.Drawing.Point(27, 124);
            this.presenterImageLabel.Name = "presenterImageLabel";
            this.presenterImageLabel.Size = new System.Drawing.Size(112, 13);
            this.presenterImageLabel.TabIndex = 54;
            this.presenterImageLabel.Text = "Presenter's Image";
            // 
            // profileNameLabel
            // 
            this.profileNameLabel.AutoSize = true;
            this.profileNameLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.profileNameLabel.Location = new System.Drawing.Point(27, 69);
            this.profileNameLabel.Name = "profileNameLabel";
            this.profileNameLabel.Size = new System.Drawing.Size(78, 13);
            this.profileNameLabel.TabIndex = 34;
            this.profileNameLabel.Text = "Profile Name";
            // 
            // profilesComboBox
            // 
            this.profilesComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.profilesComboBox.FormattingEnabled = true;
            this.profilesComboBox.Location = new System.Drawing.Point(30, 85);
            this.profilesComboBox.Name = "profilesComboBox";
            this.profilesComboBox.Size = new System.Drawing.Size(217, 21);
            this.profilesComboBox.TabIndex = 33;
            this.profilesComboBox.SelectedIndexChanged += new System.EventHandler(this.profilesComboBox_SelectedIndexChanged);
            // 
            // presenterInfoLabel
            // 
            this.presenterInfoLabel.AutoSize = true;
            this.presenterInfoLabel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.presenterInfoLabel.Location = new System.Drawing.Point(28, 28);
            this.presenterInfoLabel.Name = "presenterInfoLabel";
            this.presenterInfoLabel.Size = new System.Drawing.Size(153, 16);
            this.presenterInfoLabel.TabIndex = 32;
            this.presenterInfoLabel.Text = "Presenter Information";
            // 
            // presentationSettingsGroupBox
            // 
            this.presentationSettingsGroupBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("presentationSettingsGroupBox.BackgroundImage")));
            this.presentationSettingsGroupBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.presentationSettingsGroupBox.Controls.Add(this.optionsTemplateColorsComboBox);
            this.presentationSettingsGroupBox.Controls.Add(this.templateColorLabel);
            this.presentationSettingsGroupBox.Controls.Add(this.optionsTemplateLayoutComboBox);
            this.presentationSettingsGroupBox.Controls.Add(this.templateLayoutLabel);
            this.presentationSettingsGroupBox.Controls.Add(this.speakerNotesCheckBox);
            this.presentationSettingsGroupBox.Controls.Add(this.speakerNotesLabel);
            this.presentationSettingsGroupBox.Controls.Add(this.narrationsGroupBox);
            this.presentationSettingsGroupBox.Controls.Add(this.narrationsRehearseLabel);
            this.presentationSettingsGroupBox.Controls.Add(this.audioQualitycomboBox);
            this.presentationSettingsGroupBox.Controls.Add(this.audioQualityLabel);
            this.presentationSettingsGroupBox.Controls.Add(this.imageNumericUpDown);
            this.presentationSettingsGroupBox.Controls.Add(this.imageQualityTrackBar);
            this.presentationSettingsGroupBox.Controls.Add(this.imageQualityLabel);
            this.presentationSettingsGroupBox.Controls.Add(this.presentationSettingsLabel);
            this.presentationSettingsGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.presentationSettingsGroupBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.presentationSettingsGroupBox.Location = new System.Drawing.Point(0, 0);
            this.presentationSettingsGroupBox.Name = "presentationSettingsGroupBox";
            this.presentationSettingsGroupBox.Size = new System.Drawing.Size(286, 445);
            this.presentationSettingsGroupBox.TabIndex = 23;
            this.presentationSettingsGroupBox.Visible = false;
            // 
            // optionsTemplateColorsComboBox
            // 
            this.optionsTemplateColorsComboBox.DisplayMember = "0";
            this.optionsTemplateColorsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.optionsTemplateColorsComboBox.FormattingEnabled = true;
            this.optionsTemplateColorsComboBox.Items.AddRange(new object[] {
            "Blue",
            "Brown",
            "Dark Green",
            "Green",
            "Purple",
            "Silver"});
            this.optionsTemplateColorsComboBox.Location = new System.Drawing.Point(33, 359);
            this.optionsTemplateColorsComboBox.Name = "optionsTemplateColorsComboBox";
            this.optionsTemplateColorsComboBox.Size = new System.Drawing.Size(135, 21);
            this.optionsTemplateColorsComboBox.TabIndex = 119;
            this.optionsTemplateColorsComboBox.SelectedIndexChanged += new System.EventHandler(this.optionsTemplateColorsComboBox_SelectedIndexChanged);
            // 
            // templateColorLabel
            // 
            this.templateColorLabel.AutoSize = true;
            this.templateColorLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.templateColorLabel.Location = new System.Drawing.Point(31, 342);
            this.templateColorLabel.Name = "templateColorLabel";
            this.templateColorLabel.Size = new System.Drawing.Size(93, 13);
            this.templateColorLabel.TabIndex = 118;
            this.templateColorLabel.Text = "Template Color";
            // 
            // optionsTemplateLayoutComboBox
            // 
            this.optionsTemplateLayoutComboBox.DisplayMember = "2";
            this.optionsTemplateLayoutComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.optionsTemplateLayoutComboBox.FormattingEnabled = true;
            this.optionsTemplateLayoutComboBox.Items.AddRange(new object[] {
            "E-Learning Compact",
            "E-Learning Standard",
            "Trade Show"});
            this.optionsTemplateLayoutComboBox.Location = new System.Drawing.Point(33, 312);
            this.optionsTemplateLayoutComboBox.Name = "optionsTemplateLayoutComboBox";
            this.optionsTemplateLayoutComboBox.Size = new System.Drawing.Size(135, 21);
            this.optionsTemplateLayoutComboBox.TabIndex = 117;
            this.optionsTemplateLayoutComboBox.SelectedIndexChanged += new System.EventHandler(this.optionsTemplateLayoutComboBox_SelectedIndexChanged);
            // 
            // templateLayoutLabel
            // 
            this.templateLayoutLabel.AutoSize = true;
            this.templateLayoutLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.templateLayoutLabel.Location = new System.Drawing.Point(31, 295);
            this.templateLayoutLabel.Name = "templateLayoutLabel";
            this.templateLayoutLabel.Size = new System.Drawing.Size(103, 13);
            this.templateLayoutLabel.TabIndex = 116;
            this.templateLayoutLabel.Text = "Template Layout";
            // 
            // speakerNotesCheckBox
            // 
            this.speakerNotesCheckBox.AutoSize = true;
            this.speakerNotesCheckBox.Checked = true;
            this.speakerNotesCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.speakerNotesCheckBox.Location = new System.Drawing.Point(35, 264);
            this.speakerNotesCheckBox.Name = "speakerNotesCheckBox";
            this.speakerNotesCheckBox.Size = new System.Drawing.Size(169, 17);
            this.speakerNotesCheckBox.TabIndex = 115;
            this.speakerNotesCheckBox.Text = "Show speaker notes in output";
            this.speakerNotesCheckBox.UseVisualStyleBackColor = true;
            this.speakerNotesCheckBox.CheckedChanged += new System.EventHandler(this.speakerNotesCheckBox_CheckedChanged);
            // 
            // speakerNotesLabel
            // 
            this.speakerNotesLabel.AutoSize = true;
            this.speakerNotesLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.speakerNotesLabel.Location = new System.Drawing.Point(31, 245);
            this.speakerNotesLabel.Name = "speakerNotesLabel";
            this.speakerNotesLabel.Size = new System.Drawing.Size(89, 13);
            this.speakerNotesLabel.TabIndex = 114;
            this.speakerNotesLabel.Text = "Speaker Notes";
            // 
            // narrationsGroupBox
            // 
            this.narrationsGroupBox.Controls.Add(this.donotUseNarrationsradioButton);
            this.narrationsGroupBox.Controls.Add(this.useNarrationsRadioButton);
            this.narrationsGroupBox.Location = new System.Drawing.Point(32, 196);
            this.narrationsGroupBox.Name = "narrationsGroupBox";
            this.narrationsGroupBox.Size = new System.Drawing.Size(203, 37);
            this.narrationsGroupBox.TabIndex = 113;
            this.narrationsGroupBox.TabStop = false;
            // 
            // donotUseNarrationsradioButton
            // 
            this.donotUseNarrationsradioButton.AutoSize = true;
            this.donotUseNarrationsradioButton.Location = new System.Drawing.Point(108, 14);
            this.donotUseNarrationsradioButton.Name = "donotUseNarrationsradioButton";
            this.donotUseNarrationsradioButton.Size = new System.Drawing.Size(77, 17);
            this.donotUseNarrationsradioButton.TabIndex = 1;
            this.donotUseNarrationsradioButton.Text = "Do not use";
            this.donotUseNarrationsradioButton.UseVisualStyleBackColor = true;
            this.donotUseNarrationsradioButton.CheckedChanged += new System.EventHandler(this.donotUseNarrationsradioButton_CheckedChanged);
            // 
            // useNarrationsRadioButton
            // 
            this.useNarrationsRadioButton.AutoSize = true;
            this.useNarrationsRadioButton.Checked = true;
            this.useNarrationsRadioButton.Location = new System.Drawing.Point(16, 14);
            this.useNarrationsRadioButton.Name = "useNarrationsRadioButton";
            this.useNarrationsRadioButton.Size = new System.Drawing.Size(83, 17);
            this.useNarrationsRadioButton.TabIndex = 0;
            this.useNarrationsRadioButton.TabStop = true;
            this.useNarrationsRadioButton.Text = "Use if found";
            this.useNarrationsRadioButton.UseVisualStyleBackColor = true;
            this.useNarrationsRadioButton.CheckedChanged += new System.EventHandler(this.useNarrationsRadioButton_CheckedChanged);
            // 
            // narrationsRehearseLabel
            // 
            this.narrationsRehearseLabel.AutoSize = true;
            this.narrationsRehearseLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.narrationsRehearseLabel.Location = new System.Drawing.Point(31, 183);
            this.narrationsRehearseLabel.Name = "narrationsRehearseLabel";
            this.narrationsRehearseLabel.Size = new System.Drawing.Size(173, 13);
            this.narrationsRehearseLabel.TabIndex = 112;
            this.narrationsRehearseLabel.Text = "Narrations/Rehearse Timings";
            // 
            // audioQualitycomboBox
            // 
            this.audioQualitycomboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.audioQualitycomboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.audioQualitycomboBox.DisplayMember = "2";
            this.audioQualitycomboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.audioQualitycomboBox.FormattingEnabled = true;
            this.audioQualitycomboBox.Items.AddRange(new object[] {
            "Very Low",
            "Low",
            "Medium",
            "High"});
            this.audioQualitycomboBox.Location = new System.Drawing.Point(34, 149);
            this.audioQualitycomboBox.Name = "audioQualitycomboBox";
            this.audioQualitycomboBox.Size = new System.Drawing.Size(132, 21);
            this.audioQualitycomboBox.TabIndex = 111;
            this.audioQualitycomboBox.SelectedIndexChanged += new System.EventHandler(this.audioQualitycomboBox_SelectedIndexChanged);
            // 
            // audioQualityLabel
            // 
            this.audioQualityLabel.AutoSize = true;
            this.audioQualityLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.audioQualityLabel.Location = new System.Drawing.Point(32, 132);
            this.audioQualityLabel.Name = "audioQualityLabel";
            this.audioQualityLabel.Size = new System.Drawing.Size(82, 13);
            this.audioQualityLabel.TabIndex = 35;
            this.audioQualityLabel.Text = "Audio Quality";
            // 
            // imageNumericUpDown
            // 
            this.imageNumericUpDown.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.imageNumericUpDown.Location = new System.Drawing.Point(197, 89);
            this.imageNumericUpDown.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.imageNumericUpDown.Name = "imageNumericUpDown";
            this.imageNumericUpDown.Size = new System.Drawing.Size(38, 21);
            this.imageNumericUpDown.TabIndex = 34;
            this.imageNumericUpDown.Value = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.imageNumericUpDown.ValueChanged += new System.EventHandler(this.imageNumericUpDown_ValueChanged);
            // 
            // imageQualityTrackBar
            // 
            this.imageQualityTrackBar.BackColor = System.Drawing.SystemColors.Window;
            this.imageQualityTrackBar.Location = new System.Drawing.Point(26, 87);
            this.imageQualityTrackBar.Minimum = 1;
            this.imageQualityTrackBar.Name = "imageQualityTrackBar";
            this.imageQualityTrackBar.Size = new System.Drawing.Size(168, 45);
            this.imageQualityTrackBar.TabIndex = 33;
            this.imageQualityTrackBar.Value = 6;
            this.imageQualityTrackBar.ValueChanged += new System.EventHandler(this.imageQualityTrackBar_ValueChanged);
            // 
            // imageQualityLabel
            // 
            this.imageQualityLabel.AutoSize = true;
            this.imageQualityLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.imageQualityLabel.Location = new System.Drawing.Point(31, 70);
            this.imageQualityLabel.Name = "imageQualityLabel";
            this.imageQualityLabel.Size = new System.Drawing.Size(87, 13);
            this.imageQualityLabel.TabIndex = 32;
            this.imageQualityLabel.Text = "Image Quality";
            // 
            // presentationSettingsLabel
            // 
            this.presentationSettingsLabel.AutoSize = true;
            this.presentationSettingsLabel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.presentationSettingsLabel.Location = new System.Drawing.Point(28, 28);
            this.presentationSettingsLabel.Name = "presentationSettingsLabel";
            this.presentationSettingsLabel.Size = new System.Drawing.Size(150, 16);
            this.presentationSettingsLabel.TabIndex = 31;
            this.presentationSettingsLabel.Text = "Presentation Settings";
            // 
            // PresentationSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.optionsPanel);
            this.Controls.Add(this.rightImagePictureBox);
            this.Controls.Add(this.leftImagePictureBox);
            this.Controls.Add(this.presentationSettingsGroupBox);
            this.Controls.Add(this.presentationDetailsGroupBox);
            this.Controls.Add(this.presenterProfileGroupBox);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MinimumSize = new System.Drawing.Size(286, 445);
            this.Name = "PresentationSettings";
            this.Size = new System.Drawing.Size(286, 445);
            this.Load += new System.EventHandler(this.PresentationSettings_Load);
            this.Resize += new System.EventHandler(this.PresentationSettings_Resize);
            this.optionsPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rightImagePictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.leftImagePictureBox)).EndInit();
            this.presentationDetailsGroupBox.ResumeLayout(false);
            this.presentationDetailsGroupBox.PerformLayout();
            this.presenterProfileGroupBox.ResumeLayout(false);
            this.presenterProfileGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.presenterLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.presenterImage)).EndInit();
            this.presentationSettingsGroupBox.ResumeLayout(false);
            this.presentationSettingsGroupBox.PerformLayout();
            this.narrationsGroupBox.ResumeLayout(false);
            this.narrationsGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imageNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageQualityTrackBar)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.PictureBox rightImagePictureBox;
        private System.Windows.Forms.PictureBox leftImagePictureBox;
        private System.Windows.Forms.Panel presentationDetailsGroupBox;
        private System.Windows.Forms.Panel optionsPanel;
        private System.Windows.Forms.Button presenterProfileToolStripButton;
        private System.Windows.Forms.Button presentationDetailsToolStripButton;
        private System.Windows.Forms.Button presentationSettingsToolStripButton;
        private System.Windows.Forms.TextBox presentationLocationTextBox;
        private System.Windows.Forms.TextBox presentationFileTextBox;
        private System.Windows.Forms.TextBox presentationKeywordsTextBox;
        private System.Windows.Forms.TextBox presentationDescriptionTextBox;
        private System.Windows.Forms.Label presentationKeyWordsLabel;
        private System.Windows.Forms.Label presentationDescriptionLabel;
        private System.Windows.Forms.TextBox presentationTitleTextBox;
        private System.Windows.Forms.Label presentationTitleLabel;
        private System.Windows.Forms.Label presentationLocationLabel;
        private System.Windows.Forms.Label powerPointFilelabel;
        private System.Windows.Forms.Panel presentationSettingsGroupBox;
        private System.Windows.Forms.Panel presenterProfileGroupBox;
        private System.Windows.Forms.Label tabHeadingLabel;
        /// <summary>
        /// Runs from 10 to 100 in steps of 10 and is kept in step with imageQualityTrackBar, which
        /// runs from 1 to 10, by the two ValueChanged handlers.
        /// </summary>
        private System.Windows.Forms.NumericUpDown imageNumericUpDown;
        private System.Windows.Forms.TrackBar imageQualityTrackBar;
        private System.Windows.Forms.Label imageQualityLabel;
        private System.Windows.Forms.Label presentationSettingsLabel;
        private System.Windows.Forms.Label audioQualityLabel;
        private System.Windows.Forms.GroupBox narrationsGroupBox;
        private System.Windows.Forms.RadioButton donotUseNarrationsradioButton;
        private System.Windows.Forms.RadioButton useNarrationsRadioButton;
        private System.Windows.Forms.Label narrationsRehearseLabel;
        private System.Windows.Forms.ComboBox audioQualitycomboBox;
        private System.Windows.Forms.CheckBox speakerNotesCheckBox;
        private System.Windows.Forms.Label speakerNotesLabel;
        private System.Windows.Forms.Label presenterInfoLabel;
        private System.Windows.Forms.Label profileNameLabel;
        /// <summary>
        /// DropDownList style, so its text is always one of its items. Those are profile names
        /// plus, at times, one placeholder.
        /// </summary>
        private System.Windows.Forms.ComboBox profilesComboBox;
        private System.Windows.Forms.PictureBox presenterImage;
        private System.Windows.Forms.Label presenterImageLabel;
        private System.Windows.Forms.TextBox presenterNameTextBox;
        private System.Windows.Forms.Label presenterNameLabel;
        private System.Windows.Forms.TextBox presenterTitleTextBox;
        private System.Windows.Forms.Label presenterTitleLabel;
        private System.Windows.Forms.TextBox presenterOrganisationTextBox;
        private System.Windows.Forms.Label presenterOrganisationLabel;
        private System.Windows.Forms.TextBox eMailTextBox;
        private System.Windows.Forms.Label eMailLabel;
        private System.Windows.Forms.Label presenterLogoLabel;
        private System.Windows.Forms.PictureBox presenterLogo;
        private System.Windows.Forms.Label templateLayoutLabel;
        private System.Windows.Forms.ComboBox optionsTemplateColorsComboBox;
        private System.Windows.Forms.Label templateColorLabel;
        private System.Windows.Forms.ComboBox optionsTemplateLayoutComboBox;
        private System.Windows.Forms.Button editProfileButton;

        #endregion

    }
}
