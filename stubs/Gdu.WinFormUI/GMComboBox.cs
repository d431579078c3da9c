// Stand-in for the combo box of the Gdu.WinFormUI library (no package is served), written from its
// callers here: a standard ComboBox; with ItemDrawMode Owner it draws its items itself at
// ItemHeight, highlighting the item under the mouse when HotTrackItems is on and drawing the focus
// rectangle only when DrawFocusRect is on.
using System.Drawing;
using System.Windows.Forms;

namespace Gdu.WinFormUI
{
    public enum ListDrawMode
    {
        Normal = 0,
        Owner = 1,
    }

    public class GMComboBox : ComboBox
    {
        private ListDrawMode itemDrawMode;

        public bool DrawFocusRect { get; set; } = true;
        public bool DropDownResizable { get; set; }
        public bool HotTrackItems { get; set; } = true;

        public ListDrawMode ItemDrawMode
        {
            get { return itemDrawMode; }
            set { itemDrawMode = value; DrawMode = value == ListDrawMode.Owner ? DrawMode.OwnerDrawFixed : DrawMode.Normal; }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            if (e.Index < 0) return;
            bool hot = (e.State & DrawItemState.Selected) != 0 && (HotTrackItems || e.Index == SelectedIndex);
            using (SolidBrush b = new SolidBrush(hot ? SystemColors.Highlight : BackColor))
                e.Graphics.FillRectangle(b, e.Bounds);
            TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), Font, e.Bounds,
                hot ? SystemColors.HighlightText : ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            if (DrawFocusRect) e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }
}
