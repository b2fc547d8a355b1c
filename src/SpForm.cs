/*
 * Lets the user choose a save slot, all stored data or both scratch pads, and upload it to a
 * server, or download a save from the server and write it back into storage. Init builds the row
 * list in commands_, and AddCommand reads sizes from RecordStore or ScratchPad for each row.
 * Update moves the cursor, asks for confirmation and then starts a JThread that runs Run, which
 * uploads the chunks built by MakeSendDataTask or downloads chunks into recv_. Run sets succeed_
 * and then clears th_, and Update polls for th_ to become null before showing completion or a
 * retry prompt. task_ and taskMax_ are shared by the worker thread and _draw, which turns them
 * into a progress percentage.
 */
namespace form
{
	using bririlin.common.cfg;
	using bririlin.unity.io;
	using bririlin.unity.ui;
	using bririlin.unity.util;
	using main;
	using surface;
	using System;
	using System.Threading;

	public class SpForm : MyFormBase, java.lang.JRunnable
	{
		/// <summary>
		/// State values index softLabels_ and select which branch Update and _draw take.
		/// </summary>
		private const int STATE_MAIN = 0;

		private const int STATE_SEND = 1;

		private const int STATE_RECV = 2;

		private int frame_;

		private int page_;

		private string text_;

		private string date_;

		private bool succeed_;

		private int state_ = STATE_MAIN;

		/// <summary>
		/// Each element is a string[]: [0] is the id, [1] the label and [2] the size in bytes or
		/// "-1". Filled slot rows also carry [3] date, [4] money and [5] a number that _draw shows
		/// through YEN. Empty slot rows have only [0] and [1], and Update ignores confirm on them.
		/// </summary>
		private java.util.Vector commands_;

		private int select_;

		/// <summary>
		/// Row index captured when a send is confirmed, so MakeSendDataTask still reads the right
		/// row if the cursor later moves.
		/// </summary>
		private int send_;

		private java.lang.JThread th_;

		/// <summary>
		/// Pending work, head first. When sending, each item is object[]{bytes, file, index}; when
		/// receiving, each is int[]{offset, length}. It survives a failed Run so that a retry
		/// resumes with only the remaining items.
		/// </summary>
		private java.util.Vector task_;

		private byte[] recv_;

		/// <summary>
		/// Task count at creation; _draw compares it with task_.Size() to compute the percentage.
		/// </summary>
		private int taskMax_;

		/// <summary>
		/// Per-state pair of indexes into AppData.softLabels_ for the left and right soft keys;
		/// STATE_SEND and STATE_RECV both use {0, 0}.
		/// </summary>
		private static readonly int[][] softLabels_ = new int[][] { new int[] { 0, 3 }, new int[2], new int[2] };

		public SpForm() : base(3)
		{
		}

		/// <summary>
		/// Builds text_ for the "show error" row. Example: an error URL ending "/b.cgi" with code
		/// 500 gives "b,500\n". That is followed by th.ToString() cut to start at the short type
		/// name, plus a status for the two status-bearing exception types. A null th leaves text_
		/// null, so Init adds no -3 row.
		/// </summary>
		public SpForm(Exception th) : base(3)
		{
			text_ = null;
			if (th != null)
			{
				if (Config.PTW)
				{
					text_ = string.Empty;
				}
				if (Http.GetErrorUrl() != null)
				{
					string msg = Http.GetErrorUrl();
					// Keeps only the file name without its extension: ".../a/b.cgi" becomes
					// "b.cgi" and then "b".
					int cut = msg.LastIndexOf('/');
					if (cut != -1)
					{
						msg = java.lang.StringEx.SubstringJ(msg, cut + 1);
					}
					cut = msg.LastIndexOf('.');
					if (cut != -1)
					{
						msg = java.lang.StringEx.SubstringJ(msg, 0, cut);
					}
					text_ += msg + "," + Http.GetErrorCode() + "\n";
				}
				string cls = "" + th;
				string name = th.GetType().Name;
				int dot;
				dot = name.LastIndexOf('.');
				if (dot != -1)
				{
					name = java.lang.StringEx.SubstringJ(name, dot + 1);
				}
				// Exception.ToString starts with the namespace-qualified type name; cutting at the
				// short name drops that prefix.
				dot = cls.IndexOf(name);
				if (dot != -1)
				{
					cls = java.lang.StringEx.SubstringJ(cls, dot);
				}
				if (th is ConnectionException)
				{
					cls += "," + ((ConnectionException)th).GetStatus();
				}
				if (th is UIException)
				{
					cls += "," + ((UIException)th).GetStatus();
				}
				text_ += cls;
			}
		}

		public override string ToString()
		{
			return "SpForm:" + state_;
		}

