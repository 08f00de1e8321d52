/*
 * Edits the upload details of the presentations selected in the upload window: title, description,
 * tags and category for one presentation, or only the category for several. The categories come
 * from CategoryCombo (category name -> id). OK keeps the edited values in the properties and asks
 * the upload window to copy them into its selected rows; Cancel leaves the rows as they were.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace WelteVan.Lite
{
    /// <summary>
    /// Modal dialog bound to the upload window passed to its constructor. The opener fills it
    /// through the properties, and the same properties give back the edited values after OK.
    /// </summary>
    public class EditUploadDetails : Form
    {
        /// <summary>
        /// Its updateUploadObject is called from okButton_Click, with "lstViewPresentations" and an
        /// empty string.
        /// </summary>
        private UploadToAuthorSTREAM uploadWindow;
        private TextBox titleTextBox;
        private TextBox descriptionTextBox;
        private TextBox tagsTextBox;
        private ComboBox categoryComboBox;
        /// <summary>
        /// Never null: it holds the value last given to DefaultCategory, or "" for null, and after
        /// OK the chosen name.
        /// </summary>
        private string defaultCategory = "";

        public EditUploadDetails(UploadToAuthorSTREAM owner)
        {
            uploadWindow = owner;
            this.Text = "Edit Upload Details";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.ClientSize = new Size(400, 250);

            // The rows sit at y = 12, 44, 132 and 164. The description box is 80 high, so it ends
            // at 124 and leaves an 8-pixel gap above the tags row.
            titleTextBox = AddField("Title:", 12, 20);
            descriptionTextBox = AddField("Description:", 44, 80);
            descriptionTextBox.Multiline = true;
            descriptionTextBox.ScrollBars = ScrollBars.Vertical;
            tagsTextBox = AddField("Tags:", 132, 20);

            Label categoryLabel = new Label();
            categoryLabel.Text = "Category:";
            categoryLabel.Location = new Point(12, 167);
            categoryLabel.AutoSize = true;
            categoryComboBox = new ComboBox();
            // DropDownList allows only listed names, so SelectedItem is a CategoryCombo key or
            // null. Sorted shows them alphabetically, whatever order the Hashtable yields its keys
            // in.
            categoryComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            categoryComboBox.Sorted = true;
            categoryComboBox.Location = new Point(100, 164);
            categoryComboBox.Size = new Size(288, 21);
            this.Controls.Add(categoryLabel);
            this.Controls.Add(categoryComboBox);

            Button okButton = new Button();
            okButton.Text = "OK";
            okButton.Location = new Point(232, 212);
            okButton.Click += new EventHandler(okButton_Click);
            Button cancelButton = new Button();
            cancelButton.Text = "Cancel";
            cancelButton.Location = new Point(313, 212);
            cancelButton.DialogResult = DialogResult.Cancel;
            this.AcceptButton = okButton;
            this.CancelButton = cancelButton;
            this.Controls.Add(okButton);
            this.Controls.Add(cancelButton);
        }

        /// <summary>
        /// Adds a caption 3 pixels lower than its box at x = 12 and the box at x = 100. It returns
        /// the box so the caller can keep it.
        /// </summary>
        private TextBox AddField(string caption, int top, int height)
        {
            Label label = new Label();
            label.Text = caption;
            label.Location = new Point(12, top + 3);
            label.AutoSize = true;
            TextBox textBox = new TextBox();
            textBox.Location = new Point(100, top);
            textBox.Size = new Size(288, height);
            this.Controls.Add(label);
            this.Controls.Add(textBox);
            return textBox;
        }

        /// <summary>
        /// With several presentations selected only the category can be changed.
        /// </summary>
        public bool SelectedMoreThanOne
        {
            // True disables the three text boxes and leaves only the category editable; false
            // enables them again. Their text stays readable through the properties either way.
            set
            {
                titleTextBox.Enabled = !value;
                descriptionTextBox.Enabled = !value;
                tagsTextBox.Enabled = !value;
            }
        }

        public string EditTitleText
        {
            get { return titleTextBox.Text; }
            set { titleTextBox.Text = value; }
        }

        public string EditDescText
        {
            get { return descriptionTextBox.Text; }
            set { descriptionTextBox.Text = value; }
        }

        public string EditTagsText
        {
            get { return tagsTextBox.Text; }
            set { tagsTextBox.Text = value; }
        }

        /// <summary>
        /// The category shown first, and after OK the one chosen.
        /// </summary>
        public string DefaultCategory
        {
            get { return defaultCategory; }
            set
            {
                // Storing null as "" keeps the getter from returning null. If the list is still
                // empty here, CategoryCombo reapplies this value once it has filled the list, so
                // the two can be set in either order.
                defaultCategory = value ?? "";
                categoryComboBox.SelectedItem = defaultCategory;
            }
        }

        /// <summary>
        /// The categories, name -> id; their names fill the drop-down.
        /// </summary>
        public Hashtable CategoryCombo
        {
            set
            {
                // Only the keys, the category names, are listed; the ids stay in the table the
                // caller holds.
                categoryComboBox.Items.Clear();
                if (value != null)
                {
                    foreach (object categoryName in value.Keys)
                        categoryComboBox.Items.Add(categoryName.ToString());
                }
                categoryComboBox.SelectedItem = defaultCategory;
                // When no item ends up selected, the alphabetically first name is chosen. Example:
                // keys "Science" and "Art" with default "" select "Art". An empty or null table
                // leaves nothing selected.
                if (categoryComboBox.SelectedIndex < 0 && categoryComboBox.Items.Count > 0)
                    categoryComboBox.SelectedIndex = 0;
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // Only the name is kept, not its id. With nothing selected, the previous default
            // stays.
            if (categoryComboBox.SelectedItem != null)
                defaultCategory = categoryComboBox.SelectedItem.ToString();
            // defaultCategory is updated first, so DefaultCategory already returns the chosen name
            // during this call.
            uploadWindow.updateUploadObject("lstViewPresentations", "");
            // Setting DialogResult closes the dialog only after updateUploadObject has returned.
            this.DialogResult = DialogResult.OK;
        }
    }
}
