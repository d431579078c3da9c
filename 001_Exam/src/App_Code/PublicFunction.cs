/*
 * Gathers the static helpers the forms call. Settings are read once from appSettings. Saved
 * accounts are kept as elements in the application's own config file. A version check asks the
 * server, and worker and timer threads hand Hashtable-driven UI updates to the UI thread through
 * OnUiThread. Each account method loads the whole file and, when writing, saves it back, all under
 * one lock. GetWebImgs and ReplaceImgTag scan with the same img regex, so placeholder n stands for
 * the nth tag path. CheckExamOver reads the AnswerState that GetAnwser puts on each card's
 * Hashtable.
 */
using Exam.Model;
using Gdu.WinFormUI;
using Newtonsoft.Json.Linq;
using q3uifC6dT931xg0UY6;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Linq;

namespace Exam.App_Code
{
    /// <summary>
    /// 公共方法：配置、账户保存、版本检查、跨线程界面操作、试题显示辅助与 Win32 滚动条
    /// </summary>
    public static partial class PublicFunction
    {
        #region 配置 (App.config appSettings)
        /// <summary>
        /// Each setting is read once at type initialization; a missing key leaves its field null.
        /// </summary>
        public static string TokenURL = ConfigurationManager.AppSettings["TokenURL"];
        public static string Api_URL = ConfigurationManager.AppSettings["Api_URL"];
        /// <summary>服务器地址，图片与版本信息由此取得</summary>
        public static string URL = ConfigurationManager.AppSettings["URL"];
        public static string GetPassword = ConfigurationManager.AppSettings["GetPassword"];
        public static string UserRegister = ConfigurationManager.AppSettings["UserRegister"];
        /// <summary>版本检查失败时打开的页面</summary>
        public static string UpdateFailPage = ConfigurationManager.AppSettings["UpdateFailPage"];
        #endregion

        #region 保存的账户 (同一配置文件中，section 元素下每个账户一个元素，键为属性)
        /// <summary>
        /// Shared by the three account methods, so a load, change and save in one thread never
        /// overlaps another thread's.
        /// </summary>
        private static readonly object configLock = new object();
        /// <summary>
        /// The running application's own .config file, so the accounts sit in the same file as the
        /// appSettings read above.
        /// </summary>
        private static string ConfigFile { get { return AppDomain.CurrentDomain.SetupInformation.ConfigurationFile; } }

        /// <summary>
        /// 读取 section 下所有账户，每个账户按 keys 的顺序返回属性值 (缺少的为 "")
        /// </summary>
        public static List<string[]> GetAppConfigs(string section, params string[] keys)
        {
            lock (configLock)
            {
                // Root.Element finds only a direct child of the root, so the section must sit at
                // the top level; a missing section gives an empty list.
                XElement sec = XDocument.Load(ConfigFile).Root.Element(section);
                if (sec == null) return new List<string[]>();
                // Each child element, whatever its name, is one account: with keys (k1, k2), an
                // element that has only k1 yields {its k1 value, ""}.
                return sec.Elements().Select(e => keys.Select(k => (string)e.Attribute(k) ?? "").ToArray()).ToList();
            }
        }

        /// <summary>
        /// 在 section 下为每个 Hashtable 添加一个账户元素 (值以 ToString() 写入)
        /// </summary>
        public static void AddAppConfig(string section, List<Hashtable> rows)
        {
            lock (configLock)
            {
                XDocument doc = XDocument.Load(ConfigFile);
                XElement sec = doc.Root.Element(section);
                // The section is created on first save, so an account can be added to a file that
                // has none.
                if (sec == null) doc.Root.Add(sec = new XElement(section));
                foreach (Hashtable ht in rows)
                    sec.Add(new XElement("add", ht.Keys.Cast<object>().Select(k => new XAttribute(k.ToString(), ht[k].ToString()))));
                // Save rewrites the whole file, appSettings included, from the document just
                // loaded.
                doc.Save(ConfigFile);
            }
        }

        /// <summary>
        /// 找到 section 下 keyName 属性等于 keyValue 的账户，把属性 attr 设为 value；没有该账户时不做任何事
        /// </summary>
        public static void SetAppConfig(string section, string keyName, string keyValue, string attr, string value)
        {
            lock (configLock)
            {
                XDocument doc = XDocument.Load(ConfigFile);
                XElement sec = doc.Root.Element(section);
                // Only the first element whose keyName attribute equals keyValue is changed; an
                // element without that attribute matches only a null keyValue.
                XElement row = sec == null ? null : sec.Elements().FirstOrDefault(e => (string)e.Attribute(keyName) == keyValue);
                // With no match the method returns before Save, so the file is left as it was.
                if (row == null) return;
                // A null value removes the attribute instead of writing an empty one.
                row.SetAttributeValue(attr, value);
                doc.Save(ConfigFile);
            }
        }
        #endregion

