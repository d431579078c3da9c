// Stand-in for the button of the Gdu.WinFormUI library (no package is served), written from its
// callers here: a standard Button that, once given a theme through SetNewTheme, paints itself in
// its BackColor (the theme's BackColorDisabled when disabled) with the text in the theme's normal,
// hover or pressed colour. The designer's fore-image and path settings are kept as set.
using System.Drawing;
using System.Windows.Forms;

namespace Gdu.WinFormUI
{
    public enum ButtonImageAlignment
    {
        None = 0,
        Left = 1,
        LeftAndText = 2,
        RightCenter = 3,
    }

    public static class MyGraphics
    {
        public enum RoundStyle
        {
            None = 0,
        }
    }

    public class ButtonColorTable
    {
        public Color BackColorDisabled { get; set; } = SystemColors.ControlDark;
        public Color ForeColorNormal { get; set; } = SystemColors.ControlText;
        public Color ForeColorHover { get; set; } = SystemColors.ControlText;
        public Color ForeColorPressed { get; set; } = SystemColors.ControlText;
    }

    public class GMButtonThemeBase
    {
        public MyGraphics.RoundStyle RoundedStyle { get; set; }
        public ButtonColorTable ColorTable { get; set; } = new ButtonColorTable();
    }

    public class GMButton : Button
    {
        private GMButtonThemeBase theme;
        private bool hover, pressed;

        public Image ForeImage { get; set; }
        public Size ForeImageSize { get; set; }
        public ButtonImageAlignment ForePathAlign { get; set; }
        public object ForePathGetter { get; set; }
        public Size ForePathSize { get; set; }
        public int SpaceBetweenPathAndText { get; set; }

        public void SetNewTheme(GMButtonThemeBase theme)
        {
            this.theme = theme;
            Invalidate();
        }

        protected override void OnMouseEnter(System.EventArgs e) { hover = true; Invalidate(); base.OnMouseEnter(e); }
        protected override void OnMouseLeave(System.EventArgs e) { hover = pressed = false; Invalidate(); base.OnMouseLeave(e); }
        protected override void OnMouseDown(MouseEventArgs e) { pressed = e.Button == MouseButtons.Left; Invalidate(); base.OnMouseDown(e); }
        protected override void OnMouseUp(MouseEventArgs e) { pressed = false; Invalidate(); base.OnMouseUp(e); }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (theme == null) { base.OnPaint(e); return; }
            ButtonColorTable c = theme.ColorTable ?? new ButtonColorTable();
            Color back = !Enabled ? c.BackColorDisabled : hover && !pressed ? ControlPaint.Light(BackColor, 0.3f) : BackColor;
            Color fore = !Enabled || !hover ? c.ForeColorNormal : pressed ? c.ForeColorPressed : c.ForeColorHover;
            using (SolidBrush b = new SolidBrush(back))
                e.Graphics.FillRectangle(b, ClientRectangle);
            TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, fore,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }
    }
}
