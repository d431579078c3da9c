/*
 * Builds RTF fragments and inserts them into a WinForms RichTextBox. It can insert either a
 * picture or a text with a hidden link target. InsertImage joins an RTF header, a font table from
 * GetFontTable, a \pict group sized by GetImagePrefix, and the picture's hex data from
 * GetRtfImage. GetRtfImage records the image into an enhanced metafile and has GDI+ convert it to
 * Windows metafile bytes. InsertLink writes escaped visible text plus hidden text, selects both,
 * and marks them as a link through SetSelectionStyle, which sends EM_SETCHARFORMAT. The only
 * shared state is the static font-family map, filled once by the static constructor.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;

namespace Exam.App_Code
{
    /// <summary>
    /// RTB 插入 RTF 图片
    /// </summary>
    public class RTB_InsertImg
    {
        /// <summary>
        /// Managed copy of the rich edit CHARFORMAT2 structure. The fields must keep this order and
        /// these types, since they are copied byte for byte into native memory. Pack=4 and
        /// CharSet.Auto make the layout and the 32-char face name match what the control reads.
        /// Only cbSize, dwMask and dwEffects are set in this class; the rest stay zero.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack=4)]
        private struct CHARFORMAT2_STRUCT
        {
            public uint cbSize;
            public uint dwMask;
            public uint dwEffects;
            public int yHeight;
            public int yOffset;
            public int crTextColor;
            public byte bCharSet;
            public byte bPitchAndFamily;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public char[] szFaceName;
            public ushort wWeight;
            public ushort sSpacing;
            public int crBackColor;
            public int lcid;
            public int dwReserved;
            public short sStyle;
            public short wKerning;
            public byte bUnderlineType;
            public byte bAnimation;
            public byte bRevAuthor;
            public byte bReserved1;
        }

        /// <summary>
        /// SendMessage returns only after the control has handled the message, so a buffer passed
        /// in lParam only needs to live for the call.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);


        /// <summary>
        /// Flags for GdipEmfToWmfBits; only the default value is passed in this class.
        /// </summary>
        public const int EmfToWmfBitsFlagsDefault = 0x00000000;
        public const int EmfToWmfBitsFlagsEmbedEmf = 0x00000001;
        public const int EmfToWmfBitsFlagsIncludePlaceable = 0x00000002;
        public const int EmfToWmfBitsFlagsNoXORClip = 0x00000004;
        /// <summary>
        /// Converts an enhanced metafile handle into Windows metafile bytes; with a null buffer and
        /// size 0 it returns the byte count the buffer needs.
        /// </summary>
        [DllImport("gdiplus.dll", EntryPoint = "GdipEmfToWmfBits")]
        public static extern uint GdipEmfToWmfBits(IntPtr _hEmf, uint _bufferSize, byte[] _buffer, int _mappingMode, int _flags);

        /// <summary>
        /// Maps a generic font family name to the RTF family control word; the "DEFAULT" entry
        /// holds the fallback \fnil.
        /// </summary>
        static HybridDictionary rtfFontFamily;

        static RTB_InsertImg()
        {
            rtfFontFamily = new HybridDictionary();
            rtfFontFamily.Add(FontFamily.GenericMonospace.Name, "\\fmodern");
            rtfFontFamily.Add(FontFamily.GenericSansSerif.Name, "\\fswiss");
            rtfFontFamily.Add(FontFamily.GenericSerif.Name, "\\froman");
            rtfFontFamily.Add("DEFAULT", "\\fnil");
        }

        /// <summary>
        /// 根据字体信息 组建 FONT table 信息
        /// </summary>
        /// <param name="_font"></param>
        /// <returns></returns>
        private static string GetFontTable(Font _font)
        {
            // Example: a font whose family name matches GenericSerif gives
            // "{\fonttbl{\f0\froman\fcharset0 <font name>;}}" plus a newline, and any other family
            // gets \fnil. Index \f0 is the font that \deff0 in InsertImage's header makes the
            // default.
            StringBuilder builder = new StringBuilder();
            builder.Append("{\\fonttbl{\\f0");
            if (rtfFontFamily.Contains(_font.FontFamily.Name))
                builder.Append(rtfFontFamily[_font.FontFamily.Name]);
            else
                builder.Append(rtfFontFamily["DEFAULT"]);
            builder.Append("\\fcharset0 ");
            builder.Append(_font.Name);
            builder.Append(";}}\n");
            return builder.ToString();
        }

        /// <summary>
        /// 插入RTF 图片
        /// </summary>
        /// <param name="rtb"></param>
        /// <param name="image"></param>
        /// <param name="SelectIndex"></param>
        public static void InsertImage(RichTextBox rtb, Image image, int SelectIndex)
        {
            StringBuilder rtf = new StringBuilder();
            // \ansicpg936 sets the header's code page, and \deff0 points at font 0 of the table
            // appended next.
            rtf.Append(@"{\rtf1\ansi\ansicpg936\deff0\deflang1033");
            //font table
            rtf.Append(GetFontTable(rtb.Font));
            //image property
            rtf.Append(GetImagePrefix(rtb, image));
            //image re rendering
            rtf.Append(GetRtfImage(rtb, image));
            rtf.Append("}");
            // SelectionStart is set before SelectedRtf because SelectedRtf writes at the current
            // selection.
            rtb.SelectionStart = SelectIndex;
            rtb.SelectedRtf = rtf.ToString();
        }

        /// <summary>
        /// 插入RTF链接
        /// </summary>
        /// <param name="rtb"></param>
        /// <param name="text"></param>
        /// <param name="hyperlink"></param>
        /// <param name="position"></param>
        public static void InsertLink(RichTextBox rtb,string text, string hyperlink, int position)
        {
            // Position may equal Text.Length, which appends at the end; anything outside
            // 0..Text.Length throws before the control is touched.
            if (position < 0 || position > rtb.Text.Length)
                throw new ArgumentOutOfRangeException(Resource.StringResource.ArgumentOutOf);
            // Inserted at position: no existing text is replaced.
            rtb.SelectionStart = position;
            rtb.SelectionLength = 0;
            // \v starts hidden text and \v0 ends it, so "#" and the link follow the shown text but
            // stay invisible. RtfText turns each input char into one control character, and the
            // selection lengths below rely on that.
            rtb.SelectedRtf = @"{\rtf1\ansi " + RtfText(text) + @"\v #" + RtfText(hyperlink) + @"\v0}";
            //makes the link, selection and hyperLink
            rtb.Select(position, text.Length + hyperlink.Length + 1);
            //sets the style of the link
            SetSelectionLink(true, rtb);
            //reset the caret
            rtb.Select(position + text.Length + hyperlink.Length + 1, 0);
        }

        /// <summary>
        /// Text as RTF: backslashes and braces escaped, other than ASCII as \uN?.
        /// </summary>
        private static string RtfText(string text)
        {
            StringBuilder rtf = new StringBuilder();
            foreach (char c in text)
            {
                if (c == '\\' || c == '{' || c == '}') rtf.Append('\\').Append(c);
                else if (c > 127) rtf.Append(@"\u").Append((short)c).Append('?');
                else rtf.Append(c);
            }
            return rtf.ToString();
        }

        public static void SetSelectionLink(bool link, RichTextBox rtb)
        {
            // The mask limits the change to the link bit. Passing false sends effect 0 under the
            // same mask, which clears the link on the selection.
            SetSelectionStyle(rtb,(uint)RTB_ConstValues.CFM.LINK, 
                              (uint)(link ? RTB_ConstValues.CFE.LINK : 0));
        }

        private static void SetSelectionStyle(RichTextBox rtb, 
                                              uint mask, 
                                              uint effect)
        {
            CHARFORMAT2_STRUCT cf = new CHARFORMAT2_STRUCT();
            // cbSize tells the control which structure version it received, so it must be the
            // marshaled size.
            cf.cbSize = (uint)Marshal.SizeOf(cf);
            cf.dwMask = mask;
            cf.dwEffects = effect;
            // SCF_SELECTION applies the format to the current selection, so callers must select
            // the range first, as InsertLink does.
            IntPtr wpar = new IntPtr(RTB_ConstValues.SCF_SELECTION);
            IntPtr lpar = Marshal.AllocCoTaskMem(Marshal.SizeOf(cf));//Allocates a block of memory from the task memory allocator .
            // The struct is copied into native memory because the message takes a pointer.
            // fDeleteOld is false because the block is freshly allocated. The block is freed as
            // soon as the synchronous send returns.
            Marshal.StructureToPtr(cf, lpar, false);
            SendMessage(rtb.Handle, RTB_ConstValues.EM_SETCHARFORMAT, wpar, lpar);
            Marshal.FreeCoTaskMem(lpar);
        }

        /// <summary>
        /// 根据图片信息 组建 image prefix
        /// </summary>
        /// <param name="_image"></param>
        /// <returns></returns>
        private static string GetImagePrefix(RichTextBox rtb, Image _image)
        {
            // The control's own DPI converts pixel sizes into the physical units used below.
            float graphicsDpiX;
            float graphicsDpiY;
            using (Graphics g = rtb.CreateGraphics())
            {
                graphicsDpiX = g.DpiX;
                graphicsDpiY = g.DpiY;
            }
            // Width is capped at the control width less 20 pixels; height is scaled with it, so
            // the picture keeps its shape.
            int neededWidth=rtb.Width-20;
            if( _image.Width > rtb.Width-20)
                neededWidth=rtb.Width-20;
            else
                neededWidth=_image.Width;
            // Integer math truncates. Example: a 400x300 image in a control 220 wide gives
            // neededWidth 200 and neededHeight 300*200/400 = 150.
            int neededHeight = _image.Height * neededWidth / _image.Width;

            StringBuilder rtf = new StringBuilder();
            // \picw and \pich are in hundredths of a millimetre (2540 per inch); \picwgoal and
            // \pichgoal are in twips (1440 per inch). At 96 DPI the 200x150 case gives 5292
            // (5291.67 rounded) and 3969 (3968.75), with goals 3000 and 2250.
            int scaleX = (int)Math.Round((neededWidth / graphicsDpiX) * 2540);
            int scaleY = (int)Math.Round((neededHeight / graphicsDpiY) * 2540);
            int sizeX = (int)Math.Round((neededWidth / graphicsDpiX) * 1440);
            int sizeY = (int)Math.Round((neededHeight / graphicsDpiY) * 1440);
            // \wmetafile8 marks the hex data that follows as a Windows metafile, which is the form
            // GetRtfImage produces. The trailing space ends the last control word before the hex
            // starts.
            rtf.Append(@"{\pict\wmetafile8");
            rtf.Append(@"\picw");
            rtf.Append(scaleX);
            rtf.Append(@"\pich");
            rtf.Append(scaleY);
            rtf.Append(@"\picwgoal");
            rtf.Append(sizeX);
            rtf.Append(@"\pichgoal");
            rtf.Append(sizeY);
            rtf.Append(" ");
            return rtf.ToString();
        }

        /// <summary>
        /// 根据图片信息 组建 image metadata re-rendering, please see MSDN EMF
        /// </summary>
        /// <param name="_image"></param>
        /// <returns></returns>
        private static string GetRtfImage(RichTextBox rtb, Image _image)
        {
            // These are declared outside the try so that the finally block can release whatever
            // was created before a failure.
            StringBuilder rtf = null;
            MemoryStream stream = null;
            Graphics measureGraphics = null;
            Metafile metaFile = null;
            try
            {
                rtf = new StringBuilder();
                stream = new MemoryStream();
                using (measureGraphics = rtb.CreateGraphics())
                {
                    // The control's device context is the reference device for the new enhanced
                    // metafile, which records into the memory stream. The HDC is released as soon
                    // as the Metafile exists.
                    IntPtr hdc = measureGraphics.GetHdc();
                    metaFile = new Metafile(stream, hdc);
                    measureGraphics.ReleaseHdc(hdc);
                }
                // Drawing at the image's own pixel size records it into the metafile. Disposing
                // this Graphics ends the recording, which must happen before GetHenhmetafile reads
                // the handle.
                using (measureGraphics = System.Drawing.Graphics.FromImage(metaFile))
                    measureGraphics.DrawImage(_image, new Rectangle(0, 0, _image.Width, _image.Height));

                IntPtr metafileHandle = metaFile.GetHenhmetafile();
                // The first call, with size 0 and a null buffer, only returns the byte count; the
                // second call fills a buffer of that size using the same mapping mode and flags.
                uint bufferSize = GdipEmfToWmfBits(metafileHandle, 0, null, 8, EmfToWmfBitsFlagsDefault);
                byte[] buffer = new byte[bufferSize];
                GdipEmfToWmfBits(metafileHandle, bufferSize, buffer, 8, EmfToWmfBitsFlagsDefault);
                for (int i = 0; i < buffer.Length; ++i)
                {
                    // Each byte becomes two uppercase hex digits (10 becomes "0A"), so the string
                    // is twice the buffer length.
                    rtf.Append(String.Format("{0:X2}", buffer[i]));
                }
                return rtf.ToString();
            }
            finally
            {
                // Runs after the return as well as after an exception.
                if (measureGraphics != null)
                    measureGraphics.Dispose();
                if (metaFile != null)
                    metaFile.Dispose();
                if (stream != null)
                    stream.Close();
            }
        }

    }
}
