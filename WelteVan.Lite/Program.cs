/*
 * The program's entry point. Started with one argument (a deck path from the file manager's Send
 * To menu) it runs the SendToAplite window; otherwise it shows a splash window while the main
 * window lists the converted presentations, opens the quick start window when the setting asks
 * for it, starts a hidden update check when automatic updates are on, and runs the main window.
 */
using System;
using System.Windows.Forms;
using WelteVan.APException;

namespace WelteVan.Lite
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            if (args.Length == 1)
            {
                Application.Run(new SendToAplite(args));
                return;
            }
            Form splash = new Form();
            splash.FormBorderStyle = FormBorderStyle.None;
            splash.StartPosition = FormStartPosition.CenterScreen;
            splash.Size = new System.Drawing.Size(400, 120);
            splash.Controls.Add(new Label() { Text = "authorPOINT Lite\r\nLoading presentations...", Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleCenter });
            splash.Show();
            Application.DoEvents();

            Common common = new Common();
            AuthorPointException log = new AuthorPointException();
            // Main disposes the splash window when it is disposed itself.
            Main main = new Main(splash, common, log);
            main.LoadPresentations();
            splash.Hide();
            // Shown once the main window is up, so it opens in front of it.
            main.Shown += delegate { main.ShowQuickStart(); };
            if (common.GetDefaultSettings(false).automaticUpates == "yes")
            {
                Updates updates = new Updates();
                updates.SetCommonFields = common;
                updates.OpenHiddenMode = true;
                main.Shown += delegate { updates.Show(); };
            }
            Application.Run(main);
        }
    }
}
