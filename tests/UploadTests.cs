using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using WelteVan.Lite;
using Tests.Fixtures;
using Xunit;

// The upload (J10) against the upload site's stand-in (stubs/UploadSite/start.sh: its web service
// and pyftpdlib's FTP server, on free ports, stopped at the end), on the fixture projects of
// tests/Fixtures/Program ("Newer Deck", "Older Deck", and "Lost Deck" whose folder is missing),
// then the rules the upload rests on. The window reads <Personal>\selriRel Projects\solution.xml.
public class UploadTests : IDisposable
{
    readonly string projects = FixtureProjects.Copy();
    readonly string site = Path.Combine(Path.GetTempPath(), "upload-tests-" + Guid.NewGuid().ToString("N"));
    UploadToAuthorSTREAM window;

    public UploadTests()
    {
        // What an import leaves beside the fixture's files: the small thumbnail and the engine's summary.
        foreach (string deck in new[] { "Newer Deck", "Older Deck" })
        {
            File.Copy(Path.Combine(projects, deck, "Images", "Slide-180_135.jpg"), Path.Combine(projects, deck, "Images", "Slide-118_88.jpg"));
            File.WriteAllText(Path.Combine(projects, deck, "authorPresentation.xml"), "<presentation><properties><title/><thumbnail/></properties><slides><slide index=\"1\"><notes/><slidetext/></slide></slides></presentation>");
        }
    }

    public void Dispose()
    {
        if (window != null) window.Dispose();
        if (Directory.Exists(site))
        {
            UploadSiteScript.Run("stop --dir '" + site + "'");
            Directory.Delete(site, true);
        }
        Directory.Delete(projects, true);
    }

    static object Field(object owner, string name)
    {
        return owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
    }

