using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Tests.Fixtures;
using WelteVan.Lite;
using Xunit;

// Send To (J13): SendToAplite as Program.Main starts it with one deck path. Send converts the deck
// into a project under <Personal>\selriRel Projects (the runner gives the test process a HOME of
// its own) and enters it in the solution. Decks are made at run time.
public class SendToTests : IDisposable
{
    readonly string projects = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "selriRel Projects");
    readonly string decks = Path.Combine(Path.GetTempPath(), "decks-" + Guid.NewGuid().ToString("N"));
    SendToAplite sendTo;

    public SendToTests()
    {
        if (Directory.Exists(projects)) Directory.Delete(projects, true);
        Directory.CreateDirectory(decks);
    }

    public void Dispose()
    {
        if (sendTo != null) sendTo.Dispose();
        Directory.Delete(decks, true);
        if (Directory.Exists(projects)) Directory.Delete(projects, true);
    }

    Control Get(string name)
    {
        return (Control)typeof(SendToAplite).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(sendTo);
    }

    // The window as Program.Main runs it, shown (Load reads the path); Send returns once the
    // conversion has ended.
    void StartAndSend(string deck)
    {
        sendTo = new SendToAplite(new[] { deck });
        sendTo.Show();
        Application.DoEvents();
        ((Button)Get("importButton")).PerformClick();
    }

    // A .pps deck is copied under its own name, which the data XML records for Save to reconvert.
    [Fact]
    public void Send_ConvertsTheDeckIntoAListedProject()
    {
        string deck = Path.Combine(decks, "Team Update.pps");
        DeckBuilder.Write(deck, "Team Update", 3);
        string project = Path.Combine(projects, "Team Update");

        StartAndSend(deck);

        Assert.Equal("Team Update", Get("presentationTitleTextBox").Text);
        Assert.Equal(project, Get("presentationLocationTextBox").Text.Replace('\\', '/'));
        Assert.Equal("View", Get("importButton").Text);
        Assert.True(Get("openaPLitebutton").Enabled);
        foreach (string file in new[] { "PowerPoint/Team Update.pps", "index.html", "Slides/slide3.swf", "Images/slide3.jpg", "Images/Slide-118_88.jpg" })
            Assert.True(File.Exists(Path.Combine(project, file)), file);
        XmlDocument data = new XmlDocument();
        data.Load(Path.Combine(project, "Data", "authorPresentation.xml"));
        Assert.Equal(new[] { "Team Update 1", "Team Update 2", "Team Update 3" }, data.SelectNodes("presentation/slides/slide/title").Cast<XmlNode>().Select(title => title.InnerText));
        Assert.Equal("Images/slide1.jpg", data.SelectSingleNode("presentation/slides/slide/slideImage").InnerText);
        Assert.Equal("Team Update.pps", data.SelectSingleNode("presentation/properties/powerpointFile").InnerText);
        XmlDocument solution = new XmlDocument();
        solution.Load(Path.Combine(projects, "solution.xml"));
        Assert.Equal(project, ((XmlElement)solution.SelectSingleNode("solution/project[@name='Team Update']")).GetAttribute("location").Replace('\\', '/'));
    }

    // An ampersand in a slide's text is stored as the word "and", not as an entity taken apart.
    [Fact]
    public void Send_StoresTheSlideTextOfAnAmpersand()
    {
        string deck = Path.Combine(decks, "RnD.ppt");
        DeckBuilder.Write(deck, "R&amp;D", 1);

        StartAndSend(deck);

        XmlDocument data = new XmlDocument();
        data.Load(Path.Combine(projects, "RnD", "Data", "authorPresentation.xml"));
        string text = data.SelectSingleNode("presentation/slides/slide/slideText").InnerText;
        Assert.Contains("RandD 1", text);
        Assert.DoesNotContain("amp;", text);
    }

    // An existing project folder is replaced only when the question is answered Yes.
    [Theory]
    [InlineData("Yes", "View", false)]
    [InlineData("No", "Send", true)]
    public void Send_AsksBeforeOverwritingAProject(string answer, string button, bool kept)
    {
        string deck = Path.Combine(decks, "Team Update.ppt");
        DeckBuilder.Write(deck, "Team Update", 1);
        string earlier = Path.Combine(projects, "Team Update", "earlier.txt");
        Directory.CreateDirectory(Path.GetDirectoryName(earlier));
        File.WriteAllText(earlier, "");
        string asked = null;
        Timer answering = new Timer { Interval = 50 };
        answering.Tick += (s, e) =>
        {
            Form question = Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.Modal && form.Visible);
            if (question == null) return;
            answering.Dispose();
            asked = question.Text;
            question.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == answer).PerformClick();
        };
        answering.Start();

        StartAndSend(deck);

        Assert.Equal("Presentation Overrite", asked);
        Assert.Equal(button, Get("importButton").Text);
        Assert.Equal(kept, File.Exists(earlier));
    }

    // A path to a missing file is reported in the window, and no project is entered.
    [Fact]
    public void Send_ReportsAMissingDeck()
    {
        StartAndSend(Path.Combine(decks, "Gone.ppt"));

        Assert.Equal("PowerPoint import failed", Get("statusPanel").Text);
        Assert.Equal("Send", Get("importButton").Text);
        Assert.False(File.Exists(Path.Combine(projects, "solution.xml")));
    }
}
