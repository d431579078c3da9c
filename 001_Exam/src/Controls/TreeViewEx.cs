/*
 * A TreeView that paints every row itself: a full-width background and a separator line, then the
 * expand glyph, the check box, the node image and the text, placed relative to the native label
 * bounds so native hit testing still lines up with what is drawn. Native scrolling is off, and an
 * attached LMVScrollBar, which the AlVScroll setter points back at this control, does the
 * scrolling instead.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Exam.Controls
{
    /// <summary>
    /// 自绘的TreeView：固定行高（NodeHeight），整行选中，节点图标按NodeImageSize绘制。
    /// 自带滚动条被隐藏，由绑定的LMVScrollBar代替。
    /// </summary>
    public class TreeViewEx : TreeView
    {
        private LMVScrollBar alVScroll;

        public TreeViewEx()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            DrawMode = TreeViewDrawMode.OwnerDrawAll;
            FullRowSelect = true;
            ShowLines = false;
            // Windows indents the roots for root lines only when lines or plus/minus buttons are
            // shown; Mono always does, which moves the row labels right of the point the hover
            // code tests (Mainfrm, X = 25).
            ShowRootLines = false;
            Scrollable = false;
            BaseColor = Color.White;
            BorderColor = Color.White;
            NodeImageSize = new Size(16, 16);
            NodeOffset = 5;
        }

        /// <summary>
        /// 绑定的滚动条；设置后滚动条即滚动本控件
        /// </summary>
        [Category("小林自定义属性")]
        public LMVScrollBar AlVScroll
        {
            get { return alVScroll; }
            set
            {
                alVScroll = value;
                // Only a non-null bar is handed this control through BindControl.
                if (value != null) value.BindControl = this;
            }
        }

        /// <summary>行底色</summary>
        [Category("自定义属性")]
        public Color BaseColor { get; set; }

        /// <summary>行间分隔线颜色</summary>
        [Category("自定义属性")]
        public Color BorderColor { get; set; }

        /// <summary>有子节点且已折叠时画的图标</summary>
        public Image NodeCollapseImage { get; set; }

        /// <summary>有子节点且已展开时画的图标</summary>
        public Image NodeExpandedImage { get; set; }

        /// <summary>节点文字字体（节点自己的NodeFont优先）</summary>
        public Font NodeFont { get; set; }

        /// <summary>行高，即ItemHeight</summary>
        public int NodeHeight
        {
            get { return ItemHeight; }
            set { ItemHeight = value; }
        }

        public Size NodeImageSize { get; set; }

        /// <summary>图标与文字之间的距离</summary>
        public int NodeOffset { get; set; }

        protected override void OnDrawNode(DrawTreeNodeEventArgs e)
        {
            base.OnDrawNode(e);
            // Rows with no height are skipped, so nothing is painted for a node that has no
            // visible row.
            if (e.Bounds.Height <= 0) return;
            TreeNode node = e.Node;
            Graphics g = e.Graphics;
            // The row starts at x = 0 and spans the whole client width whatever the indent, so the
            // background and the selection colour cover the full row.
            Rectangle row = new Rectangle(0, e.Bounds.Y, ClientSize.Width, e.Bounds.Height);
            // Selected rows get a fixed light blue and all other rows get BaseColor; the node's
            // own BackColor is not used.
            using (SolidBrush brush = new SolidBrush(node.IsSelected ? Color.FromArgb(237, 245, 254) : BaseColor))
                g.FillRectangle(brush, row);
            // The separator goes on the row's last pixel line, inside its bounds, so it is not
            // painted over by the next row.
            using (Pen pen = new Pen(BorderColor))
                g.DrawLine(pen, row.X, row.Bottom - 1, row.Right, row.Bottom - 1);

            // The native layout places, right to left from the label (node.Bounds.X): the image
            // slot, the check box, the expand glyph. Drawing there keeps the check box clickable.
            int imageX = node.Bounds.X - (ImageList == null ? 0 : ImageList.ImageSize.Width + 3);
            // Worked example: label at X = 60, 16-pixel ImageList and CheckBoxes on gives imageX =
            // 60 - 19 = 41 and left = 25, so the glyph goes at 9 and the check box at 26.
            int left = imageX - (CheckBoxes ? 16 : 0);
            // Leaf nodes get no glyph; nodes with children get the expanded or the collapsed
            // image.
            Image glyph = node.Nodes.Count == 0 ? null : node.IsExpanded ? NodeExpandedImage : NodeCollapseImage;
            // Math.Max keeps the 16x16 glyph from starting left of the control when the slot is
            // narrow.
            if (glyph != null)
                g.DrawImage(glyph, Math.Max(0, left - 16), row.Y + (row.Height - 16) / 2, 16, 16);
            // Only the checked and unchecked states are drawn; no hot or pressed look.
            if (CheckBoxes)
                CheckBoxRenderer.DrawCheckBox(g, new Point(left + 1, row.Y + (row.Height - 13) / 2),
                    node.Checked ? System.Windows.Forms.VisualStyles.CheckBoxState.CheckedNormal : System.Windows.Forms.VisualStyles.CheckBoxState.UncheckedNormal);
            int textX = node.Bounds.X + NodeOffset;
            Image image = NodeImage(node);
            if (image != null)
            {
                g.DrawImage(image, imageX, row.Y + (row.Height - NodeImageSize.Height) / 2, NodeImageSize.Width, NodeImageSize.Height);
                // The text follows the drawn image, not the native label: with imageX = 41, a
                // 16-pixel NodeImageSize and NodeOffset 5, textX = 62.
                textX = imageX + NodeImageSize.Width + NodeOffset;
            }
            // The node's colour and font win; otherwise NodeFont, then the control's Font.
            Color fore = node.ForeColor.IsEmpty ? ForeColor : node.ForeColor;
            // A 4-pixel right margin is left, and the width is clamped at 0 when the row is too
            // narrow.
            DrawText(g, node.Text, node.NodeFont ?? NodeFont ?? Font, fore, new Rectangle(textX, row.Y, Math.Max(0, row.Right - textX - 4), row.Height));
        }

        /// <summary>
        /// 画节点文字：单行，垂直居中
        /// </summary>
        protected virtual void DrawText(Graphics g, string text, Font font, Color color, Rectangle rect)
        {
            // NoPrefix shows '&' literally, and EndEllipsis cuts long text with "...".
            TextRenderer.DrawText(g, text, font, rect, color,
                TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
        }

        /// <summary>
        /// The ImageList entry the native tree would show for the node, or null.
        /// </summary>
        private Image NodeImage(TreeNode node)
        {
            if (ImageList == null || ImageList.Images.Count == 0) return null;
            // Selected nodes use SelectedImageIndex when it is set; otherwise the node's
            // ImageIndex, then the tree's ImageIndex (-1 becomes 0). The tree's SelectedImageIndex
            // is never used.
            int index = node.IsSelected && node.SelectedImageIndex >= 0 ? node.SelectedImageIndex
                : node.ImageIndex >= 0 ? node.ImageIndex : Math.Max(0, ImageIndex);
            // Indexes past the end are clamped: with 3 images, index 7 gives image 2.
            return ImageList.Images[Math.Min(index, ImageList.Images.Count - 1)];
        }
    }
}