    static void Call(object owner, string name, params object[] args)
    {
        owner.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, args);
    }

    static string[][] Rows(UploadToAuthorSTREAM upload)
    {
        return ((ListView)Field(upload, "lstViewPresentations")).Items.Cast<ListViewItem>()
            .Select(item => item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(sub => sub.Text).ToArray()).OrderBy(row => row[0]).ToArray();
    }

    static UploadToAuthorSTREAM SignIn(string email, string password)
    {
        UploadToAuthorSTREAM upload = new UploadToAuthorSTREAM();
        upload.Show();
        ((TextBox)Field(upload, "txtUserName")).Text = email;
        ((TextBox)Field(upload, "txtPassword")).Text = password;
        Call(upload, "validateUserButton_Click", null, EventArgs.Empty);
        return upload;
    }

    [Fact]
    public void Upload_SendsEachRowWithItsDetailsAndWritesItsPid()
    {
        string url = Regex.Match(UploadSiteScript.Run("--dir '" + site + "' --user author@example.com:secret --category 1:Business --category 2:Education"), @"URL=(\S+)").Groups[1].Value;
        // Decks imported within one second share their lastaccessdate.
        XmlDocument solution = new XmlDocument();
        solution.Load(Path.Combine(projects, "solution.xml"));
        solution.SelectSingleNode("solution/project[@name='Older Deck']/@lastaccessdate").Value = "2024-02-20 15:30:00";
        solution.Save(Path.Combine(projects, "solution.xml"));
        // The program's own setting (aPLite.exe.config) pointed at the port the site got.
        Type settings = typeof(UploadToAuthorSTREAM).Assembly.GetType("WelteVan.Lite.Properties.Settings");
        settings.GetProperty("Item", typeof(object), new[] { typeof(string) }).SetValue(settings.GetProperty("Default").GetValue(null), url, new object[] { "SELRILIA_authorSTREAMWebService_authorSTREAM" });

        window = SignIn("author@example.com", "secret");
        Assert.Equal(new[] { "Lost Deck", "Newer Deck", "Older Deck" }, Rows(window).Select(row => row[0]));
        Assert.Equal(new[] { "About Newer Deck", "fixture", "Business", "Not Started" }, Rows(window)[1].Skip(1).Take(4));

        // Edit Details on the older one: new title, tags and category.
        ((ListView)Field(window, "lstViewPresentations")).Items.Cast<ListViewItem>().Single(item => item.Text == "Older Deck").Selected = true;
        window.BeginInvoke((Action)(() =>
        {
            EditUploadDetails edit = Application.OpenForms.OfType<EditUploadDetails>().Single();
            edit.EditTitleText = "Older Deck edited";
            edit.EditTagsText = "edited";
            edit.DefaultCategory = "Education";
            Call(edit, "okButton_Click", null, EventArgs.Empty);
        }));
        Call(window, "editDetailsButton_Click", null, EventArgs.Empty);
        Assert.Equal(new[] { "Older Deck edited", "About Older Deck", "edited", "Education" }, Rows(window)[2].Take(4));

        Call(window, "uploadButton_Click", null, EventArgs.Empty);

        string[][] rows = Rows(window);
        Assert.Equal("Failed", rows[0][4]);
        Assert.StartsWith("The upload failed with the error message: ", rows[0][5]);
        solution.Load(Path.Combine(projects, "solution.xml"));
        Func<string, string> pid = name => solution.SelectSingleNode("solution/project[@name='" + name + "']/@pid").Value;
        Assert.Equal("", pid("Lost Deck"));
        foreach (var uploaded in new[] { new { Row = rows[1], Pid = pid("Newer Deck") }, new { Row = rows[2], Pid = pid("Older Deck") } })
        {
            Assert.Equal("Complete", uploaded.Row[4]);
            Assert.True(File.Exists(Path.Combine(site, "ftp", "uploads", uploaded.Pid, uploaded.Pid + ".zip")), uploaded.Pid);
            Assert.Contains("<title>" + uploaded.Row[0] + "</title>", new WebClient().DownloadString(uploaded.Row[5]));
        }

        // Signing in again offers only what has not arrived.
        window.Dispose();
        window = SignIn("author@example.com", "secret");
        Assert.Equal(new[] { "Lost Deck" }, Rows(window).Select(row => row[0]));
    }

    // A project whose pid the site lists as the user's is left out; an empty pid, or one the site
    // does not know, is offered again.
    [Fact]
    public void AlreadyUploadedProjectsAreLeftOut()
    {
        XmlDocument solution = new XmlDocument();
        solution.Load(Path.Combine(projects, "solution.xml"));
        solution.SelectSingleNode("solution/project[@name='Newer Deck']/@pid").Value = "7";
        solution.SelectSingleNode("solution/project[@name='Older Deck']/@pid").Value = "8";
        solution.Save(Path.Combine(projects, "solution.xml"));
        window = new UploadToAuthorSTREAM();
        window.Show();
        window.GetType().GetField("alreadyUploadedPresentations", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(window, new Hashtable { { "7", "7" } });

        Call(window, "FillPresenationsSortList");

        Assert.Equal(new[] { "Lost Deck", "Older Deck" }, Rows(window).Select(row => row[0]));
    }

    // Upload sends each row as the list shows it: texts trimmed, the category's id looked up by the
    // name shown, the project folder from the row's tag.
    [Fact]
    public void UploadRequestIsBuiltFromTheRow()
    {
        window = new UploadToAuthorSTREAM();
        window.GetType().GetField("categoriesList", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(window, new Hashtable { { "Business", "1" }, { "Education", "2" } });
        ListViewItem row = new ListViewItem(new[] { " Deck ", " About it ", " a,b ", "Education", "Not Started", "" });
        row.Tag = "/projects/Deck";
        ((ListView)Field(window, "lstViewPresentations")).Items.Add(row);

        Call(window, "AddSelectedItemsToHashTable");

        object request = ((ArrayList)Field(window, "selectedItemsHashTable")).Cast<object>().Single();
        Assert.Equal(new object[] { "Deck", "About it", "a,b", 2, "/projects/Deck" },
            new[] { "presentationTopic", "presentationDescription", "presentationTags", "categoryID", "presentationPath" }.Select(name => request.GetType().GetField(name).GetValue(request)));
    }
}
