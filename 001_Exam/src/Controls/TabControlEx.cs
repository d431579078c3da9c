/*
 * Draws a skinned tab strip itself instead of using the system look. OnPaint fills the background
 * and stretches a title skin across the header. It then paints the page area and the skins for the
 * selected and hovered tabs, and finally puts a 48x48 icon on each tab and a logo at the top
 * right. No hover state is stored: mouse moves and leaves only invalidate, and each paint reads
 * the cursor position again. _isFocus links the parts: a left click on the arrow rectangle sets
 * it, painting then shows the selected tab's ContextMenuStrip, and that menu's Closed handler
 * clears it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Exam.Controls
{
    public class TabControlEx : TabControl
    {
        /// <summary>
        /// Public list that OnPaint reads by tab index; the constructor fills it with 48x48, 32-bit
        /// images.
        /// </summary>
        public System.Windows.Forms.ImageList imglist;
        /// <summary>
        /// Header skin that DrawImage cuts into three slices to fit the control's width.
        /// </summary>
        private Image _titleBackground = global::Exam.Properties.Resources.toolbar_normal;
        // Each Resources read makes a new bitmap, so the skins painted on every mouse move are read once.
        private Image _pushedImage = global::Exam.Properties.Resources.toolbar_pushed;
        private Image _hoverImage = global::Exam.Properties.Resources.toolbar_hover;
        private Image _logo = global::Exam.Properties.Resources.Logo128x64b;
        private System.Drawing.Color _baseColor = Color.White;
        private System.Drawing.Color _backColor = Color.Transparent;
        private System.Drawing.Color _borderColor = Color.White;
        private System.Drawing.Color _pageColor = Color.White;
        /// <summary>
        /// While true, every paint of the selected tab shows that tab's menu and uses the pushed
        /// arrow image.
        /// </summary>
        private bool _isFocus = false;
        /// <summary>
        /// Stays Empty until the selected tab, with a menu, is painted under the cursor. It then
        /// sits at that tab's top-right corner, sized to the arrow image; while Empty, Contains is
        /// false, so no click sets _isFocus.
        /// </summary>
        private Rectangle _btnArrowRect = Rectangle.Empty;

        public TabControlEx()
        {
            imglist = null;
            // With UserPaint, double buffering and painting only in WM_PAINT, OnPaint draws the
            // whole control. ResizeRedraw repaints everything on a resize, so the stretched skin
            // and the logo placed from the right edge follow the width.
            this.SetStyle(ControlStyles.UserPaint |
                   ControlStyles.ResizeRedraw |
                   ControlStyles.SupportsTransparentBackColor |
                   ControlStyles.AllPaintingInWmPaint |
                   ControlStyles.OptimizedDoubleBuffer, true);
            // 应用绘制方案:
            this.UpdateStyles();
            SizeMode = TabSizeMode.Fixed;
            // Fixed mode makes every tab 74 by 82, and the icon centering in OnPaint is worked out
            // from these sizes.
            ItemSize = new Size(74, 82);

            imglist = new ImageList();
            imglist.ImageSize=new Size(48,48);
            imglist.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            imglist.Images.Add(global::Exam.Properties.Resources.我的学习);
            imglist.Images.Add(global::Exam.Properties.Resources.选择题库);
            imglist.Images.Add(global::Exam.Properties.Resources.错题强化);
             imglist.Images.Add(global::Exam.Properties.Resources.收藏试题);
             imglist.Images.Add(global::Exam.Properties.Resources.做题笔记);
             imglist.Images.Add(global::Exam.Properties.Resources.考试记录);
             imglist.Images.Add(global::Exam.Properties.Resources.师生互动);
             imglist.Images.Add(global::Exam.Properties.Resources.视频讲解);

        }
        [DefaultValue(typeof(Color), "White"), Category("自定义属性")]
        public Color BaseColor
        {
            get
            {
                return _baseColor;
            }
            set
            {
                _baseColor = value;
                Invalidate(true);
            }
        }
        /// <summary>
        /// Keeps its own field instead of the base value; DrawBackground uses it only while Enabled
        /// and uses SystemColors.Control otherwise.
        /// </summary>
        [DefaultValue(typeof(Color), "Transparent"), Category("自定义属性")]
        public override Color BackColor
        {
            get
            {
                return _backColor;
            }
            set
            {
                _backColor = value;
                Invalidate(true);
            }
        }
        [DefaultValue(typeof(Color), "White"), Category("自定义属性")]
        public Color BorderColor
        {
            get
            {
                return _borderColor;
            }
            set
            {
                _borderColor = value;
                Invalidate(true);
            }
        }
        [Category("自定义属性"), Description("所有TabPage的背景颜色")]
        public Color PageColor
        {
            get
            {
                return _pageColor;
            }
            // Only pages present at the time of the set take the color.
            set
            {
                _pageColor = value;
                if (TabPages.Count > 0)
                {
                    for (int i = 0; i < TabPages.Count; i++)
                    {
                        TabPages[i].BackColor = _pageColor;
                    }
                }
                Invalidate(true);
            }
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBilinear;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            DrawBackground(g);
            DrawTabPages(g);
            // For a tab rectangle at Y=2 the icon is placed (74-48)/2 = 13 to the right of the
            // tab's X. Its Y is 2 + (82-48)/2 - (2+5) = 12.
            for (int i = 0; i < TabCount; i++)
            {

                Rectangle r = GetTabRect(i);
                r.Width = 48;
                r.Height = 48;
                r.X += (ItemSize.Width - r.Width) / 2;
                r.Y += (ItemSize.Height - r.Height) / 2 - (GetTabRect(i).Y + 5);//要显示的图片垂直位置
                // Icons are indexed by tab position, so tab order must match image order; a tab
                // beyond the images has no icon.
                if (i < imglist.Images.Count)
                    e.Graphics.DrawImage(imglist.Images[i], r);

            }
            // The 128x64 logo starts 150 pixels left of the right edge, 8 down, so it ends 22
            // pixels from the edge.
            System.Drawing.Point logoLocation = new Point(Width - 150 , 8);
            Rectangle logoRect = new Rectangle(logoLocation, new Size(128, 64));
            e.Graphics.DrawImage(_logo, logoRect);
        }
        protected override void OnTabIndexChanged(EventArgs e)
        {
            base.OnTabIndexChanged(e);
        }
        /// <summary>
        /// Repainting lets DrawTabPages pick hover skins from the current cursor position.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (!DesignMode)
                Invalidate();
        }
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (!DesignMode)
                Invalidate();
        }

        /// <summary>
        /// Only a left click inside the arrow rectangle arms the menu, and only that rectangle is
        /// repainted.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (!DesignMode)
            {
                if (e.Button == MouseButtons.Left)
                {
                    if (_btnArrowRect.Contains(e.Location))
                    {
                        _isFocus = true;
                        Invalidate(_btnArrowRect);
                    }
                }
            }
        }


        protected override void WndProc(ref Message m)
        {
            // Message 0x7b is swallowed; every other message goes to the base handler.
            if (m.Msg == 0x7b)
            {
            }
            else
            {
                base.WndProc(ref m);
            }
        }
        private void DrawBackground(Graphics g)
        {
            using (SolidBrush b = new SolidBrush(Enabled ? _backColor : SystemColors.Control))
            {
                g.FillRectangle(b, ClientRectangle);
            }
            // The header strip starts at (2,2), as tall as a tab, across the width less 2 pixels.
            Rectangle r = new Rectangle(2, 2, Width - 2, ItemSize.Height);
            DrawImage(g, _titleBackground, r);

        }
        /// <summary>
        /// Slices the image as three parts: 5-pixel left and right edges that only stretch
        /// vertically, and a middle that takes the rest. For a 74-wide rect the middle is 64 wide,
        /// drawn from the image's centre columns.
        /// </summary>
        private void DrawImage(Graphics g, Image image, Rectangle rect)
        {
            //left
            g.DrawImage(image, new Rectangle(rect.X, rect.Y, 5, rect.Height), 0, 0, 5, image.Height, GraphicsUnit.Pixel);
            //center
            g.DrawImage(image, new Rectangle(rect.X + 5, rect.Y, rect.Width - 10, rect.Height), 5, 0, image.Width - 10, image.Height, GraphicsUnit.Pixel);
            //right
            g.DrawImage(image, new Rectangle(rect.X + rect.Width - 5, rect.Y, 5, rect.Height), image.Width - 5, 0, 5, image.Height, GraphicsUnit.Pixel);
        }
        /// <summary>
        /// Disarms the menu once it closes, so later paints stop showing it.
        /// </summary>
        private void contextMenuStrip_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            _isFocus = false;
            Invalidate(_btnArrowRect);
        }
        private void DrawTabPages(Graphics g)
        {
            using (SolidBrush sbr = new SolidBrush(_pageColor))
            {
                int x = 0;
                int y = ItemSize.Height;
                int width = this.Width;
                int height = this.Height - ItemSize.Height;
                // The page area starts 2 pixels below the header.
                g.FillRectangle(sbr, x, y + 2, width - 1, height + 2);
            }
            Rectangle rect = Rectangle.Empty;
            // The cursor is read here instead of taken from an event, since painting can be
            // started by moves, leaves or resizes.
            Point mousePos = this.PointToClient(Control.MousePosition);
            for (int i = 0; i < TabCount; i++)
            {
                TabPage tp = TabPages[i];
                rect = GetTabRect(i);
                Image selectedImage = null;
                Image arrowImage = null;
                if (SelectedIndex == i)
                {
                    selectedImage = _pushedImage;
                    // Menu anchor, in screen coordinates, is 5 pixels below the arrow rectangle's
                    // bottom-left corner.
                    Point point = PointToScreen(new Point(_btnArrowRect.Left, _btnArrowRect.Top + _btnArrowRect.Height + 5));
                    ContextMenuStrip mnuStrip = TabPages[i].ContextMenuStrip;
                    if (mnuStrip != null)
                    {
                        // Removing before adding keeps one subscription, although this runs on
                        // every paint.
                        mnuStrip.Closed -= new ToolStripDropDownClosedEventHandler(contextMenuStrip_Closed);
                        mnuStrip.Closed += new ToolStripDropDownClosedEventHandler(contextMenuStrip_Closed);
                        // Menus that would end within 20 pixels of their screen's right edge are
                        // pulled left, leaving a 50 pixel margin.
                        if (point.X + mnuStrip.Width > Screen.FromPoint(point).WorkingArea.Right - 20)
                        {
                            point.X = Screen.FromPoint(point).WorkingArea.Right - mnuStrip.Width - 50;
                        }
                        // Under the cursor, the arrow image and its rectangle are refreshed.
                        // Elsewhere, an armed menu is shown again at the last rectangle.
                        if (rect.Contains(mousePos))
                        {
                            if (_isFocus)
                            {
                                arrowImage = _pushedImage;
                                mnuStrip.Show(point);
                            }
                            else
                            { arrowImage = _hoverImage; }
                            _btnArrowRect = new Rectangle(rect.X + rect.Width - arrowImage.Width, rect.Y, arrowImage.Width, arrowImage.Height);
                        }
                        else if (_isFocus)
                        {
                            arrowImage = _pushedImage;
                            mnuStrip.Show(point);
                        }
                    }
                }
                else if (rect.Contains(mousePos))
                {
                    selectedImage = _hoverImage;
                }
                if (selectedImage != null)
                {
                    // The selected skin is widened 1 pixel on each side, or 2 for the last tab.
                    if (SelectedIndex == i)
                    {
                        if (SelectedIndex == TabCount - 1)
                            rect.Inflate(2, 0);
                        else
                            rect.Inflate(1, 0);
                    }
                    DrawImage(g, selectedImage, rect);
                    if (arrowImage != null)
                    {
                        g.DrawImage(arrowImage, _btnArrowRect);
                    }
                }
                // The label is moved 28 down and 1 right of the tab rectangle and drawn in white.
                rect.Y += 28;
                rect.X += 1;

                TextRenderer.DrawText(g, tp.Text, tp.Font, rect, Color.White);
            }
        }
    }
}