		public override bool Init()
		{
			base.Init();
			ChangeState(STATE_MAIN);
			// When APPLI_TYPE is 0 or 1, the suspend rows (ids 10 and 11) are left out. Row order
			// follows the AddCommand calls: 10, 0, 11, 1, -1, -2, -3, -4.
			bool quest = Config.APPLI_TYPE == 0 || Config.APPLI_TYPE == 1;
			commands_ = new java.util.Vector();
			if (!quest)
			{
				// A tens digit of 1 marks a suspend slot, the units digit is the slot index (0 or
				// 1), and negative ids are special actions.
				AddCommand(10, LT("中断ﾃﾞｰﾀ<0>", "1"));
			}
			AddCommand(0, LT("ｾｰﾌﾞﾃﾞｰﾀ<0>", "1"));
			if (!quest)
			{
				AddCommand(11, LT("中断ﾃﾞｰﾀ<0>", "2"));
			}
			AddCommand(1, LT("ｾｰﾌﾞﾃﾞｰﾀ<0>", "2"));
			AddCommand(-1, "全てのﾃﾞｰﾀを送信");
			if (Config.APPLI_TYPE == 0)
			{
				AddCommand(-2, "まるごと送信");
			}
			if (text_ != null)
			{
				AddCommand(-3, "エラー内容を表示する");
			}
			if (Config.DEBUG && !Config.PTW)
			{
				AddCommand(-4, "セーブデータを受信する");
			}
			// Builds a yyyy.MM.dd_HH.mm.ss stamp with each part zero-padded (7 becomes "07"). The
			// +1 turns Calendar's zero-based month field into 1–12. It is computed once per Init,
			// so every chunk and every retry sends the same date_.
			java.util.JCalendar calendar = java.util.JCalendar.GetInstance();
			calendar.SetTime(new java.util.JDate(java.lang.JSystem.CurrentTimeMillis()));
			string _year = "" + calendar.Get(1);
			string _month = "" + (calendar.Get(2) + 1);
			if (_month.Length == 1) _month = "0" + _month;
			string _day = "" + calendar.Get(5);
			if (_day.Length == 1) _day = "0" + _day;
			string _hour = "" + calendar.Get(11);
			if (_hour.Length == 1) _hour = "0" + _hour;
			string _minute = "" + calendar.Get(12);
			if (_minute.Length == 1) _minute = "0" + _minute;
			string _second = "" + calendar.Get(13);
			if (_second.Length == 1) _second = "0" + _second;
			date_ = "" + _year + "." + _month + "." + _day + "_" + _hour + "." + _minute + "." + _second + "";
			return true;
		}

		/// <summary>
		/// For slot ids, normal slot i reads strs[2+i], strs[4+i] and ints[6+i], and suspend slot i
		/// reads strs[6+i], strs[8+i] and ints[8+i]. A money value of -1 marks an empty slot, which
		/// gets a two-element row. Filled slots take their byte size from record i+1 (normal) or
		/// i+3 (suspend), so they use records 1–4. Storage errors are swallowed and leave the size
		/// at 0.
		/// </summary>
		internal void AddCommand(int id, string str)
		{
			RecordStore rs = null;
			int len = 0;
			if (id >= 0)
			{
				bool auto = (id / 10) == 1;
				int index = id % 10;
				string date = apdat_.sysSave_.strs[index + (!auto ? 2 : 6)];
				string name = apdat_.sysSave_.strs[index + (!auto ? 4 : 8)];
				int money = apdat_.sysSave_.ints[index + (!auto ? 6 : 8)];
				if (money == -1)
				{
					commands_.AddElement(new string[] { "" + id, str });
				}
				else
				{
					try
					{
						rs = RecordStore.OpenRecordStore(0);
						len = rs.GetRecordSize(index + (!auto ? 1 : 3));
					}
					catch (Exception)
					{
					}
					finally
					{
						if (rs != null)
						{
							try
							{
								rs.CloseRecordStore();
							}
							catch (Exception)
							{
							}
						}
					}
					commands_.AddElement(new string[] { "" + id, str, "" + len, date, "" + money, name });
				}
			}
			else
			{
				// Size for "all data": scratch pad 0 when APPLI_TYPE is 0, otherwise the sum of
				// every record's size.
				if (id == -1)
				{
					try
					{
						if (Config.APPLI_TYPE == 0)
						{
							len = ScratchPad.GetSPSize(0);
						}
						else
						{
							rs = RecordStore.OpenRecordStore(0);
							for (int max = rs.GetNumRecords(), i = 0; i < max; ++i)
							{
								len += rs.GetRecordSize(i);
							}
						}
					}
					catch (Exception)
					{
					}
					finally
					{
						if (rs != null)
						{
							try
							{
								rs.CloseRecordStore();
							}
							catch (Exception)
							{
							}
						}
					}
					commands_.AddElement(new string[] { "" + id, str, "" + len });
				}
				else
				{
					if (id == -2)
					{
						try
						{
							len = ScratchPad.GetSPSize(0) + ScratchPad.GetSPSize(1);
						}
						catch (Exception)
						{
						}
						commands_.AddElement(new string[] { "" + id, str, "" + len });
					}
					else
					{
						// Rows -3 and -4 get three elements so they stay selectable, but "-1"
						// stops _draw from printing a size.
						commands_.AddElement(new string[] { "" + id, str, "-1" });
					}
				}
			}
		}

