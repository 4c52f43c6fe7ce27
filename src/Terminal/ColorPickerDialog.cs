/*
 * A tool window of colour swatches placed at a screen point the caller gives. A swatch click, or a
 * confirmed system colour dialog, stores the colour in selected and sets DialogResult to OK, which
 * closes the modal form; the caller then reads the colour through uo. Cancel and Escape close it
 * as Cancel with selected unchanged, and cancelling the system dialog keeps the picker open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Terminal
{
    /// <summary>
    /// A palette of colours that opens at a given screen point. Clicking a colour chooses it and
    /// closes with OK; "More..." offers every colour through the system colour dialog.
    /// </summary>
    public class ColorPickerDialog : Form
    {
        private static readonly Color[] Palette = {
            Color.Black, Color.White, Color.Gray, Color.DimGray, Color.Silver, Color.DarkGray,
            Color.Red, Color.DarkRed, Color.Lime, Color.Green, Color.Blue, Color.DodgerBlue,
            Color.Yellow, Color.Olive, Color.Cyan, Color.Teal, Color.Magenta, Color.Purple,
            Color.Orange, Color.Brown, Color.Pink, Color.Navy, Color.LightGreen, Color.LightBlue };

        private Color selected = Color.Black;
        private Button moreButton;
        private Button cancelButton;

        public ColorPickerDialog(int x, int y)
        {
            InitializeComponent();
            // This works because InitializeComponent sets StartPosition to Manual; without Manual
            // the form would ignore this location.
            Location = new Point(x, y);
        }

        /// <summary>The colour chosen.</summary>
        public Color uo()
        {
            return selected;
        }

        private void swatch_Click(object sender, EventArgs e)
        {
            selected = ((Button)sender).BackColor;
            DialogResult = DialogResult.OK;
        }

        private void moreButton_Click(object sender, EventArgs e)
        {
            using (ColorDialog dialog = new ColorDialog())
            {
                dialog.Color = selected;
                dialog.FullOpen = true;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    selected = dialog.Color;
                    DialogResult = DialogResult.OK;
                }
            }
        }

        /// <summary>
        /// The 24 colours are laid out six to a row in 26-pixel steps: i = 13 goes to column 1, row
        /// 2, at (32, 58).
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            for (int i = 0; i < Palette.Length; i++)
            {
                Button swatch = new Button();
                swatch.BackColor = Palette[i];
                swatch.FlatStyle = FlatStyle.Flat;
                swatch.Location = new Point(6 + (i % 6) * 26, 6 + (i / 6) * 26);
                swatch.Name = "swatch" + i;
                swatch.Size = new Size(22, 22);
                swatch.Click += new EventHandler(swatch_Click);
                Controls.Add(swatch);
            }
            moreButton = new Button();
            moreButton.Location = new Point(6, 114);
            moreButton.Name = "moreButton";
            moreButton.Size = new Size(72, 24);
            moreButton.Text = "More...";
            moreButton.Click += new EventHandler(moreButton_Click);
            cancelButton = new Button();
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Location = new Point(84, 114);
            cancelButton.Name = "cancelButton";
            cancelButton.Size = new Size(72, 24);
            cancelButton.Text = "Cancel";
            Controls.Add(moreButton);
            Controls.Add(cancelButton);
            CancelButton = cancelButton;
            ClientSize = new Size(164, 144);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Name = "ColorPickerDialog";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Text = "Colour";
            ResumeLayout(false);
        }
    }
}
