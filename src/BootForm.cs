/*
 * Runs the boot screen. Init migrates old save records into the system save, seeds game state,
 * loads the splash sheet and starts a worker thread. That thread's Run steps state_ from boot,
 * through registration when due, through resource loading, to finish or error. Update is polled
 * each frame and acts on whatever state_ the worker has set: it shows an error dialog, starts a
 * version-up, or moves on to the title form. Draw animates the splash and a progress bar from
 * loadCnt_ and loadMax_, which Load and Download advance while they work. state_, loadCnt_,
 * loadMax_, error_, e_ and regist_ are written by the worker and read by the frame methods.
 */
using System;

using System.Linq;
using UnityEngine;
using java.lang;
using java.util;
using System.Text;
using bririlin.unity.form;
using bririlin.unity.io;
using bririlin.unity.ui;
using bririlin.unity.util;
using bririlin.common.cfg;
using main;

namespace form
{

    public class BootForm : MyFormBase, JRunnable
	{
		public override string ToString()
		{
			// Shows the numeric state, so the text reads as BootForm: followed by a number from 0
			// to 6.
			return "BootForm:" + state_;
		}

		public BootForm() : base(0)
		{
		}

		private const int WAIT = 4;

		private const int RESLOAD_SEB_LOAD = 0;

		private const int RESLOAD_SEB_DOLPHIN = 1;

		/// <summary>
		/// The methods compare state_ with the literal numbers, not with these names, so each value
		/// here must stay equal to the literal used for that step.
		/// </summary>
		private const int STATE_BOOT = 0;

		private const int STATE_DOWNLOAD = 1;

		private const int STATE_LOAD = 2;

		private const int STATE_REGIST = 3;

		private const int STATE_ERROR = 4;

		private const int STATE_FINISH = 5;

		private const int STATE_VERSIONUP = 6;

		/// <summary>
		/// Init must run before the worker starts, because Run, Load and Update read apdat_,
		/// canvas_ and formMan_. When no system save can be loaded, InitApp first creates the
		/// record store and a default save.
		/// </summary>
		public override bool Init()
		{
			base.Init();
			apdat_ = AppData.GetInstance();
			canvas_ = Canvas.GetInstance();
			formMan_ = FormManager.GetInstance();
			if (!AppData.GetInstance().LoadSystem())
			{
                this.InitApp();
			}
			bool flag = false;
			// Each row holds four indices: a slot in sysSave_.ints, two slots in sysSave_.strs,
			// and a record number in store 0. A row is only migrated while its int slot is still
			// -1, so later boots skip rows that were already copied.
			foreach (int[] array in new int[][]
			{
				new int[]
				{
					6,
					2,
					4,
					1
				},
				new int[]
				{
					7,
					3,
					5,
					2
				},
				new int[]
				{
					8,
					6,
					8,
					3
				},
				new int[]
				{
					9,
					7,
					9,
					4
				}
			})
			{
				int num = array[0];
				int num2 = array[1];
				int num3 = array[2];
				int num4 = array[3];
				if (AppData.GetInstance().sysSave_.ints[num] == -1)
				{
					// If reading or parsing throws before the int slot is written, that slot stays
					// -1 and the next boot tries the row again.
					try
					{
						byte[] data = RecordStore.ReadRecord(0, num4);
						Property property = new Property(AppData.defSaveP_, AppData.defSaveI_, AppData.defSaveL_, AppData.defSaveS_, AppData.defSaveB_);
						property.Load(data);
						// Packs three fields of the old record in base 100. For example, 1, 2 and
						// 3 give 1*10000 + 2*100 + 3 = 10203.
						AppData.GetInstance().sysSave_.ints[num] = property.ints[7] * 100 * 100 + property.ints[8] * 100 + property.ints[9];
						AppData.GetInstance().sysSave_.strs[num3] = JString.ValueOf(property.lngs[0]);
						AppData.GetInstance().sysSave_.strs[num2] = property.strs[0];
						flag = true;
					}
					catch (Exception)
					{
					}
				}
			}
			// Writes the save once after the loop, and only when at least one row was migrated.
			if (flag)
			{
				AppData.GetInstance().SaveSystem();
			}
			GameForm.Rnd = new JRandom();
			GameForm.NewGamePara();
			canvas_.DecideKeyState();
			canvas_.SetKeyRepeatInterval(10);
			canvas_.SetKeyDoubleInterval(4);
			resLoad_ = new ResourceManager(null, null, null, null, null, null, null);
			// load.dat is the splash sheet. Its img[0] is what Draw paints every frame and what
			// Finish disposes.
			resLoad_.Load(Storage.Read(3, false, "load.dat"), 3);
			GameForm.imgBririlin = resLoad_.img[0];
			Graphics.SetAutoTextLayout(true);
			loop_ = 0;
			bowWait_ = 0;
			// Draw uses KidouAnime % 2 to pick the sprite column and KidouAnime / 2 to pick the
			// row.
			GameForm.KidouAnime = GameForm.Rndm(4);
			// Setting boot state here makes Run begin with its first branch. ChangeState also
			// resets frame_ and the soft labels.
			ChangeState(0);
			error_ = null;
			regist_ = null;
			// loadMax_ starts at 1 so that Draw's loadCnt_ * 80 / loadMax_ never divides by zero
			// before a loader sets the real total.
			this.loadMax_ = 1;
			this.loadCnt_ = 0;
			// From this point the worker changes state_ on its own thread, while Update and Draw
			// keep reading it.
			th_ = new JThread(this);
			th_.Start();
			return true;
		}

