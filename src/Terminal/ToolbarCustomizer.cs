/*
 * Edits a toolbar's items in place. A wraps b_ in event args and raises SelectedToolStripChanged
 * so a handler can hand over the placeable items with CustomizeEventArgs.A, then shows a modal
 * CustomizeDialog. The dialog moves ToolStripItem objects into, out of and within b_.Items, and
 * after every change FillLists rebuilds both list boxes from the toolbar, so the lists keep no
 * state of their own. Changes take effect at once and Close does not undo them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Terminal
{
    /// <summary>
    /// Carries the toolbar being customized; the handler of SelectedToolStripChanged hands over
    /// the items that may be placed on it through A.
    /// </summary>
    public class CustomizeEventArgs : EventArgs
    {
        public readonly ToolStrip ToolStrip;
        /// <summary>
        /// Starts empty so the dialog still opens with an empty pool when no handler is attached or
        /// the handler never calls A.
        /// </summary>
        internal ToolStripItem[] Available = new ToolStripItem[0];

        public CustomizeEventArgs(ToolStrip toolStrip)
        {
            ToolStrip = toolStrip;
        }

        /// <summary>Supplies the items that can be placed on the toolbar.</summary>
        public void A(ToolStripItem[] items)
        {
            // The dialog skips null entries here and any item already on the toolbar.
            Available = items;
        }
    }

    /// <summary>
    /// Lets the user add, remove and reorder the items of a toolbar. a_ holds the toolbars offered
    /// and b_ the one being changed; A opens the dialog, which changes b_.Items directly.
    /// </summary>
    public class ToolbarCustomizer : Component
    {
        public ToolStrip[] a_;
        public ToolStrip b_;

        /// <summary>Raised when a toolbar is chosen for customizing, to collect its items.</summary>
        public event ChangedHandler SelectedToolStripChanged;

        /// <summary>Opens the customize dialog for b_, owned by owner.</summary>
        public void A(IWin32Window owner)
        {
            // b_ must be set before A is called, since the dialog reads its Items.
            CustomizeEventArgs e = new CustomizeEventArgs(b_);
            if (SelectedToolStripChanged != null)
                SelectedToolStripChanged(this, e);
            using (CustomizeDialog dialog = new CustomizeDialog(b_, e.Available))
                dialog.ShowDialog(owner);
        }

        private class CustomizeDialog : Form
        {
            private ToolStrip toolStrip;
            private ToolStripItem[] available;
            private ListBox availableList;
            private ListBox currentList;
            private Button addButton;
            private Button removeButton;
            private Button upButton;
            private Button downButton;
            private Button closeButton;

            public CustomizeDialog(ToolStrip toolStrip, ToolStripItem[] available)
            {
                this.toolStrip = toolStrip;
                this.available = available;
                InitializeComponent();
                FillLists(null);
            }

            private void FillLists(ToolStripItem select)
            {
                availableList.Items.Clear();
                currentList.Items.Clear();
                // The current list mirrors toolStrip.Items in order, so a list index equals an
                // item index; add, move and reselection rely on this.
                foreach (ToolStripItem item in toolStrip.Items)
                    currentList.Items.Add(new Entry(item));
                foreach (ToolStripItem item in available)
                {
                    // An item removed from the toolbar shows up here again only if it is in the
                    // available array.
                    if (item != null && !toolStrip.Items.Contains(item))
                        availableList.Items.Add(new Entry(item));
                }
                if (select != null)
                    currentList.SelectedIndex = toolStrip.Items.IndexOf(select);
            }

            private void addButton_Click(object sender, EventArgs e)
            {
                Entry entry = availableList.SelectedItem as Entry;
                if (entry == null)
                    return;
                // Inserts after the selected toolbar item, or at the end with none selected: with
                // 5 items and index 2 selected, the new one lands at 3.
                int at = currentList.SelectedIndex < 0 ? toolStrip.Items.Count : currentList.SelectedIndex + 1;
                toolStrip.Items.Insert(at, entry.Item);
                FillLists(entry.Item);
            }

            private void removeButton_Click(object sender, EventArgs e)
            {
                Entry entry = currentList.SelectedItem as Entry;
                if (entry == null)
                    return;
                toolStrip.Items.Remove(entry.Item);
                FillLists(null);
            }

            private void moveButton_Click(object sender, EventArgs e)
            {
                Entry entry = currentList.SelectedItem as Entry;
                if (entry == null)
                    return;
                // Up and down share this handler and tell themselves apart by sender; the bounds
                // check stops the top item moving up and the bottom one moving down.
                int to = currentList.SelectedIndex + (sender == upButton ? -1 : 1);
                if (to < 0 || to >= toolStrip.Items.Count)
                    return;
                // Remove then insert at the target: moving index 2 down leaves 4 items, and
                // inserting at 3 puts it after its former neighbour.
                toolStrip.Items.Remove(entry.Item);
                toolStrip.Items.Insert(to, entry.Item);
                FillLists(entry.Item);
            }

            /// <summary>A toolbar item shown by its caption.</summary>
            private class Entry
            {
                public readonly ToolStripItem Item;

                public Entry(ToolStripItem item)
                {
                    Item = item;
                }

                public override string ToString()
                {
                    // Separators show as a dashed line; other items show their tooltip, or their
                    // Text when it is empty.
                    if (Item is ToolStripSeparator)
                        return "----";
                    return string.IsNullOrEmpty(Item.ToolTipText) ? Item.Text : Item.ToolTipText;
                }
            }

            private void InitializeComponent()
            {
                availableList = new ListBox();
                currentList = new ListBox();
                addButton = new Button();
                removeButton = new Button();
                upButton = new Button();
                downButton = new Button();
                closeButton = new Button();
                SuspendLayout();
                availableList.Location = new Point(12, 12);
                availableList.Name = "availableList";
                availableList.Size = new Size(180, 264);
                currentList.Location = new Point(290, 12);
                currentList.Name = "currentList";
                currentList.Size = new Size(180, 264);
                int y = 40;
                foreach (Button b in new Button[] { addButton, removeButton, upButton, downButton })
                {
                    b.Location = new Point(204, y);
                    b.Size = new Size(75, 23);
                    Controls.Add(b);
                    y += 30;
                }
                addButton.Name = "addButton";
                addButton.Text = "Add ->";
                addButton.Click += new EventHandler(addButton_Click);
                removeButton.Name = "removeButton";
                removeButton.Text = "<- Remove";
                removeButton.Click += new EventHandler(removeButton_Click);
                upButton.Name = "upButton";
                upButton.Text = "Move up";
                upButton.Click += new EventHandler(moveButton_Click);
                downButton.Name = "downButton";
                downButton.Text = "Move down";
                downButton.Click += new EventHandler(moveButton_Click);
                closeButton.DialogResult = DialogResult.OK;
                closeButton.Location = new Point(395, 286);
                closeButton.Name = "closeButton";
                closeButton.Size = new Size(75, 23);
                closeButton.Text = "Close";
                AcceptButton = closeButton;
                CancelButton = closeButton;
                ClientSize = new Size(482, 320);
                Controls.Add(availableList);
                Controls.Add(currentList);
                Controls.Add(closeButton);
                FormBorderStyle = FormBorderStyle.FixedDialog;
                MaximizeBox = false;
                MinimizeBox = false;
                Name = "CustomizeDialog";
                ShowInTaskbar = false;
                StartPosition = FormStartPosition.CenterParent;
                Text = "Customize toolbar";
                ResumeLayout(false);
            }
        }
    }
}
