/*
 * Shows a login form, checks for a newer client version, and signs a user in against the server,
 * keeping saved accounts in the application config. On load, saved accounts are read, sorted
 * newest first, and used to fill the user-name list. A one-shot timer then runs the update check
 * and may auto-login the most recent user. btnLogin_Click gathers the inputs and starts
 * ThreadUserLogin on a worker thread. It then pumps UI messages until that thread stops, and reads
 * LoginFlag to decide whether to open Mainfrm.
 */
using Exam.App_Code;
using Exam.OAuth;
using Gdu.WinFormUI;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Exam.Controls;
using Newtonsoft.Json;
namespace Exam
{
    public partial class UserLogin : GMForm
    {
        /// <summary>
        /// When true, a successful login sets DialogResult to Yes and this form does not open
        /// Mainfrm itself; when false, btnLogin_Click opens Mainfrm after the worker succeeds.
        /// </summary>
        private bool Flag = false;
        /// <summary>
        /// Saved accounts, sorted newest first; each array is read as [0] user name, [1] password,
        /// [2] login time, [3] auto-login, [4] remember, and its index matches the cbUserName item
        /// index.
        /// </summary>
        private List<string[]> ls = null;
        /// <summary>
        /// One-shot timer that defers the update check and auto-login until the form's message loop
        /// is running.
        /// </summary>
        System.Windows.Forms.Timer t = new System.Windows.Forms.Timer();
        /// <summary>
        /// Written by the worker thread on success and read by btnLogin_Click only after that
        /// thread has stopped.
        /// </summary>
        bool LoginFlag = false;
        public UserLogin(bool flag)
        {
            InitializeComponent();
            Flag = flag;
            // Overrides the client size set in InitializeComponent.
            Size = new Size(400, 280);
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            ThemeShadow theme = new ThemeShadow();
            theme.CaptionBackColorTop = Color.FromArgb(93, 168, 219);
            theme.CaptionBackColorBottom = Color.FromArgb(93, 168, 219);
            theme.FormBorderOutterColor = Color.FromArgb(93, 168, 219);
            theme.FormBorderInnerColor = Color.FromArgb(93, 168, 219);
            theme.ControlBoxSpace = -60;
            theme.CaptionHeight = 50;
            theme.FormBackColor = Color.White;
            theme.BorderWidth = 10;
            XTheme = theme;
            ShowIcon = false;
            GMButtonThemeBase buttonTheme = new GMButtonThemeBase();
            buttonTheme.RoundedStyle = MyGraphics.RoundStyle.None;
            ButtonColorTable colorTable = new ButtonColorTable();
            colorTable.BackColorDisabled = Color.FromArgb(251, 121, 18);
            colorTable.ForeColorNormal = Color.White;
            colorTable.ForeColorHover = Color.White;
            colorTable.ForeColorPressed = Color.FromArgb(119, 119, 119);
            buttonTheme.ColorTable = colorTable;
            btnLogin.BackColor = Color.FromArgb(251, 121, 18);
            btnLogin.SetNewTheme(buttonTheme);
            this.txtPassword.Text = "";
            gmRollingBar1.XTheme = new ThemeRollingBarCircleDots();
            gmRollingBar1.Visible = false;
            // The bar animates while hidden, so it is already moving when btnLogin_Click makes it
            // visible.
            gmRollingBar1.StartRolling();
        }
        /// <summary>
        /// 窗体UserLogin的Load事件，定义控件名称和初始化值
        /// </summary>
        private void UserLogin_Load(object sender, EventArgs e)
        {
            // 登录用户的配置文件
            ls = PublicFunction.GetAppConfigs("UserLogin", "UserName", "PassWord", "LoginTime", "AutoLogin", "Remember");

            // Sorting makes item 0 the most recently used account, which becomes the default
            // selection below.
            this.ls = ls.OrderByDescending(LoginTime).ToList();
            for (int i = 0; i < ls.Count; i++) this.cbUserName.Items.Add(ls[i][0]);
            // 取最近登录的用户
            this.cbUserName.Text = this.cbUserName.Items.Count > 0 ? this.cbUserName.Items[0].ToString() : "";
            // Setting SelectedIndex raises cbUserName_SelectedIndexChanged, which fills the
            // password box from ls.
            if (this.cbUserName.Items.Count > 0) this.cbUserName.SelectedIndex = 0;
            t.Tick += t_Tick;
            // A 1 ms interval makes Tick fire almost as soon as the message loop runs after Load
            // returns.
            t.Interval = 1;
            t.Start();
            // With no saved accounts, the method stops here, so the checkbox restore and
            // FormClosing subscription are skipped.
            if (this.cbUserName.Text == "") return;
            string[] sUser = ls.Where(p => p[0] == this.cbUserName.Text).SingleOrDefault();
            // Setting Checked raises the CheckedChanged handlers, which write the value back to
            // the config for this user.
            this.cbAutoLogin.Checked = System.Convert.ToBoolean(string.IsNullOrEmpty(sUser[3]) ? "False" : sUser[3]);
            this.cbRemember.Checked = System.Convert.ToBoolean(string.IsNullOrEmpty(sUser[4]) ? "False" : sUser[4]);
            this.FormClosing += UserLogin_FormClosing;
            LoginFlag = false;
        }
        /// <summary>
        /// 保存的登录时间 (按时间排序，不按文本：早先保存的是本机格式的时间，如 2025/1/9 8:00:00)
        /// </summary>
        private static DateTime LoginTime(string[] user)
        {
            DateTime time;
            // If parsing fails, time stays DateTime.MinValue, so unparsable entries sort after
            // every valid time.
            DateTime.TryParse(user[2], out time);
            return time;
        }
        void t_Tick(object sender, EventArgs e)
        {
            // Stopping first makes the tick run only once; CheckUpdate shows modal dialogs that
            // would otherwise let further ticks in.
            t.Enabled = false;
            t.Stop();
            CheckUpdate();
            // 自动登录
            if (ls.Count > 0 && !IsDisposed)// 版本检查关闭了窗体时不再登录
            {
                this.ls = ls.OrderByDescending(LoginTime).ToList();
                // Matches the "True" text produced by bool.ToString() when the setting was saved;
                // any other text, including an empty value, skips auto-login.
                if (ls[0][3].Equals("True"))
                {
                    btnLogin_Click(sender, e);
                }
            }
        }