		public override bool Update()
		{
			// frame_ cycles from 0 to 15. Draw turns it into the trailing dots, and ChangeState
			// resets it.
			frame_ = (frame_ + 1) % 16;
			if (state_ == 4)
			{
				// Once the dialog exists, every later frame clears all forms. While key bit 2048
				// is held, a SpForm is pushed with the stored exception.
				if (dialog_ != null)
				{
					formMan_.RemoveAllForms();
					if ((canvas_.GetKeypadState() & 2048) != 0)
					{
						formMan_.Push(new SpForm(e_));
					}
					return true;
				}
				// When the common resources are loaded, the error goes through SubForm's dialog
				// and is pushed only once. Otherwise, for example when Load failed before resCom_
				// was set, a plain Dialog is shown and the forms are cleared at once.
				if (AppData.GetInstance().resCom_ != null)
				{
					dialog_ = SubForm.MakeDialog(error_);
					return formMan_.Push(dialog_);
				}
				Dialog dialog = new Dialog(0, "ｴﾗｰ");
				dialog.SetText(error_);
				dialog.Show();
				formMan_.RemoveAllForms();
				if ((canvas_.GetKeypadState() & 2048) != 0)
				{
					formMan_.Push(new SpForm(e_));
				}
				return true;
			}
			else if (state_ == 6)
			{
				Canvas.VersionUp(Config.URL_VERSIONUP);
				return formMan_.RemoveAllForms();
			}
			else if (state_ == 5)
			{
				// regist_ is only non-null when the registration step succeeded during this boot.
				if (regist_ == null)
				{
					formMan_.ChangeCurrentForm(AppData.GetInstance().frmTitle_, false);
				}
				else
				{
					// regist_ is read as newline-separated text, and its second line is a version
					// number. If that line parses to 12 while APPLI_VERSION is 10, the version-up
					// path runs.
					string[] array = StringUtil.Split(JString.New(regist_), "\n");
					if (JInteger.ParseInt(array[1]) > AppData.APPLI_VERSION)
					{
						// Setting the boot countdown to 1 means the next boot's decrement reaches
						// 0, so registration is chosen again when it is enabled.
						apdat_.sysSave_.ints[4] = 1;
						AppData.GetInstance().SaveSystem();
						formMan_.Push(SubForm.MakeDialog("ｱﾌﾟﾘのﾊﾞｰｼﾞｮﾝｱｯﾌﾟを行います"));
						// State 6 makes the next Update call Canvas.VersionUp and clear the forms.
						ChangeState(6);
					}
					else
					{
						formMan_.ChangeCurrentForm(AppData.GetInstance().frmTitle_, false);
					}
				}
			}
			// Reached after the finish branch and in the earlier states; this throttles the frame
			// loop while the worker runs.
			JThread.Sleep(50L);
			// isSend limits this analytics call to once per form instance.
			if (GameDefines.IsForeign == 1 && !this.isSend)
			{
				TalkingDataGA.DoCallAD(string.Empty);
				this.isSend = true;
			}
			return true;
		}