		/// <summary>
		/// A non-null dialog_ carries the answer to the last prompt, and result_ 0 means the first
		/// button. In STATE_MAIN it confirms a new transfer, so task_ and taskMax_ are reset and
		/// Run starts fresh. In STATE_SEND or STATE_RECV it answers the retry prompt: yes restarts
		/// Run with the remaining task_, and no discards it. dialog_ is cleared so each answer is
		/// handled only once.
		/// </summary>
		public override bool Update()
		{
			base.Update();
			if (dialog_ != null)
			{
				if (state_ == STATE_MAIN && dialog_.result_ == 0)
				{
					string[] command = (string[])commands_.ElementAt(select_);
					int id = java.lang.JInteger.ParseInt(command[0]);
					send_ = select_;
					task_ = null;
					taskMax_ = 0;
					if (id == -4)
					{
						ChangeState(STATE_RECV);
					}
					else
					{
						ChangeState(STATE_SEND);
					}
					th_ = new java.lang.JThread(this);
					th_.Start();
				}
				else
				{
					if (state_ == STATE_SEND || state_ == STATE_RECV)
					{
						if (dialog_.result_ == 0)
						{
							th_ = new java.lang.JThread(this);
							th_.Start();
						}
						else
						{
							if (task_ != null)
							{
								task_.RemoveAllElements();
							}
							task_ = null;
							ChangeState(STATE_MAIN);
						}
					}
				}
				dialog_ = null;
			}
			// Frame counter used by _draw to animate the trailing dots.
			frame_ = (frame_ + 1) % int.MaxValue;
			if (state_ == STATE_MAIN)
			{
				if (canvas_.CheckKeyRepeat(131072))
				{
					// Cursor wraps at both ends: with 5 rows, pressing up at row 0 gives (0-1+5)%5
					// = 4.
					select_ = (select_ - 1 + commands_.Size()) % commands_.Size();
				}
				else
				{
					if (canvas_.CheckKeyRepeat(524288))
					{
						select_ = (select_ + 1) % commands_.Size();
					}
					else
					{
						if (canvas_.CheckKeyPulse(1048576))
						{
							string[] command = (string[])commands_.ElementAt(select_);
							if (command.Length > 2)
							{
								int id = java.lang.JInteger.ParseInt(command[0]);
								if (id == -3)
								{
									canvas_.ImeOnBlock(text_, 0, 1);
								}
								else
								{
									if (id == -4)
									{
										ShowDialog("セーブデータを受信します", "はい\tいいえ");
									}
									else
									{
										if (id == -1)
										{
											ShowDialog("全てのデータを送信します", "はい\tいいえ");
										}
										else
										{
											if (id == -2)
											{
												ShowDialog("まるごと送信します", "はい\tいいえ");
											}
											else
											{
												// Shows the slot 1-based: id 11 gives suspend data
												// 2.
												int task = id % 10 + 1;
												if ((id / 10) == 1)
												{
													ShowDialog(LT("中断データ<0> を送信します", "" + task), "はい\tいいえ");
												}
												else
												{
													ShowDialog(LT("セーブデータ<0> を送信します", "" + task), "はい\tいいえ");
												}
											}
										}
									}
									return true;
								}
							}
						}
						else
						{
							if (apdat_.IsPushSoftLabel(3))
							{
								return Pop();
							}
						}
					}
				}
			}
			else
			{
				// While th_ is non-null the worker is still running. On success, strs[10] is
				// emptied; MakeSendDataTask sends it as "err=". On failure, a retry prompt is
				// shown, and its answer is handled at the top of the next Update.
				if (state_ == STATE_SEND)
				{
					if (th_ != null)
					{
						return true;
					}
					if (succeed_)
					{
						apdat_.sysSave_.strs[10] = string.Empty;
						try
						{
							apdat_.SaveSystem();
						} catch (Exception) { }
						Dialog dlg = new Dialog(0, "完了");
						dlg.SetText("送信を完了しました。\nご協力ありがとうございます。\n今後もミライパークを宜しくお願い致します。");
						dlg.Show();
						return Pop();
					}
					ShowDialog("エラーが発生しました\nリトライしますか？", "はい\tいいえ");
					return true;
				}
				if (state_ == STATE_RECV)
				{
					if (th_ != null)
					{
						return true;
					}
					if (succeed_)
					{
						try
						{
							// At least 7 bytes means the 4-byte "save" marker plus the three
							// header bytes MakeSendDataTask writes ('0', APPLI_TYPE, id). save_no
							// is that id byte and selects how the blobs that follow are stored.
							if (recv_.Length >= 7 && recv_[0] == 's' && recv_[1] == 'a' && recv_[2] == 'v' && recv_[3] == 'e')
							{
								MonkeyForBanhao.SaveStreamDownloadData(recv_);
								java.io.ByteArrayInputStream bs = new java.io.ByteArrayInputStream(recv_);
								bs.Skip(4);
								int enable = StreamUtil.ReadByte(bs);
								int quest = StreamUtil.ReadByte(bs);
								int save_no = StreamUtil.ReadByte(bs);
								Log.Info("上書き開始 " + save_no);
								// Any non-negative id is written to record 1 and summarized into
								// the first normal slot's fields, whatever slot it came from.
								if (save_no >= 0)
								{
									byte[] data = StreamUtil.Read(bs, true);
									RecordStore.WriteRecord(0, 1, data);
									try
									{
										Property prop = new Property(AppData.defSaveP_, AppData.defSaveI_, AppData.defSaveL_, AppData.defSaveS_, AppData.defSaveB_);
										prop.Load(data);
										// Packs three values into one int: 3, 12, 5 gives 3*10000
										// + 12*100 + 5 = 31205.
										apdat_.sysSave_.ints[6] = prop.ints[7] * 100 * 100 + prop.ints[8] * 100 + prop.ints[9];
										apdat_.sysSave_.strs[4] = "" + prop.lngs[0];
										apdat_.sysSave_.strs[2] = prop.strs[0];
										apdat_.SaveSystem();
									}
									catch (Exception)
									{
									}
								}
								if (save_no == -1)
								{
									if (Config.APPLI_TYPE == 0)
									{
										byte[] data = StreamUtil.Read(bs, true);
										ScratchPad.WriteByteArray(0, 0, data);
									}
									else
									{
										RecordStore rs = null;
										try
										{
											Log.Info("すべてのデータを上書き");
											rs = RecordStore.OpenRecordStore(0);
											// Writes one blob per existing record. Record 0 gets
											// no summary. Records 1 and 2 update normal slots 0
											// and 1, and records 3 and 4 update suspend slots 0
											// and 1, matching the numbering in AddCommand.
											for (int max = rs.GetNumRecords(), i = 0; i < max; ++i)
											{
												byte[] data = StreamUtil.Read(bs, true);
												rs.WriteRecord(i, data);
												if (i == 0)
												{
													continue;
												}
												try
												{
													Property prop = new Property(AppData.defSaveP_, AppData.defSaveI_, AppData.defSaveL_, AppData.defSaveS_, AppData.defSaveB_);
													prop.Load(data);
													Log.Info("上書きのデータ列挙");
													Log.Info(i + "_1 " + prop.ints[7] * 100 * 100 + prop.ints[8] * 100 + prop.ints[9]);
													Log.Info(i + "_2 " + "" + prop.lngs[0]);
													Log.Info(i + "_3 " + prop.strs[0]);
													Log.Info("上書きのデータ列挙おしまい");
													bool old = (i == 3 || i == 4);
													int index = (i == 3 || i == 1) ? 0 : 1;
													apdat_.sysSave_.ints[index + (!old ? 6 : 8)] = prop.ints[7] * 100 * 100 + prop.ints[8] * 100 + prop.ints[9];
													apdat_.sysSave_.strs[index + (!old ? 4 : 8)] = "" + prop.lngs[0];
													apdat_.sysSave_.strs[index + (!old ? 2 : 6)] = prop.strs[0];
												}
												catch (Exception)
												{
												}
											}
										}
										finally
										{
											if (rs != null)
											{
												rs.CloseRecordStore();
											}
											rs = null;
										}
										try
										{
											apdat_.SaveSystem();
										} catch (Exception) { }
									}
								}
								// Two blobs, written in the same order MakeSendDataTask reads
								// them: scratch pad 0, then scratch pad 1.
								if (save_no == -2)
								{
									byte[] data = StreamUtil.Read(bs, true);
									ScratchPad.WriteByteArray(0, 0, data);
									data = StreamUtil.Read(bs, true);
									ScratchPad.WriteByteArray(1, 0, data);
								}
								bs.Close();
							}
							else
							{
								// A zero-length payload happens when the server reports size 0,
								// because then no chunks are fetched. Any other payload without
								// the marker is taken as one raw save and written to record 1.
								if (recv_.Length == 0)
								{
									Dialog _dlg_of_websv = new Dialog(0, "失敗");
									_dlg_of_websv.SetText("ファイルが見つかりません。");
									_dlg_of_websv.Show();
									ChangeState(STATE_MAIN);
									return true;
								}
								RecordStore.WriteRecord(0, 1, recv_);
								try
								{
									Property prop = new Property(AppData.defSaveP_, AppData.defSaveI_, AppData.defSaveL_, AppData.defSaveS_, AppData.defSaveB_);
									prop.Load(recv_);
									apdat_.sysSave_.ints[6] = prop.ints[7] * 100 * 100 + prop.ints[8] * 100 + prop.ints[9];
									apdat_.sysSave_.strs[4] = "" + prop.lngs[0];
									apdat_.sysSave_.strs[2] = prop.strs[0];
									apdat_.SaveSystem();
								}
								catch (Exception)
								{
								}
							}
						} catch (Exception) { }
						// Exceptions in the block above are caught by the outer try, and this
						// completion dialog is shown either way.
						Dialog dlg = new Dialog(0, "完了");
						dlg.SetText("受信完了しました。");
						dlg.Show();
						return Pop();
					}
					ShowDialog("エラーが発生しました\nリトライしますか？", "はい\tいいえ");
					return true;
				}
			}
			return true;
		}

