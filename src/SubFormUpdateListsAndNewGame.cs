/*
 * Handles key input for the sub-form screens, choosing a branch by GameForm.ModeForm and, inside
 * some modes, by GameForm.FormX or GameForm.TitleMode. Each branch reads canvas_ key checks and
 * moves cursor and scroll fields held on GameForm: StatusX and StatusY for the cursor, FormY for
 * the first visible list row. On confirm, a branch builds a list, switches ModeForm to another
 * branch handled here, or calls into GameForm and apdat_ to start a game, save, or queue
 * conversation text. Name entry goes through MainPanel, whose callback runs later and writes the
 * result back to GameForm. Every path returns true except the caption-150 confirmation, which
 * returns formMan_.RemoveAllForms().
 */
namespace form
{
using data;
using java.lang;
using UnityEngine;

public partial class SubForm : MyFormBase {

	/// <summary>
	/// All state read and written here lives in GameForm fields. Each branch only reacts to this
	/// call's keys and leaves the next step to whichever ModeForm it sets.
	/// </summary>
	public bool Update2()
	{
		// 会話
		if (GameForm.ModeForm == 13) {
			// 進行
			int chage_graph = 0;
			// Conversation text is paged six lines at a time, and the last page index is (KaiwaMax
			// - 1) / 6, so KaiwaMax 13 gives pages 0 to 2. Right wraps from the last page back to
			// 0 without ending the conversation.
			if (canvas_.CheckKeyRepeat (KEY_RIGHT)) {	// | 2段
				GameForm.KaiwaPage++;
				if (GameForm.KaiwaPage > (GameForm.KaiwaMax - 1) / 6) {
					GameForm.KaiwaPage = 0;
				}
			} else if (canvas_.CheckKeyPulse (KEY_A)
					|| bririlin.common.cfg.Config.DEBUG_CMD && canvas_.CheckKeyState (64)) {
				// A also advances, but wrapping past the last page with A sets chage_graph, which
				// ends the conversation below exactly as C does.
				GameForm.KaiwaPage++;
				if (GameForm.KaiwaPage > (GameForm.KaiwaMax - 1) / 6) {
					GameForm.KaiwaPage = 0;
					chage_graph = 1;
				}
			}
			// Left wraps from page 0 to the last page, using the same (KaiwaMax - 1) / 6 bound.
			if (canvas_.CheckKeyRepeat (KEY_LEFT)) {	// | 2段
				GameForm.KaiwaPage--;
				if (GameForm.KaiwaPage < 0) {
					GameForm.KaiwaPage = (GameForm.KaiwaMax - 1) / 6;
				}
			}
			// 終了
			if (canvas_.CheckKeyPulse (KEY_C)
					|| chage_graph == 1) {
				// A queued follow-up conversation chains straight into the next event. Its graphic
				// is applied to slot 4, the text is queued and ModeForm moves to 29. Graphic 1
				// picks sound 5 and any other graphic picks sound 2. With nothing queued, the form
				// closes to mode 0.
				if (StringEx.Length (GameForm.EventTownsNextKaiwa) > 0) {
					GameForm.EventGraphic = GameForm.EventTownsNextGraph;
					GameForm.EventGChange (4, GameForm.EventGraphic);
					GameForm.EventDrawHuman = 1;
					GameForm.AddKaiwa (GameForm.EventTownsNextKaiwa, 0, 0, 15, 3);
					GameForm.ModeForm = 29;
					if (GameForm.EventGraphic == 1)	// ゲンヨウ
						GameForm.SoundPlay (1, 5);
					else
						GameForm.SoundPlay (1, 2);
				} else {
					GameForm.ModeForm = 0;
				}
				// The follow-up is cleared on both paths so it cannot chain a second time. The
				// page resets for the next conversation, and KeyTime gets the same -999 that every
				// exit in this method writes.
				GameForm.EventTownsNextKaiwa = "";
				GameForm.KaiwaPage = 0;
				GameForm.KeyTime = -999;
			}
			return true;
		} else if (GameForm.ModeForm == 14) {
			// 街イベント
			if (GameForm.FormX == 0) {
			} else if (GameForm.FormX == 1) {
				// FormX 1 only waits for A, then increments ZaibatuKenMax once and closes. FormX 0
				// takes no input here.
				if (canvas_.CheckKeyPulse (KEY_A)
						|| bririlin.common.cfg.Config.DEBUG_CMD && canvas_.CheckKeyState (64)) {
					GameForm.ZaibatuKenMax++;
					GameForm.KeyTime = -999;
					GameForm.ModeForm = 0;
				}
			} else if (GameForm.FormX == 2) {
				// 誘致条件
				if (canvas_.CheckKeyPulse (KEY_A)
						|| bririlin.common.cfg.Config.DEBUG_CMD && canvas_.CheckKeyState (64)) {
					// A pending EventNextShikin amount is passed to Calcu with its stored mode
					// only when it is positive. It is then zeroed so it is applied once.
					GameForm.KeyTime = -999;
					GameForm.ModeForm = 0;
					if (GameForm.EventNextShikin > 0)
						GameForm.Calcu (GameForm.EventNextShikin, GameForm.EventNextShikinMode);
					GameForm.EventNextShikin = 0;
					// HelpTalk[4] marks the explanation as shown, so the long help text is queued
					// only the first time this branch runs. It is queued against mode 0, which
					// ModeForm was just set to.
					if (GameForm.HelpTalk[4] == 0) {
						GameForm.HelpTalk[4] = 1;
						GameForm.AddKaiwa (
								"おめでとうございます。|誘致した土地に転入者が来てくれました!!/転入した土地の地価の６倍のお金が財閥にもらえます。/また毎年３月末になると、地価と建物に応じた家賃がもらえます。/もっと多くの住民がこの街にやってくるといいですね!!",
								GameForm.ModeForm);
					}
				}
			} else if (GameForm.FormX == 3 || GameForm.FormX == 4) {
				// 住民募集
				if (GameForm.ItemPoint[GameForm.ItemIndex] == 8) {
					// 改名
					if (canvas_.CheckKeyPulse (KEY_A)) {
						Print ("改名" + GameForm.ItemPoint[GameForm.ItemIndex]);
						// FormUnload acts as a one-shot latch. It is cleared before the panel
						// opens, so repeated A presses cannot open a second panel until something
						// sets it back to 1.
						if (GameForm.FormUnload == 1) {
							GameForm.FormUnload = 0;
							GameForm.PanelMode = 5;

							// The rename panel is seeded with the current name of the resident at
							// ZyuminIndex. PanelMode 5 stays set while the panel is open, and the
							// callback resets it to 0.
							var panel = new MainPanel ("住民の改名", GameForm.ZyuminName [GameForm.ZyuminIndex], TYPE_SAVE_MENU);
							// The callback runs when the panel closes, after Update2 has returned.
							// It resets ModeFormZenkai and redraws all forms before checking for
							// cancel, so a redraw happens even when the name is discarded.
							panel.Show (canvas_, (string name) => {
								GameForm.ModeFormZenkai = -1;
								formMan_.DrawAllForms ();
								GameForm.PanelMode = 0;
								// キャンセル時
								if (name == null) return;

                                data.StreamingData file = data.StreamingData.GetInstance ();
								// A name containing a banned word is rejected with a pushed
								// message, and the old name is kept.
								if (file.CheckIfHaveBanWord (name)) {
									this.Push ("不可使用禁用词，请重试");
									return;
								}

                                GameForm.ZyuminName [GameForm.ZyuminIndex] = name;
                                string T_S = LT ("<0>ですか…/", GameForm.ZyuminName [GameForm.HumanZyumin [GameForm.HumanIndex]]);
                                // Rndm(100) picks one of three replies: values up to 40 give the
                                // first, 41 to 80 the second, and anything higher the third.
                                int i = GameForm.Rndm (100);
                                if (i <= 40) {
                                    T_S = T_S + LT ("いい名前ですね!!|今後もよろしくお願いします。");
                                } else if (i <= 80) {
                                    T_S = T_S + LT ("実にすばらしい名前ですね!!|今後もよろしくお願いします。");
                                } else {
                                    T_S = T_S + LT ("音の響きがとてもよい名前ですね!!|今後もよろしくお願いします。");
                                }
                                // The reply is shown as a conversation with the speaker label,
                                // face and body of the human at HumanIndex, followed by a success
                                // message.
                                GameForm.AddKaiwa (T_S, 0, 1, 14, 4, LT ("<0>さん", GameForm.ZyuminName [GameForm.HumanZyumin [GameForm.HumanIndex]]), GameForm.HumanFace (GameForm.HumanIndex), GameForm.HumanBody (GameForm.HumanIndex));
                                GameForm.AddMessage(0, -1, "改名が成功しました");
                                GameForm.ZenkaiFormTime = TYPE_TEST;
								return;
							});
						}
						return true;
					}
				} else {
					if (canvas_.CheckKeyPulse (KEY_A)) {
						// The same one-shot FormUnload latch applies here. The form closes to mode
						// 0 before the item decides where to go next.
						if (GameForm.FormUnload == 1) {
							GameForm.FormUnload = 0;
							GameForm.ModeForm = 0;
							// Item 8 and TYPE_SAVE_MENU just close. Item 15 moves the map pointer
							// to the selected human's home building, finding its PointerIndex
							// through BillKentiku and KentikuPoint, with PointerMode 3. Every
							// other item opens mode 37 through LoadForm.
							if (GameForm.ItemPoint[GameForm.ItemIndex] == 8 || GameForm.ItemPoint[GameForm.ItemIndex] == TYPE_SAVE_MENU) {
							} else if (GameForm.ItemPoint[GameForm.ItemIndex] == 15) {
								GameForm.BillIndex = (int)GameForm.HumanHome[GameForm.HumanIndex];
								GameForm.PointerIndex = GameForm.KentikuPoint[(int) GameForm.BillKentiku[(int) GameForm.HumanHome[GameForm.HumanIndex]]];
								GameForm.PointerMode = 3;
							} else {
								GameForm.ModeForm = 37;
								GameForm.LoadForm (GameForm.ModeForm);
							}
						}
					}
				}
			}
			return true;
		} else if (GameForm.ModeForm == 15) {
			// 確認画面
			if (canvas_.CheckKeyRepeat (KEY_RIGHT) || canvas_.CheckKeyRepeat (KEY_LEFT)) {
				// Left and Right both toggle YesNoX between 0 and 1, so the two-choice cursor
				// flips whichever way is pressed.
				GameForm.YesNoX++;
				if (GameForm.YesNoX > 1) {
					GameForm.YesNoX = 0;
				}
			}
			// Either C or A confirms, but the caption actions run only when A is held, the caption
			// is 150 or above, and YesNoX is 0. Every other combination returns to ModeFormBack.
			if (canvas_.CheckKeyPulse (KEY_C) || canvas_.CheckKeyPulse (KEY_A)) {
				// OK
				if (GameForm.ModeCaption >= 150 && canvas_.CheckKeyState (KEY_A) && GameForm.YesNoX == 0) {
					if (GameForm.ModeCaption == 150) {
						// Caption 150 hands the method's result over to RemoveAllForms.
						return formMan_.RemoveAllForms();
					} else if (GameForm.ModeCaption == 151) {
						// 保存に行かせる
					} else if (GameForm.ModeCaption == 153) {
						// Caption 153 saves to the slot held in StatusY. Captions 151 and 152 take
						// no action here, and ModeForm stays unchanged on this branch.
						GameForm.GamePlaySave (GameForm.StatusY);
					} else if (GameForm.ModeCaption == 154) {
						string buf = LT ("今回は買取は不要ですか…");
						// HelpTalk[TYPE_TEST2] gates a one-time extra sentence. It is set on first
						// use, so later declines show only the short farewell.
						if (GameForm.HelpTalk[TYPE_TEST2] == 0) {
							GameForm.HelpTalk[TYPE_TEST2] = 1;
							buf += LT ("/なお一度に買い取れる量は街の規模に応じて増えていきますので、頑張って街を発展させて下さいね。/");
						}
						buf += LT ("また次回のご利用をお待ちしています。失礼します。");
						GameForm.AddKaiwa (buf, 0, 1, 14, 4, "ﾊﾟﾝﾌﾟｷﾝ商事", 56, 18);
					}
				} else {
					GameForm.KeyTime = -999;
					GameForm.ModeForm = GameForm.ModeFormBack;
				}
				GameForm.KeyNext107 = 1;
				return true;
			}
		} else if (GameForm.ModeForm == TITLE_HEIGHT) {
			// メニュー
			if (canvas_.CheckKeyRepeat (KEY_UP)) {
				// The menu has five entries, 0 to 4, and the cursor wraps at both ends.
				GameForm.StatusY--;
				if (GameForm.StatusY < 0) {
					GameForm.StatusY = 4;
				}
			}
			if (canvas_.CheckKeyRepeat (KEY_DOWN)) {
				GameForm.StatusY++;
				if (GameForm.StatusY > 4) {
					GameForm.StatusY = 0;
				}
			}
			// Cancel, either C or Left, stores the cursor in MenuZenkaiY under the current
			// MenuList entry, then closes to mode 0.
			if (canvas_.CheckKeyPulse (KEY_C)
					|| canvas_.CheckKeyRepeat (KEY_LEFT)) {
				GameForm.MenuZenkaiY[GameForm.MenuList[GameForm.MenuSubY]] = GameForm.StatusY;
				GameForm.ModeForm = 0;
				GameForm.KeyTime = -999;
			}
			// Confirm, either A or Right, stores the cursor the same way before acting on it.
			if (canvas_.CheckKeyPulse (KEY_A)
					|| canvas_.CheckKeyPulse (KEY_RIGHT)) {
				GameForm.ModeMenu = 0;		// 移動しないように
				GameForm.MenuZenkaiY[GameForm.MenuList[GameForm.MenuSubY]] = GameForm.StatusY;
				if (GameForm.StatusY == 0) {
					// 住人の住所
					GameForm.HumanListMax = 0;
					// The resident list is built in two passes. Enabled humans with HumanZyumin 0
					// come first, followed by those with a positive value, and humans with a
					// negative value are left out.
					for (int i = 0; i < GameForm.HumanMax; ++i)
						if (GameForm.HumanEnabled[i] == 1 && GameForm.HumanZyumin[i] == 0) {
							GameForm.HumanList[GameForm.HumanListMax++] = i;
						}
					for (int i = 0; i < GameForm.HumanMax; ++i)
						if (GameForm.HumanEnabled[i] == 1 && GameForm.HumanZyumin[i] > 0) {
							GameForm.HumanList[GameForm.HumanListMax++] = i;
						}
					// Each enabled building's BillNedan is refreshed from MapNedan at its map
					// position, narrowed to short.
					for (int i = 0; i < GameForm.BillMax; ++i)
						if (GameForm.BillEnabled[i] == 1) {
							GameForm.BillNedan[i] = (short)GameForm.MapNedan (GameForm.BillPointX[i], GameForm.BillPointY[i]);
						}
					GameForm.StatusX = 0;
					GameForm.StatusY = 0;
					GameForm.FormY = 0;
					GameForm.FormPageNow = 0;
					// With ModeFormBack 0, the list's C key on page 0 returns to mode 0 through
					// LoadForm.
					GameForm.ModeFormBack = 0;
					GameForm.ModeForm = 19;	// 住人の住所
				} else if (GameForm.StatusY == 1) {
					// 市街地マップ
					GameForm.CheckTown ();
					GameForm.JobListMax = 0;
					for (int i = 0; i < GameForm.JobMax; ++i)
						if (GameForm.JobEnabled[i] == 1) {
							GameForm.JobList[GameForm.JobListMax++] = i;
						}
					for (int i = 0; i < GameForm.BillMax; ++i)
						if (GameForm.BillEnabled[i] == 1) {
							GameForm.BillNedan[i] = (short)GameForm.MapNedan (GameForm.BillPointX[i], GameForm.BillPointY[i]);
						}
					GameForm.StatusX = 0;
					GameForm.StatusY = 1;
					GameForm.FormX = 0;
					GameForm.FormY = 0;
					GameForm.FormPageNow = 0;
					GameForm.ModeForm = TYPE_TEST2;	// 市街地マップ
				} else if (GameForm.StatusY == 2) {
					// 開発権の所在
					GameForm.KentikuListMax = 0;
					// Only buildings with KentikuMode 2 and at least one KaishaPList entry are
					// listed, so each listed building has rows to show in the detail screen.
					for (int i = 0; i < GameForm.KentikuMax; ++i)
						if (GameForm.KentikuMode[i] == 2 && GameForm.KaishaPListMax[GameForm.KentikuPoint[i]] > 0) {
							GameForm.KentikuList[GameForm.KentikuListMax++] = (short)i;
						}
					GameForm.StatusX = 0;
					GameForm.StatusY = 0;
					GameForm.FormY = 0;
					GameForm.ModeForm = 17;	// 開発権所在
				} else if (GameForm.StatusY == 3) {
					// 現在価格・レート
					GameForm.CommonCode (2, 0, 0);
				} else if (GameForm.StatusY == 4) {
					// ステータス
					GameForm.ListMax = 0;
					// The status screen lists enabled Senmon entries and resets its animation and
					// timer fields before entering mode 28.
					for (int i = 0; i < GameForm.SenmonMax; ++i) {
						if (GameForm.SenmonEnabled[i] == 1) {
							GameForm.List[GameForm.ListMax++] = i;
						}
					}
					GameForm.KeyAnimeT = 0;
					GameForm.StatusX = 0;
					GameForm.FormTime = 0;
					GameForm.ModeForm = 28;
				}
			}
			return true;
		} else if (GameForm.ModeForm == 17) {
			// 開発権所在(リスト)
			if (canvas_.CheckKeyRepeat (KEY_UP)) {
				GameForm.StatusY--;
				if (GameForm.StatusY < 0) {
					GameForm.StatusY = 0;
					GameForm.FormY--;
					if (GameForm.FormY < 0) {
						GameForm.StatusY = 5;
						GameForm.FormY = GameForm.KentikuListMax - 5 - 1;
						if (GameForm.FormY < 0) GameForm.FormY = 0;
					}
				}
			}
			// Moving down from row 5 scrolls, and passing KentikuListMax - 6 wraps to the top.
			// With fewer than six entries the cursor can still land on empty rows, which is why A
			// checks the index first.
			if (canvas_.CheckKeyRepeat (KEY_DOWN)) {
				GameForm.StatusY++;
				if (GameForm.StatusY > 5) {
					GameForm.StatusY = 5;
					GameForm.FormY++;
					if (GameForm.FormY > GameForm.KentikuListMax - 5 - 1) {
						GameForm.StatusY = 0;
						GameForm.FormY = 0;
					}
				}
			}
			// StatusX toggles between 0 and 1 with Right and Left.
			if (canvas_.CheckKeyRepeat (KEY_RIGHT)) {
				GameForm.StatusX++;
				if (GameForm.StatusX > 1) {
					GameForm.StatusX = 0;
				}
			}
			if (canvas_.CheckKeyRepeat (KEY_LEFT)) {
				GameForm.StatusX--;
				if (GameForm.StatusX < 0) {
					GameForm.StatusX = 1;
				}
			}
			if (canvas_.CheckKeyPulse (KEY_A)) {
				// SaveForm is called with mode 17 before leaving. The detail screen's C key calls
				// LoadForm with 17 on the way back.
				if (GameForm.FormY + GameForm.StatusY < GameForm.KentikuListMax) {
					GameForm.KentikuIndex = GameForm.KentikuList[GameForm.FormY + GameForm.StatusY];
					GameForm.SaveForm (GameForm.ModeForm);
					GameForm.ModeForm = 18;	// 開発権所在(詳細)
					GameForm.FormX = 0;
					GameForm.FormY = 0;
					GameForm.StatusX = 0;
					GameForm.StatusY = 0;
				}
			}
			return true;
		} else if (GameForm.ModeForm == 18) {
			// 開発権所在(詳細)
			if (canvas_.CheckKeyRepeat (KEY_UP)) {
				// Scrolling uses the same six rows as the list, bounded by the KaishaPList count
				// for the chosen building's KentikuPoint.
				GameForm.StatusY--;
				if (GameForm.StatusY < 0) {
					GameForm.StatusY = 0;
					GameForm.FormY--;
					if (GameForm.FormY < 0) {
						GameForm.StatusY = 5;
						GameForm.FormY = GameForm.KaishaPListMax[GameForm.KentikuPoint[GameForm.KentikuIndex]] - 5 - 1;
						if (GameForm.FormY < 0) GameForm.FormY = 0;
					}
				}
			}
			if (canvas_.CheckKeyRepeat (KEY_DOWN)) {
				GameForm.StatusY++;
				if (GameForm.StatusY > 5) {
					GameForm.StatusY = 5;
					GameForm.FormY++;
					if (GameForm.FormY > GameForm.KaishaPListMax[GameForm.KentikuPoint[GameForm.KentikuIndex]] - 5 - 1) {
						GameForm.StatusY = 0;
						GameForm.FormY = 0;
					}
				}
			}
			if (canvas_.CheckKeyPulse (KEY_C)) {
				GameForm.ModeForm = 17;
				GameForm.LoadForm (GameForm.ModeForm);
			}
			if (canvas_.CheckKeyPulse (KEY_A)) {
				// Selecting a row jumps the map to that building. HosokuS is the pointer's current
				// position and HosokuG the target, from X = (x - y) * 30 + 30 and Y = (x + y) * 15
				// + 17 - height / 20 * 15, using integer division. For x 2, y 1 and MapTakasa 40
				// that gives 60 and 32. HosokuTime and PointerTime are set as the form closes to
				// mode 0.
				if (GameForm.FormY + GameForm.StatusY < GameForm.KaishaPListMax[GameForm.KentikuPoint[GameForm.KentikuIndex]]) {
					GameForm.PointerBill = GameForm.KaishaPList[GameForm.KentikuPoint[GameForm.KentikuIndex]][GameForm.FormY + GameForm.StatusY];
					GameForm.HosokuTime = 1;
					GameForm.HosokuSX = GameForm.PointerX;
					GameForm.HosokuSY = GameForm.PointerY;
					GameForm.HosokuGX = GameForm.BillPointX[GameForm.PointerBill] * 30 - GameForm.BillPointY[GameForm.PointerBill] * 30 + 30;
					GameForm.HosokuGY = GameForm.BillPointX[GameForm.PointerBill] * 15 + GameForm.BillPointY[GameForm.PointerBill] * 15 + 17 - GameForm.MapTakasa[(int) GameForm.BillPointX[GameForm.PointerBill]][(int) GameForm.BillPointY[GameForm.PointerBill]] / 20 * 15;
					GameForm.ModeForm = 0;
					GameForm.ModeMenu = 0;
					GameForm.PointerTime = 40;
					GameForm.KeyTime = -999;
				}
			}
			return true;
		} else if (GameForm.ModeForm == 19) {
			// 住人の住所(リスト)
			if (canvas_.CheckKeyRepeat (KEY_UP)) {
				GameForm.StatusY--;
				if (GameForm.StatusY < 0) {
					GameForm.StatusY = 0;
					GameForm.FormY--;
					if (GameForm.FormY < 0) {
						GameForm.StatusY = 5;
						GameForm.FormY = GameForm.HumanListMax - 5 - 1;
						if (GameForm.FormY < 0) GameForm.FormY = 0;
					}
				}
			}
			if (canvas_.CheckKeyRepeat (KEY_DOWN)) {
				GameForm.StatusY++;
				if (GameForm.StatusY > 5) {
					GameForm.StatusY = 5;
					GameForm.FormY++;
					if (GameForm.FormY > GameForm.HumanListMax - 5 - 1) {
						GameForm.StatusY = 0;
						GameForm.FormY = 0;
					}
				}
			}
			// StatusX cycles through three values, 0 to 2.
			if (canvas_.CheckKeyRepeat (KEY_RIGHT)) {
				GameForm.StatusX++;
				if (GameForm.StatusX > 2) {
					GameForm.StatusX = 0;
				}
			}
			if (canvas_.CheckKeyRepeat (KEY_LEFT)) {
				GameForm.StatusX--;
				if (GameForm.StatusX < 0) {
					GameForm.StatusX = 2;
				}
			}
			// C on page 0 returns to ModeFormBack through LoadForm. On any other page it closes to
			// mode 0.
			if (canvas_.CheckKeyPulse (KEY_C)) {
				if (GameForm.FormPageNow == 0) {
					GameForm.ModeForm = GameForm.ModeFormBack;
					GameForm.LoadForm (GameForm.ModeForm);
				} else {
					GameForm.ModeForm = 0;
				}
			}
			if (canvas_.CheckKeyPulse (KEY_A)) {
				// Selection works only on page 0. It jumps the map to the selected human's home
				// building with the same screen-coordinate formula as the development-rights
				// detail.
				if (GameForm.FormY + GameForm.StatusY < GameForm.HumanListMax && GameForm.FormPageNow == 0) {
					GameForm.PointerBill = (int) GameForm.HumanHome[GameForm.HumanList[GameForm.FormY + GameForm.StatusY]];
					GameForm.HosokuTime = 1;
					GameForm.HosokuSX = GameForm.PointerX;
					GameForm.HosokuSY = GameForm.PointerY;
					GameForm.HosokuGX = GameForm.BillPointX[GameForm.PointerBill] * 30 - GameForm.BillPointY[GameForm.PointerBill] * 30 + 30;
					GameForm.HosokuGY = GameForm.BillPointX[GameForm.PointerBill] * 15 + GameForm.BillPointY[GameForm.PointerBill] * 15 + 17 - GameForm.MapTakasa[(int) GameForm.BillPointX[GameForm.PointerBill]][(int) GameForm.BillPointY[GameForm.PointerBill]] / 20 * 15;
					GameForm.ModeForm = 0;
					GameForm.ModeMenu = 0;
					GameForm.PointerTime = 40;
					GameForm.KeyTime = -999;
				}
			}
			return true;
		} else if (GameForm.ModeForm == 21) {
			// マップ変更
			if (canvas_.CheckKeyRepeat (KEY_UP)) {
				GameForm.StatusY--;
				if (GameForm.StatusY < 0) {
					GameForm.StatusY = 0;
					GameForm.FormY--;
					if (GameForm.FormY < 0) {
						GameForm.StatusY = 4;
						GameForm.FormY = GameForm.MapListMax - 4 - 1;
						if (GameForm.FormY < 0) GameForm.FormY = 0;
					}
				}
			}
			if (canvas_.CheckKeyRepeat (KEY_DOWN)) {
				GameForm.StatusY++;
				if (GameForm.StatusY > 4) {
					GameForm.StatusY = 4;
					GameForm.FormY++;
					if (GameForm.FormY > GameForm.MapListMax - 4 - 1) {
						GameForm.StatusY = 0;
						GameForm.FormY = 0;
					}
				}
			}
			// C resets the row and closes to mode 0.
			if (canvas_.CheckKeyPulse (KEY_C)) {
				GameForm.StatusY = 0;
				GameForm.ModeForm = 0;
			}
			if (canvas_.CheckKeyPulse (KEY_A)) {
				if (GameForm.FormY + GameForm.StatusY < GameForm.MapListMax) {
					GameForm.TownIndex = GameForm.FormY + GameForm.StatusY;
					// In the trial build only map 0 can be chosen. Any other map shows a message
					// and stays on this screen.
					if (bririlin.common.cfg.Config.TRIAL_VERSION && GameForm.TownIndex != 0) {
						GameForm.AddKaiwa (LT ("このLite版では最初のマップ|｢<0>｣をお楽しみ頂けます。", LT (GameForm.MapName[0])), GameForm.ModeForm);
					} else {
						// The appearance list starts with entry 0, then adds each index whose
						// ZyuminGraphList is 1 and ZyuminRank is 5 or less. Resident setup pages
						// through it with StatusX.
						GameForm.ListMax = 0;
						GameForm.List[GameForm.ListMax++] = 0;
						for (int i = 0; i < GameForm.ZyuminGraphList.Length; i++) {
							if (GameForm.ZyuminGraphList[i] == 1 && GameForm.ZyuminRank[i] <= 5) {
								GameForm.List[GameForm.ListMax++] = i;
							}
						}
						GameForm.StatusX = 0;
						GameForm.StatusY = 0;
						GameForm.ModeForm = 23;
					}
				}
			}
			return true;
		} else if (GameForm.ModeForm == 22) {
			// ニュース速報
			if (canvas_.CheckKeyRepeat (KEY_UP)) {
				GameForm.StatusY--;
				if (GameForm.StatusY < 0) {
					GameForm.StatusY = 0;
					GameForm.FormY--;
					if (GameForm.FormY < 0) {
						GameForm.StatusY = 5;
						GameForm.FormY = GameForm.NewsMax - 5 - 1;
						if (GameForm.FormY < 0) GameForm.FormY = 0;
					}
				}
			}
			if (canvas_.CheckKeyRepeat (KEY_DOWN)) {
				GameForm.StatusY++;
				if (GameForm.StatusY > 5) {
					GameForm.StatusY = 5;
					GameForm.FormY++;
					if (GameForm.FormY > GameForm.NewsMax - 5 - 1) {
						GameForm.StatusY = 0;
						GameForm.FormY = 0;
					}
				}
			}
			if (canvas_.CheckKeyPulse (KEY_A)) {
				// The chosen article opens as a conversation in mode 13, and KaiwaNextNews keeps
				// its index.
				if (GameForm.FormY + GameForm.StatusY < GameForm.NewsMax) {
					GameForm.AddKaiwa (GameForm.NewsHonbun[GameForm.FormY + GameForm.StatusY], 0, 0, 13, 6);
					GameForm.KaiwaNextNews = GameForm.FormY + GameForm.StatusY;
					GameForm.ModeForm = 13;		// ▼会話
				}
			}
			return true;
		} else if (GameForm.ModeForm == 23) {
			// タイトル
			if (GameForm.FormX == 0) {
				// A third option, StatusY 2, appears only when SysZyuminName is non-empty, so the
				// cursor wraps at 1 + i.
				int i = 0;
				if (StringEx.Length (GameForm.SysZyuminName) > 0) i = 1;
				if (canvas_.CheckKeyRepeat (KEY_UP)) {
					GameForm.StatusY--;
					if (GameForm.StatusY < 0) {
						GameForm.StatusY = 1 + i;
					}
				}
				if (canvas_.CheckKeyRepeat (KEY_DOWN)) {
					GameForm.StatusY++;
					if (GameForm.StatusY > 1 + i) {
						GameForm.StatusY = 0;
					}
				}
				// C goes back to the map list with StatusY = TownIndex - FormY, which puts the
				// cursor back on the chosen map relative to the unchanged FormY.
				if (canvas_.CheckKeyPulse (KEY_C)) {
					GameForm.StatusY = GameForm.TownIndex - GameForm.FormY;
					GameForm.ModeForm = 21;	// マップ変更
				}
				if (canvas_.CheckKeyPulse (KEY_A)) {
					if (GameForm.StatusY == 0) {
						// Option 0 opens the company-name panel. Its callback applies the same
						// cancel and banned-word rules as the resident rename.
						GameForm.PanelMode = 1;

						MainPanel panel = new MainPanel ("財閥の名前", GameForm.ZaibatuName, TYPE_SAVE_MENU);
						panel.Show (canvas_, (string name) => {
							GameForm.ModeFormZenkai = -1;
							formMan_.DrawAllForms ();
							GameForm.PanelMode = 0;
							// キャンセル時
							if (name == null) return;

							data.StreamingData file = data.StreamingData.GetInstance ();
							if (file.CheckIfHaveBanWord (name)) {
								this.Push ("不可使用禁用词，请重试");
								return;
							}
							GameForm.ZaibatuName = name;
						});
						return true;
					}
					// Option 1 with no stored resident, and option 2 with one, both set up a new
					// resident with an 80-point pool and four stats at 30. Option 1 with a stored
					// resident goes to FormX 2 instead. Option 2 also warns that saving replaces
					// the previous resident's parameters.
					if (StringEx.Length (GameForm.SysZyuminName) == 0 && GameForm.StatusY == 1) {
						// 住民を作る(前回は作ってない場合)
						GameForm.ZyuminNewPara = 80;
						GameForm.ZyuminParaNow_[0][0] = 30;
						GameForm.ZyuminParaNow_[0][1] = 30;
						GameForm.ZyuminParaNow_[0][2] = 30;
						GameForm.ZyuminParaNow_[0][3] = 30;
						GameForm.StatusX = 0;
						GameForm.StatusY = 0;
						GameForm.FormX = 1;
						GameForm.KeyNext107 = 1;	// 107を送らない
					} else if (StringEx.Length (GameForm.SysZyuminName) > 0 && GameForm.StatusY == 1) {
						// 前回の住民を使う
						GameForm.StatusX = 0;
						GameForm.StatusY = 0;
						GameForm.FormX = 2;
						GameForm.KeyNext107 = 1;	// 107を送らない
					} else if (StringEx.Length (GameForm.SysZyuminName) > 0 && GameForm.StatusY == 2) {
						// 番外　新規
						GameForm.ZyuminNewPara = 80;
						GameForm.ZyuminParaNow_[0][0] = 30;
						GameForm.ZyuminParaNow_[0][1] = 30;
						GameForm.ZyuminParaNow_[0][2] = 30;
						GameForm.ZyuminParaNow_[0][3] = 30;
						GameForm.StatusX = 0;
						GameForm.StatusY = 0;
						GameForm.FormX = 1;
						GameForm.KeyNext107 = 1;	// 107を送らない
						GameForm.AddKaiwa ("この後、新規の住民データを作成した後にセーブすると、前回までに育てた第一転入者のパラメータは消えてしまいます。", GameForm.ModeForm);
					}
				}
			} else if (GameForm.FormX == 1) {
				// 住民の能力を変更
				if (canvas_.CheckKeyRepeat (KEY_UP)) {
					// Resident setup has seven rows: 0 name, 1 appearance, 2 to 5 the four stats,
					// and 6 start. The cursor wraps.
					GameForm.StatusY--;
					if (GameForm.StatusY < 0) {
						GameForm.StatusY = 6;
					}
				}
				if (canvas_.CheckKeyRepeat (KEY_DOWN)) {
					GameForm.StatusY++;
					if (GameForm.StatusY > 6) {
						GameForm.StatusY = 0;
					}
				}
				// On row 1, Left and Right page through List with StatusX, wrapping inside
				// ListMax.
				if (GameForm.StatusY == 1) {
					if (canvas_.CheckKeyRepeat (KEY_RIGHT)) {
						GameForm.StatusX++;
						if (GameForm.StatusX > GameForm.ListMax - 1) {
							GameForm.StatusX = 0;
						}
					}
					if (canvas_.CheckKeyRepeat (KEY_LEFT)) {
						GameForm.StatusX--;
						if (GameForm.StatusX < 0) {
							GameForm.StatusX = (sbyte)(GameForm.ListMax - 1);
						}
					}
				}
				// Rows 2 to 5 edit stat StatusY - 2. Right moves TYPE_TEST points from the pool
				// while the pool holds that much and the stat is below 90. Left moves them back
				// while the stat is above TYPE_TEST. The pool plus the four stats stays at the
				// starting 80 + 4 * 30 = 200.
				if (GameForm.StatusY >= 2 && GameForm.StatusY <= 5) {
					if (canvas_.CheckKeyRepeat (KEY_RIGHT) && GameForm.ZyuminNewPara >= TYPE_TEST && GameForm.ZyuminParaNow_[0][GameForm.StatusY - 2] < 90) {
						GameForm.ZyuminParaNow_[0][GameForm.StatusY - 2] += TYPE_TEST;
						GameForm.ZyuminNewPara -= TYPE_TEST;
					}
					if (canvas_.CheckKeyRepeat (KEY_LEFT) && GameForm.ZyuminParaNow_[0][GameForm.StatusY - 2] > TYPE_TEST) {
						GameForm.ZyuminParaNow_[0][GameForm.StatusY - 2] -= TYPE_TEST;
						GameForm.ZyuminNewPara += TYPE_TEST;
					}
				}
				// C returns to the title choices with the cursor on option 1.
				if (canvas_.CheckKeyPulse (KEY_C)) {
					GameForm.FormX = 0;
					GameForm.StatusY = 1;
				}
				if (canvas_.CheckKeyPulse (KEY_A)) {
					if (GameForm.StatusY == 0) {
						// 名前変更
						GameForm.ZyuminIndex = 0;
						GameForm.PanelMode = 2;

						MainPanel panel = new MainPanel ("住民の名前", GameForm.ZyuminName[GameForm.ZyuminIndex], TYPE_SAVE_MENU);
						panel.Show (canvas_, (string name) => {
							GameForm.ModeFormZenkai = -1;
							formMan_.DrawAllForms ();
							GameForm.PanelMode = 0;
							// キャンセル時
							if (name == null) return;

							data.StreamingData file = data.StreamingData.GetInstance ();
							if (file.CheckIfHaveBanWord (name)) {
								this.Push ("不可使用禁用词，请重试");
								return;
							}
							GameForm.ZyuminName[GameForm.ZyuminIndex] = name;

						});
						return true;
					} else if (GameForm.StatusY == 6) {
						// ゲーム開始
						main.AppData.currentSaveSlot_ = TitleForm.selectSave_;
						GameForm.SysZyuminOn = 0;
						GameForm.SysZyuminFace = GameForm.ZyuminFace[GameForm.List[GameForm.StatusX]];
						GameForm.SysZyuminBody = GameForm.ZyuminBody[GameForm.List[GameForm.StatusX]];
						GameForm.ZyuminFace[0] = (short) GameForm.SysZyuminFace;
						GameForm.ZyuminBody[0] = (short) GameForm.SysZyuminBody;
						// Sound 4 is stopped only when its state is 2, before BGM 0 starts.
						if (apdat_.resSound_.sound[4].GetState () == 2) {
							apdat_.resSound_.sound[4].Stop ();
						}
						GameForm.SoundBGM = 0;
						GameForm.SoundPlay (0, GameForm.SoundBGM);
						// NewGameStart runs for the chosen town before event graphics 0 to 2 and
						// SeadonChange are applied. MainMode 1 and the switch to frmGame_ at the
						// end leave the sub-form.
						GameForm.NewGameStart (GameForm.TownIndex);
						GameForm.EventGChange (0, 0);
						GameForm.EventGChange (1, 1);
						GameForm.EventGChange (2, 2);
						GameForm.SeadonChange ();
						GameForm.KeyPress = 0;
						GameForm.ModeForm = 0;
						GameForm.MainMode = 1;
						apdat_.NewGame ("");
						// sysSave_.ints[13] is set from Jp(). On screens larger than 854 x 480
						// (409,920 pixels), save_.ints[3] is forced to 0, and linear filtering is
						// enabled only when it is 1.
						apdat_.sysSave_.ints[13] = Jp () ? 0 : 1;
						if (app_.GetWidth () * app_.GetHeight () > 854 * 480) {
							apdat_.save_.ints[3] = 0;
						}
						canvas_.SetLinearFilterEnable (apdat_.save_.ints[3] == 1);
						formMan_.ChangeCurrentForm (apdat_.frmGame_, false);
					}
				}
			} else if (GameForm.FormX == 2) {
				// 前回の住民を与える
				if (canvas_.CheckKeyRepeat (KEY_UP)) {
					// Reusing the previous resident offers two rows: 0 rename and 1 start.
					GameForm.StatusY--;
					if (GameForm.StatusY < 0) {
						GameForm.StatusY = 1;
					}
				}
				if (canvas_.CheckKeyRepeat (KEY_DOWN)) {
					GameForm.StatusY++;
					if (GameForm.StatusY > 1) {
						GameForm.StatusY = 0;
					}
				}
				if (canvas_.CheckKeyPulse (KEY_C)) {
					GameForm.FormX = 0;
					GameForm.StatusY = 1;
				}
				if (canvas_.CheckKeyPulse (KEY_A)) {
					if (GameForm.StatusY == 0) {
						// 名前変更
						GameForm.PanelMode = 4;

						// Renaming here edits SysZyuminName rather than ZyuminName.
						MainPanel panel = new MainPanel ("住民の名前", GameForm.SysZyuminName, TYPE_SAVE_MENU);
						panel.Show (canvas_, (string name) => {
							GameForm.ModeFormZenkai = -1;
							formMan_.DrawAllForms ();
							GameForm.PanelMode = 0;
							// キャンセル時
							if (name == null) return;

							data.StreamingData file = data.StreamingData.GetInstance ();
							if (file.CheckIfHaveBanWord (name)) {
								this.Push ("不可使用禁用词，请重试");
								return;
							}
							GameForm.SysZyuminName = name;
						});
						return true;
					} else if (GameForm.StatusY == 1) {
						// This start sequence matches the new-resident one, with SysZyuminOn 1 and
						// the stored face and body copied into slot 0. It does not stop sound 4 or
						// set sysSave_.ints[13] and the filter.
						main.AppData.currentSaveSlot_ = TitleForm.selectSave_;
						GameForm.SysZyuminOn = 1;
						GameForm.ZyuminFace[0] = (short) GameForm.SysZyuminFace;
						GameForm.ZyuminBody[0] = (short) GameForm.SysZyuminBody;
						GameForm.SoundBGM = 0;
						GameForm.SoundPlay (0, GameForm.SoundBGM);
						GameForm.NewGameStart (GameForm.TownIndex);
						GameForm.EventGChange (0, 0);
						GameForm.EventGChange (1, 1);
						GameForm.EventGChange (2, 2);
						GameForm.SeadonChange ();
						GameForm.KeyPress = 0;
						GameForm.ModeForm = 0;
						GameForm.MainMode = 1;
						apdat_.NewGame ("");
						formMan_.ChangeCurrentForm (apdat_.frmGame_, false);
					}
				}
			}
			return true;
		} else if (GameForm.ModeForm == 24) {
			// Only FormY scrolls here, from 0 to ListMax - 3. It wraps at both ends and is clamped
			// to 0 for short lists.
			if (canvas_.CheckKeyRepeat (KEY_UP)) {
				GameForm.FormY--;
				if (GameForm.FormY < 0) {
					GameForm.FormY = GameForm.ListMax - 2 - 1;
					if (GameForm.FormY < 0) GameForm.FormY = 0;
				}
			}
			if (canvas_.CheckKeyRepeat (KEY_DOWN)) {
				GameForm.FormY++;
				if (GameForm.FormY > GameForm.ListMax - 2 - 1) {
					GameForm.FormY = 0;
				}
			}
			// Confirming shifts the BalanceKenkyuPlus history back one step, copying from the last
			// index down to 1 so each slot is read before it is overwritten. Slot 0 is then
			// cleared. Inner bounds come from element [0] and [0][0].
			if (canvas_.CheckKeyPulse (KEY_C)
					|| canvas_.CheckKeyPulse (KEY_A)
					|| bririlin.common.cfg.Config.DEBUG_CMD && canvas_.CheckKeyState (64)) {
				// 予算決定
				for (int i = GameForm.BalanceKenkyuPlus.Length - 1; i > 0; i--) {
					for (int j = 0; j < GameForm.BalanceKenkyuPlus[0].Length; j++) {
						for (int k = 0; k < GameForm.BalanceKenkyuPlus[0][0].Length; k++) {
							// 1個前よりレベル上げる
							GameForm.BalanceKenkyuPlus[i][j][k] = GameForm.BalanceKenkyuPlus[i - 1][j][k];
						}
					}
				}
				for (int j = 0; j < GameForm.BalanceKenkyuPlus[0].Length; j++) {
					for (int k = 0; k < GameForm.BalanceKenkyuPlus[0][0].Length; k++) {
						// 予算消す
						GameForm.BalanceKenkyuPlus[0][j][k] = 0;
					}
				}
				// YatinMax goes to Calcu with mode 4, and the resulting Shikin is stored in
				// TownKakoKokudaka[0]. The form then returns to mode 27 with a message showing the
				// total.
				GameForm.Calcu (GameForm.YatinMax, 4);
				GameForm.TownKakoKokudaka[0] = GameForm.Shikin;

				GameForm.StatusX = 0;
				GameForm.StatusY = 0;
				GameForm.FormX = 0;
				GameForm.FormY = 0;
				GameForm.FormPageNow = 0;
				GameForm.ModeForm = 27;	// 予算に戻る
				GameForm.AddKaiwa (LT ("今年度は合計 <0>の家賃収入になりました。|来年度も増収できるように、一年間頑張りましょう。", YEN ("万円", GameForm.YatinMax)), GameForm.ModeForm);
			}
			return true;
		} else if (GameForm.ModeForm == 25) {
			// エンディング
			if (GameForm.TitleMode == 0) {
				// The ending waits for A on FormX 0, then scores the run on FormX 1. The
				// FormUnload latch limits each step to one press.
				if (canvas_.CheckKeyPulse (KEY_A)) {
					if (GameForm.FormX == 0) {
						if (GameForm.FormUnload == 1) {
							GameForm.FormUnload = 0;
							GameForm.TitleTime = 0;
							GameForm.FormX = 1;
						}
					} else if (GameForm.FormX == 1) {
						if (GameForm.FormUnload == 1) {
							GameForm.FormUnload = 0;
							string buf = LT ("合計ｸﾘｱﾎﾟｲﾝﾄは |<0>Pでした。/", GameForm.JG (GameForm.ZaibatuClear));
							// A record of 0 counts as no record, so the first clear is stored
							// without comparing. Later clears replace it only when strictly
							// higher. Each stored record resets KirokuTouroku to 0.
							if (GameForm.KirokuSuzi[GameForm.TownIndex] == 0) {
								GameForm.KirokuName[GameForm.TownIndex] = GameForm.ZaibatuName;
								GameForm.KirokuSuzi[GameForm.TownIndex] = GameForm.ZaibatuClear;
								GameForm.KirokuTouroku[GameForm.TownIndex] = 0;
								buf += LT ("このｸﾘｱﾎﾟｲﾝﾄは端末に自動的に保存されます。/");
							} else if (GameForm.ZaibatuClear > GameForm.KirokuSuzi[GameForm.TownIndex]) {
								GameForm.KirokuName[GameForm.TownIndex] = GameForm.ZaibatuName;
								GameForm.KirokuSuzi[GameForm.TownIndex] = GameForm.ZaibatuClear;
								GameForm.KirokuTouroku[GameForm.TownIndex] = 0;
								buf += LT ("おめでとうございます。このﾏｯﾌﾟでのﾊｲｽｺｱを更新しました。/");
							} else {
								buf += LT ("残念ながらこのﾏｯﾌﾟのﾊｲｽｺｱの更新は出来ませんでしたが、");
							}
							buf += LT ("次のﾌﾟﾚｲ時には更なる高得点になるといいですね!!");
							// TitleMode 1 and the cleared timers start the second stage. The score
							// message is queued against mode 25.
							GameForm.TitleBakuhaTime[0] = 0;
							GameForm.TitleMode = 1;
							GameForm.TitleTime = 0;
							GameForm.FormX = 0;
							GameForm.StatusX = 0;
							GameForm.AddKaiwa (buf, 25);
						}
					}
				}
			} else if (GameForm.TitleMode == 1) {
				{
					// Enabled humans are counted into j, and hit holds their indexes, up to 256 of
					// them.
					int j = 0;
					int[] hit = new int[256];
					for (int i = 0; i < GameForm.HumanMax; ++i) {
						if (GameForm.HumanEnabled[i] == 1) {
							hit[j++] = i;
						}
					}
					// Input waits until TitleTime reaches 56 + 2 * j. With 10 enabled humans,
					// TitleTime must be at least 76.
					int time = GameForm.TitleTime - (24 + j * 2);
					if (time >= 32) {
						if (canvas_.CheckKeyRepeat (KEY_RIGHT) || canvas_.CheckKeyRepeat (KEY_LEFT)) {
							GameForm.StatusX++;
							if (GameForm.StatusX > 1) {
								GameForm.StatusX = 0;
							}
						}
						// A calls SoundPlay(0, -1) and queues the closing message against mode 0.
						if (canvas_.CheckKeyPulse (KEY_A)) {
							GameForm.SoundPlay (0, -1);
							GameForm.AddKaiwa ("このあとも、まだまだゲームは続きます。更なる街の発展のために頑張りましょう。/この後セーブを行えば建物の能力や第一転入者の能力は他のマップにも引き継がれていますので、/他のマップに挑戦するのもいいかもしれません。", 0);
						}
					}
				}
			}
			return true;
		}
		// Modes with no branch above, and mode 15 with no confirm key, end here with true.
		return true;
	}
}

}
