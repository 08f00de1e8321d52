using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using WelteVan.Lite;
using Xunit;

// Rules of the program's own windows and helpers that the import and upload jobs rest on.
public class FormsTests
{
    // The import's overwrite question: each button gives its answer, the close box gives Cancel,
    // and only the close box makes ShowDialog return Cancel (ConvertPowerPoint reads both).
    [Theory]
    [InlineData("Yes", aPLiteMessageBox.MessageResult.Yes, DialogResult.Yes)]
    [InlineData("Yes to All", aPLiteMessageBox.MessageResult.YesAll, DialogResult.Yes)]
    [InlineData("No to All", aPLiteMessageBox.MessageResult.NoAll, DialogResult.No)]
    [InlineData(null, aPLiteMessageBox.MessageResult.Cancel, DialogResult.Cancel)]
    public void OverwriteQuestionAnswers(string button, aPLiteMessageBox.MessageResult expected, DialogResult expectedDialog)
    {
        aPLiteMessageBox box = new aPLiteMessageBox("Presentation exists!", "Overwrite?",
            aPLiteMessageBox.MessageStyle.Question, aPLiteMessageBox.MessageButtons.YesYesToAllNoNoYoAll);
        aPLiteMessageBox.MessageResult? answer = null;
        box.MessageResponseEvent += result => answer = result;
        box.Shown += (s, e) => box.BeginInvoke((Action)(() =>
        {
            if (button == null)
                box.Close();
            else
                box.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<Button>().Single(b => b.Text.Replace("&", "") == button).PerformClick();
        }));
        Assert.Equal(expectedDialog, box.ShowDialog());
        Assert.Equal(expected, answer);
    }

    // The upload zips the presentation's temporary folder, named with a trailing backslash as
    // UploadToAuthorSTREAM names it: entries are relative to that folder.
    [Fact]
    public void UploadZipEntriesAreRelative()
    {
        string dir = Path.Combine(Path.GetTempPath(), "zip-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Path.Combine(dir, "Deck", "slides", "Images"));
        File.WriteAllText(Path.Combine(dir, "Deck", "index.html"), "x");
        File.WriteAllText(Path.Combine(dir, "Deck", "slides", "Images", "slide1.jpg"), "y");

        new WelteVan.CM.DC.zip.selriRelZip().zipFile(Path.Combine(dir, "Deck") + "\\", dir + "\\Deck.zip");

        using (ZipArchive zip = ZipFile.OpenRead(Path.Combine(dir, "Deck.zip")))
            Assert.Equal(new[] { "index.html", "slides/Images/slide1.jpg" }, zip.Entries.Select(e => e.FullName).OrderBy(n => n));
        Directory.Delete(dir, true);
    }
}