		/// <summary>
		/// Centers a 240×240 area in the game view. The finally block resets the origin even if
		/// _draw throws.
		/// </summary>
		public override void Draw(bririlin.unity.ui.Graphics g)
		{
			base.Draw(g);
			int x = 0;
			int y = 0;
			x += (view_.GetGameWidth() - 240) / 2;
			y += (view_.GetGameHeight() - 240) / 2;
			g.SetOrigin(x, y);
			try
			{
				_draw(g);
			}
			finally
			{
				g.SetOrigin(0, 0);
			}
		}

		/// <summary>
		/// Window height is 48 plus 35 per slot row and 19 per other row. With 2 slots and 2
		/// actions that is 48 + 70 + 38 = 156.
		/// </summary>
		private void _draw(bririlin.unity.ui.Graphics g)
		{
			if (!apdat_.IsTopForm(this))
			{
				return;
			}
			int height = 28 + 20;
			int i;
			for (i = 0; i < commands_.Size(); ++i)
			{
				string[] command = (string[])commands_.ElementAt(i);
				int id = java.lang.JInteger.ParseInt(command[0]);
				if (id >= 0)
				{
					height += 35;
				}
				else
				{
					height += 19;
				}
			}
			int[] wnd_ret = null;
			try
			{
				GameForm.DrawWindow(g, 220, height, 0, "セーブデータの送信");
				GameForm.DrawBox(g, 16, 29, 224, 29 + height - 40);
				wnd_ret = new int[WNDRET_BOX_END];
				wnd_ret[0] = 23;
				wnd_ret[1] = 230;
				wnd_ret[2] = 233;
				wnd_ret[3] = 10;
				wnd_ret[4] = 221;
				wnd_ret[5] = 211;
				wnd_ret[6] = 29;
				wnd_ret[7] = 224;
				wnd_ret[8] = 212;
				wnd_ret[9] = 16;
				wnd_ret[10] = 209;
				wnd_ret[11] = 184;
			}
			catch (Exception)
			{
				// Fallback layout centered on y = 120. For height 156: top = 57, bottom = 198, box
				// bottom = 177.
				wnd_ret = new int[WNDRET_BOX_END];
				wnd_ret[WNDRET_TOP] = 120 - height / 2 + 15;
				wnd_ret[WNDRET_LEFT] = 10;
				wnd_ret[WNDRET_RIGHT] = wnd_ret[WNDRET_LEFT] + 220;
				wnd_ret[WNDRET_BOTTOM] = wnd_ret[WNDRET_TOP] + height - 15;
				wnd_ret[WNDRET_BOX_LEFT] = wnd_ret[WNDRET_LEFT] + 6;
				wnd_ret[WNDRET_BOX_RIGHT] = wnd_ret[WNDRET_RIGHT] - 6;
				wnd_ret[WNDRET_BOX_TOP] = wnd_ret[WNDRET_TOP] + 6;
				wnd_ret[WNDRET_BOX_BOTTOM] = wnd_ret[WNDRET_BOTTOM] - 21;
			}
			int px = wnd_ret[WNDRET_BOX_LEFT] + 10;
			int py = 0;
			py = wnd_ret[WNDRET_BOX_TOP] + 6;
			if (state_ == STATE_MAIN)
			{
				for (i = 0; i < commands_.Size(); ++i)
				{
					string[] command = (string[])commands_.ElementAt(i);
					bool msg = command.Length > 2;
					int id = java.lang.JInteger.ParseInt(command[0]);
					string text = command[1];
					int x = wnd_ret[WNDRET_BOX_LEFT] + 10;
					int width = wnd_ret[WNDRET_BOX_RIGHT] - wnd_ret[WNDRET_BOX_LEFT] - 20;
					int rowHeight = 0;
					// Slot rows take two lines (label, then date), so their highlight is 32 pixels
					// high instead of 16.
					if (id >= 0)
					{
						rowHeight += 16;
					}
					if (select_ == i)
					{
						g.SetColor(200, 200, 255);
						g.FillRect(x - 6, py - 2, width + 12, rowHeight + 16);
					}
					// The low bits carry the row index. The 131072 high part is what GetTouchValue
					// and SetTouchValue match to route touch input to select_.
					surface.GameView.AddTouch(g, 3, x - 6, py - 2, width + 12, 16, 131072 | i, bririlin.unity.surface.TouchOption.Create().Margin(0, 0, 10, rowHeight + 10));
					if (msg)
					{
						g.SetColor(30, 30, 30);
					}
					else
					{
						g.SetColor(128, 128, 128);
					}
					if (id >= 0)
					{
						// Empty slots have no date line, so their grey label is drawn 10 pixels
						// lower to center it.
						g.DrawString(text, px + 20, py + (!msg ? 10 : 0));
					}
					else
					{
						g.DrawString(text, px, py);
					}
					if (msg && java.lang.JInteger.ParseInt(command[2]) != -1)
					{
						// Rounds up to whole kilobytes: 1500 bytes shows "2k", and 0 bytes shows
						// "0k".
						g.DrawString(((java.lang.JInteger.ParseInt(command[2]) + 1024 - 1) / 1024) + "k", wnd_ret[WNDRET_BOX_RIGHT] - 10, py, 4);
					}
					if (id >= 0)
					{
						g.DrawString(!msg ? string.Empty : command[3], px + 20, py + 16);
					}
					int wy = py - 2;
					if (id >= 0)
					{
						wy += 8;
					}
					if (id >= 0)
					{
						py += 16;
						try
						{
							// id/10 passes 0 for normal slots and 1 for suspend slots.
							apdat_.resCom_.DrawSeb(g, px - 1, py - 8, 4, id / 10);
						}
						catch (Exception)
						{
						}
						if (msg)
						{
							g.SetColor(Graphics.GetColorOfRGB(30, 30, 30));
							g.DrawString(MyFormBase.YEN("万円", java.lang.JLong.ParseLong(command[5])), wnd_ret[WNDRET_BOX_RIGHT] - 10, py, 4);
						}
					}
					if (select_ == i && Active())
					{
						try
						{
							// The cursor is only drawn while the form is active, and Frame
							// advances its animation once per draw.
							apdat_.resCom_.seb[2].Draw(g, x - 8, wy + 9, apdat_.resCom_.img, -1);
						}
						catch (Exception)
						{
						}
						try
						{
							apdat_.resCom_.seb[2].Frame();
						}
						catch (Exception)
						{
						}
					}
					if (i < commands_.Size() - 1)
					{
						g.SetColor(Graphics.GetColorOfRGB(206, 187, 153));
						g.DrawLine(wnd_ret[WNDRET_BOX_LEFT] + 2, py + 15, wnd_ret[WNDRET_BOX_RIGHT] - 3, py + 15, 1);
						py += 3;
					}
					py += 16;
				}
				g.SetColor(60, 100, 200);
				g.DrawString("送る内容を選んでください", 120, py + 8, 2);
			}
			else
			{
				if (state_ == STATE_SEND)
				{
					py = wnd_ret[WNDRET_BOX_TOP] + (wnd_ret[WNDRET_BOX_BOTTOM] - wnd_ret[WNDRET_BOX_TOP] - 28) / 2;
					Font font = g.GetFont(null);
					g.SetColor(30, 30, 30);
					string text = LT("データの送信中");
					string dot = string.Empty;
					// frame_%16 ranges over 0–15, and the loop adds one dot for each of 4, 8 and
					// 12 below it. At 9, it draws two dots.
					for (i = 4; i < frame_ % 16; i += 4)
					{
						dot += ".";
					}
					int per = 0;
					if (taskMax_ != 0)
					{
						// 5 tasks with 2 left gives 60%. Before Run has built the tasks, taskMax_
						// is 0, so 0% is shown.
						per = (taskMax_ - (task_ != null ? task_.Size() : 0)) * 100 / taskMax_;
					}
					g.DrawString(text + dot, 105.0f - font.StringWidthF(text) / 2f, py);
					g.DrawString(per + "%", 105.0f + font.StringWidthF(text) / 2f + 19, py);
					text = "電源キーを押さないでください。";
					g.DrawString(text, 120, py + 16, 2);
				}
				else
				{
					if (state_ == STATE_RECV)
					{
						py = wnd_ret[WNDRET_BOX_TOP] + (wnd_ret[WNDRET_BOX_BOTTOM] - wnd_ret[WNDRET_BOX_TOP] - 28) / 2;
						Font font = g.GetFont(null);
						g.SetColor(30, 30, 30);
						string text = LT("データの受信中");
						string dot = string.Empty;
						for (i = 4; i < frame_ % 16; i += 4)
						{
							dot += ".";
						}
						int per = 0;
						if (taskMax_ != 0)
						{
							per = (taskMax_ - (task_ != null ? task_.Size() : 0)) * 100 / taskMax_;
						}
						g.DrawString(text + dot, 105.0f - font.StringWidthF(text) / 2f, py);
						g.DrawString(per + "%", 105.0f + font.StringWidthF(text) / 2f + 19, py);
						text = "電源キーを押さないでください。";
						g.DrawString(text, 120, py + 16, 2);
					}
				}
			}
		}

