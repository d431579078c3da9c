using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Exam.Controls;
using Exam.OAuth;
using Exam.Properties;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Exam.App_Code
{
    /// <summary>
    /// The members that read or change the signed-in user's data on the server. Each one sends a
    /// GET to a Resources path with its values appended, escaped and joined by "/". A reply that
    /// is not JSON of the expected shape (GetApiResult returns a failure text when the call
    /// fails) shows nothing, or gives false, zero or an empty result.
    /// </summary>
    public static partial class PublicFunction
    {
        private static T ReadApi<T>(string path, T fallback, params string[] values)
        {
            string res = OAuthFunc.GetApiResult(path + string.Join("/", values.Select(Uri.EscapeDataString)), "GET", null);
            try
            {
                return JsonConvert.DeserializeObject<T>(res) ?? fallback;
            }
            catch (JsonException)
            {
                return fallback;
            }
        }

        /// <summary>
        /// The Message of a {"Message": ...} reply, or null when the call failed.
        /// </summary>
        internal static string ReadMessage(string path, params string[] values)
        {
            return ReadApi(path, new ShowMessage(null), values).Message;
        }

        private static void OnUiThread(Control control, MethodInvoker action)
        {
            if (control.InvokeRequired) control.Invoke(action);
            else action();
        }

        public static UserCountInfo GetUserCountInfo()
        {
            return ReadApi(Resources.GetUserCountInfo, new UserCountInfo());
        }

        /// <summary>
        /// Runs on a background thread (Mainfrm.Form1_Load), so the label is set on its own thread.
        /// </summary>
        public static void GetAnnouncement(Label label)
        {
            string text = ReadMessage(Resources.GetAnnouncement);
            if (text != null) OnUiThread(label, () => label.Text = text);
        }

        public static void GetSevenDayProgess(TreeView tree)
        {
            // The home list only opens; Mainfrm hooks no clear link there.
            FillPaperTree(tree, tree.Parent, Resources.GetSevenDayProgess, false);
        }

        public static void GetProgressPaper(TreeView tree)
        {
            FillPaperTree(tree, tree.Parent, Resources.GetProgressPaper, true);
        }

        public static void GetUserPaperError(TreeView tree, TabPage page)
        {
            FillPaperTree(tree, page, Resources.GetUserPaperError, true);
        }

        public static void GetFavoritePaper(TreeView tree)
        {
            FillPaperTree(tree, tree.Parent, Resources.GetFavoritePaper, true);
        }

        public static void GetNodesPaper(TreeView tree)
        {
            FillPaperTree(tree, tree.Parent, Resources.GetNodesPaper, true);
        }

        /// <summary>
        /// One node per paper row (ID, PaperTitle). The node Tag is the Hashtable Mainfrm reads:
        /// "Config" is the open link and "llabClear" the clear link, each a hidden LinkLabel in the
        /// tree's container whose Tag is the row; Mainfrm wires, places and shows them on hover.
        /// </summary>
        private static void FillPaperTree(TreeView tree, Control container, string path, bool withClear)
        {
            // The links of the previous fill leave the container with their nodes.
            foreach (TreeNode old in tree.Nodes)
                foreach (Control link in ((Hashtable)old.Tag).Values) link.Dispose();
            tree.Nodes.Clear();
            foreach (DataRow dr in ReadApi(path, new DataTable()).Rows)
            {
                Hashtable ht = new Hashtable { { "Config", AddLink(container, "开始练习", dr) } };
                if (withClear) ht.Add("llabClear", AddLink(container, "清空记录", dr));
                tree.Nodes.Add(new TreeNode(dr["PaperTitle"].ToString()) { Tag = ht });
            }
        }

        private static LinkLabel AddLink(Control container, string text, DataRow dr)
        {
            LinkLabel llab = new LinkLabel { Text = text, Tag = dr, AutoSize = true, Visible = false };
            container.Controls.Add(llab);
            return llab;
        }

        public static bool ClearProgress(string id)
        {
            return ReadMessage(Resources.ClearProgress, id) == "true";
        }

        public static bool ClearError(string id)
        {
            return ReadMessage(Resources.ClearError, id) == "true";
        }

        public static bool ClearFavorite(string id)
        {
            return ReadMessage(Resources.ClearFavorite, id) == "true";
        }

        public static bool ClearNodes(string id)
        {
            return ReadMessage(Resources.ClearNodes, id) == "true";
        }

        /// <summary>
        /// The questions as a bare JSON array of rows; an empty array when the call failed.
        /// </summary>
        public static string GetUserAllErrorTopics(string id)
        {
            return ReadApi(Resources.GetUserAllErrorTopics, new JArray(), id).ToString();
        }

        public static string GetFavoriteTopic(string id)
        {
            return ReadApi(Resources.GetFavoriteTopic, new JArray(), id).ToString();
        }

        public static string GetNodeTopics(string id)
        {
            return ReadApi(Resources.GetNodeTopics, new JArray(), id).ToString();
        }

        /// <summary>
        /// 0 opens the item as a paper, any other value by subject class; 0 when the call failed.
        /// </summary>
        public static int GetPaperFlag(string id)
        {
            int.TryParse(ReadMessage(Resources.GetPaperFlag, id), out int flag);
            return flag;
        }

        /// <summary>
        /// {"Message": progress}, where "false" (also when the call failed) means none is saved.
        /// </summary>
        public static string CheckUserProgess(string id)
        {
            return JsonConvert.SerializeObject(new ShowMessage(ReadMessage(Resources.CheckUserProgess, id) ?? "false"));
        }

        /// <summary>
        /// Saves the progress ("1,1" restarts). The last argument is unused; callers pass null.
        /// </summary>
        public static void SendSetProgess(string id, string progress, ClassType ct, object unused)
        {
            ReadMessage(Resources.SendSetProgess, id, progress, ((int)ct).ToString());
        }

        /// <summary>
        /// Puts the saved answers (rows TopicID, State, Answer) on the cards named TopicID: the
        /// state under "AnswerState", the answer where ChangeData reads it back. A JSON array of
        /// objects is the answer table ("SubjectDataTable"), any other JSON array a List of
        /// string[] and anything else the text itself ("SubjectAnswer"). Called from the loader
        /// thread, so the cards are changed on their own thread.
        /// </summary>
        public static void GetAnwser(ListView cards, string paperId)
        {
            DataTable dt = ReadApi(Resources.GetAnwser, new DataTable(), paperId);
            OnUiThread(cards, () =>
            {
                foreach (DataRow dr in dt.Rows)
                {
                    ListViewItem card = cards.Items[dr["TopicID"].ToString()];
                    if (card == null) continue;
                    Hashtable ht = (Hashtable)card.Tag;
                    ht["AnswerState"] = dr["State"].ToString();
                    string answer = dr["Answer"].ToString();
                    try
                    {
                        if (JToken.Parse(answer) is JArray arr)
                        {
                            if (arr.First is JObject) ht["SubjectDataTable"] = arr.ToObject<DataTable>();
                            else ht["SubjectAnswer"] = arr.ToObject<List<string[]>>();
                            continue;
                        }
                    }
                    catch (JsonException) { }
                    ht["SubjectAnswer"] = answer;
                }
                cards.Invalidate();
            });
        }

        /// <summary>
        /// Appends page pageIndex (1-based) of the question's comments ({total, content: rows
        /// UserName, Content, CreateTime}), with image 0 (the user head), and keeps one trailing
        /// "查看更多评论" node (Tag null) while fewer than total are shown. May run on a worker
        /// thread (the comment loader), so the tree is changed on its own thread.
        /// </summary>
        public static void GetComment(TreeView tree, string topicId, int pageIndex, LMVScrollBar scroll)
        {
            JObject jo = ReadApi<JObject>(Resources.GetComment, null, topicId, pageIndex.ToString());
            if (jo == null) return;
            DataTable dt = JsonConvert.DeserializeObject<DataTable>(jo["content"].ToString());
            OnUiThread(tree, () =>
            {
                int last = tree.Nodes.Count - 1;
                if (last >= 0 && tree.Nodes[last].Tag == null) tree.Nodes.RemoveAt(last);
                foreach (DataRow dr in dt.Rows)
                    tree.Nodes.Add(new TreeNode(dr["UserName"] + "  " + dr["CreateTime"] + "\n" + dr["Content"]) { Tag = dr, ImageIndex = 0, SelectedImageIndex = 0 });
                if (tree.Nodes.Count < (int)jo["total"]) tree.Nodes.Add("查看更多评论");
                scroll.ThumbHeight = tree.Height / tree.ItemHeight;
                scroll.Maximum = tree.Nodes.Count > 0 ? tree.Nodes.Count - 1 : 0;
                scroll.Visible = scroll.Maximum >= 1;
            });
        }
    }
}