		/// <summary>
		/// The scene is a fixed 240x240 square centred in the game view; every coordinate after
		/// SetOrigin is inside that square. For example, a 480x320 view puts the origin at (120,
		/// 40).
		/// </summary>
		public override void Draw(Graphics g)
		{
			base.Draw(g);
			g.ClearClip();
			g.SetColor(11, 179, 255);
			g.FillRect(0f, 0f, (float)view_.GetGameWidth(), (float)view_.GetGameHeight());
			g.SetColor(250, 254, 255);
			g.FillRect(0f, 0f, (float)view_.GetGameWidth(), (float)(view_.GetGameHeight() / 2));
			g.SetOrigin((view_.GetGameWidth() - 240) / 2, (view_.GetGameHeight() - 240) / 2);
			int num;
			int num2 = 0;
			int num3 = 0;
			string text = string.Empty;
			// Adds one dot for each 4 frames past 4. frame_ 0 to 4 gives no dots, 5 to 8 gives
			// one, 9 to 12 gives two, and 13 to 15 gives three.
			int num4 = 4;
			while ((float)num4 < (float)frame_)
			{
				text += ".";
				num4 += 4;
			}
			// Seven 40-px tiles span 280 px, which covers the 240-px square for the top and bottom
			// strips.
			for (num = 0; num < 7; num++)
			{
				g.DrawImage(GameForm.imgBririlin, (float)(40 * num), 0f, 60, 0, 40, 80);
				g.DrawImage(GameForm.imgBririlin, (float)(40 * num), 173f, 100, 0, 40, 67);
			}
			for (num = 0; num < 5; num++)
			{
				// The three layers scroll left at 1, 2 and 3 px per frame. Each offset is taken
				// modulo 60, so five 60-px tiles always cover the width.
				g.DrawImage(GameForm.imgBririlin, (float)(60 * num - 1 * this.NowLoadBarFrame % 60), 80f, 0, 0, 60, 54);
				g.DrawImage(GameForm.imgBririlin, (float)(60 * num - 2 * this.NowLoadBarFrame % 60), 134f, 0, 54, 60, 15);
				g.DrawImage(GameForm.imgBririlin, (float)(60 * num - 3 * this.NowLoadBarFrame % 60), 149f, 0, 69, 60, 24);
			}
			// Advances once per Draw and does not wrap, unlike frame_. The scroll and every
			// bobbing sprite below are derived from it.
			this.NowLoadBarFrame++;
			g.DrawImage(GameForm.imgBririlin, 59f, 86f, 60, 81, 89, 39);
			g.DrawImage(GameForm.imgBririlin, 99f, 86f, 69, 81, 80, 39);
			// Moves down by 1 px and back every 6 frames. The source rectangle is chosen from
			// KidouAnime.
			g.DrawImage(GameForm.imgBririlin, 102f, (float)(133 + NowLoadBarFrame / 6 % 2), 158 + 17 * ( GameForm.KidouAnime % 2), 81 + 29 * ( GameForm.KidouAnime / 2), 17, 29);
			g.DrawImage(GameForm.imgBririlin, 91f, 144f, 140, 0 + 27 * (NowLoadBarFrame / 6 % 2), 52, 27);
			g.DrawImage(GameForm.imgBririlin, 97f, 223f, 140, 55, 50, 9);
			// Each bobbing sprite uses its own period and phase offset, so the sprites do not move
			// in step.
			g.DrawImage(GameForm.imgBririlin, 38f, (float)(205 + (NowLoadBarFrame + 2) / 12 % 2), 0, 93, 24, 16);
			g.DrawImage(GameForm.imgBririlin, 108f, (float)(56 + (NowLoadBarFrame + 8) / 15 % 2), 0, 93, 24, 16);
			g.DrawImage(GameForm.imgBririlin, 151f, (float)(183 + (NowLoadBarFrame + 5) / 9 % 2), 24, 93, 36, 17);
			g.DrawImage(GameForm.imgBririlin, 10f, (float)(36 + NowLoadBarFrame / 20 % 2), 0, 110, 60, 30);
			g.DrawImage(GameForm.imgBririlin, 179f, (float)(34 + (NowLoadBarFrame + 1) / 21 % 2), 0, 110, 60, 30);
			if (num2 <= 1)
			{
				g.DrawImage(GameForm.imgBririlin, 80f, 112f, 100, 67, 80, 7);

				// Scales the 80-px fill by loadCnt_/loadMax_. For example, 105 of 210 gives 40 px;
				// the clamp holds it at 80 if the count passes the total.
				var barWidth = loadCnt_ * 80 / this.loadMax_;
				if (barWidth >= 80) barWidth = 80;
                g.DrawImage(GameForm.imgBririlin, 80f, 112f, 100, 74, barWidth, 7);
			}
			if (state_ != 0)
			{
                    // Each caption is drawn twice, light at y 93 and then dark at y 94, which
                    // gives a one-pixel shadow.
                    if (state_ == 1)
                    {
                        g.SetColor(240, 240, 230);
                        g.DrawString(LT("ﾃﾞｰﾀ取得中") + text, 82f, 93f);
                        g.SetColor(8, 54, 190);
                        g.DrawString(LT("ﾃﾞｰﾀ取得中") + text, 82f, 94f);
                    }
                    else if (state_ == 2)
                    {
                        g.SetColor(240, 240, 230);
                        g.DrawString(LT("ｱﾌﾟﾘ起動中") + text, 82f, 93f);
                        g.SetColor(8, 54, 190);
                        g.DrawString(LT("ｱﾌﾟﾘ起動中") + text, 82f, 94f);
                    }
                    else if (state_ == 3)
                    {
                        g.SetColor(240, 240, 230);
                        g.DrawString(LT("認証中") + text, 82f, 93f);
                        g.SetColor(8, 54, 190);
                        g.DrawString(LT("認証中") + text, 82f, 94f);
                    }
			}
		}