		public override bool Resume()
		{
			base.Resume();
			return true;
		}

		public override bool Finish()
		{
			base.Finish();
			return true;
		}

		/// <summary>
		/// Soft keys always follow the state, so every state change goes through here.
		/// </summary>
		private void ChangeState(int state)
		{
			state_ = state;
			SetSoftLabel();
		}

		private void SetSoftLabel()
		{
			int[] labels = softLabels_[state_];
			if (labels == null)
			{
				return;
			}
			int _left = labels[0];
			int _right = labels[1];
			SetSoftLabel(AppData.softLabels_[_left], AppData.softLabels_[_right], null, null);
		}

		/// <summary>
		/// When resCom_ is loaded, the prompt is pushed as a form. Otherwise a blocking Dialog is
		/// used, and a tab in buttons makes it a two-button dialog. Its Show result is stored in a
		/// SubForm as dialog_: 4 becomes result_ 0 and anything else becomes 1. The next Update
		/// handles it like a pushed prompt.
		/// </summary>
		internal void ShowDialog(string text, string buttons)
		{
			if (apdat_.resCom_ != null)
			{
				Push(text, buttons);
			}
			else
			{
				int btn = 0;
				if (buttons.IndexOf('\t') != -1)
				{
					btn = 3;
				}
				Dialog dlg = new Dialog(btn, "メッセージ");
				dlg.SetText(text);
				int ret = dlg.Show();
				if (btn == 3)
				{
					dialog_ = new SubForm(1);
					if (ret == 4)
					{
						dialog_.result_ = 0;
					}
					else
					{
						dialog_.result_ = 1;
					}
				}
			}
		}

