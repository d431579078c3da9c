using Exam.App_Code;
using Exam.Controls;
using Exam.Controls.TransForm;
using Exam.OAuth;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using q3uifC6dT931xg0UY6;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace Exam
{
	public partial class TopicFrm : MyDiyFrm
	{
		/// <summary>
		/// Paints one card. Its colour depends on what the card's Tag holds under the answer key: a
		/// list, a non-empty string, or a DataTable with rows. Each later check overrides the
		/// colour set by an earlier one. Green and red follow the answer state, and the string case
		/// also has an orange state.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void LVTitleCard_DrawItem(object sender, DrawListViewItemEventArgs e)
		{
			Rectangle rectangle = e.Bounds;
			rectangle.X++;
			rectangle.Width--;
			rectangle.Height--;
			Color color = Color.Black;
			Pen pen = new Pen(Color.FromArgb(193, 213, 232));
			e.Graphics.DrawLine(pen, e.Item.Bounds.Location.X + e.Item.Bounds.Width, 0, e.Bounds.X + e.Bounds.Width, e.Item.Bounds.Y + e.Item.Bounds.Height);
			e.Graphics.DrawLine(pen, e.Item.Bounds.Location.X, e.Item.Bounds.Y + e.Item.Bounds.Height - 1, e.Item.Bounds.Location.X + e.Item.Bounds.Width, e.Item.Bounds.Y + e.Item.Bounds.Height - 1);
			pen.Dispose();
			if ((e.State & ListViewItemStates.Focused) != 0)
			{
				using (SolidBrush fill = new SolidBrush(Color.FromArgb(215, 232, 252))) e.Graphics.FillRectangle(fill, rectangle);
			}
			if ((e.State & ListViewItemStates.Selected) != 0)
			{
				using (SolidBrush fill = new SolidBrush(Color.FromArgb(215, 232, 252))) e.Graphics.FillRectangle(fill, rectangle);
			}
			Hashtable hashtable = (Hashtable)e.Item.Tag;
			if (hashtable[KYJngMCOCJNSf8T7gH.Ushn1vyok(9662)] is List<string[]>)
			{
				if (hashtable[KYJngMCOCJNSf8T7gH.Ushn1vyok(9686)].ToString().Equals(KYJngMCOCJNSf8T7gH.Ushn1vyok(5106)))
				{
					color = Color.FromArgb(69, 164, 0);
					using (SolidBrush fill = new SolidBrush(Color.FromArgb(230, 255, 231))) e.Graphics.FillRectangle(fill, rectangle);
				}
				else
				{
					color = Color.FromArgb(255, 0, 0);
					using (SolidBrush fill = new SolidBrush(Color.FromArgb(230, 255, 231))) e.Graphics.FillRectangle(fill, rectangle);
				}
			}
			string text;
			if (hashtable[KYJngMCOCJNSf8T7gH.Ushn1vyok(9662)] is string && !(text = (hashtable[KYJngMCOCJNSf8T7gH.Ushn1vyok(9662)] as string)).Equals(KYJngMCOCJNSf8T7gH.Ushn1vyok(9678)))
			{
				if (hashtable[KYJngMCOCJNSf8T7gH.Ushn1vyok(9686)].ToString().Equals(KYJngMCOCJNSf8T7gH.Ushn1vyok(4906)))
				{
					color = Color.FromArgb(255, 153, 0);
					using (SolidBrush fill = new SolidBrush(Color.FromArgb(230, 255, 231))) e.Graphics.FillRectangle(fill, rectangle);
				}
				else if (hashtable[KYJngMCOCJNSf8T7gH.Ushn1vyok(9686)].ToString().Equals(KYJngMCOCJNSf8T7gH.Ushn1vyok(5106)))
				{
					color = Color.FromArgb(69, 164, 0);
					using (SolidBrush fill = new SolidBrush(Color.FromArgb(230, 255, 231))) e.Graphics.FillRectangle(fill, rectangle);
				}
				else
				{
					color = Color.FromArgb(255, 0, 0);
					using (SolidBrush fill = new SolidBrush(Color.FromArgb(230, 255, 231))) e.Graphics.FillRectangle(fill, rectangle);
				}
			}
			DataTable dataTable;
			if (hashtable[KYJngMCOCJNSf8T7gH.Ushn1vyok(9628)] is DataTable && (dataTable = (hashtable[KYJngMCOCJNSf8T7gH.Ushn1vyok(9628)] as DataTable)).Rows.Count > 0)
			{
				if (hashtable[KYJngMCOCJNSf8T7gH.Ushn1vyok(9686)].ToString().Equals(KYJngMCOCJNSf8T7gH.Ushn1vyok(5106)))
				{
					color = Color.FromArgb(69, 164, 0);
					using (SolidBrush fill = new SolidBrush(Color.FromArgb(230, 255, 231))) e.Graphics.FillRectangle(fill, rectangle);
				}
				else
				{
					color = Color.FromArgb(255, 0, 0);
					using (SolidBrush fill = new SolidBrush(Color.FromArgb(230, 255, 231))) e.Graphics.FillRectangle(fill, rectangle);
				}
			}
			// The selection fill is painted after the state fills, so a selected card always shows
			// the selection colour on top.
			if (e.Item.Selected)
			{
				using (SolidBrush fill = new SolidBrush(Color.FromArgb(215, 232, 252))) e.Graphics.FillRectangle(fill, rectangle);
			}
			if (((ListView)sender).View != View.Details)
			{
				Font font = new Font(KYJngMCOCJNSf8T7gH.Ushn1vyok(2628), 9f, FontStyle.Regular);
				SolidBrush brush = new SolidBrush(color);
				StringFormat format = new StringFormat
				{
					Alignment = StringAlignment.Center
				};
				// The text sits 10 px below the top of the cell and is centred horizontally.
				e.Graphics.DrawString(e.Item.Text, font, brush, new RectangleF((float)rectangle.Left, (float)(rectangle.Top + 10), (float)rectangle.Width, (float)rectangle.Height), format);
				font.Dispose();
				brush.Dispose();
				format.Dispose();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnLast_Click(object sender, EventArgs e)
		{
			if (this.LVTitleCard.Items.Count > 0 && this.TopicCardIndex > 0)
			{
				// The pre-decrement moves the index before selecting, and the guard keeps it from
				// going below 0.
				this.LVTitleCard.Items[--this.TopicCardIndex].Selected = true;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void NextTopic()
		{
			// Collapses the explanation panel and resets the button text before moving on, so the
			// next question opens with its explanation hidden.
			this.splitContainerStandardEx1.SpliterPanelState = SpliterPanelState.Collapsed;
			this.BtnResolve.Text = KYJngMCOCJNSf8T7gH.Ushn1vyok(11394);
			// The index stops at the last card. Pressing this on the final card does nothing.
			if (this.LVTitleCard.Items.Count > 0 && this.TopicCardIndex < this.LVTitleCard.Items.Count - 1)
			{
				this.LVTitleCard.Items[++this.TopicCardIndex].Selected = true;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void BtnNext_Click(object sender, EventArgs e)
		{
			this.NextTopic();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void TopicFrm_Resize(object sender, EventArgs e)
		{
			this.SetScrollSubject(this.txtLabSubject, this.ScrollBarSubject);
			this.SetScrollSubject(this.rtxtResolve, this.ResolveScrollBar);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void BtnFavorite_Click(object sender, EventArgs e)
		{
			if (this.LVTitleCard.SelectedItems.Count > 0)
			{
				DataRow dataRow = (DataRow)((Hashtable)this.LVTitleCard.SelectedItems[0].Tag)[KYJngMCOCJNSf8T7gH.Ushn1vyok(9520)];
				DataTable userInfo = OAuthUserInfo.UserInfo;
				// The current user's ID is read from the first row of the user table.
				string value = userInfo.Rows[0][KYJngMCOCJNSf8T7gH.Ushn1vyok(5432)].ToString();
				Dictionary<string, string> parameters = new Dictionary<string, string>
				{
					{
						KYJngMCOCJNSf8T7gH.Ushn1vyok(5432),
						""
					},
					{
						KYJngMCOCJNSf8T7gH.Ushn1vyok(9808),
						dataRow[KYJngMCOCJNSf8T7gH.Ushn1vyok(5432)].ToString()
					},
					{
						KYJngMCOCJNSf8T7gH.Ushn1vyok(9778),
						this.ClsType.ToString()
					},
					{
						KYJngMCOCJNSf8T7gH.Ushn1vyok(9702),
						this.PaperID
					},
					{
						KYJngMCOCJNSf8T7gH.Ushn1vyok(11934),
						""
					},
					{
						KYJngMCOCJNSf8T7gH.Ushn1vyok(7620),
						value
					}
				};
				string apiResult = OAuthFunc.GetApiResult(KYJngMCOCJNSf8T7gH.Ushn1vyok(11970), KYJngMCOCJNSf8T7gH.Ushn1vyok(5356), parameters);
				ShowMessage showMessage = JsonConvert.DeserializeObject<ShowMessage>(apiResult);
				if (showMessage.Message.Equals(KYJngMCOCJNSf8T7gH.Ushn1vyok(12016)))
				{
					new MessageFrm(KYJngMCOCJNSf8T7gH.Ushn1vyok(4866), KYJngMCOCJNSf8T7gH.Ushn1vyok(12042), KYJngMCOCJNSf8T7gH.Ushn1vyok(5106), KYJngMCOCJNSf8T7gH.Ushn1vyok(4912), KYJngMCOCJNSf8T7gH.Ushn1vyok(4920), false).ShowDialog(this);
					return;
				}
				new MessageFrm(KYJngMCOCJNSf8T7gH.Ushn1vyok(12068), KYJngMCOCJNSf8T7gH.Ushn1vyok(12076), KYJngMCOCJNSf8T7gH.Ushn1vyok(5106), KYJngMCOCJNSf8T7gH.Ushn1vyok(4912), KYJngMCOCJNSf8T7gH.Ushn1vyok(4920), false).ShowDialog(this);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void BtnPostError_Click(object sender, EventArgs e)
		{
			if (this.LVTitleCard.SelectedItems.Count > 0)
			{
				new PostError(this.LVTitleCard.SelectedItems[0]).ShowDialog(this);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void rtxtResolve_LinkClicked(object sender, LinkClickedEventArgs e)
		{
			string[] webImgs = PublicFunction.GetWebImgs(this.rtxtResolve.Text);
			string[] images = this.wc.GetImages(webImgs);
			// Only one image viewer is kept open. A later click brings the existing window forward
			// instead of opening a new one.
			if (images != null && (this.tm == null || this.tm.IsDisposed))
			{
				this.tm = new TransMain(images.ToList<string>());
				this.tm.Show();
				return;
			}
			if (this.tm != null && !this.tm.IsDisposed)
			{
				this.tm.Activate();
			}
		}

		/// <summary>
		/// Fills the card list with the paper's remaining questions, page by page, then loads saved
		/// answers and progress and starts the timer. Only the main-window mode with a paper ID
		/// does the paging; every other case just restores the form state and title.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AddTopicItem(int TotolRecord, string PaperID)
		{
			Hashtable hashtable = new Hashtable
			{
				{
					KYJngMCOCJNSf8T7gH.Ushn1vyok(7962),
					this
				},
				{
					KYJngMCOCJNSf8T7gH.Ushn1vyok(9466),
					KYJngMCOCJNSf8T7gH.Ushn1vyok(12088)
				},
				{
					KYJngMCOCJNSf8T7gH.Ushn1vyok(9432),
					false
				},
				{
					KYJngMCOCJNSf8T7gH.Ushn1vyok(9440),
					this.gmRollingBar1
				},
				{
					KYJngMCOCJNSf8T7gH.Ushn1vyok(9452),
					this.splitContainerStandardEx1
				}
			};
			PublicFunction.ControlsForm(hashtable);
			Application.DoEvents();
			if (PaperID != null && this.OST == OpenShowType.MainWindow)
			{
				// Page 1 is already in the list, so paging starts at page 2. The offset sent for
				// page i is pageSize * (i - 1), so page 3 asks for rows from 200 onward.
				int pageSize = 100;
				int pageIndex = 1;
				Pager pager = new Pager(pageIndex, TotolRecord, pageSize);
				// Card numbers continue from the items already shown. With 100 cards present, the
				// first fetched row is labelled "101".
				int itemIndex = this.LVTitleCard.Items.Count;
				for (int i = 2; i <= pager.TotalPageCount; i++)
				{
					// Pauses briefly between page requests.
					Thread.Sleep(50);
					string listAll = OAuthFunc.GetApiResult(string.Concat(new object[]
					{
						KYJngMCOCJNSf8T7gH.Ushn1vyok(5924),
						PaperID,
						KYJngMCOCJNSf8T7gH.Ushn1vyok(5960),
						pageSize * (i - 1),
						KYJngMCOCJNSf8T7gH.Ushn1vyok(5960),
						pageSize,
						KYJngMCOCJNSf8T7gH.Ushn1vyok(5960),
						Convert.ToInt32(this.ClsType)
					}), KYJngMCOCJNSf8T7gH.Ushn1vyok(5440), null);
					JObject jobject = JsonConvert.DeserializeObject<JObject>(listAll);
					DataTable dataTable = JsonConvert.DeserializeObject<DataTable>(jobject[KYJngMCOCJNSf8T7gH.Ushn1vyok(10028)].ToString());
					for (int j = 0; j < dataTable.Rows.Count; j++)
					{
						Hashtable hashtable2 = new Hashtable
						{
							{
								KYJngMCOCJNSf8T7gH.Ushn1vyok(9520),
								dataTable.Rows[j]
							},
							{
								KYJngMCOCJNSf8T7gH.Ushn1vyok(11358),
								""
							},
							{
								KYJngMCOCJNSf8T7gH.Ushn1vyok(9662),
								""
							},
							{
								KYJngMCOCJNSf8T7gH.Ushn1vyok(9628),
								""
							}
						};
						ListViewItem listViewItem = new ListViewItem
						{
							Name = dataTable.Rows[j][KYJngMCOCJNSf8T7gH.Ushn1vyok(5432)].ToString(),
							Text = (++itemIndex).ToString(),
							Tag = hashtable2
						};
						Hashtable hashtable3 = new Hashtable
						{
							{
								KYJngMCOCJNSf8T7gH.Ushn1vyok(9480),
								this.LVTitleCard
							},
							{
								KYJngMCOCJNSf8T7gH.Ushn1vyok(9488),
								listViewItem
							},
							{
								KYJngMCOCJNSf8T7gH.Ushn1vyok(9498),
								this.scrollbar
							}
						};
						PublicFunction.ControlsThreadAddItem(hashtable3);
					}
				}
				// Answers and progress are applied only after every page is added, so they can
				// reach cards on later pages too.
				hashtable[KYJngMCOCJNSf8T7gH.Ushn1vyok(9466)] = KYJngMCOCJNSf8T7gH.Ushn1vyok(12124);
				PublicFunction.ControlsForm(hashtable);
				PublicFunction.GetAnwser(this.LVTitleCard, PaperID);
				if (this.ProgressID != null)
				{
					PublicFunction.SetProgress(this.LVTitleCard, this.ProgressID);
				}
				hashtable[KYJngMCOCJNSf8T7gH.Ushn1vyok(9432)] = true;
				hashtable[KYJngMCOCJNSf8T7gH.Ushn1vyok(9466)] = this.StrTitle;
				PublicFunction.ControlsForm(hashtable);
				// The timer starts only once the full list is loaded, so load time is not counted
				// in the elapsed time.
				this.startTime = DateTime.Now;
				this.timer.Enabled = true;
				this.timer.Start();
				Thread.Sleep(10);
				return;
			}
			hashtable[KYJngMCOCJNSf8T7gH.Ushn1vyok(9432)] = true;
			hashtable[KYJngMCOCJNSf8T7gH.Ushn1vyok(9466)] = this.StrTitle;
			PublicFunction.ControlsForm(hashtable);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SendProgess(Hashtable htAnswer, string topicID, ClassType ClassType)
		{
			// The exam-over flag is read before the thread starts, so the posted progress and the
			// summary decision use the same value.
			string flag = PublicFunction.CheckExamOver(this.LVTitleCard).ToString();
			// Progress is posted on a separate thread whether or not the exam is finished. The
			// summary below is shown only when the flag matches.
			new Thread(new ThreadStart(() => this.PostProgress(htAnswer, topicID, ClassType, flag))).Start();
			if (!flag.Equals(KYJngMCOCJNSf8T7gH.Ushn1vyok(5300)))
			{
				return;
			}
			int count = this.LVTitleCard.Items.Count;
			int num = 0;
			int num2 = 0;
			int num3 = 0;
			decimal d = 0m;
			decimal d2 = 0m;
			decimal d3 = 0m;
			decimal d4 = 0m;
			// The score and count of the excluded cards (num3, d4) that were answered correctly.
			decimal d5 = 0m;
			int num7 = 0;
			for (int i = 0; i < count; i++)
			{
				Hashtable hashtable = (Hashtable)this.LVTitleCard.Items[i].Tag;
				DataRow dataRow = (DataRow)hashtable[KYJngMCOCJNSf8T7gH.Ushn1vyok(9520)];
				d3 += Convert.ToDecimal(dataRow[KYJngMCOCJNSf8T7gH.Ushn1vyok(12160)]);
				string a = dataRow[KYJngMCOCJNSf8T7gH.Ushn1vyok(9546)].ToString();
				bool excluded = a.Equals(KYJngMCOCJNSf8T7gH.Ushn1vyok(9584)) || a.Equals(KYJngMCOCJNSf8T7gH.Ushn1vyok(9590));
				if (excluded)
				{
					d4 += Convert.ToDecimal(dataRow[KYJngMCOCJNSf8T7gH.Ushn1vyok(12160)]);
					num3++;
				}
				// States 1 and 2 count as correct for the score totals. Every other state counts
				// toward the second total.
				int num4 = Convert.ToInt32(hashtable[KYJngMCOCJNSf8T7gH.Ushn1vyok(9686)]);
				if (num4 == 1 || num4 == 2)
				{
					d += Convert.ToDecimal(dataRow[KYJngMCOCJNSf8T7gH.Ushn1vyok(12160)]);
					num++;
					if (excluded)
					{
						d5 += Convert.ToDecimal(dataRow[KYJngMCOCJNSf8T7gH.Ushn1vyok(12160)]);
						num7++;
					}
				}
				else
				{
					d2 += Convert.ToDecimal(dataRow[KYJngMCOCJNSf8T7gH.Ushn1vyok(12160)]);
					num2++;
				}
			}
			// Percentages are taken over all cards. For example, 30 correct out of 40 gives 30 /
			// 40 * 100 = 75.0.
			double num5 = (double)num / (double)count * 100.0;
			double num6 = (double)num2 / (double)count * 100.0;
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append(KYJngMCOCJNSf8T7gH.Ushn1vyok(12184));
			stringBuilder.AppendFormat(KYJngMCOCJNSf8T7gH.Ushn1vyok(12196), new object[]
			{
				count,
				d3,
				d,
				d2,
				num,
				num2,
				num5,
				num6
			});
			// The second block leaves out the cards whose type matched the check above (num3),
			// both from the scores and from the count used for the percentages: the correct ones
			// (d5, num7) from the correct totals, the others from the wrong ones.
			stringBuilder.AppendFormat(KYJngMCOCJNSf8T7gH.Ushn1vyok(12348), new object[]
			{
				d3 - d4,
				d - d5,
				d2 - (d4 - d5),
				(double)(num - num7) / (double)(count - num3) * 100.0,
				(double)(num2 - (num3 - num7)) / (double)(count - num3) * 100.0
			});
			new MessageFrm(KYJngMCOCJNSf8T7gH.Ushn1vyok(4866), stringBuilder.ToString(), KYJngMCOCJNSf8T7gH.Ushn1vyok(5106), KYJngMCOCJNSf8T7gH.Ushn1vyok(4912), KYJngMCOCJNSf8T7gH.Ushn1vyok(4920), false).ShowDialog(this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void TopicFrm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Stops the background thread if it is still running, so it cannot keep touching this
			// form after it closes.
			if (this.th != null && this.th.ThreadState != ThreadState.Stopped)
			{
				this.th.Abort();
			}
			this.timer.Stop();
			if (this.ThreadLoadComment != null) this.ThreadLoadComment.Abort();
			GC.Collect();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnAddNode_Click(object sender, EventArgs e)
		{
			if (this.LVTitleCard.SelectedItems.Count > 0)
			{
				new AddNode(this.LVTitleCard.SelectedItems[0], this.ClsType, this.PaperID).ShowDialog(this);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnAddComment_Click(object sender, EventArgs e)
		{
			if (this.LVTitleCard.SelectedItems.Count > 0)
			{
				new AddComment(this.LVTitleCard.SelectedItems[0].Name, this.tvComment, this.CommentScrollBar).ShowDialog(this);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void qqButton1_Click(object sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ResizeControl()
		{
			this.scrollablePanel1.Refresh();
			// Scroll positions are reset to the top before sizing, so the new ranges are measured
			// from the start.
			this.scrollablePanel1.AutoScrollVPos = 0;
			this.scrollablePanel1.AutoScrollHPos = 0;
			this.ScrollBarSubject.Value = 0;
			this.hScrollBarSubject.Value = 0;
			int lineFromCharIndex = this.txtLabSubject.GetLineFromCharIndex(this.txtLabSubject.Text.Length) + 1;
			// The height allows one extra line and 40 px per line, plus image height. For example,
			// 3 lines and imgHei 0 give (3 + 1) * 40 = 160.
			this.txtLabSubject.Height = (lineFromCharIndex + 1) * 40 + this.imgHei;
			this.SortControl();
			// The scroll ranges are read after SortControl, so they reflect the new layout.
			this.ScrollBarSubject.Maximum = this.scrollablePanel1.AutoScrollVerticalMaximum;
			this.ScrollBarSubject.Minimum = this.scrollablePanel1.AutoScrollVerticalMinimum;
			this.ScrollBarSubject.LargeChange = 1;
			this.hScrollBarSubject.Maximum = this.scrollablePanel1.AutoScrollHorizontalMaximum;
			this.hScrollBarSubject.Minimum = this.scrollablePanel1.AutoScrollHorizontalMinimum;
			this.hScrollBarSubject.LargeChange = 1;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void scrollablePanel1_Resize(object sender, EventArgs e)
		{
			this.ResizeControl();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
