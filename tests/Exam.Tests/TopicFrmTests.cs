/*
 * Drives the practice window TopicFrm by selecting cards in LVTitleCard, setting the answer
 * controls built in scrollablePanel1 and calling its private handlers. It then checks option
 * colours and check states, and compares the card's Hashtable with the state and answer the server
 * returned from GetAnwser. Practise is the frame for every test: it opens the window from the
 * paging API, waits for the loading thread th to stop, runs the steps, and closes the window even
 * when an assertion fails. Private fields and handlers are reached by name through Field and
 * reflection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Exam.App_Code;
using Exam.Controls.TransForm;
using Gdu.WinFormUI;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Paway.Windows.Forms;
using Xunit;
using static Exam.Tests.ClientTestHelpers;

namespace Exam.Tests
{
    /// <summary>
    /// The practice window on seed paper p1 (cards 0-7: 单选, 多选, 不定向项, 判断, 填空, 问答, 画图题, 单选 with
    /// pictures), answered through its own handlers. student2 answers, who has no history, and p1's
    /// record is cleared before each window, so the seed's own history stays as it was.
    /// </summary>
    [Collection("server")]
    public class TopicFrmTests : IDisposable
    {
        private const string Paper = "p1";
        /// <summary>
        /// The assertions expect Green on the correct option or a right answer, and Pink on a wrong
        /// one.
        /// </summary>
        private static readonly Color Green = Color.FromArgb(69, 154, 56), Pink = Color.FromArgb(247, 71, 135);

        /// <summary>
        /// xUnit builds a new instance for each test, so the login runs before every test.
        /// </summary>
        public TopicFrmTests()
        {
            Login("student2", "654321");
        }

        public void Dispose()
        {
            // Runs after each test, pass or fail, so p1's record is cleared even after a test on
            // p4.
            PublicFunction.ClearProgress(Paper);
        }

        private static void Call(TopicFrm frm, string handler, object sender, EventArgs e)
        {
            // The handlers are private instance methods, so they are found by name. DoEvents lets
            // the window process the messages the handler posted before the test asserts. An
            // exception in the handler arrives wrapped in TargetInvocationException.
            typeof(TopicFrm).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(frm, new[] { sender, e });
            Application.DoEvents();
        }

        /// <summary>Opens p1 as Mainfrm does (its first page), with p1's record cleared first, then runs the steps and closes it.</summary>
        private static void Practise(Action<TopicFrm> steps, bool clear = true, string progress = null, string paper = Paper)
        {
            // The reopen test passes clear false so the first window's answers survive for the
            // second window.
            if (clear) PublicFunction.ClearProgress(paper);
            string json = Api("GetPaperByTreeNodePaging", paper, "0", "100", "0");
            TopicFrm frm = new TopicFrm(json, paper, "第一章", OpenShowType.MainWindow, ClassType.Paper, progress);
            frm.Show();
            try
            {
                // The steps start only after the window's loading thread has stopped, or after
                // 10000 passes as the limit.
                Pump(() => Field<Thread>(frm, "th").ThreadState == ThreadState.Stopped, 10000);
                steps(frm);
            }
            finally { frm.Close(); }
        }

        /// <summary>Shows card n and returns its answer controls of type T, in panel order.</summary>
        private static List<T> Show<T>(TopicFrm frm, int n) where T : Control
        {
            // Selecting the item is what switches the card. DoEvents lets the panel be rebuilt
            // before its controls are read.
            Field<ListView>(frm, "LVTitleCard").Items[n].Selected = true;
            Application.DoEvents();
            return Field<Control>(frm, "scrollablePanel1").Controls.OfType<T>().ToList();
        }

        private static void Validate(TopicFrm frm)
        {
            // Single fails if the card has no 验证答案 button or more than one.
            Field<Control>(frm, "scrollablePanel1").Controls.OfType<GMButton>().Single(b => b.Text == "验证答案").PerformClick();
            Application.DoEvents();
        }

        private static Hashtable Card(TopicFrm frm, int n)
        {
            // The card's Tag is the Hashtable these tests read AnswerState, SubjectDataTable and
            // SubjectAnswer from.
            return (Hashtable)Field<ListView>(frm, "LVTitleCard").Items[n].Tag;
        }

        /// <summary>Card n's state, and the state and answer the server saved for its topic (once PostProgress has sent them).</summary>
        private static string Stored(TopicFrm frm, int n, out string answer)
        {
            // The item's Name is the topic ID, as q104 is in the error-book check.
            string topic = Field<ListView>(frm, "LVTitleCard").Items[n].Name;
            JObject row = null;
            // The upload may land after the handler returns, so GetAnwser is polled until a row
            // for this topic appears.
            Pump(() => (row = JArray.Parse(Api("GetAnwser", Paper)).OfType<JObject>().FirstOrDefault(r => (string)r["TopicID"] == topic)) != null, 10000);
            answer = (string)row["Answer"];
            // This also checks that the window's own AnswerState matches what the server stored.
            Assert.Equal((string)row["State"], Card(frm, n)["AnswerState"]);
            return (string)row["State"];
        }

        private static bool IsRight(Control option)
        {
            // Each option's Tag is a string array: element 1 is "true" for a correct option, and
            // element 0 is matched against AnswerSubject.
            return ((string[])option.Tag)[1] == "true";
        }

        [Fact]
        public void SingleChoiceRightAndWrong()
        {
            // Runs two windows: the first ticks exactly the correct options, the second ticks
            // every other one.
            foreach (bool right in new[] { true, false })
                Practise(frm =>
                {
                    List<GMCheckBox> boxes = Show<GMCheckBox>(frm, 0);
                    boxes.ForEach(b => b.Checked = IsRight(b) == right);
                    Validate(frm);
                    Assert.Equal(right ? "1" : "0", Stored(frm, 0, out string answer));
                    Assert.Equal(right ? Green : Pink, boxes.Single(IsRight).ForeColor);
                    // After a wrong answer, the unticked wrong options are expected to show
                    // Indeterminate; after a right one they stay Unchecked.
                    Assert.All(boxes.Where(b => !IsRight(b)), b => Assert.Equal(right ? CheckState.Unchecked : CheckState.Indeterminate, b.CheckState));
                    DataTable saved = JsonConvert.DeserializeObject<DataTable>(answer);
                    // RightAnswer marks the options that were ticked. With one correct option
                    // among four, that gives 1 row when right is true and 3 when it is false.
                    Assert.Equal(boxes.Count(b => IsRight(b) == right), saved.Select("RightAnswer = 'true'").Length);
                    // The saved table keeps one row per option, as many as the card's
                    // SubjectDataTable.
                    Assert.Equal(saved.Rows.Count, ((DataTable)Card(frm, 0)["SubjectDataTable"]).Rows.Count);
                });
        }

        [Fact]
        public void MultipleChoiceNeedsTwoTicks()
        {
            Practise(frm =>
            {
                List<GMCheckBox> boxes = Show<GMCheckBox>(frm, 1);
                boxes.First(IsRight).Checked = true;
                // Every message box that appears is closed with OK, so Validate does not block. It
                // is disposed before Messages is read.
                var answerDialog = new MessageBoxAnswerer(m => m.DialogResult = DialogResult.OK);
                Validate(frm);
                answerDialog.Dispose();
                Assert.NotEmpty(answerDialog.Messages);
                // With a single tick the answer is refused: a message is shown and AnswerState
                // stays empty.
                Assert.Equal("", Card(frm, 1)["AnswerState"]);
                boxes.First(b => !IsRight(b)).Checked = true;
                Validate(frm);
                // One right tick plus one wrong tick is stored as wrong.
                Assert.Equal("0", Stored(frm, 1, out string answer));
                Assert.Equal(CheckState.Indeterminate, boxes.First(b => !IsRight(b)).CheckState);
            });
            // A fresh window on a cleared record: ticking both correct options gives state 1 and
            // two rows marked true.
            Practise(frm =>
            {
                Show<GMCheckBox>(frm, 1).ForEach(b => b.Checked = IsRight(b));
                Validate(frm);
                Assert.Equal("1", Stored(frm, 1, out string answer));
                Assert.Equal(2, JsonConvert.DeserializeObject<DataTable>(answer).Select("RightAnswer = 'true'").Length);
            });
        }

        [Fact]
        public void IndefiniteOptionIsAnsweredByOneClick()
        {
            foreach (bool right in new[] { true, false })
                Practise(frm =>
                {
                    GMRadioButton pick = Show<GMRadioButton>(frm, 2).First(r => IsRight(r) == right);
                    // For this card type the click alone answers the question; no Validate is
                    // needed.
                    pick.PerformClick();
                    Assert.Equal(right ? "1" : "0", Stored(frm, 2, out string answer));
                    Assert.Equal(right ? Green : Pink, pick.ForeColor);
                    // Exactly one saved row is marked true, and it names the option that was
                    // clicked.
                    Assert.Equal(((string[])pick.Tag)[0], (string)JArray.Parse(answer).Single(o => (string)o["RightAnswer"] == "true")["AnswerSubject"]);
                });
        }

        [Fact]
        public void TrueFalseRightAndWrong()
        {
            // The key of card 3 is "True": 对 is right, with 学生已完成作答 (auto-next) off too.
            foreach (string pick in new[] { "对", "错" })
                Practise(frm =>
                {
                    Field<GMCheckBox>(frm, "cbAutoNext").Checked = false;
                    List<GMRadioButton> radios = Show<GMRadioButton>(frm, 3);
                    radios.Single(r => r.Text == pick).PerformClick();
                    Assert.Equal(pick == "对" ? "1" : "0", Stored(frm, 3, out string answer));
                    // 对 turns green whichever option was picked, so the key is shown after a wrong
                    // answer too.
                    Assert.Equal(Green, radios.Single(r => r.Text == "对").ForeColor);
                    // The answer is saved as a JSON list of three-string arrays; for either pick
                    // it holds pick, 正确, pick.
                    Assert.Contains(new[] { pick, "正确", pick }, JsonConvert.DeserializeObject<List<string[]>>(answer));
                    // The card keeps the same list, and it serialises to exactly the saved string.
                    Assert.Equal(answer, JsonConvert.SerializeObject(Card(frm, 3)["SubjectAnswer"]));
                });
        }

        [Fact]
        public void FillInBlanksRightAndWrong()
        {
            // The key of card 4 is printf【||】scanf.
            foreach (string second in new[] { "scanf", "gets" })
                Practise(frm =>
                {
                    List<QQTextBoxEx> blanks = Show<QQTextBoxEx>(frm, 4);
                    // Each blank's Tag names its position: 第1处填空 gets printf, and every other
                    // blank gets the value under test.
                    blanks.ForEach(t => t.Text = t.Tag.Equals("第1处填空") ? "printf" : second);
                    Validate(frm);
                    Assert.Equal(second == "scanf" ? "1" : "0", Stored(frm, 4, out string answer));
                    Assert.Equal(second == "scanf" ? Green : Pink, blanks.Single(t => t.Text == second).ForeColor);
                    // The saved entry for blank "2" holds the typed text and the verdict 正确 or 错误.
                    Assert.Contains(new[] { "2", second, second == "scanf" ? "正确" : "错误" }, JsonConvert.DeserializeObject<List<string[]>>(answer));
                });
        }

        [Theory]
        [InlineData(5)]   // 问答
        [InlineData(6)]   // 画图题
        public void WrittenAnswerIsStoredAsText(int card)
        {
            Practise(frm =>
            {
                // The card has one multiline box; any written text is stored with state 1, and its
                // button is disabled afterwards.
                Show<QQTextBoxEx>(frm, card).Single(t => t.Multiline).Text = "先判断后执行/先执行后判断";
                Validate(frm);
                Assert.Equal("1", Stored(frm, card, out string answer));
                Assert.Equal("先判断后执行/先执行后判断", answer);
                Assert.False(Show<GMButton>(frm, card).Single(b => b.Text == "验证答案").Enabled);
            });
        }

        /// <summary>p4's card 3 has an option whose picture the server lacks: the card still shows all four options, that one with its letter alone.</summary>
        [Fact]
        public void OptionWhosePictureFailsShowsItsLetter()
        {
            Practise(frm =>
            {
                // Index 2 is p4's third card. No LinkLabel means no option got a picture link.
                Assert.Equal(4, Show<GMCheckBox>(frm, 2).Count);
                Assert.Empty(Field<Control>(frm, "scrollablePanel1").Controls.OfType<LinkLabel>());
            }, paper: "p4");
        }

        /// <summary>The card bar steps through p1's 8 cards, fewer than the bar is high.</summary>
        [Fact]
        public void CardScrollBarHasSteps()
        {
            Practise(frm =>
            {
                GMVScrollBar bar = Field<GMVScrollBar>(frm, "scrollbar");
                // Both steps must be positive for the bar to move at all.
                Assert.True(bar.SmallChange > 0 && bar.LargeChange > 0);
            });
        }

        /// <summary>Answers given in one window come back, with the position, when the paper is opened again.</summary>
        [Fact]
        public void ReopenedPaperShowsAnswersAndPosition()
        {
            Practise(frm =>
            {
                Show<GMCheckBox>(frm, 0).ForEach(b => b.Checked = IsRight(b));
                Validate(frm);
                Stored(frm, 0, out string a0);
                // The key of card 3 is True, so 错 records a wrong answer there.
                Show<GMRadioButton>(frm, 3).Single(r => r.Text == "错").PerformClick();
                Stored(frm, 3, out string a3);
                Show<QQTextBoxEx>(frm, 5).Single(t => t.Multiline).Text = "do-while先执行";
                Validate(frm);
                Stored(frm, 5, out string a5);
                // A MainWindow window keeps its timer running while it is open.
                Assert.True(Field<System.Timers.Timer>(frm, "timer").Enabled);
            });
            string progress = JsonConvert.DeserializeObject<ShowMessage>(PublicFunction.CheckUserProgess(Paper)).Message;
            // When reopened with this string, the window selects index 5, the last card answered.
            Assert.Equal("1,6", progress);
            Practise(frm =>
            {
                Assert.Equal(5, Field<ListView>(frm, "LVTitleCard").SelectedIndices[0]);
                // Only card 5's box is on the panel, refilled with the earlier text.
                Assert.Equal("do-while先执行", Field<Control>(frm, "scrollablePanel1").Controls.OfType<QQTextBoxEx>().Single().Text);
                List<GMCheckBox> boxes = Show<GMCheckBox>(frm, 0);
                Assert.All(boxes, b => Assert.Equal(IsRight(b), b.Checked));
                Assert.Equal(Green, boxes.Single(b => b.Checked).ForeColor);
                List<GMRadioButton> radios = Show<GMRadioButton>(frm, 3);
                Assert.True(radios.Single(r => r.Text == "错").Checked);
                Assert.Equal(Pink, radios.Single(r => r.Text == "错").ForeColor);
                Assert.Equal(Green, radios.Single(r => r.Text == "对").ForeColor);
                frm.Close();
                // Closing the window stops its timer.
                Assert.False(Field<System.Timers.Timer>(frm, "timer").Enabled);
            }, false, progress);
            // The error book opens the wrong ones alone (FavoriteWindow): the one card, no clock.
            TopicFrm errors = new TopicFrm(PublicFunction.GetUserAllErrorTopics(Paper), Paper, "第一章", OpenShowType.FavoriteWindow, ClassType.Paper, null);
            errors.Show();
            Pump(() => Field<Thread>(errors, "th").ThreadState == ThreadState.Stopped, 10000);
            // Only q104 is listed, the topic of card 3, which was answered wrong above.
            Assert.Equal(new[] { "q104" }, Field<ListView>(errors, "LVTitleCard").Items.Cast<ListViewItem>().Select(i => i.Name));
            Assert.False(Field<System.Timers.Timer>(errors, "timer").Enabled);
            errors.Close();
        }

        [Fact]
        public void PictureLinksShowAndOpenTheirPictures()
        {
            Practise(frm =>
            {
                Show<Control>(frm, 7);
                List<LinkLabel> links = Field<Control>(frm, "scrollablePanel1").Controls.OfType<LinkLabel>().ToList();
                // Card 7 has two options with pictures, so it shows two links.
                Assert.Equal(2, links.Count);
                foreach (LinkLabel link in links)
                {
                    PictureBox picture = (PictureBox)link.Tag;
                    Control option = (Control)picture.Tag;
                    // Beside its own option, and the picture carries that option's letter.
                    Assert.Equal(new Point(option.Right, option.Top), link.Location);
                    // The image's Tag is the first character of the option text, its letter.
                    Assert.Equal(option.Text.Substring(0, 1), picture.Image.Tag);
                    Call(frm, "llab_MouseEnter", link, EventArgs.Empty);
                    Assert.True(picture.Visible);
                    Call(frm, "llab_MouseLeave", link, EventArgs.Empty);
                    Assert.False(picture.Visible);
                }
                Call(frm, "llab_Click", links[0], EventArgs.Empty);
                // Clicking a link opens the tmimg window.
                TransMain merged = Field<TransMain>(frm, "tmimg");
                Assert.True(merged.Visible);
                merged.Close();
                // The explanation of card 6 links its picture.
                Show<Control>(frm, 6);
                // The handler is given null as sender and the link text 查看解析图片.
                Call(frm, "rtxtResolve_LinkClicked", null, new LinkClickedEventArgs("查看解析图片"));
                TransMain viewer = Field<TransMain>(frm, "tm");
                Assert.True(viewer.Visible);
                // Backslashes are turned into slashes so the file-name check holds for either path
                // style.
                Assert.EndsWith("flow.png", Field<List<string>>(viewer, "files").Single().Replace('\\', '/'));
                viewer.Close();
            });
        }
    }
}