		/// <summary>
		/// Worker body. succeed_ is written before th_ is cleared, so once Update sees th_ null,
		/// succeed_ holds the final result.
		/// </summary>
		public void Run()
		{
			try
			{
				java.lang.JThread.Sleep(100);
			}
			catch (ThreadAbortException)
			{
			}
			try
			{
				if (state_ == STATE_SEND)
				{
					string url = Config.URL_SP + "&ver=" + AppData.APPLI_VERSION;
					Log.Info(url);
					if (task_ == null)
					{
						MakeSendDataTask();
					}
					// The head task is removed only after Connect returns, so a failed upload
					// leaves that chunk first in line for a retry. task[0] is nulled to drop the
					// chunk bytes.
					while (task_.Size() > 0)
					{
						object[] task = (object[])task_.ElementAt(0);
						Http.Connect(url + "&file=" + task[1] + "&index=" + task[2] + "&date=(" + date_ + ")", (byte[])task[0], true);
						task[0] = null;
						task_.RemoveElementAt(0);
					}
				}
				else
				{
					if (state_ == STATE_RECV)
					{
						string url = Config.URL_SP + "&ver=" + AppData.APPLI_VERSION + "&load=save.bin";
						int range = 1024 * 50;
						if (task_ == null)
						{
							byte[] data;
							// The "&size=1" request returns the total length as text, and a reply
							// starting with "NG" is treated as an error. With 51200-byte chunks,
							// 120000 bytes gives (0,51200), (51200,51200), (102400,17600).
							data = Http.Connect(url + "&size=1", null, false);
							if (data.Length >= 2 && data[0] == 'N' && data[1] == 'G')
							{
								throw new System.IO.IOException();
							}
							int size = java.lang.JInteger.ParseInt(java.lang.JString.New(data));
							task_ = new java.util.Vector();
							for (int off = 0; off < size; off += range)
							{
								int len = range;
								if (off + len > size)
								{
									len = size - off;
								}
								task_.Add(new int[] { off, len });
							}
							taskMax_ = task_.Size();
							recv_ = new byte[size];
						}
						while (task_.Size() > 0)
						{
							int[] task = (int[])task_.ElementAt(0);
							byte[] data;
							data = Http.Connect(url + "&pos=" + task[0] + "&len=" + task[1], null, false);
							if (data.Length >= 2 && data[0] == 'N' && data[1] == 'G')
							{
								throw new System.IO.IOException();
							}
							// Each chunk is copied at its own offset, so the chunks reassemble in
							// recv_ in order.
							java.lang.JSystem.Arraycopy(data, 0, recv_, task[0], data.Length);
							task_.RemoveElementAt(0);
						}
					}
				}
				succeed_ = true;
			}
			catch (Exception e)
			{
				succeed_ = false;
				if (Config.PRINT)
				{
					Log.Info(e);
				}
			}
			th_ = null;
		}

