/*
 * Shows one picture at a time from a list of paths on a scrolling canvas. ShowImage loads a file
 * and fits the zoom to it, while Zoom and Rotate change the scale or the image; each ends in
 * UpdateView, which sizes the scroll area, writes the title and repaints. Canvas_Paint then draws
 * the image centred or scrolled, or the load error text. The form owns the loaded image and
 * disposes it when it is replaced or when the form closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
using Exam.Controls.ShowImages;

namespace Exam.Controls.TransForm
{
    /// <summary>
    /// 图片查看窗体：逐张显示给定文件中的图片，可前后切换、缩放、旋转，图片大于窗口时可滚动
    /// </summary>
    public class TransMain : Form
    {
        private readonly List<string> files;
        private readonly PanelDoubleBuffered canvas = new PanelDoubleBuffered();
        private Image image;
        private string error;
        private int index;
        /// <summary>
        /// zoom is the scale factor applied when drawing; zoomPercent is the figure shown in the
        /// title, taken from ImageViewerZoomEventArgs.
        /// </summary>
        private double zoom = 1;
        private int zoomPercent = 100;

        public TransMain(List<string> files)
        {
            // A null list becomes empty, so every ShowImage call returns at once and the canvas
            // shows its placeholder text.
            this.files = files ?? new List<string>();
            Text = "查看图片";
            StartPosition = FormStartPosition.CenterScreen;
            Size = new Size(800, 600);
            canvas.Dock = DockStyle.Fill;
            canvas.AutoScroll = true;
            canvas.BackColor = Color.FromArgb(64, 64, 64);
            canvas.Paint += Canvas_Paint;
            // The canvas is repainted on resize because the centring offset depends on its client
            // size.
            canvas.Resize += (s, e) => canvas.Invalidate();
            ToolStrip bar = new ToolStrip();
            bar.Items.Add("上一张", null, (s, e) => ShowImage(index - 1));
            bar.Items.Add("下一张", null, (s, e) => ShowImage(index + 1));
            bar.Items.Add("放大", null, (s, e) => Zoom(KpZoom.ZoomIn));
            bar.Items.Add("缩小", null, (s, e) => Zoom(KpZoom.ZoomOut));
            bar.Items.Add("旋转", null, (s, e) => Rotate());
            Controls.Add(canvas);
            // The bar is added last and so docked first, taking the top strip before the Fill
            // canvas takes what remains.
            Controls.Add(bar);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Loaded once the canvas has its size, so the first picture can be fitted to it.
            ShowImage(0);
        }

        /// <summary>
        /// Loads file i (from a copy in memory, so the file is not locked) fitted to the window.
        /// </summary>
        private void ShowImage(int i)
        {
            // Out-of-range indexes are ignored, so Previous on the first picture and Next on the
            // last do nothing.
            if (i < 0 || i >= files.Count) return;
            index = i;
            // The old image is disposed before loading. If loading fails, image stays null and
            // error holds the message for Canvas_Paint.
            if (image != null) image.Dispose();
            image = null;
            error = null;
            try
            {
                image = Image.FromStream(new MemoryStream(File.ReadAllBytes(files[i])));
                // The fit factor is capped at 1, so pictures shrink to fit but are never enlarged;
                // e.g. 1600x1200 on a 780x540 canvas gives min(0.4875, 0.45) = 0.45.
                zoom = Math.Min(1, Math.Min((double)canvas.ClientSize.Width / image.Width, (double)canvas.ClientSize.Height / image.Height));
                zoomPercent = new ImageViewerZoomEventArgs(zoom, KpZoom.ZoomOut).Zoom;
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }
            UpdateView();
        }

        private void Zoom(KpZoom inOut)
        {
            if (image == null) return;
            // Each step multiplies or divides by 1.25 within 0.05 to 20; e.g. 0.45 zoomed in
            // becomes 0.5625.
            zoom = Math.Max(0.05, Math.Min(20, inOut == KpZoom.ZoomIn ? zoom * 1.25 : zoom / 1.25));
            zoomPercent = new ImageViewerZoomEventArgs(zoom, inOut).Zoom;
            UpdateView();
        }

        private void Rotate()
        {
            if (image == null) return;
            // A 90° turn swaps width and height, so UpdateView must resize the scroll area.
            image.RotateFlip(RotateFlipType.Rotate90FlipNone);
            UpdateView();
        }

        private Size ScaledSize
        {
            // The scaled size is truncated to whole pixels.
            get { return image == null ? Size.Empty : new Size((int)(image.Width * zoom), (int)(image.Height * zoom)); }
        }

        private void UpdateView()
        {
            // Scrollbars appear only while the scaled image is larger than the canvas.
            canvas.AutoScrollMinSize = ScaledSize;
            // The title is written only when there are files, because files[index] needs at least
            // one entry.
            if (files.Count > 0)
                Text = "查看图片 - " + Path.GetFileName(files[index]) + " (" + (index + 1) + "/" + files.Count + ") " + zoomPercent + "%";
            canvas.Invalidate();
        }

        private void Canvas_Paint(object sender, PaintEventArgs e)
        {
            if (image == null)
            {
                TextRenderer.DrawText(e.Graphics, error ?? "没有图片", Font, canvas.ClientRectangle, Color.White);
                return;
            }
            Size size = ScaledSize;
            // Centred while smaller than the view, otherwise offset by the scroll position.
            int x = Math.Max(0, (canvas.ClientSize.Width - size.Width) / 2) + canvas.AutoScrollPosition.X;
            int y = Math.Max(0, (canvas.ClientSize.Height - size.Height) / 2) + canvas.AutoScrollPosition.Y;
            e.Graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
            e.Graphics.DrawImage(image, new Rectangle(x, y, size.Width, size.Height));
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            // The image is released on close, since it is held in memory for as long as it is
            // shown.
            if (image != null) image.Dispose();
            image = null;
        }
    }
}
