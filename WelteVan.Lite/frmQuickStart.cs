/*
 * The quick start window: a modeless window with shortcuts to the three first steps (import
 * PowerPoint files, upload to authorSTREAM, set the options) and the "show at launch" option. A
 * shortcut raises ShowWindowsEvent with "import", "upload" or "options" and the main window opens
 * that window; a change of the option raises QuickStartOptionChangedEvent so the setting is kept.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WelteVan.Lite
{
    public class frmQuickStart : Form
    {
        public delegate void QuickStartOptionChanged(bool showAtLaunch);
        public event QuickStartOptionChanged QuickStartOptionChangedEvent;

        public delegate void ShowWindows(string windowName);
        public event ShowWindows ShowWindowsEvent;

        private CheckBox showAtLaunchCheckBox;

        public frmQuickStart(bool showAtLaunch)
        {
            this.Text = "Quick Start";
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ShowInTaskbar = false;
            this.ClientSize = new Size(340, 200);

            Label introLabel = new Label();
            introLabel.Text = "Get started with authorPOINT Lite:";
            introLabel.Location = new Point(12, 12);
            introLabel.AutoSize = true;
            this.Controls.Add(introLabel);

            AddShortcut("1. Import PowerPoint presentations", "import", 40);
            AddShortcut("2. Upload presentations to authorSTREAM", "upload", 76);
            AddShortcut("3. Set your presenter profile and options", "options", 112);

            showAtLaunchCheckBox = new CheckBox();
            showAtLaunchCheckBox.Text = "Show this window at launch";
            showAtLaunchCheckBox.Location = new Point(12, 168);
            showAtLaunchCheckBox.AutoSize = true;
            showAtLaunchCheckBox.Checked = showAtLaunch;
            showAtLaunchCheckBox.CheckedChanged += new EventHandler(showAtLaunchCheckBox_CheckedChanged);
            this.Controls.Add(showAtLaunchCheckBox);
        }

        private void AddShortcut(string text, string windowName, int top)
        {
            Button shortcutButton = new Button();
            shortcutButton.Text = text;
            shortcutButton.TextAlign = ContentAlignment.MiddleLeft;
            shortcutButton.Location = new Point(12, top);
            shortcutButton.Size = new Size(316, 30);
            shortcutButton.Click += delegate
            {
                if (ShowWindowsEvent != null)
                    ShowWindowsEvent(windowName);
            };
            this.Controls.Add(shortcutButton);
        }

        private void showAtLaunchCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (QuickStartOptionChangedEvent != null)
                QuickStartOptionChangedEvent(showAtLaunchCheckBox.Checked);
        }
    }
}
