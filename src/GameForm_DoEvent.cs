/*
 * Runs at most one queued game event per call. DoEvent scans the EventMode slots in index order
 * and does nothing while ModeForm is nonzero; otherwise it takes the first slot with a positive
 * mode and handles it using the two values stored beside it in EventTemp and EventTemp2. Each mode
 * branch reads and writes the form's shared game state (building types, bills, residents, research
 * points, items, money fields) and queues output through AddKaiwa, AddNews and AddMessage. Many
 * branches also switch ModeForm to the screen that shows the result. After a branch runs, the slot
 * is zeroed, EventMax is recounted and SoftKeyChange is called; an exception is reported instead
 * and leaves the slot queued.
 */
using System;
using UnityEngine;
using bririlin;
using bririlin.common;
using bririlin.common.cfg;
using bririlin.unity;
using bririlin.unity.ui;

namespace form
{

	public partial class GameForm:MyFormBase
	{

		/// <summary>
		/// Handles one pending event per call and returns. Several branches set later follow-up
		/// state (EventNextShikin, EventTownsNextKaiwa, KaiwaNextEvent, AddEvent) rather than
		/// acting at once, so their effect appears only when the screen or event that reads that
		/// state runs.
		/// </summary>
		public void DoEvent()
		{
			try
			{
				// value, amount, pick and text are scratch variables shared by all branches, each
				// with its own meaning. For example, amount is a research bonus in mode 8, a found
				// flag in mode 14 and a random roll or resident index in mode 21. No branch may
				// rely on what another branch left in them.
				int value;
				int amount;
				int pick;
				string text;
				for (int i = 0; i < EventMode.Length; i++)
				{
					// The ModeForm test sits inside the loop, so while any screen mode is active
					// every slot is skipped and nothing is consumed. Queued events wait until
					// ModeForm returns to 0. A slot holding 0 or a negative mode is treated as
					// empty.
					if (EventMode[i] <= 0 || ModeForm != 0)
					{
						continue;
					}
					// The two stored values are copied into the EventSuzi fields so that the
					// branches and the methods they call can read them as form state. Their
					// meaning depends on the mode: usually a sub-kind selector plus a building
					// type, bill or resident index.
					EventSuzi = EventTemp[i];
					EventSuzi2 = EventTemp2[i];
					// Mode 1: a building type is unlocked. EventSuzi2 is the type index and
					// EventSuzi picks the caption; a value other than 0 or 1 leaves EventCaption
					// as it was. KentikuEnabled becomes 3, which is the value mode 5 later tests
					// with >= 3 when it totals levels.
					if (EventMode[i] == 1)
					{
						SoundPlay(1, 3);
						KentikuIndex = EventSuzi2;
						KentikuEnabled[KentikuIndex] = 3;
						// KentikuBillMax of a newly unlocked type is raised from 0 to 1. A nonzero
						// value already set is kept as it is.
						if (KentikuBillMax[KentikuIndex] == 0)
						{
							KentikuBillMax[KentikuIndex] = 1;
						}
						EventGraphic = 0;
						EventGChange(4, EventGraphic);
						EventStringCenter = -1;
						text = string.Empty;
						if (EventSuzi == 0)
						{
							EventCaption = LT("産業発掘");
						}
						else if (EventSuzi == 1)
						{
							EventCaption = LT(KentikuName[KentikuIndex]);
						}
						// Types with KentikuMode 1 get a single short line. Any other mode gets
						// the completion line for the type name followed by a second line.
						if (KentikuMode[KentikuIndex] == 1)
						{
							text = LT("新しい道が増えました!!");
						}
						else
						{
							text += LT("<0>の研究が完了!!|", LT(KentikuName[KentikuIndex]));
							text += LT("新しい産業が増えました");
						}
						// ZaibatuKenMax is increased once for each completion event handled here.
						ZaibatuKenMax++;
						AddKaiwa(text, 0, 0, 14, 3);
						// The flags for the celebration screen are set after the dialogue is
						// queued. ModeForm 29 then blocks further events until that screen hands
						// control back and ModeForm is 0 again. KeyAnimeT is zeroed here and again
						// in mode 12 after the same switch to ModeForm 29.
						EventKentiku = KentikuIndex;
						EventDrawBanzai = 1;
						EventDrawHanabi = 1;
						ModeForm = 29;
						KeyAnimeT = 0;
					}
					// Mode 2: EventSuzi is taken as the resident index. The branch selects graphic
					// 2, resets FormX to 2 and FormTime to 0, and switches to ModeForm 14.
					if (EventMode[i] == 2)
					{
						SoundPlay(1, 3);
						HumanIndex = EventSuzi;
						EventGraphic = 2;
						EventGChange(4, EventGraphic);
						KeyAnimeT = 0;
						FormX = 2;
						FormTime = 0;
						ModeForm = 14;
					}
					// Mode 3: the opening tutorial dialogue, with no follow-up mode (second
					// argument 0).
					if (EventMode[i] == 3)
					{
						text = "こんにちわ!!/私がガイド役を務める秘書の秘山ひしょ子です。これからよろしくお願いします。/この街の住民達はｵﾌｨｽで給料を稼いでお店で使います。|お店の売上は、私達財閥の手元に入ってきます。/新しい会社を建てたり、産業を研究して財閥を発展させましょう!!/住民達は会社に行ったり公園でふれあいながら成長して、乗り物にのるようにもなるそうです。/詳しい遊び方はメニューの中からいつでも調べることができますよ。/まずは住民を増やすために住宅を誘致しましょう。ﾒﾆｭｰ画面の建築から環境を選び、住宅誘致を選択して下さい。";
						// Only trial builds append the play limit. TaikenEnd is converted at 48
						// per year and 4 per month: year = TaikenEnd / 48 + 1 and month =
						// (TaikenEnd - 1) / 4 % 12 + 1. Example: TaikenEnd 96 gives year 3; (95 /
						// 4) = 23, 23 % 12 = 11, so month 12. The two numbers are joined with a
						// tab, the separator every multi-value LT call in this method uses.
						if (Config.TRIAL_VERSION)
						{
							text += LT("/なお、このLite版では<0>年の<1>月まで遊べます。どうぞお楽しみください。", string.Concat(TaikenEnd / 48 + 1, "\t", (TaikenEnd - 1) / 4 % 12 + 1));
						}
						AddKaiwa(text, 0);
					}
					// Mode 4: yearly rent. CheckTown runs first. Then, for each enabled bill, the
					// branch zeroes that bill's visitor, bonus, profit and sales figures and the
					// KentikuRieki of the bill's type. A type shared by several bills is simply
					// zeroed again for each one.
					if (EventMode[i] == 4)
					{
						CheckTown();
						for (int l = 0; l < BillMax; l++)
						{
							if (BillEnabled[l] == 1)
							{
								KentikuRieki[BillKentiku[l]] = 0;
								BillRaikyaku[l] = 0;
								BillBonus[l] = 0;
								BillRieki[l] = 0;
								BillUriage[l] = 0;
							}
						}
						// List is a shared form array and is overwritten here. It collects each
						// type index whose KentikuMode is 1 and that has at least one placed
						// instance, counted through KaishaPListMax at its KentikuPoint. ListMax
						// ends as the count. Types with no placed instance contribute no rent.
						ListMax = 0;
						for (int l = 0; l < KentikuMax; l++)
						{
							if (KentikuMode[l] == 1 && KaishaPListMax[KentikuPoint[l]] > 0)
							{
								List[ListMax++] = l;
							}
						}
						// Last year's total is saved before YatinMax is rebuilt from 0. For each
						// listed type and each enabled resident with a home (HumanHome >= 0) whose
						// home bill is of that type, the branch adds MapNedan at the home's map
						// position times KentikuShort[type][0] / 100. Example: land price 300 and
						// factor 40 add 12000 / 100 = 120. Because List holds distinct indices,
						// each resident matches at most one entry and is counted once. Integer
						// division truncates each resident's share separately.
						YatinKyonenMax = YatinMax;
						YatinMax = 0;
						for (int l = 0; l < ListMax; l++)
						{
							for (int j = 0; j < HumanMax; j++)
							{
								if (HumanEnabled[j] > 0 && HumanHome[j] >= 0 && KentikuMode[BillKentiku[HumanHome[j]]] == 1 && BillKentiku[HumanHome[j]] == List[l])
								{
									YatinMax += MapNedan(BillPointX[HumanHome[j]], BillPointY[HumanHome[j]]) * KentikuShort[List[l]][0] / 100;
								}
							}
						}
						// The cursor and page fields are reset before ModeForm is set to 24.
						// AddKaiwa receives ModeForm as its next-mode argument, so the assignment
						// has to come first.
						StatusX = 0;
						StatusY = 0;
						FormX = 0;
						FormY = 0;
						FormPageNow = 0;
						ModeForm = 24;
						AddKaiwa("今年度の家賃収入がありました。/家賃収入は住宅の種類と地価によって計算されて財閥に入ります。", ModeForm);
					}
					// Mode 5: end-of-term scoring. KeyDown[5] is cleared, save flag ints[11] is
					// set to 1, and the current BGM is kept in GameBGM before track 5 starts, so
					// it can be restored later.
					if (EventMode[i] == 5)
					{
						KeyDown[5] = 0;
						apdat_.sysSave_.ints[11] = 1;
						GameBGM = SoundBGM;
						SoundBGM = 5;
						SoundPlay(0, SoundBGM);
						SysSpeedLockOff = 1;
						TitleBakuhaTime[0] = 0;
						// The resident tally counts only slots with HumanEnabled exactly 1. For
						// each one it adds savings, adds the four ZyuminParaNow_ values of its
						// resident record, counts it in jobCount when the job index is 5 or
						// higher, and increases the headcount.
						int humanCount = 0;
						int chokinTotal = 0;
						int paraTotal = 0;
						int jobCount = 0;
						for (int j = 0; j < HumanMax; j++)
						{
							if (HumanEnabled[j] == 1)
							{
								chokinTotal += HumanChokin[j];
								paraTotal += ZyuminParaNow_[HumanZyumin[j]][0];
								paraTotal += ZyuminParaNow_[HumanZyumin[j]][1];
								paraTotal += ZyuminParaNow_[HumanZyumin[j]][2];
								paraTotal += ZyuminParaNow_[HumanZyumin[j]][3];
								if (ZyuminJobIndex[HumanZyumin[j]] >= 5)
								{
									jobCount++;
								}
								humanCount++;
							}
						}
						// senmonCount is sized SenmonMem, but only the first SenmonMax entries are
						// used. For every enabled bill, each specialty m with BillSenmon[l][m] > 0
						// is counted, and senmonKinds then counts the specialties with at least
						// one bill. Example: two bills in specialty 3 and one in specialty 5 give
						// senmonKinds 2. shopCount counts enabled bills whose type has KentikuMode
						// 2.
						int senmonKinds = 0;
						int[] senmonCount = new int[SenmonMem];
						int shopCount = 0;
						for (int l = 0; l < BillMax; l++)
						{
							if (BillEnabled[l] == 1 && KentikuMode[BillKentiku[l]] == 2)
							{
								shopCount++;
							}
							for (int m = 0; m < SenmonMax; m++)
							{
								if (BillEnabled[l] == 1 && BillSenmon[l][m] > 0)
								{
									senmonCount[m]++;
								}
							}
						}
						for (int l = 0; l < SenmonMax; l++)
						{
							if (senmonCount[l] > 0)
							{
								senmonKinds++;
							}
						}
						// Each type that is unlocked (KentikuEnabled >= 3) or placed adds its
						// level + 1, so an unlocked level-0 type still adds 1.
						int levelTotal = 0;
						for (int l = 0; l < KentikuMax; l++)
						{
							if (KentikuEnabled[l] >= 3 || KaishaPListMax[KentikuPoint[l]] > 0)
							{
								levelTotal += KentikuLevel[l] + 1;
							}
						}
						// Money is scored piecewise. Shikin 800 gives 400; 1500 gives 500 + 500 ×
						// 7 = 4000; 2500 gives 7500 + 500 × 7 = 11000; 4000 gives 15000 + 4000 =
						// 19000. A negative Shikin gives a negative score, because C# integer
						// division truncates toward zero.
						if (Shikin <= 1000)
						{
							ClearPoint[0] = Shikin / 2;
						}
						else if (Shikin <= 2000)
						{
							ClearPoint[0] = 500 + (Shikin - 1000) * 7;
						}
						else if (Shikin <= 3000)
						{
							ClearPoint[0] = 7500 + (Shikin - 2000) * 7;
						}
						else
						{
							ClearPoint[0] = 15000 + Shikin;
						}
						// Each category gets a fixed weight. Example: 40 residents give 40000 and
						// town scale 2 gives 3 × 7000 = 21000. Entries 7 and 8 are not added to
						// the base; they become percentage bonuses below.
						ClearPoint[1] = humanCount * 1000;
						ClearPoint[2] = shopCount * 500;
						ClearPoint[3] = levelTotal * 500;
						ClearPoint[4] = chokinTotal * 20;
						ClearPoint[5] = paraTotal * 8;
						ClearPoint[6] = (TownScale + 1) * 7000;
						ClearPoint[7] = jobCount * 2;
						ClearPoint[8] = senmonKinds * 6;
						// The nine scores are copied into longs so that the multiplication below
						// is done in 64-bit arithmetic. The total is the sum of categories 0 to 6
						// times (100 + jobs bonus + specialty bonus) / 100. Example: base 50000,
						// points[7] 20 and points[8] 18 give 50000 × 138 / 100 = 69000. The result
						// is cast back to int for ZaibatuClear.
						long[] points = new long[10];
						long total;
						for (int l = 0; l < 9; l++)
						{
							points[l] = ClearPoint[l];
						}
						total = (points[0] + points[1] + points[2] + points[3] + points[4] + points[5] + points[6]) * (100 + points[7] + points[8]) / 100;
						ZaibatuClear = (int)total;
						// The title and cursor fields are reset so that the scoring screen,
						// reached through the dialogue's next mode 25, starts from its first step.
						TitleMode = 0;
						TitleTime = 0;
						FormX = 0;
						StatusX = 0;
						// The elapsed years use the same 48-per-year scale as mode 3: TimeDay 480
						// gives 480 / 48 + 1 = 11.
						AddKaiwa(LT("おつかれさまでした。|<0>年が経過しました。/これから『<1>』のクリアポイントの計算が始まります。", string.Concat(TimeDay / 48 + 1, "\t", LT(MapName[TownIndex]))), 25);
					}
					// Mode 6: a plain reminder dialogue with no state change, returning to mode 0.
					if (EventMode[i] == 6)
					{
						AddKaiwa("このマップもクリアポイントの計算の時期が近づいてきました。/来年の集計後も継続してプレイできますがポイントが高くなるように、この 1年間を頑張りましょう!!", 0);
					}
					// Mode 7: a resident found a new job. EventSuzi is the resident slot and
					// EventSuzi2 is stored in JobNextIndex. The message names the resident through
					// HumanZyumin, which maps a resident slot to its record index as in every
					// other branch.
					if (EventMode[i] == 7)
					{
						HumanIndex = EventSuzi;
						JobNextIndex = EventSuzi2;
						text = LT("<0>さんが新しい職業を発見しました!!/オフィスのまわりにある建物によって住民が新しい職業を発見する場合があります。/新しく発見された職業は給料が高めで、ゲーム中に特別な効果がある場合もあります。/また専門的な職業が増えると新しい産業を建てられるようにもなりますよ。/住民をクリックしてプロフィール画面を開いて転職に挑戦させましょう!!", ZyuminName[HumanZyumin[HumanIndex]]);
						AddKaiwa(text, 0);
					}
					// Mode 8: news stories selected by EventSuzi. focusHuman stays -1 unless the
					// chosen branch names a resident. A sub-kind with no branch produces no news,
					// but CommonCode still runs and the slot is still cleared.
					if (EventMode[i] == 8)
					{
						int focusHuman = -1;
						HumanIndex = EventSuzi;
						// Several branches share this research bonus: amount points go to each of
						// the four research categories, 120 in total, each through
						// BalanceKenkyu(4, category, amount) plus a direct add to KenkyuPoint.
						// AddKenPower then applies nine values to the type of the bill held in
						// EventSuzi2.
						if (EventSuzi == 4)
						{
							BillIndex = EventSuzi2;
							amount = 30;
							for (int l = 0; l < 4; l++)
							{
								BalanceKenkyu(4, l, amount);
								KenkyuPoint[l] += amount;
							}
							AddNews(LT("美しき文化遺産"), LT("　<0>にある神社 <1>は美しい自然に囲まれた優美なたたずまいです。|　あまりの美しさに、この度政府から文化遺産の指定を受けました。|　これにより、神社ｸﾞﾙｰﾌﾟ全体に良い影響がありそうです。また、政府もｽﾍﾟｼｬﾙﾎﾞｰﾅｽを与えることを検討しているようです。", LT(MapName[TownIndex]) + "\t" + BillName[BillIndex]));
							AddKenPower(5, 5, 5, 5, 2, 1, 1, 0, 2, BillKentiku[BillIndex]);
							EventTownsNextGraph = 0;
							EventTownsNextKaiwa = LT("", amount);
							AddMessage(0, -1, LT("", amount));
						}
						else if (EventSuzi == 5)
						{
							// Money branches do not touch Shikin here. They set EventNextShikin
							// with EventNextShikinMode 6 and a follow-up line in
							// EventTownsNextKaiwa. EventTownsNextGraph is 0 in the favorable
							// branches and 1 only in branches 12 and 13, whose AddKenPower values
							// are negative.
							amount = 500;
							EventNextShikin = amount;
							EventNextShikinMode = 6;
							AddNews(LT("産業振興法案可決"), LT("　<0>は次々と新しい建物がたっているようですが、この度資金不足に陥っているようです。|  しかしちょうど先日成立した地域産業法案により、街開発に携わっている財閥には振興金として <1>が支給されるようです。おめでとうございます。", LT(MapName[TownIndex]) + "\t" + YEN("万円", amount)));
							EventTownsNextGraph = 0;
							EventTownsNextKaiwa = LT("政府から産業振興援助金が|<0>振り込まれました!!", YEN("万円", amount));
							AddMessage(0, -1, LT("<0>のﾎﾞｰﾅｽ獲得!!", YEN("万円", amount)));
						}
						else if (EventSuzi == 6)
						{
							BillIndex = EventSuzi2;
							// Branch 6 gives points only to research category 3. Here the
							// KenkyuPoint add comes before the BalanceKenkyu call, the reverse of
							// the four-category loops.
							text = LT("　<0>にある<1>の運営するﾌｧﾐﾚｽ <2>では飲み放題ﾄﾞﾘﾝｸｻｰﾋﾞｽを行っているようです。|  そのため深夜まで若者が入りびたり、熱いおしゃべりが交わされている模様です。|  単なるおしゃべりに終わらず、こういう中から新しい文化の流れが生まれるのかもしれませんね。", LT(MapName[TownIndex]) + "\t" + ZaibatuName + "\t" + BillName[BillIndex]);
							amount = 30;
							text += string.Empty;
							AddNews(LT("おしゃべりﾌﾞｰﾑ"), text);
							KenkyuPoint[3] += amount;
							BalanceKenkyu(4, 3, amount);
							AddMessage(0, -1, LT("『<0>』<1>ﾎﾟｲﾝﾄ獲得!!", LT(KenkyuName[3]) + "\t" + amount));
						}
						else if (EventSuzi == 7)
						{
							BillIndex = EventSuzi2;
							amount = 30;
							for (int l = 0; l < 4; l++)
							{
								BalanceKenkyu(4, l, amount);
								KenkyuPoint[l] += amount;
							}
							AddNews(LT("絶景ｵｰｼｬﾝﾋﾞｭｰ"), LT("　<0>にあるﾎﾃﾙ <1>は美しい水面に囲まれた人気ｽﾎﾟｯﾄです。|　あまりの美しさに、この度政府からｵｰｼｬﾝﾋﾞｭｰの指定を受けました。|　これにより、ﾎﾃﾙｸﾞﾙｰﾌﾟ全体に良い影響がありそうです。また、政府もｽﾍﾟｼｬﾙﾎﾞｰﾅｽを与えることを検討しているようです。", LT(MapName[TownIndex]) + "\t" + BillName[BillIndex]));
							AddKenPower(5, 5, 5, 5, 3, 1, 1, 1, 1, BillKentiku[BillIndex]);
							EventTownsNextGraph = 0;
							EventTownsNextKaiwa = LT("", amount);
							AddMessage(0, -1, LT("", amount));
						}
						else if (EventSuzi == 8)
						{
							BillIndex = EventSuzi2;
							amount = 30;
							for (int l = 0; l < 4; l++)
							{
								BalanceKenkyu(4, l, amount);
								KenkyuPoint[l] += amount;
							}
							AddNews(LT("学園ﾄﾞﾗﾏのﾋｯﾄ"), LT("　<0>にある大学校の周囲にテレビ局が出来ました。|　番組ﾌﾟﾛﾃﾞｭｰｻが学校でﾛｹを行なう学園ﾄﾞﾗﾏを製作したところ、これが視聴率20%を超えるﾋｯﾄ作になりました。|  これにより人々は勉強に目覚めて学力向上を目指しているようです。", LT(MapName[TownIndex])));
							// Branch 8 calls SubHumanPower for every resident slot from 0 to
							// HumanMax - 1 without checking HumanEnabled. Branch 9 does the same
							// with different values.
							for (int j = 0; j < HumanMax; j++)
							{
								SubHumanPower(5, 5, 0, 0, 5, 5, 0, 0, j);
							}
							EventTownsNextGraph = 0;
							EventTownsNextKaiwa = LT("住民のIQと勤勉がﾊﾟﾜｰｱｯﾌﾟ!!|おめでとうございます!!");
							AddMessage(0, -1, LT("住民のIQと勤勉がｱｯﾌﾟ!!"));
						}
						else if (EventSuzi == 9)
						{
							HumanIndex = EventSuzi2;
							amount = 30;
							for (int l = 0; l < 4; l++)
							{
								BalanceKenkyu(4, l, amount);
								KenkyuPoint[l] += amount;
							}
							// The news text reaches the venue's type through HumanBill and
							// BillKentiku, and the job through ZyuminJobIndex. The resident in
							// EventSuzi2 therefore needs valid bill and job indices.
							AddNews(LT("ﾐﾘｵﾝ鼻歌銭湯"), LT("　温かい湯につかると思わず鼻歌が出てしまう事があります。|　<0>にある<1>に行った<2>の<3>さんは思いついた鼻歌を発売したところなんとﾐﾘｵﾝﾋｯﾄしてしまいました。|  今では街中でお風呂に入るときはこの曲を歌うのがﾌﾞｰﾑになっています。", LT(MapName[TownIndex]) + "\t" + LT(KentikuName[BillKentiku[HumanBill[HumanIndex]]]) + "\t" + LT(JobName[ZyuminJobIndex[HumanZyumin[HumanIndex]]]) + "\t" + ZyuminName[HumanZyumin[HumanIndex]]));
							for (int j = 0; j < HumanMax; j++)
							{
								SubHumanPower(0, 0, 3, 2, 0, 0, 3, 2, j);
							}
							EventTownsNextGraph = 0;
							EventTownsNextKaiwa = LT("住民の魅力と才能がｱｯﾌﾟ!!|おめでとうございます!!");
							AddMessage(0, -1, LT("住民の魅力と才能がｱｯﾌﾟ!!"));
						}
						else if (EventSuzi == 10)
						{
							HumanIndex = EventSuzi2;
							amount = 30;
							for (int l = 0; l < 4; l++)
							{
								BalanceKenkyu(4, l, amount);
								KenkyuPoint[l] += amount;
							}
							AddNews(LT("ﾌﾞﾘﾘｱﾝﾄｸﾞﾘｰﾝの輝き"), LT("　<0>の<1>では<2>の<3>さんが持ってきたまばゆい光を放つ宝石を買い取り、とても充実した商品構成になっているようです。", LT(MapName[TownIndex]) + "\t" + LT(KentikuName[BillKentiku[HumanBill[HumanIndex]]]) + "\t" + LT(JobName[ZyuminJobIndex[HumanZyumin[HumanIndex]]]) + "\t" + ZyuminName[HumanZyumin[HumanIndex]]));
							// Branches from 10 onward mostly address building types through
							// KentikuPointIndex with fixed point numbers, not through the bill in
							// EventSuzi2. The same point can appear in several branches, for
							// example 36 in branches 10, 14, 15 and 53.
							AddKenPower(0, 0, 0, 0, 5, 0, 0, 0, 0, KentikuPointIndex[36]);
							EventTownsNextGraph = 0;
							EventTownsNextKaiwa = LT("宝石店の商品価格がｱｯﾌﾟ!!|おめでとうございます!!");
							AddMessage(0, -1, LT("宝石店の商品価格がｱｯﾌﾟ!!"));
						}
						else if (EventSuzi == 11)
						{
							BillIndex = EventSuzi2;
							// Branch 11 gives 10 points per category, 40 in total, and raises two
							// fixed types by 3 in the fifth AddKenPower value.
							amount = 10;
							for (int l = 0; l < 4; l++)
							{
								BalanceKenkyu(4, l, amount);
								KenkyuPoint[l] += amount;
							}
							AddNews(LT("ｹｰｷとﾌﾞｰｹのｺﾗﾎﾞ"), LT("　女の子のなりたい職業上位を競うｹｰｷ屋さんとお花屋さん。|  この両店舗がお花の形のｹｰｷ、ｹｰｷの形のﾌﾞｰｹをそれぞれ売り出し、大ﾋｯﾄになりました。お互い協力して商品開発を行った結果の成功といえます。"));
							AddKenPower(0, 0, 0, 0, 3, 0, 0, 0, 0, KentikuPointIndex[75]);
							AddKenPower(0, 0, 0, 0, 3, 0, 0, 0, 0, KentikuPointIndex[76]);
							EventTownsNextGraph = 0;
							EventTownsNextKaiwa = LT("ｹｰｷ屋とお花屋の|商品価格がｱｯﾌﾟしました!!|研究ﾎﾟｲﾝﾄも獲得しました!!");
							AddMessage(0, -1, LT("お店の商品価格がｱｯﾌﾟ!!"));
						}
						else if (EventSuzi == 12)
						{
							BillIndex = EventSuzi2;
							AddNews(LT("牛丼店へのｸﾚｰﾑ"), LT("　このほど<0>では牛丼店のまわりに牧場が建ちましたが、これがお客さんに不評のようです。|　来たお客さんは『あんな可愛い牛達が見えながら牛丼を食べるとは…』としょんぼりして帰っていきました。", LT(MapName[TownIndex])));
							// Branches 12 and 13 pass negative values to AddKenPower. They are the
							// only branches here that lower building stats and the only ones
							// setting EventTownsNextGraph to 1.
							AddKenPower(0, 0, 0, 0, -1, -1, 0, 0, 0, KentikuPointIndex[75]);
							AddKenPower(0, 0, 0, 0, -1, -1, 0, 0, 0, KentikuPointIndex[76]);
							EventTownsNextGraph = 1;
							EventTownsNextKaiwa = LT("牛丼店と牧場の能力が|悪化してしまいました…");
							AddMessage(0, -1, LT("お店の能力が悪化…"));
						}
						else if (EventSuzi == 13)
						{
							BillIndex = EventSuzi2;
							AddNews(LT("危険運転を助長？"), LT("　どうやら<0>では居酒屋のまわりにｶｰﾃﾞｨｰﾗｰができてしまったようです。|　これが危険運転を助長するのではないかと全国からﾊﾞｯｼﾝｸﾞが発生してます。|　住民達は皆いい人なのでそんなことはしませんが、お店のｲﾒｰｼﾞが悪化してしまったようです…", LT(MapName[TownIndex])));
							AddKenPower(-5, -5, 0, 0, -3, 0, -1, 0, -1, KentikuPointIndex[65]);
							AddKenPower(-5, -5, 0, 0, -1, 0, 0, -1, 0, KentikuPointIndex[21]);
							EventTownsNextGraph = 1;
							EventTownsNextKaiwa = LT("居酒屋とｶｰﾃﾞｨｰﾗｰの能力が|悪化してしまいました…");
							AddMessage(0, -1, LT("お店の能力が悪化…"));
						}
						else if (EventSuzi == 14)
						{
							BillIndex = EventSuzi2;
							AddNews(LT("宝石な恋愛映画"), LT("　米国で一大ｾﾝｾｰｼｮﾝをまきおこしたﾗﾌﾞｽﾄｰﾘｰが今週末に公開されました。|　この映画を見て恋人に告白することがﾌﾞｰﾑになっているようで、宝石店の人気も急上昇中です。"));
							AddKenPower(3, 3, 0, 0, 2, 0, 0, 1, 1, KentikuPointIndex[42]);
							AddKenPower(0, 0, 3, 3, 3, 0, 1, 1, 1, KentikuPointIndex[36]);
							EventTownsNextGraph = 0;
							EventTownsNextKaiwa = LT("映画館と宝石店の能力が|ﾊﾟﾜｰｱｯﾌﾟしました!!");
							AddMessage(0, -1, LT("お店がﾊﾟﾜｰｱｯﾌﾟ!!"));
						}
						else if (EventSuzi == 15)
						{
							AddNews(LT("宝石は渡さない!!"), LT("　近頃は宝石泥棒がはやっているようです。しかし私達の街では宝石店の近くに心強い警備会社が出来たことで心配ごむ用です。|  お客さんも安心してお買い物が出来ると好評のようです。"));
							AddKenPower(5, 5, 3, 0, 3, 0, 1, 0, 1, KentikuPointIndex[36]);
							AddKenPower(5, 5, 3, 0, 3, 0, 1, 0, 1, KentikuPointIndex[46]);
							EventTownsNextGraph = 0;
							EventTownsNextKaiwa = LT("宝石店と警備会社がﾊﾟﾜｰｱｯﾌﾟ|おめでとうございます!!");
							AddMessage(0, -1, LT("会社のﾊﾟﾗﾒｰﾀがｱｯﾌﾟしました"));
						}
						else if (EventSuzi == 16)
						{
							AddNews(LT("行列のできるｶｯﾌﾟﾗｰﾒﾝ"), LT("　ｺﾝﾋﾞﾆとﾗｰﾒﾝ店が協力した新商品が先週末から発売され人気となっているようです。|  ｶｯﾌﾟﾗｰﾒﾝで食べた人も本場の味を知りたくなり、双方のお店にとって実に良い効果がありそうです。"));
							AddKenPower(5, 5, 3, 0, 3, 2, 0, 0, 1, KentikuPointIndex[5]);
							AddKenPower(5, 5, 3, 0, 2, 2, 0, 0, 1, KentikuPointIndex[16]);
							// Branches 16 to 22 fix their payout in EventNextShikin and format the
							// follow-up text from that same field, so the shown amount always
							// matches the queued one.
							EventNextShikin = 500;
							EventNextShikinMode = 6;
							EventTownsNextGraph = 0;
							EventTownsNextKaiwa = LT("ｺﾝﾋﾞﾆとﾗｰﾒﾝ店がﾊﾟﾜｰｱｯﾌﾟ|また経済効果として <0>|の臨時売上がありました!!", YEN("万円", EventNextShikin));
							AddMessage(0, -1, LT("会社のﾊﾟﾗﾒｰﾀがｱｯﾌﾟしました"));
						}
						else if (EventSuzi == 17)
						{
							AddNews(LT("ｷﾘﾝの恋のお相手は？"), LT("　動物園で人気のｷﾘﾝさんに初ﾛﾏﾝｽが浮上。ところがなんとお相手は小さなﾍﾟﾝｷﾞﾝだというのです。|  街の動物園にはﾍﾟﾝｷﾞﾝはいないはず…なんとｷﾘﾝさんはｱﾆﾒｼｮｯﾌﾟの上にいるﾍﾟﾝｷﾞﾝ人形に恋をしてしまったようです。|  長い首を長くして今日もﾍﾟﾝｷﾞﾝを見つめるｷﾘﾝさんでした。"));
							EventNextShikin = 600;
							EventNextShikinMode = 6;
							EventTownsNextGraph = 0;
							EventTownsNextKaiwa = LT("多くのﾏｽｺﾐが押し寄せて|経済効果として <0>|の臨時売上がありました!!", YEN("万円", EventNextShikin));
							AddMessage(0, -1, LT("臨時売上が入りました"));
						}
						else if (EventSuzi == 18)
						{
							amount = 30;
							for (int l = 0; l < 4; l++)
							{
								BalanceKenkyu(4, l, amount);
								KenkyuPoint[l] += amount;
							}
							AddNews(LT("ｽﾏｰﾄﾌｫﾝの発売"), LT("　ｹｰﾀｲｼｮｯﾌﾟとﾊﾟｿｺﾝｼｮｯﾌﾟの協力により高機能電話であるｽﾏｰﾄﾌｫﾝが発売されました。|　ネットの接続に便利とのことで、さっそく人気を博しているようです。|　見本を手にとっていたお客さんは『あ、これがｽﾏｲﾙﾎﾝだっぺか。ネットの接続もできんだべ？でも、なんとかﾊﾟｰｸってｻｲﾄを辞めるのは嫌だから悩むっぺ…』と語りつつ機種変更して笑顔で去って行きました。"));
							EventNextShikin = 600;
							EventNextShikinMode = 6;
							EventTownsNextGraph = 0;
							EventTownsNextKaiwa = LT("ｹｰﾀｲｼｮｯﾌﾟとﾊﾟｿｺﾝｼｮｯﾌﾟの|商品価格がｱｯﾌﾟしました!!|研究ﾎﾟｲﾝﾄも獲得しました!!");
							AddKenPower(0, 0, 0, 0, 3, 0, 0, 0, 0, KentikuPointIndex[103]);
							AddKenPower(0, 0, 0, 0, 3, 0, 0, 0, 0, KentikuPointIndex[104]);
							AddMessage(0, -1, LT("お店の商品価格がｱｯﾌﾟ!!"));
						}
						else if (EventSuzi == 19)
						{
							amount = 30;
							for (int l = 0; l < 4; l++)
							{
								BalanceKenkyu(4, l, amount);
								KenkyuPoint[l] += amount;
							}
							AddNews(LT("画面がｸｯｷﾘﾊｯｷﾘ"), LT("　テレビ局の隣に電波塔ができたことでテレビ番組が鮮明な画像になったもようです。|　憧れのドラマ放送もクッキリ見えて、セレブな生活をめざす人々の間で経済効果が労働意欲が沸き立っているようです。"));
							EventNextShikin = 500;
							EventNextShikinMode = 6;
							EventTownsNextGraph = 0;
							EventTownsNextKaiwa = LT("商品の購買意欲が上がり|経済効果として <0>|の臨時売上がありました!!", YEN("万円", EventNextShikin));
							AddMessage(0, -1, LT("臨時売上が入りました"));
						}
						else if (EventSuzi == 20)
						{
							AddNews(LT("白蛇様が現れた！"), LT("", ZaibatuName));
							EventNextShikin = 500;
							EventNextShikinMode = 6;
							EventTownsNextGraph = 0;
							EventTownsNextKaiwa = LT("街の知名度もアップして|経済効果として <0>|の臨時売上がありました!!", YEN("万円", EventNextShikin));
							AddMessage(0, -1, LT("臨時売上が入りました"));
						}
						else if (EventSuzi == 21)
						{
							AddNews(LT("ｸﾁｺﾐで話題沸騰！"), LT("", ZaibatuName));
							EventNextShikin = 600;
							EventNextShikinMode = 6;
							EventTownsNextGraph = 0;
							EventTownsNextKaiwa = LT("街の知名度がアップして|経済効果として <0>|の臨時売上がありました!!", YEN("万円", EventNextShikin));
							AddMessage(0, -1, LT("臨時売上が入りました"));
						}
						else if (EventSuzi == 22)
						{
							AddNews(LT("うますぎるｺﾝﾋﾞﾆ弁当"), LT("　ｺﾝﾋﾞﾆの近くにお弁当屋さんが建ち激しいﾗｲﾊﾞﾙ決戦を繰り広げるかと思いきや、協力し合って新商品を開発したようです。|　ちょっとしたﾚｽﾄﾗﾝ顔負けの美味しさと評判で、双方のお店にとって実に良い効果がありそうです。"));
							AddKenPower(0, 1, 3, 2, 2, 2, 0, 0, 1, KentikuPointIndex[5]);
							AddKenPower(0, 1, 3, 2, 3, 2, 0, 0, 1, KentikuPointIndex[112]);
							EventNextShikin = 300;
							EventNextShikinMode = 6;
							EventTownsNextGraph = 0;
							EventTownsNextKaiwa = LT("ｺﾝﾋﾞﾆとお弁当屋がﾊﾟﾜｰｱｯﾌﾟ|また経済効果として <0>|の臨時売上がありました!!", YEN("万円", EventNextShikin));
							AddMessage(0, -1, LT("会社のﾊﾟﾗﾒｰﾀがｱｯﾌﾟしました"));
						}
						else if (EventSuzi == 26)
						{
							// Branch 26 names the resident and the pet through HumanHavePet; the
							// third AddNews argument 1 is passed in the resident-centred branches.
							// KeyDown[5] is also cleared in branches 75 and 81 and in mode 5.
							KeyDown[5] = 0;
							HumanIndex = EventSuzi2;
							focusHuman = HumanIndex;
							AddNews(LT("ペットと仲良く"), LT("　<0>さんがﾍﾟｯﾄの<1>を飼い始めたもようです。ﾍﾟｯﾄと共に歩くと住民の能力が高くなることがあり、公園でも長く話す傾向があるようです。|　<0>さんはﾍﾟｯﾄを抱きながら『扶養家族が増えちゃいましたね、頑張って働いて食費を稼がないと!!』と笑顔で語ってくれました。|　給料が高い職業に転職するために今後は能力を高める努力もしたいと目標も立てていました。", ZyuminName[HumanZyumin[HumanIndex]] + "\t" + LT(PetName[HumanHavePet[HumanIndex]])), 1);
						}
						else if (EventSuzi == 53)
						{
							Print("スポーツ");
							// Branch 53 grants 2 of the item at ItemIndexPoint[6] and branch 56
							// grants 2 of ItemIndexPoint[5]. ItemIndexPoint maps a fixed item
							// number to its slot in ItemHave.
							ItemHave[ItemIndexPoint[6]] += 2;
							AddNews(LT("ｽﾎﾟｰﾂﾄﾞﾘﾝｸ寄贈"), LT("　本日届いた情報によると『日欧の架け橋に』という理由で、北欧のカイロ製薬会社から私達の街の財閥本部へｱｲﾃﾑのｽﾎﾟｰﾂﾄﾞﾘﾝｸが寄贈されたようです。|  住民達は自分の住宅からの移動範囲分しか移動できませんが、ｽﾎﾟｰﾂﾄﾞﾘﾝｸを飲ませると範囲が伸びるようです。|  ｱｲﾃﾑは住民を選んでﾌﾟﾛﾌｨｰﾙ画面を開けば使えます。|  街の規模がｱｯﾌﾟすれば自分達の手でいろいろなｱｲﾃﾑ製造をすることも可能になります。楽しみですね。"));
							AddKenPower(0, 0, 0, 0, 5, 0, 0, 0, 0, KentikuPointIndex[36]);
							EventTownsNextGraph = 0;
							EventTownsNextKaiwa = LT("ｽﾎﾟｰﾂﾄﾞﾘﾝｸ 2個 寄贈|おめでとうございます!!");
							AddMessage(0, -1, LT("ｽﾎﾟｰﾂﾄﾞﾘﾝｸが寄贈されました"));
						}
						else if (EventSuzi == 56)
						{
							ItemHave[ItemIndexPoint[5]] += 2;
							AddNews(LT("地価ｱｯﾌﾟのﾀﾈ届く"), LT("　さきほど私達の財閥本部にｱｲﾃﾑの地価ｱｯﾌﾟのﾀﾈが届いたようです。|　同封された手紙によると『祖父の蔵を整理していたら謎のﾀﾈが発見されました。地価ｱｯﾌﾟに使って街を発展させて下さい。伊達なおみ』とのことでした。|　会社の地価が高くなると毎年の公示地価によって政府からﾎﾞｰﾅｽが得られるようです。|　会社の周囲に森林を植えると気軽に地価を上げることができるので、いくつか挑戦してみると良いでしょう。"));
							EventTownsNextGraph = 0;
							EventTownsNextKaiwa = LT("地価ｱｯﾌﾟのﾀﾈ 2個 寄贈|おめでとうございます!!");
							AddMessage(0, -1, LT("地価ｱｯﾌﾟのﾀﾈが寄贈されました"));
						}
						else if (EventSuzi == 59)
						{
							HumanIndex = EventSuzi2;
							focusHuman = HumanIndex;
							AddNews(LT("宝くじ大当たり"), LT("　<0>の宝くじ売場で大当たりが出たようです。|　今回の賞品はなんと気球、当選した<1>さんは『最初は信じられず何度も番号を見てしまいました。こんな幸運に恵まれるなんて…空から見る我が家がとても楽しみです』と語りながら気球に乗ってどこまでも飛んで行きました。", ZaibatuName + "\t" + ZyuminName[HumanZyumin[HumanIndex]]), 1);
							// The lottery branches 59 to 61 call CallFuki with the winner's
							// HumanObjec and the same four leading values. The cash amounts, 100
							// and 200, appear only in the formatted text.
							CallFuki(0, 35, 0, 50, HumanObjec[HumanIndex]);
							AddMessage(0, -1, LT("<0>さんが気球をｹﾞｯﾄ", ZyuminName[HumanZyumin[HumanIndex]]));
						}
						else if (EventSuzi == 60)
						{
							HumanIndex = EventSuzi2;
							focusHuman = HumanIndex;
							text = LT("　<0>の宝くじ売場で大当たりが出たようです。|　今回の賞金は現金<1>、当選した<2>さんは", ZaibatuName + "\t" + YEN("万円", 100L) + "\t" + ZyuminName[HumanZyumin[HumanIndex]]);
							// Rndm(100) < 50 picks one of two quotes with roughly even odds. The
							// chosen quote is appended to the headline text before the news is
							// added.
							if (Rndm(100) < 50)
							{
								text += LT("『驚いて椅子から転げ落ちてしまいました。賞金は怪我の治療と家の建て替えなどにまわそうかと考えています。』としかめ面をほころばせてくれました。");
							}
							else
							{
								text += LT("『びっくりしましたよ。まさか自分が当たるなんて…普段あまり行かない高級店で大人買いでもしてみようかな』と笑顔をほころばせていました。");
							}
							AddNews(LT("宝くじ大当たり"), text, 1);
							CallFuki(0, 35, 0, 50, HumanObjec[HumanIndex]);
							AddMessage(0, -1, LT("<0>さんが現金<1>をｹﾞｯﾄ", ZyuminName[HumanZyumin[HumanIndex]] + "\t" + YEN("万円", 100L)));
						}
						else if (EventSuzi == 61)
						{
							HumanIndex = EventSuzi2;
							focusHuman = HumanIndex;
							text = LT("　<0>の宝くじ売場で大当たりが出たようです。|　今回の賞金はなんと…現金<1>!!当選した<2>さんは", ZaibatuName + "\t" + YEN("万円", 200L) + "\t" + ZyuminName[HumanZyumin[HumanIndex]]);
							if (Rndm(100) < 50)
							{
								text += LT("『こんな高額を手にするとは…しかし今後も真面目に働いてしっかりと生活していきます』と語りながら通販のカタログを熱心に読んでいました。");
							}
							else
							{
								text += LT("『す、すごいことになりましたね…日ごろの開運グッズが功を奏したようです。お金に惑わされることなく今後も質素に生活していきます』と語りながら高級外車の専門誌を買って行きました。");
							}
							AddNews(LT("宝くじ大当たり"), text, 1);
							CallFuki(0, 35, 0, 50, HumanObjec[HumanIndex]);
							AddMessage(0, -1, LT("<0>さんが現金<1>をｹﾞｯﾄ", ZyuminName[HumanZyumin[HumanIndex]] + "\t" + YEN("万円", 200L)));
						}
						else if (EventSuzi == 63)
						{
							ItemHave[ItemIndexPoint[12]] += 3;
							AddNews(LT("コスプレセット寄贈"), LT("", ZaibatuName));
							EventTownsNextGraph = 0;
							EventTownsNextKaiwa = LT("コスプレセット 3個 寄贈|おめでとうございます!!");
							AddMessage(0, -1, LT("コスプレセットが寄贈されました"));
						}
						else if (EventSuzi == 65)
						{
							HumanIndex = EventSuzi2;
							focusHuman = HumanIndex;
							AddNews(LT("有名タレントあらわる!!"), LT("　<0>さんがテレビCMのオーディションを受けたところ、ペットの<1>が合格しました。|「あ、私じゃなかったですか…でも嬉しいです」と笑顔を見せていました。|　この影響により街中ではペット関連商品が飛ぶように売れているようです。", ZyuminName[HumanZyumin[HumanIndex]] + "\t" + LT(PetName[HumanHavePet[HumanIndex]])), 1);
							// Branches 65 to 81 share one shape. pick holds the payout and is
							// queued with AddEvent(22, pick, 6) instead of EventNextShikin, and
							// the same pick formats the follow-up line. Mode 22 later passes its
							// stored pair to Calcu.
							pick = 600;
							AddEvent(22, pick, 6);
							EventTownsNextGraph = 0;
							EventTownsNextKaiwa = LT("経済効果として <0>|の臨時売上がありました!!", YEN("万円", pick));
							AddMessage(0, -1, LT("臨時売上が入りました"));
						}
						else if (EventSuzi == 66)
						{
							HumanIndex = EventSuzi2;
							focusHuman = HumanIndex;
							AddNews(LT("ﾜｰﾌﾟﾛ選手権優勝"), LT("　<0>の<1>さんが先日開催された世界ワープロ選手権でみごと優勝しました。|　日ごろからブラインドタッチの練習に余念がなかった<1>さんですが、満足な成績が残せたと安堵の表情を浮かべていました。|　この影響により街中ではIT関連の商品が飛ぶように売れているようです。", LT(JobName[ZyuminJobIndex[HumanZyumin[HumanIndex]]]) + "\t" + ZyuminName[HumanZyumin[HumanIndex]]), 1);
							pick = 400;
							AddEvent(22, pick, 6);
							EventTownsNextGraph = 0;
							EventTownsNextKaiwa = LT("経済効果として <0>|の臨時売上がありました!!", YEN("万円", pick));
							AddMessage(0, -1, LT("臨時売上が入りました"));
						}
						else if (EventSuzi == 67)
						{
							HumanIndex = EventSuzi2;
							focusHuman = HumanIndex;
							AddNews(LT("わんこそば大会優勝"), LT("　住民の<0>さんが先週開催されたわんこそば大食い大会で初優勝を飾りました。|　当日は朝食も食べていたという驚きの情報もある<0>さんですが「食後のデザートはまだかな」と更なる余裕を見せていました。|　この影響により街中では食品の商品が飛ぶように売れているようです。", ZyuminName[HumanZyumin[HumanIndex]]), 1);
							pick = 500;
							AddEvent(22, pick, 6);
							EventTownsNextGraph = 0;
							EventTownsNextKaiwa = LT("経済効果として <0>|の臨時売上がありました!!", YEN("万円", pick));
							AddMessage(0, -1, LT("臨時売上が入りました"));
						}
						else if (EventSuzi == 68)
						{
							HumanIndex = EventSuzi2;
							focusHuman = HumanIndex;
							AddNews(LT("国内ｽﾎﾟｰﾂﾋﾟｯｸ優勝"), LT("　<0>の<1>さんが昨日開催された国内ｽﾎﾟｰﾂﾋﾟｯｸで金メダルを獲得しました。|　この日のために厳しい練習をつんできた<1>さんですが、満足な成績が残せたと満面の笑みを浮かべていました。|　この影響により街中では運動する人が増えてスポーツ関連の商品が飛ぶように売れているようです。", LT(JobName[ZyuminJobIndex[HumanZyumin[HumanIndex]]]) + "\t" + ZyuminName[HumanZyumin[HumanIndex]]), 1);
							pick = 450;
							AddEvent(22, pick, 6);
							EventTownsNextGraph = 0;
							EventTownsNextKaiwa = LT("経済効果として <0>|の臨時売上がありました!!", YEN("万円", pick));
							AddMessage(0, -1, LT("臨時売上が入りました"));
						}
						else if (EventSuzi == 69)
						{
							HumanIndex = EventSuzi2;
							focusHuman = HumanIndex;
							AddNews(LT("ｴﾇﾜﾝﾀﾞﾌﾙ杯優勝"), LT("　<0>の<1>さんが漫才コンクールのｴﾇﾜﾝﾀﾞﾌﾙ杯で優勝を果たしました。|　本番に備えてネタを練り込み続けた<1>さんですが、当日は会場の雰囲気をうまくつかんだことが功を奏したようです。|　この影響により街中ではお笑い関連の商品が飛ぶように売れているようです。", LT(JobName[ZyuminJobIndex[HumanZyumin[HumanIndex]]]) + "\t" + ZyuminName[HumanZyumin[HumanIndex]]), 1);
							pick = 300;
							AddEvent(22, pick, 6);
							EventTownsNextGraph = 0;
							EventTownsNextKaiwa = LT("経済効果として <0>|の臨時売上がありました!!", YEN("万円", pick));
							AddMessage(0, -1, LT("臨時売上が入りました"));
						}
						else if (EventSuzi == 70)
						{
							HumanIndex = EventSuzi2;
							focusHuman = HumanIndex;
							AddNews(LT("映画祭を受賞"), LT("　<0>の<1>さんが先ほど発表されたｱｶﾃﾞﾐｯｸﾙ映画祭で助演敢闘賞を受賞しました。|　台本を丸暗記して役作りにのぞんだ<1>さんですが、表彰式では努力が報われたと笑顔を見せていました。|　この影響により街中では映画関連の商品が飛ぶように売れているようです。", LT(JobName[ZyuminJobIndex[HumanZyumin[HumanIndex]]]) + "\t" + ZyuminName[HumanZyumin[HumanIndex]]), 1);
							pick = 550;
							AddEvent(22, pick, 6);
							EventTownsNextGraph = 0;
							EventTownsNextKaiwa = LT("経済効果として <0>|の臨時売上がありました!!", YEN("万円", pick));
							AddMessage(0, -1, LT("臨時売上が入りました"));
						}
						else if (EventSuzi == 71)
						{
							HumanIndex = EventSuzi2;
							focusHuman = HumanIndex;
							AddNews(LT("株式の上場達成"), LT("　<0>の<1>さんが経営する会社がこのほど埼玉証券取引所の三部に上場を果たしました。|　経済誌の取材に応えた<1>さんは、従業員への感謝の言葉をのべていました。|　この影響により街中では経営関連の商品が飛ぶように売れているようです。", LT(JobName[ZyuminJobIndex[HumanZyumin[HumanIndex]]]) + "\t" + ZyuminName[HumanZyumin[HumanIndex]]), 1);
							pick = 800;
							AddEvent(22, pick, 6);
							EventTownsNextGraph = 0;
							EventTownsNextKaiwa = LT("経済効果として <0>|の臨時売上がありました!!", YEN("万円", pick));
							AddMessage(0, -1, LT("臨時売上が入りました"));
						}
						else if (EventSuzi == 72)
						{
							HumanIndex = EventSuzi2;
							focusHuman = HumanIndex;
							AddNews(LT("世界を釣り上げる!!"), LT("　<0>の<1>さんが山口県で開催されたﾏｸﾞﾛﾄｰﾅﾒﾝﾄで優勝したことが判明しました。|　4時間かけて300キロの大物を釣り上げた<1>さんは、船長と固い握手を交わし記念に大きな魚拓をとっていました。|　この影響により街中では釣り関連の商品が飛ぶように売れているようです。", LT(JobName[ZyuminJobIndex[HumanZyumin[HumanIndex]]]) + "\t" + ZyuminName[HumanZyumin[HumanIndex]]), 1);
							pick = 480;
							AddEvent(22, pick, 6);
							EventTownsNextGraph = 0;
							EventTownsNextKaiwa = LT("経済効果として <0>|の臨時売上がありました!!", YEN("万円", pick));
							AddMessage(0, -1, LT("臨時売上が入りました"));
						}
						else if (EventSuzi == 73)
						{
							HumanIndex = EventSuzi2;
							focusHuman = HumanIndex;
							AddNews(LT("ノーベラス賞を獲得!!"), LT("　<0>の<1>さんに世界的に有名なノーベラス化学賞が贈られることがわかりました。|　研究に没頭していた<1>さんは、記者団の会見にのぞみ「びっくりしていますが私の発明が役立ち嬉しいです。表彰式は恥ずかしいので行きません」と語ってくれました。|　この影響により街中では科学技術関連の商品が飛ぶように売れているようです。", LT(JobName[ZyuminJobIndex[HumanZyumin[HumanIndex]]]) + "\t" + ZyuminName[HumanZyumin[HumanIndex]]), 1);
							pick = 700;
							AddEvent(22, pick, 6);
							EventTownsNextGraph = 0;
							EventTownsNextKaiwa = LT("経済効果として <0>|の臨時売上がありました!!", YEN("万円", pick));
							AddMessage(0, -1, LT("臨時売上が入りました"));
						}
						else if (EventSuzi == 74)
						{
							HumanIndex = EventSuzi2;
							focusHuman = HumanIndex;
							AddNews(LT("梅酒が大ヒット!!"), LT("　<0>の<1>さんが開発に携わった梅酒が大ヒットを記録していることがわかりました。|　この件に対して<1>さんは「わたしの専門はワインなんですけど…香りと味わいが大切なのは同じですね」と語ってくれました。|　この影響により街中ではドリンク飲料関連の商品が飛ぶように売れているようです。", LT(JobName[ZyuminJobIndex[HumanZyumin[HumanIndex]]]) + "\t" + ZyuminName[HumanZyumin[HumanIndex]]), 1);
							pick = 350;
							AddEvent(22, pick, 6);
							EventTownsNextGraph = 0;
							EventTownsNextKaiwa = LT("経済効果として <0>|の臨時売上がありました!!", YEN("万円", pick));
							AddMessage(0, -1, LT("臨時売上が入りました"));
						}
						else if (EventSuzi == 75)
						{
							KeyDown[5] = 0;
							HumanIndex = EventSuzi2;
							focusHuman = HumanIndex;
							AddNews(LT("ｺﾞﾙﾌﾄｰﾅﾒﾝﾄ優勝"), LT("　<0>の<1>さんが郊外で開かれていたｸﾞﾗｳﾝﾄﾞｺﾞﾙﾌ大会で優勝しました。|　地元商店街の会長から表彰を受けた<1>さんは「楽しくプレイできました、次はゲートボールもいいかなって思っています」と語ってくれました。|　この影響により街中ではゴルフ関連の商品に興味を持つ人が増えているようです。", LT(JobName[ZyuminJobIndex[HumanZyumin[HumanIndex]]]) + "\t" + ZyuminName[HumanZyumin[HumanIndex]]), 1);
							pick = 200;
							AddEvent(22, pick, 6);
							EventTownsNextGraph = 0;
							EventTownsNextKaiwa = LT("経済効果として <0>|の臨時売上がありました!!", YEN("万円", pick));
							AddMessage(0, -1, LT("臨時売上が入りました"));
						}
						else if (EventSuzi == 76)
						{
							HumanIndex = EventSuzi2;
							focusHuman = HumanIndex;
							AddNews(LT("ﾏｽｺｯﾄｷｬﾗが大評判"), LT("　<0>の<1>さんがﾃﾞｻﾞｲﾝした<2>のﾏｽｺｯﾄｷｬﾗｸﾀｰが全国的に人気を博しています。|　忙し週刊連載の合間をぬってデザインしたという<1>さんは「ﾏｽｺｯﾄのおかげで私達の街を知る人が増えて嬉しいです、あと来週発売するコミックを買ってね！」とちゃっかり宣伝をしていました。|　この影響により街の知名度があがり住民達も大喜びのようです。", LT(JobName[ZyuminJobIndex[HumanZyumin[HumanIndex]]]) + "\t" + ZyuminName[HumanZyumin[HumanIndex]] + "\t" + LT(MapName[TownIndex])), 1);
							pick = 650;
							AddEvent(22, pick, 6);
							EventTownsNextGraph = 0;
							EventTownsNextKaiwa = LT("経済効果として <0>|の臨時売上がありました!!", YEN("万円", pick));
							AddMessage(0, -1, LT("臨時売上が入りました"));
						}
						else if (EventSuzi == 77)
						{
							HumanIndex = EventSuzi2;
							focusHuman = HumanIndex;
							AddNews(LT("ｻｯｶｰ代表選手に選出!!"), LT("　<0>の<1>さんがｻｯｶｰ日本代表選手を応援する会の代表に選出されました。|　リフティングの練習を終えた<1>さんは「国を背負ってるような感じがして重圧ですが、頑張って応援してきます」と抱負を語ってくれました。|　この影響により街中ではサッカー関連の商品が飛ぶように売れているようです。", LT(JobName[ZyuminJobIndex[HumanZyumin[HumanIndex]]]) + "\t" + LT(ZyuminName[HumanZyumin[HumanIndex]])), 1);
							pick = 300;
							AddEvent(22, pick, 6);
							EventTownsNextGraph = 0;
							EventTownsNextKaiwa = LT("経済効果として <0>|の臨時売上がありました!!", YEN("万円", pick));
							AddMessage(0, -1, LT("臨時売上が入りました"));
						}
						else if (EventSuzi == 78)
						{
							HumanIndex = EventSuzi2;
							focusHuman = HumanIndex;
							AddNews(LT("新ｷｬﾗﾒﾙの大ﾋｯﾄ!!"), LT("　<0>の<1>さんが作りだしたｹﾞﾝｺﾂｷｬﾗﾒﾙが全国的に人気になっています。|　昔からお菓子作りが好きだったという<1>さんは「歯ごたえのある甘みが出せてよかったです、正直売れるとは思いませんでした」と感想を語ってくれました。|　この影響により街中ではお菓子関連の商品が飛ぶように売れているようです。", LT(JobName[ZyuminJobIndex[HumanZyumin[HumanIndex]]]) + "\t" + ZyuminName[HumanZyumin[HumanIndex]]), 1);
							pick = 520;
							AddEvent(22, pick, 6);
							EventTownsNextGraph = 0;
							EventTownsNextKaiwa = LT("経済効果として <0>|の臨時売上がありました!!", YEN("万円", pick));
							AddMessage(0, -1, LT("臨時売上が入りました"));
						}
						else if (EventSuzi == 79)
						{
							HumanIndex = EventSuzi2;
							focusHuman = HumanIndex;
							AddNews(LT("競馬ﾚｰｽで優勝!!"), LT("　<0>の<1>さんが先日出場した競馬ｸﾞﾚｰﾄﾞﾚｰｽで初優勝しました。|　何度もイメージトレーニングを繰り返したという<1>さんですがスタート直後から先頭に抜け出し、そのままみごと逃げ切りました。|　この影響により街中では競馬関連の商品が飛ぶように売れているようです。", LT(JobName[ZyuminJobIndex[HumanZyumin[HumanIndex]]]) + "\t" + ZyuminName[HumanZyumin[HumanIndex]]), 1);
							pick = 770;
							AddEvent(22, pick, 6);
							EventTownsNextGraph = 0;
							EventTownsNextKaiwa = LT("経済効果として <0>|の臨時売上がありました!!", YEN("万円", pick));
							AddMessage(0, -1, LT("臨時売上が入りました"));
						}
						else if (EventSuzi == 80)
						{
							HumanIndex = EventSuzi2;
							focusHuman = HumanIndex;
							AddNews(LT("CDがﾐﾘｵﾝｾｰﾙｽ!!"), LT("　<0>の<1>さんが発売したCDがわずか1週間でミリオンセールスを達成しました。|　ラジオから少しずつ人気の出た実力派の<1>さんですが今後は写真集や映画出演なども構想されているそうで楽しみですね。|　この影響により街中では音楽関連の商品が飛ぶように売れているようです。", LT(JobName[ZyuminJobIndex[HumanZyumin[HumanIndex]]]) + "\t" + ZyuminName[HumanZyumin[HumanIndex]]), 1);
							pick = 660;
							AddEvent(22, pick, 6);
							EventTownsNextGraph = 0;
							EventTownsNextKaiwa = LT("経済効果として <0>|の臨時売上がありました!!", YEN("万円", pick));
							AddMessage(0, -1, LT("臨時売上が入りました"));
						}
						else if (EventSuzi == 81)
						{
							KeyDown[5] = 0;
							HumanIndex = EventSuzi2;
							focusHuman = HumanIndex;
							AddNews(LT("ﾚｼﾋﾟ本が大ﾋｯﾄ!!"), LT("　<0>の<1>さんのレシピをまとめた「誰でも5時間で作れる簡単家庭料理」が書籍ランキング1位に輝きました。|　食材探しから帰ってきた<1>さんに話を聞いたところ「おいしい料理は人生を豊かにします。この本で皆が笑顔になると嬉しいな」と語ってくれました。|　この影響により街中ではグルメ関連の商品が飛ぶように売れているようです。", LT(JobName[ZyuminJobIndex[HumanZyumin[HumanIndex]]]) + "\t" + ZyuminName[HumanZyumin[HumanIndex]]), 1);
							pick = 330;
							AddEvent(22, pick, 6);
							EventTownsNextGraph = 0;
							EventTownsNextKaiwa = LT("経済効果として <0>|の臨時売上がありました!!", YEN("万円", pick));
							AddMessage(0, -1, LT("臨時売上が入りました"));
						}
						// CommonCode(1, 0, 0) runs after every mode 8 branch. The named resident
						// is then written back into HumanIndex and EventZyumin is set from it, so
						// whatever CommonCode leaves in HumanIndex does not decide the focus.
						CommonCode(1, 0, 0);
						if (focusHuman >= 0)
						{
							HumanIndex = focusHuman;
							EventZyumin = HumanZyumin[HumanIndex];
						}
					}
					// Mode 9: informational news. focusKentiku is a building point number (not a
					// type index) and stays -1 unless a specialty branch sets it. senmonIndex is
					// only assigned in the 100 to 149 range.
					if (EventMode[i] == 9)
					{
						int focusKentiku = -1;
						int senmonIndex = -1;
						if (EventSuzi == 0)
						{
							HumanIndex = EventSuzi2;
							AddNews(LT("祝!!ﾏﾝｼｮﾝ建設"), LT("　この度、住民の<0>さんの家がﾏﾝｼｮﾝになることがわかりました。|　<0>さんは<1>をしながらお金を貯めて、今では貯金が<2>のちょっとしたお金持ちになりました。|  取材に対して<0>さんは「この街で初めてﾏﾝｼｮﾝに住めてうれしいです。苦労した甲斐がありました。」と誇らしげに語っていました。", ZyuminName[HumanZyumin[HumanIndex]] + "\t" + LT(JobName[ZyuminJobIndex[HumanZyumin[HumanIndex]]]) + "\t" + YEN("万円", HumanChokin[HumanIndex])));
						}
						else if (EventSuzi == 2)
						{
							HumanIndex = EventSuzi2;
							AddNews(LT("私たちの街に豪邸が!!"), LT("　速報です、なんと住民の<0>さんの家が大豪邸になることがわかりました。|　<0>さんは<1>をしながらお金を貯めて、今では貯金が<2>というセレブになりました。|  限られた一部の人しか住めない憧れの大豪邸ですが、<0>さんは「そんな特別なことでもありません。きっと他の人たちも住み始めるんじゃないでしょうか？」と明るい未来を語っていた。", ZyuminName[HumanZyumin[HumanIndex]] + "\t" + LT(JobName[ZyuminJobIndex[HumanZyumin[HumanIndex]]]) + "\t" + YEN("万円", HumanChokin[HumanIndex])));
						}
						else if (EventSuzi == 3)
						{
							AddNews(LT("カイロくん転入"), LT("　住民からの投書によるとすっかり発展した<0>の公園に人型ロボット『カイロくん』が住み着いたことが発覚しました。|　直撃取材を行ったところ「やあ、今回も発見してくれてありがとう。あの頃から時が流れるのは早いもんだね。まだ自社ビルは建ってないけど今後とも応援よろしくネ」と話して歩いていきました。", LT(MapName[TownIndex])));
						}
						else if (EventSuzi == 4)
						{
							AddNews(LT("チンパンＧさん転入"), LT("　<0>の温泉街では、以前から湯につかるチンパンヂーの目撃情報が寄せられていました。|　しかし取材の結果、住民として<0>に転入していたことがわかりました。|　チンパンさんは取材に対して「これからは街の発展に貢献したい」と意気込みを熱く語りつつ、バナナを食べていました。", LT(MapName[TownIndex])));
						}
						else if (EventSuzi == 5)
						{
							AddNews(LT("パンダさん転入"), LT("　<0>に子供街ができてから街では子供たちの笑顔が絶えませんが、その子供たちの人気者パンダさんが転入してきました。|　わたあめのようにモコモコ歩く姿は見る人々の心を癒します。|　中華料理も得意とのことでグルメ街の人達からも、熱いまなざしを受けています。", LT(MapName[TownIndex])));
						}
						else if (EventSuzi == 6)
						{
							AddNews(LT("アブファラ国王転入"), LT("　中東の大富豪アブファラ国王が<0>に転入してきたことがわかりました。|　大使館に問い合わせたところ、アブファラ国王はｼｮｯﾋﾟﾝｸﾞ街とﾋﾞｼﾞﾈｽ街に心ひかれてやってきたそうです。|　この街が世界的な観光名所になる日もそう遠くはないかも知れませんね。", LT(MapName[TownIndex])));
						}
						else if (EventSuzi == 7)
						{
							AddNews(LT("クマさん転入"), LT("　このほど<0>に動物人気ﾗﾝｷﾝｸﾞ上位のクマさんが転入してきたことがわかりました。|　動物園に問い合わせたところ人間を見ているうちに外の世界に興味がわいたそうです。|  その後勉強を重ねて今では立派な社会人として自立するまでに成長しました。|  今後についてクマさんは『ｼﾞｪｯﾄ機に乗って世界を旅したいな』と語っていました。", LT(MapName[TownIndex])));
						}
						else if (EventSuzi == 8)
						{
							AddNews(LT("ひしょ子さん転入"), LT("　地価ﾗﾝｷﾝｸﾞ1位に輝いた<0>に秘書だったはずの、ひしょ子さんが転入したことがわかりました。|　「ﾌﾟﾗｲﾍﾞｰﾄなことなので…すみません」と多くは語ってくれませんでしたが、どうやら副業の家庭教師で貯めたヘソクリを活用したようです。|　今後も秘書業は続けて行くとのことで一安心ですね。", LT(MapName[TownIndex])));
						}
						else if (EventSuzi == 23)
						{
							AddNews(LT("住民についてのﾚﾎﾟｰﾄ"), LT("　先日<0>に取材に出かけた記者が住民についてのレポートをまとめてきました。|　それによるとこの街の住民達は好奇心旺盛で、道がつながってるお店にはどこでも行こうとします。|　遊びすぎてIQや勤勉さが下がらないように注意したいところですね。|　そして貯金がなくなるとオフィスで働いてお金を稼ぎ出そうとする真面目な一面もあります。|　このとき住宅から道がつながるオフィスがないと貯金を増やせず引きこもりになってしまうようです。", LT(MapName[TownIndex])));
						}
						else if (EventSuzi == 24)
						{
							HumanIndex = EventSuzi2;
							AddNews(LT("手軽で便利なｽｸｰﾀｰ"), LT("　歩き疲れていた<0>の住民達が喜ぶ情報が手に入りました。ついにﾊﾞｲｸｼｮｯﾌﾟでｽｸｰﾀｰの販売が開始されたのです。|　さっそくｽｸｰﾀｰを手にした、<1>さんは「歩いて行けない遠い場所も、これからはｽｸｰﾀｰに乗って行けます」と語り、購入したｽｸｰﾀｰにまたがり風のように去っていきました。", LT(MapName[TownIndex]) + "\t" + ZyuminName[HumanZyumin[HumanIndex]]));
						}
						else if (EventSuzi == 25)
						{
							HumanIndex = EventSuzi2;
							AddNews(LT("地平線の彼方までﾄﾞﾗｲﾌﾞ"), LT("　産業が発展した<0>の街でいよいよ乗用車の販売が始まりました。|　価格が高いために全ての住民へ普及するか不明ですが、今後の街の発展に乗用車は欠かせません。|　そんな中、小誌はあこがれの乗用車を購入した<1>さんに突撃取材を行った。|「ついにマイカーを手に入れました。週末は景色の綺麗なところにドライブに行こうと思っています」とほがらかな笑顔で語りました。|　何か大きな変化をもたらす乗り物…そんな気がしました。", LT(MapName[TownIndex]) + "\t" + ZyuminName[HumanZyumin[HumanIndex]]));
						}
						else if (EventSuzi == 26)
						{
							HumanIndex = EventSuzi2;
							AddNews(LT("空を舞うﾍﾘｺﾌﾟﾀｰ"), LT("　<0>では、ついにﾍﾘﾎﾟｰﾄが完成して空の時代がやってきました。|　ﾍﾘｺﾌﾟﾀｰでは遠い場所や、道がつながっていない場所にもあっという間に到着します。|　ﾍﾘｺﾌﾟﾀｰを購入した<1>さんは「上空から自分の家を撮影するのが楽しみです」と語り雲の彼方に消えていきました。", LT(MapName[TownIndex]) + "\t" + ZyuminName[HumanZyumin[HumanIndex]]));
						}
						else if (EventSuzi == 27)
						{
							HumanIndex = EventSuzi2;
							AddNews(LT("夢のﾌﾟﾚｲﾍﾞｰﾄｼﾞｪｯﾄ機"), LT("　栄華を極めた<0>の街でついに最高のぜいたく品といわれるﾌﾟﾗｲﾍﾞｰﾄｼﾞｪｯﾄ機を購入する住民が現れました。|　ｼﾞｪｯﾄ機は街のいたるところに高速で移動できる手段として、超富裕層からあついまなざしが注がれています。|　購入した<1>さんは「いやー、ついにｼﾞｪｯﾄ機まで買えてしまうとは、この街も世界有数のｾﾚﾌﾞな街になりましたな。うっしっし」と語ったあと、音速に近い速度で飛び立っていきました。ｶｯｺｲｲな。", LT(MapName[TownIndex]) + "\t" + ZyuminName[HumanZyumin[HumanIndex]]));
						}
						else if (EventSuzi >= 30 && EventSuzi <= 33)
						{
							BillIndex = EventSuzi2;
							text = string.Empty;
							// The bonus goes to the lowest research category. The <= comparison
							// lets a later index win a tie. Example: points {5, 3, 3, 9} choose
							// category 2.
							int lowKenkyu = 0;
							for (int l = 0; l < 4; l++)
							{
								if (KenkyuPoint[l] <= KenkyuPoint[lowKenkyu])
								{
									lowKenkyu = l;
								}
							}
							value = 0;
							int bonusPoint = 0;
							// Sub-kinds 30 to 33 map to land price thresholds 100, 200, 300 and
							// 500 with research bonuses of 30, 50, 80 and 100. Outside that range
							// the branch is not entered, so the zero defaults are never shown.
							if (EventSuzi == 30)
							{
								value = 100;
								bonusPoint = 30;
							}
							else if (EventSuzi == 31)
							{
								value = 200;
								bonusPoint = 50;
							}
							else if (EventSuzi == 32)
							{
								value = 300;
								bonusPoint = 80;
							}
							else if (EventSuzi == 33)
							{
								value = 500;
								bonusPoint = 100;
							}
							// Bills of a KentikuMode 1 type are named by their owner through
							// BillHuman. Any other bill is named by its type and its BillName.
							if (KentikuMode[BillKentiku[BillIndex]] == 1)
							{
								text = LT("　<0>さんの<1>", ZyuminName[HumanZyumin[BillHuman[BillIndex]]] + "\t" + LT(KentikuName[BillKentiku[BillIndex]]));
							}
							else
							{
								text = LT("　<0> <1>", LT(KentikuName[BillKentiku[BillIndex]]) + "\t" + BillName[BillIndex]);
							}
							text += LT("の地価が<0>をこえました。|  この快挙を祝い<1>には政府からﾎﾞｰﾅｽとして研究ﾎﾟｲﾝﾄの『<2>』が<3>与えられるようです。おめでとうございます。", YEN("万円", value) + "\t" + ZaibatuName + "\t" + LT(KenkyuName[lowKenkyu]) + "\t" + bonusPoint);
							AddNews(LT("<0>の土地", YEN("万円", value)), text);
							// The bonus is applied once, to the chosen category only, through
							// BalanceKenkyu plus the direct add, in the same order as the mode 8
							// loops.
							BalanceKenkyu(4, lowKenkyu, bonusPoint);
							KenkyuPoint[lowKenkyu] += bonusPoint;
							AddMessage(0, -1, LT("『<0>』<1>ﾎﾟｲﾝﾄ獲得!! ", LT(KenkyuName[lowKenkyu]) + "\t" + bonusPoint));
						}
						else if (EventSuzi == 34)
						{
							HumanIndex = EventSuzi2;
							AddNews(LT("な、なんとお城が…"), LT("　世の成金とは庶民をうならせる行為を行うことがありますが、<0>さんもその例にもれず住宅がお城になってしまいました。|  私達のインタビューに対して<0>さんは「ついに一国一城の主となりました。地下には趣味のワイン貯蔵庫もあるんですよ。毎日自分に酔っています。」と語っていました。", ZyuminName[HumanZyumin[HumanIndex]]));
						}
						else if (EventSuzi == 35)
						{
							AddNews(LT("人力以外の移動手段!?"), "　住民達はそれぞれ徒歩で移動できる範囲が違いますが、乗り物を手に入れることで飛躍的に移動範囲を広げるようです。|  ﾊﾞｲｸｼｮｯﾌﾟや車のﾃﾞｨｰﾗｰなど…あなたの街で研究可能になったら、さっそく建ててみましょう。|  きっと見たことの無い遠いお店まで行ってくれますよ。");
						}
						else if (EventSuzi == 36)
						{
							AddNews(LT("私達の街が小都市に"), LT("　<0>の力はすごいもので、私達の街もいよいよ小都市になりました。|　<1>の街では多くの住民が暮らし、毎日頑張っているようです。|  しかしこの規模で満足してはいけません。世の中には更に大きい都市が存在するのです。|  専門街をたくさん作れば活路を見出すかもしれません。", ZaibatuName + "\t" + LT(MapName[TownIndex])));
						}
						else if (EventSuzi == 37)
						{
							// Sub-kind 37 counts enabled bills of KentikuMode 3 and residents with
							// HumanEnabled exactly 1 at the moment the news is built. Both numbers
							// go into the text.
							int officeCount = 0;
							for (int l = 0; l < BillMax; l++)
							{
								if (BillEnabled[l] == 1 && KentikuMode[BillKentiku[l]] == 3)
								{
									officeCount++;
								}
							}
							int residentCount = 0;
							for (int l = 0; l < HumanMax; l++)
							{
								if (HumanEnabled[l] == 1)
								{
									residentCount++;
								}
							}
							AddNews(LT("職を求める住民達"), LT("　どうやら<0>では、住民達がｵﾌｨｽを求めているようです。|　<1>人の住民に対して <2>個のｵﾌｨｽしかなく『もっといろんな職業にﾁｬﾚﾝｼﾞしたい』と希望しているようです。|  住民達はｵﾌｨｽのまわりの建物によって新しい職業を見つけることがあるので、新しいｵﾌｨｽを建設する場所も街の開発に影響を与えそうです。", LT(MapName[TownIndex]) + "\t" + LT("", residentCount) + "\t" + officeCount));
						}
						else if (EventSuzi == 38)
						{
							AddNews(LT("不思議な実のなる木"), "　自然界にはさまざまな植物がありますが、なんとアイテムを生産してくれる木もあるそうです。|  私達の調べでは『実のなる木』という植物を植えると年に一度何かが実る場合があるそうです。|  もし植えることができるならばたくさん植えてみるといいかもしれません。");
						}
						else if (EventSuzi == 39)
						{
							AddNews(LT("ﾏﾝｼｮﾝ建設への道"), "　街の規模が市街地になったことで舗装道路が敷けるようになりました。|　あぜ道も味があって良いのですが、建築法の関係でﾏﾝｼｮﾝへの建て替えは周囲に舗装道路がないといけません。このように道路の種類も建物に影響することがあるようです。|　道路は既にある部分にも上書きして敷くことが出来るので便利です。");
						}
						else if (EventSuzi == 40)
						{
							AddNews(LT("高層ｵﾌｨｽの着工"), "　このところ地価の向上が目立ちますが、需要増に従って高層ｵﾌｨｽへと進化するｵﾌｨｽが現れました。|  高層ｵﾌｨｽに進化することで、新しい職業を生み出す場合があるようです。|  また他の階にﾃﾅﾝﾄを入れることで維持費がとても安くなりました。しかし副作用で後ろの建物が見づらいそうです…");
						}
						else if (EventSuzi == 41)
						{
							HumanIndex = EventSuzi2;
							AddNews(LT("ｻﾗﾘｰﾏﾝ部長の誕生"), LT("　<0>さんが本日付で部長職を発見したことが判明しました。|　『近頃は専門職に憧れる若者も増えていますが、ｻﾗﾘｰﾏﾝもなかなか奥深いものです。この先どこまで出世できるか…頑張りたいです』と更なる昇進に熱意を燃やしていました。|　いっけん平凡に思われる職業も街の活性化のためには必要なのかもしれませんね。", ZyuminName[HumanZyumin[HumanIndex]]));
						}
						else if (EventSuzi == 42)
						{
							HumanIndex = EventSuzi2;
							AddNews(LT("温泉につかる民"), LT("　<0>で湧き出た温泉にさっそくお客さんが集まっているようです。|　第一入浴者の<1>さんは『思ったより温度が高くて刺激的だね。昨日タンスの角にぶつけた足の小指がみるみる治癒してる気がします』と語っていました。|　調査の結果、肌がつやつやになる効能だけ発見されましたが、人々の生活に活力を与える人気施設になりそうですね。", LT(MapName[TownIndex]) + "\t" + ZyuminName[HumanZyumin[HumanIndex]]));
						}
						else if (EventSuzi == 43)
						{
							HumanIndex = EventSuzi2;
							AddNews(LT("大人買いが発生"), LT("　<0>さんが<1>で大人買いをしたことが判明しました。| 『お店の人気が高く、ついついたっぷり買ってしまいました…貯金が少なくなったのでこの後は働きに出ようと思います』と荷物を抱えながら語ってくれました。|　調べによると住民達はお店の人気が高いと大人買いをすることがあるようです。|　最大の商品価格の４倍まで買い物をする場合があるとのことで、大人買いの多発は経済の発展に大きな意味を持ちそうです。", ZyuminName[HumanZyumin[HumanIndex]] + "\t" + LT(KentikuName[BillKentiku[HumanBill[HumanIndex]]])));
						}
						else if (EventSuzi == 44)
						{
							AddNews(LT("黒字化への道"), LT("", ZaibatuName));
						}
						else if (EventSuzi == 45)
						{
							AddNews(LT("専門街の集まり"), "　先日ｼﾞｭﾈｰﾌﾞで開催された財閥サミットで興味深い報告がなされました。|　地価や商品価格ｱｯﾌﾟに役立つ専門街ですが、世界の有名都市ではいくつかの専門街が重なるように建っている傾向があるようです。|　さらにその中に住宅がある場合は家賃収入も飛躍的に増えるため、資金に余裕のできた財閥は新しい専門街の発掘に挑戦してみてもいいかもしれませんね。");
						}
						else if (EventSuzi == 46)
						{
							HumanIndex = EventSuzi2;
							AddNews(LT("金閣寺の建築…"), LT("　お城に住んでいたはずの<0>さんが金閣寺を建てることになったようです…|　「ﾜｲﾝを飲みながら外を見てたんですが、やっぱり金閣寺だなと思って」と理由を語ってくれました。|　近隣の住民は「すごいですね、普通に楽しみです」と意外に好評なようです。", ZyuminName[HumanZyumin[HumanIndex]]));
						}
						else if (EventSuzi == 50)
						{
							AddNews(LT("ｱｲﾃﾑは人か建物か…"), "　アイテムの製造ができるようになりましたが、これを住民に対して使うか、建物に対して使うのか悩む経営者も多いようです。|　住民に使うとすぐに能力があがりますが、時間がたてば戻ってしまうこともあるようです。|　会社に対して使うと、なかなか能力が上がらないのですが、一度あがれば継続して多くの住民に効果を与えられます。|　確かにどちらに使うか悩みますね…");
						}
						else if (EventSuzi == 52)
						{
							HumanIndex = EventSuzi2;
							AddNews(LT("ｻｲｸﾘﾝｸﾞ日より"), LT("　<0>さんが自転車を購入しｻｲｸﾘﾝｸﾞにこっているもようです。|　私達の取材に対して『外出が楽しくなりそうです、少しだけ遠くにも行ってみようと思います』と語ってくれました。|　電動ｱｼｽﾄ機能は付いてないとのことですが、乗り物を購入したことで移動距離が少し広がるようです。", ZyuminName[HumanZyumin[HumanIndex]]));
						}
						else if (EventSuzi == 53)
						{
							HumanIndex = EventSuzi2;
							AddNews(LT("ｵｰﾌﾟﾝｶｰで快走"), LT("　<0>さんがｵｰﾌﾟﾝｶｰを購入して風を受けながら走ってるもようです。|「冬は寒そうですね、あと雨の日が困ります。ちなみにこの前ドングリが運転席に落ちてきました、嬉しかったです」と小さな喜びを語ってくれました。|　移動が速いため色々なお店に買い物に行ってくれそうです。", ZyuminName[HumanZyumin[HumanIndex]]));
						}
						else if (EventSuzi == 54)
						{
							HumanIndex = EventSuzi2;
							AddNews(LT("乗馬でﾊﾟｶﾊﾟｶ"), LT("　<0>さんが馬を購入して乗馬してるもようです。|　取材を試みたところ「最初はコツがいりましたが、いまは慣れました。姿勢がよくなりそうですね、ハイヨー！」とムチを入れて走り去りました。", ZyuminName[HumanZyumin[HumanIndex]]));
						}
						else if (EventSuzi == 55)
						{
							HumanIndex = EventSuzi2;
							AddNews(LT("ウシに乗る民"), LT("　<0>さんがなんとウシにまたがってるもようです。|「毎日新鮮な牛乳を飲んでいます、来週はからはヨーグルト作りに挑戦したいと思います」と抱負を語ってくれました。|　ミルキーな日々はしばらく続きそうです。", ZyuminName[HumanZyumin[HumanIndex]]));
						}
						else if (EventSuzi == 56)
						{
							HumanIndex = EventSuzi2;
							AddNews(LT("気球に乗って"), LT("　<0>さんがあふれる冒険心を胸に気球を購入したようです。|「気球にゆられてどこまでも行きたいですね、きっと何かが待っててくれるはずです」語ってくれました。|　おそらくいま世界で一番空に近い人でしょう。", ZyuminName[HumanZyumin[HumanIndex]]));
						}
						else if (EventSuzi == 57)
						{
							HumanIndex = EventSuzi2;
							AddNews(LT("未確認飛行物体"), LT("　ＵＦＯが飛んでるとの情報が入ったので調べたところ、<0>さんが宇宙人から譲ってもらったそうです。|「コロニーで集団生活を起こる赤と黄色のロボットの方々から頂きました。ちなみに操作はジョイスティックで簡単です」と語ってくれました。|　住民達も飛行物体が確認できたと喜んでいます。", ZyuminName[HumanZyumin[HumanIndex]]));
						}
						else if (EventSuzi == 58)
						{
							HumanIndex = EventSuzi2;
							AddNews(LT("ペット逃げる"), LT("　今朝<0>さんがエサを片手にペット小屋に行ったところ、もぬけのカラになっていました。|　最初は動揺したものの、見れば空いていた窓から<1>が逃げてしまったようです。|　一部の獣医学者からは住民の魅力が低くなるとペットが逃げてしまうこともあるとの研究報告もあり『確かに最近は仕事が忙しくかまってあげられなかった…かもしれない』としょんぼりしていました。", ZyuminName[HumanZyumin[HumanIndex]] + "\t" + PetName[HumanHavePet[HumanIndex]]));
							// The pet is cleared to -1 only after the news text has read PetName
							// with the current pet index. Clearing it first would index PetName
							// with -1.
							HumanHavePet[HumanIndex] = -1;
						}
						else if (EventSuzi == 59)
						{
							AddNews(LT("大工さんの探し物"), LT("", ZaibatuName));
						}
						else if (EventSuzi == 60)
						{
							AddNews(LT("そびえる摩天楼"), LT("", ZaibatuName));
						}
						else if (EventSuzi == 61)
						{
							AddNews(LT("美しい街づくり"), "　猛暑が続く日々ですが、みなさんいかがお過ごしでしょうか。|　各地ではひまわりが咲き誇り夏を感じさせてくれます。|　植物を見ると住民達も日々の活力がわきたち、なんと植物から研究ﾎﾟｲﾝﾄがわき出ることがあるようです。|　研究ﾎﾟｲﾝﾄを発掘するには道路沿いに植物を植えて、近くを人が通ると発掘することがあるようです。|　他にも植物は近隣のお店の人気を上げる効果もあり、美しい景観を作ることが街の発展に大切なことかもしれません。");
							AddKenP(89, 5);
						}
						else if (EventSuzi == 62)
						{
							AddNews(LT("高まる入居熱"), LT("", ZaibatuName));
							AddMessage(0, -1, "『住宅誘致』を建築しましょう");
						}
						else if (EventSuzi == 63)
						{
							AddNews(LT("憧れの街へ"), LT("", ZaibatuName));
							AddMessage(0, -1, "『住宅誘致』を建築しましょう");
						}
						else if (EventSuzi == 64)
						{
							AddNews(LT("全国地価ﾅﾝﾊﾞｰ1"), LT("", ZaibatuName));
							// Sub-kind 64 sets KaiwaNextAction to 1, and 62 and 63 add a message.
							// Everything else in this block only adds news.
							KaiwaNextAction = 1;
						}
						else if (EventSuzi == 65)
						{
							AddNews(LT("宝くじが当たったら…"), LT("　近頃<0>では宝くじが当たったら…という夢物語を話すのが流行しているようです。|　｢宇宙旅行がしたい｣｢マイホームを購入したい｣｢札束の風呂に入りたい｣など夢はそれぞれですが、肝心の宝くじ売場が無く住民達はまだかまだかと待ちわびているようです。", LT(MapName[TownIndex])));
						}
						else if (EventSuzi == 66)
						{
							AddNews(LT("まだ見ぬ専門職"), "　最近売れている「私と街と職業」という本によると、人々が職業を見つけ出すかはオフィスのまわりにある会社によって変わるようです。|　なかなか新しい職業がみつからない…とお嘆きの経営者の方はオフィスを新しく建てたり、まわりに会社を追加してみると良いかもしれませんね。/　しかしオフィスは維持費も高いため、資金繰りにも注意する必要があるようです。");
						}
						else if (EventSuzi == 67)
						{
							KeyDown[5] = 0;
							AddNews(LT("ハングリー精神"), "　近頃売れている「私と職業とハングリー」という本によると、住民達は給料の高い職業についているとハングリー精神を失ってしまい、新しい職業を発見しない傾向があるようです。|　時にはフリーターに戻ってみたりすると、めきめき向上心が沸き立って新しい職業を発見しやすくなるかもしれませんね。");
						}
						else if (EventSuzi >= 100 && EventSuzi < 150)
						{
							// Sub-kinds 100 to 149 announce specialty district senmonIndex 0 to
							// 49. SenmonIndexPoint maps that index to the SenmonName slot. The
							// listed indices use fixed building point numbers for the focus and
							// name their three buildings directly.
							senmonIndex = EventSuzi - 100;
							text = LT("専門街 <0>誕生!!", LT(SenmonName[SenmonIndexPoint[senmonIndex]]));
							string newsText = string.Empty;
							if (senmonIndex == 1)
							{
								focusKentiku = 40;
								newsText = LT("　ただいま入ったﾆｭｰｽによると、一部の地域に<0>,<1>,<2>が密集して、周囲が『<3>』に指定され、地価と商品価格が跳ね上がった模様。", LT("病院") + "\t" + LT("ｽﾎﾟｰﾂｼﾞﾑ") + "\t" + LT("入浴施設") + "\t" + LT(SenmonName[SenmonIndexPoint[senmonIndex]]));
								AddNews(text, newsText, 1);
							}
							else if (senmonIndex == 13)
							{
								// Index 13 focuses point 27 if any is placed, otherwise point 19.
								// If neither is placed, focusKentiku stays -1 and EventKentiku is
								// left unchanged.
								if (KaishaPListMax[27] > 0)
								{
									focusKentiku = 27;
								}
								else if (KaishaPListMax[19] > 0)
								{
									focusKentiku = 19;
								}
								newsText = LT("　ただいま入ったﾆｭｰｽによると、一部の地域に<0>,<1>,<2>が密集して、周囲が『<3>』に指定され、地価と商品価格が跳ね上がった模様。", LT("宿泊施設") + "\t" + LT("森林") + "\t" + LT("山脈") + "\t" + LT(SenmonName[SenmonIndexPoint[senmonIndex]]));
								AddNews(text, newsText, 1);
							}
							else if (senmonIndex == 14)
							{
								focusKentiku = 73;
								newsText = LT("　ただいま入ったﾆｭｰｽによると、一部の地域に<0>,<1>,<2>が密集して、周囲が『<3>』に指定され、地価と商品価格が跳ね上がった模様。", LT("ｹｰｷ屋") + "\t" + LT("八百屋") + "\t" + LT("地元密着な商店") + "\t" + LT(SenmonName[SenmonIndexPoint[senmonIndex]]));
								AddNews(text, newsText, 1);
							}
							else if (senmonIndex == 16)
							{
								focusKentiku = 70;
								newsText = LT("　ただいま入ったﾆｭｰｽによると、一部の地域に<0>,<1>,<2>が密集して、周囲が『<3>』に指定され、地価と商品価格が跳ね上がった模様。", LT("ﾃｰﾏﾊﾟｰｸ") + "\t" + LT("動物園") + "\t" + LT("娯楽施設") + "\t" + LT(SenmonName[SenmonIndexPoint[senmonIndex]]));
								AddNews(text, newsText, 1);
							}
							else if (senmonIndex == 18)
							{
								focusKentiku = 62;
								newsText = LT("　ただいま入ったﾆｭｰｽによると、一部の地域に<0>,<1>,<2>が密集して、周囲が『<3>』に指定され、地価と商品価格が跳ね上がった模様。", LT("牧場") + "\t" + LT("公園") + "\t" + LT("湖や森林") + "\t" + LT(SenmonName[SenmonIndexPoint[senmonIndex]]));
								AddNews(text, newsText, 1);
							}
							else if (senmonIndex == 19)
							{
								focusKentiku = 71;
								newsText = LT("　ただいま入ったﾆｭｰｽによると、一部の地域に<0>,<1>,<2>が密集して、周囲が最強の専門街である『<3>』に指定され、地価と商品価格が猛烈に跳ね上がった模様。", LT("空港") + "\t" + LT("テレビ局") + "\t" + LT("高層ｵﾌｨｽ") + "\t" + LT(SenmonName[SenmonIndexPoint[senmonIndex]]));
								AddNews(text, newsText, 1);
							}
							else if (senmonIndex == 29)
							{
								focusKentiku = 70;
								newsText = LT("　ただいま入ったﾆｭｰｽによると、一部の地域に<0>,<1>,<2>が密集して、周囲が最強の専門街である『<3>』に指定され、地価と商品価格が猛烈に跳ね上がった模様。", LT("映画館") + "\t" + LT("ﾃｰﾏﾊﾟｰｸ") + "\t" + LT("ｼｮｯﾋﾟﾝｸﾞ施設") + "\t" + LT(SenmonName[SenmonIndexPoint[senmonIndex]]));
								AddNews(text, newsText, 1);
							}
							else
							{
								// The default case reads the first three point numbers of
								// SenmonKentikuP for the district and converts each through
								// KentikuPointIndex to a type index for its name. The first one
								// also becomes the focus.
								focusKentiku = SenmonKentikuP[SenmonIndexPoint[senmonIndex]][0];
								newsText = LT("　ただいま入ったﾆｭｰｽによると、一部の地域に<0>,<1>,<2>が密集して、周囲が『<3>』に指定され、地価と商品価格が跳ね上がった模様。", LT(KentikuName[KentikuPointIndex[SenmonKentikuP[SenmonIndexPoint[senmonIndex]][0]]]) + "\t" + LT(KentikuName[KentikuPointIndex[SenmonKentikuP[SenmonIndexPoint[senmonIndex]][1]]]) + "\t" + LT(KentikuName[KentikuPointIndex[SenmonKentikuP[SenmonIndexPoint[senmonIndex]][2]]]) + "\t" + LT(SenmonName[SenmonIndexPoint[senmonIndex]]));
								AddNews(text, newsText, 1);
							}
						}
						CommonCode(1, 0, 0);
						// focusKentiku holds a point number, so it is converted through
						// KentikuPointIndex before being stored as the type index in EventKentiku.
						if (focusKentiku >= 0)
						{
							EventKentiku = KentikuPointIndex[focusKentiku];
						}
					}
					// Mode 10: town scale up. TownScale only rises while below 4, so it never goes
					// past 4. At 4 the event is consumed with no output. ObjecRefresh is set right
					// after the scale changes.
					if (EventMode[i] == 10)
					{
						if (TownScale < 4)
						{
							TownScale++;
							ObjecRefresh = 1;
							EventGraphic = 0;
							EventGChange(4, EventGraphic);
							EventStringCenter = -1;
							EventActionMode = 2;
							EventDrawHuman = 1;
							text = LT("街の規模がアップして|『<0>』になりました!!|おめでとうございます!!", LT(ScaleName[TownScale]));
							AddKaiwa(text, 0, 0, 14, 3);
							ModeForm = 29;
							SoundPlay(1, 2);
							AddMessage(0, -1, LT("<0>になりました", LT(ScaleName[TownScale])));
						}
					}
					// Mode 11: guide dialogue. Sub-kinds 4, 5, 7, 8, 9 and 10 also set
					// SenmonEnabled to 1 for a fixed specialty through SenmonIndexPoint. Sub-kinds
					// 27 and 29 speak as the resident in EventSuzi2, using that resident's job,
					// name, face and body.
					if (EventMode[i] == 11)
					{
						if (EventSuzi == 0)
						{
							AddKaiwa("ついにこの街に『専門街』が誕生しました!!/専門街とは、いくつかの建物が密集した地域に与えられる名称です。/専門街に指定されると周囲の建物の地価や商品価格が大幅ｱｯﾌﾟします!!/今後もいっぱい専門街が誕生するといいですね。/一度発見した専門街は一覧メニューの専門街辞典に掲載されます。まだ隠された専門街があるかもしれません。", 0);
						}
						else if (EventSuzi == 1)
						{
							AddKaiwa("いま入った情報によると、私達の街が 4年に一度の世界的なスポーツの祭典、/『国際ピック』の候補地に選定されたようです。/開催は 8月ですので、それまでに世界にこの街をアピールしておきたいですね。", 0);
						}
						else if (EventSuzi == 2)
						{
							AddKaiwa("先ほど国際電話がありまして。私達の街が 4年に一度の世界的なサッカー大会、/『ワールドサッカー大会』の候補地に選定されたようです。/開催は 8月ですので、それまで世界にこの街をアピールしておきたいですね。", 0);
						}
						else if (EventSuzi == 3)
						{
							AddKaiwa("この夏の流行が起きましたね。住民の能力ｱｯﾌﾟは夏だけのものですが、この期間に新しい職業を発見したり、/いままで転職に失敗した職業に挑むのもいいと思います。", 0);
						}
						else if (EventSuzi == 4)
						{
							AddKaiwa(LT("先日、休暇を利用して財閥サミットに出席してきたのですが…/<0>の情報を手に入れることができました!!/専門街辞典を見て挑戦してみましょう。", LT("とってもオシャレな専門街")), 0);
							AddMessage(0, -1, "専門街辞典が追加されました");
							SenmonEnabled[SenmonIndexPoint[7]] = 1;
						}
						else if (EventSuzi == 5)
						{
							AddKaiwa(LT("先日、休暇を利用して財閥サミットに出席してきたのですが…/<0>の情報を手に入れることができました!!/専門街辞典を見て挑戦してみましょう。", LT("子供たちに人気な専門街")), 0);
							AddMessage(0, -1, "専門街辞典が追加されました");
							SenmonEnabled[SenmonIndexPoint[12]] = 1;
						}
						else if (EventSuzi == 6)
						{
							AddKaiwa("おめでとうございます!!|ついに全国 1位の公示地価に輝きましたね!!/私の友人の間でもあんなセレブな街で暮らしたい…と評判になってるんですよ。/もし『住宅誘致』が足りない場合はひとつ建ててみるといいかもしれませんね。", 0);
						}
						else if (EventSuzi == 7)
						{
							AddKaiwa(LT("先日、休暇を利用して財閥サミットに出席してきたのですが…/<0>の情報を手に入れることができました!!/専門街辞典を見て挑戦してみましょう。", LT("ハイテク機器に関する専門街")), 0);
							AddMessage(0, -1, "専門街辞典が追加されました");
							SenmonEnabled[SenmonIndexPoint[21]] = 1;
						}
						else if (EventSuzi == 8)
						{
							AddKaiwa(LT("先日、休暇を利用して財閥サミットに出席してきたのですが…/<0>の情報を手に入れることができました!!/専門街辞典を見て挑戦してみましょう。", LT("ノリの良い専門街")), 0);
							AddMessage(0, -1, "専門街辞典が追加されました");
							SenmonEnabled[SenmonIndexPoint[27]] = 1;
						}
						else if (EventSuzi == 9)
						{
							AddKaiwa("夏休みを利用して図書館で自習をしてたのですが…/とても勉強に役立つ専門街の情報を手に入れることができました!!/専門街辞典を見て挑戦してみましょう。", 0);
							AddMessage(0, -1, "専門街辞典が追加されました");
							SenmonEnabled[SenmonIndexPoint[10]] = 1;
						}
						else if (EventSuzi == 10)
						{
							KeyDown[5] = 0;
							AddKaiwa("お花見中に仲良くなった若者から聞いたのですが…/とってもITな専門街の情報を手に入れることができました!!/専門街辞典を見て挑戦してみましょう。", 0);
							AddMessage(0, -1, "専門街辞典が追加されました");
							SenmonEnabled[SenmonIndexPoint[26]] = 1;
						}
						else if (EventSuzi == 27)
						{
							HumanIndex = EventSuzi2;
							AddKaiwa("どうも、こんにちわ。/貯金がたまったので、そろそろマンションに建て替えようかと思ってるのですが…/家の前の道路があぜ道なので建築許可がおりません…/資金に余裕ができたらぜひ私の家の前を舗装道路に敷きなおして下さい!!お願いします。", 0, 1, 14, 4, LT(JobName[ZyuminJobIndex[HumanZyumin[HumanIndex]]]) + " " + LT("<0>さん", ZyuminName[HumanZyumin[HumanIndex]]), HumanFace(HumanIndex), HumanBody(HumanIndex));
						}
						else if (EventSuzi == 29)
						{
							HumanIndex = EventSuzi2;
							AddKaiwa("どうも、こんにちわ。/貯金がかなりの額になったのでついにマンションから大豪邸に建て替えようかと思うのですが…/せっかくなので家の前の道路を大豪邸にピッタリなレンガ道にして頂けませんか…？/資金に余裕ができたらで良いのでぜひ私の家の前をレンガ道に敷きなおして下さい!!お願いします。", 0, 1, 14, 4, LT(JobName[ZyuminJobIndex[HumanZyumin[HumanIndex]]]) + " " + LT("<0>さん", ZyuminName[HumanZyumin[HumanIndex]]), HumanFace(HumanIndex), HumanBody(HumanIndex));
						}
					}
					// Mode 12: level up. The level is increased before the text is built, and the
					// shown level is the stored value + 1. Example: stored 0 becomes 1 and reads
					// "Lv.2" with the level-1 suffix. Stored values of 5 or more get no suffix
					// line.
					if (EventMode[i] == 12)
					{
						SoundPlay(1, 3);
						KentikuIndex = EventSuzi;
						KentikuLevel[KentikuIndex]++;
						EventStringCenter = -1;
						text = LT("<0>が Lv.<1>にｱｯﾌﾟ|商品価格や客への影響などが", LT(KentikuName[KentikuIndex]) + "\t" + (KentikuLevel[KentikuIndex] + 1));
						if (KentikuLevel[KentikuIndex] == 1)
						{
							text += LT("|全体的にﾊﾟﾜｰｱｯﾌﾟしました!!");
						}
						else if (KentikuLevel[KentikuIndex] == 2)
						{
							text += LT("|さらにﾊﾟﾜｰｱｯﾌﾟしました!!");
						}
						else if (KentikuLevel[KentikuIndex] == 3)
						{
							text += LT("|とてもﾊﾟﾜｰｱｯﾌﾟしました!!");
						}
						else if (KentikuLevel[KentikuIndex] == 4)
						{
							text += LT("|限界までﾊﾟﾜｰｱｯﾌﾟしました!!");
						}
						AddKaiwa(text, 0, 0, 14, 3);
						EventGraphic = 0;
						EventGChange(4, EventGraphic);
						EventKentiku = KentikuIndex;
						EventDrawBanzai = 1;
						ModeForm = 29;
						KeyAnimeT = 0;
					}
					// Mode 13: found treasure. Sub-kinds 1 to 4 queue 500, 1000, 3000 or 9999
					// through EventNextShikin with mode 6. Other values leave text empty and
					// EventNextShikin unchanged.
					if (EventMode[i] == 13)
					{
						text = string.Empty;
						int graphic = 0;
						if (EventSuzi >= 1 && EventSuzi <= 4)
						{
							graphic = 0;
							string treasureName = string.Empty;
							if (EventSuzi == 1)
							{
								EventNextShikin = 500;
								treasureName = "小判";
							}
							else if (EventSuzi == 2)
							{
								EventNextShikin = 1000;
								treasureName = "金塊";
							}
							else if (EventSuzi == 3)
							{
								EventNextShikin = 3000;
								treasureName = "金の延べ棒";
							}
							else if (EventSuzi == 4)
							{
								EventNextShikin = 9999;
								treasureName = "ﾀﾞｲﾔﾓﾝﾄﾞ";
							}
							EventNextShikinMode = 6;
							text = LT("なんと林の中から<0>分の|<1>が発見されました!!|おめでとうございます", YEN("万円", EventNextShikin) + "\t" + LT(treasureName));
						}
						AddKaiwa(text, 0, 0, 15, 3);
						// graphic is 0 on every path here, so EventGraphic becomes 0 and sound 2
						// plays. The sound 5 branch is used only if graphic is set otherwise.
						EventGraphic = graphic;
						if (EventGraphic == 0)
						{
							SoundPlay(1, 2);
						}
						else
						{
							SoundPlay(1, 5);
						}
						EventGChange(4, EventGraphic);
						EventDrawHuman = 1;
						ModeForm = 29;
					}
					// Mode 14: yearly land price ranking. The scan keeps the enabled bill with
					// BillKouzi 0, KentikuMode 2 and the highest MapNedan. The strict < keeps the
					// earliest bill among equal prices, and a price of 0 or below is never chosen
					// because topPrice starts at 0. amount is the found flag; with no candidate
					// nothing is shown.
					if (EventMode[i] == 14)
					{
						KeyDown[5] = 0;
						int topPrice = 0;
						amount = 0;
						BillIndex = 0;
						for (int l = 0; l < BillMax; l++)
						{
							if (BillEnabled[l] == 1 && BillKouzi[l] == 0 && KentikuMode[BillKentiku[l]] == 2 && topPrice < MapNedan(BillPointX[l], BillPointY[l]))
							{
								topPrice = MapNedan(BillPointX[l], BillPointY[l]);
								BillIndex = l;
								amount = 1;
							}
						}
						if (amount == 1)
						{
							text = LT("今年の全国公示地価ランキングが発表されました。/");
							// HelpTalk[6] makes the explanation appear only with the first ranking
							// and stays 1 afterwards.
							if (HelpTalk[6] == 0)
							{
								HelpTalk[6] = 1;
								text += LT("これは会社の土地価格が対象のﾗﾝｷﾝｸﾞで、上位に食い込むと政府からﾎﾞｰﾅｽをもらえることがあります。/なお、土地の価格は周囲に森林があったり、建物の組み合わせで上昇します。/");
							}
							int price = MapNedan(BillPointX[BillIndex], BillPointY[BillIndex]);
							text += LT("私達の街で一番地価の高かったのは、<0> <1>でした。/全国でのランキングは…", LT(KentikuName[BillKentiku[BillIndex]]) + "\t" + BillName[BillIndex]);
							// The rank falls in steps as price rises and defaults to 101 below
							// 120. Examples: 575 gives 10 - 150 / 100 = 9; 400 gives 40 - 3000 /
							// 250 = 28; 250 gives 80 - 2000 / 100 = 60; 150 gives 100 - 600 / 80 =
							// 93; 750 and above give 1.
							int rank = 101;
							if (price >= 750)
							{
								rank = 1;
							}
							else if (price >= 700)
							{
								rank = 2;
							}
							else if (price >= 650)
							{
								rank = 3;
							}
							else if (price >= 600)
							{
								rank = 4;
							}
							else if (price >= 550)
							{
								rank = 10 - (price - 550) * 6 / 100;
							}
							else if (price >= 300)
							{
								rank = 40 - (price - 300) * 30 / 250;
							}
							else if (price >= 200)
							{
								rank = 80 - (price - 200) * 40 / 100;
							}
							else if (price >= 120)
							{
								rank = 100 - (price - 120) * 20 / 80;
							}
							FormTime = 0;
							EventGraphic = 0;
							EventGChange(4, EventGraphic);
							EventKentiku = BillKentiku[BillIndex];
							// The rank and price are stored before switching to ModeForm 43, which
							// the dialogue also receives as its next mode.
							ZaibatuKonkaiRank = rank;
							ZaibatuKonkaiTikaNedan = price;
							ModeForm = 43;
							AddKaiwa(text, ModeForm);
						}
					}
					// Mode 15: the outcome of a hosted sports bid. The DebugCode values set along
					// the way are printed by the catch block, so an exception report shows the
					// last step reached. senmonFound counts the SenmonPointList entries that are
					// above 0.
					if (EventMode[i] == 15)
					{
						DebugCode = 60000;
						int senmonFound = 0;
						for (int l = 0; l < SenmonMax; l++)
						{
							if (SenmonPointList[l] > 0)
							{
								senmonFound++;
							}
						}
						text = string.Empty;
						if (EventSuzi == 0)
						{
							text = LT(" 4年に一度の世界的なスポーツの祭典『国際ピック』の開催地が発表されたようです…/私達の街も候補地に入っていましたが…");
							// Sub-kind 0 requires certain job and company counts plus at least 5
							// found specialties. Any other sub-kind uses the second bid with more
							// required companies and at least 8 specialties. Both checks read
							// JobPointMax and KaishaPListMax by fixed index.
							if (JobPointMax[38] > 0 && (JobPointMax[29] > 0 || JobPointMax[44] > 0) && (JobPointMax[40] > 1 || JobPointMax[26] > 0) && KaishaPListMax[49] > 0 && KaishaPListMax[32] > 0 && senmonFound >= 5)
							{
								// On success of the first bid, every KentikuMode 2 type gets 2 +
								// Rndm(2) added to each of four KentikuUpSeikaku values (capped at
								// 100), Rndm(3) / 2 added to KentikuUpKenkyu (capped at 5), and
								// Rndm(2) added to KentikuUpHanbai (capped at 30). Each cap is
								// applied right after its add.
								for (int l = 0; l < KentikuMax; l++)
								{
									if (KentikuMode[l] == 2)
									{
										for (int j = 0; j < 4; j++)
										{
											KentikuUpSeikaku[l][0 + j] += (sbyte)(2 + Rndm(2));
											if (KentikuUpSeikaku[l][0 + j] > 100)
											{
												KentikuUpSeikaku[l][0 + j] = 100;
											}
											KentikuUpKenkyu[l][0 + j] += (sbyte)(Rndm(3) / 2);
											if (KentikuUpKenkyu[l][0 + j] > 5)
											{
												KentikuUpKenkyu[l][0 + j] = 5;
											}
										}
										KentikuUpHanbai[l] += (sbyte)(Rndm(2) / 1);
										if (KentikuUpHanbai[l] > 30)
										{
											KentikuUpHanbai[l] = 30;
										}
									}
								}
								EventGraphic = 0;
								EventNextShikin = 2500;
								// The result text goes into KaiwaNextEvent, to follow the
								// announcement queued at the end of the mode. The payout is queued
								// through EventNextShikin: 2500 for this bid and 3500 for the
								// other.
								KaiwaNextEvent = LT("なんと国際ピックが|私達の街で開催されました!!/イベントは無事に成功して|街中の全ての建物の能力が|ほのかにﾊﾟﾜｰｱｯﾌﾟしました/また経済効果として|<0>の収入がありました", YEN("万円", EventNextShikin));
								AddMessage(0, -1, "国際ピックが開催されました");
							}
							else
							{
								EventGraphic = 1;
								KaiwaNextEvent = LT("残念ながら開催地から|もれてしまいました…/4年後こそは|誘致したいですね…");
							}
						}
						else
						{
							DebugCode = 60010;
							text = LT(" ついに4年に一度の世界的なサッカーイベント『ワールドサッカー大会』の開催地が発表されたようです…/私達の街も候補地に入っていたのですが…");
							if (JobPointMax[38] > 0 && (JobPointMax[29] > 0 || JobPointMax[45] > 0) && (JobPointMax[40] > 1 || JobPointMax[24] > 0) && KaishaPListMax[63] > 0 && KaishaPListMax[40] > 0 && KaishaPListMax[46] > 0 && KaishaPListMax[66] > 0 && senmonFound >= 8)
							{
								DebugCode = 60012;
								// On success of the second bid, every record with ZyuminEnabled 3
								// gains Rndm(2) walk range (capped at 50). Each of its four stats
								// gains 2 + Rndm(2) in ZyuminParaNow_ and 1 + Rndm(2) in
								// ZyuminParaMoto, both capped at 100.
								for (int l = 0; l < ZyuminMax; l++)
								{
									DebugCode = 60014;
									if (ZyuminEnabled[l] == 3)
									{
										DebugCode = 60016;
										ZyuminWalkLong[l] += (sbyte)Rndm(2);
										if (ZyuminWalkLong[l] > 50)
										{
											ZyuminWalkLong[l] = 50;
										}
										DebugCode = 60018;
										for (int j = 0; j < 4; j++)
										{
											ZyuminParaNow_[l][0 + j] += (sbyte)(2 + Rndm(2));
											ZyuminParaMoto[l][0 + j] += (sbyte)(1 + Rndm(2));
											DebugCode = 60030;
											if (ZyuminParaNow_[l][0 + j] > 100)
											{
												ZyuminParaNow_[l][0 + j] = 100;
											}
											DebugCode = 60050;
											if (ZyuminParaMoto[l][0 + j] > 100)
											{
												ZyuminParaMoto[l][0 + j] = 100;
											}
										}
									}
								}
								DebugCode = 60060;
								EventGraphic = 0;
								EventNextShikin = 3500;
								KaiwaNextEvent = LT("なんとﾜｰﾙﾄﾞｻｯｶｰ大会が|私達の街で開催されました!!/イベントは大成功して|街中の全ての住民の能力が|ほのかにﾊﾟﾜｰｱｯﾌﾟしました/また経済効果として|<0>の収入がありました", YEN("万円", EventNextShikin));
								AddMessage(0, -1, "ﾜｰﾙﾄﾞｻｯｶｰ大会が開催されました");
							}
							else
							{
								EventGraphic = 1;
								KaiwaNextEvent = LT("残念ながら開催地から|もれてしまいました…/4年後こそは|誘致したいですね…");
							}
						}
						DebugCode = 60060;
						// EventGraphic 0 marks a success in both bids. IzyuList[30] is set only
						// once, so IzyuMax is incremented only on the first success of either bid.
						if (EventGraphic == 0 && IzyuList[30] == 0)
						{
							IzyuList[30] = 1;
							IzyuMax++;
						}
						EventGChange(4, EventGraphic);
						EventDrawHuman = 1;
						// The announcement goes to next mode 29, and ModeForm is set to 8 after it
						// is queued.
						AddKaiwa(text, 29);
						ModeForm = 8;
					}
					if (EventMode[i] == 16)
					{
						// Mode 16: harvest from fruit trees. goodYear comes out 1 about one time
						// in three (Rndm(100) < 33).
						text = LT("各地に植えた『実のなる木』の収穫の季節を迎えました。今年の出来はどうでしょうか…");
						int goodYear = 0;
						int harvest = 0;
						int[] itemCount = new int[32];
						if (Rndm(100) < 33)
						{
							goodYear = 1;
						}
						// The harvest count grows with the number of placed trees counted in
						// KaishaPListMax[81]: count / 3 + 1 plus Rndm(3), clamped to 1 to 12. A
						// good year doubles it but caps it at 15. Example: 10 trees and a roll of
						// 2 give 6, or 12 in a good year. A base of 12 gives 15, not 24.
						harvest = KaishaPListMax[81] / 3 + 1;
						harvest += Rndm(3);
						if (harvest < 1)
						{
							harvest = 1;
						}
						if (harvest > 12)
						{
							harvest = 12;
						}
						if (goodYear == 1)
						{
							harvest *= 2;
							if (harvest > 15)
							{
								harvest = 15;
							}
						}
						// Each harvested unit rebuilds TList from the enabled items. Items with
						// ItemPoint 7 or less are entered twice, doubling their odds. Example:
						// item A (point 3) and item B (point 9) give A, A, B, so A has a 2 in 3
						// chance. itemCount has 32 entries, indexed by item.
						for (int l = 0; l < harvest; l++)
						{
							TListMax = 0;
							for (int j = 0; j < ItemMax; j++)
							{
								if (ItemEnabled[j] > 0)
								{
									if (ItemPoint[j] <= 7)
									{
										TList[TListMax++] = j;
										TList[TListMax++] = j;
									}
									else
									{
										TList[TListMax++] = j;
									}
								}
							}
							itemCount[TList[Rndm(TListMax)]]++;
						}
						if (Rndm(4) == 0 && KaishaPListMax[81] >= 10)
						{
						}
						if (Rndm(4) == 0 && KaishaPListMax[81] >= 15)
						{
						}
						// EventCall[54] counts harvests. From the third harvest on, on even
						// counts, there is a 40% chance that harvest is set to 0. The items
						// already rolled into itemCount are then discarded, because they are only
						// added inside the harvest > 0 branch.
						EventCall[54]++;
						if (EventCall[54] > 2 && EventCall[54] % 2 == 0 && Rndm(100) < 40)
						{
							harvest = 0;
						}
						KaiwaNextEvent = string.Empty;
						if (harvest > 0)
						{
							EventGraphic = 0;
							if (goodYear == 1)
							{
								KaiwaNextEvent += LT("なんと今年は豊作でした!!|");
							}
							KaiwaNextEvent += LT("収穫した実の中から|");
							// The message lists the rolled count, then the count is trimmed so
							// that ItemHave stops at 99. Example: holding 97 and rolling 4 shows 4
							// but adds 2.
							for (int l = 0; l < ItemMax; l++)
							{
								if (itemCount[l] > 0)
								{
									KaiwaNextEvent += LT("ｱｲﾃﾑ <0> <1>個|", LT(ItemName[l]) + "\t" + itemCount[l]);
									if (ItemHave[l] + itemCount[l] > 99)
									{
										itemCount[l] = 99 - ItemHave[l];
									}
									ItemHave[l] += (sbyte)itemCount[l];
								}
							}
							KaiwaNextEvent += LT("を発見しました!!");
							AddMessage(0, -1, "実のなる木の収穫がありました");
						}
						else
						{
							EventGraphic = 1;
							KaiwaNextEvent = LT("なんと今年は凶作でした|収穫した実の中にｱｲﾃﾑが|見つかりませんでした…");
							AddMessage(0, -1, "今年は凶作でした…");
						}
						EventGChange(4, EventGraphic);
						EventDrawHuman = 1;
						AddKaiwa(text, 29);
						ModeForm = 8;
					}
					// Mode 17: summer trend. EventCall[55] counts calls. The first two draw from
					// Rndm(7), later ones from Rndm(8). Values up to 6 pick a trend; a larger
					// value falls to the no-effect news.
					if (EventMode[i] == 17)
					{
						EventCall[55]++;
						int trend = 0;
						trend = ((EventCall[55] > 2) ? Rndm(8) : Rndm(7));
						if (trend <= 6)
						{
							EventGraphic = 0;
							switch (trend)
							{
							case 0:
								AddNews(LT("この夏の流行"), "　今週放送されたテレビ番組によると、この夏は脳を鍛えるｹﾞｰﾑｿﾌﾄが流行するようです。|  このﾌﾞｰﾑにより一時的に住民達のIQが大幅にｱｯﾌﾟするようです。");
								AddMessage(0, -1, "夏の間 住民全員の IQ がｱｯﾌﾟ");
								EventTownsNextKaiwa = LT("夏のあいだ住民全員の| IQ が大幅ｱｯﾌﾟします|おめでとうございます!!");
								// TownPlusPara indices 0 to 3 follow the four resident stats named
								// in the messages. A single-stat trend sets 22, a pair sets 15
								// each and all four set 14 each. Only the indices a case names are
								// written; the others keep their previous values.
								TownPlusPara[0] = 22;
								break;
							case 1:
								AddNews(LT("この夏の流行"), "　今週放送されたテレビ番組によると、この夏はｽｰﾂを買うことが流行するようです。|  このﾌﾞｰﾑにより心が引き締まった住民達の勤勉さが一時的に大幅にｱｯﾌﾟするようです。");
								AddMessage(0, -1, "夏の間 住民全員の勤勉がｱｯﾌﾟ");
								EventTownsNextKaiwa = LT("夏のあいだ住民全員の|勤勉が大幅ｱｯﾌﾟします|おめでとうございます!!");
								TownPlusPara[1] = 22;
								break;
							case 2:
								AddNews(LT("この夏の流行"), "　今週放送されたテレビ番組によると、この夏はｵｼｬﾚなﾌｧｯｼｮﾝが流行するようです。|  このﾌﾞｰﾑにより住民達の心もｳｷｳｷとして魅力が一時的に大幅にｱｯﾌﾟするようです。");
								AddMessage(0, -1, "夏の間 住民全員の魅力がｱｯﾌﾟ");
								EventTownsNextKaiwa = LT("夏のあいだ住民全員の|魅力が大幅ｱｯﾌﾟします|おめでとうございます!!");
								TownPlusPara[2] = 22;
								break;
							case 3:
								AddNews(LT("この夏の流行"), "　今週放送されたテレビ番組によると、この夏はﾚｵﾙﾄﾞﾀﾞﾋﾞﾝﾁの映画が流行するようです。|  このﾌﾞｰﾑにより住民達の隠された一面が開花して才能が一時的に大幅にｱｯﾌﾟするようです。");
								AddMessage(0, -1, "夏の間 住民全員の才能がｱｯﾌﾟ");
								EventTownsNextKaiwa = LT("夏のあいだ住民全員の|才能が大幅ｱｯﾌﾟします|おめでとうございます!!");
								TownPlusPara[3] = 22;
								break;
							case 4:
								AddNews(LT("この夏の流行"), "　今週放送されたテレビ番組によると、この夏は弁護士ﾄﾞﾗﾏの影響で法律を学ぶことが流行するようです。|  このﾌﾞｰﾑにより住民達が知性的な顔立ちになり一時的に IQ と魅力がｱｯﾌﾟするようです。");
								AddMessage(0, -1, "夏の間 IQ と 魅力がｱｯﾌﾟ");
								EventTownsNextKaiwa = LT("夏のあいだ住民全員の| IQ と魅力がｱｯﾌﾟします|おめでとうございます!!");
								TownPlusPara[0] = 15;
								TownPlusPara[2] = 15;
								break;
							case 5:
								AddNews(LT("この夏の流行"), "　今週放送されたテレビ番組によると、この夏はｻﾗﾘｰﾏﾝが発明家になるﾄﾞｷｭﾒﾝﾀﾘｰ番組が大人気になったようです。|  このﾌﾞｰﾑにより住民達も地道に頑張りながら隠れた才能を見つける努力をして、一時的に勤勉と才能がｱｯﾌﾟするようです。");
								AddMessage(0, -1, "夏の間 勤勉と才能がｱｯﾌﾟ");
								EventTownsNextKaiwa = LT("夏のあいだ住民全員の|勤勉と才能がｱｯﾌﾟします|おめでとうございます!!");
								TownPlusPara[1] = 15;
								TownPlusPara[3] = 15;
								break;
							case 6:
								AddNews(LT("この夏の流行"), "　今週放送されたテレビ番組によると、この夏は感動巨編映画が大ﾋｯﾄするようです。|  このﾌﾞｰﾑにより人々が明日への希望に満ち溢れ、住民達の全ての能力が一時的にｱｯﾌﾟするようです。");
								AddMessage(0, -1, "夏の間 住民全員の全才能がｱｯﾌﾟ");
								EventTownsNextKaiwa = LT("夏のあいだ住民全員の|全ての能力がｱｯﾌﾟします|おめでとうございます!!");
								TownPlusPara[0] = 14;
								TownPlusPara[1] = 14;
								TownPlusPara[2] = 14;
								TownPlusPara[3] = 14;
								break;
							}
							EventTownsNextGraph = 0;
							EventGChange(4, EventGraphic);
							EventDrawHuman = 1;
							// Both outcomes queue the same magazine dialogue with next mode 29 and
							// set KaiwaNextNews to 0. Only the positive outcome also sets a
							// graphic and EventTownsNextKaiwa.
							AddKaiwa(LT("ﾀｳﾝｽﾞｳｫｰｶｰの最新号|「<0>」が発行されました。", LT("この夏の流行")), 29);
							KaiwaNextNews = 0;
						}
						else
						{
							AddNews(LT("この夏の流行"), LT("　今週放送されたテレビ番組によると、この夏は目立ったﾋｯﾄ商品もなく、住民達の生活には何も影響がないだろうということでした…"));
							AddKaiwa(LT("ﾀｳﾝｽﾞｳｫｰｶｰの最新号|「<0>」が発行されました。", LT("この夏の流行")), 29);
							KaiwaNextNews = 0;
						}
					}
					// Mode 18: a tournament closes. TaikaiZikkoIndex selects the running
					// tournament, and what happens depends on its TaikaiPoint.
					if (EventMode[i] == 18)
					{
						// For TaikaiPoint 4, the tournament's score TaikaiTokuten[..][0] is raised
						// by less the higher it already is. Up to 100 it gains 30 + Rndm(10) × 4,
						// up to 200 10 + Rndm(10) × 3, up to 300 5 + Rndm(5) × 3, and above that 1
						// + Rndm(10). Mode 20 adds the score at TaikaiPointIndex[4] to its
						// purchase limit.
						if (TaikaiZikkoIndex >= 0 && TaikaiPoint[TaikaiZikkoIndex] == 4)
						{
							if (TaikaiTokuten[TaikaiZikkoIndex][0] <= 100)
							{
								amount = 30 + Rndm(10) * 4;
							}
							else if (TaikaiTokuten[TaikaiZikkoIndex][0] <= 200)
							{
								amount = 10 + Rndm(10) * 3;
							}
							else if (TaikaiTokuten[TaikaiZikkoIndex][0] <= 300)
							{
								amount = 5 + Rndm(5) * 3;
							}
							else
							{
								amount = 1 + Rndm(10);
							}
							TaikaiTokuten[TaikaiZikkoIndex][0] += amount;
							text = LT("どうも、この度は<0>の開催ありがとうございました。/おかげさまで次回からの基本の買取量が<1>アップできました。/次にお伺いする日を楽しみにしています。さよなら", LT(TaikaiName[TaikaiZikkoIndex]) + "\t" + amount);
							AddKaiwa(text, ModeForm, 1, 14, 4, "ﾊﾟﾝﾌﾟｷﾝ商事", 56, 18);
						}
						// For TaikaiPoint 9, a closing line is picked by Rndm(20) bands (up to 6,
						// up to 12, up to 18, otherwise), and AddEvent(21, 0, 0) queues the mode
						// 21 reward.
						if (TaikaiZikkoIndex >= 0 && TaikaiPoint[TaikaiZikkoIndex] == 9)
						{
							text = LT("やあ、すばらしいイベントを開催してくれてありがとう。/");
							amount = Rndm(20);
							if (amount <= 6)
							{
								text += LT("僕の心のバッテリーもフル充電できました。/");
							}
							else if (amount <= 12)
							{
								text += LT("ボクの思い出メモリーもショート直前です。/");
							}
							else if (amount <= 18)
							{
								text += LT("ぼくの思い出フォルダも容量オーバーぎみです。/");
							}
							else
							{
								text += LT("わいの思い出CD-Rも容量まんたんモジャ。/");
							}
							text += LT("こちらささやかなお礼となります。");
							AddKaiwa(text, ModeForm, 1, 14, 4, "カイロくん", 63, 45);
							AddEvent(21, 0, 0);
						}
						AddMessage(0, -1, LT("<0>が閉幕", LT(TaikaiName[TaikaiZikkoIndex])));
						// TaikaiZikkoIndex is set back to -1 only after the closing message has
						// read its name.
						TaikaiZikkoIndex = -1;
					}
					// Mode 19: job mastery. An enabled resident gets the mastery dialogue and
					// ModeForm 29. Otherwise AddKenkyuMax receives the four JobMasterKenkyu values
					// for that resident's job, with no dialogue.
					if (EventMode[i] == 19)
					{
						HumanIndex = EventSuzi;
						if (HumanEnabled[HumanIndex] > 0)
						{
							EventGraphic = 3;
							EventGChange(4, EventGraphic);
							EventActionMode = 3;
							EventZyumin = HumanZyumin[HumanIndex];
							SoundPlay(1, 2);
							AddKaiwa(LT("<0>さんが|職業『<1>』を極めました!!", ZyuminName[HumanZyumin[HumanIndex]] + "\t" + LT(JobName[ZyuminJobIndex[HumanZyumin[HumanIndex]]])), 0, 0, 15, 3);
							ModeForm = 29;
						}
						else
						{
							AddKenkyuMax(HumanIndex, JobMasterKenkyu[ZyuminJobIndex[HumanZyumin[HumanIndex]]][0], JobMasterKenkyu[ZyuminJobIndex[HumanZyumin[HumanIndex]]][1], JobMasterKenkyu[ZyuminJobIndex[HumanZyumin[HumanIndex]]][2], JobMasterKenkyu[ZyuminJobIndex[HumanZyumin[HumanIndex]]][3]);
						}
					}
					// Mode 20: research point buyer. The branch runs only when the four research
					// categories total more than 0; otherwise the slot is cleared with no output.
					if (EventMode[i] == 20 && KenkyuPoint[0] + KenkyuPoint[1] + KenkyuPoint[2] + KenkyuPoint[3] > 0)
					{
						EventCall[24]++;
						// From the third visit on, when TimeDay >= 102 and Shikin > 2500, there is
						// a one in three chance the buyer refuses this time. The visit counter is
						// reset, EventCall[25] is set to 1 for a larger limit next time, and
						// EventCall[57] is set to 9 + Rndm(3).
						if (EventCall[24] >= 3 && Rndm(3) == 0 && TimeDay >= 102 && Shikin > 2500)
						{
							EventCall[24] = 0;
							EventCall[25] = 1;
							EventCall[57] = 9 + Rndm(3);
							text = LT("こんにちわ。|研究ﾎﾟｲﾝﾄの買取りに来たのですが…/ご覧の通り背中の風呂敷が破けてしまったため、今回は買取できません…ごめんなさい。/次回は早めに来ますし、たっぷり買い取りたいと思いますので研究ﾎﾟｲﾝﾄを貯めていて下さいね。");
							AddKaiwa(text, ModeForm, 1, 14, 4, "ﾊﾟﾝﾌﾟｷﾝ商事", 56, 18);
						}
						else
						{
							// The per-category prices and amounts are reset before each purchase,
							// so nothing carries over from an earlier visit.
							KaitoriKati[0] = 0;
							KaitoriKati[1] = 0;
							KaitoriKati[2] = 0;
							KaitoriKati[3] = 0;
							KaitoriPoint[0] = 0;
							KaitoriPoint[1] = 0;
							KaitoriPoint[2] = 0;
							KaitoriPoint[3] = 0;
							KenkyuKaitoriNow = 0;
							EventCall[23]++;
							int bonusMode = 0;
							// Purchase limit = 120 + TownScale × 80. Low funds (Shikin < 500), or
							// a one in four chance from the second counted visit on, adds 120 and
							// resets EventCall[23]. After a refusal the limit is multiplied by
							// 2.3. Example: TownScale 2 gives 280, then 400 with the extra, then
							// 920 after a refusal. The tournament score is added last.
							KenkyuKaitoriMax = 120 + TownScale * 80;
							if (Shikin < 500 || EventCall[23] >= 2 && Rndm(4) == 0)
							{
								EventCall[23] = 0;
								bonusMode = 1;
								KenkyuKaitoriMax += 120;
							}
							if (EventCall[25] == 1)
							{
								EventCall[25] = 0;
								bonusMode = 2;
								KenkyuKaitoriMax = KenkyuKaitoriMax * 230 / 100;
							}
							KenkyuKaitoriMax += TaikaiTokuten[TaikaiPointIndex[4]][0];
							// Between 15 and 26 price points are placed one at a time on random
							// categories, each capped at 9. Four caps of 9 hold 36, more than the
							// value can reach, so the loop always ends. Each category then gets
							// +1, giving final prices of 1 to 10.
							value = 15 + Rndm(12);
							if (value > 36)
							{
								value = 36;
							}
							while (value > 0)
							{
								pick = Rndm(4);
								if (KaitoriKati[pick] < 9)
								{
									KaitoriKati[pick]++;
									value--;
								}
							}
							KaitoriKati[0]++;
							KaitoriKati[1]++;
							KaitoriKati[2]++;
							KaitoriKati[3]++;
							KenkyuKaitoriNedan = 0;
							text = string.Empty;
							// HelpTalk[10] picks the first-visit greeting once; later visits use
							// the short greeting. The bonus phrase follows bonusMode, where 2
							// (after a refusal) takes precedence over 1.
							if (HelpTalk[10] == 0)
							{
								HelpTalk[10] = 1;
								text = LT("はじめまして。|私は全国をまわりながら各地の研究ﾎﾟｲﾝﾄを買い取っている者です。/発見された研究ﾎﾟｲﾝﾄを私にゆずって頂ければぐっと資金繰りに協力できると思います。");
							}
							else
							{
								text = LT("こんにちわ。|研究ﾎﾟｲﾝﾄの買取りに伺いました。");
							}
							text += LT("/今回は");
							if (bonusMode == 1)
							{
								text += LT("買取資金に余裕がありまして、");
							}
							else if (bonusMode == 2)
							{
								text += LT("大きな風呂敷を持ってきましたので、");
							}
							text += LT("", KenkyuKaitoriMax);
							StatusX = 0;
							StatusY = 0;
							ModeForm = 46;
							AddKaiwa(text, ModeForm, 1, 14, 4, "ﾊﾟﾝﾌﾟｷﾝ商事", 56, 18);
						}
					}
					// Mode 21: reward. When Rndm(100) <= 12 and the item at ItemIndexPoint[12] is
					// held 90 or fewer times, 3 more are given, so the count never passes 93
					// through this branch.
					if (EventMode[i] == 21)
					{
						amount = Rndm(100);
						if (amount <= 12 && ItemHave[ItemIndexPoint[12]] <= 90)
						{
							ItemHave[ItemIndexPoint[12]] += 3;
							EventGraphic = 0;
							EventGChange(4, EventGraphic);
							EventDrawBanzai = 1;
							EventDrawHuman = 1;
							text = LT("貴重なアイテム|「<0>」|を手に入れました!!", LT(ItemName[ItemIndexPoint[12]]));
							SoundPlay(1, 2);
							AddKaiwa(text, 0, 0, 15, 3);
							ModeForm = 29;
						}
						else
						{
							// Otherwise a random enabled resident is chosen. If there is none,
							// amount stays -1, gotCar stays 0, HumanIndex keeps its old value, and
							// the money branch is used.
							int gotCar = 0;
							int carIndex = 0;
							TListMax = 0;
							for (int l = 0; l < HumanMax; l++)
							{
								if (HumanEnabled[l] > 0)
								{
									TList[TListMax++] = l;
								}
							}
							amount = -1;
							if (TListMax > 0)
							{
								amount = TList[Rndm(TListMax)];
							}
							if (amount >= 0)
							{
								HumanIndex = amount;
								TListMax = 0;
								// The vehicle pool lists only vehicles the resident does not own,
								// with a weight given by the number of entries. Vehicles 4 to 7
								// are offered only if none of them is owned, and vehicle 2 (weight
								// 3) only if neither 2 nor 3 is owned. Example: a resident owning
								// everything except 13 can only get 13.
								if (HumanHaveCar[HumanIndex][CarIndexPoint[1]] == 0)
								{
									TList[TListMax++] = CarIndexPoint[1];
									TList[TListMax++] = CarIndexPoint[1];
								}
								if (HumanHaveCar[HumanIndex][CarIndexPoint[4]] == 0 && HumanHaveCar[HumanIndex][CarIndexPoint[5]] == 0 && HumanHaveCar[HumanIndex][CarIndexPoint[6]] == 0 && HumanHaveCar[HumanIndex][CarIndexPoint[7]] == 0)
								{
									TList[TListMax++] = CarIndexPoint[4];
									TList[TListMax++] = CarIndexPoint[5];
									TList[TListMax++] = CarIndexPoint[6];
									TList[TListMax++] = CarIndexPoint[7];
								}
								if (HumanHaveCar[HumanIndex][CarIndexPoint[8]] == 0)
								{
									TList[TListMax++] = CarIndexPoint[8];
									TList[TListMax++] = CarIndexPoint[8];
								}
								if (HumanHaveCar[HumanIndex][CarIndexPoint[14]] == 0)
								{
									TList[TListMax++] = CarIndexPoint[14];
									TList[TListMax++] = CarIndexPoint[14];
								}
								if (HumanHaveCar[HumanIndex][CarIndexPoint[13]] == 0)
								{
									TList[TListMax++] = CarIndexPoint[13];
								}
								if (HumanHaveCar[HumanIndex][CarIndexPoint[2]] == 0 && HumanHaveCar[HumanIndex][CarIndexPoint[3]] == 0)
								{
									TList[TListMax++] = CarIndexPoint[2];
									TList[TListMax++] = CarIndexPoint[2];
									TList[TListMax++] = CarIndexPoint[2];
								}
								if (HumanHaveCar[HumanIndex][CarIndexPoint[9]] == 0)
								{
									TList[TListMax++] = CarIndexPoint[9];
									TList[TListMax++] = CarIndexPoint[9];
								}
								if (HumanHaveCar[HumanIndex][CarIndexPoint[12]] == 0)
								{
									TList[TListMax++] = CarIndexPoint[12];
									TList[TListMax++] = CarIndexPoint[12];
								}
								if (HumanHaveCar[HumanIndex][CarIndexPoint[10]] == 0)
								{
									TList[TListMax++] = CarIndexPoint[10];
									TList[TListMax++] = CarIndexPoint[10];
								}
								if (HumanHaveCar[HumanIndex][CarIndexPoint[11]] == 0)
								{
									TList[TListMax++] = CarIndexPoint[11];
								}
								value = -1;
								if (TListMax > 0)
								{
									value = TList[Rndm(TListMax)];
								}
								if (value >= 0)
								{
									carIndex = value;
									gotCar = 1;
								}
							}
							EventGraphic = 3;
							EventGChange(4, EventGraphic);
							text = string.Empty;
							if (gotCar == 1)
							{
								// The chosen vehicle is marked as owned, and EventZyumin is set so
								// that the screen shows that resident.
								HumanHaveCar[HumanIndex][carIndex] = 1;
								text = LT("<0>さんの乗り物に|<1>が追加されました!!", ZyuminName[HumanZyumin[HumanIndex]] + "\t" + LT(CarName[carIndex]));
								EventZyumin = HumanZyumin[HumanIndex];
							}
							else
							{
								// When no vehicle is left to give, the shown amount is 1000 +
								// Rndm(300) × 10, which is 1000 to 3990 if Rndm(300) gives 0 to
								// 299, always a multiple of 10.
								value = Rndm(300) * 10 + 1000;
								text = LT("<0>の資金が|<1>増えました!!", ZaibatuName + "\t" + YEN("万円", value));
							}
							SoundPlay(1, 2);
							AddKaiwa(text, 0, 0, 15, 3);
							ModeForm = 29;
						}
					}
					// Mode 22 passes the pair stored with the event to Calcu. The mode 8 branches
					// queue it through AddEvent(22, pick, 6).
					if (EventMode[i] == 22)
					{
						Calcu(EventSuzi, EventSuzi2);
					}
					// Mode 99: the trial's closing dialogue. KaiwaNextAction 99 marks what happens
					// after it.
					if (EventMode[i] == 99)
					{
						AddKaiwa("おつかれさまでした。|ここでLite版は終了となります。/なお製品版では年数制限なく心ゆくまでゲームが遊べ、街は更なる発展をとげるようです!!/このあと正式版のサイトにアクセスすることが出来ます。/それではまた会いましょう。", 0);
						KaiwaNextAction = 99;
					}
					// Only a handled slot reaches here. EventMax is recounted as the number of
					// positive slots, not the highest used index. The break limits each call to
					// one event even when ModeForm is still 0.
					EventMode[i] = 0;
					EventMax = 0;
					for (int l = 0; l < EventMode.Length; l++)
					{
						if (EventMode[l] > 0)
						{
							EventMax++;
						}
					}
					SoftKeyChange();
					break;
				}
			}
			catch (Exception ex)
			{
				// The error dialog appears only while DebugCount is 0 or 1, which covers the first
				// two exceptions; later ones are only printed. Because the slot is cleared inside
				// the try, an exception leaves EventMode[i] set and the same event is tried again
				// on the next call.
				if (DebugCount <= 1)
				{
					Dialog dialog = new Dialog(1, "ｴﾗｰDoEvent");
					dialog.SetText(ex.ToString() + " " + DebugCode + "/" + ex.Message);
					dialog.Show();
				}
				DebugCount++;
				DebugMode[1] = 0;
				Print(string.Empty + ex.ToString() + "/" + ex.Message);
			}
		}
	}
}
