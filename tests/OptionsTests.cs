using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using WelteVan.Lite;
using Xunit;

// The Options window (J9) on the settings Common keeps under <Personal>\selriRel Projects\Settings
// (the runner gives the test process a HOME of its own): profiles, default template and settings,
// stored as the import and the settings panel read them back.
public class OptionsTests : IDisposable
{
    readonly string settingsFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "selriRel Projects", "Settings");
    readonly string pictures = Path.Combine(Path.GetTempPath(), "pictures-" + Guid.NewGuid().ToString("N"));
    Options options;

    public OptionsTests()
    {
        if (Directory.Exists(settingsFolder)) Directory.Delete(settingsFolder, true);
        Directory.CreateDirectory(pictures);
        using (var photo = new System.Drawing.Bitmap(120, 160)) photo.Save(Path.Combine(pictures, "photo.jpg"), System.Drawing.Imaging.ImageFormat.Jpeg);
    }

    public void Dispose()
    {
        if (options != null) options.Dispose();
        Directory.Delete(pictures, true);
        if (Directory.Exists(settingsFolder)) Directory.Delete(settingsFolder, true);
    }

    static T Field<T>(object owner, string name)
    {
        return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
    }

    T Get<T>(string name) { return Field<T>(options, name); }

    // Opens Options as the Tools menu does, on the profiles.
    void Open()
    {
        if (options != null) options.Dispose();
        options = new Options(ProfileManagerTabs.PresenterTab);
        options.SetCommonFields = new Common();
        options.Show();
        Application.DoEvents();
    }

    // Answers the next modal window (New Profile or a message box) once it is shown.
    static void WhenDialog(Action<Form> answer)
    {
        Timer timer = new Timer { Interval = 50 };
        timer.Tick += (s, e) =>
        {
            Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.Modal && form.Visible);
            if (dialog == null) return;
            timer.Dispose();
            answer(dialog);
        };
        timer.Start();
    }

    static void Press(Form dialog, string button)
    {
        Controls(dialog).OfType<Button>().First(b => b.Text.Replace("&", "") == button).PerformClick();
    }

    static System.Collections.Generic.IEnumerable<Control> Controls(Control parent)
    {
        foreach (Control child in parent.Controls)
        {
            yield return child;
            foreach (Control grandChild in Controls(child)) yield return grandChild;
        }
    }

    // Types into a profile box as the user does: the box has the focus.
    void Type(string box, string text)
    {
        TextBox textBox = Get<TextBox>(box);
        textBox.Focus();
        textBox.Text = text;
    }

    void NewProfile(string name)
    {
        WhenDialog(dialog => { Controls(dialog).OfType<TextBox>().Single().Text = name; Press(dialog, "OK"); });
        Get<Button>("addNewProfileButton").PerformClick();
    }

    [Fact]
    public void ProfileTemplateAndSettings_AreStoredAsTheImportAndTheSettingsPanelReadThem()
    {
        Open();
        NewProfile("Sales");
        Assert.Equal("Sales", Get<ComboBox>("profilesComboBox").Text);
        Type("presenterTitle", "Sales Manager");
        Type("presenterEMailID", "ann@acme.com");
        Get<PictureBox>("presenterImage").Tag = Path.Combine(pictures, "photo.jpg");
        Get<ComboBox>("optionsTemplateColorsComboBox").SelectedItem = "Purple";
        Get<ComboBox>("optionsTemplateLayoutComboBox").SelectedItem = "Trade Show";
        Get<TrackBar>("imageQualityTrackBar").Value = 6;
        Get<ComboBox>("audioQualitycomboBox").SelectedItem = "High";
        Get<CheckBox>("showSpeakerNotesCheckBox").Checked = false;
        WhenDialog(dialog => Press(dialog, "Yes"));  // no default profile yet: make this one the default
        Get<Button>("saveButton").PerformClick();
        Get<Button>("cancelButton").PerformClick();  // after Apply: the change stays

        Assert.True(options.ProfileHasChanged);
        PresentationSettings panel = new PresentationSettings();  // the main window's settings panel, refreshed as Main does on closing
        panel.SetCommonFieldsObject = new Common();
        panel.changeSaveStatusObject += showHide => { };
        panel.SetOptionsWindow = options;
        panel.ResetSettings();
        Assert.Equal("Sales Manager", Field<TextBox>(panel, "presenterTitleTextBox").Text);
        Common common = new Common();
        Common.PresenterProfile profile = common.GetDefaultProfileInfo();
        Assert.Equal(new[] { "Sales", "Sales Manager", "ann@acme.com", "160", "120" }, new[] { profile.profileName, profile.presenterTitle, profile.presenterEMail, profile.presenterImageHeight, profile.presenterImageWidth });
        Assert.Equal("Trade Show~Purple", common.GetDefaultTemplateInfo().layout + "~" + common.GetDefaultTemplateInfo().color);
        Common.PresentationSettings settings = common.GetDefaultSettings(false);
        Assert.Equal(new[] { "6", "High", "yes", "no" }, new[] { settings.imagequality, settings.audioquality, settings.usenarrations, settings.showspeakernotes });

        Open();  // everything reads back, and nothing is marked for saving
        Assert.Equal("Sales Manager", Get<TextBox>("presenterTitle").Text);
        Assert.Equal("Purple", Get<ComboBox>("optionsTemplateColorsComboBox").Text);
        Assert.Equal(6, Get<TrackBar>("imageQualityTrackBar").Value);
        Assert.False(Get<Button>("saveButton").Enabled);
    }

    // The default profile is not deleted while others exist; the last one only after a Yes.
    [Fact]
    public void Delete_ProtectsTheDefaultProfileAndAsksBeforeTheLast()
    {
        Common common = new Common();
        foreach (string name in new[] { "Sales", "Support" })
            common.UpdateProfiles(new Common.PresenterProfile { profileName = name, presenterEMail = "" }, false);
        common.SetDefaultProfile("Sales");
        Open();
        string asked = null;

        WhenDialog(dialog => { asked = dialog.Text; Press(dialog, "OK"); });
        Get<Button>("deleteProfileButton").PerformClick();  // Sales, the default, is shown first
        Assert.Equal("Default Profile!", asked);
        Get<ComboBox>("profilesComboBox").SelectedItem = "Support";
        Get<Button>("deleteProfileButton").PerformClick();
        Assert.Equal(new[] { "Sales" }, common.FillProfiles().Keys.Cast<string>());

        WhenDialog(dialog => { asked = dialog.Text; Press(dialog, "No"); });
        Get<Button>("deleteProfileButton").PerformClick();
        Assert.Equal("Only one Profile!", asked);
        Assert.Equal("Sales", common.GetDefaultProfileInfo().profileName);
    }

    // Apply refuses an invalid e-mail and, after the new profile was deleted unsaved, a missing
    // name, with the window's tooltip; nothing is stored.
    [Theory]
    [InlineData("Sales", "not-an-email", "The E-Mail address specified is invalid.")]
    [InlineData("", "ann@acme.com", "Specify some name for the Profile!")]
    public void Apply_RefusesAnInvalidEMailOrAMissingName(string name, string email, string tooltip)
    {
        Open();
        NewProfile(name.Length > 0 ? name : "Unsaved");
        Type("presenterTitle", "Presenter");
        Type("presenterEMailID", email);
        if (name.Length == 0) Get<Button>("deleteProfileButton").PerformClick();
        Get<Button>("saveButton").PerformClick();

        Assert.True(Get<Label>("lblToolTip").Visible);
        Assert.Equal(tooltip, Get<Label>("lblToolTip").Text);
        Assert.Empty(new Common().FillProfiles());
    }

    // The settings are stored in the spellings their readers compare: "yes"/"no" (ConvertPowerPoint,
    // Program's update check), the audio combo's text or "exclude" without narrations.
    [Theory]
    [InlineData(true, "High", "yes")]
    [InlineData(false, "exclude", "no")]
    public void Settings_AreStoredInTheSpellingsTheReadersCompare(bool narrations, string audio, string usenarrations)
    {
        Open();
        TreeView tree = Get<TreeView>("optionsTreeView");
        tree.SelectedNode = tree.Nodes[2];  // Settings
        Get<ComboBox>("audioQualitycomboBox").SelectedItem = "High";
        (narrations ? Get<RadioButton>("useNarrationsRadioButton") : Get<RadioButton>("donotUseNarrationsRadioButton")).Checked = true;
        Get<CheckBox>("autoUpdateCheckBox").Checked = true;
        Get<Button>("buttonOK").PerformClick();

        Common.PresentationSettings settings = new Common().GetDefaultSettings(false);
        Assert.Equal(new[] { audio, usenarrations, "yes" }, new[] { settings.audioquality, settings.usenarrations, settings.automaticUpates });
        Open();
        Assert.Equal(narrations, Get<ComboBox>("audioQualitycomboBox").Enabled);
    }
}
