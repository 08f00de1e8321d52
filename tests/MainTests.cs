using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Tests.Fixtures;
using WelteVan.APException;
using WelteVan.Lite;
using Xunit;

// The main window's jobs on the fixture projects (tests/Fixtures/Program, as ProgramTests copies
// them): edit and save (J3), view (J4), delete (J5), refresh (J6), quick start, customer program and
// help links (J12). "Newer Deck" (3 slides) is listed first and selected, "Older Deck" (2 slides)
// below it. Each project gets the converter's root authorPresentation.xml and index.html, and "Newer
// Deck" its PowerPoint copy (a DeckBuilder deck), so a save can reconvert it. The system opener is a
// fake xdg-open first on PATH that logs its argument.
public class MainTests : IDisposable
{
    readonly string projects = FixtureProjects.Copy();
    readonly string opener = Path.Combine(Path.GetTempPath(), "opener-" + Guid.NewGuid().ToString("N"));
    readonly string path = Environment.GetEnvironmentVariable("PATH");
    Main main;

    string Newer { get { return Path.Combine(projects, "Newer Deck"); } }
    string Older { get { return Path.Combine(projects, "Older Deck"); } }
    string OpenerLog { get { return Path.Combine(opener, "opened.log"); } }

    public MainTests()
    {
        foreach (string project in new[] { Newer, Older })
        {
            string slides = "";
            foreach (XmlNode slide in Xml(Path.Combine(project, "Data", "authorPresentation.xml")).SelectNodes("presentation/slides/slide"))
                slides += "<slide index=\"" + slide.Attributes["id"].Value + "\"><title>" + slide["title"].InnerText + "</title><notes>" + slide["notes"].InnerText + "</notes></slide>";
            File.WriteAllText(Path.Combine(project, "authorPresentation.xml"), "<presentation><properties><audio>off</audio><navigationonclick>true</navigationonclick></properties><slides>" + slides + "</slides></presentation>");
            File.WriteAllText(Path.Combine(project, "index.html"), "<html></html>");
        }
        Directory.CreateDirectory(Path.Combine(Newer, "PowerPoint"));
        DeckBuilder.Write(Path.Combine(Newer, "PowerPoint", "Newer Deck.ppt"), "Newer", 3);

        Directory.CreateDirectory(opener);
        File.WriteAllText(Path.Combine(opener, "xdg-open"), "#!/bin/sh\necho \"$1\" >> '" + OpenerLog + "'\n");
        System.Diagnostics.Process.Start("chmod", "+x \"" + Path.Combine(opener, "xdg-open") + "\"").WaitForExit();
        Environment.SetEnvironmentVariable("PATH", opener + ":" + path);
    }

    public void Dispose()
    {
        if (main != null) main.Dispose();
        Environment.SetEnvironmentVariable("PATH", path);
        Directory.Delete(opener, true);
        Directory.Delete(projects, true);
    }

    static XmlDocument Xml(string file)
    {
        XmlDocument document = new XmlDocument();
        document.Load(file);
        return document;
    }

    static string Text(string file, string xpath)
    {
        return Xml(file).SelectSingleNode(xpath).InnerText.Trim();
    }

    static object Field(object owner, string name)
    {
        return owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
    }

    static void Call(object owner, string name, params object[] args)
    {
        owner.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(owner, args);
    }

    // Main as Program builds it, listed and shown.
    void Start()
    {
        main = new Main(new Form(), new Common(), new AuthorPointException());
        main.LoadPresentations();
        main.Show();
        Application.DoEvents();
    }

    void Menu(string handler) { Call(main, handler, null, EventArgs.Empty); }
    object Settings { get { return Field(main, "presentationSettingsObject"); } }
    object Viewer { get { return Field(main, "selectedSlide"); } }
    T Control<T>(object owner, string name) { return (T)Field(owner, name); }
    Control[] Tiles { get { return Control<Control>(main, "presentationsFlowLayoutPanel").Controls.Cast<Control>().ToArray(); } }
    Common.PresenationsInfo Selected { get { return (Common.PresenationsInfo)Field(main, "selectedPresentation"); } }
    bool SaveEnabled { get { return Control<ToolStripButton>(main, "saveToolStripButton").Enabled; } }

    // The user's edit: the control has the focus while its value changes.
    void Edit<T>(object owner, string name, Action<T> change) where T : Control
    {
        T control = Control<T>(owner, name);
        control.Focus();
        Application.DoEvents();
        change(control);
        Application.DoEvents();
    }

