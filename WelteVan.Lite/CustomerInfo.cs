/*
 * The Customer Experience Program. Joining creates the statistics file
 * <Personal>\selriRel Projects\Settings\liteinfo.xml with every count at zero; the import counts
 * presentation sizes, slide counts and kinds in it, the upload counts uploads, and both only
 * while the file exists. Leaving removes the file, so nothing is counted any more.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using WelteVan.APException;

namespace WelteVan.Lite
{
    /// <summary>
    /// Dialog that turns the statistics file on or off. The file's presence is the only record of
    /// the choice: it is read when the dialog opens and changed only when OK succeeds.
    /// </summary>
    public class CustomerInfo : Form
    {
        /// <summary>
        /// Only its LogFilePath is read, when saving the choice fails.
        /// </summary>
        private Common commonFieldsObject;
        private AuthorPointException excepObj = new AuthorPointException();
        private RadioButton joinRadioButton;
        private RadioButton leaveRadioButton;

        public CustomerInfo(ref Common commonFields)
        {
            commonFieldsObject = commonFields;
            this.Text = "Customer Experience Program";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(420, 190);

            Label infoLabel = new Label();
            infoLabel.Location = new Point(12, 12);
            infoLabel.Size = new Size(396, 60);
            infoLabel.Text = "The Customer Experience Program counts, on this computer only, how the program is used: "
                + "the sizes and kinds of the presentations you import and the number you upload. "
                + "No presentation content and no personal information is kept.";

            joinRadioButton = new RadioButton();
            joinRadioButton.Text = "Yes, I want to join the program";
            joinRadioButton.Location = new Point(24, 80);
            joinRadioButton.AutoSize = true;
            leaveRadioButton = new RadioButton();
            leaveRadioButton.Text = "No, I do not want to join the program";
            leaveRadioButton.Location = new Point(24, 106);
            leaveRadioButton.AutoSize = true;
            // The buttons start from whether the file exists, so reopening the dialog shows the
            // current choice, and exactly one of them is checked.
            joinRadioButton.Checked = File.Exists(InfoFilePath);
            leaveRadioButton.Checked = !joinRadioButton.Checked;

            Button okButton = new Button();
            okButton.Text = "OK";
            okButton.Location = new Point(252, 152);
            // OK has no DialogResult of its own, so the dialog closes only when okButton_Click
            // sets one; Cancel closes it with DialogResult.Cancel and touches no file.
            okButton.Click += new EventHandler(okButton_Click);
            Button cancelButton = new Button();
            cancelButton.Text = "Cancel";
            cancelButton.Location = new Point(333, 152);
            cancelButton.DialogResult = DialogResult.Cancel;
            this.AcceptButton = okButton;
            this.CancelButton = cancelButton;
            this.Controls.AddRange(new Control[] { infoLabel, joinRadioButton, leaveRadioButton, okButton, cancelButton });
        }

        /// <summary>
        /// The statistics file, spelt as ConvertPowerPoint and UploadToAuthorSTREAM spell it.
        /// </summary>
        private static string InfoFilePath
        {
            // The path is built with backslashes under the Personal folder, and the same string is
            // used to test, save and delete the file.
            get { return Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\selriRel Projects\\Settings\\liteinfo.xml"; }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Joining while the file exists does nothing, so counts gathered so far are kept
                // rather than reset to zero. Leaving while no file exists also does nothing.
                if (joinRadioButton.Checked && !File.Exists(InfoFilePath))
                {
                    // Backslashes are mapped to the platform separator before the folder part is
                    // taken. CreateDirectory makes the Settings folder and any missing parents,
                    // and does nothing if they already exist.
                    Directory.CreateDirectory(Path.GetDirectoryName(InfoFilePath.Replace('\\', Path.DirectorySeparatorChar)));
                    XmlDocument liteXML = new XmlDocument();
                    // The starting document has four size buckets and four slide-count buckets as
                    // attributes, three PowerPoint feature counters and one upload counter as
                    // elements, all at zero.
                    liteXML.LoadXml("<presentation>"
                        + "<pptsize low=\"0\" medium=\"0\" high=\"0\" veryhigh=\"0\" />"
                        + "<slides low=\"0\" medium=\"0\" high=\"0\" veryhigh=\"0\" />"
                        + "<powerpoint><rehearsed>0</rehearsed><withanimations>0</withanimations><withaudio>0</withaudio></powerpoint>"
                        + "<onauthorstream>0</onauthorstream>"
                        + "</presentation>");
                    liteXML.Save(InfoFilePath);
                }
                else if (leaveRadioButton.Checked && File.Exists(InfoFilePath))
                {
                    File.Delete(InfoFilePath);
                }
                // This is reached only when no exception was thrown, so the dialog closes with OK
                // only after the file change succeeded.
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // On failure the full exception goes to the log and a short message to the user.
                // DialogResult stays unset, so the dialog remains open to try again or cancel.
                excepObj.WriteLog(commonFieldsObject.LogFilePath, "Customer Experience Program setting failed in CustomerInfo class: " + ex.ToString() + "---- \r\n");
                MessageBox.Show("The setting could not be saved:\r\n" + ex.Message, "Customer Experience Program", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }
}