        #region 版本检查与外部程序
        /// <summary>
        /// 向服务器取最新版本并与本程序比较：2 = 服务器有新版本；1 = 检查失败或本程序更新；0 = 相同
        /// </summary>
        public static int UpdateApplication(bool isClose, Form owner)
        {
            try
            {
                string json = new WebController().WebRequestGet(URL + URLConfig.dics["getAppVersionInfo"], null, null);
                // The reply must be a JSON object whose Version is a dotted version string; any
                // other reply throws and ends in the catch.
                Version server = new Version(JObject.Parse(json)["Version"].ToString());
                int cmp = server.CompareTo(Assembly.GetExecutingAssembly().GetName().Version);
                return cmp > 0 ? 2 : cmp < 0 ? 1 : 0;
            }
            catch (Exception)
            {
                // 无回复 (网络失败)、非 JSON 回复或版本格式不对
                return 1;
            }
        }

        /// <summary>
        /// 启动外部程序 (调用方以 "\" 拼接路径；Mono 下程序以含 "\" 的路径启动时找不到它旁边的程序集)
        /// </summary>
        public static void RunExec(string exePath, string arguments)
        {
            // On Windows the separator is already a backslash, so the path passes through
            // unchanged; the arguments are passed as given.
            Process.Start(exePath.Replace('\\', System.IO.Path.DirectorySeparatorChar), arguments);
        }
        #endregion

        #region 跨线程界面操作
        // OnUiThread (在控件所属的界面线程上执行) 在 PublicFunction.Server.cs 中
        /// <summary>
        /// 隐藏登录窗体 (关闭它会结束程序，切换用户时还要再显示)
        /// </summary>
        public static void ControlsThreadFormClose(Form form)
        {
            // form.Hide is itself the MethodInvoker; from a worker thread OnUiThread runs it
            // through Invoke and waits for it.
            OnUiThread(form, form.Hide);
        }

        /// <summary>
        /// 登录失败：在 labMessage 上以 color 显示 Text，隐藏滚动条，恢复按钮
        /// </summary>
        public static void ControlsThreadLable(Hashtable ht)
        {
            // The label is fetched on the calling thread and the other keys inside the delegate on
            // the form's thread; all six keys must be present, and color must hold a boxed Color.
            Label lab = (Label)ht["labMessage"];
            OnUiThread((Control)ht["form"], () =>
            {
                lab.ForeColor = (Color)ht["color"];
                lab.Text = ht["Text"].ToString();
                ((Control)ht["gmRollingBar"]).Visible = false;
                ((Control)ht["btn"]).Enabled = true;
            });
        }

        /// <summary>
        /// 计时器线程更新考试时间：LabTime.Text = ShowTime
        /// </summary>
        public static void ControlsLabel(Hashtable ht)
        {
            // Unlike the other helpers this posts with BeginInvoke, so the timer thread never
            // waits on the UI; ShowTime is read when the delegate runs, not when it is posted.
            Label lab = (Label)ht["LabTime"];
            // 窗体关闭后计时器可能仍在触发
            if (lab.IsDisposed || !lab.IsHandleCreated) return;
            // The handle can still be destroyed between the check above and this call; the call
            // then throws InvalidOperationException and the tick is dropped.
            try { lab.BeginInvoke((Action)(() => lab.Text = ht["ShowTime"].ToString())); }
            catch (InvalidOperationException) { }
        }

        /// <summary>
        /// 试题加载中/加载完成时设置窗体标题、滚动条与主面板
        /// </summary>
        public static void ControlsForm(Hashtable ht)
        {
            // All five values are read on the calling thread under keys from
            // KYJngMCOCJNSf8T7gH.Ushn1vyok; the loaded entry must be a boxed bool and the title
            // entry a string or null.
            Form form = (Form)ht[KYJngMCOCJNSf8T7gH.Ushn1vyok(7962)];
            bool loaded = (bool)ht[KYJngMCOCJNSf8T7gH.Ushn1vyok(9432)];
            GMRollingBar bar = (GMRollingBar)ht[KYJngMCOCJNSf8T7gH.Ushn1vyok(9440)];
            Control panel = (Control)ht[KYJngMCOCJNSf8T7gH.Ushn1vyok(9452)];
            string title = (string)ht[KYJngMCOCJNSf8T7gH.Ushn1vyok(9466)];
            OnUiThread(form, () =>
            {
                form.Text = title;
                // When loaded is true the bar is hidden and stopped and the panel enabled. When it
                // is false the bar is brought to the front and started, and the panel stays
                // disabled while it rolls.
                bar.Visible = !loaded;
                if (loaded) bar.StopRolling();
                else { bar.BringToFront(); bar.StartRolling(); }
                panel.Enabled = loaded;
            });
        }