    // Edits a slide's title or notes as the viewer's edit link and the box's focus loss do.
    void EditSlide(string part, string text)
    {
        Call(Viewer, "editSlide" + part + "Button_Click", null, EventArgs.Empty);
        Control<TextBox>(Viewer, "slide" + part + "TextBox").Text = text;
        Call(Viewer, "slide" + part + "TextBox_LostFocus", null, EventArgs.Empty);
    }

    void WaitForSave()
    {
        BackgroundWorker worker = (BackgroundWorker)Field(main, "saveChangesBackgroundWorker");
        DateTime until = DateTime.Now.AddMinutes(2);
        do Application.DoEvents(); while ((worker.IsBusy || (string)Field(main, "presentationBeingSaved") != "") && DateTime.Now < until);
    }

    // Answers the next modal window the code opens (dialog or message box): a timer ticking in its
    // loop hands it over.
    static Timer Answer(Action<Form> answer)
    {
        Timer timer = new Timer { Interval = 50 };
        timer.Tick += delegate
        {
            Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(form => form.Modal && form.Visible);
            if (dialog == null) return;
            timer.Dispose();
            answer(dialog);
        };
        timer.Start();
        return timer;
    }

    static void Press(Control window, string text)
    {
        foreach (Control control in window.Controls)
        {
            if (control is Button && control.Text.Replace("&", "") == text) { ((Button)control).PerformClick(); return; }
            if (control.HasChildren) Press(control, text);
        }
    }

    string[] Opened()
    {
        DateTime until = DateTime.Now.AddSeconds(10);
        while (!File.Exists(OpenerLog) && DateTime.Now < until) System.Threading.Thread.Sleep(50);
        System.Threading.Thread.Sleep(100);
        return File.ReadAllLines(OpenerLog);
    }

    [Fact]
    public void Save_WritesBothXmlFilesAndTheTemplate_AndReconvertsOnAQualityChange()
    {
        Start();
        byte[] oldSlide = File.ReadAllBytes(Path.Combine(Newer, "Slides", "slide1.swf"));

        EditSlide("Title", "Welcome");
        EditSlide("Notes", "Greet the room");
        Edit<TextBox>(Settings, "presentationDescriptionTextBox", box => box.Text = "A new description");
        Call(Settings, "presentationSettingsToolStripButton_Click", null, EventArgs.Empty);
        Edit<ComboBox>(Settings, "optionsTemplateColorsComboBox", box => box.SelectedItem = "Green");
        Edit<TrackBar>(Settings, "imageQualityTrackBar", bar => bar.Value = 5);
        Assert.True(SaveEnabled);

        Menu("saveToolStripButton_Click");
        WaitForSave();

        string data = Path.Combine(Newer, "Data", "authorPresentation.xml"), output = Path.Combine(Newer, "authorPresentation.xml");
        Assert.Equal("Welcome", Text(data, "presentation/slides/slide[@id='1']/title"));
        Assert.Equal("Greet the room", Text(data, "presentation/slides/slide[@id='1']/notes"));
        Assert.Equal("Welcome", Text(output, "presentation/slides/slide[@index='1']/title"));
        Assert.Equal("Greet the room", Text(output, "presentation/slides/slide[@index='1']/notes"));
        Assert.Equal("A new description", Text(data, "presentation/properties/presentationDescription"));
        Assert.Equal("Green", Text(data, "presentation/properties/templatecolor"));
        Assert.Equal("5", Text(data, "presentation/properties/imageQuality"));
        Assert.Equal(File.ReadAllText(Path.Combine(new Common().ProductInstallPath, "Common", "Templates", "Green.xml")), File.ReadAllText(Path.Combine(Newer, "Data", "color.xml")));
        Assert.NotEqual(oldSlide, File.ReadAllBytes(Path.Combine(Newer, "Slides", "slide1.swf")));
        Assert.False(Directory.Exists(Path.Combine(Newer, "Newer Deck")));

        // Saved and reloaded: nothing is left to save, and the viewer shows what was saved.
        Assert.False(SaveEnabled);
        Assert.False(Selected.edited || Selected.imageQualityEdited);
        Assert.Equal("Welcome", Control<TextBox>(Viewer, "slideTitleTextBox").Text);
    }