		/// <summary>
		/// Builds the upload queue. First comes an "info" text naming the platform, version, last
		/// error and kind (system, all, autoN or saveN). Then comes a payload: "save", '0', the
		/// APPLI_TYPE byte, the id byte and the data blobs. If a slot cannot be read, id falls back
		/// to -1, so all data is sent and the read error is added to the info text.
		/// </summary>
		internal void MakeSendDataTask()
		{
			string[] command = (string[])commands_.ElementAt(send_);
			int id = java.lang.JInteger.ParseInt(command[0]);
			string msg = string.Concat(new object[]{ "dev=", apdat_.platform_, "\nver", AppData.APPLI_VERSION, "\nerr=", apdat_.sysSave_.strs[10], "\n" });
			if (id == -1)
			{
				msg += "system";
			}
			else
			{
				if (id == -2)
				{
					msg += "all";
				}
				else
				{
					if ((id / 10) == 1)
					{
						msg += "auto" + (id % 10 + 1);
					}
					else
					{
						msg += "save" + (id % 10 + 1);
					}
				}
			}
			ByteListOutputStream save = new ByteListOutputStream();
			StreamUtil.WriteByte(save, (sbyte)'s');
			StreamUtil.WriteByte(save, (sbyte)'a');
			StreamUtil.WriteByte(save, (sbyte)'v');
			StreamUtil.WriteByte(save, (sbyte)'e');
			StreamUtil.WriteByte(save, (sbyte)'0');
			StreamUtil.WriteByte(save, (sbyte)Config.APPLI_TYPE);
			if (id >= 0)
			{
				bool auto = (id / 10) == 1;
				int index = id % 10;
				try
				{
					byte[] data = RecordStore.ReadRecord(0, index + (!auto ? 1 : 3));
					StreamUtil.WriteByte(save, (sbyte)id);
					StreamUtil.Write(save, data, true);
				}
				catch (Exception e)
				{
					msg += "\nfailed-read[" + e + "]";
					id = -1;
				}
			}
			if (id == -1)
			{
				StreamUtil.WriteByte(save, (sbyte)id);
				if (Config.APPLI_TYPE == 0)
				{
					byte[] data;
					data = ScratchPad.ReadByteArray(0, 0, ScratchPad.GetSPSize(0));
					StreamUtil.Write(save, data, true);
				}
				else
				{
					RecordStore rs = null;
					try
					{
						rs = RecordStore.OpenRecordStore(0);
						for (int max = rs.GetNumRecords(), i = 0; i < max; ++i)
						{
							StreamUtil.Write(save, rs.ReadRecord(i), true);
						}
					}
					finally
					{
						if (rs != null)
						{
							rs.CloseRecordStore();
						}
						rs = null;
					}
				}
			}
			if (id == -2)
			{
				StreamUtil.WriteByte(save, (sbyte)id);
				byte[] data = null;
				data = ScratchPad.ReadByteArray(0, 0, ScratchPad.GetSPSize(0));
				StreamUtil.Write(save, data, true);
				data = null;
				data = ScratchPad.ReadByteArray(1, 0, ScratchPad.GetSPSize(1));
				StreamUtil.Write(save, data, true);
			}

			// The payload is split into 51200-byte "save" tasks numbered from 0. A 110000-byte
			// payload gives 51200, 51200 and 7600, so taskMax_ is 4 including the info task.
			int range = 1024 * 50;
			task_ = new java.util.Vector();
			task_.Add(new object[] { java.lang.StringEx.GetBytes(msg), "info", "0" });
			for (int off = 0, pos = 0; off < save.Size(); off += range, ++pos)
			{
				int len = range;
				if (save.Size() - off < len)
				{
					len = save.Size() - off;
				}
				task_.Add(new object[] { save.ToByteArray(off, len), "save", "" + pos });
			}
			taskMax_ = task_.Size();
		}

		public override int GetTouchValue(int type, int index)
		{
			// Keeps the high 16 bits, so 131072|i matches the row-touch case for any row index i
			// below 65536.
			type = (int)(type & 0xFFFF0000);
			int MASK = type;
			if (MASK == 131072)
			{
				return select_;
			}
			else
			{
				return base.GetTouchValue(type, index);
			}
		}

		public override void SetTouchValue(int type, int value)
		{
			type = (int)(type & 0xFFFF0000);
			int MASK = type;
			if (MASK == 131072)
			{
				select_ = value;
			}
			else
			{
				base.SetTouchValue(type, value);
			}
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
}
