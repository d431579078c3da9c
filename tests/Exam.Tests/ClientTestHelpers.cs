using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Exam.App_Code;
using Exam.OAuth;
using Newtonsoft.Json;
using Xunit;

namespace Exam.Tests
{
    /// <summary>What the client tests do alike: log in, read private fields and resources, pump the window messages.</summary>
    internal static class ClientTestHelpers
    {
        /// <summary>Sends the user's token request and DoLogin as UserLogin does, and returns the reply.</summary>
        public static string DoLogin(string user, string password)
        {
            new OAuthFunc(user, new Encrypt().GetEncryptPassword(password));
            return OAuthFunc.GetApiResult("API/EntryServer/DoLogin", "GET", null);
        }

        /// <summary>Logs in as UserLogin does: the user's row goes to OAuthUserInfo.UserInfo.</summary>
        public static void Login(string user, string password)
        {
            OAuthUserInfo.UserInfo = JsonConvert.DeserializeObject<DataTable>(DoLogin(user, password));
        }

        public static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        /// <summary>Sends GET to the client's Resources path of that name, with the values escaped and joined by "/".</summary>
        public static string Api(string resource, params string[] values)
        {
            string path = (string)typeof(OAuthFunc).Assembly.GetType("Exam.Properties.Resources")
                .GetProperty(resource, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            return OAuthFunc.GetApiResult(path + string.Join("/", values.Select(Uri.EscapeDataString)), "GET", null);
        }

        /// <summary>Pumps the window messages until done holds or about ms have passed; unless told not to, asserts that it holds.</summary>
        public static void Pump(Func<bool> done, int ms, bool mustHold = true)
        {
            for (int i = 0; i < ms / 20 && !done(); i++) { Application.DoEvents(); Thread.Sleep(20); }
            if (mustHold) Assert.True(done());
        }
    }

    /// <summary>Answers each MessageFrm that shows, from a timer, noting its text; answer presses its button.</summary>
    internal sealed class MessageBoxAnswerer : IDisposable
    {
        public readonly List<string> Messages = new List<string>();
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };

        public MessageBoxAnswerer(Action<MessageFrm> answer)
        {
            timer.Tick += (s, e) =>
            {
                foreach (MessageFrm box in Application.OpenForms.OfType<MessageFrm>().Where(f => f.Visible).ToList())
                {
                    Messages.Add(box.Controls.OfType<Label>().Single().Text);
                    answer(box);
                }
            };
            timer.Start();
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
