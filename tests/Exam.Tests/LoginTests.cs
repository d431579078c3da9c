using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Exam.App_Code;
using Exam.OAuth;
using Xunit;
using static Exam.Tests.ClientTestHelpers;

namespace Exam.Tests
{
    // The login window (UserLogin) as Program starts it, against the stand-in server. Saved
    // accounts go to the test config (the client's App.config); each test puts it back.
    [Collection("server")]
    public class LoginTests : IDisposable
    {
        private readonly string config = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
        private readonly byte[] savedConfig;
        // Answers each MessageFrm with its 取消 button, noting its text.
        private readonly MessageBoxAnswerer closer = new MessageBoxAnswerer(box => ((Button)box.CancelButton).PerformClick());

        public LoginTests()
        {
            savedConfig = File.ReadAllBytes(config);
        }

        public void Dispose()
        {
            closer.Dispose();
            // Mainfrm's own loaders finish before the windows go.
            Pump(() => false, 1000, false);
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Dispose();
            File.WriteAllBytes(config, savedConfig);
        }

        // Shows the window as Program does and lets its one-shot timer (version check, auto-login) run.
        private static UserLogin Open()
        {
            UserLogin login = new UserLogin(false);
            login.Show();
            Pump(() => !Field<System.Windows.Forms.Timer>(login, "t").Enabled, 20000, false);
            return login;
        }

        private static string LogIn(UserLogin login, string user, string password)
        {
            Field<ComboBox>(login, "cbUserName").Text = user;
            Field<TextBox>(login, "txtPassword").Text = password;
            Field<Button>(login, "btnLogin").PerformClick();
            return Field<Label>(login, "labMessage").Text;
        }

        private static List<string[]> Saved()
        {
            return PublicFunction.GetAppConfigs("UserLogin", "UserName", "PassWord", "AutoLogin", "Remember");
        }

        private static string Encrypted(string password)
        {
            return new Encrypt().GetEncryptPassword(password);
        }

        // Enter pressed in the password box while the login runs starts no second login.
        [Fact]
        public void LoginOpensTheMainWindowAndSavesTheAccount()
        {
            UserLogin login = Open();
            Field<CheckBox>(login, "cbRemember").Checked = true;
            var enter = new System.Windows.Forms.Timer { Interval = 1 };
            enter.Tick += (s, e) =>
            {
                enter.Dispose();
                typeof(UserLogin).GetMethod("txtPassword_KeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(login, new object[] { null, new KeyEventArgs(Keys.Return) });
            };
            enter.Start();
            LogIn(login, "student1", "123456");
            Assert.False(login.Visible);
            Assert.Single(Application.OpenForms.OfType<Mainfrm>());
            Assert.Equal("student1", OAuthUserInfo.UserInfo.Rows[0]["账号"]);
            Assert.Equal(new[] { "student1", Encrypted("123456") + ";*", "False", "True" }, Saved().Single());
        }

        [Fact]
        public void WrongPasswordOrNoUserNameShowsTheMessage()
        {
            UserLogin login = Open();
            Assert.Equal("用户名或密码错误", LogIn(login, "", "123456"));
            Assert.True(login.Visible && Field<Button>(login, "btnLogin").Enabled);
            Assert.Empty(Saved());
            // 切换用户 after a login: the main window shows this one again and closes.
            LogIn(login, "student2", "654321");
            Mainfrm main = Application.OpenForms.OfType<Mainfrm>().Single();
            Pump(() => false, 1000, false);
            typeof(Mainfrm).GetMethod("itemLoginReset_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { null, EventArgs.Empty });
            Field<Label>(login, "labMessage").Text = "";
            Assert.Equal("用户名或密码错误", LogIn(login, "student1", "654321"));
            Assert.True(login.Visible);
            Assert.Empty(Application.OpenForms.OfType<Mainfrm>());
        }

        // The times as a Chinese locale writes them: the 10th is newer than the 9th.
        [Fact]
        public void NewestSavedAccountLogsInByItself()
        {
            PublicFunction.AddAppConfig("UserLogin", new List<Hashtable> {
                new Hashtable { { "UserName", "student2" }, { "PassWord", Encrypted("654321") + ";*" }, { "LoginTime", "2025/1/9 8:00:00" }, { "AutoLogin", "False" }, { "Remember", "True" } },
                new Hashtable { { "UserName", "student1" }, { "PassWord", Encrypted("123456") + ";*" }, { "LoginTime", "2025/1/10 8:00:00" }, { "AutoLogin", "True" }, { "Remember", "True" } } });
            UserLogin login = Open();
            Assert.Equal(new object[] { "student1", "student2" }, Field<ComboBox>(login, "cbUserName").Items.Cast<object>());
            Assert.Equal("student1", OAuthUserInfo.UserInfo.Rows[0]["账号"]);
            Assert.False(login.Visible);
            Assert.Single(Application.OpenForms.OfType<Mainfrm>());
        }

        // The server's version the same, newer, or the server not there: nothing, the update
        // prompt, or the failure message; 取消 on either closes the window, and the saved account
        // then logs in by itself only when the window stayed.
        [Theory]
        [InlineData("1.0.0.0", null)]
        [InlineData("9.0.0.0", "检测到有最新的软件，请重启软件更新。")]
        [InlineData(null, "网络资源获取失败，请重新获取，或联系管理员!")]
        public void StartUpVersionCheck(string serverVersion, string message)
        {
            int port = ExamServerFixture.FreePort();
            string url = PublicFunction.URL;
            Process server = serverVersion == null ? null : ExamServerFixture.StartServer(port, serverVersion);
            PublicFunction.URL = "http://127.0.0.1:" + port;
            PublicFunction.AddAppConfig("UserLogin", new List<Hashtable> {
                new Hashtable { { "UserName", "student1" }, { "PassWord", Encrypted("123456") + ";*" }, { "LoginTime", "2025-01-10 08:00:00.000" }, { "AutoLogin", "True" }, { "Remember", "True" } } });
            try
            {
                UserLogin login = Open();
                Assert.Equal(message == null ? new string[0] : new[] { message }, closer.Messages);
                Assert.Equal(message != null, login.IsDisposed);
                Assert.Equal(message == null, Application.OpenForms.OfType<Mainfrm>().Any());
            }
            finally
            {
                PublicFunction.URL = url;
                if (server != null) server.Kill();
            }
        }
    }
}