		public override bool Resume()
		{
			return base.Resume();
		}

		/// <summary>
		/// Releases the splash sheet. imgBririlin is static, so it is nulled here to keep other
		/// code from drawing a disposed image.
		/// </summary>
		public override bool Finish()
		{
			base.Finish();
			if (resLoad_ != null)
			{
				resLoad_.Dispose();
			}
			resLoad_ = null;
			if (GameForm.imgBririlin != null)
			{
				GameForm.imgBririlin.Dispose();
			}
			GameForm.imgBririlin = null;
			return true;
		}

		/// <summary>
		/// Draws a bar up to 70 px wide as layered one-pixel rows, plus a shadowed caption. For
		/// example, cnt 3 and num 6 give 35 px. A num of 0 or less skips the bar, which avoids a
		/// division by zero.
		/// </summary>
		public void LoadBox(Graphics g, string str, int cnt, int num)
		{
			// Wraps loop_ to 0 when it would reach int.MaxValue.
			loop_ = (loop_ + 1) % 2147483647;
			if (num > 0)
			{
				int num2 = 70;
				g.SetColor(Graphics.GetColorOfRGB(0, 102, 102));
				g.FillRect(58f, 130f, (float)(cnt * num2 / num), 4f);
				g.SetColor(Graphics.GetColorOfRGB(0, 212, 142));
				g.FillRect(58f, 129f, (float)(cnt * num2 / num), 1f);
				g.SetColor(Graphics.GetColorOfRGB(0, 233, 154));
				g.FillRect(58f, 130f, (float)(cnt * num2 / num), 1f);
				g.SetColor(Graphics.GetColorOfRGB(0, 249, 170));
				g.FillRect(58f, 131f, (float)(cnt * num2 / num), 1f);
				g.SetColor(Graphics.GetColorOfRGB(20, 255, 204));
				g.FillRect(58f, 132f, (float)(cnt * num2 / num), 1f);
			}
			g.SetColor(Graphics.GetColorOfRGB(154, 211, 223));
			g.DrawString(str, 58f, 110f);
			g.SetColor(Graphics.GetColorOfRGB(17, 36, 115));
			g.DrawString(str, 58f, 109f);
		}

		/// <summary>
		/// state indexes this form's label table, so it must be between 0 and 6. The pair found
		/// there selects entries of AppData.softLabels_. Resetting frame_ makes the dot animation
		/// start empty in the new state.
		/// </summary>
		private void ChangeState(int state)
		{
			int[] array = BootForm.softLabels_[state];
			this.SetSoftLabel(AppData.softLabels_[array[0]], AppData.softLabels_[array[1]], null, null);
			this.state_ = state;
			this.frame_ = 0;
		}

		/// <summary>
		/// First-run setup: creates record store 0 with five records, then writes a fresh system
		/// save with defaults.
		/// </summary>
		private void InitApp()
		{

			RecordStore.CreateRecordStore();
            MonkeyForBanhao.IsCreateRecordStoreOK=true;

			RecordStore recordStore = null;
			try
			{
				recordStore = RecordStore.OpenRecordStore(0);
				recordStore.AddRecord(4096);
				recordStore.AddRecord(81920);
				recordStore.AddRecord(81920);
				recordStore.AddRecord(81920);
				recordStore.AddRecord(81920);
			}
			finally
			{
				// The finally block closes the store even if AddRecord throws; the exception then
				// propagates out of InitApp and Init.
				if (recordStore != null)
				{
					recordStore.CloseRecordStore();
				}
				recordStore = null;
			}
			this.apdat_.InitSystemSaveData();
			this.apdat_.sysSave_.ints[13] = ((!MyFormBase.Jp()) ? 1 : 0);
			GameForm.ZyuminGraphList[1] = 1;
			GameForm.ZyuminGraphList[17] = 1;
			GameForm.ZyuminGraphList[18] = 1;
			GameForm.ZyuminGraphList[19] = 1;
			GameForm.ZyuminGraphList[20] = 1;
			GameForm.ZyuminGraphList[21] = 1;
			GameForm.ZyuminGraphList[22] = 1;
			this.apdat_.SaveSystem();
			Log.Info("BootForm.initApp()_完了", null);
		}

