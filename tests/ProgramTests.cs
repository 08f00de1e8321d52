/*
 * Runs the main window as the program builds it on a fresh copy of the fixture projects, then
 * checks its state by reading private controls and invoking private handlers through reflection.
 * Start must run before Tiles, SlideTiles or ViewerText, since these read fields of the window it
 * creates. Each test starts from its own copy, which Dispose deletes along with the window.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using WelteVan.APException;
using WelteVan.Lite;
using Tests.Fixtures;
using Xunit;

// The program's start (J1) and the main window's list and slides (J2), on the fixture projects
// folder tests/Fixtures/Program: "Newer Deck" (3 slides), "Older Deck" (2 slides) and a solution
// entry "Lost Deck" whose folder is missing. The program keeps its projects under
// <Personal>\selriRel Projects. Mono reads Personal from HOME once, when the process starts, so
// setting HOME here does not move it: the runner gives the test process a HOME of its own.
public class ProgramTests : IDisposable
{
    readonly string projects;
    Main main;

    public ProgramTests()
    {
        // xUnit builds a new instance for each test, so every test gets its own copy of the
        // projects folder.
        projects = FixtureProjects.Copy();
    }

    public void Dispose()
    {
        // main stays null when a test fails before calling Start.
        if (main != null) main.Dispose();
        Directory.Delete(projects, true);
    }

    static object Field(object owner, string name)
    {
        // Only private instance fields are found; a wrong name makes GetField return null, so the
        // call throws instead of yielding a value.
        return owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
    }

    static void Call(object owner, string name, params object[] args)
    {
        // Public is included so a method is found whether it is public or not; handlers get their
        // sender and EventArgs through args.
        owner.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(owner, args);
    }

    static Common.PresenationsInfo Info(Control tile)
    {
        // Reads the tile's public property GetPresentationInfo.
        return (Common.PresenationsInfo)tile.GetType().GetProperty("GetPresentationInfo").GetValue(tile, null);
    }

    // Main as Program builds it, listed and shown.
    void Start()
    {
        main = new Main(new Form(), new Common(), new AuthorPointException());
        main.LoadPresentations();
        main.Show();
        // Lets queued window messages run before the test reads the controls.
        Application.DoEvents();
    }

    Control[] Tiles { get { return ((Control)Field(main, "presentationsFlowLayoutPanel")).Controls.Cast<Control>().ToArray(); } }
    Control[] SlideTiles { get { return ((Control)Field(main, "slidesFlowLayoutPanel")).Controls.Cast<Control>().ToArray(); } }
    /// <summary>
    /// selectedSlide is the viewer object, and the named control is one of its own private fields.
    /// </summary>
    string ViewerText(string control) { return ((Control)Field(Field(main, "selectedSlide"), control)).Text; }

    [Fact]
    public void Start_ListsNewestFirstAndShowsTheNewestPresentation()
    {
        Start();

        Assert.Equal(new[] { "Newer Deck", "Older Deck" }, Tiles.Select(tile => Info(tile).presentationTitle));
        // Slide numbers are compared as text, in the order the tiles appear in the panel.
        Assert.Equal(new[] { "1", "2", "3" }, SlideTiles.Select(slide => ((Common.SlideInfo)slide.GetType().GetProperty("GetSlideInfoObject", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(slide, null)).slideNumber.ToString()));
        Assert.Equal("Slide 1 of 3", ViewerText("slideNumberLabel"));
        Assert.Equal("Notes of Overview", ViewerText("slideNotesTextBox"));
        Assert.Equal("Newer Deck", ((Control)Field(Field(main, "presentationSettingsObject"), "presentationTitleTextBox")).Text);
    }

    [Fact]
    public void SelectingATileAndASlide_LoadsThemIntoTheViewer()
    {
        Start();

        // Clicking a tile replaces the slide tiles with that deck's two slides.
        Call(Tiles.Single(tile => Info(tile).presentationTitle == "Older Deck"), "RaiseClickEvent");
        Assert.Equal(2, SlideTiles.Length);
        Call(SlideTiles[1], "RaiseClickEvent");
        Assert.Equal("Slide 2 of 2", ViewerText("slideNumberLabel"));
        Assert.Equal("Notes of Agenda", ViewerText("slideNotesTextBox"));

        Call(Field(main, "selectedSlide"), "previousToolStripButton_Click", null, EventArgs.Empty);
        Assert.Equal("Slide 1 of 2", ViewerText("slideNumberLabel"));
        Call(Field(main, "selectedSlide"), "nextToolStripButton_Click", null, EventArgs.Empty);
        // From slide 1 of 2, the first Next reaches slide 2 and the second must leave it there,
        // which the disabled Next button confirms.
        Call(Field(main, "selectedSlide"), "nextToolStripButton_Click", null, EventArgs.Empty);
        Assert.Equal("Slide 2 of 2", ViewerText("slideNumberLabel"));
        Assert.False(((Control)Field(Field(main, "selectedSlide"), "nextToolStripButton")).Enabled);
    }

    [Fact]
    public void RecentModeListsTheTenNewest_ShowAllListsEvery()
    {
        string entries = "";
        // Twelve entries share the Older Deck folder and differ only in name and date: days 01 to
        // 12.
        for (int i = 1; i <= 12; i++)
            entries += string.Format("<project name=\"Deck {0:00}\" location=\"{1}\" lastaccessdate=\"2024-01-{0:00} 10:00:00\" duration=\"00:00:10\" />", i, Path.Combine(projects, "Older Deck"));
        File.WriteAllText(Path.Combine(projects, "solution.xml"), "<solution>" + entries + "</solution>");

        Start();
        // Range(3, 10) gives days 3 to 12, reversed to 12 down to 3: the ten newest, so days 01
        // and 02 are left out.
        Assert.Equal(Enumerable.Range(3, 10).Reverse().Select(i => "2024-01-" + i.ToString("00") + " 10:00:00"), Tiles.Select(tile => Info(tile).dateOfLastAccessed));

        Call(main, "showAllToolStripMenuItem_Click", null, EventArgs.Empty);
        Assert.Equal(Enumerable.Range(1, 12).Reverse().Select(i => "2024-01-" + i.ToString("00") + " 10:00:00"), Tiles.Select(tile => Info(tile).dateOfLastAccessed));
    }
}
