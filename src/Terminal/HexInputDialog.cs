/*
 * A modal prompt with one upper-cased box of at most two characters. OK has no DialogResult of its
 * own; its handler checks the code first, so Enter with a bad code keeps the dialog open.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Terminal
{
    /// <summary>
    /// Asks for the hex code of one character; the HEX command types that character.
    /// </summary>
    public class HexInputDialog : Form
    {
        public TextBox A;
        private Label label1;
        private Button okButton;
        private Button cancelButton;

        public HexInputDialog()
        {
            InitializeComponent();
        }

        /// <summary>Refuses a code that is not one or two hex digits.</summary>
        private void okButton_Click(object sender, System.EventArgs e)
        {
            string code = A.Text.Trim();
            // Blank input fails here, and each remaining character must be a hex digit: "7F" and
            // "A" pass, "G1" fails.
            bool valid = code.Length > 0;
            foreach (char c in code)
                valid = valid && System.Uri.IsHexDigit(c);
            if (!valid)
            {
                MessageBox.Show(this, "Type the character's code as one or two hex digits (00 to FF).", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            label1 = new Label();
            A = new TextBox();
            okButton = new Button();
            cancelButton = new Button();
            SuspendLayout();
            label1.AutoSize = true;
            label1.Location = new Point(12, 15);
            label1.Name = "label1";
            label1.Text = "Hex code:";
            A.CharacterCasing = CharacterCasing.Upper;
            A.Location = new Point(90, 12);
            A.MaxLength = 2;
            A.Name = "A";
            A.Size = new Size(60, 20);
            okButton.Click += new System.EventHandler(okButton_Click);
            okButton.Location = new Point(12, 44);
            okButton.Name = "okButton";
            okButton.Size = new Size(75, 23);
            okButton.Text = "OK";
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Location = new Point(93, 44);
            cancelButton.Name = "cancelButton";
            cancelButton.Size = new Size(75, 23);
            cancelButton.Text = "Cancel";
            AcceptButton = okButton;
            CancelButton = cancelButton;
            ClientSize = new Size(180, 78);
            Controls.Add(label1);
            Controls.Add(A);
            Controls.Add(okButton);
            Controls.Add(cancelButton);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "HexInputDialog";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Hex character";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