		/// <summary>
		/// Worker body. Each block runs only when state_ matches it on arrival. Boot chooses
		/// registration or load, and a successful registration continues into load. Any failure
		/// stores e_ and error_, sets state 4 and returns.
		/// </summary>
		public void Run()
		{
			this.loadMax_ = 1;
			this.loadCnt_ = 0;
			try
			{
				if (this.state_ == 0)
				{
					try
					{
						// Raises the stored version to APPLI_VERSION and never lowers it.
						if (AppData.GetInstance().sysSave_.ints[0] < AppData.APPLI_VERSION)
						{
							AppData.GetInstance().sysSave_.ints[0] = AppData.APPLI_VERSION;
							AppData.GetInstance().SaveSystem();
						}
						// ints[4] counts down boots. For example, 1 becomes 0, so registration
						// runs when Config.REGIST_ENABLE is set; 5 becomes 4, so load runs
						// directly.
						AppData.GetInstance().sysSave_.ints[4]--;
						AppData.GetInstance().SaveSystem();
						if (AppData.GetInstance().sysSave_.ints[4] <= 0 && Config.REGIST_ENABLE)
						{
							ChangeState(3);
						}
						else
						{
							ChangeState(2);
						}
					}
					catch (Exception bootEx)
					{
						if (Config.PRINT)
						{
							Log.Info(bootEx);
						}
						this.e_ = bootEx;
						this.error_ = "読み込みに失敗しました。";
						ChangeState(4);
						return;
					}
				}
				if (this.state_ == 3)
				{
					BootForm.errorFunc_ = 5400;
					try
					{
						// regist_ is kept for Update's version check. Resetting the counter to 8
						// makes registration run again on the eighth boot after this one.
						regist_ = AppData.GetInstance().CgiRegist("-1", "0");
						AppData.GetInstance().sysSave_.ints[4] = 8;
						AppData.GetInstance().SaveSystem();
						ChangeState(2);
					}
					catch (Exception registEx)
					{
						if (Config.PRINT)
						{
							Log.Info(registEx);
						}
						this.e_ = registEx;
						this.error_ = AppData.GetInstance().GetHttpErrorText();
						ChangeState(4);
						return;
					}
				}
				if (this.state_ == 2)
				{
					try
					{
						Load();
						if (AppData.GetInstance().sysSave_.ints[4] <= 0)
						{
							ChangeState(3);
						}
					}
					catch (Exception ex)
					{
						if (Config.PRINT)
						{
							Log.Info(ex);
						}
						this.e_ = ex;
						this.error_ = "読み込みに失敗しました。";
						// After a load failure it also asks AppData to re-download resources. An
						// error there is only logged, so error_ still shows the load failure.
						try
						{
							AppData.GetInstance().ResourceReDownload();
						}
						catch (Exception reDownloadEx)
						{
							if (Config.PRINT)
							{
								Log.Info(reDownloadEx);
							}
						}
						ChangeState(4);
						return;
					}
				}
                // Every path that did not return ends in finish state.
                ChangeState(5);
			}
			finally
			{
				// Runs on every exit, including the early error returns, so th_ no longer refers
				// to this worker afterwards.
				this.th_ = null;
			}
            // Reached only when no step returned early. The site lookup then runs on a separate
            // thread.
            JThread thread = new JThread(new System.Threading.ThreadStart(getSelfSite));
            thread.Start();
		}
        /// <summary>
        /// Asks the server for site information by GAME_ID and channel. A null reply does nothing.
        /// A reply containing '@' is split and each record is passed to getInfo, so the last record
        /// wins. Otherwise the reply must contain '~'. Any exception is only logged as a warning.
        /// </summary>
        public void getSelfSite()
	    {
			int pid = GameDefines.GAME_ID;
            try
            {
                string channel = "&channel=" + ThirdPartyPlatform.ChannelId;
                byte[] tBytes = Http.Connect(cfg.MyConfig.URL_GETSELFSITE + "pid=" + pid + channel, null);
                if (tBytes == null)
                {
                    return;
                }
                string tInfo = Encoding.UTF8.GetString(tBytes);

                if (tInfo.Contains("@")) //说明服务器端返回值存在多条信息
                {
                    string[] arr = tInfo.Split('@');
                    foreach (string item in arr)
                        getInfo(item);
                }
                else if (tInfo.Contains("~"))
                {
                    getInfo(tInfo);
                }
            }
            catch (System.Exception e)
            {
                Debug.LogWarning(e);
            }
        }

        private void getInfo(string info)
        {
            // A record is '~'-separated. Field 0 must parse as an integer, or ToInt32 throws into
            // getSelfSite's catch. For example, 7~1~abc sets ButtonsURL_SeltSite to abc.
            GameDefines.siteArr = info.Split('~');
            int state = System.Convert.ToInt32(GameDefines.siteArr[0]);
            if (GameDefines.siteArr[1] == "1")
            {
                GameDefines.ButtonsURL_SeltSite = GameDefines.siteArr[2];
            }
        }


