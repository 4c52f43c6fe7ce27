/*
 * Edits a macro held in two public controls, a title box and a list of step strings, which the
 * caller reads after the dialog closes. The text box under the list is the edit buffer: choosing a
 * step copies it there, Change writes it over the selected step and Insert adds it as a new step.
 * Up and Down share one handler, which tells them apart by sender.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Terminal
{
    /// <summary>
    /// The macro editor: the macro's title (MacroNameBox) and its steps (MacroList), which can be
    /// changed, inserted, deleted and moved. Save closes with OK, Delete macro with Retry; the
    /// caller rewrites or deletes the file.
    /// </summary>
    public class MacroListForm : Form
    {
        public ListBox MacroList;
        public TextBox MacroNameBox;
        private Label label1;
        private TextBox stepBox;
        private Button changeButton;
        private Button insertButton;
        private Button removeButton;
        private Button upButton;
        private Button downButton;
        private Button saveButton;
        private Button deleteMacroButton;
        private Button cancelButton;

        public MacroListForm(TerminalForm f)
        {
            InitializeComponent();
        }

        private void MacroList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (MacroList.SelectedIndex >= 0)
                stepBox.Text = (string)MacroList.SelectedItem;
        }

        private void changeButton_Click(object sender, EventArgs e)
        {
            if (MacroList.SelectedIndex >= 0)
                MacroList.Items[MacroList.SelectedIndex] = stepBox.Text;
        }

        private void insertButton_Click(object sender, EventArgs e)
        {
            // With no selection the step goes to the top; otherwise it goes before the selected
            // step, e.g. selection 2 puts it at 2 and moves the old step to 3.
            int at = MacroList.SelectedIndex < 0 ? 0 : MacroList.SelectedIndex;
            MacroList.Items.Insert(at, stepBox.Text);
            MacroList.SelectedIndex = at;
        }

        private void removeButton_Click(object sender, EventArgs e)
        {
            int at = MacroList.SelectedIndex;
            if (at < 0)
                return;
            MacroList.Items.RemoveAt(at);
            // Keeps a selection after removal: deleting index 3 of 4 steps selects the new last
            // step, index 2; an emptied list is left with no selection.
            if (MacroList.Items.Count > 0)
                MacroList.SelectedIndex = Math.Min(at, MacroList.Items.Count - 1);
        }

        private void moveButton_Click(object sender, EventArgs e)
        {
            int at = MacroList.SelectedIndex;
            int to = at + (sender == upButton ? -1 : 1);
            if (at < 0 || to < 0 || to >= MacroList.Items.Count)
                return;
            object step = MacroList.Items[at];
            MacroList.Items.RemoveAt(at);
            MacroList.Items.Insert(to, step);
            MacroList.SelectedIndex = to;
        }

        private void InitializeComponent()
        {
            label1 = new Label();
            MacroNameBox = new TextBox();
            MacroList = new ListBox();
            stepBox = new TextBox();
            changeButton = new Button();
            insertButton = new Button();
            removeButton = new Button();
            upButton = new Button();
            downButton = new Button();
            saveButton = new Button();
            deleteMacroButton = new Button();
            cancelButton = new Button();
            SuspendLayout();
            label1.AutoSize = true;
            label1.Location = new Point(12, 15);
            label1.Name = "label1";
            label1.Text = "Title:";
            MacroNameBox.Location = new Point(60, 12);
            MacroNameBox.Name = "MacroNameBox";
            MacroNameBox.Size = new Size(262, 20);
            MacroList.Location = new Point(12, 40);
            MacroList.Name = "MacroList";
            MacroList.Size = new Size(310, 212);
            MacroList.SelectedIndexChanged += new EventHandler(MacroList_SelectedIndexChanged);
            stepBox.Location = new Point(12, 258);
            stepBox.Name = "stepBox";
            stepBox.Size = new Size(310, 20);
            int y = 40;
            foreach (Button b in new Button[] { changeButton, insertButton, removeButton, upButton, downButton })
            {
                b.Location = new Point(332, y);
                b.Size = new Size(90, 23);
                Controls.Add(b);
                y += 29;
            }
            changeButton.Name = "changeButton";
            changeButton.Text = "Change";
            changeButton.Click += new EventHandler(changeButton_Click);
            insertButton.Name = "insertButton";
            insertButton.Text = "Insert";
            insertButton.Click += new EventHandler(insertButton_Click);
            removeButton.Name = "removeButton";
            removeButton.Text = "Remove";
            removeButton.Click += new EventHandler(removeButton_Click);
            upButton.Name = "upButton";
            upButton.Text = "Up";
            upButton.Click += new EventHandler(moveButton_Click);
            downButton.Name = "downButton";
            downButton.Text = "Down";
            downButton.Click += new EventHandler(moveButton_Click);
            saveButton.DialogResult = DialogResult.OK;
            saveButton.Location = new Point(170, 290);
            saveButton.Name = "saveButton";
            saveButton.Size = new Size(75, 23);
            saveButton.Text = "Save";
            deleteMacroButton.DialogResult = DialogResult.Retry;
            deleteMacroButton.Location = new Point(12, 290);
            deleteMacroButton.Name = "deleteMacroButton";
            deleteMacroButton.Size = new Size(100, 23);
            deleteMacroButton.Text = "Delete macro";
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Location = new Point(251, 290);
            cancelButton.Name = "cancelButton";
            cancelButton.Size = new Size(75, 23);
            cancelButton.Text = "Cancel";
            CancelButton = cancelButton;
            ClientSize = new Size(434, 324);
            Controls.Add(label1);
            Controls.Add(MacroNameBox);
            Controls.Add(MacroList);
            Controls.Add(stepBox);
            Controls.Add(saveButton);
            Controls.Add(deleteMacroButton);
            Controls.Add(cancelButton);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "MacroListForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Edit macro";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