    // A slide without a title shows a placeholder; the read-only box losing the focus, with no
    // edit, stores nothing.
    [Fact]
    public void SlideTitle_FocusLossWithoutEdit_StoresNothing()
    {
        string data = Path.Combine(Newer, "Data", "authorPresentation.xml");
        File.WriteAllText(data, File.ReadAllText(data).Replace("<![CDATA[Overview]]>", "<![CDATA[]]>"));
        Start();

        Call(Viewer, "slideTitleTextBox_LostFocus", null, EventArgs.Empty);

        Assert.Equal("", ((Common.SlideInfo)Field(Viewer, "slideInfo")).slideTitle);
        Assert.False(Selected.edited);
    }

    // Only image quality, audio quality and narrations reconvert the deck; the audio quality is
    // kept as the item the user picked.
    [Theory]
    [InlineData("description", false, "Medium")]
    [InlineData("audio", true, "High")]
    [InlineData("narrations", true, "exclude")]
    public void Save_ReconvertsOnlyForAudioImageOrNarrationChanges(string edit, bool reconverts, string audioQuality)
    {
        string data = Path.Combine(Newer, "Data", "authorPresentation.xml");
        File.WriteAllText(data, File.ReadAllText(data).Replace("<useNarrations>False", "<useNarrations>True"));
        Start();
        if (edit != "description") Call(Settings, "presentationSettingsToolStripButton_Click", null, EventArgs.Empty);
        DateTime before = File.GetLastWriteTimeUtc(Path.Combine(Newer, "Slides", "slide1.swf"));
        if (edit == "description") Edit<TextBox>(Settings, "presentationDescriptionTextBox", box => box.Text = "Changed");
        if (edit == "audio") Edit<ComboBox>(Settings, "audioQualitycomboBox", box => box.SelectedItem = "High");
        if (edit == "narrations") Edit<RadioButton>(Settings, "donotUseNarrationsradioButton", button => button.Checked = true);

        Menu("saveToolStripMenuItem_Click");
        WaitForSave();

        Assert.Equal(reconverts, File.GetLastWriteTimeUtc(Path.Combine(Newer, "Slides", "slide1.swf")) != before);
        Assert.Equal(audioQuality, Text(data, "presentation/properties/audioQuality"));
    }

    // A save that fails in the background (here the output XML is missing) says so in a box.
    [Fact]
    public void Save_FailingInTheBackground_ShowsTheErrorBox()
    {
        File.Delete(Path.Combine(Newer, "authorPresentation.xml"));
        Start();
        Edit<TextBox>(Settings, "presentationDescriptionTextBox", box => box.Text = "Not saved");
        string shown = null;

        using (Answer(box => { shown = box.Text; Press(box, "OK"); })) { Menu("saveToolStripButton_Click"); WaitForSave(); }

        Assert.Equal("Save Changes failed", shown);
    }

    // With profiles stored, a presentation without one shows the placeholder; selecting the next
    // one removes it and binds the panel to that presentation.
    [Fact]
    public void Selection_FromAPresentationWithoutAProfile_RebindsThePanel()
    {
        Common common = new Common();
        foreach (string name in new[] { "Sales", "Support" })
            common.UpdateProfiles(new Common.PresenterProfile { profileName = name, presenterEMail = "" }, false);
        string data = Path.Combine(Newer, "Data", "authorPresentation.xml");
        File.WriteAllText(data, File.ReadAllText(data).Replace("<profile><![CDATA[]]>", "<profile><![CDATA[Support]]>"));
        Start();
        Call(Tiles[1], "RaiseClickEvent");

        Call(Tiles[0], "RaiseClickEvent");

        Assert.EndsWith("Newer Deck", Control<TextBox>(Settings, "presentationLocationTextBox").Text);
        Assert.Equal("Support", Control<ComboBox>(Settings, "profilesComboBox").Text);
        Assert.True(Control<ToolStripButton>(main, "viewToolStripButton").Enabled);
    }

    [Fact]
    public void View_HandsTheSelectedIndexHtmlToTheOpener()
    {
        Start();
        Call(Tiles[1], "RaiseClickEvent");

        Menu("viewToolStripMenuItem_Click");

        Assert.Equal(new[] { Path.Combine(Older, "index.html") }, Opened());
    }

    [Fact]
    public void Delete_RemovesTheFolderAndItsSolutionEntry_AndSelectsTheOther()
    {
        Start();
        Answer(box => Press(box, "Yes"));

        Menu("deleteToolStripButton_Click");

        Assert.False(Directory.Exists(Newer));
        Assert.DoesNotContain("Newer Deck", File.ReadAllText(Path.Combine(projects, "solution.xml")));
        Assert.Equal("Older Deck", Selected.presentationTitle);
        Assert.Equal("Slide 1 of 2", Control<Label>(Viewer, "slideNumberLabel").Text);
    }