        /// <summary>
        /// Resumes from the records already in store 1, with one record per name in
        /// strDatFileName_. With 10 names and 4 records stored, it fetches names 4 to 9 and the bar
        /// starts at 4/10. It then turns on flag 1 in ints[1] and saves.
        /// </summary>
        public  void Download()
        {
			string[] array = AppData.strDatFileName_;
			RecordStore recordStore = RecordStore.OpenRecordStore(1);
			this.loadMax_ = array.Length;
			this.loadCnt_ = recordStore.GetNumRecords();
			int num = recordStore.GetNumRecords();
			while (num < array.Length)

			{
				byte[] data = this.apdat_.PhpDlFile2(null, array[num]);
				recordStore.AddRecord(data);
				num++;
				this.loadCnt_++;
			}
			recordStore.CloseRecordStore();

			AppData.GetInstance().sysSave_.ints[1] = BitUtil.On(AppData.GetInstance().sysSave_.ints[1], 1);
			AppData.GetInstance().SaveSystem();
			JThread.Sleep(100L);
			if (Config.PRINT)
			{
				Log.Info("ダウンロード=" + this.loadCnt_ + "/" + this.loadMax_, null);
			}
		}

		/// <summary>
		/// Rebuilds each resource bank in AppData. The old ResourceManager is disposed, a new one
		/// reads its .dat file, and the chosen images are copied into GameForm's static fields.
		/// loadCnt_ advances against a fixed total of 210 to drive Draw's bar.
		/// </summary>
		public void Load()
		{
			this.loadMax_ = 210;
			this.loadCnt_ = 0;
			if (this.apdat_.resCom_ != null)
			{
				this.apdat_.resCom_.Dispose();
			}
			this.apdat_.resCom_ = new ResourceManager(null, null, null, null, null, null, null);

			this.apdat_.resCom_.Load(Storage.Read(3, false, "com.dat"), 3);
			// These image indices depend on the layout of each .dat file and must change along
			// with it.
			GameForm.imgMain = this.apdat_.resCom_.img[88];
			GameForm.imgCursorNo = this.apdat_.resCom_.img[89];
			this.loadCnt_++;

            if (this.apdat_.resComTouch_ != null)
            {
                this.apdat_.resComTouch_.Dispose();
            }
            this.apdat_.resComTouch_ = new ResourceManager(null, null, null, null, null, null, null);

            this.apdat_.resComTouch_.Load(Storage.Read(3, false, "comtouch.dat"), 3);
            GameForm.imgComTouch_ = this.apdat_.resComTouch_.img[61];
            this.loadCnt_++;
			this.loadCnt_++;
			if (this.apdat_.resAnimal_ != null)
			{
				this.apdat_.resAnimal_.Dispose();
			}
			this.apdat_.resAnimal_ = new ResourceManager(null, null, null, null, null, null, null);
			this.apdat_.resAnimal_.Load(Storage.Read(3, false, "animal.dat"), 3);
			for (int i = 0; i < GameForm.DDAnimalMax; i++)
			{
				GameForm.imgAnimal[i] = this.apdat_.resAnimal_.img[i];
				this.loadCnt_++;
			}
			for (int i = 0; i < GameForm.DDBirdMax; i++)
			{
				// Bird images follow the first four images in the same animal bank.
				GameForm.imgBird[i] = this.apdat_.resAnimal_.img[4 + i];
				this.loadCnt_++;
			}
			if (this.apdat_.resBill_ != null)
			{
				this.apdat_.resBill_.Dispose();
			}
			this.apdat_.resBill_ = new ResourceManager(null, null, null, null, null, null, null);
			this.apdat_.resBill_.Load(Storage.Read(3, false, "bill.dat"), 3);
			for (int i = 0; i < GameForm.DDBillMax; i++)
			{
				GameForm.imgBill[i] = this.apdat_.resBill_.img[i];
				this.loadCnt_++;
			}
			if (this.apdat_.resBody_ != null)
			{
				this.apdat_.resBody_.Dispose();
			}
			this.apdat_.resBody_ = new ResourceManager(null, null, null, null, null, null, null);
			this.apdat_.resBody_.Load(Storage.Read(3, false, "body.dat"), 3);
			for (int i = 0; i < GameForm.DDBodyMax; i++)
			{
				GameForm.imgBody[i] = this.apdat_.resBody_.img[i];
				this.loadCnt_++;
			}
			if (this.apdat_.resBodyOp_ != null)
			{
				this.apdat_.resBodyOp_.Dispose();
			}
			this.apdat_.resBodyOp_ = new ResourceManager(null, null, null, null, null, null, null);
			this.apdat_.resBodyOp_.Load(Storage.Read(3, false, "body_op.dat"), 3);
			for (int i = 0; i < GameForm.DDBodyOpMax; i++)
			{
				GameForm.imgBodyOp[i] = this.apdat_.resBodyOp_.img[i];
				this.loadCnt_++;
			}
			if (this.apdat_.resEvent_ != null)
			{
				this.apdat_.resEvent_.Dispose();
			}
			this.apdat_.resEvent_ = new ResourceManager(null, null, null, null, null, null, null);
			this.apdat_.resEvent_.Load(Storage.Read(3, false, "event.dat"), 3);
			GameForm.imgEvent[0] = this.apdat_.resEvent_.img[0];
			this.loadCnt_++;
			if (this.apdat_.resFace_ != null)
			{
				this.apdat_.resFace_.Dispose();
			}
			this.apdat_.resFace_ = new ResourceManager(null, null, null, null, null, null, null);
			this.apdat_.resFace_.Load(Storage.Read(3, false, "face.dat"), 3);
			GameForm.imgFace[0] = this.apdat_.resFace_.img[0];
			this.loadCnt_++;
			GameForm.imgFace[1] = this.apdat_.resFace_.img[1];
			this.loadCnt_++;
			if (this.apdat_.resMap_ != null)
			{
				this.apdat_.resMap_.Dispose();
			}
			this.apdat_.resMap_ = new ResourceManager(null, null, null, null, null, null, null);
			this.apdat_.resMap_.Load(Storage.Read(3, false, "map.dat"), 3);
			GameForm.imgFence = this.apdat_.resMap_.img[0];
			this.loadCnt_++;
			GameForm.imgFence2 = this.apdat_.resMap_.img[3];
			this.loadCnt_++;
			GameForm.imgFloorEdge = this.apdat_.resMap_.img[5];
			this.loadCnt_++;
			GameForm.imgRoad[3] = this.apdat_.resMap_.img[9];
			this.loadCnt_++;
			GameForm.imgRoad[4] = this.apdat_.resMap_.img[10];
			this.loadCnt_++;
			GameForm.imgRoad[5] = this.apdat_.resMap_.img[11];
			this.loadCnt_++;
			if (this.apdat_.resOther_ != null)
			{
				this.apdat_.resOther_.Dispose();
			}
			this.apdat_.resOther_ = new ResourceManager(null, null, null, null, null, null, null);
			this.apdat_.resOther_.Load(Storage.Read(3, false, "other.dat"), 3);
			GameForm.imgCloud = this.apdat_.resOther_.img[0];
			this.loadCnt_++;
			GameForm.imgDataIcon = this.apdat_.resOther_.img[1];
			this.loadCnt_++;
			GameForm.imgDestruct = this.apdat_.resOther_.img[2];
			this.loadCnt_++;
			for (int i = 0; i < GameForm.DDEffectMax; i++)
			{
				GameForm.imgEffect[i] = this.apdat_.resOther_.img[3 + i];
				this.loadCnt_++;
			}
			GameForm.imgFire = this.apdat_.resOther_.img[6];
			this.loadCnt_++;
			GameForm.imgFuki = this.apdat_.resOther_.img[7];
			this.loadCnt_++;
			GameForm.imgFuki2_ = this.apdat_.resOther_.img[20];
			// imgGold_ is taken from the common bank loaded at the start of Load, not from the
			// bank in use around it.
			GameForm.imgGold_ = this.apdat_.resCom_.img[98];
			GameForm.imgInterface[0] = this.apdat_.resOther_.img[8];
			this.loadCnt_++;
			GameForm.imgInterface[1] = this.apdat_.resOther_.img[9];
			this.loadCnt_++;
			GameForm.imgInterface[2] = this.apdat_.resOther_.img[10];
			this.loadCnt_++;
			GameForm.imgInterface[3] = this.apdat_.resOther_.img[11];
			this.loadCnt_++;
			GameForm.imgInterface[4] = this.apdat_.resOther_.img[12];
			this.loadCnt_++;
			GameForm.imgInterface[5] = this.apdat_.resOther_.img[13];
			this.loadCnt_++;
			GameForm.imgInterface[6] = this.apdat_.resOther_.img[14];
			this.loadCnt_++;
			GameForm.imgItem = this.apdat_.resOther_.img[15];
			this.loadCnt_++;
			GameForm.imgKouzi = this.apdat_.resOther_.img[16];
			this.loadCnt_++;
			GameForm.imgMatiokosi = this.apdat_.resOther_.img[17];
			this.loadCnt_++;
			GameForm.imgNum = this.apdat_.resOther_.img[18];
			this.loadCnt_++;
			GameForm.imgYorokobi = this.apdat_.resOther_.img[19];
			this.loadCnt_++;
			if (this.apdat_.resSeason_ != null)
			{
				this.apdat_.resSeason_.Dispose();
			}
			this.apdat_.resSeason_ = new ResourceManager(null, null, null, null, null, null, null);
			this.apdat_.resSeason_.Load(Storage.Read(3, false, "season.dat"), 3);
			GameForm.imgSeasonB = this.apdat_.resSeason_.img[0];
			this.loadCnt_++;
			GameForm.imgSeason = this.apdat_.resSeason_.img[2];
			this.loadCnt_++;
			if (this.apdat_.resTitle_ != null)
			{
				this.apdat_.resTitle_.Dispose();
			}
			this.apdat_.resTitle_ = new ResourceManager(null, null, null, null, null, null, null);
			this.apdat_.resTitle_.Load(Storage.Read(3, false, "title.dat"), 3);
			GameForm.imgRoad[0] = this.apdat_.resTitle_.img[0];
			this.loadCnt_++;
			GameForm.imgRoad[1] = this.apdat_.resTitle_.img[1];
			this.loadCnt_++;
			GameForm.imgRoad[2] = this.apdat_.resTitle_.img[2];
			this.loadCnt_++;
			if (this.apdat_.resSound_ != null)
			{
				this.apdat_.resSound_.Dispose();
			}
			this.apdat_.resSound_ = null;
			this.apdat_.resSound_ = new ResourceManager(null, null, null, null, null, null, null);
			// The sound bank is loaded from an AppData file table entry instead of through
			// Storage.Read.
			this.apdat_.resSound_.Load(AppData.RSFILENAMESS[1][4], 3);
			for (int i = 0; i < AppData.BGM.Length; i++)
			{
				// Music entries loop and get sound type 0. Effect entries below get type 1.
				this.apdat_.resSound_.sound[AppData.BGM[i]].SetLoop(-1);

				this.apdat_.resSound_.sound[AppData.BGM[i]].SetSoundType(0);
				this.loadCnt_++;
			}
			for (int i = 0; i < AppData.SE.Length; i++)
			{
				this.apdat_.resSound_.sound[AppData.SE[i]].SetSoundType(1);
				this.loadCnt_++;
			}
			if (Config.PRINT)
			{
				Log.Info(string.Concat(new object[]
				{
					"読み込み=",
					this.loadCnt_,
					"/",
					this.loadMax_
				}), null);
			}
		}

