/*
 * Asks for the name of a new presenter profile. OK raises SetProfileNameEvent with the trimmed
 * name before the dialog closes; the subscriber decides whether the profile is added and says so
 * through AddProfile, which the opener reads after ShowDialog returns. Cancel adds nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WelteVan.Lite
{
    public class New_Proifile_Name : Form
    {
        public delegate void SetProfileName(string profileName);
        public event SetProfileName SetProfileNameEvent;

        private Label profileNameLabel;
        private TextBox profileNameTextBox;
        private Button okButton;
        private Button cancelButton;
        private bool addProfile = false;

        public New_Proifile_Name()
        {
            this.Text = "New Profile";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(320, 96);

            profileNameLabel = new Label();
            profileNameLabel.Text = "Profile name:";
            profileNameLabel.Location = new Point(12, 16);
            profileNameLabel.AutoSize = true;

            profileNameTextBox = new TextBox();
            profileNameTextBox.Location = new Point(100, 13);
            profileNameTextBox.Size = new Size(208, 20);
            profileNameTextBox.MaxLength = 50;

            okButton = new Button();
            okButton.Text = "OK";
            okButton.Location = new Point(152, 60);
            okButton.Click += new EventHandler(okButton_Click);

            cancelButton = new Button();
            cancelButton.Text = "Cancel";
            cancelButton.Location = new Point(233, 60);
            cancelButton.DialogResult = DialogResult.Cancel;

            this.AcceptButton = okButton;
            this.CancelButton = cancelButton;
            this.Controls.Add(profileNameLabel);
            this.Controls.Add(profileNameTextBox);
            this.Controls.Add(okButton);
            this.Controls.Add(cancelButton);
        }

        /// <summary>
        /// Set by the subscriber of SetProfileNameEvent: true when the profile was added.
        /// </summary>
        public bool AddProfile
        {
            get { return addProfile; }
            set { addProfile = value; }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            if (profileNameTextBox.Text.Trim().Length == 0)
            {
                MessageBox.Show("Please enter a name for the profile.", "New Profile", MessageBoxButtons.OK, MessageBoxIcon.Information);
                profileNameTextBox.Focus();
                return;
            }
            if (SetProfileNameEvent != null)
                SetProfileNameEvent(profileNameTextBox.Text.Trim());
            this.DialogResult = DialogResult.OK;
        }
    }
}
