/*
 * Shows a dialog where the user picks one class from a two-level tree, then binds it to the
 * current user through the OAuth API. On load, the permission list is fetched as JSON into a
 * DataTable. Rows with parentId "1" become bold group nodes, and dg adds each group's children.
 * The click and check handlers clear every node before checking one node plus its parent, and
 * GetClassID with dgID reads that choice back when OK is pressed. A successful bind sets the
 * shared OAuthUserInfo.IsLoadClass flag, which FormClosing turns into the dialog result.
 */
using Exam.App_Code;
using Exam.OAuth;
using Exam.Properties;
using Gdu.WinFormUI;
using Newtonsoft.Json;
using Paway.Windows.Forms;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Exam
{
    public class UserSelectData : GMForm
    {
        private System.ComponentModel.IContainer components;
        private Controls.TreeViewEx tvSelectData;
        private Controls.LMVScrollBar lmvScrollBar1;
        private QQButton btnOK;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-style setup that binds the custom scroll bar to the tree; several sizes and
        /// positions set here are later replaced by the constructor and by UserSelectData_Load.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserSelectData));
            this.lmvScrollBar1 = new Controls.LMVScrollBar();
            this.tvSelectData = new Controls.TreeViewEx();
            this.btnOK = new Paway.Windows.Forms.QQButton();
            this.SuspendLayout();
            // 
            // lmvScrollBar1
            // 
            this.lmvScrollBar1.AutoSize = true;
            this.lmvScrollBar1.BindControl = this.tvSelectData;
            this.lmvScrollBar1.ColorBg = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(243)))), ((int)(((byte)(246)))));
            this.lmvScrollBar1.ColorLine = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(230)))), ((int)(((byte)(240)))));
            this.lmvScrollBar1.ImageDownArrow = ((System.Drawing.Image)(resources.GetObject("lmvScrollBar1.ImageDownArrow")));
            this.lmvScrollBar1.ImageThumb = ((System.Drawing.Image)(resources.GetObject("lmvScrollBar1.ImageThumb")));
            this.lmvScrollBar1.ImageUpArrow = ((System.Drawing.Image)(resources.GetObject("lmvScrollBar1.ImageUpArrow")));
            this.lmvScrollBar1.Location = new System.Drawing.Point(545, 34);
            this.lmvScrollBar1.Maximum = 100;
            this.lmvScrollBar1.Minimum = 100;
            this.lmvScrollBar1.Name = "lmvScrollBar1";
            this.lmvScrollBar1.Size = new System.Drawing.Size(10, 401);
            this.lmvScrollBar1.SmallChange = 10;
            this.lmvScrollBar1.TabIndex = 1;
            this.lmvScrollBar1.ThumbHeight = 10;
            this.lmvScrollBar1.Value = 0;
            // 
            // tvSelectData
            // 
            this.tvSelectData.AlVScroll = null;
            this.tvSelectData.BackColor = System.Drawing.Color.Transparent;
            this.tvSelectData.BaseColor = System.Drawing.Color.White;
            this.tvSelectData.BorderColor = System.Drawing.Color.White;
            this.tvSelectData.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tvSelectData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvSelectData.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawAll;
            this.tvSelectData.Location = new System.Drawing.Point(6, 34);
            this.tvSelectData.Name = "tvSelectData";
            this.tvSelectData.NodeCollapseImage = null;
            this.tvSelectData.NodeExpandedImage = null;
            this.tvSelectData.NodeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.tvSelectData.NodeHeight = 30;
            this.tvSelectData.NodeImageSize = new System.Drawing.Size(18, 18);
            this.tvSelectData.NodeOffset = 5;
            this.tvSelectData.ShowLines = false;
            this.tvSelectData.ShowPlusMinus = false;
            this.tvSelectData.Size = new System.Drawing.Size(559, 429);
            this.tvSelectData.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.Transparent;
            this.btnOK.DownImage = ((System.Drawing.Image)(((System.Drawing.Image)(resources.GetObject("btnOK.DownImage")))));
            this.btnOK.Image = null;
            this.btnOK.IsShowBorder = true;
            this.btnOK.Location = new System.Drawing.Point(442, 390);
            this.btnOK.MoveImage = ((System.Drawing.Image)(((System.Drawing.Image)(resources.GetObject("btnOK.MoveImage")))));
            this.btnOK.Name = "btnOK";
            this.btnOK.NormalImage = ((System.Drawing.Image)(((System.Drawing.Image)(resources.GetObject("btnOK.NormalImage")))));
            this.btnOK.Size = new System.Drawing.Size(97, 45);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // UserSelectData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(571, 469);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lmvScrollBar1);
            this.Controls.Add(this.tvSelectData);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "UserSelectData";
            this.Text = "UserSelectData";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Applies a flat blue caption theme over the designer layout and wires the load, closing
        /// and double-click handlers; the tree's click, check, wheel and expand handlers are
        /// attached only in UserSelectData_Load.
        /// </summary>
        public UserSelectData()
        {
            this.components = null;
            this.InitializeComponent();
            this.Size = new Size(500, 350);
            this.StartPosition = FormStartPosition.CenterScreen;
            ThemeShadow theme = new ThemeShadow();
            theme.CaptionBackColorTop = Color.FromArgb(93, 168, 219);
            theme.CaptionBackColorBottom = Color.FromArgb(93, 168, 219);
            theme.FormBorderOutterColor = Color.FromArgb(93, 168, 219);
            theme.FormBorderInnerColor = Color.FromArgb(93, 168, 219);
            
            theme.ControlBoxSpace = -60;
            theme.CaptionHeight = 25;
            theme.FormBackColor = Color.White;
            theme.BorderWidth = 10;
         
            this.XTheme =theme;
            this.ShowIcon = false;
            this.Text = "可授权班级";
            this.Load += UserSelectData_Load;
            this.FormClosing += new FormClosingEventHandler(UserSelectData_FormClosing);
            tvSelectData.NodeMouseDoubleClick += tvSelectData_NodeMouseDoubleClick;
        }


        private void tvSelectData_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
        }

        /// <summary>
        /// The result comes from the shared flag, not from how the form was closed, so closing from
        /// the caption after a successful bind still yields OK, and any close without one yields
        /// No.
        /// </summary>
        void UserSelectData_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (OAuthUserInfo.IsLoadClass)
                this.DialogResult = DialogResult.OK;
            else
                this.DialogResult = DialogResult.No;
        }

        /// <summary>
        /// Mirror of AfterExpand: subtracts the collapsed node's direct children from Maximum and
        /// recomputes how many rows fit, e.g. a 429-pixel tree with 30-pixel rows gives 429 / 30 =
        /// 14 by integer division.
        /// </summary>
        void tvSelectData_AfterCollapse(object sender, TreeViewEventArgs e)
        {
            this.lmvScrollBar1.Maximum -= e.Node.Nodes.Count;
            this.lmvScrollBar1.ThumbHeight = this.tvSelectData.Height / this.tvSelectData.NodeHeight;
        }

        /// <summary>
        /// Adds the expanded node's direct child count to Maximum so it tracks visible rows; with 3
        /// groups of 4 classes, Load sets 3 and ExpandAll raises it to 15.
        /// </summary>
        void tvSelectData_AfterExpand(object sender, TreeViewEventArgs e)
        {
            this.lmvScrollBar1.Maximum += e.Node.Nodes.Count;
            this.lmvScrollBar1.ThumbHeight = this.tvSelectData.Height / this.tvSelectData.NodeHeight;
        }


        /// <summary>
        /// Each wheel turn moves focus to the custom scroll bar and repaints the owner-drawn tree.
        /// </summary>
        void tvSelectData_MouseWheel(object sender, MouseEventArgs e)
        {
            this.lmvScrollBar1.Focus();
            this.tvSelectData.Invalidate();
        }
        /// <summary>
        /// 选择框选中时，取消其它节点的选中状态，只保留该节点及其父节点为选中状态；
        /// 取消选中时，父节点也取消选中
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void tvSelectData_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Programmatic Checked assignments raise AfterCheck with Action Unknown; skipping them
            // keeps the assignments below from re-entering this handler.
            if (e.Action != TreeViewAction.Unknown)
            {
                if (e.Node.Checked==false)//取消选中
                {
                    if (e.Node.Parent != null)
                        e.Node.Parent.Checked = false;
                }
                else//选中
                {
                    //取消全部节点的选中状态，然后只把选中的节点和它的父节点设置为选中
                    for (int i = 0; i < this.tvSelectData.Nodes.Count; i++)
                    {
                        this.tvSelectData.Nodes[i].Checked = false;
                        CheckAllChildNodes(this.tvSelectData.Nodes[i], false);
                    }
                    // The clearing loop has just unchecked e.Node as well, so negating turns it
                    // back on, leaving only it and its parent checked.
                    e.Node.Checked = !e.Node.Checked;
                    if (e.Node.Parent != null)
                        e.Node.Parent.Checked = true;
                }
            }

        }

        /// <summary>
        /// 递归设置该节点的全部子节点的选中状态
        /// </summary>
        /// <param name="treeNode"></param>
        /// <param name="nodeChecked"></param>
        public void CheckAllChildNodes(TreeNode treeNode, bool nodeChecked)
        {
            // Walks every descendant depth-first; leaf nodes end the recursion, and a node without
            // children changes nothing.
            foreach (TreeNode node in treeNode.Nodes)
            {
                node.Checked = nodeChecked;
                if (node.Nodes.Count > 0)
                {
                    this.CheckAllChildNodes(node, nodeChecked);
                }
            }
        }

        void tvSelectData_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // The hit area starts at the node's label and stretches to the tree's full width at
            // the node's height, so a click anywhere right of the label counts.
            Rectangle rectangle=new Rectangle(e.Node.Bounds.Location, new Size(this.tvSelectData.Width, e.Node.Bounds.Height));
            if (rectangle.Contains(e.X, e.Y))//如果点击在该指定区域，改变一次选测框状态
            {
                if (e.Node.Checked == true)//取消选中
                {
                    //取消全部节点的选中状态。
                    for (int i = 0; i < this.tvSelectData.Nodes.Count; i++)
                    {
                        this.tvSelectData.Nodes[i].Checked = false;
                        CheckAllChildNodes(this.tvSelectData.Nodes[i], false);
                    }
                    if (e.Node.Parent != null)
                        e.Node.Parent.Checked = false;
                }
                else//选中
                {
                    for (int i = 0; i < this.tvSelectData.Nodes.Count; i++)
                    {
                        this.tvSelectData.Nodes[i].Checked = false;
                        CheckAllChildNodes(this.tvSelectData.Nodes[i], false);
                    }
                    // Same steps as the check path in AfterCheck; these assignments arrive with
                    // Action Unknown, so AfterCheck ignores them.
                    e.Node.Checked = !e.Node.Checked;
                    if (e.Node.Parent != null)
                        e.Node.Parent.Checked = true;
                }
            }
        }

        /// <summary>
        /// Adds one level of child nodes under node: each row whose parentId text equals WhereID
        /// becomes a grey node tagged with the row's id value; it does not recurse, so deeper rows
        /// are not shown.
        /// </summary>
        public void dg(TreeNode node, string WhereID, IEnumerable<DataRow> dr)
        {
            // The query is deferred and scans the whole row set on each call, so a load with G
            // groups reads the table G + 1 times.
            var childRows = from p in dr
                     where p["parentId"].ToString() == WhereID
                     select p;

            foreach (DataRow row in childRows)
            {
                TreeNode n = new TreeNode(row["name"].ToString());
                n.ForeColor = Color.FromArgb(51, 51, 51);

                n.Tag = row["id"];
                n.SelectedImageIndex = 1;
                node.Nodes.Add(n);
            }
        }

        private void UserSelectData_Load(object sender, EventArgs e)
        {
            // Fetches the permission list with a GET and has Json.NET build a DataTable from it;
            // the id, parentId and name columns drive the tree.
            string jsonResult = OAuthFunc.GetApiResult("userpermission/list", "get", null);
            DataTable dtinfolist = JsonConvert.DeserializeObject<DataTable>(jsonResult);
            // Rows whose parentId text is "1" become the top-level groups; comparing ToString
            // results lets numeric and string ids match alike.
            var groupRows = dtinfolist.AsEnumerable().Where(p => p["parentId"].ToString() == "1").Select(p => p);
            tvSelectData.CheckBoxes = true;
            foreach (DataRow dr in groupRows)
            {
                TreeNode node = new TreeNode(dr["name"].ToString());
                node.Tag = dr["id"];
                node.ForeColor = Color.FromArgb(122, 122, 122);
                node.NodeFont = new Font("微软雅黑", 12f, FontStyle.Bold);
                node.SelectedImageIndex = 0;
                this.tvSelectData.Nodes.Add(node);
                dg(node, dr["id"].ToString(), dtinfolist.AsEnumerable());
            }
            tvSelectData.NodeMouseClick += tvSelectData_NodeMouseClick;
            tvSelectData.AfterCheck += tvSelectData_AfterCheck;
            // The scroll bar is placed against the tree's right edge at full height, and Maximum
            // starts at the group count before ExpandAll raises it through AfterExpand.
            lmvScrollBar1.Location = new Point(tvSelectData.Width, tvSelectData.Bounds.Y);
            lmvScrollBar1.Height = tvSelectData.Height;
            lmvScrollBar1.Maximum = tvSelectData.Nodes.Count;
            lmvScrollBar1.ThumbHeight = this.tvSelectData.Height / this.tvSelectData.NodeHeight;
            tvSelectData.MouseWheel += tvSelectData_MouseWheel;
            tvSelectData.AfterExpand += tvSelectData_AfterExpand;
            tvSelectData.AfterCollapse += tvSelectData_AfterCollapse;
            tvSelectData.SendToBack();
            lmvScrollBar1.BringToFront();
            // OK sits inside the tree area, left of the scroll bar and 20 pixels above the tree's
            // bottom edge.
            btnOK.Location = new Point(tvSelectData.Width - btnOK.Width - lmvScrollBar1.Width, tvSelectData.Height - 20);

            // ExpandAll runs after AfterExpand is attached, so each group's children are added to
            // the scroll bar's Maximum.
            tvSelectData.ExpandAll();
        }

        /// <summary>
        /// Returns the chosen class under the first checked top-level group, or null when no group
        /// is checked or that group yields no qualifying child.
        /// </summary>
        public TreeNode GetClassID()
        {
            for (int i = 0; i < this.tvSelectData.Nodes.Count; i++)
            {
                if (this.tvSelectData.Nodes[i].Checked == true)
                {
                    return dgID(this.tvSelectData.Nodes[i]);
                }
            }
            return null;
        }

        public TreeNode dgID(TreeNode node)
        {
            for (int i = 0; i < node.Nodes.Count; i++)
            {
                // A child counts only when both it and its parent are checked, which is how the
                // click and check handlers leave a selection.
                if (node.Nodes[i].Checked == true && node.Nodes[i].Parent.Checked == true)
                {
                    return node.Nodes[i];
                }
                dgID(node.Nodes[i]);
            }
            return null;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Checking only a group, with no class under it, also ends in null and shows the
            // prompt.
            TreeNode node = GetClassID();
            if (node == null)
            {
                new MessageFrm("提示", "请选择授权班级！", "确定", "放弃", "取消", false).ShowDialog(this);
                this.Refresh();

            }
            else
            {
                // Only OK from the confirmation dialog goes on to the bind request; any other
                // answer just repaints.
                if (new MessageFrm("提示", "您确定要授权班级为" + node.Text + "？", "确定", "放弃", "取消", false).ShowDialog(this) != DialogResult.OK)
                {
                    this.Refresh();

                }
                else
                {
                    Dictionary<string, string> parameters = new Dictionary<string, string>();
                    // classId is the row id that dg stored in Tag; UserId comes from the first row
                    // of the signed-in user's info table.
                    parameters.Add("classId", node.Tag.ToString());
                    parameters.Add("UserId", OAuthUserInfo.UserInfo.Rows[0]["id"].ToString());
                    string jsonResult = OAuthFunc.GetApiResult("UserClass/bind", OAuthConfig.APP_METHOD_POST, parameters);

                    ShowMessage reply = JsonConvert.DeserializeObject<ShowMessage>(jsonResult);
                    // Success is judged by an exact match on the reply's Message text, so any
                    // other wording counts as failure.
                    if (reply.Message.Equals("绑定成功！"))
                    {
                        new MessageFrm("提示", "班级授权成功！", "确定", "放弃", "取消", false).ShowDialog(this);
                        // The flag is set before Close so that FormClosing turns it into
                        // DialogResult.OK.
                        OAuthUserInfo.IsLoadClass = true;
                        this.Close();

                    }
                    else
                    {
                        new MessageFrm("提示", "班级授权未成功！", "确定", "放弃", "取消", false).ShowDialog(this);
                    }
                    this.Refresh();
                }
            }
        }


    }
}
