/*
 * The About box: the product's name and the program's four-part version, the one the update check
 * compares.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace WelteVan.Lite
{
    /// <summary>
    /// A fixed dialog built wholly in its constructor: a logo, a two-line label and a single OK
    /// button.
    /// </summary>
    public class AboutaPLite : Form
    {
        public AboutaPLite()
        {
            this.Text = "About authorPOINT Lite";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(320, 130);

            PictureBox logoPictureBox = new PictureBox();
            logoPictureBox.Image = Properties.Resources.logo;
            // Zoom scales the logo to fit the 48 by 48 box while keeping its proportions.
            logoPictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            logoPictureBox.Location = new Point(12, 12);
            logoPictureBox.Size = new Size(48, 48);

            Label productLabel = new Label();
            productLabel.Location = new Point(72, 12);
            productLabel.Size = new Size(236, 60);
            // The "\r\n" puts the version on a second line, and the label's 60-pixel height leaves
            // room for both lines.
            productLabel.Text = "authorPOINT Lite\r\nVersion " + Assembly.GetExecutingAssembly().GetName().Version.ToString();

            Button okButton = new Button();
            okButton.Text = "OK";
            okButton.Location = new Point(233, 92);
            // Because the button carries DialogResult.OK, clicking it closes the form when it is
            // shown with ShowDialog, with no Click handler needed.
            okButton.DialogResult = DialogResult.OK;
            this.AcceptButton = okButton;
            // With the same button as both accept and cancel button, Enter and Esc each close the
            // box with DialogResult.OK.
            this.CancelButton = okButton;
            this.Controls.AddRange(new Control[] { logoPictureBox, productLabel, okButton });
        }
    }
}
