// Stand-in for Paway.Windows.Forms.QQTextBoxEx (Paway.dll): a text box with a grey hint shown
// while it is empty and unfocused, and an optional icon at its right edge.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Paway.Windows.Forms
{
    public class QQTextBoxEx : TextBox
    {
        private readonly Label water = new Label { Dock = DockStyle.Fill, BackColor = Color.Transparent, ForeColor = Color.DarkGray, Cursor = Cursors.IBeam };
        private readonly PictureBox icon = new PictureBox { Dock = DockStyle.Right, Width = 20, SizeMode = PictureBoxSizeMode.CenterImage, Visible = false };

        public QQTextBoxEx()
        {
            water.Click += (s, e) => Focus();
            Controls.Add(water);
            Controls.Add(icon);
            UpdateWater();
        }

        /// <summary>Hint text shown while the box is empty and unfocused.</summary>
        public string WaterText { get { return water.Text; } set { water.Text = value ?? ""; UpdateWater(); } }

        public Color WaterColor { get { return water.ForeColor; } set { water.ForeColor = value; } }

        /// <summary>Image shown at the right edge; null hides it.</summary>
        public Image Icon { get { return icon.Image; } set { icon.Image = value; icon.Visible = value != null; } }

        /// <summary>Whether the icon acts as a button (hand cursor).</summary>
        public bool IconIsButton { get { return icon.Cursor == Cursors.Hand; } set { icon.Cursor = value ? Cursors.Hand : Cursors.Default; } }

        public char IsPasswordChat { get { return PasswordChar; } set { PasswordChar = value; } }

        public bool IsSystemPasswordChar { get { return UseSystemPasswordChar; } set { UseSystemPasswordChar = value; } }

        private void UpdateWater()
        {
            water.Visible = water.Text.Length > 0 && TextLength == 0 && !Focused;
        }

        protected override void OnTextChanged(EventArgs e) { UpdateWater(); base.OnTextChanged(e); }

        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); UpdateWater(); }

        protected override void OnLostFocus(EventArgs e) { base.OnLostFocus(e); UpdateWater(); }
    }
}