    // A presentation without a data file is selected after another one: Delete removes its
    // folder, not the earlier one's.
    [Fact]
    public void Delete_AfterSelectingAPresentationWithoutItsDataFile_RemovesThatOne()
    {
        File.Delete(Path.Combine(Older, "Data", "authorPresentation.xml"));
        Start();
        Call(Tiles[1], "RaiseClickEvent");
        Answer(box => Press(box, "Yes"));

        Menu("deleteToolStripButton_Click");

        Assert.False(Directory.Exists(Older));
        Assert.True(Directory.Exists(Newer));
        Assert.Contains("Newer Deck", File.ReadAllText(Path.Combine(projects, "solution.xml")));
    }

    // The neighbour: the one above the deleted tile (the next when it was at the top), none when it
    // was the last, and then the menus are off.
    [Fact]
    public void Delete_SelectsTheTileAbove_AndDisablesTheMenusWhenNoneIsLeft()
    {
        Start();
        Call(Tiles[1], "RaiseClickEvent");

        Call(main, "DeleteSelectedPresentation");
        Assert.Equal("Newer Deck", Selected.presentationTitle);
        Assert.True(Control<ToolStripButton>(main, "viewToolStripButton").Enabled);

        Call(main, "DeleteSelectedPresentation");
        Assert.Empty(Tiles);
        Assert.False(Control<ToolStripButton>(main, "viewToolStripButton").Enabled || Control<ToolStripButton>(main, "deleteToolStripButton").Enabled);
    }

    // Refresh re-reads the list, and an edit after it still enables Save.
    [Fact]
    public void Refresh_RereadsTheSolutionFile()
    {
        Start();
        string solution = Path.Combine(projects, "solution.xml");
        File.WriteAllText(solution, File.ReadAllText(solution).Replace("name=\"Older Deck\"", "name=\"Renamed Deck\""));

        Menu("refreshToolStripMenuItem_Click");
        Assert.Equal(new[] { "Newer Deck", "Renamed Deck" }, Tiles.Select(tile => ((Common.PresenationsInfo)tile.GetType().GetProperty("GetPresentationInfo").GetValue(tile, null)).presentationTitle));

        EditSlide("Notes", "After the refresh");
        Assert.True(SaveEnabled);
    }

    // Refresh (F5), Show All and Recent ask nothing when nothing was edited, profiles stored or not;
    // pending edits are offered first, and a Yes saves them before the list is rebuilt.
    [Theory]
    [InlineData("refreshToolStripMenuItem_Click")]
    [InlineData("showAllToolStripMenuItem_Click")]
    [InlineData("recentToolStripMenuItem_Click")]
    public void Reload_AsksNothingWithoutAnEdit_AndSavesPendingEditsFirst(string handler)
    {
        new Common().UpdateProfiles(new Common.PresenterProfile { profileName = "Sales", presenterEMail = "" }, false);
        Start();
        string asked = null;
        using (Answer(box => { asked = box.Text; Press(box, "No"); })) Menu(handler);
        Assert.Null(asked);

        Edit<TextBox>(Settings, "presentationDescriptionTextBox", box => box.Text = "Typed before the reload");
        Answer(box => Press(box, "Yes"));
        Menu(handler);

        Assert.Equal("Typed before the reload", Text(Path.Combine(Newer, "Data", "authorPresentation.xml"), "presentation/properties/presentationDescription"));
    }

    [Fact]
    public void QuickStartOption_CustomerProgram_AndHelpLinks()
    {
        Start();
        string statistics = Path.Combine(projects, "Settings", "liteinfo.xml");

        Menu("quickStartToolStripMenuItem_Click");
        Form quickStart = (Form)Field(main, "quickStartWindow");
        quickStart.Controls.OfType<CheckBox>().Single().Checked = false;
        Assert.False(new Common().ShowQuickStart);
        quickStart.Close();

        Answer(dialog => { dialog.Controls.OfType<RadioButton>().First().Checked = true; Press(dialog, "OK"); });
        Menu("customerExpProgToolStripMenuItem_Click");
        Assert.True(File.Exists(statistics));
        Answer(dialog => { dialog.Controls.OfType<RadioButton>().Last().Checked = true; Press(dialog, "OK"); });
        Menu("customerExpProgToolStripMenuItem_Click");
        Assert.False(File.Exists(statistics));

        Menu("searchToolStripMenuItem_Click");
        Assert.Equal(new[] { "http://www.vendor.example/authorpoint-lite-free/howto-convert-ppt-to-flash.aspx" }, Opened());
    }
}