        /// <summary>
        /// 工作线程向题号列表添加一题，并把滚动条最大值调到最后一题
        /// </summary>
        public static void ControlsThreadAddItem(Hashtable ht)
        {
            // The list, the item and the bar come from the Hashtable under keys from
            // KYJngMCOCJNSf8T7gH.Ushn1vyok.
            ListView list = (ListView)ht[KYJngMCOCJNSf8T7gH.Ushn1vyok(9480)];
            ListViewItem item = (ListViewItem)ht[KYJngMCOCJNSf8T7gH.Ushn1vyok(9488)];
            GMVScrollBar bar = (GMVScrollBar)ht[KYJngMCOCJNSf8T7gH.Ushn1vyok(9498)];
            OnUiThread(list, () =>
            {
                list.Items.Add(item);
                // Maximum becomes the last item's index, 4 after the fifth item. Both steps run in
                // one waiting call, so items from a worker arrive in the order it sends them.
                bar.Maximum = list.Items.Count - 1;
            });
        }

        /// <summary>
        /// 开始滚动动画
        /// </summary>
        public static void ControlsRoll(GMRollingBar bar)
        {
            // The bar is shown before it starts rolling, both on the bar's own thread.
            OnUiThread(bar, () => { bar.Visible = true; bar.StartRolling(); });
        }
        #endregion

        #region 排序
        /// <summary>
        /// 以标题和编号生成可按中文排序的对象
        /// </summary>
        public static SortByChines GetSort(string name, string id)
        {
            return new SortByChines { Name = name, Tag = id };
        }

        /// <summary>
        /// Looked up once; where the system has no gb2312 encoding this is null, and every
        /// non-ASCII character is then ranked by Unicode.
        /// </summary>
        private static readonly Encoding gb2312 = GetGb2312();
        private static Encoding GetGb2312()
        {
            try { return Encoding.GetEncoding("gb2312"); }
            catch (Exception) { return null; }
        }

        /// <summary>
        /// 一个字符的排序码：ASCII 为其编码；汉字为 GB2312 区位码 (一级汉字即拼音顺序)；
        /// 不在 GB2312 中的字符 (或系统没有 GB2312 编码时) 排在其后，按 Unicode 顺序
        /// </summary>
        public static int GetSpellByOneChar(char c)
        {
            // ASCII keeps its own code, 0 to 127, which is below any code built from two bytes
            // with a high lead byte.
            if (c < 128) return c;
            byte[] b = gb2312 == null ? new byte[0] : gb2312.GetBytes(new[] { c });
            // Bytes 0xB0 and 0xA1 combine to 0xB0A1 = 45217. Any other byte count, such as a
            // single fallback byte, gives 0x10000 + c, which is above every two-byte code (at most
            // 0xFFFF).
            return b.Length == 2 ? (b[0] << 8) | b[1] : 0x10000 + c;
        }
        #endregion

        #region 试题显示
        /// <summary>
        /// 选项字母，按选项序号取
        /// </summary>
        public static string charStr = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";

        /// <summary>
        /// Case-insensitive; group 1 is the src value without its quotes and stops at a quote,
        /// whitespace or '&gt;', so an unquoted src also matches.
        /// </summary>
        private static readonly Regex imgTag = new Regex(@"<img\b[^>]*?\bsrc\s*=\s*[""']?([^""'\s>]+)[^>]*>", RegexOptions.IgnoreCase);
        // 解析框中的图片链接 (TopicFrm.ShowQuestion.cs 生成："此处有图,点击查看 http" + 路径 + "]")
        private static readonly Regex imgLink = new Regex(@"点击查看 http(/[^\]\s]+)\]");