		/// <summary>
		/// Takes the first comma field of the reply's second line. For example, 1500,x stores 1500
		/// in both score slots and a label in strs[0]. An empty or zero field clears both slots
		/// instead. The result is saved in either case.
		/// </summary>
		public void UpdateScoreFromNetwork()
		{
			byte[] d = this.apdat_.CgiGetScore("0");
			string text = StringUtil.Split(JString.New(d), "\n")[1];
			string[] array = StringUtil.Split(text, ",");
			if (array[0].Length == 0 || JLong.ParseLong(array[0]) == 0L)
			{
				this.apdat_.sysSave_.lngs[0] = 0L;
				this.apdat_.sysSave_.lngs[1] = 0L;
			}
			else
			{
				long num = JLong.ParseLong(array[0]);
				this.apdat_.sysSave_.lngs[0] = num;
				this.apdat_.sysSave_.lngs[1] = num;
				this.apdat_.sysSave_.strs[0] = "[以前のスコア]";
			}
			this.apdat_.SaveSystem();
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		private AppData apdat_;

		private Canvas canvas_;

		private FormManager formMan_;

		private int frame_;

		private int loop_;

		private int bowWait_;

		/// <summary>
		/// Written by the worker in Run, Load and Download, and read by Draw for the progress bar.
		/// </summary>
		private int loadMax_;

		private int loadCnt_;

		private byte[] regist_;

		/// <summary>
		/// Set once in error state, so the error dialog is pushed a single time.
		/// </summary>
		private SubForm dialog_;

		private string error_;

		private JThread th_;

		/// <summary>
		/// The failure behind error_, later handed to SpForm.
		/// </summary>
		private Exception e_;

		public static int errorFunc_ = 0;

		private ResourceManager resLoad_;

		private int state_;

		/// <summary>
		/// Two indices per state into AppData.softLabels_, looked up by ChangeState.
		/// </summary>
		private static readonly int[][] softLabels_ = new int[][]
		{
			new int[2],
			new int[2],
			new int[2],
			new int[2],
			new int[2],
			new int[2],
			new int[2]
		};

        private bool isSend;
        internal int NowLoadBarFrame;
    }
}
