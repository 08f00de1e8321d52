/*
 * A message box with the four answers the overwrite question needs: Yes, Yes to All, No and No to
 * All. The chosen answer is raised through MessageResponseEvent before the dialog closes; closing
 * it with the close box raises Cancel and ShowDialog returns DialogResult.Cancel. One box can be
 * shown again and again with new text through SetMessageText.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WelteVan.Lite
{
    public class aPLiteMessageBox : Form
    {
        public enum MessageStyle
        {
            Question
        }

        public enum MessageButtons
        {
            YesYesToAllNoNoYoAll
        }

        public enum MessageResult
        {
            Yes,
            YesAll,
            No,
            NoAll,
            Cancel
        }

        public delegate void MessageResponse(MessageResult result);
        public event MessageResponse MessageResponseEvent;

        private PictureBox iconPictureBox;
        private Label messageLabel;
        private FlowLayoutPanel buttonsPanel;
        /// <summary>True once a button answered, so closing does not also raise Cancel.</summary>
        private bool answered = false;

        public aPLiteMessageBox(string title, string message, MessageStyle style, MessageButtons buttons)
        {
            this.Text = title;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(420, 130);

            iconPictureBox = new PictureBox();
            iconPictureBox.Location = new Point(12, 14);
            iconPictureBox.Size = new Size(32, 32);
            iconPictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            iconPictureBox.Image = SystemIcons.Question.ToBitmap();

            messageLabel = new Label();
            messageLabel.Location = new Point(56, 14);
            messageLabel.Size = new Size(352, 64);
            messageLabel.Text = message;

            buttonsPanel = new FlowLayoutPanel();
            buttonsPanel.FlowDirection = FlowDirection.RightToLeft;
            buttonsPanel.Dock = DockStyle.Bottom;
            buttonsPanel.Height = 40;
            buttonsPanel.Padding = new Padding(6);
            // Right to left, so added last to first.
            AddButton("No to All", MessageResult.NoAll, DialogResult.No);
            AddButton("&No", MessageResult.No, DialogResult.No);
            AddButton("Yes to &All", MessageResult.YesAll, DialogResult.Yes);
            AddButton("&Yes", MessageResult.Yes, DialogResult.Yes);

            this.Controls.Add(iconPictureBox);
            this.Controls.Add(messageLabel);
            this.Controls.Add(buttonsPanel);
        }

        public string SetMessageText
        {
            set { messageLabel.Text = value; }
        }

        private void AddButton(string text, MessageResult result, DialogResult dialogResult)
        {
            Button button = new Button();
            button.Text = text;
            button.Width = 88;
            button.Click += delegate
            {
                Answer(result);
                this.DialogResult = dialogResult;
            };
            buttonsPanel.Controls.Add(button);
        }

        private void Answer(MessageResult result)
        {
            answered = true;
            if (MessageResponseEvent != null)
                MessageResponseEvent(result);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // The close box answers Cancel.
            if (!answered)
            {
                Answer(MessageResult.Cancel);
                this.DialogResult = DialogResult.Cancel;
            }
            base.OnFormClosing(e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            answered = false;
            base.OnFormClosed(e);
        }
    }
}