        /// <summary>
        /// 取出文本中的图片路径 (&lt;img src&gt; 与解析框中的图片链接)，都以 "/" 开头，供 WebController.GetImages 拼接 URL；没有时为空数组
        /// </summary>
        public static string[] GetWebImgs(string text)
        {
            List<string> imgs = new List<string>();
            foreach (Match m in imgTag.Matches(text))
            {
                string src = m.Groups[1].Value;
                Uri uri;
                // An absolute http or https src keeps only its path and query, which drops host
                // and port; any other value is kept as written.
                if (Uri.TryCreate(src, UriKind.Absolute, out uri) && uri.Scheme.StartsWith("http")) src = uri.PathAndQuery;
                // A relative img/a.png becomes /img/a.png, so every entry starts with a slash.
                imgs.Add(src.StartsWith("/") ? src : "/" + src);
            }
            // Link paths come after all tag paths, so tag image i (from 0) lines up with
            // ReplaceImgTag's placeholder i + 1.
            foreach (Match m in imgLink.Matches(text)) imgs.Add(m.Groups[1].Value);
            return imgs.ToArray();
        }

        /// <summary>
        /// 图片占位符 "[" + strImageSet + n + "]" 的标记 (TopicFrm.strImageSet 取此值)：ASCII，才能在 Rtf 中找到并删除；
        /// 三个字符，占位符与 "查看解析图片" 等长，插入链接时正好替换掉占位符
        /// </summary>
        public const string strImageSet = "IMG";

        /// <summary>
        /// 把图片标签依次换成 "[" + strImageSet + n + "]" (n 从 1 起)
        /// </summary>
        public static string ReplaceImgTag(string text)
        {
            int n = 0;
            // The lambda captures n and raises it once per match in text order, so two img tags
            // become [IMG1] and [IMG2].
            return imgTag.Replace(text, m => "[" + strImageSet + (++n) + "]");
        }

        /// <summary>
        /// 设置 RichTextBox 全文行距 (EM_SETPARAFORMAT，单位 twips)；系统不支持时不做任何事
        /// </summary>
        public static void SetLineSpace(RichTextBox box, int lineSpace)
        {
            // PARAFORMAT2 共 188 字节：dwMask 在 4，dyLineSpacing 在 164，bLineSpacingRule 在 170
            IntPtr fmt = Marshal.AllocHGlobal(188);
            // SelectAll below replaces the caller's selection, so it is saved here and restored in
            // finally, even when the message fails.
            int start = box.SelectionStart, length = box.SelectionLength;
            try
            {
                // AllocHGlobal does not zero memory, so all 188 bytes are cleared first and every
                // field not set below reads as zero.
                Marshal.Copy(new byte[188], 0, fmt, 188);
                // cbSize tells the control which structure size it was given.
                Marshal.WriteInt32(fmt, 0, 188);
                Marshal.WriteInt32(fmt, 4, 0x100);          // PFM_LINESPACING
                Marshal.WriteInt32(fmt, 164, lineSpace);
                Marshal.WriteByte(fmt, 170, 4);             // 4 = dyLineSpacing 为固定行距 (twips)
                // EM_SETPARAFORMAT formats the paragraphs the selection touches, so selecting all
                // applies the spacing everywhere; at 20 twips per point, a lineSpace of 300 gives
                // 15-point lines.
                box.SelectAll();
                SendMessage(box.Handle, 0x447, IntPtr.Zero, fmt); // EM_SETPARAFORMAT
            }
            catch (Exception) { }
            finally
            {
                box.Select(start, length);
                // Freed only after SendMessage has returned, since the control reads the block
                // during the call.
                Marshal.FreeHGlobal(fmt);
            }
        }

        /// <summary>
        /// One shared instance, so shuffles made in quick succession do not start from the same
        /// time-based seed.
        /// </summary>
        private static readonly Random random = new Random();

        /// <summary>
        /// 选项表 (每行：选项内容, 是否正确) 打乱顺序后返回，每项 {选项内容, "true"/"false"}
        /// </summary>
        public static List<string[]> GetRandomTopicAnswer(DataTable options)
        {
            // Columns are taken by position; the flag is lowercased so True and TRUE both become
            // true, and OrderBy draws one random key per row, giving a new order on each call.
            return options.Rows.Cast<DataRow>()
                .Select(r => new[] { r[0].ToString(), r[1].ToString().ToLower() })
                .OrderBy(o => random.Next()).ToList();
        }

        /// <summary>
        /// 选项与已保存答案表 (每行：选项内容, 是否选中) 比较：
        /// 0 未选且非正确项；1 选中且正确；2 选中但错误；3 正确但未选
        /// </summary>
        public static int GetUserSubjectState(string[] option, DataTable userAnswers)
        {
            // An option counts as chosen when any saved row has exactly the same text (case
            // included) and a true flag.
            bool chosen = userAnswers.Rows.Cast<DataRow>()
                .Any(r => r[0].ToString() == option[0] && r[1].ToString().ToLower() == "true");
            bool right = option[1].ToLower() == "true";
            // An option {x, true} marked true in a saved row gives 1 and left unmarked gives 3; a
            // wrong option marked true gives 2.
            return chosen ? (right ? 1 : 2) : (right ? 3 : 0);
        }

