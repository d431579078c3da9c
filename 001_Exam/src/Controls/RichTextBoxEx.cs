using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Exam.Controls
{
    /// <summary>
    /// 扩展的RichTextBox：四边内边距（EM_SETRECT）与带隐藏链接的文字
    /// </summary>
    public class RichTextBoxEx : RichTextBox
    {
        private const int EM_SETRECT = 0xB3;
        private int topMargin, leftMargin, rightMargin, bottomMargin;

        public int TopMargin { get { return topMargin; } set { topMargin = value; SetRect(); } }
        public int LeftMargin { get { return leftMargin; } set { leftMargin = value; SetRect(); } }
        /// <summary>
        /// Inner right padding; hides RichTextBox.RightMargin (the line width).
        /// </summary>
        public new int RightMargin { get { return rightMargin; } set { rightMargin = value; SetRect(); } }
        public int BottomMargin { get { return bottomMargin; } set { bottomMargin = value; SetRect(); } }

        private readonly HashSet<string> links = new HashSet<string>();

        /// <summary>
        /// 在position处插入显示为text、带隐藏链接hyperlink的文字 (replacing as many characters as text has):
        /// "text#hyperlink", the text blue and the rest hidden in the background colour (Mono's rich text box
        /// keeps neither hidden text nor the link format). A click on the text raises LinkClicked with
        /// "text#hyperlink".
        /// </summary>
        public void InsertLink(string text, string hyperlink, int position)
        {
            Select(position, text.Length);
            SelectedText = text + "#" + hyperlink;
            Select(position, text.Length);
            SelectionColor = Color.Blue;
            Select(position + text.Length, hyperlink.Length + 1);
            SelectionColor = BackColor;
            Select(position + text.Length + hyperlink.Length + 1, 0);
            links.Add(text + "#" + hyperlink);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            int at = GetCharIndexFromPosition(e.Location);
            foreach (string link in links)
                for (int i = Text.IndexOf(link); i >= 0; i = Text.IndexOf(link, i + 1))
                    if (at >= i && at < i + link.IndexOf('#'))
                    {
                        OnLinkClicked(new LinkClickedEventArgs(link));
                        return;
                    }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            SetRect();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            SetRect();
        }

        /// <summary>
        /// Sends EM_SETRECT through the control's own window procedure, so a platform that does
        /// not know the message (Mono) simply ignores it.
        /// </summary>
        private void SetRect()
        {
            if (!IsHandleCreated) return;
            IntPtr rect = Marshal.AllocHGlobal(16);
            try
            {
                Marshal.WriteInt32(rect, 0, leftMargin);
                Marshal.WriteInt32(rect, 4, topMargin);
                Marshal.WriteInt32(rect, 8, Math.Max(leftMargin, ClientSize.Width - rightMargin));
                Marshal.WriteInt32(rect, 12, Math.Max(topMargin, ClientSize.Height - bottomMargin));
                Message m = Message.Create(Handle, EM_SETRECT, IntPtr.Zero, rect);
                DefWndProc(ref m);
            }
            finally
            {
                Marshal.FreeHGlobal(rect);
            }
        }
    }
}
