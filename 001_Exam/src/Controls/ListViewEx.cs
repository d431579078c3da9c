/*
 * A ListView that hides its native vertical scrollbar unless VerticalScrollbar is true, and holds
 * a reference to an external LMVScrollBar in AlVScroll. The WS_VSCROLL bit (0x00200000) is
 * stripped in two places: in CreateParams when the window is created, and in WndProc before each
 * non-client size calculation. Changing VerticalScrollbar recreates the handle so CreateParams
 * runs again. GetWindowLong and SetWindowLong choose the 32- or 64-bit user32 entry point by
 * pointer size. The colour properties store a value and invalidate, and the paint overrides only
 * call the base.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Exam.Controls
{
    /// <summary>
    /// 扩展的ListView
    /// </summary>
    public class ListViewEx : ListView
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public ListViewEx()
        {
            // BackColor is overridden to return _backColor, so the control reports Transparent
            // until a colour is set.
            _baseColor = Color.White;
            _backColor = Color.Transparent;
            _borderColor = Color.White;
            _pageColor = Color.White;
            // ResizeRedraw repaints the whole control on resize, and AllPaintingInWmPaint with
            // OptimizedDoubleBuffer paints in a single buffered pass; UpdateStyles applies the
            // flags to the existing window.
            SetStyle(ControlStyles.ResizeRedraw |
                     ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.OptimizedDoubleBuffer, true);
            UpdateStyles();

            this.BorderStyle = BorderStyle.None;
        }

        #region "绑定滚动条属性"

        /// <summary>
        /// The setter only stores the reference; unlike VerticalScrollbar it neither invalidates
        /// nor recreates the handle.
        /// </summary>
        private LMVScrollBar alVScroll;

        /// <summary>
        /// 绑定滚动条
        /// </summary>
        [Category("小林自定义属性")]
        [Description("绑定的滚动条")]
        public LMVScrollBar AlVScroll
        {
            get { return alVScroll; }
            set { alVScroll = value; }
        }

        #endregion "绑定滚动条属性"

        #region "重绘ListView"

        /// <summary>
        /// 增加重绘内容
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
        }

        /// <summary>
        /// Draws an item in a ListView using owner drawing.
        /// </summary>
        /// <param name="e">The event data.</param>
        protected override void OnDrawItem(DrawListViewItemEventArgs e)
        {
            base.OnDrawItem(e);
        }

        #endregion "重绘ListView"

        #region "Window消息处理者 删除滚动条闪动"

        /// <summary>
        /// GetWindowLong and SetWindowLong are the 32-bit exports and the Ptr variants are the
        /// 64-bit ones; the static wrappers below choose between them at run time.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetWindowLong", CharSet = CharSet.Auto)]
        public static extern IntPtr GetWindowLong32(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll", EntryPoint = "GetWindowLongPtr", CharSet = CharSet.Auto)]
        public static extern IntPtr GetWindowLongPtr64(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll", EntryPoint = "SetWindowLong", CharSet = CharSet.Auto)]
        public static extern IntPtr SetWindowLongPtr32(IntPtr hWnd, int nIndex, int dwNewLong);

        [DllImport("user32.dll", EntryPoint = "SetWindowLongPtr", CharSet = CharSet.Auto)]
        public static extern IntPtr SetWindowLongPtr64(IntPtr hWnd, int nIndex, int dwNewLong);

        /// <summary>
        /// Defaults to false, so the native vertical bar is hidden from the first handle creation.
        /// </summary>
        private bool verticalScrollbar;

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams result = base.CreateParams;
                // Clearing only that bit leaves every other style flag as the base ListView set
                // it; a style of 0x50200000 becomes 0x50000000.
                if (!this.verticalScrollbar)
                    result.Style &= ~0x00200000;
                return result;
            }
        }

        public virtual bool VerticalScrollbar
        {
            get
            {
                return this.verticalScrollbar;
            }
            set
            {
                if (this.verticalScrollbar != value)
                {
                    this.verticalScrollbar = value;
                    // Recreating the window is what makes the new setting take effect, because
                    // CreateParams is read only at creation.
                    this.RecreateHandle();
                }
            }
        }

        protected override void WndProc(ref Message m)
        {
            // 0x0083 is WM_NCCALCSIZE; the list view can turn its own vertical bar back on as
            // items change, so the style is checked again before each non-client layout pass,
            // unless VerticalScrollbar asks for the native bar.
            if (m.Msg == 0x0083 && !this.verticalScrollbar)
            {
                // -16 is GWL_STYLE, the window's basic style flags.
                int style = GetWindowLong(this.Handle, -16);
                // The style is written only when the bit is actually set, so most non-client
                // passes make no SetWindowLong call.
                if ((style & 0x200000) == 0x200000)
                    SetWindowLong(this.Handle, -16, style & ~0x200000);
            }
            base.WndProc(ref m);
        }

        public static int GetWindowLong(IntPtr hWnd, int nIndex)
        {
            int result;
            // IntPtr.Size is 4 in a 32-bit process; on 64-bit the pointer result is narrowed to
            // its low 32 bits, which hold the style flags.
            if (IntPtr.Size == 4)
            {
                result = (int)GetWindowLong32(hWnd, nIndex);
            }
            else
            {
                result = (int)(long)GetWindowLongPtr64(hWnd, nIndex);
            }
            return result;
        }

        public static int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong)
        {
            int result;
            if (IntPtr.Size == 4)
            {
                result = (int)SetWindowLongPtr32(hWnd, nIndex, dwNewLong);
            }
            else
            {
                result = (int)(long)SetWindowLongPtr64(hWnd, nIndex, dwNewLong);
            }
            return result;
        }

        #endregion "Window消息处理者 删除滚动条闪动"

        #region "私有变量及自定义属性扩展"

        private Color _baseColor;
        private Color _backColor;
        private Color _borderColor;
        private Color _pageColor;

        [Category("自定义属性")]
        [DefaultValue(typeof(Color), "White")]
        public Color BaseColor
        {
            get
            {
                return _baseColor;
            }
            set
            {
                _baseColor = value;
                // Passing true also invalidates child windows such as the column header.
                this.Invalidate(true);
            }
        }

        /// <summary>
        /// The DefaultValue attributes in this region match the constructor values (White,
        /// Transparent).
        /// </summary>
        [Category("自定义属性")]
        [DefaultValue(typeof(Color), "Transparent")]
        public override Color BackColor
        {
            // Both accessors use only _backColor; the value is never passed to base.BackColor.
            get
            {
                return _backColor;
            }
            set
            {
                _backColor = value;
                this.Invalidate(true);
            }
        }

        [Category("自定义属性")]
        [DefaultValue(typeof(Color), "White")]
        public Color BorderColor
        {
            get
            {
                return _borderColor;
            }
            set
            {
                _borderColor = value;
                this.Invalidate(true);
            }
        }

        #endregion "私有变量及自定义属性扩展"
    }
}