        /// <summary>
        /// 第 index 处填空的已保存答案 {序号, 所填内容, "正确"/"错误"}；没有时内容为空
        /// </summary>
        public static string[] GetFullAnswer(int index, List<string[]> answers)
        {
            // Entries match on their first element as a string, so index 2 finds {"2", ...}; the
            // first match wins, and a miss yields {"2", "", ""}.
            return answers.FirstOrDefault(a => a[0] == index.ToString()) ?? new[] { index.ToString(), "", "" };
        }

        /// <summary>
        /// 为控件加上显示完整文本的提示
        /// </summary>
        public static void SetToolTip(Control control, string text)
        {
            new ToolTip().SetToolTip(control, text);
        }

        /// <summary>
        /// 按保存的进度 "页,题" (从 1 起，每页 100 题，与分页读取一致) 选中该题；"false" 或无法解析时不动
        /// </summary>
        public static void SetProgress(ListView cards, string progress)
        {
            string[] pos = progress.Split(',');
            int page, number;
            if (pos.Length != 2 || !int.TryParse(pos[0], out page) || !int.TryParse(pos[1], out number)) return;
            // Progress "2,5" gives index (2 - 1) * 100 + 5 - 1 = 104; "false" splits into one part
            // and returns above.
            int index = (page - 1) * 100 + number - 1;
            OnUiThread(cards, () =>
            {
                // The range check runs on the UI thread against the cards loaded so far, so a
                // position past them is ignored.
                if (index < 0 || index >= cards.Items.Count) return;
                cards.SelectedItems.Clear();
                cards.Items[index].Selected = true;
                cards.EnsureVisible(index);
            });
        }

        /// <summary>
        /// 是否所有题都已作答 (题卡的作答结果不为空)
        /// </summary>
        public static bool CheckExamOver(ListView cards)
        {
            bool over = true;
            // OnUiThread waits on Invoke or runs the delegate inline, so over is set before it is
            // returned. An empty list gives true, and a card whose AnswerState is missing or null
            // counts as unanswered.
            OnUiThread(cards, () => over = cards.Items.Cast<ListViewItem>()
                .All(i => !string.IsNullOrEmpty(Convert.ToString(((Hashtable)i.Tag)["AnswerState"]))));
            return over;
        }
        #endregion

        #region Win32 滚动条
        /// <summary>
        /// SB_VERT picks a window's standard vertical bar for the scroll-info wrappers; WM_VSCROLL
        /// is the message sent when that bar scrolls.
        /// </summary>
        public const int SB_VERT = 1;
        public const int WM_VSCROLL = 0x115;

        /// <summary>
        /// Field order and sizes follow Win32 SCROLLINFO, 28 bytes in all; callers set cbSize to
        /// that size and fMask to the wanted fields before calling.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct SCROLLINFO
        {
            public uint cbSize;
            public uint fMask;
            public int nMin;
            public int nMax;
            public uint nPage;
            public int nPos;
            public int nTrackPos;
        }

        [DllImport("user32.dll", EntryPoint = "GetScrollInfo")]
        private static extern int NativeGetScrollInfo(IntPtr hwnd, int bar, ref SCROLLINFO info);

        [DllImport("user32.dll", EntryPoint = "SetScrollInfo")]
        private static extern int NativeSetScrollInfo(IntPtr hwnd, int bar, ref SCROLLINFO info, bool redraw);

        /// <summary>
        /// SetLineSpace passes the raw RichEdit message number and the unmanaged PARAFORMAT2 block
        /// as lParam.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
        public static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// user32 GetScrollInfo；Mono 的 user32 没有此函数，此时 info 不变，返回 0
        /// </summary>
        public static int GetScrollInfo(IntPtr hwnd, int bar, ref SCROLLINFO info)
        {
            try { return NativeGetScrollInfo(hwnd, bar, ref info); }
            catch (EntryPointNotFoundException) { return 0; }
        }

        /// <summary>
        /// user32 SetScrollInfo；Mono 的 user32 没有此函数，此时返回 0
        /// </summary>
        public static int SetScrollInfo(IntPtr hwnd, int bar, ref SCROLLINFO info, bool redraw)
        {
            try { return NativeSetScrollInfo(hwnd, bar, ref info, redraw); }
            catch (EntryPointNotFoundException) { return 0; }
        }
        #endregion
    }
}
