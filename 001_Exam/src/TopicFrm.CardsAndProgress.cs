/*
 * Draws and navigates the list of answer cards, loads the remaining pages of cards from the web
 * API, and shows a score summary when the exam is over. Each card is a ListViewItem in LVTitleCard
 * whose Tag is a Hashtable holding the question's DataRow and its answer-state entries. Drawing,
 * scoring, favorites and the dialogs all read that same Tag. The previous and next handlers share
 * TopicCardIndex as the current position. AddTopicItem fills the list page by page, then calls
 * GetAnwser and SetProgress before starting the timer; SendProgess posts progress on a new thread
 * and, once the exam is over, totals the cards.
 */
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
		/// Owner-draws one card: grid lines first, then fills and a text color picked from the
		/// card's Tag. Fills are painted in order and each covers the one before, so the last
		/// branch that matches sets what is seen.
		/// </summary>
		private void LVTitleCard_DrawItem(object sender, DrawListViewItemEventArgs e)
		{
			// Moving X right by one and cutting Width by one keeps the right edge and leaves the
			// left column bare. Cutting Height leaves the bottom row bare. Bounds (10,0,60,50)
			// become (11,0,59,49), so the fills do not cover the lines drawn next.
			Rectangle rectangle = e.Bounds;
			rectangle.X++;
			rectangle.Width--;
			rectangle.Height--;
			Color color = Color.Black;
			Pen pen = new Pen(Color.FromArgb(193, 213, 232));
			// Right-hand vertical line from the top of the control to the bottom of the item.
			e.Graphics.DrawLine(pen, e.Item.Bounds.Location.X + e.Item.Bounds.Width, 0, e.Bounds.X + e.Bounds.Width, e.Item.Bounds.Y + e.Item.Bounds.Height);
			// Bottom line drawn one pixel above the item's bottom edge, inside the row left bare
			// by the rectangle.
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
			// Cards made in AddTopicItem always carry a Hashtable here; any other Tag makes this
			// cast throw.
			Hashtable ht = (Hashtable)e.Item.Tag;
			// An entry holding a List<string[]> picks green when the state entry at key 9686
			// equals the 5106 value, otherwise red. All status branches paint the same light-green
			// background; only the text color differs.
			if (ht[KYJngMCOCJNSf8T7gH.Ushn1vyok(9662)] is List<string[]>)
			{
				if (ht[KYJngMCOCJNSf8T7gH.Ushn1vyok(9686)].ToString().Equals(KYJngMCOCJNSf8T7gH.Ushn1vyok(5106)))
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
			// A string entry, unless it equals the 9678 value, gets a three-way choice: orange for
			// the 4906 value, green for the 5106 value, red for anything else.
			if (ht[KYJngMCOCJNSf8T7gH.Ushn1vyok(9662)] is string && !(ht[KYJngMCOCJNSf8T7gH.Ushn1vyok(9662)] as string).Equals(KYJngMCOCJNSf8T7gH.Ushn1vyok(9678)))
			{
				if (ht[KYJngMCOCJNSf8T7gH.Ushn1vyok(9686)].ToString().Equals(KYJngMCOCJNSf8T7gH.Ushn1vyok(4906)))
				{
					color = Color.FromArgb(255, 153, 0);
					using (SolidBrush fill = new SolidBrush(Color.FromArgb(230, 255, 231))) e.Graphics.FillRectangle(fill, rectangle);
				}
				else if (ht[KYJngMCOCJNSf8T7gH.Ushn1vyok(9686)].ToString().Equals(KYJngMCOCJNSf8T7gH.Ushn1vyok(5106)))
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
			// A non-empty DataTable uses the same green/red rule. When more than one of these
			// checks matches, this last one sets the color.
			if (ht[KYJngMCOCJNSf8T7gH.Ushn1vyok(9628)] is DataTable && (ht[KYJngMCOCJNSf8T7gH.Ushn1vyok(9628)] as DataTable).Rows.Count > 0)
			{
				if (ht[KYJngMCOCJNSf8T7gH.Ushn1vyok(9686)].ToString().Equals(KYJngMCOCJNSf8T7gH.Ushn1vyok(5106)))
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
			// Repainting the selection fill after the status fill keeps the selected card
			// highlighted. Its text still uses the status color.
			if (e.Item.Selected)
			{
				using (SolidBrush fill = new SolidBrush(Color.FromArgb(215, 232, 252))) e.Graphics.FillRectangle(fill, rectangle);
			}
			// Card text is drawn only outside Details view. It is centred horizontally and pushed
			// 10 pixels down from the top of the rectangle.
			if (((ListView)sender).View != View.Details)
			{
				Font font = new Font(KYJngMCOCJNSf8T7gH.Ushn1vyok(2628), 9f, FontStyle.Regular);
				SolidBrush brush = new SolidBrush(color);
				StringFormat format = new StringFormat
				{
					Alignment = StringAlignment.Center
				};
				e.Graphics.DrawString(e.Item.Text, font, brush, new RectangleF(rectangle.Left, rectangle.Top + 10, rectangle.Width, rectangle.Height), format);
				font.Dispose();
				brush.Dispose();
				format.Dispose();
			}
		}

		/// <summary>
		/// The index is decremented before it is used, so index 3 selects item 2. The guard stops
		/// it at 0.
		/// </summary>
		private void btnLast_Click(object sender, EventArgs e)
		{
			if (this.LVTitleCard.Items.Count > 0 && this.TopicCardIndex > 0)
			{
				this.LVTitleCard.Items[--this.TopicCardIndex].Selected = true;
			}
		}

		/// <summary>
		/// Collapses the resolve panel and resets BtnResolve's text even when the card is already
		/// the last one. With 10 items, index 9 leaves the selection as it is.
		/// </summary>
		public void NextTopic()
		{
			this.splitContainerStandardEx1.SpliterPanelState = SpliterPanelState.Collapsed;
			this.BtnResolve.Text = KYJngMCOCJNSf8T7gH.Ushn1vyok(11394);
			if (this.LVTitleCard.Items.Count > 0 && this.TopicCardIndex < this.LVTitleCard.Items.Count - 1)
			{
				this.LVTitleCard.Items[++this.TopicCardIndex].Selected = true;
			}
		}

		private void BtnNext_Click(object sender, EventArgs e)
		{
			this.NextTopic();
		}

		private void TopicFrm_Resize(object sender, EventArgs e)
		{
			// Both scrollable text areas recompute their scroll bars from the new form size.
			this.SetScrollSubject(this.txtLabSubject, this.ScrollBarSubject);
			this.SetScrollSubject(this.rtxtResolve, this.ResolveScrollBar);
		}

		/// <summary>
		/// Does nothing unless a card is selected. The card's row id, ClsType, PaperID and the user
		/// id are sent to the API, and the returned message picks which of two dialogs appears.
		/// </summary>
		private void BtnFavorite_Click(object sender, EventArgs e)
		{
			if (this.LVTitleCard.SelectedItems.Count > 0)
			{
				DataRow dataRow = (DataRow)((Hashtable)this.LVTitleCard.SelectedItems[0].Tag)[KYJngMCOCJNSf8T7gH.Ushn1vyok(9520)];
				// Reads the first row of OAuthUserInfo.UserInfo, so that table needs at least one
				// row.
				string userId = OAuthUserInfo.UserInfo.Rows[0][KYJngMCOCJNSf8T7gH.Ushn1vyok(5432)].ToString();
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
						userId
					}
				};
				string apiResult = OAuthFunc.GetApiResult(KYJngMCOCJNSf8T7gH.Ushn1vyok(11970), KYJngMCOCJNSf8T7gH.Ushn1vyok(5356), parameters);
				ShowMessage showMessage = JsonConvert.DeserializeObject<ShowMessage>(apiResult);
				// Only an exact match of Message with the 12016 value shows the first dialog; any
				// other message shows the second.
				if (showMessage.Message.Equals(KYJngMCOCJNSf8T7gH.Ushn1vyok(12016)))
				{
					new MessageFrm(KYJngMCOCJNSf8T7gH.Ushn1vyok(4866), KYJngMCOCJNSf8T7gH.Ushn1vyok(12042), KYJngMCOCJNSf8T7gH.Ushn1vyok(5106), KYJngMCOCJNSf8T7gH.Ushn1vyok(4912), KYJngMCOCJNSf8T7gH.Ushn1vyok(4920), false).ShowDialog(this);
					return;
				}
				new MessageFrm(KYJngMCOCJNSf8T7gH.Ushn1vyok(12068), KYJngMCOCJNSf8T7gH.Ushn1vyok(12076), KYJngMCOCJNSf8T7gH.Ushn1vyok(5106), KYJngMCOCJNSf8T7gH.Ushn1vyok(4912), KYJngMCOCJNSf8T7gH.Ushn1vyok(4920), false).ShowDialog(this);
			}
		}

		private void BtnPostError_Click(object sender, EventArgs e)
		{
			if (this.LVTitleCard.SelectedItems.Count > 0)
			{
				// The dialog receives the whole selected ListViewItem, Tag included.
				new PostError(this.LVTitleCard.SelectedItems[0]).ShowDialog(this);
			}
		}

		private void rtxtResolve_LinkClicked(object sender, LinkClickedEventArgs e)
		{
			// Image addresses come from the full resolve text, not from the clicked link.
			string[] webImgs = PublicFunction.GetWebImgs(this.rtxtResolve.Text);
			string[] images = this.wc.GetImages(webImgs);
			// A new TransMain is created and shown only when images is non-null and tm is null or
			// disposed. Otherwise an open tm is brought to the front.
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
		/// formState is handed to ControlsForm up to three times and changed between calls: the
		/// 9466 text is swapped and the 9432 flag turns true at the end.
		/// </summary>
		public void AddTopicItem(int TotolRecord, string PaperID)
		{
			Hashtable formState = new Hashtable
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
			PublicFunction.ControlsForm(formState);
			// Lets the form process pending messages so the first ControlsForm call shows before
			// the blocking requests below.
			Application.DoEvents();
			// Paging runs only with a PaperID in MainWindow mode; otherwise only the final
			// ControlsForm call runs and no timer starts.
			if (PaperID != null && this.OST == OpenShowType.MainWindow)
			{
				int pageSize = 100;
				int pageIndex = 1;
				Pager pager = new Pager(pageIndex, TotolRecord, pageSize);
				int itemIndex = this.LVTitleCard.Items.Count;
				// Paging starts at page 2, and itemIndex carries on from the items already in the
				// list. Page i asks for offset 100*(i-1) with size 100, so i = 3 requests offset
				// 200.
				for (int i = 2; i <= pager.TotalPageCount; i++)
				{
					Thread.Sleep(50);
					string listAll = OAuthFunc.GetApiResult(string.Concat(
						KYJngMCOCJNSf8T7gH.Ushn1vyok(5924),
						PaperID,
						KYJngMCOCJNSf8T7gH.Ushn1vyok(5960),
						pageSize * (i - 1),
						KYJngMCOCJNSf8T7gH.Ushn1vyok(5960),
						pageSize,
						KYJngMCOCJNSf8T7gH.Ushn1vyok(5960),
						Convert.ToInt32(this.ClsType)), KYJngMCOCJNSf8T7gH.Ushn1vyok(5440), null);
					JObject jobject = JsonConvert.DeserializeObject<JObject>(listAll);
					// Rows are read from one property of the response JSON and turned into a
					// DataTable.
					DataTable dataTable = JsonConvert.DeserializeObject<DataTable>(jobject[KYJngMCOCJNSf8T7gH.Ushn1vyok(10028)].ToString());
					for (int j = 0; j < dataTable.Rows.Count; j++)
					{
						// The 9628 entry starts as a string, so LVTitleCard_DrawItem's DataTable
						// branch does not apply until something replaces it.
						Hashtable cardTag = new Hashtable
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
						// Name holds the row id, which btnAddComment_Click passes on. Text is the
						// running 1-based number: with 100 items already present, the first new
						// card reads "101".
						ListViewItem listViewItem = new ListViewItem
						{
							Name = dataTable.Rows[j][KYJngMCOCJNSf8T7gH.Ushn1vyok(5432)].ToString(),
							Text = (++itemIndex).ToString(),
							Tag = cardTag
						};
						Hashtable addItemArgs = new Hashtable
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
						PublicFunction.ControlsThreadAddItem(addItemArgs);
					}
				}
				// Answers and saved progress are applied only after every page is added, because
				// both act on the filled LVTitleCard.
				formState[KYJngMCOCJNSf8T7gH.Ushn1vyok(9466)] = KYJngMCOCJNSf8T7gH.Ushn1vyok(12124);
				PublicFunction.ControlsForm(formState);
				PublicFunction.GetAnwser(this.LVTitleCard, PaperID);
				if (this.ProgressID != null)
				{
					PublicFunction.SetProgress(this.LVTitleCard, this.ProgressID);
				}
				formState[KYJngMCOCJNSf8T7gH.Ushn1vyok(9432)] = true;
				formState[KYJngMCOCJNSf8T7gH.Ushn1vyok(9466)] = this.StrTitle;
				PublicFunction.ControlsForm(formState);
				// startTime is set just before the timer starts, so timing begins after loading
				// ends.
				this.startTime = DateTime.Now;
				this.timer.Enabled = true;
				this.timer.Start();
				Thread.Sleep(10);
				return;
			}
			formState[KYJngMCOCJNSf8T7gH.Ushn1vyok(9432)] = true;
			formState[KYJngMCOCJNSf8T7gH.Ushn1vyok(9466)] = this.StrTitle;
			PublicFunction.ControlsForm(formState);
		}

		/// <summary>
		/// examOver is computed and captured before the thread starts, so PostProgress gets the
		/// state at call time. The summary is shown only when it equals the 5300 value.
		/// </summary>
		public void SendProgess(Hashtable htAnswer, string topicID, ClassType ClassType)
		{
			string examOver = PublicFunction.CheckExamOver(this.LVTitleCard).ToString();
			new Thread(new ThreadStart(() => this.PostProgress(htAnswer, topicID, ClassType, examOver))).Start();
			if (!examOver.Equals(KYJngMCOCJNSf8T7gH.Ushn1vyok(5300)))
			{
				return;
			}
			int count = this.LVTitleCard.Items.Count;
			int correctCount = 0;
			int wrongCount = 0;
			int excludedCount = 0;
			decimal correctScore = 0m;
			decimal wrongScore = 0m;
			decimal totalScore = 0m;
			decimal excludedScore = 0m;
			// The score and count of the excluded cards that were answered correctly.
			decimal excludedCorrectScore = 0m;
			int excludedCorrectCount = 0;
			for (int i = 0; i < count; i++)
			{
				Hashtable ht = (Hashtable)this.LVTitleCard.Items[i].Tag;
				DataRow dataRow = (DataRow)ht[KYJngMCOCJNSf8T7gH.Ushn1vyok(9520)];
				totalScore += Convert.ToDecimal(dataRow[KYJngMCOCJNSf8T7gH.Ushn1vyok(12160)]);
				string cardType = dataRow[KYJngMCOCJNSf8T7gH.Ushn1vyok(9546)].ToString();
				// A card is excluded when its type field equals either of two values. It still
				// counts in the first block's totals.
				bool excluded = cardType.Equals(KYJngMCOCJNSf8T7gH.Ushn1vyok(9584)) || cardType.Equals(KYJngMCOCJNSf8T7gH.Ushn1vyok(9590));
				if (excluded)
				{
					excludedScore += Convert.ToDecimal(dataRow[KYJngMCOCJNSf8T7gH.Ushn1vyok(12160)]);
					excludedCount++;
				}
				// States 1 and 2 count as correct. Every other state, unanswered included, adds to
				// the wrong totals.
				int answerState = Convert.ToInt32(ht[KYJngMCOCJNSf8T7gH.Ushn1vyok(9686)]);
				if (answerState == 1 || answerState == 2)
				{
					correctScore += Convert.ToDecimal(dataRow[KYJngMCOCJNSf8T7gH.Ushn1vyok(12160)]);
					correctCount++;
					if (excluded)
					{
						excludedCorrectScore += Convert.ToDecimal(dataRow[KYJngMCOCJNSf8T7gH.Ushn1vyok(12160)]);
						excludedCorrectCount++;
					}
				}
				else
				{
					wrongScore += Convert.ToDecimal(dataRow[KYJngMCOCJNSf8T7gH.Ushn1vyok(12160)]);
					wrongCount++;
				}
			}
			// With 10 cards of 2 points, 6 correct, and 2 excluded of which 1 is correct, the
			// first block gives 12 correct and 8 wrong, 60% and 40%.
			double correctPercent = (double)correctCount / count * 100.0;
			double wrongPercent = (double)wrongCount / count * 100.0;
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append(KYJngMCOCJNSf8T7gH.Ushn1vyok(12184));
			stringBuilder.AppendFormat(KYJngMCOCJNSf8T7gH.Ushn1vyok(12196),
				count,
				totalScore,
				correctScore,
				wrongScore,
				correctCount,
				wrongCount,
				correctPercent,
				wrongPercent);
			// The second block leaves out the cards whose type matched the check above (excludedCount),
			// both from the scores and from the count used for the percentages: the correct ones
			// (excludedCorrectScore, excludedCorrectCount) from the correct totals, the others from the wrong ones.
			stringBuilder.AppendFormat(KYJngMCOCJNSf8T7gH.Ushn1vyok(12348),
				totalScore - excludedScore,
				correctScore - excludedCorrectScore,
				wrongScore - (excludedScore - excludedCorrectScore),
				(double)(correctCount - excludedCorrectCount) / (count - excludedCount) * 100.0,
				(double)(wrongCount - (excludedCount - excludedCorrectCount)) / (count - excludedCount) * 100.0);
			// For that same example the second block gives total 16, correct 10, wrong 6, 62.5%
			// and 37.5% over 8 cards.
			new MessageFrm(KYJngMCOCJNSf8T7gH.Ushn1vyok(4866), stringBuilder.ToString(), KYJngMCOCJNSf8T7gH.Ushn1vyok(5106), KYJngMCOCJNSf8T7gH.Ushn1vyok(4912), KYJngMCOCJNSf8T7gH.Ushn1vyok(4920), false).ShowDialog(this);
		}

		private void TopicFrm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// th is aborted only when set and not already Stopped. ThreadLoadComment is aborted
			// whenever it is set.
			if (this.th != null && this.th.ThreadState != ThreadState.Stopped)
			{
				this.th.Abort();
			}
			this.timer.Stop();
			if (this.ThreadLoadComment != null) this.ThreadLoadComment.Abort();
			GC.Collect();
		}

		private void btnAddNode_Click(object sender, EventArgs e)
		{
			if (this.LVTitleCard.SelectedItems.Count > 0)
			{
				// AddNode receives the selected item together with the current ClsType and
				// PaperID.
				new AddNode(this.LVTitleCard.SelectedItems[0], this.ClsType, this.PaperID).ShowDialog(this);
			}
		}

		private void btnAddComment_Click(object sender, EventArgs e)
		{
			if (this.LVTitleCard.SelectedItems.Count > 0)
			{
				// AddComment gets the card's Name, which is the row id set in AddTopicItem, plus
				// the comment tree and its scroll bar.
				new AddComment(this.LVTitleCard.SelectedItems[0].Name, this.tvComment, this.CommentScrollBar).ShowDialog(this);
			}
		}

		private void qqButton1_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Resets all scroll positions to 0, resizes the subject box to fit its text, and copies
		/// the panel's scroll range into the two scroll bars.
		/// </summary>
		public void ResizeControl()
		{
			this.scrollablePanel1.Refresh();
			this.scrollablePanel1.AutoScrollVPos = 0;
			this.scrollablePanel1.AutoScrollHPos = 0;
			this.ScrollBarSubject.Value = 0;
			this.hScrollBarSubject.Value = 0;
			// A 3-line text gives GetLineFromCharIndex 2, so lineCount is 3 and the height is 4*40
			// + imgHei = 160 + imgHei.
			int lineCount = this.txtLabSubject.GetLineFromCharIndex(this.txtLabSubject.Text.Length) + 1;
			this.txtLabSubject.Height = (lineCount + 1) * 40 + this.imgHei;
			// SortControl runs before the ranges are read, because the panel's scroll maximum
			// depends on the new layout.
			this.SortControl();
			this.ScrollBarSubject.Maximum = this.scrollablePanel1.AutoScrollVerticalMaximum;
			this.ScrollBarSubject.Minimum = this.scrollablePanel1.AutoScrollVerticalMinimum;
			this.ScrollBarSubject.LargeChange = 1;
			this.hScrollBarSubject.Maximum = this.scrollablePanel1.AutoScrollHorizontalMaximum;
			this.hScrollBarSubject.Minimum = this.scrollablePanel1.AutoScrollHorizontalMinimum;
			this.hScrollBarSubject.LargeChange = 1;
		}

		private void scrollablePanel1_Resize(object sender, EventArgs e)
		{
			// Every resize of the panel repeats the full reset, so the scroll position returns to
			// the top.
			this.ResizeControl();
		}

		protected override void Dispose(bool disposing)
		{
			// Designer components are released only on an explicit dispose, not from a finalizer.
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
