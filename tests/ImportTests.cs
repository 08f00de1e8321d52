/*
 * Each test gets a fresh instance, so the constructor empties the shared projects folder and makes
 * a unique temporary deck folder with a Sub subfolder, and Dispose closes any window and removes
 * both. Tests build decks with DeckBuilder, queue them by handing the Import window a folder
 * search result, press its private Import button through reflection, then read the private list
 * view, the project folders and the XML the import wrote. Assertions follow PerformClick directly,
 * so they rely on the import finishing within the click.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using SELVARIA.PPT2Flash;
using Tests.Fixtures;
using WelteVan.APException;
using WelteVan.Lite;
using Xunit;

// The import (J7): the Import window queues decks and runs ConvertPowerPoint, which drives
// PowerPointToFlash, the converter stand-in and the engine into project folders under
// <Personal>\selriRel Projects; and J8's ConvertPowerPointToImages. Decks are made at run time.
public class ImportTests : IDisposable
{
    /// <summary>
    /// The real folder the import writes into, shared by all tests, hence wiped before and after
    /// each.
    /// </summary>
    readonly string projects = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "selriRel Projects");
    /// <summary>
    /// A unique name keeps each test's decks apart.
    /// </summary>
    readonly string decks = Path.Combine(Path.GetTempPath(), "decks-" + Guid.NewGuid().ToString("N"));
    /// <summary>
    /// Paths passed to DeletePresentationOnOverwrightEvent, one per replaced project.
    /// </summary>
    readonly List<string> overwritten = new List<string>();
    Import import;
    Main main;
    /// <summary>
    /// Stays null until PresentationImportedEvent is raised.
    /// </summary>
    ArrayList imported;

    public ImportTests()
    {
        // Starts each test with no projects or solution file left by an earlier test.
        if (Directory.Exists(projects)) Directory.Delete(projects, true);
        Directory.CreateDirectory(Path.Combine(decks, "Sub"));
    }

    // The Import window on its own, its host's parts stood in.
    void OpenImport()
    {
        import = new Import();
        import.SetCommonFields = new Common();
        import.ConvertProgressBar = new ToolStripProgressBar();
        import.ConvertStatusBar = new ToolStripLabel();
        import.CancelProcessButton = new ToolStripSplitButton();
        import.PresentationImportedEvent += list => imported = list;
        import.DeletePresentationOnOverwrightEvent += path => overwritten.Add(path);
        import.checkChangesMade += () => { };
        import.Show();
    }

    public void Dispose()
    {
        if (import != null) import.Dispose();
        if (main != null) main.Dispose();
        Directory.Delete(decks, true);
        if (Directory.Exists(projects)) Directory.Delete(projects, true);
    }

    static object Field(object owner, string name)
    {
        // A wrong name makes GetField return null and the GetValue call throw.
        return owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
    }

    ListView Rows { get { return (ListView)Field(import, "importPresentationsList"); } }

    /// <summary>
    /// Returns the row's second column, its status; Single throws if no row or several rows have
    /// that file name.
    /// </summary>
    string Status(string file) { return Rows.Items.Cast<ListViewItem>().Single(row => row.Text == file).SubItems[1].Text; }

    // Queues the decks of the folder as the folder search does, then presses Import Now.
    void ImportFolder()
    {
        import.updateStatusObject("fileSearhComplete", new Common().GetPowerPointFiles(decks, new Hashtable()));
        ((Button)Field(import, "importButton")).PerformClick();
    }

    // Two decks imported from the main window's Import window.
    [Fact]
    public void ImportNow_ConvertsDecksIntoProjectsListedInTheMainWindow()
    {
        // One deck at the top and one in Sub, so the search must enter subfolders.
        DeckBuilder.Write(Path.Combine(decks, "Sales.ppt"), "Sales", 2);
        DeckBuilder.Write(Path.Combine(decks, "Sub", "Plan.ppt"), "Plan", 1);
        main = new Main(new Form(), new Common(), new AuthorPointException());
        main.LoadPresentations();
        main.Show();
        // Opens the Import window through the main window's own private method, then takes that
        // window for the helpers.
        main.GetType().GetMethod("OpenImportWindow", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, null);
        import = (Import)Field(main, "importWindow");

        ImportFolder();

        Assert.Equal(new[] { "Complete", "Complete" }, new[] { Status("Sales.ppt"), Status("Plan.ppt") });
        string project = Path.Combine(projects, "Sales");
        // slide2 files show the second slide was converted; the Slide-*.jpg names carry the same
        // sizes the thumbnail test asks for.
        foreach (string file in new[] { "PowerPoint/Sales.ppt", "index.html", "index.swf", "Data/color.xml", "Data/layout.xml", "Slides/Slides.Xml", "Slides/slide2.swf", "Images/slide2.jpg", "Images/Slide-118_88.jpg", "Images/Slide-180_135.jpg" })
            Assert.True(File.Exists(Path.Combine(project, file)), file);
        XmlDocument data = new XmlDocument();
        data.Load(Path.Combine(project, "Data", "authorPresentation.xml"));
        // Titles are DeckBuilder's title plus slide number; fileUrl is read from the first slide
        // only.
        Assert.Equal(new[] { "Sales 1", "Sales 2" }, data.SelectNodes("presentation/slides/slide/title").Cast<XmlNode>().Select(title => title.InnerText));
        Assert.Equal("Slides/slide1.swf", data.SelectSingleNode("presentation/slides/slide/fileUrl").InnerText);
        Assert.Equal("Sales", data.SelectSingleNode("presentation/properties/title").InnerText);
        // Every built slide has a transition.
        Assert.Equal("true", data.SelectSingleNode("presentation/properties/transitions").InnerText);
        XmlDocument solution = new XmlDocument();
        solution.Load(Path.Combine(projects, "solution.xml"));
        // Sorted, since project order is not what is checked.
        Assert.Equal(new[] { "Plan", "Sales" }, solution.SelectNodes("solution/project/@name").Cast<XmlNode>().Select(name => name.Value).OrderBy(name => name));
        Control[] tiles = ((Control)Field(main, "presentationsFlowLayoutPanel")).Controls.Cast<Control>().ToArray();
        // Each tile's project comes from its GetPresentationInfo property, read by reflection.
        Assert.Equal(new[] { "Plan", "Sales" }, tiles.Select(tile => ((Common.PresenationsInfo)tile.GetType().GetProperty("GetPresentationInfo").GetValue(tile, null)).presentationTitle).OrderBy(name => name));
    }

    // A file that is not a presentation fails with the reason in the log; a file removed after
    // it was queued gives its error row.
    [Fact]
    public void ImportNow_ReportsFilesItCannotConvert()
    {
        OpenImport();
        File.WriteAllText(Path.Combine(decks, "Notes.ppt"), "plain text");
        File.WriteAllText(Path.Combine(decks, "Gone.ppt"), "");
        import.updateStatusObject("fileSearhComplete", new Common().GetPowerPointFiles(decks, new Hashtable()));
        // Deleted after queuing, so the queue holds a path that is gone when the import starts.
        File.Delete(Path.Combine(decks, "Gone.ppt"));

        ((Button)Field(import, "importButton")).PerformClick();

        Assert.Equal("Failed", Status("Notes.ppt"));
        Assert.Equal("PowerPoint file path is incorrect.", Status("Gone.ppt"));
        // The failed conversion still leaves its log, in a Notes folder inside the Notes project.
        Assert.Contains("is not a PowerPoint presentation", File.ReadAllText(Path.Combine(projects, "Notes", "Notes", "conversionlog.txt")));
        // Assert.Empty fails on null, so the event must be raised even when nothing converted.
        Assert.Empty(imported);
    }

    // Two decks whose project folders exist: the first answer decides whether the second is
    // asked, overwritten, skipped or left queued.
    [Theory]
    [InlineData("Yes", 2, "Complete", "Complete")]
    [InlineData("Yes to All", 1, "Complete", "Complete")]
    [InlineData("No", 2, "Already exists", "Already exists")]
    [InlineData("No to All", 1, "Already exists", "Already exists")]
    [InlineData(null, 1, "Cancelled", "Not Started")]
    public void ImportNow_FollowsTheOverwriteAnswers(string answer, int questions, string first, string second)
    {
        OpenImport();
        // Existing project folders named like the decks make the import ask before overwriting.
        foreach (string name in new[] { "A", "B" })
        {
            DeckBuilder.Write(Path.Combine(decks, name + ".ppt"), name, 1);
            Directory.CreateDirectory(Path.Combine(projects, name));
        }
        import.updateStatusObject("fileSearhComplete", new Common().GetPowerPointFiles(decks, new Hashtable()));
        // Row names are read, not assumed, since the Hashtable's order is not fixed.
        string firstRow = Rows.Items[0].Text, secondRow = Rows.Items[1].Text;
        int asked = 0;
        // A Windows Forms timer ticks on the UI thread, so it only answers while a message loop
        // runs, such as that of a box shown during the click.
        Timer answering = new Timer { Interval = 50 };
        answering.Tick += (s, e) =>
        {
            // Ticks without a visible box do nothing; each visible box counts as one question.
            aPLiteMessageBox box = Application.OpenForms.OfType<aPLiteMessageBox>().FirstOrDefault(form => form.Visible);
            if (box == null) return;
            asked++;
            // A null answer closes the box without a button, the case the data expects to cancel.
            if (answer == null) box.Close();
            else box.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<Button>().Single(b => b.Text.Replace("&", "") == answer).PerformClick();
        };
        answering.Start();

        ((Button)Field(import, "importButton")).PerformClick();

        answering.Dispose();
        // Yes to All covers the second deck, one question; No asks again for the second, two.
        Assert.Equal(questions, asked);
        Assert.Equal(new[] { first, second }, new[] { Status(firstRow), Status(secondRow) });
        // Only overwriting runs report deleted projects, one per deck.
        Assert.Equal(first == "Complete" ? 2 : 0, overwritten.Count);
    }

    // An ampersand in a slide's text is stored as the word "and", not as an entity taken apart.
    [Fact]
    public void ImportNow_StoresTheSlideTextOfAnAmpersand()
    {
        OpenImport();
        // Titles are raw markup, so this makes the slide title R&D 1.
        DeckBuilder.Write(Path.Combine(decks, "RnD.ppt"), "R&amp;D", 1);

        ImportFolder();

        Assert.Equal("Complete", Status("RnD.ppt"));
        XmlDocument data = new XmlDocument();
        data.Load(Path.Combine(projects, "RnD", "Data", "authorPresentation.xml"));
        string text = data.SelectSingleNode("presentation/slides/slide/slideText").InnerText;
        // The stored text spells the ampersand as "and" with no entity remains.
        Assert.Contains("RandD 1", text);
        Assert.DoesNotContain("amp;", text);
    }

    // A run that fails after the conversion (here the solution file cannot be updated) marks the
    // row failed and gives the window back.
    [Fact]
    public void ImportNow_AFailedRunLeavesTheWindowUsable()
    {
        OpenImport();
        DeckBuilder.Write(Path.Combine(decks, "Sales.ppt"), "Sales", 1);
        Directory.CreateDirectory(projects);
        // An unexpected root, so the run fails after converting the deck.
        File.WriteAllText(Path.Combine(projects, "solution.xml"), "<other/>");

        ImportFolder();

        Assert.Equal("Failed", Status("Sales.ppt"));
        // Controls turned off for the run must be on again, and the busy picture hidden.
        foreach (string button in new[] { "importButton", "addFileButton", "addFolderButton", "changeLocationButton" })
            Assert.True(((Button)Field(import, button)).Enabled, button);
        Assert.False(((PictureBox)Field(import, "conversionStatusPictureBox")).Visible);
    }

    // The Flash trust file lists a project folder after its index page (the import adds both),
    // each once however often it is added.
    [Fact]
    public void PutGlobalSettingsEntryForFlash_ListsEachPathOnce()
    {
        string folder = Path.Combine(projects, "Trust " + Guid.NewGuid().ToString("N"));
        // The index page, then its folder twice; the folder must not be taken as matching the
        // index page's line.
        foreach (string path in new[] { folder + "\\Index.html", folder, folder })
            new Common().PutGlobalSettingsEntryForFlash(path);
        string[] lines = File.ReadAllLines(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Macromedia", "Flash Player", "#Security", "FlashPlayerTrust", "authorpoint.txt"));
        // Each path exactly once.
        Assert.Equal(new[] { 1, 1 }, new[] { folder + "\\Index.html", folder }.Select(path => lines.Count(line => line == path)));
    }

    // The folder search finds .ppt and .pps files in every subfolder and stops when cancelled.
    [Fact]
    public void GetPowerPointFiles_SearchesSubfoldersUntilCancelled()
    {
        // b.PPS checks case-insensitive extensions, c.pptx must be left out, Sub/d.ppt needs the
        // subfolder search.
        foreach (string file in new[] { "a.ppt", "b.PPS", "c.pptx", "Sub/d.ppt" })
            File.WriteAllText(Path.Combine(decks, file), "");
        Common common = new Common();
        List<string> searched = new List<string>();
        common.SearchingFilesEvent += folder => searched.Add(folder);

        Hashtable found = common.GetPowerPointFiles(decks, new Hashtable());

        // Values are file names, keys full paths.
        Assert.Equal(new[] { "a.ppt", "b.PPS", "d.ppt" }, found.Values.Cast<string>().OrderBy(name => name));
        Assert.Equal(Path.Combine(decks, "Sub", "d.ppt"), found.Keys.Cast<string>().Single(path => path.EndsWith("d.ppt")));
        // One event per folder visited: decks and Sub.
        Assert.Equal(2, searched.Count);
        // Set before the search, so nothing is found.
        common.CancelFileImport = true;
        Assert.Empty(common.GetPowerPointFiles(decks, new Hashtable()));
    }

    // J8: thumbnails of a deck without a conversion.
    [Fact]
    public void ConvertPowerPointToImages_WritesTheAskedThumbnails()
    {
        string deck = Path.Combine(decks, "Thumbs.ppt");
        DeckBuilder.Write(deck, "Thumbs", 1);
        // Output file name mapped to its wanted "width,height".
        Hashtable sizes = new Hashtable { { "small.jpg", "118,88" }, { "large.jpg", "180,135" } };

        Assert.True(new PowerPointToFlash().ConvertPowerPointToImages(deck, sizes, Path.Combine(decks, "Sub")));

        foreach (DictionaryEntry size in sizes)
            using (System.Drawing.Image image = System.Drawing.Image.FromFile(Path.Combine(decks, "Sub", (string)size.Key)))
                Assert.Equal((string)size.Value, image.Width + "," + image.Height);
    }

    // The converter clears only its own working folders in the output folder.
    [Fact]
    public void ConvertPowerPointToFlash_KeepsTheOutputFoldersOtherFiles()
    {
        string deck = Path.Combine(decks, "Keep.ppt");
        DeckBuilder.Write(deck, "Keep", 1);
        string output = Path.Combine(decks, "Out");
        Directory.CreateDirectory(output);
        // A file the converter did not make, which must survive converting into this folder.
        File.WriteAllText(Path.Combine(output, "notes.txt"), "mine");

        Assert.True(new PowerPointToFlash().ConvertPowerPointToFlash(deck, output, PowerPointToFlash.SlideNavigationSettings.Normal, true, 200, 150, false, 12, PowerPointToFlash.AudioQualitySettings.VeryLow, true, false));

        Assert.True(File.Exists(Path.Combine(output, "notes.txt")));
    }
}