        /// <summary>
        /// 窗体关闭时触发
        /// </summary>
        private void UserLogin_FormClosing(object sender, FormClosingEventArgs e)
        {
        }
        /// <summary>
        /// 窗体cbUserName的SelectedIndexChanged事件，当选中的索引更改时，该密码框控件内容发生变化
        /// </summary>
        private void cbUserName_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Works because items were added in ls order, so the selected index points at the same
            // account's row.
            if (this.cbUserName.SelectedIndex > -1) txtPassword.Text = ls[this.cbUserName.SelectedIndex][1];
            if (this.cbUserName.Text == "") return;
            string[] sUser = ls.Where(p => p[0] == this.cbUserName.Text).SingleOrDefault();
            this.cbAutoLogin.Checked = System.Convert.ToBoolean(string.IsNullOrEmpty(sUser[3]) ? "False" : sUser[3]);
            this.cbRemember.Checked = System.Convert.ToBoolean(string.IsNullOrEmpty(sUser[4]) ? "False" : sUser[4]);
        }
        /// <summary>
        /// 用户登录的多线程（支持开始服务）
        /// </summary>
        public void ThreadUserLogin(object obj)
        {
            // Runs on a worker thread; ht holds the values btnLogin_Click copied from the controls
            // on the UI thread.
            Hashtable ht = (Hashtable)obj;
            string UserPwd = ht["PassWord"].ToString(), UserName = ht["UserName"].ToString();
            string UserAutoLogin = ht["AutoLogin"].ToString();
            string UserRemember = ht["Remember"].ToString();
            Encrypt encrypt = new Encrypt();
            string strPassWord = string.Empty;
            // A ";*" suffix marks a password that is already stored in its GetEncryptPassword
            // form, so it is sent without encrypting again; a freshly typed one is encrypted
            // first.
            if (UserPwd.IndexOf(";*") < 0)// 判断是否是解密后的字符串
                strPassWord = encrypt.GetEncryptPassword(UserPwd);// 加密帐户密码
            else// 记录了原始帐户密码
            // 去掉字符";*"
                strPassWord = UserPwd.Replace(";*", "");
            OAuthFunc oFunc = new OAuthFunc(UserName, strPassWord);
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("UserName", UserName);
            dic.Add("PassWord", strPassWord);
            string strRet = OAuthFunc.GetApiResult("API/EntryServer/DoLogin", "GET", dic);
            // Success means the reply has no "rror" (covers "Error" and "error") and has content
            // other than "false"; for example "false" becomes "" and counts as a failure.
            if (strRet.IndexOf("rror") < 0 && !strRet.Replace("false", "").Equals(""))
            {
                List<string[]> savedLogins = PublicFunction.GetAppConfigs("UserLogin", "UserName", "PassWord", "LoginTime", "AutoLogin", "Remember");
                int Count = savedLogins.Where(dr => dr[0] == UserName).Count();
                // A new entry is added only for an account not yet in the config, and only when
                // remember is checked.
                if (Count < 1)
                {
                    if (cbRemember.Checked)
                    {
                        Hashtable newht = new Hashtable();
                        newht.Add("UserName", UserName);
                        newht.Add("PassWord", strPassWord + ";*");// 解密后的字符串添加标识
                        newht.Add("LoginTime", DateTime.Now);
                        newht.Add("AutoLogin", cbAutoLogin.Checked);
                        newht.Add("Remember", cbRemember.Checked);
                        PublicFunction.AddAppConfig("UserLogin", new List<Hashtable>() { newht });
                    }
                }
                // The password is kept, with the ";*" marker, only when remember is on; otherwise
                // it is cleared.
                PublicFunction.SetAppConfig("UserLogin", "UserName", UserName, "PassWord", UserRemember == "True" ? strPassWord + ";*" : "");
                PublicFunction.SetAppConfig("UserLogin", "UserName", UserName, "AutoLogin", UserAutoLogin);
                PublicFunction.SetAppConfig("UserLogin", "UserName", UserName, "Remember", UserRemember);
                // Saved in a fixed sortable format that LoginTime can parse back.
                PublicFunction.SetAppConfig("UserLogin", "UserName", UserName, "LoginTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                // The reply body is the user's data as JSON and is parsed into a DataTable.
                OAuthUserInfo.UserInfo = JsonConvert.DeserializeObject<DataTable>(strRet);
                LoginFlag = true;
                if (!Flag)// 如果是本地的话，关闭线程
                {
                    PublicFunction.ControlsThreadFormClose(this);
                }
                else
                {
                    this.DialogResult = DialogResult.Yes;
                    PublicFunction.ControlsThreadFormClose(this);
                }
            }
            else if (strRet.IndexOf("由于当前登录用户没有指定科目或项目，所以未能成功登录") > -1)
            {
                Hashtable htLableColor = new Hashtable();
                htLableColor.Add("form", this);
                htLableColor.Add("gmRollingBar", gmRollingBar1);
                htLableColor.Add("color", Color.Red);
                htLableColor.Add("Text", "由于当前登录用户没有指定科目或项目，所以未能成功登录");
                htLableColor.Add("labMessage", labMessage);
                htLableColor.Add("btn", btnLogin);
                // The form, label, bar and button go in a Hashtable so ControlsThreadLable can
                // show the message and reset the controls from this thread.
                PublicFunction.ControlsThreadLable(htLableColor);
                return;
            }
            else
            {
                Hashtable htLableColor = new Hashtable();
                htLableColor.Add("form", this);
                htLableColor.Add("gmRollingBar", gmRollingBar1);
                htLableColor.Add("color", Color.Red);
                htLableColor.Add("Text", "用户名或密码错误");
                htLableColor.Add("labMessage", labMessage);
                htLableColor.Add("btn", btnLogin);
                PublicFunction.ControlsThreadLable(htLableColor);
                return;
            }
        }
        /// <summary>
        /// 检查服务端最新版本
        /// </summary>
        private void CheckUpdate()
        {
            int nResult = PublicFunction.UpdateApplication(false, this);
            if (nResult == 2)
            {
                // A result of 2 means a newer version exists; OK starts the updater with this
                // version and process id, and cancel closes the login form.
                DialogResult dr = new MessageFrm("温馨提示", "检测到有最新的软件，请重启软件更新。", "确认", "", "取消", false).ShowDialog(this);
                if (dr == System.Windows.Forms.DialogResult.OK)
                {
                    string version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                    PublicFunction.RunExec(Application.StartupPath + @"\自动更新.exe", version + " " + System.Diagnostics.Process.GetCurrentProcess().Id.ToString());
                }
                else
                {
                    this.Close();
                }
            }
            else if (nResult == 1)// 检查失败
            {
                DialogResult dr = new MessageFrm("温馨提示", "网络资源获取失败，请重新获取，或联系管理员!", "确认", "", "取消", false).ShowDialog(this);
                if (dr == System.Windows.Forms.DialogResult.OK)
                {
                    Process.Start(PublicFunction.UpdateFailPage);
                }
                // After a failed check, the form closes whichever button was pressed, so t_Tick
                // tests IsDisposed before auto-login.
                this.Close();
            }
        }
        /// <summary>
        /// 窗体btnLogin的Click事件，用来实现用户登录连接服务器进行登录
        /// </summary>
        private void btnLogin_Click(object sender, EventArgs e)
        {
            // The Enter key handlers and auto-login also call this method, and DoEvents below can
            // deliver them mid-login, so a disabled button means a login is already running.
            if (!btnLogin.Enabled) return;// 登录进行中 (等待时处理的回车键也走到这里)
            // 开启一个线程（带参数的线程调用委托进行多值传递）
            Hashtable ht = new Hashtable();
            ht.Add("PassWord", this.txtPassword.Text);
            ht.Add("UserName", this.cbUserName.Text);
            ht.Add("AutoLogin", this.cbAutoLogin.Checked.ToString());
            ht.Add("Remember", this.cbRemember.Checked.ToString());
            btnLogin.Enabled = false;
            gmRollingBar1.Visible = true;
            // Centers the bar a little left of the middle, 10 px above the button; with Width 400,
            // bar 75x23 and button 72 wide at Y 167, it lands at (144, 134).
            gmRollingBar1.Location = new Point((Width - gmRollingBar1.Width - btnLogin.Width / 2) / 2, btnLogin.Location.Y - gmRollingBar1.Height - 10);
            LoginFlag = false;// 切换用户后再次登录时不沿用上次的结果
            Thread thread = new Thread(new ParameterizedThreadStart(ThreadUserLogin));
            thread.Start(ht);
            // Blocks this method until the worker ends while DoEvents keeps the window responsive
            // and the bar animating; the state is polled every 100 ms.
            while (true)
            {
                if (thread.ThreadState == System.Threading.ThreadState.Stopped) { break; }
                Application.DoEvents(); Thread.Sleep(100);
            }
            // Only the worker's success result from this attempt opens the main form, and only
            // when Flag is false.
            if (!Flag && LoginFlag) new Mainfrm(this).Show();
            btnLogin.Enabled = true;
            gmRollingBar1.Visible = false;
        }
        /// <summary>
        /// 窗体的自动登录控件cbAutoLogin的CheckedChanged事件，当选项内容发生变化时触发
        /// </summary>
        private void cbAutoLogin_CheckedChanged(object sender, EventArgs e)
        {
            // Auto-login needs a saved password, so checking it also checks remember; the change
            // is saved under the name currently in the box.
            if (this.cbAutoLogin.Checked) this.cbRemember.Checked = this.cbAutoLogin.Checked;
            PublicFunction.SetAppConfig("UserLogin", "UserName", this.cbUserName.Text, "AutoLogin", this.cbAutoLogin.Checked.ToString());
        }
        /// <summary>
        /// 窗体的记住密码控件cbRemember的CheckedChanged事件，当选项内容发生变化时触发
        /// </summary>
        private void cbRemember_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking remember also unchecks auto-login; that change raises
            // cbAutoLogin_CheckedChanged, which saves the auto-login value too.
            if (!this.cbRemember.Checked) this.cbAutoLogin.Checked = this.cbRemember.Checked;
            if (this.cbAutoLogin.Checked) this.cbRemember.Checked = this.cbAutoLogin.Checked;
            PublicFunction.SetAppConfig("UserLogin", "UserName", this.cbUserName.Text, "Remember", this.cbRemember.Checked.ToString());
        }
        /// <summary>
        /// 窗体的忘记密码控件LlabGetPassword鼠标点击事件，当点击该控件时触发
        /// </summary>
        private void LlabGetPassword_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the address held in PublicFunction.GetPassword with the shell's default
            // handler.
            Process.Start(PublicFunction.GetPassword);
        }
        /// <summary>
        /// 窗体的用户注册控件LlabRegister鼠标点击事件，当点击该控件时触发注册功能
        /// </summary>
        private void LlabRegister_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start(PublicFunction.UserRegister);
        }
        private void txtPassword_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the password box starts a login the same way as clicking the button.
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                btnLogin_Click(sender, e);
            }
        }
        private void UserLogin_Enter(object sender, EventArgs e)
        {

        }

        private void UserLogin_KeyDown(object sender, KeyEventArgs e)
        {
            // The form-level Enter key handler also goes through btnLogin_Click, whose Enabled
            // check stops a second login while one is running.
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                btnLogin_Click(sender, e);
            }
        }

    }
}
