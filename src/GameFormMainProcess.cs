/*
 * Advances the game by one call. Animation and message counters go first. Then, in MainMode 1 with
 * no form or menu open, the timers on object speech bubbles are aged, and those timers also settle
 * payments and job-skill gains. While PointerMode is 0 or 2 and EventMax is 0, the
 * YTemp/YTime/TimeDay clock advances, and checks tied to particular clock steps and days queue
 * events through AddEvent, using NewsTalk, EventCall, HelpTalk and IzyuList slots as once-only
 * flags; the same branch also moves birds and clouds, runs meetings, finishes construction stages
 * and periodically places new residents. After that block, keys are read when frameCount is 0,
 * DoEvent is called, and the pointer is interpolated, mapped to a map tile and matched against
 * humans, birds and Bills. KenkyuPoint clamping, CommonCode and SoftKeyChange close the call.
 */
using java.lang;

using bririlin.common.cfg;
using UnityEngine;
using System;
namespace form
{
	public partial class GameForm : MyFormBase
	{
		/// <summary>
		/// frameCount matters only near the end, where RunKey is called solely when it is 0; every
		/// other step here runs on each call. The method works almost entirely on class fields
		/// rather than parameters, so the order of the blocks below is the order in which one
		/// call's changes become visible to the next block.
		/// </summary>
		public void MainProcess(int frameCount)
		{
			// pointX and pointY are reused as loop counters by most blocks below, which set them
			// to a start value before each loop.
			int pointX;
			int pointY;
			// newsIndex and eventIndex hold the NewsTalk or EventCall slot being tested, so that
			// the guard, the flag write and the AddEvent call all use the same number. marked is a
			// per-pass flag whose meaning differs between the event scan and the construction
			// scan.
			int newsIndex = 0;
			int eventIndex = 0;
			int marked = 0;
			// KeyAnimeT advances on every call and wraps at 100000. The Kentiku upkeep block
			// further down runs when KeyAnimeT % 10 == 0, and since 100000 is a multiple of 10,
			// the wrap does not break that one-in-ten cadence.
			KeyAnimeT++;
			KeyAnimeT %= 100000;
			// KeyAnimeMain advances only on the main screen (ModeForm and ModeMenu both 0) and
			// when PointerMode is none of 1 to 4. It wraps at 10000.
			if (ModeForm == 0 && ModeMenu == 0 && PointerMode != 1 && PointerMode != 2 && PointerMode != 3 && PointerMode != 4)
			{
				KeyAnimeMain++;
				KeyAnimeMain %= 10000;
			}
			// Same gate as KeyAnimeMain, except that PointerMode 2 is allowed here. So
			// KeyAnimeBird keeps counting in pointer mode 2 while KeyAnimeMain stands still.
			if (ModeForm == 0 && ModeMenu == 0 && PointerMode != 1 && PointerMode != 3 && PointerMode != 4)
			{
				KeyAnimeBird++;
				KeyAnimeBird %= 10000;
			}
			FormTime++;
			// MessageTime counts down only on the main screen. The sound plays on the call where
			// the counter equals 55, before the decrement. A countdown started at or above 55
			// therefore sounds once as it passes that value, and one started below 55 plays
			// nothing.
			if (MessageTime > 0 && ModeForm == 0 && ModeMenu == 0)
			{
				if (MessageTime == 55)
				{
					SoundPlay(1, 7);
				}
				MessageTime--;
			}
			// Ages every active bubble timer of every enabled Objec. This runs only in MainMode 1
			// on the main screen, so bubbles freeze while a form or menu is open.
			if (MainMode == 1 && ModeForm == 0 && ModeMenu == 0)
			{
				pointX = 0;
				while (pointX < ObjecMax)
				{
					if (ObjecEnabled[pointX] == 1)
					{
						pointY = 0;
						while (pointY < ObjecFukidasiTime[pointX].Length)
						{
							// A timer value of 0 marks an idle slot. Any positive value is
							// advanced by one per call until it passes ObjecFukidasiEndTime and is
							// reset.
							if (ObjecFukidasiTime[pointX][pointY] > 0)
							{
								ObjecFukidasiTime[pointX][pointY]++;
								// Slot 3 of an ObjecSyurui 0 object carries game effects chosen by
								// ObjecFukidasiIndex; other slots and other object kinds only age.
								if (ObjecSyurui[pointX] == 0 && pointY == 3)
								{
									// Index 2 settles a payment on the call where the timer
									// reaches exactly 50, so it runs once per bubble. The human's
									// HumanTanka is shown via CallFuki and passed to Calcu with
									// the KentikuKoumoku of the Kentiku of the human's HumanBill.
									// It is then subtracted from HumanChokin and counted in the
									// first HumanRireki slot.
									if (ObjecFukidasiIndex[pointX][3] == 2 && ObjecFukidasiTime[pointX][3] == 50)
									{
										CallFuki(4, 2, (int)HumanTanka[(int)ObjecHuman[pointX]], 50, pointX);
										Calcu((int)HumanTanka[(int)ObjecHuman[pointX]], KentikuKoumoku[(int)BillKentiku[(int)HumanBill[(int)ObjecHuman[pointX]]]]);
										HumanChokin[(int)ObjecHuman[pointX]] -= HumanTanka[(int)ObjecHuman[pointX]];
										HumanRireki[(int)ObjecHuman[pointX]][0]++;
										// The count is held at 30000, so repeated visits cannot
										// push it further. The second HumanRireki slot below gets
										// the same cap.
										if (HumanRireki[(int)ObjecHuman[pointX]][0] > 30000)
										{
											HumanRireki[(int)ObjecHuman[pointX]][0] = 30000;
										}
									}
									// Index 3 is the mirror case at timer 50: the HumanTanka
									// amount is added to HumanChokin and counted in the second
									// HumanRireki slot. No Calcu call is made here.
									if (ObjecFukidasiIndex[pointX][3] == 3 && ObjecFukidasiTime[pointX][3] == 50)
									{
										CallFuki(4, 3, (int)HumanTanka[(int)ObjecHuman[pointX]], 50, pointX);
										HumanChokin[(int)ObjecHuman[pointX]] += HumanTanka[(int)ObjecHuman[pointX]];
										HumanRireki[(int)ObjecHuman[pointX]][1]++;
										if (HumanRireki[(int)ObjecHuman[pointX]][1] > 30000)
										{
											HumanRireki[(int)ObjecHuman[pointX]][1] = 30000;
										}
									}
									// Index 4 applies a job-skill gain on the last tick of the
									// bubble, when the timer equals its end time. It applies only
									// while the JobSkill of the human's job is below 100.
									if (ObjecFukidasiIndex[pointX][3] == 4 && ObjecFukidasiTime[pointX][pointY] == ObjecFukidasiEndTime[pointX][pointY] && JobSkill[(int)ZyuminJobIndex[(int)HumanZyumin[(int)ObjecHuman[pointX]]]] < 100)
									{
										// The gain is ObjecFukidasiPlus narrowed to sbyte, and the
										// result is then clamped to 100. Example: skill 95 plus 10
										// gives 105, which is clamped to 100; reaching 100 also
										// records the human in JobMasterHuman.
										JobSkill[(int)ZyuminJobIndex[(int)HumanZyumin[(int)ObjecHuman[pointX]]]] += (sbyte)ObjecFukidasiPlus[pointX][pointY];
										if (JobSkill[(int)ZyuminJobIndex[(int)HumanZyumin[(int)ObjecHuman[pointX]]]] > 100)
										{
											JobSkill[(int)ZyuminJobIndex[(int)HumanZyumin[(int)ObjecHuman[pointX]]]] = 100;
										}
										if (JobSkill[(int)ZyuminJobIndex[(int)HumanZyumin[(int)ObjecHuman[pointX]]]] >= 100)
										{
											// JobMasterHuman is consumed later in the simulation
											// block of this same call. There a non-negative entry
											// queues AddEvent(19, human, 0) and is reset to -1.
											JobMasterHuman[(int)ZyuminJobIndex[(int)HumanZyumin[(int)ObjecHuman[pointX]]]] = ObjecHuman[pointX];
										}
									}
								}
								// The reset comes after the effect checks. So the call on which
								// the timer equals its end time is still seen by the index-4
								// check, and the next call pushes the timer past the end and back
								// to 0.
								if (ObjecFukidasiTime[pointX][pointY] > ObjecFukidasiEndTime[pointX][pointY])
								{
									ObjecFukidasiTime[pointX][pointY] = 0;
								}
							}
							pointY++;
						}
					}
					pointX++;
				}
			}
			// DebugCode receives checkpoint numbers throughout the method; none of the logic here
			// reads it.
			DebugCode = 12000;
			if (MainMode == 1 && ModeForm == 0 && ModeMenu == 0)
			{
				// The clock and all scheduled checks below run only in PointerMode 0 or 2 and only
				// while EventMax is 0. Any queued event therefore pauses game time until the queue
				// is empty again.
				if (PointerMode == 0 || PointerMode == 2)
				{
					if (EventMax == 0)
					{
						// HelpTalk[0] counts up to 3 over the first three eligible calls and then
						// stops. AddEvent(3, 0, 0) is queued on the call where it reaches 3, and
						// not again while it stays 3.
						if (HelpTalk[0] < 3)
						{
							HelpTalk[0]++;
							if (HelpTalk[0] == 3)
							{
								AddEvent(3, 0, 0);
							}
						}
						// YTemp runs from 0 to 12, so each YTime step lasts 13 calls. YTime is
						// reset to 0 when it reaches 22, which gives 22 steps, or 286 calls, per
						// TimeDay. A test of YTime == N && YTemp == 0, for N from 1 to 21, is
						// therefore true on one call per day.
						YTemp++;
						if (YTemp > 12)
						{
							YTemp = 0;
							YTime++;
						}
						DebugCode = 12020;
						if (YTime == 10 && YTemp == 0)
						{
							DebugCode = 12022;
							// Runs once per day, at step 10.
							SerchNewKentiku();
						}
						// Once per day, at step 14, the KentikuBillMax of each mode-5 Kentiku is
						// raised from the summed age of its finished Bills.
						if (YTime == 14 && YTemp == 0)
						{
							int[] ageTotal = new int[KentikuMem];
							pointX = 0;
							while (pointX < BillMax)
							{
								if (BillEnabled[pointX] > 0 && BillKouzi[pointX] == 0 && KentikuMode[(int)BillKentiku[pointX]] == 5)
								{
									// Only finished Bills (BillKouzi 0) count. Each adds (TimeDay
									// - BillTimeDay) / 4 + 1. For a Bill from day 10 seen on day
									// 30, that is 20 / 4 + 1 = 6, and even a Bill from the same
									// day adds 1.
									ageTotal[(int)BillKentiku[pointX]] += (TimeDay - BillTimeDay[pointX]) / 4 + 1;
								}
								pointX++;
							}
							pointX = 0;
							while (pointX < KentikuMax)
							{
								// KentikuSeikaku[..][1][0] must be positive because it is the
								// divisor below. KentikuBillMax must also be non-negative.
								if (KentikuEnabled[pointX] > 0 && KentikuMode[pointX] == 5 && KentikuBillMax[pointX] >= 0 && ageTotal[pointX] > 0 && KentikuSeikaku[pointX][1][0] > 0)
								{
									// Example: ageTotal 48, a KentikuSeikaku value of 3 and
									// JobPointMax[15] of 3 give 5 + 48 / 12 + 4 / 2 = 11. The
									// target only ever raises KentikuBillMax; a lower target
									// leaves it unchanged.
									int target = 5 + ageTotal[pointX] / (KentikuSeikaku[pointX][1][0] * 4) + (JobPointMax[15] + 1) / 2;
									if ((int)KentikuBillMax[pointX] < target)
									{
										// The increase is trimmed so that this step never takes
										// the total past 99, which also keeps the sbyte field in
										// range. At 95 with target 110, add becomes 4 and the
										// total becomes 99. At 99 or more, add is not positive and
										// nothing changes.
										int add = target - (int)KentikuBillMax[pointX];
										if ((int)KentikuBillMax[pointX] + add > 99)
										{
											add = 99 - (int)KentikuBillMax[pointX];
										}
										if (add > 0)
										{
											KentikuBillMax[pointX] += (sbyte)add;
											// A message is posted only when the new total lands
											// exactly on a multiple of 10, so a jump such as 8 to
											// 12 posts nothing. KentikuPoint 94 selects the first
											// of the two texts.
											if ((int)KentikuBillMax[pointX] % 10 == 0)
											{
												if (KentikuPoint[pointX] == 94)
												{
													AddMessage(0, -1, MyFormBase.LT("<0>の最大数が合計 <1>個に達しました", MyFormBase.LT(KentikuName[pointX]) + "\t" + KentikuBillMax[pointX]));
												}
												else
												{
													AddMessage(0, -1, MyFormBase.LT("<0>の苗が合計 <1>本になりました", MyFormBase.LT(KentikuName[pointX]) + "\t" + KentikuBillMax[pointX]));
												}
											}
										}
									}
								}
								pointX++;
							}
						}
						DebugCode = 12030;
						// Once per day, at step 16. Each of these six news items fires once
						// (NewsTalk set to 1) when the listed Zyumin entry's ZyuminEnabled is 3.
						// They leave eventFired alone, so several can queue on the same day.
						if (YTime == 16 && YTemp == 0)
						{
							// eventFired limits the checks that follow, up to the Senmon news
							// scan, to one queued event per day. Each check requires it to be 0
							// and sets it on success, so the order of the checks is their
							// priority.
							int eventFired = 0;
							newsIndex = 3;
							if (ZyuminEnabled[(int)ZyuminPointIndex[2]] == 3 && NewsTalk[newsIndex] == 0)
							{
								NewsTalk[newsIndex] = 1;
								AddEvent(9, newsIndex, 0);
							}
							newsIndex = 4;
							if (ZyuminEnabled[(int)ZyuminPointIndex[3]] == 3 && NewsTalk[newsIndex] == 0)
							{
								NewsTalk[newsIndex] = 1;
								AddEvent(9, newsIndex, 0);
							}
							newsIndex = 5;
							if (ZyuminEnabled[(int)ZyuminPointIndex[8]] == 3 && NewsTalk[newsIndex] == 0)
							{
								NewsTalk[newsIndex] = 1;
								AddEvent(9, newsIndex, 0);
							}
							newsIndex = 6;
							if (ZyuminEnabled[(int)ZyuminPointIndex[5]] == 3 && NewsTalk[newsIndex] == 0)
							{
								NewsTalk[newsIndex] = 1;
								AddEvent(9, newsIndex, 0);
							}
							newsIndex = 7;
							if (ZyuminEnabled[(int)ZyuminPointIndex[6]] == 3 && NewsTalk[newsIndex] == 0)
							{
								NewsTalk[newsIndex] = 1;
								AddEvent(9, newsIndex, 0);
							}
							newsIndex = 8;
							if (ZyuminEnabled[(int)ZyuminPointIndex[92]] == 3 && NewsTalk[newsIndex] == 0)
							{
								NewsTalk[newsIndex] = 1;
								AddEvent(9, newsIndex, 0);
							}
							// Shikin below 300 queues EventCall slot 5 once.
							if (Shikin < 300 && eventFired == 0)
							{
								eventIndex = 5;
								if (EventCall[eventIndex] == 0)
								{
									EventCall[eventIndex] = 1;
									AddEvent(8, eventIndex, 0);
									eventFired = 1;
								}
							}
							if (KentikuEnabled[(int)KentikuPointIndex[64]] == 2 && eventFired == 0)
							{
								newsIndex = 35;
								if (NewsTalk[newsIndex] == 0)
								{
									NewsTalk[newsIndex] = 1;
									AddEvent(9, newsIndex, 0);
									eventFired = 1;
								}
							}
							newsIndex = 50;
							if (TimeDay >= 66 && TownScale >= 1 && eventFired == 0 && NewsTalk[newsIndex] == 0)
							{
								NewsTalk[newsIndex] = 1;
								AddEvent(9, newsIndex, 0);
								eventFired = 1;
							}
							// These AddEvent(11, …) checks need only the day and a SenmonEnabled
							// entry of 0, and they set no flag of their own. One of them therefore
							// repeats every day while its condition holds, and while it does,
							// every later check in this chain is skipped.
							if (TimeDay >= 640 && eventFired == 0 && SenmonEnabled[SenmonIndexPoint[7]] == 0)
							{
								AddEvent(11, 4, 0);
								eventFired = 1;
							}
							if (TimeDay >= 496 && eventFired == 0 && SenmonEnabled[SenmonIndexPoint[12]] == 0)
							{
								AddEvent(11, 5, 0);
								eventFired = 1;
							}
							if (TimeDay >= 352 && eventFired == 0 && SenmonEnabled[SenmonIndexPoint[21]] == 0)
							{
								AddEvent(11, 7, 0);
								eventFired = 1;
							}
							if (TimeDay >= 928 && eventFired == 0 && SenmonEnabled[SenmonIndexPoint[27]] == 0)
							{
								AddEvent(11, 8, 0);
								eventFired = 1;
							}
							if (TimeDay >= 557 && eventFired == 0 && SenmonEnabled[SenmonIndexPoint[10]] == 0)
							{
								AddEvent(11, 9, 0);
								eventFired = 1;
							}
							if (TimeDay >= 733 && eventFired == 0 && SenmonEnabled[SenmonIndexPoint[10]] == 0)
							{
								AddEvent(11, 10, 0);
								eventFired = 1;
							}
							newsIndex = 44;
							// Negative Shikin queues news 44 once, subject to Rndm(5) == 0 on each
							// day it is tried.
							if (Shikin < 0 && Rndm(5) == 0 && eventFired == 0 && NewsTalk[newsIndex] == 0)
							{
								NewsTalk[newsIndex] = 1;
								AddEvent(9, newsIndex, 0);
								eventFired = 1;
							}
							newsIndex = 45;
							if (TimeDay >= 563 && eventFired == 0 && NewsTalk[newsIndex] == 0)
							{
								NewsTalk[newsIndex] = 1;
								AddEvent(9, newsIndex, 0);
								eventFired = 1;
							}
							newsIndex = 65;
							if (TimeDay >= 366 && eventFired == 0 && KaishaPListMax[118] == 0 && NewsTalk[newsIndex] == 0)
							{
								NewsTalk[newsIndex] = 1;
								AddEvent(9, newsIndex, 0);
								eventFired = 1;
							}
							// Compares the number of enabled mode-3 Bills with the number of
							// enabled humans. Example: 20 humans give 20 / 7 + 1 = 3, so fewer
							// than 3 such Bills queue news 37.
							newsIndex = 37;
							if (NewsTalk[newsIndex] == 0 && eventFired == 0)
							{
								int houseCount = 0;
								pointX = 0;
								while (pointX < BillMax)
								{
									if (BillEnabled[pointX] == 1 && KentikuMode[(int)BillKentiku[pointX]] == 3)
									{
										houseCount++;
									}
									pointX++;
								}
								int humanCount = 0;
								pointX = 0;
								while (pointX < HumanMax)
								{
									if (HumanEnabled[pointX] == 1)
									{
										humanCount++;
									}
									pointX++;
								}
								if (houseCount < humanCount / 7 + 1)
								{
									NewsTalk[newsIndex] = 1;
									AddEvent(9, newsIndex, 0);
									eventFired = 1;
								}
							}
							if (KentikuEnabled[(int)KentikuPointIndex[85]] >= 2 && eventFired == 0)
							{
								newsIndex = 60;
								if (NewsTalk[newsIndex] == 0)
								{
									NewsTalk[newsIndex] = 1;
									AddEvent(9, newsIndex, 0);
									eventFired = 1;
								}
							}
							newsIndex = 61;
							if (TimeDay >= 124 && eventFired == 0 && NewsTalk[newsIndex] == 0)
							{
								NewsTalk[newsIndex] = 1;
								AddEvent(9, newsIndex, 0);
								eventFired = 1;
							}
							newsIndex = 64;
							if (ZaibatuTikaRank <= 1 && eventFired == 0 && NewsTalk[newsIndex] == 0)
							{
								NewsTalk[newsIndex] = 1;
								AddEvent(9, newsIndex, 0);
								eventFired = 1;
							}
							// On days when Rndm(100) < 15, the KaishaPListMax counts of all mode-5
							// Kentiku are summed. The first tier whose EventCall flag is clear and
							// whose thresholds hold is queued. Because each tier checks its own
							// flag, a town at 14 that has already had tier 0 moves on to tier 1,
							// while a town that has never had tier 0 gets tier 0 first.
							if (Rndm(100) < 15 && eventFired == 0)
							{
								int shopTotal = 0;
								pointX = 0;
								while (pointX < KentikuMax)
								{
									if (KentikuMode[pointX] == 5)
									{
										shopTotal += KaishaPListMax[(int)KentikuPoint[pointX]];
									}
									pointX++;
								}
								if (shopTotal >= 7 && TimeDay >= 25 && TownScale >= 0 && EventCall[0] == 0)
								{
									EventCall[0] = 1;
									AddEvent(13, 1, 0);
									eventFired = 1;
								}
								else if (shopTotal >= 14 && TimeDay >= 121 && TownScale >= 1 && EventCall[1] == 0)
								{
									EventCall[1] = 1;
									AddEvent(13, 2, 0);
									eventFired = 1;
								}
								else if (shopTotal >= 30 && TownScale >= 2 && EventCall[2] == 0 && TimeDay >= 217)
								{
									EventCall[2] = 1;
									AddEvent(13, 3, 0);
									eventFired = 1;
								}
								else if (shopTotal >= 60 && TownScale >= 3 && EventCall[3] == 0 && TimeDay >= 457)
								{
									EventCall[3] = 1;
									AddEvent(13, 4, 0);
									eventFired = 1;
								}
							}
							DebugCode = 12040;
							// If nothing else fired today, finished mode-2 Bills are scanned for
							// neighbourhood events. Every success ends with break, which leaves
							// the whole Bill scan, so at most one of these events or land-price
							// news items is queued per day.
							if (eventFired == 0)
							{
								pointX = 0;
								while (pointX < BillMax)
								{
									// marked is reset for each Bill and set only by the
									// transformation below. Once set, it keeps that Bill out of
									// the land-price news and the event-6 check for this pass.
									marked = 0;
									if (BillEnabled[pointX] == 1 && BillKouzi[pointX] == 0 && KentikuMode[(int)BillKentiku[pointX]] == 2)
									{
										DebugCode = 12050;
										// One roll per Bill picks the test group. Below
										// PINCH_SACLE_PADDING, the SerchMawari checks with
										// argument 1 run; from there up to 79, the paired
										// KaishaPMawari checks run; at 80 or more, neither group
										// runs.
										int roll = Rndm(100);
										if (roll < PINCH_SACLE_PADDING)
										{
											SerchMawari((int)BillPointX[pointX], (int)BillPointY[pointX], 1);
											// These checks read the MawariList filled by the
											// SerchMawari call just above, so that call must come
											// first.
											if (KentikuPoint[(int)BillKentiku[pointX]] == 8 && MawariList[2] >= 5)
											{
												eventIndex = 4;
												if (EventCall[eventIndex] == 0)
												{
													EventCall[eventIndex] = 1;
													AddEvent(8, eventIndex, pointX);
													break;
												}
											}
											if (KentikuPoint[(int)BillKentiku[pointX]] == 19 && BillRaikyaku[pointX] > 3 && MawariList[3] >= 4)
											{
												eventIndex = 7;
												if (EventCall[eventIndex] == 0)
												{
													EventCall[eventIndex] = 1;
													AddEvent(8, eventIndex, pointX);
													break;
												}
											}
											// Requires the tile at y - 1 to be a Bill (MapIndex 3)
											// whose Kentiku has point 94. SimKentiku is then
											// called with argument 1 on both tiles, and with
											// Kentiku 86 and argument 0 on this tile. A message is
											// posted and AddKenP(89, 5) is called. No break
											// follows, so the scan goes on to the next Bill.
											if (KentikuPoint[(int)BillKentiku[pointX]] == 27 && MapIndex[(int)BillPointX[pointX]][(int)BillPointY[pointX] - 1] == 3 && KentikuPoint[(int)BillKentiku[(int)MapData[(int)BillPointX[pointX]][(int)BillPointY[pointX] - 1]]] == 94)
											{
												marked = 1;
												int billX = (int)BillPointX[pointX];
												int billY = (int)BillPointY[pointX];
												SimKentiku(0, billX, billY, 1, 0, 0);
												SimKentiku(0, billX, billY - 1, 1, 0, 0);
												SimKentiku(86, billX, billY, 0, 0, 0);
												AddMessage(0, -1, "天然温泉がわきだしました!!");
												this.AddKenP(89, 5);
											}
										}
										else if (roll < 80)
										{
											SerchMawari((int)BillPointX[pointX], (int)BillPointY[pointX], 2);
											// Each pair check needs both KaishaPMawari counts,
											// filled by SerchMawari with argument 2, to be
											// positive. It also needs this Bill's Kentiku to have
											// the first point of the pair. Each EventCall slot
											// fires once.
											if (KaishaPMawari[50] > 0 && KaishaPMawari[32] > 0 && KentikuPoint[(int)BillKentiku[pointX]] == 50)
											{
												eventIndex = 8;
												if (EventCall[eventIndex] == 0)
												{
													EventCall[eventIndex] = 1;
													AddEvent(8, eventIndex, 0);
													break;
												}
											}
											if (KaishaPMawari[75] > 0 && KaishaPMawari[76] > 0 && KentikuPoint[(int)BillKentiku[pointX]] == 75)
											{
												eventIndex = 11;
												if (EventCall[eventIndex] == 0)
												{
													EventCall[eventIndex] = 1;
													AddEvent(8, eventIndex, pointX);
													break;
												}
											}
											DebugCode = 12060;
											if (KaishaPMawari[17] > 0 && KaishaPMawari[62] > 0 && KentikuPoint[(int)BillKentiku[pointX]] == 17)
											{
												eventIndex = 12;
												if (EventCall[eventIndex] == 0)
												{
													EventCall[eventIndex] = 1;
													AddEvent(8, eventIndex, 0);
													break;
												}
											}
											if (KaishaPMawari[65] > 0 && KaishaPMawari[21] > 0 && KentikuPoint[(int)BillKentiku[pointX]] == 65)
											{
												eventIndex = 13;
												if (EventCall[eventIndex] == 0)
												{
													EventCall[eventIndex] = 1;
													AddEvent(8, eventIndex, 0);
													break;
												}
											}
											if (KaishaPMawari[42] > 0 && KaishaPMawari[36] > 0 && KentikuPoint[(int)BillKentiku[pointX]] == 42)
											{
												eventIndex = 14;
												if (EventCall[eventIndex] == 0)
												{
													EventCall[eventIndex] = 1;
													AddEvent(8, eventIndex, 0);
													break;
												}
											}
											if (KaishaPMawari[36] > 0 && KaishaPMawari[46] > 0 && KentikuPoint[(int)BillKentiku[pointX]] == 36)
											{
												eventIndex = 15;
												if (EventCall[eventIndex] == 0)
												{
													EventCall[eventIndex] = 1;
													AddEvent(8, eventIndex, 0);
													break;
												}
											}
											DebugCode = 12070;
											if (KaishaPMawari[5] > 0 && KaishaPMawari[16] > 0 && KentikuPoint[(int)BillKentiku[pointX]] == 5)
											{
												eventIndex = 16;
												if (EventCall[eventIndex] == 0)
												{
													EventCall[eventIndex] = 1;
													AddEvent(8, eventIndex, 0);
													break;
												}
											}
											DebugCode = 12072;
											if (KaishaPMawari[78] > 0 && KaishaPMawari[43] > 0 && KentikuPoint[(int)BillKentiku[pointX]] == 78)
											{
												eventIndex = 17;
												if (EventCall[eventIndex] == 0)
												{
													EventCall[eventIndex] = 1;
													AddEvent(8, eventIndex, 0);
													break;
												}
											}
											if (KaishaPMawari[103] > 0 && KaishaPMawari[104] > 0 && KentikuPoint[(int)BillKentiku[pointX]] == 103)
											{
												eventIndex = 18;
												if (EventCall[eventIndex] == 0)
												{
													EventCall[eventIndex] = 1;
													AddEvent(8, eventIndex, 0);
													break;
												}
											}
											if (KaishaPMawari[32] > 0 && KaishaPMawari[109] > 0 && KentikuPoint[(int)BillKentiku[pointX]] == 32)
											{
												eventIndex = 19;
												if (EventCall[eventIndex] == 0)
												{
													EventCall[eventIndex] = 1;
													AddEvent(8, eventIndex, 0);
													break;
												}
											}
											if (KaishaPMawari[8] > 0 && KaishaPMawari[50] > 0 && KentikuPoint[(int)BillKentiku[pointX]] == 8 && BillRaikyaku[pointX] > 3)
											{
												eventIndex = 20;
												if (EventCall[eventIndex] == 0)
												{
													EventCall[eventIndex] = 1;
													AddEvent(8, eventIndex, pointX);
													break;
												}
											}
											// After event 20 has fired, EventCall[20] works as a
											// counter. Every later pass through this branch raises
											// it by one, up to 5, whether or not anything is
											// queued. On the pass where it becomes 2, news 59 is
											// queued once.
											if (EventCall[20] > 0 && EventCall[20] < 5)
											{
												EventCall[20]++;
												if (EventCall[20] == 2)
												{
													newsIndex = 59;
													if (NewsTalk[newsIndex] == 0)
													{
														NewsTalk[newsIndex] = 1;
														AddEvent(9, newsIndex, 0);
														break;
													}
												}
											}
											if (KaishaPMawari[8] > 0 && KaishaPMawari[118] > 0 && KentikuPoint[(int)BillKentiku[pointX]] == 8 && BillRaikyaku[pointX] > 3)
											{
												eventIndex = 21;
												if (EventCall[eventIndex] == 0)
												{
													EventCall[eventIndex] = 1;
													AddEvent(8, eventIndex, pointX);
													break;
												}
											}
											if (KaishaPMawari[5] > 0 && KaishaPMawari[112] > 0 && KentikuPoint[(int)BillKentiku[pointX]] == 5)
											{
												eventIndex = 22;
												if (EventCall[eventIndex] == 0)
												{
													EventCall[eventIndex] = 1;
													AddEvent(8, eventIndex, 0);
													break;
												}
											}
										}
										DebugCode = 12074;
										if (marked == 0)
										{
											// Land-price news uses the tiers 100, 200, 300 and
											// 500, tried in order, and each success breaks out of
											// the scan. A Bill priced 350 in a fresh game
											// therefore yields news 30 today, then news 31 and 32
											// on later days when the scan reaches it again.
											if (KentikuMode[(int)BillKentiku[pointX]] == 1 || KentikuMode[(int)BillKentiku[pointX]] == 2)
											{
												int landPrice = MapNedan((int)BillPointX[pointX], (int)BillPointY[pointX]);
												newsIndex = 30;
												if (NewsTalk[newsIndex] == 0 && landPrice >= 100)
												{
													NewsTalk[newsIndex] = 1;
													AddEvent(9, newsIndex, pointX);
													break;
												}
												newsIndex = 31;
												if (NewsTalk[newsIndex] == 0 && landPrice >= 200)
												{
													NewsTalk[newsIndex] = 1;
													AddEvent(9, newsIndex, pointX);
													break;
												}
												newsIndex = 32;
												if (NewsTalk[newsIndex] == 0 && landPrice >= 300)
												{
													NewsTalk[newsIndex] = 1;
													AddEvent(9, newsIndex, pointX);
													break;
												}
												newsIndex = 33;
												if (NewsTalk[newsIndex] == 0 && landPrice >= 500)
												{
													NewsTalk[newsIndex] = 1;
													AddEvent(9, newsIndex, pointX);
													break;
												}
											}
										}
										DebugCode = 12075;
										// Event 6 needs Kentiku point 18, a BillRaikyaku of at
										// least 5, and a further Rndm(100) < 15.
										if (marked == 0 && KentikuPoint[(int)BillKentiku[pointX]] == 18 && BillRaikyaku[pointX] >= 5 && Rndm(100) < 15)
										{
											eventIndex = 6;
											if (EventCall[eventIndex] == 0)
											{
												EventCall[eventIndex] = 1;
												AddEvent(8, eventIndex, pointX);
												break;
											}
										}
									}
									pointX++;
								}
							}
							DebugCode = 12078;
							pointX = 0;
							// Runs every day at step 16, regardless of eventFired. Each Senmon
							// entry with a positive SenmonPointList count queues, once, the news
							// at NewsTalk slot 100 + SenmonPoint.
							while (pointX < SenmonMax)
							{
								if (NewsTalk[100 + (int)SenmonPoint[pointX]] == 0 && SenmonPointList[(int)SenmonPoint[pointX]] > 0)
								{
									Print((int)SenmonPoint[pointX] + " 専門街記事よびだしＰ");
									NewsTalk[100 + (int)SenmonPoint[pointX]] = 1;
									AddEvent(9, 100 + (int)SenmonPoint[pointX], 0);
								}
								pointX++;
							}
							DebugCode = 12080;
							// Each IzyuList entry is set once and raises IzyuMax by one. IzyuMax
							// is the ceiling that the enabled-human count is compared with in the
							// periodic resident check further down.
							if (IzyuList[14] == 0 && SenmonPointList[12] > 0)
							{
								IzyuList[14] = 1;
								IzyuMax++;
							}
							if (IzyuList[15] == 0 && SenmonPointList[6] > 0)
							{
								IzyuList[15] = 1;
								IzyuMax++;
							}
							if (IzyuList[16] == 0 && SenmonPointList[4] > 0)
							{
								IzyuList[16] = 1;
								IzyuMax++;
							}
							if (IzyuList[22] == 0 && SenmonPointList[16] > 0)
							{
								IzyuList[22] = 1;
								IzyuMax++;
							}
							if (IzyuList[23] == 0 && SenmonPointList[15] > 0)
							{
								IzyuList[23] = 1;
								IzyuMax++;
							}
							if (IzyuList[24] == 0 && SenmonPointList[19] > 0)
							{
								IzyuList[24] = 1;
								IzyuMax++;
							}
						}
						// NewsTalk[64] has three states. The check chain above sets it to 1. This
						// check, which runs on every call of this block rather than once a day,
						// moves it to 2 and queues AddEvent(11, 6, 0). State 2 is what the
						// resident check tests before choosing ZyuminNewPoint 92.
						if (NewsTalk[64] == 1)
						{
							NewsTalk[64] = 2;
							AddEvent(11, 6, 0);
						}
						if (YTime == 12 && YTemp == 0)
						{
							// Once per day, at step 12, the first seven ItemHave counts are forced
							// into range: any value above 99 or below 0 becomes 99.
							pointX = 0;
							while (pointX < 7)
							{
								if ((int)ItemHave[pointX] > 99 || (int)ItemHave[pointX] < 0)
								{
									ItemHave[pointX] = 99;
								}
								pointX++;
							}
							// Counts enabled humans, and among them those whose job has a JobPoint
							// of 5 or more. It also counts Senmon entries with a positive
							// SenmonPointList, for the TownScale thresholds below.
							int residentCount = 0;
							int skilledCount = 0;
							pointX = 0;
							while (pointX < HumanMax)
							{
								if (HumanEnabled[pointX] == 1)
								{
									if (JobPoint[(int)ZyuminJobIndex[(int)HumanZyumin[pointX]]] >= 5)
									{
										skilledCount++;
									}
									residentCount++;
								}
								pointX++;
							}
							int streetCount = 0;
							pointX = 0;
							while (pointX < SenmonMax)
							{
								if (SenmonPointList[pointX] > 0)
								{
									streetCount++;
								}
								pointX++;
							}
							// Each TownScale level has its own thresholds for AddEvent(10, 0, 0).
							// No flag is set here, so the event is queued again each day at this
							// step while the thresholds for the current TownScale hold.
							if (TownScale == 0)
							{
								if (residentCount >= 5)
								{
									AddEvent(10, 0, 0);
								}
							}
							else if (TownScale == 1)
							{
								if (skilledCount >= 3 && residentCount >= 11)
								{
									AddEvent(10, 0, 0);
								}
							}
							else if (TownScale == 2)
							{
								if (skilledCount >= 5 && streetCount >= 6 && residentCount >= 16)
								{
									AddEvent(10, 0, 0);
								}
							}
							else if (TownScale == 3 && skilledCount >= 14 && streetCount >= 18 && ZaibatuTikaRank <= 8 && Shikin >= 6000 && residentCount >= 19)
							{
								AddEvent(10, 0, 0);
							}
						}
						if (YTime == 16 && YTemp == 0)
						{
							// EventCall[58] counts these daily steps. It is reset to 0 when news
							// 58 fires, and that news needs the counter at 60 or more.
							EventCall[58]++;
							// eventIndex -1 means no event has been chosen yet. Once any branch
							// below assigns it, the remaining checks and all later humans are
							// skipped for this day, even when that EventCall slot was already 1
							// and nothing was queued.
							eventIndex = -1;
							pointX = 0;
							while (pointX < HumanMax)
							{
								if (HumanEnabled[pointX] > 0 && eventIndex == -1)
								{
									// HumanX and HumanY use 600 units per tile, so dividing by 600
									// gives the tile. standingBill stays -2 unless that tile is a
									// Bill (MapIndex 3). A human qualifies only in HumanMode 0 and
									// standing on their HumanHome.
									int standingBill = -2;
									if (MapIndex[(int)HumanX[pointX] / 600][(int)HumanY[pointX] / 600] == 3)
									{
										standingBill = (int)MapData[(int)HumanX[pointX] / 600][(int)HumanY[pointX] / 600];
									}
									if (HumanMode[pointX] == 0 && (int)HumanHome[pointX] == standingBill)
									{
										if (eventIndex == -1 && ZyuminPoint[(int)HumanZyumin[pointX]] == 39 && Rndm(2) == 0)
										{
											eventIndex = 67;
											if (EventCall[eventIndex] == 0)
											{
												EventCall[eventIndex] = 1;
												AddEvent(8, eventIndex, pointX);
											}
										}
										// The job-based events need a JobSkill of 30 or more. Each
										// one tests one JobPoint value, a Rndm(2) == 0 roll and
										// its own EventCall slot, numbered 65 to 81. Slot 65
										// instead uses Rndm(3) and also needs a HumanHavePet of 0
										// or more.
										if (JobSkill[(int)ZyuminJobIndex[(int)HumanZyumin[pointX]]] >= 30)
										{
											if (eventIndex == -1 && HumanHavePet[pointX] >= 0 && JobPoint[(int)ZyuminJobIndex[(int)HumanZyumin[pointX]]] == 27 && Rndm(3) == 0)
											{
												eventIndex = 65;
												if (EventCall[eventIndex] == 0)
												{
													EventCall[eventIndex] = 1;
													AddEvent(8, eventIndex, pointX);
												}
											}
											if (eventIndex == -1 && JobPoint[(int)ZyuminJobIndex[(int)HumanZyumin[pointX]]] == 16 && Rndm(2) == 0)
											{
												eventIndex = 66;
												if (EventCall[eventIndex] == 0)
												{
													EventCall[eventIndex] = 1;
													AddEvent(8, eventIndex, pointX);
												}
											}
											if (eventIndex == -1 && JobPoint[(int)ZyuminJobIndex[(int)HumanZyumin[pointX]]] == 29 && Rndm(2) == 0)
											{
												eventIndex = 68;
												if (EventCall[eventIndex] == 0)
												{
													EventCall[eventIndex] = 1;
													AddEvent(8, eventIndex, pointX);
												}
											}
											if (eventIndex == -1 && JobPoint[(int)ZyuminJobIndex[(int)HumanZyumin[pointX]]] == 55 && Rndm(2) == 0)
											{
												eventIndex = 69;
												if (EventCall[eventIndex] == 0)
												{
													EventCall[eventIndex] = 1;
													AddEvent(8, eventIndex, pointX);
												}
											}
											if (eventIndex == -1 && JobPoint[(int)ZyuminJobIndex[(int)HumanZyumin[pointX]]] == 23 && Rndm(2) == 0)
											{
												eventIndex = 70;
												if (EventCall[eventIndex] == 0)
												{
													EventCall[eventIndex] = 1;
													AddEvent(8, eventIndex, pointX);
												}
											}
											if (eventIndex == -1 && JobPoint[(int)ZyuminJobIndex[(int)HumanZyumin[pointX]]] == 37 && Rndm(2) == 0)
											{
												eventIndex = 71;
												if (EventCall[eventIndex] == 0)
												{
													EventCall[eventIndex] = 1;
													AddEvent(8, eventIndex, pointX);
												}
											}
											if (eventIndex == -1 && JobPoint[(int)ZyuminJobIndex[(int)HumanZyumin[pointX]]] == 62 && Rndm(2) == 0)
											{
												eventIndex = 72;
												if (EventCall[eventIndex] == 0)
												{
													EventCall[eventIndex] = 1;
													AddEvent(8, eventIndex, pointX);
												}
											}
											if (eventIndex == -1 && JobPoint[(int)ZyuminJobIndex[(int)HumanZyumin[pointX]]] == 21 && Rndm(2) == 0)
											{
												eventIndex = 73;
												if (EventCall[eventIndex] == 0)
												{
													EventCall[eventIndex] = 1;
													AddEvent(8, eventIndex, pointX);
												}
											}
											if (eventIndex == -1 && JobPoint[(int)ZyuminJobIndex[(int)HumanZyumin[pointX]]] == 12 && Rndm(2) == 0)
											{
												eventIndex = 74;
												if (EventCall[eventIndex] == 0)
												{
													EventCall[eventIndex] = 1;
													AddEvent(8, eventIndex, pointX);
												}
											}
											if (eventIndex == -1 && JobPoint[(int)ZyuminJobIndex[(int)HumanZyumin[pointX]]] == 54 && Rndm(2) == 0)
											{
												eventIndex = 75;
												if (EventCall[eventIndex] == 0)
												{
													EventCall[eventIndex] = 1;
													AddEvent(8, eventIndex, pointX);
												}
											}
											if (eventIndex == -1 && JobPoint[(int)ZyuminJobIndex[(int)HumanZyumin[pointX]]] == 8 && Rndm(2) == 0)
											{
												eventIndex = 76;
												if (EventCall[eventIndex] == 0)
												{
													EventCall[eventIndex] = 1;
													AddEvent(8, eventIndex, pointX);
												}
											}
											if (eventIndex == -1 && JobPoint[(int)ZyuminJobIndex[(int)HumanZyumin[pointX]]] == 45 && Rndm(2) == 0)
											{
												eventIndex = 77;
												if (EventCall[eventIndex] == 0)
												{
													EventCall[eventIndex] = 1;
													AddEvent(8, eventIndex, pointX);
												}
											}
											if (eventIndex == -1 && JobPoint[(int)ZyuminJobIndex[(int)HumanZyumin[pointX]]] == 14 && Rndm(2) == 0)
											{
												eventIndex = 78;
												if (EventCall[eventIndex] == 0)
												{
													EventCall[eventIndex] = 1;
													AddEvent(8, eventIndex, pointX);
												}
											}
											if (eventIndex == -1 && JobPoint[(int)ZyuminJobIndex[(int)HumanZyumin[pointX]]] == 51 && Rndm(2) == 0)
											{
												eventIndex = 79;
												if (EventCall[eventIndex] == 0)
												{
													EventCall[eventIndex] = 1;
													AddEvent(8, eventIndex, pointX);
												}
											}
											if (eventIndex == -1 && JobPoint[(int)ZyuminJobIndex[(int)HumanZyumin[pointX]]] == 28 && Rndm(2) == 0)
											{
												eventIndex = 80;
												if (EventCall[eventIndex] == 0)
												{
													EventCall[eventIndex] = 1;
													AddEvent(8, eventIndex, pointX);
												}
											}
											if (eventIndex == -1 && JobPoint[(int)ZyuminJobIndex[(int)HumanZyumin[pointX]]] == 13 && Rndm(2) == 0)
											{
												eventIndex = 81;
												if (EventCall[eventIndex] == 0)
												{
													EventCall[eventIndex] = 1;
													AddEvent(8, eventIndex, pointX);
												}
											}
										}
										if (eventIndex == -1 && HumanHavePet[pointX] >= 0)
										{
											// The odds for news 58 depend on ZyuminParaNow(…, 2).
											// At 43 or less the roll is Rndm(4) == 0; from 44 to
											// 60 it is Rndm(10) == 0; above 60 the news never
											// fires. Both cases need EventCall[58] of at least 60
											// and a HumanHavePet of 0 or more.
											if ((ZyuminParaNow(HumanZyumin[pointX], 2) <= 43 && EventCall[58] >= 60 && Rndm(4) == 0) || (ZyuminParaNow(HumanZyumin[pointX], 2) > 43 && ZyuminParaNow(HumanZyumin[pointX], 2) <= 60 && EventCall[58] >= 60 && Rndm(10) == 0))
											{
												EventCall[58] = 0;
												newsIndex = 58;
												AddEvent(9, newsIndex, pointX);
											}
										}
									}
								}
								pointX++;
							}
							// ItemKigaeTimeDay holds a day number. A value lying 100 or more days
							// ahead of TimeDay is cleared silently, and a value equal to today is
							// cleared with a message.
							if (ItemKigaeTimeDay - TimeDay >= 100)
							{
								ItemKigaeTimeDay = 0;
							}
							if (ItemKigaeTimeDay == TimeDay)
							{
								ItemKigaeTimeDay = 0;
								AddMessage(0, -1, "ｺｽﾌﾟﾚｾｯﾄの効果が切れました");
							}
						}
						if (YTime == 19 && YTemp == 0)
						{
							// EventCall[57] counts days. A message is posted at 28, and at 32 or
							// more AddEvent(20, 0, 0) is queued and the counter restarts at
							// -Rndm(5). If that roll is 3, the counter restarts at -3 and the next
							// event comes 35 days later.
							EventCall[57]++;
							if (EventCall[57] == 28)
							{
								AddMessage(0, -1, "ﾊﾟﾝﾌﾟｷﾝ商事が近くに来ているようです");
							}
							if (EventCall[57] >= 32)
							{
								EventCall[57] = -Rndm(5);
								AddEvent(20, 0, 0);
							}
						}
						// Runs once per day, at step 20, and only when TaikaiZikkoIndex is
						// non-negative and TaikaiZikkoTimeDay is today.
						if (YTime == 20 && YTemp == 0 && TaikaiZikkoIndex >= 0 && TaikaiZikkoTimeDay == TimeDay)
						{
							AddEvent(18, 0, 0);
						}
						if (YTime == 3 && YTemp == 0)
						{
							SerchNewTaikai();
						}
						// A one-shot check: the first time the four TownPlusPara values sum to
						// more than 0, HelpTalk[8] is set and AddEvent(11, 3, 0) is queued.
						// TownPlusPara is zeroed on day 32 of each 48-day cycle further down.
						if (HelpTalk[8] == 0)
						{
							int plusTotal = 0;
							pointX = 0;
							while (pointX < 4)
							{
								plusTotal += (int)TownPlusPara[pointX];
								pointX++;
							}
							if (plusTotal > 0)
							{
								HelpTalk[8] = 1;
								AddEvent(11, 3, 0);
							}
						}
						DebugCode = 12120;
						// Queued every day at step 2 from GameEnd onward while ZaibatuClear is 0;
						// no flag stops it from repeating.
						if (YTime == 2 && YTemp == 0 && GameEnd <= TimeDay && ZaibatuClear == 0)
						{
							AddEvent(5, 0, 0);
						}
						// Applies only when Config.TRIAL_VERSION is set, once TimeDay reaches
						// TaikenEnd and YTime is 20 or later. KeyDown[5] is cleared and
						// AddEvent(99, 0, 0) is queued.
						if (Config.TRIAL_VERSION && TimeDay >= TaikenEnd && YTime >= 20)
						{
							KeyDown[5] = 0;
							AddEvent(99, 0, 0);
						}
						// Day rollover. SyusiList keeps three slots per entry and side. Slot 2 is
						// cleared here every day, slot 1 every fourth day, and slot 0 every 48
						// days after being summed into TownKakoUriage. EventCall[62] and
						// EventCall[28] count days.
						if (YTime >= 22)
						{
							JSystem.Gc();
							YTime = 0;
							TimeDay++;
							EventCall[62]++;
							EventCall[28]++;
							pointX = 0;
							while (pointX < SyusiList.Length)
							{
								SyusiList[pointX][0][2] = 0;
								SyusiList[pointX][1][2] = 0;
								pointX++;
							}
							// The date-gated IzyuList unlocks are tried only on rollovers where
							// Rndm(3) == 0, so an entry may unlock some days after its threshold.
							// Each entry is set once and adds one to IzyuMax.
							if (Rndm(3) == 0)
							{
								if (TimeDay >= 28 && IzyuList[0] == 0)
								{
									IzyuList[0] = 1;
									IzyuMax++;
								}
								if (TimeDay >= 44 && IzyuList[1] == 0)
								{
									IzyuList[1] = 1;
									IzyuMax++;
								}
								if (TimeDay >= 60 && IzyuList[2] == 0)
								{
									IzyuList[2] = 1;
									IzyuMax++;
								}
								if (TimeDay >= 108 && IzyuList[3] == 0)
								{
									IzyuList[3] = 1;
									IzyuMax++;
								}
								if (TimeDay >= 156 && IzyuList[4] == 0)
								{
									IzyuList[4] = 1;
									IzyuMax++;
								}
								if (TimeDay >= 204 && IzyuList[5] == 0)
								{
									IzyuList[5] = 1;
									IzyuMax++;
								}
								if (TimeDay >= 252 && IzyuList[6] == 0)
								{
									IzyuList[6] = 1;
									IzyuMax++;
								}
								if (TimeDay >= 300 && IzyuList[7] == 0)
								{
									IzyuList[7] = 1;
									IzyuMax++;
								}
								if (TimeDay >= 348 && IzyuList[8] == 0)
								{
									IzyuList[8] = 1;
									IzyuMax++;
								}
								if (TimeDay >= 396 && IzyuList[9] == 0)
								{
									IzyuList[9] = 1;
									IzyuMax++;
								}
								if (TimeDay >= 540 && IzyuList[17] == 0)
								{
									IzyuList[17] = 1;
									IzyuMax++;
								}
								if (TimeDay >= 636 && IzyuList[18] == 0)
								{
									IzyuList[18] = 1;
									IzyuMax++;
								}
								if (TimeDay >= 732 && IzyuList[19] == 0)
								{
									IzyuList[19] = 1;
									IzyuMax++;
								}
								if (TimeDay >= 828 && IzyuList[20] == 0)
								{
									IzyuList[20] = 1;
									IzyuMax++;
								}
								if (TimeDay >= 1164 && IzyuList[25] == 0)
								{
									IzyuList[25] = 1;
									IzyuMax++;
								}
								if (TimeDay >= 1884 && IzyuList[26] == 0)
								{
									IzyuList[26] = 1;
									IzyuMax++;
								}
								if (TimeDay >= 3324 && IzyuList[27] == 0)
								{
									IzyuList[27] = 1;
									IzyuMax++;
								}
								if (TimeDay >= 444 && IzyuList[28] == 0)
								{
									IzyuList[28] = 1;
									IzyuMax++;
								}
								if (TimeDay >= 492 && IzyuList[29] == 0)
								{
									IzyuList[29] = 1;
									IzyuMax++;
								}
								if (TimeDay >= 4716 && IzyuList[36] == 0)
								{
									IzyuList[36] = 1;
									IzyuMax++;
								}
								if (TimeDay >= 9564 && IzyuList[37] == 0)
								{
									IzyuList[37] = 1;
									IzyuMax++;
								}
							}
							// This condition equals TimeDay % 4 == 0. Every fourth day autoSave_
							// is set and slot 1 of SyusiList is cleared, and then two TownScale
							// news items each fire once.
							if (TimeDay % 4 + 1 == 1)
							{
								JSystem.Gc();
								this.autoSave_ = true;
								pointX = 0;
								while (pointX < SyusiList.Length)
								{
									SyusiList[pointX][0][1] = 0;
									SyusiList[pointX][1][1] = 0;
									pointX++;
								}
								if (TownScale >= 1 && KentikuEnabled[(int)KentikuPointIndex[120]] >= 3)
								{
									newsIndex = 39;
									if (NewsTalk[newsIndex] == 0)
									{
										NewsTalk[newsIndex] = 1;
										AddEvent(9, newsIndex, 0);
									}
								}
								if (TownScale >= 2)
								{
									newsIndex = 36;
									if (NewsTalk[newsIndex] == 0)
									{
										NewsTalk[newsIndex] = 1;
										AddEvent(9, newsIndex, 0);
									}
								}
							}
							// On day 12 of each 48-day cycle, the TownKakoKokudaka and
							// TownKakoUriage histories shift one place toward the end, dropping
							// the last entry. TownKakoUriage[0] then becomes the sum of slot 0 of
							// the first four SyusiList entries. The sum must be taken before the
							// clearing loop that follows.
							if (TimeDay % 48 == 12)
							{
								pointX = TownKakoKokudaka.Length - 1;
								while (pointX > 0)
								{
									TownKakoKokudaka[pointX] = TownKakoKokudaka[pointX - 1];
									TownKakoUriage[pointX] = TownKakoUriage[pointX - 1];
									pointX--;
								}
								TownKakoUriage[0] = 0;
								pointX = 0;
								while (pointX <= 3)
								{
									TownKakoUriage[0] += SyusiList[pointX][0][0];
									pointX++;
								}
								pointX = 0;
								while (pointX < SyusiList.Length)
								{
									SyusiList[pointX][0][0] = 0;
									SyusiList[pointX][1][0] = 0;
									pointX++;
								}
								AddEvent(4, 0, 0);
							}
							// SeadonChange is called on every rollover.
							SeadonChange();
							// On day 8 of every 12-day cycle, MapDrawFlag is cleared and
							// ResetOffscreen is called.
							if (TimeDay % 12 == 8)
							{
								MapDrawFlag = 0;
								ResetOffscreen();
							}
							// Applies on day 44 of a 48-day cycle when the Kentiku at
							// KentikuPointIndex[81] has KentikuEnabled 3. With no
							// KaishaPListMax[81] entries, news 38 fires once; otherwise
							// AddEvent(16, 1, 0) is queued on each such day.
							if (TimeDay % 48 == 44 && KentikuEnabled[(int)KentikuPointIndex[81]] == 3)
							{
								if (KaishaPListMax[81] == 0)
								{
									newsIndex = 38;
									if (NewsTalk[newsIndex] == 0)
									{
										NewsTalk[newsIndex] = 1;
										AddEvent(9, newsIndex, 0);
									}
								}
								else
								{
									AddEvent(16, 1, 0);
								}
							}
							if (TimeDay % 48 == 20 && KaishaPListMax[32] > 0)
							{
								AddEvent(17, 1, 0);
							}
							if (TimeDay % 48 == 32)
							{
								pointX = 0;
								while (pointX < 4)
								{
									TownPlusPara[pointX] = 0;
									pointX++;
								}
							}
							// senmonCount is used only by the cycle-4 event check below.
							int senmonCount = 0;
							pointX = 0;
							while (pointX < SenmonMax)
							{
								if (SenmonPointList[pointX] > 0)
								{
									senmonCount++;
								}
								pointX++;
							}
							// Every fourth day, each enabled Bill's KentikuIzihi is charged. It is
							// taken from both the Kentiku's KentikuRieki and the Bill's BillRieki,
							// and Calcu receives the negated amount with the Kentiku's
							// KentikuKoumoku.
							if (TimeDay % 4 == 0)
							{
								pointX = 0;
								while (pointX < BillMax)
								{
									if (BillEnabled[pointX] == 1)
									{
										KentikuRieki[(int)BillKentiku[pointX]] -= (int)KentikuIzihi[(int)BillKentiku[pointX]];
										BillRieki[pointX] -= (int)KentikuIzihi[(int)BillKentiku[pointX]];
										Calcu(-(int)KentikuIzihi[(int)BillKentiku[pointX]], KentikuKoumoku[(int)BillKentiku[pointX]]);
									}
									pointX++;
								}
							}
							if (TimeDay == 24)
							{
								newsIndex = 23;
								if (NewsTalk[newsIndex] == 0)
								{
									NewsTalk[newsIndex] = 1;
									AddEvent(9, newsIndex, 0);
								}
							}
							if (TimeDay == 34)
							{
								eventIndex = 53;
								if (EventCall[eventIndex] == 0)
								{
									EventCall[eventIndex] = 1;
									AddEvent(8, eventIndex, 0);
								}
							}
							if (ZaibatuTikaRank <= 50)
							{
								eventIndex = 63;
								if (EventCall[eventIndex] == 0)
								{
									EventCall[eventIndex] = 1;
									AddEvent(8, eventIndex, 0);
								}
							}
							// Fires on the rollover that lands exactly 48 days before GameEnd.
							if (GameEnd - 48 == TimeDay)
							{
								AddEvent(6, 0, 0);
							}
							if (TimeDay % 48 == 39)
							{
								AddEvent(14, 0, 0);
							}
							// Queues event 56 once, from day 88 onward, while ZaibatuTikaRank is
							// above 100.
							if (TimeDay >= 88 && ZaibatuTikaRank > 100)
							{
								eventIndex = 56;
								if (EventCall[eventIndex] == 0)
								{
									EventCall[eventIndex] = 1;
									AddEvent(8, eventIndex, 0);
								}
							}
							// TimeDay / 48 + 1 numbers the 48-day cycles from 1. Example: TimeDay
							// 65 falls in cycle 2, and 2 % 4 == 2, so this block covers cycles 2,
							// 6, 10 and so on. Day 17 sets EventCall[50] and queues AddEvent(11,
							// 1, 0); day 28 clears the flag and queues AddEvent(15, 0, 0), so the
							// second event only follows the first.
							if ((TimeDay / 48 + 1) % 4 == 2)
							{
								if (TimeDay % 48 == 17 && TownScale >= 3 && EventCall[50] == 0)
								{
									EventCall[50] = 1;
									AddEvent(11, 1, 0);
								}
								if (TimeDay % 48 == 28 && EventCall[50] == 1)
								{
									EventCall[50] = 0;
									AddEvent(15, 0, 0);
								}
							}
							// The same pattern for cycles 4, 8, 12 and so on, using EventCall[51]
							// and stricter conditions on day 17.
							if ((TimeDay / 48 + 1) % 4 == 0)
							{
								if (TimeDay % 48 == 17 && TownScale >= 3 && JobPointMax[38] > 0 && (JobPointMax[29] > 0 || JobPointMax[45] > 0) && KaishaPListMax[63] > 0 && senmonCount >= 8 && EventCall[51] == 0)
								{
									EventCall[51] = 1;
									AddEvent(11, 2, 0);
								}
								if (TimeDay % 48 == 28 && EventCall[51] == 1)
								{
									EventCall[51] = 0;
									AddEvent(15, 1, 0);
								}
							}
						}
						DebugCode = 13000;
						pointX = 0;
						// A disabled bird takes the first free Objec slot. If no slot is free, it
						// stays disabled and tries again on the next call.
						while (pointX < BirdMax)
						{
							if (BirdEnabled[pointX] == 0)
							{
								ObjecIndex = -1;
								int slot = 0;
								while (slot < ObjecEnabled.Length)
								{
									if (ObjecEnabled[slot] == 0)
									{
										ObjecIndex = slot;
										break;
									}
									slot++;
								}
								if (ObjecIndex >= 0)
								{
									BirdEnabled[pointX] = 1;
									int spawnX = 0;
									int spawnY = 0;
									// Positions use 600 units per tile plus 300, so tile (0, 0)
									// gives 300. Since spawnX and spawnY are 0, every new bird
									// starts at that spot.
									BirdX[pointX] = spawnX * 60 * 10 + 300;
									BirdY[pointX] = spawnY * 60 * 10 + 300;
									BirdObjec[pointX] = ObjecIndex;
									BirdGraph[pointX] = pointX % 3;
									ObjecEnabled[ObjecIndex] = 1;
									// For a bird, ObjecHuman stores the bird index rather than a
									// human, and ObjecSyurui is 7. The pointer validation further
									// down treats only ObjecSyurui 0 objects as humans.
									ObjecHuman[ObjecIndex] = (short)pointX;
									ObjecVisible[ObjecIndex] = 1;
									ObjecSyurui[ObjecIndex] = 7;
									ObjecTakasa[ObjecIndex] = 0;
									// ObjecMax is kept one past the highest used slot, so loops
									// bounded by it reach the new object.
									if (ObjecMax <= ObjecIndex)
									{
										ObjecMax = ObjecIndex + 1;
									}
									ObjecRefresh = 1;
								}
							}
							else
							{
								// BirdMode 0 means the bird needs a target. The target is a random
								// tile, 4 plus Rndm(MapMaxX - 6) on each axis, converted to the
								// same 600-per-tile units, and the speed is set to 20.
								if (BirdMode[pointX] == 0)
								{
									BirdMode[pointX] = 1;
									int targetX = 4 + Rndm(MapMaxX - 6);
									int targetY = 4 + Rndm(MapMaxY - 6);
									BirdPX[pointX] = targetX * 60 * 10 + 300;
									BirdPY[pointX] = targetY * 60 * 10 + 300;
									BirdSpeed[pointX] = 20;
								}
								ObjecTakasa[(int)BirdObjec[pointX]] = 64;
								// Within 50 units, the bird snaps onto its target and returns to
								// BirdMode 0, so the next call picks a new target.
								if (Distan(BirdX[pointX], BirdY[pointX], BirdPX[pointX], BirdPY[pointX]) <= 50)
								{
									BirdX[pointX] = BirdPX[pointX];
									BirdY[pointX] = BirdPY[pointX];
									BirdMode[pointX] = 0;
								}
								else if (BirdSpeed[pointX] > 0)
								{
									// Both headings are first brought into 0..359. The two ifs can
									// both run: after the first adds 360 to currentDegree, the
									// second fires too, so diff ends as (wantDegree -
									// currentDegree) mod 360. Example: current 10 and want 40 give
									// current 370, then want 400 and diff 30. Current 40 and want
									// 10 give diff 330. Equal headings give 0.
									int targetDegree = Atan2(BirdX[pointX], BirdY[pointX], BirdPX[pointX], BirdPY[pointX]);
									int currentDegree = ((int)BirdDegree[pointX] + 360) % 360;
									int wantDegree = (targetDegree + 360) % 360;
									int diff = 0;
									if (currentDegree < wantDegree)
									{
										currentDegree += 360;
										diff = currentDegree - wantDegree;
									}
									if (currentDegree > wantDegree)
									{
										wantDegree += 360;
										diff = wantDegree - currentDegree;
									}
									int step = 0;
									int newDegree = (int)BirdDegree[pointX];
									int turn = 0;
									int maxStep = 15;
									// A diff below 180 turns by adding; otherwise the heading
									// turns the other way by subtracting. The step is a third of
									// the gap the shorter way round, capped at 15. Example: diff
									// 30 adds 10, and diff 330 subtracts (360 - 330) / 3 = 10.
									if (diff < 180)
									{
										step = diff / 3;
										if (step >= maxStep)
										{
											step = maxStep;
										}
										newDegree += step;
									}
									else
									{
										step = (360 - diff) / 3;
										if (step >= maxStep)
										{
											step = maxStep;
										}
										turn = -step;
									}
									newDegree += turn;
									// The heading is wrapped into -90..269 here and then into
									// 0..359 before it is stored.
									if (newDegree < -90)
									{
										newDegree += 360;
									}
									else if (newDegree >= 270)
									{
										newDegree -= 360;
									}
									BirdDegree[pointX] = newDegree;
									BirdDegree[pointX] = (BirdDegree[pointX] + 360) % 360;
									// The tables are read in 1.5-degree steps: (degree + 450) * 2
									// / 3 % 240 gives indices 0..239. Example: degree 0 gives 450
									// * 2 / 3 = 300, which becomes 60. The table value times speed
									// / 100 is the move per call.
									int moveX = GameForm.sintbl[((int)BirdDegree[pointX] + 90 + 360) * 2 / 3 % 240] * (int)BirdSpeed[pointX] / 100;
									int moveY = GameForm.costbl[((int)BirdDegree[pointX] + 90 + 360) * 2 / 3 % 240] * (int)BirdSpeed[pointX] / 100;
									BirdX[pointX] += moveX;
									BirdY[pointX] += moveY;
									// (360 - degree + 135) % 360 / 90 yields 0..3, one of four
									// heading quadrants, so ObjecCY becomes 0, 19, 38 or 57.
									ObjecCY[(int)BirdObjec[pointX]] = (short)(((360 - BirdDegree[pointX] + 90 + 45) % 360 / 90 * 19));
								}
								// BirdAverageX and BirdAverageY hold recent screen positions. The
								// window is shifted by one place and the new projected point is
								// written at the end.
								pointY = 0;
								while (pointY < BirdAverageX[0].Length - 1)
								{
									BirdAverageX[pointX][pointY] = BirdAverageX[pointX][pointY + 1];
									BirdAverageY[pointX][pointY] = BirdAverageY[pointX][pointY + 1];
									pointY++;
								}
								// This is an isometric projection of world units: x = (X - Y) * 60
								// / 1200 and y = (X + Y) * 30 / 1200. Example: X = Y = 300 gives 0
								// and 15, before the ObjecWX and ObjecWY adjustment.
								BirdAverageX[pointX][BirdAverageX[0].Length - 1] = (short)((BirdX[pointX] * 60 - BirdY[pointX] * 60) / 12 / 100 + ObjecWX[(int)BirdObjec[pointX]]);
								BirdAverageY[pointX][BirdAverageX[0].Length - 1] = (short)((BirdX[pointX] * 30 + BirdY[pointX] * 30) / 12 / 100 - ObjecWY[(int)BirdObjec[pointX]]);
								// If the new point is more than 50 from the previous one on either
								// axis, the whole window is filled with it. The average then jumps
								// to the new spot instead of sliding across the gap.
								if (((int)BirdAverageX[pointX][BirdAverageX[0].Length - 1] - 50 > (int)BirdAverageX[pointX][BirdAverageX[0].Length - 2] || (int)BirdAverageX[pointX][BirdAverageX[0].Length - 1] + 50 < (int)BirdAverageX[pointX][BirdAverageX[0].Length - 2] || (int)BirdAverageY[pointX][BirdAverageX[0].Length - 1] - 50 > (int)BirdAverageY[pointX][BirdAverageX[0].Length - 2] || (int)BirdAverageY[pointX][BirdAverageX[0].Length - 1] + 50 < (int)BirdAverageY[pointX][BirdAverageX[0].Length - 2]))
								{
									pointY = 0;
									while (pointY < BirdAverageX[0].Length - 1)
									{
										BirdAverageX[pointX][pointY] = BirdAverageX[pointX][BirdAverageX[0].Length - 1];
										BirdAverageY[pointX][pointY] = BirdAverageY[pointX][BirdAverageX[0].Length - 1];
										pointY++;
									}
								}
								// The drawn position is the mean of the window, which smooths the
								// per-call movement.
								int sumX = 0;
								int sumY = 0;
								pointY = 0;
								while (pointY < BirdAverageX[0].Length)
								{
									sumX += (int)BirdAverageX[pointX][pointY];
									sumY += (int)BirdAverageY[pointX][pointY];
									pointY++;
								}
								sumX /= BirdAverageX[0].Length;
								sumY /= BirdAverageY[0].Length;
								ObjecX[(int)BirdObjec[pointX]] = (short)sumX;
								ObjecY[(int)BirdObjec[pointX]] = (short)sumY;
								ObjecWX[(int)BirdObjec[pointX]] = 18;
								ObjecWY[(int)BirdObjec[pointX]] = 19;
								// ObjecSY is WY plus the height of 64 set above, which gives 83
								// for a bird.
								ObjecSY[(int)BirdObjec[pointX]] = (short)(ObjecWY[(int)BirdObjec[pointX]] + ObjecTakasa[(int)BirdObjec[pointX]]);
							}
							pointX++;
						}
						pointX = 0;
						// Clouds drift on every call, in tenths of camera units. Mode 3 moves
						// PINCH_SACLE_PADDING left and 20 down; the other modes move 12 and 6.
						while (pointX < CloudX.Length)
						{
							if (CloudMode[pointX] == 3)
							{
								CloudX[pointX] -= PINCH_SACLE_PADDING;
								CloudY[pointX] += 20;
							}
							else
							{
								CloudX[pointX] -= 12;
								CloudY[pointX] += 6;
							}
							// Once a cloud's screen x (CloudX / 10 - CameraX + 60) drops below
							// -300, the cloud is respawned at screen x 300 + Rndm(800) with a type
							// chosen by Rndm(3). While KaishaPListMax[71] is positive, a Rndm(10)
							// == 0 roll overrides the type to mode 3.
							if (-(int)CameraX + CloudX[pointX] / 10 + 60 < -300)
							{
								CloudX[pointX] = ((int)CameraX + 240 + Rndm(800)) * 10;
								CloudY[pointX] = ((int)CameraY - 400 + Rndm(700)) * 10;
								int cloudType = Rndm(3);
								if (cloudType == 0)
								{
									CloudMode[pointX] = 0;
									CloudRain[pointX] = 0;
									CloudTakasaY[pointX] = 80 + Rndm(20);
								}
								else if (cloudType == 1)
								{
									CloudMode[pointX] = 1;
									CloudRain[pointX] = 0;
									CloudTakasaY[pointX] = 70 + Rndm(20);
								}
								else if (cloudType == 2)
								{
									CloudMode[pointX] = 2;
									CloudRain[pointX] = 1;
									CloudTakasaY[pointX] = 55 + Rndm(10);
								}
								if (KaishaPListMax[71] > 0 && Rndm(10) == 0)
								{
									CloudMode[pointX] = 3;
									CloudRain[pointX] = 0;
									CloudTakasaY[pointX] = 110 + Rndm(10);
								}
							}
							pointX++;
						}
						DebugCode = 14000;
						pointX = 0;
						// Consumes the JobMasterHuman entries recorded by the bubble timers. Each
						// enabled job with an entry queues AddEvent(19, human, 0), and the entry
						// is reset to -1.
						while (pointX < JobMax)
						{
							if (JobEnabled[pointX] > 0 && JobMasterHuman[pointX] >= 0)
							{
								AddEvent(19, (int)JobMasterHuman[pointX], 0);
								JobMasterHuman[pointX] = -1;
							}
							pointX++;
						}
						this.RunHumanMove();
						// After RunHumanMove, counts how many enabled humans are heading to each
						// meeting through HumanGoMeet.
						sbyte[] meetCount = new sbyte[MeetEnabled.Length];
						pointX = 0;
						while (pointX < HumanMax)
						{
							if (HumanEnabled[pointX] > 0 && HumanGoMeet[pointX] >= 0)
							{
								meetCount[(int)HumanGoMeet[pointX]]++;
							}
							pointX++;
						}
						DebugCode = 71;
						pointX = 0;
						while (pointX < MeetEnabled.Length)
						{
							if (MeetEnabled[pointX] > 0)
							{
								DebugCode = 72;
								int cancel = 0;
								// A meeting is cancelled when its Bill is disabled or when fewer
								// humans are heading to it than MeetHumanMax.
								if (BillEnabled[(int)MeetBill[pointX]] == 0 || MeetHumanMax[pointX] > (int)meetCount[pointX])
								{
									cancel = 1;
									Print("集合きゃんせる？");
								}
								if (MeetFirstTime[pointX] > 0)
								{
									MeetFirstTime[pointX]++;
								}
								if (MeetTime[pointX] > 0)
								{
									MeetTime[pointX]++;
									DebugCode = 720;
									int interval = 52;
									// Every 52 calls of MeetTime, a success roll decides whether
									// the meeting goes on.
									if ((int)MeetTime[pointX] >= interval && (int)MeetTime[pointX] % interval == 0)
									{
										DebugCode = 721;
										DebugCode = 72100;
										TListMax = 0;
										pointY = 0;
										// TList collects the members currently in HumanMode 4. An
										// effect is applied only when there are exactly two of
										// them.
										while (pointY < (int)MeetHumanMax[pointX])
										{
											if (HumanEnabled[(int)MeetHumanMaxList[pointX][pointY]] > 0 && HumanMode[(int)MeetHumanMaxList[pointX][pointY]] == 4)
											{
												TList[TListMax++] = MeetHumanMaxList[pointX][pointY];
											}
											pointY++;
										}
										DebugCode = 72101;
										int chance = 0;
										pointY = 0;
										while (pointY < (int)MeetHumanMax[pointX])
										{
											if (HumanEnabled[(int)MeetHumanMaxList[pointX][pointY]] > 0 && HumanMode[(int)MeetHumanMaxList[pointX][pointY]] == 4)
											{
												chance += ZyuminParaNow(HumanZyumin[(int)MeetHumanMaxList[pointX][pointY]], 2);
												if (HumanPet[(int)MeetHumanMaxList[pointX][pointY]] == 1)
												{
													chance += 12;
												}
											}
											pointY++;
										}
										// chance is half of the sum of each present member's
										// ZyuminParaNow(…, 2), with 12 more for each member whose
										// HumanPet is 1. Example: 40 and 30 with one such member
										// give (40 + 30 + 12) / 2 = 41.
										chance /= 2;
										DebugCode = 72102;
										// The check number adjusts chance. The first check sets it
										// to 100 outright, the second adds 60, the third adds
										// PINCH_SACLE_PADDING, the fourth adds 10, the fifth
										// subtracts 20 (so 41 becomes 21), and the sixth cancels.
										// A Rndm(100) roll at or above chance also cancels.
										if ((int)MeetTime[pointX] / interval == 1)
										{
											chance = 100;
										}
										else if ((int)MeetTime[pointX] / interval == 2)
										{
											chance += 60;
										}
										else if ((int)MeetTime[pointX] / interval == 3)
										{
											chance += PINCH_SACLE_PADDING;
										}
										else if ((int)MeetTime[pointX] / interval == 4)
										{
											chance += 10;
										}
										else if ((int)MeetTime[pointX] / interval == 5)
										{
											chance -= 20;
										}
										else if ((int)MeetTime[pointX] / interval >= 6)
										{
											cancel = 1;
										}
										int meetRoll = Rndm(100);
										if (meetRoll >= chance)
										{
											cancel = 1;
										}
										DebugCode = 72103;
										if (cancel == 0)
										{
											DebugCode = 72108;
											DebugCode = 725;
											if (HumanKigae[(int)TList[0]] == 2 || HumanKigae[(int)TList[1]] == 2)
											{
												HumanKigae[(int)TList[0]] = 2;
												HumanKigae[(int)TList[1]] = 2;
											}
											if (TListMax == 2)
											{
												// With two members, a random host is chosen for the
												// research bubble, and then a stat difference
												// between the members is sought.
												pointY = Rndm(TListMax);
												int host = (int)TList[pointY];
												int raiseIndex = 0;
												DebugCode = 72112;
												int[] diffList = new int[8];
												int diffCount = 0;
												pointY = 0;
												// diffList receives 0..3 for stats where member 0
												// exceeds member 1 by more than 3, and 4..7 for
												// stats where member 1 exceeds member 0 by more than
												// 3.
												while (pointY < 4)
												{
													if ((int)ZyuminParaNow_[(int)HumanZyumin[(int)TList[0]]][pointY] > (int)ZyuminParaNow_[(int)HumanZyumin[(int)TList[1]]][pointY] + 3)
													{
														diffList[diffCount++] = pointY;
													}
													pointY++;
												}
												pointY = 0;
												while (pointY < 4)
												{
													if ((int)(ZyuminParaNow_[(int)HumanZyumin[(int)TList[0]]][pointY] + 3) < (int)ZyuminParaNow_[(int)HumanZyumin[(int)TList[1]]][pointY])
													{
														diffList[diffCount++] = pointY + 4;
													}
													pointY++;
												}
												int pick = 0;
												// On Rndm(100) <= 50 with at least one difference, a
												// random entry is picked, and the lower member on
												// that stat gains Rndm(2) + 1, capped at 100. A pick
												// below 4 raises TList[1]; otherwise TList[0] is
												// raised. Example: stat 1 at 50 and 40 gives pick 1,
												// so member 1 gains.
												if (Rndm(100) <= 50 && diffCount > 0)
												{
													pick = diffList[Rndm(diffCount)];
													if (pick < 4)
													{
														raiseIndex = 1;
													}
													else
													{
														raiseIndex = 0;
													}
													ZyuminParaNow_[(int)HumanZyumin[(int)TList[raiseIndex]]][pick % 4] += (short)(Rndm(2) + 1);
													if (ZyuminParaNow_[(int)HumanZyumin[(int)TList[raiseIndex]]][pick % 4] > 100)
													{
														ZyuminParaNow_[(int)HumanZyumin[(int)TList[raiseIndex]]][pick % 4] = 100;
													}
													CallFuki(1, pick % 4, 1, 50, (int)HumanObjec[(int)TList[raiseIndex]]);
												}
												else
												{
													// Otherwise a research kind from 0 to 3 is chosen.
													// Its gain is the two members' ZyuminParaNow(…, 3)
													// sum divided by 30, with a minimum of 1. A gain
													// above 4 becomes 4 + Rndm(2), and TaikaiPoint 1 for
													// the running TaikaiZikkoIndex replaces the gain
													// with 3 + Rndm(6).
													int kindCount = 0;
													int[] kinds = new int[4];
													kinds[kindCount++] = 0;
													kinds[kindCount++] = 1;
													kinds[kindCount++] = 2;
													kinds[kindCount++] = 3;
													int kind = kinds[Rndm(kindCount)];
													int gain = (ZyuminParaNow(HumanZyumin[(int)TList[0]], 3) + ZyuminParaNow(HumanZyumin[(int)TList[1]], 3)) / 30;
													if (gain < 1)
													{
														gain = 1;
													}
													if (gain > 4)
													{
														gain = 4 + Rndm(2);
													}
													if (TaikaiZikkoIndex >= 0 && TaikaiPoint[TaikaiZikkoIndex] == 1)
													{
														gain = 3 + Rndm(6);
													}
													// A higher KenkyuPoint caps the gain: 100 to 219
													// caps it at 3, 220 to 299 at 2, and 300 or more at
													// 1. Example: a sum of 105 gives 3, and a
													// KenkyuPoint of 250 cuts it to 2. The result is
													// clamped to KenkyuPointMax at the end of
													// MainProcess.
													if (KenkyuPoint[kind] >= 100)
													{
														if (KenkyuPoint[kind] < 220)
														{
															if (gain > 3)
															{
																gain = 3;
															}
														}
														else if (KenkyuPoint[kind] < 300)
														{
															if (gain > 2)
															{
																gain = 2;
															}
														}
														else if (gain > 1)
														{
															gain = 1;
														}
													}
													BalanceKenkyu(1, kind, gain);
													KenkyuPoint[kind] += (short)gain;
													CallFuki(2, kind, gain, 50, (int)HumanObjec[host]);
												}
											}
											else if (TListMax > 0)
											{
												Print("内部ｴﾗｰ 集合判定の人数がおかしいです");
											}
										}
									}
								}
								DebugCode = 72113;
								// Teardown frees the Bill and sends every enabled member home with
								// HumanMode 0, HumanMeetHost 0, HumanMeetWait 300 and HumanGoMeet
								// -1. Members who were at the meeting (HumanMode 4) also get
								// HumanStop values of 9, 18, 27 and so on, spread by their
								// position in the list.
								if (cancel == 1)
								{
									DebugCode = 72114;
									MeetIndex = pointX;
									BillMeet[(int)MeetBill[MeetIndex]] = 0;
									pointY = 0;
									while (pointY < (int)MeetHumanMax[MeetIndex])
									{
										if (HumanEnabled[(int)MeetHumanMaxList[MeetIndex][pointY]] > 0)
										{
											if (HumanMode[(int)MeetHumanMaxList[MeetIndex][pointY]] == 4)
											{
												HumanMeetHost[(int)MeetHumanMaxList[MeetIndex][pointY]] = 0;
												HumanMode[(int)MeetHumanMaxList[MeetIndex][pointY]] = 0;
												HumanStop[(int)MeetHumanMaxList[MeetIndex][pointY]] = (short)(9 + pointY * 9);
											}
											else
											{
												HumanMode[(int)MeetHumanMaxList[MeetIndex][pointY]] = 0;
												HumanMeetHost[(int)MeetHumanMaxList[MeetIndex][pointY]] = 0;
											}
											HumanNextBill[(int)MeetHumanMaxList[MeetIndex][pointY]] = HumanHome[(int)MeetHumanMaxList[MeetIndex][pointY]];
											HumanMeetWait[(int)MeetHumanMaxList[MeetIndex][pointY]] = 300;
											HumanTime[(int)MeetHumanMaxList[MeetIndex][pointY]] = 0;
											HumanGoMeet[(int)MeetHumanMaxList[MeetIndex][pointY]] = -1;
										}
										pointY++;
									}
									MeetTime[pointX] = 0;
									MeetEnabled[pointX] = 0;
									MeetNextKigae[pointX] = 0;
								}
							}
							pointX++;
						}
						pointX = 0;
						while (pointX < BillMax)
						{
							if (BillEnabled[pointX] == 1)
							{
								if (BillKouzi[pointX] == 0)
								{
									// A finished Kentiku point 7 Bill with BillWaitMax of 0 or
									// less, on land priced 300 or more, is changed by SimChange to
									// KentikuPointIndex[67].
									if (KentikuPoint[(int)BillKentiku[pointX]] == 7 && BillWaitMax[pointX] <= 0 && MapNedan((int)BillPointX[pointX], (int)BillPointY[pointX]) >= 300)
									{
										SimChange(pointX, KentikuPointIndex[67]);
										newsIndex = PINCH_SACLE_PADDING;
										if (NewsTalk[newsIndex] == 0)
										{
											NewsTalk[newsIndex] = 1;
											AddEvent(9, newsIndex, 0);
										}
									}
									if (KentikuMode[(int)BillKentiku[pointX]] == 1 || KentikuMode[(int)BillKentiku[pointX]] == 2 || KentikuMode[(int)BillKentiku[pointX]] == 3 || KentikuMode[(int)BillKentiku[pointX]] == 7)
									{
										// For modes 1, 2, 3 and 7, marked becomes 1 when no tile
										// bordering the Bill's footprint has MapIndex 1.
										// KentikuKatati picks the border tiles: four for shape 0,
										// six for shapes 1 and 2, and eight for shape 3.
										marked = 0;
										if (KentikuKatati[(int)BillKentiku[pointX]] == 0 && MapIndex[(int)BillPointX[pointX]][(int)BillPointY[pointX] - 1] != 1 && (int)MapIndex[(int)BillPointX[pointX] + 1][(int)BillPointY[pointX]] != 1 && MapIndex[(int)BillPointX[pointX]][(int)BillPointY[pointX] + 1] != 1 && MapIndex[(int)BillPointX[pointX] - 1][(int)BillPointY[pointX]] != 1)
										{
											marked = 1;
										}
										if (KentikuKatati[(int)BillKentiku[pointX]] == 1 && (int)MapIndex[(int)BillPointX[pointX] - 2][(int)BillPointY[pointX]] != 1 && (int)MapIndex[(int)BillPointX[pointX] - 1][(int)BillPointY[pointX] - 1] != 1 && MapIndex[(int)BillPointX[pointX]][(int)BillPointY[pointX] - 1] != 1 && MapIndex[(int)BillPointX[pointX] + 1][(int)BillPointY[pointX]] != 1 && MapIndex[(int)BillPointX[pointX]][(int)BillPointY[pointX] + 1] != 1 && MapIndex[(int)BillPointX[pointX] - 1][(int)BillPointY[pointX] + 1] != 1)
										{
											marked = 1;
										}
										if (KentikuKatati[(int)BillKentiku[pointX]] == 2 && MapIndex[(int)BillPointX[pointX]][(int)BillPointY[pointX] - 2] != 1 && MapIndex[(int)BillPointX[pointX] + 1][(int)BillPointY[pointX] - 1] != 1 && MapIndex[(int)BillPointX[pointX] + 1][(int)BillPointY[pointX]] != 1 && MapIndex[(int)BillPointX[pointX]][(int)BillPointY[pointX] + 1] != 1 && MapIndex[(int)BillPointX[pointX] - 1][(int)BillPointY[pointX]] != 1 && MapIndex[(int)BillPointX[pointX] - 1][(int)BillPointY[pointX] - 1] != 1)
										{
											marked = 1;
										}
										if (KentikuKatati[(int)BillKentiku[pointX]] == 3 && (int)MapIndex[(int)BillPointX[pointX] - 2][(int)BillPointY[pointX]] != 1 && (int)MapIndex[(int)BillPointX[pointX] - 2][(int)BillPointY[pointX] - 1] != 1 && (int)MapIndex[(int)BillPointX[pointX] - 1][(int)BillPointY[pointX] - 2] != 1 && (int)MapIndex[(int)BillPointX[pointX]][(int)BillPointY[pointX] - 2] != 1 && (int)MapIndex[(int)BillPointX[pointX] + 1][(int)BillPointY[pointX] - 1] != 1 && MapIndex[(int)BillPointX[pointX] + 1][(int)BillPointY[pointX]] != 1 && MapIndex[(int)BillPointX[pointX]][(int)BillPointY[pointX] + 1] != 1 && MapIndex[(int)BillPointX[pointX] - 1][(int)BillPointY[pointX] + 1] != 1)
										{
											marked = 1;
										}
										// In that case BillTime counts until it passes 310, then
										// restarts at Rndm(30) and shows bubble 24.
										if (marked == 1)
										{
											BillTime[pointX]++;
											if (BillTime[pointX] > 310)
											{
												BillTime[pointX] = (short)Rndm(30);
												CallFuki(0, 24, 0, 80, (int)BillObjec[pointX]);
											}
										}
									}
								}
								// BillKouzi counts construction stages down. Each stage ends once
								// BillTime passes KentikuKouziTime, except stage 4, which ends at
								// a third of it. Example: with 90 and starting from BillTime 0,
								// stage 4 takes 31 calls and each later stage 91.
								if (BillKouzi[pointX] > 0)
								{
									BillTime[pointX]++;
									if ((BillKouzi[pointX] == 4 && (int)BillTime[pointX] > (int)KentikuKouziTime[(int)BillKentiku[pointX]] / 3) || (int)BillTime[pointX] > (int)KentikuKouziTime[(int)BillKentiku[pointX]])
									{
										BillTime[pointX] = 0;
										BillKouzi[pointX]--;
										int tileX = (int)BillPointX[pointX];
										int tileY = (int)BillPointY[pointX];
										// On the last stage the building sprite replaces the site.
										// SenmonMode = 1 makes SerchSenmon2 run later in this
										// call. ObjecX and ObjecY are the tile's isometric
										// position (x*30 - y*30, x*15 + y*15), adjusted by the
										// Kentiku's HX, HY, ZX and ZY and by MapTakasa in steps of
										// 20.
										if (BillKouzi[pointX] == 0)
										{
											SenmonMode = 1;
											ObjecRefresh = 1;
											ObjecSyurui[(int)BillObjec[pointX]] = 1;
											ObjecX[(int)BillObjec[pointX]] = (short)(tileX * 30 - tileY * 30 + 30 - (int)KentikuHX[(int)BillKentiku[pointX]] / 2 + (int)KentikuZX[(int)BillKentiku[pointX]]);
											ObjecY[(int)BillObjec[pointX]] = (short)(tileX * 15 + tileY * 15 - ((int)KentikuHY[(int)BillKentiku[pointX]] - 29) - (int)MapTakasa[tileX][tileY] / 20 * 15 + (int)KentikuZY[(int)BillKentiku[pointX]]);
											ObjecCX[(int)BillObjec[pointX]] = 0;
											ObjecCY[(int)BillObjec[pointX]] = 0;
											ObjecSY[(int)BillObjec[pointX]] = (short)((int)KentikuSY[(int)BillKentiku[pointX]]);
											ObjecWX[(int)BillObjec[pointX]] = (short)((int)KentikuHX[(int)BillKentiku[pointX]]);
											ObjecWY[(int)BillObjec[pointX]] = (short)((int)KentikuHY[(int)BillKentiku[pointX]]);
											if (KentikuMode[(int)BillKentiku[pointX]] == 2)
											{
												CallFuki(0, 21, 0, 50, (int)BillObjec[pointX]);
											}
											else if (KentikuPoint[(int)BillKentiku[pointX]] != 10 && KentikuPoint[(int)BillKentiku[pointX]] != 28)
											{
												CallFuki(0, 22, 0, 50, (int)BillObjec[pointX]);
											}
											BillPlusObjecMax[pointX] = 0;
											// Shapes 1 and 2 split the sprite in two. The main
											// object is cut to 60 wide, and the first
											// BillPlusObjec slot draws the rest from x + 60 with
											// source offset 60. That slot's ObjecSY is the
											// Kentiku's SY plus 2 for shape 1 and minus 2 for
											// shape 2.
											if (KentikuKatati[(int)BillKentiku[pointX]] == 1)
											{
												ObjecWX[(int)BillObjec[pointX]] = 60;
												ObjecSyurui[(int)BillPlusObjec[pointX][(int)BillPlusObjecMax[pointX]]] = 1;
												ObjecVisible[(int)BillPlusObjec[pointX][(int)BillPlusObjecMax[pointX]]] = 1;
												ObjecTakasa[(int)BillPlusObjec[pointX][(int)BillPlusObjecMax[pointX]]] = 0;
												ObjecX[(int)BillPlusObjec[pointX][(int)BillPlusObjecMax[pointX]]] = (short)((int)ObjecX[(int)BillObjec[pointX]] + 60);
												ObjecY[(int)BillPlusObjec[pointX][(int)BillPlusObjecMax[pointX]]] = (short)((int)ObjecY[(int)BillObjec[pointX]]);
												ObjecCX[(int)BillPlusObjec[pointX][(int)BillPlusObjecMax[pointX]]] = 60;
												ObjecCY[(int)BillPlusObjec[pointX][(int)BillPlusObjecMax[pointX]]] = 0;
												ObjecWX[(int)BillPlusObjec[pointX][(int)BillPlusObjecMax[pointX]]] = (short)((int)KentikuHX[(int)BillKentiku[pointX]] - 60);
												ObjecWY[(int)BillPlusObjec[pointX][(int)BillPlusObjecMax[pointX]]] = (short)((int)KentikuHY[(int)BillKentiku[pointX]]);
												ObjecSY[(int)BillPlusObjec[pointX][(int)BillPlusObjecMax[pointX]]] = (short)((int)KentikuSY[(int)BillKentiku[pointX]] + 2);
												BillPlusObjecMax[pointX]++;
											}
											else if (KentikuKatati[(int)BillKentiku[pointX]] == 2)
											{
												ObjecWX[(int)BillObjec[pointX]] = 60;
												ObjecSyurui[(int)BillPlusObjec[pointX][(int)BillPlusObjecMax[pointX]]] = 1;
												ObjecVisible[(int)BillPlusObjec[pointX][(int)BillPlusObjecMax[pointX]]] = 1;
												ObjecTakasa[(int)BillPlusObjec[pointX][(int)BillPlusObjecMax[pointX]]] = 0;
												ObjecX[(int)BillPlusObjec[pointX][(int)BillPlusObjecMax[pointX]]] = (short)((int)ObjecX[(int)BillObjec[pointX]] + 60);
												ObjecY[(int)BillPlusObjec[pointX][(int)BillPlusObjecMax[pointX]]] = (short)((int)ObjecY[(int)BillObjec[pointX]]);
												ObjecCX[(int)BillPlusObjec[pointX][(int)BillPlusObjecMax[pointX]]] = 60;
												ObjecCY[(int)BillPlusObjec[pointX][(int)BillPlusObjecMax[pointX]]] = 0;
												ObjecWX[(int)BillPlusObjec[pointX][(int)BillPlusObjecMax[pointX]]] = (short)((int)KentikuHX[(int)BillKentiku[pointX]] - 60);
												ObjecWY[(int)BillPlusObjec[pointX][(int)BillPlusObjecMax[pointX]]] = (short)((int)KentikuHY[(int)BillKentiku[pointX]]);
												ObjecSY[(int)BillPlusObjec[pointX][(int)BillPlusObjecMax[pointX]]] = (short)((int)KentikuSY[(int)BillKentiku[pointX]] - 2);
												BillPlusObjecMax[pointX]++;
											}
											pointY = 0;
											// Each KenPlus entry whose KenPlusPoint matches this
											// Kentiku adds another object in the next
											// BillPlusObjec slot, offset from the main object by
											// KenPlusX and KenPlusY. BillPlusObjecMax ends as the
											// number of slots used.
											while (pointY < KenPlusMax)
											{
												if (KenPlusPoint[pointY] == KentikuPoint[(int)BillKentiku[pointX]])
												{
													ObjecBill[(int)BillPlusObjec[pointX][(int)BillPlusObjecMax[pointX]]] = (short)pointX;
													ObjecEnabled[(int)BillPlusObjec[pointX][(int)BillPlusObjecMax[pointX]]] = 1;
													ObjecVisible[(int)BillPlusObjec[pointX][(int)BillPlusObjecMax[pointX]]] = 1;
													ObjecTakasa[(int)BillPlusObjec[pointX][(int)BillPlusObjecMax[pointX]]] = 0;
													ObjecSyurui[(int)BillPlusObjec[pointX][(int)BillPlusObjecMax[pointX]]] = 1;
													ObjecX[(int)BillPlusObjec[pointX][(int)BillPlusObjecMax[pointX]]] = (short)((int)ObjecX[(int)BillObjec[pointX]] + (int)KenPlusX[pointY]);
													ObjecY[(int)BillPlusObjec[pointX][(int)BillPlusObjecMax[pointX]]] = (short)((int)ObjecY[(int)BillObjec[pointX]] + (int)KenPlusY[pointY]);
													ObjecCX[(int)BillPlusObjec[pointX][(int)BillPlusObjecMax[pointX]]] = (short)((int)KenPlusCX[pointY]);
													ObjecCY[(int)BillPlusObjec[pointX][(int)BillPlusObjecMax[pointX]]] = (short)((int)KenPlusCY[pointY]);
													ObjecWX[(int)BillPlusObjec[pointX][(int)BillPlusObjecMax[pointX]]] = (short)((int)KenPlusWX[pointY]);
													ObjecWY[(int)BillPlusObjec[pointX][(int)BillPlusObjecMax[pointX]]] = (short)((int)KenPlusWY[pointY]);
													ObjecSY[(int)BillPlusObjec[pointX][(int)BillPlusObjecMax[pointX]]] = (short)((int)KenPlusSY[pointY]);
													BillPlusObjecMax[pointX]++;
												}
												pointY++;
											}
										}
										else if (BillKouzi[pointX] >= 1)
										{
											// While stages remain above 0, SetBillKouzi is called
											// after each stage change.
											SetBillKouzi(pointX);
										}
									}
								}
							}
							pointX++;
						}
						DebugCode = 16000;
						// Every 800 calls of this block, the first replaceable Bill of Kentiku
						// point 28, or a qualifying point 9 Bill, becomes a new resident's home.
						// The break limits this to one per 800 calls.
						IzyuTime++;
						if (IzyuTime >= 800)
						{
							IzyuTime = 0;
							pointX = 0;
							while (pointX < BillMax)
							{
								if (BillEnabled[pointX] == 1)
								{
									if (KentikuPoint[(int)BillKentiku[pointX]] == 28)
									{
										int humanTotal = 0;
										pointY = 0;
										while (pointY < HumanMax)
										{
											if (HumanEnabled[pointY] == 1)
											{
												humanTotal++;
											}
											pointY++;
										}
										// Acts only when IzyuMax exceeds the enabled-human count
										// and SimKentiku(39, …, 2, …) returns 0 or more. The old
										// Bill and its object are then disabled, and
										// EventNextShikin is set to six times MapNedan.
										if (IzyuMax > humanTotal && SimKentiku(39, (int)BillPointX[pointX], (int)BillPointY[pointX], 2, 0, (int)ObjecHanten[(int)BillObjec[pointX]]) >= 0)
										{
											BillEnabled[pointX] = 0;
											ObjecEnabled[(int)BillObjec[pointX]] = 0;
											EventNextShikin = MapNedan((int)BillPointX[pointX], (int)BillPointY[pointX]) * 6;
											EventNextShikinMode = 4;
											// ZyuminNewPoint comes from the first rule that
											// matches. Each rule requires its Zyumin entry's
											// ZyuminEnabled to be 2, plus Shikin, SenmonPointList
											// or JobPointMax conditions. If none match,
											// ZyuminNewPoint keeps its current value.
											if (ZyuminEnabled[(int)ZyuminPointIndex[1]] == 2)
											{
												ZyuminNewPoint = 1;
											}
											else if (ZyuminEnabled[(int)ZyuminPointIndex[3]] == 2 && Shikin >= 1000 && SenmonPointList[13] > 0 && SenmonPointList[3] > 0)
											{
												ZyuminNewPoint = 3;
											}
											else if (ZyuminEnabled[(int)ZyuminPointIndex[8]] == 2 && Shikin >= 1000 && SenmonPointList[5] > 0 && SenmonPointList[12] > 0)
											{
												ZyuminNewPoint = 8;
											}
											else if (ZyuminEnabled[(int)ZyuminPointIndex[5]] == 2 && SenmonPointList[8] > 0 && SenmonPointList[2] > 0)
											{
												ZyuminNewPoint = 5;
											}
											else if (ZyuminEnabled[(int)ZyuminPointIndex[6]] == 2 && Shikin >= 2000 && SenmonPointList[18] > 0 && SenmonPointList[16] > 0)
											{
												ZyuminNewPoint = 6;
											}
											else if (ZyuminEnabled[(int)ZyuminPointIndex[4]] == 2 && Shikin >= 500 && SenmonPointList[22] > 0 && JobPointMax[36] >= 5)
											{
												ZyuminNewPoint = 4;
											}
											else if (ZyuminEnabled[(int)ZyuminPointIndex[7]] == 2 && Shikin >= 500 && SenmonPointList[21] > 0 && JobPointMax[9] >= 5)
											{
												ZyuminNewPoint = 7;
											}
											else if (ZyuminEnabled[(int)ZyuminPointIndex[9]] == 2 && Shikin >= 1000 && SenmonPointList[28] > 0 && SenmonPointList[24] > 0)
											{
												ZyuminNewPoint = 9;
											}
											else if (ZyuminEnabled[(int)ZyuminPointIndex[10]] == 2 && Shikin >= 2000 && SenmonPointList[23] > 0 && SenmonPointList[13] > 0 && JobPointMax[61] >= 2)
											{
												ZyuminNewPoint = 10;
											}
											else if (ZyuminEnabled[(int)ZyuminPointIndex[11]] == 2 && Shikin >= 3000 && SenmonPointList[8] > 0 && SenmonPointList[26] > 0 && JobPointMax[38] >= 10)
											{
												ZyuminNewPoint = 11;
											}
											else if (ZyuminEnabled[(int)ZyuminPointIndex[12]] == 2 && Shikin >= 5000 && SenmonPointList[16] > 0 && SenmonPointList[25] > 0 && JobPointMax[55] >= 10)
											{
												ZyuminNewPoint = 12;
											}
											else if (ZyuminEnabled[(int)ZyuminPointIndex[13]] == 2 && Shikin >= 2000 && SenmonPointList[25] > 0 && SenmonPointList[29] > 0 && JobPointMax[56] >= 3)
											{
												ZyuminNewPoint = 13;
											}
											else if (ZyuminEnabled[(int)ZyuminPointIndex[92]] == 2 && NewsTalk[64] == 2)
											{
												ZyuminNewPoint = 92;
											}
											// ZyuminNewPoint is set before this SimKentiku call
											// and reset to 0 right after it. The call returns the
											// new BillIndex, whose BillHuman is the new human.
											BillIndex = SimKentiku(39, (int)BillPointX[pointX], (int)BillPointY[pointX], 0, 0, (int)ObjecHanten[(int)BillObjec[pointX]]);
											HumanIndex = (int)BillHuman[BillIndex];
											CallFuki(0, 25, 0, 50, (int)BillObjec[BillIndex]);
											AddMessage(0, HumanIndex, MyFormBase.LT("入居金 <0>", MyFormBase.YEN("万円", (long)EventNextShikin)));
											ZyuminNewPoint = 0;
											AddEvent(2, HumanIndex, 0);
											break;
										}
									}
									else if (KentikuPoint[(int)BillKentiku[pointX]] == 9 && ZyuminEnabled[(int)ZyuminPointIndex[2]] == 2 && BillMeet[pointX] == 0 && Shikin >= 3000 && TownScale >= 4 && SenmonPointList[0] > 0 && SenmonPointList[9] > 0 && SenmonPointList[19] > 0 && SimKentiku(77, (int)BillPointX[pointX], (int)BillPointY[pointX], 2, 0, (int)ObjecHanten[(int)BillObjec[pointX]]) >= 0)
									{
										BillEnabled[pointX] = 0;
										ObjecEnabled[(int)BillObjec[pointX]] = 0;
										EventNextShikin = MapNedan((int)BillPointX[pointX], (int)BillPointY[pointX]) * 6;
										EventNextShikinMode = 4;
										ZyuminNewPoint = 2;
										BillIndex = SimKentiku(77, (int)BillPointX[pointX], (int)BillPointY[pointX], 0, 0, (int)ObjecHanten[(int)BillObjec[pointX]]);
										HumanIndex = (int)BillHuman[BillIndex];
										CallFuki(0, 25, 0, 50, (int)BillObjec[BillIndex]);
										ZyuminNewPoint = 0;
										AddEvent(2, HumanIndex, 0);
										break;
									}
								}
								pointX++;
							}
							int activeHumans = 0;
							pointY = 0;
							while (pointY < HumanMax)
							{
								if (HumanEnabled[pointY] == 1)
								{
									activeHumans++;
								}
								pointY++;
							}
							// When IzyuMax exceeds the enabled-human count and KaishaPListMax[28]
							// is 0, news 62 fires once during cycles 2 to 8, and news 63 fires
							// once from cycle 9 on.
							if (IzyuMax > activeHumans && KaishaPListMax[28] == 0)
							{
								if (TimeDay / 48 + 1 >= 2 && TimeDay / 48 + 1 <= 8)
								{
									newsIndex = 62;
									if (NewsTalk[newsIndex] == 0)
									{
										NewsTalk[newsIndex] = 1;
										AddEvent(9, newsIndex, pointX);
									}
								}
								else if (TimeDay / 48 + 1 >= 9)
								{
									newsIndex = 63;
									if (NewsTalk[newsIndex] == 0)
									{
										NewsTalk[newsIndex] = 1;
										AddEvent(9, newsIndex, pointX);
									}
								}
							}
						}
						DebugCode = 17000;
						// Kentiku upkeep on one call in ten. KentikuLevel is held at 4 or below,
						// and research timers count in these ten-call steps. KentikuEnabled is
						// raised to 3 when KentikuBillMax exceeds its KaishaPListMax count and the
						// mode is not 1.
						if (KeyAnimeT % 10 == 0)
						{
							DebugCode = 17010;
							pointX = 0;
							while (pointX < KentikuMax)
							{
								if (KentikuEnabled[pointX] > 0)
								{
									if (KentikuLevel[pointX] >= 4)
									{
										KentikuLevel[pointX] = 4;
									}
									DebugCode = 17020;
									// A timer started at 1 passes KentikuMaxKenkyu after that many
									// steps. With 30 that is 30 steps, about 300 calls;
									// AddEvent(1, 0, Kentiku) is then queued and the timer stops
									// at 0.
									if (KentikuTimeKenkyu[pointX] > 0)
									{
										KentikuTimeKenkyu[pointX]++;
										if (KentikuTimeKenkyu[pointX] > KentikuMaxKenkyu)
										{
											KentikuTimeKenkyu[pointX] = 0;
											DebugCode = 17030;
											AddEvent(1, 0, pointX);
										}
									}
									DebugCode = 17040;
									if ((int)KentikuBillMax[pointX] > KaishaPListMax[(int)KentikuPoint[pointX]] && KentikuEnabled[pointX] < 3 && KentikuMode[pointX] != 1)
									{
										KentikuEnabled[pointX] = 3;
									}
								}
								pointX++;
							}
						}
						DebugCode = 17500;
						// An ItemDevNow above 0 means development is running. When it reaches
						// ItemDevMax, one more ItemHave of ItemDevIndex is added and a message is
						// posted.
						if (ItemDevNow > 0)
						{
							ItemDevNow++;
							if (ItemDevNow >= ItemDevMax)
							{
								ItemDevNow = 0;
								ItemHave[(int)ItemDevIndex]++;
								AddMessage(0, -1, MyFormBase.LT("『<0>』が完成! <1>個", MyFormBase.LT(ItemName[(int)ItemDevIndex]) + "\t" + ItemHave[(int)ItemDevIndex]));
							}
						}
						// SenmonMode is set when construction finishes earlier in this call.
						// SerchSenmon2 then runs once and the flag is cleared.
						if (SenmonMode == 1)
						{
							DebugCode = 17610;
							SenmonMode = 0;
							SerchSenmon2();
						}
						TownStart = 1;
					}
				}
			}
			DebugCode = 17600;
			DebugCode = 18000;
			// RunKey runs only on calls where frameCount is 0. DoEvent runs on every call, after
			// the simulation block, whatever the mode.
			if (frameCount == 0)
			{
				this.RunKey();
			}
			this.DoEvent();
			DebugCode = 20000;
			// While HosokuTime is between 1 and 10, the pointer moves from HosokuSX/SY toward
			// HosokuGX/GY using G + (G - S) * (T - 10) / 10. Example with S 0 and G 100: T 1 gives
			// 10, T 5 gives 50 and T 10 gives 100, after which T resets to 0. In PointerMode 2 the
			// goal follows the tracked object's centre.
			if (HosokuTime >= 1)
			{
				if (PointerMode == 2)
				{
					HosokuGX = (int)(ObjecX[PointerObjec] / 1 * 1 + ObjecWX[PointerObjec] / 2);
					HosokuGY = (int)(ObjecY[PointerObjec] / 1 * 1 + ObjecWY[PointerObjec] / 2 - ObjecTakasa[PointerObjec]);
				}
				PointerX = HosokuGX + (HosokuGX - HosokuSX) * (HosokuTime - 10) / 10;
				PointerY = HosokuGY + (HosokuGY - HosokuSY) * (HosokuTime - 10) / 10;
				HosokuTime++;
				if (HosokuTime > 10)
				{
					HosokuTime = 0;
				}
				CameraControl();
			}
			if (ModeForm == 0 && ModeMenu == 0 || ModeForm == 4)
			{
				// Inverts the isometric tile projection. Example with MapMaxX = MapMaxY = 64:
				// pointer (60, 30) gives (960 + 60 - 15) / 30 - 32 = 1 and (960 + 0 + 15) / 30 -
				// 32 = 0, which is tile (1, 0). Inside the 2-tile margin, the result is recomputed
				// with that tile's MapTakasa / 20 * 15 added to PointerY.
				PointX = (MapMaxX * 15 + (PointerY + PointerX / 2) - 15) / 30 - MapMaxX / 2;
				PointY = (MapMaxY * 15 + (PointerY - PointerX / 2) + 15) / 30 - MapMaxY / 2;
				if (PointX >= 2 && PointY >= 2 && PointX < MapMaxX - 2 && PointY < MapMaxY - 2)
				{
					PointX = (MapMaxX * 15 + (PointerY + (int)MapTakasa[PointX][PointY] / 20 * 15 + PointerX / 2) - 15) / 30 - MapMaxX / 2;
					PointY = (MapMaxY * 15 + (PointerY + (int)MapTakasa[PointX][PointY] / 20 * 15 - PointerX / 2) + 15) / 30 - MapMaxY / 2;
				}
				if (PointerMode == 0 || PointerMode == 4)
				{
					// Hit-testing runs only while PointerTime is positive. Humans use a fixed 15
					// by 27 box at their object, and birds use their ObjecWX/WY box; both boxes
					// are lifted by ObjecTakasa. For each kind, the last matching index wins.
					if (PointerTime > 0)
					{
						int humanHit = 0;
						int birdHit = -1;
						int pointedBill = -1;
						if (PointX >= 2 && PointY >= 2 && PointX < MapMaxX - 2 && PointY < MapMaxY - 2 && HosokuTime == 0 && MapIndex[PointX][PointY] == 3)
						{
							pointedBill = (int)MapData[PointX][PointY];
						}
						int humanPick = 0;
						pointX = 0;
						while (pointX < HumanMax)
						{
							if (HumanEnabled[pointX] > 0 && ObjecVisible[(int)HumanObjec[pointX]] == 1 && PointerX >= ObjecX[(int)HumanObjec[pointX]] && PointerX <= ObjecX[(int)HumanObjec[pointX]] + 15 && PointerY >= ObjecY[(int)HumanObjec[pointX]] - ObjecTakasa[(int)HumanObjec[pointX]] && PointerY <= ObjecY[(int)HumanObjec[pointX]] - ObjecTakasa[(int)HumanObjec[pointX]] + 27)
							{
								humanPick = pointX;
								humanHit = 1;
							}
							pointX++;
						}
						pointX = 0;
						while (pointX < BirdMax)
						{
							if (BirdEnabled[pointX] == 1 && ObjecVisible[(int)BirdObjec[pointX]] == 1 && PointerX >= ObjecX[(int)BirdObjec[pointX]] && PointerX <= ObjecX[(int)BirdObjec[pointX]] + ObjecWX[(int)BirdObjec[pointX]] && PointerY >= ObjecY[(int)BirdObjec[pointX]] - ObjecTakasa[(int)BirdObjec[pointX]] && PointerY <= ObjecY[(int)BirdObjec[pointX]] - ObjecTakasa[(int)BirdObjec[pointX]] + ObjecWY[(int)BirdObjec[pointX]])
							{
								birdHit = pointX;
							}
							pointX++;
						}
						// A human hit beats a bird hit. With neither, PointerTimeHuman counts
						// calls, and a moving pointer drops the current object once that count
						// reaches 8 or the pointer is over a Bill. A selection therefore survives
						// brief motion over open ground.
						if (humanHit == 1 && HosokuTime == 0)
						{
							PointerTimeHuman = 0;
							PointerObjec = HumanObjec[humanPick];
							PointerBill = -1;
						}
						else if (birdHit >= 0 && HosokuTime == 0)
						{
							PointerObjec = BirdObjec[birdHit];
							PointerBill = -1;
						}
						else
						{
							PointerTimeHuman++;
							if (PointerZenkaiX != PointerX || PointerZenkaiY != PointerY)
							{
								if (PointerTimeHuman >= 8 || pointedBill >= 0)
								{
									PointerObjec = -1;
								}
							}
						}
						// With no object selected, PointerBill becomes the Bill on the pointed
						// tile, or -1 if there is none.
						if (PointerObjec == -1)
						{
							PointerBill = -1;
							if (PointX >= 2 && PointY >= 2 && PointX < MapMaxX - 2 && PointY < MapMaxY - 2 && HosokuTime == 0 && MapIndex[PointX][PointY] == 3)
							{
								PointerBill = (int)MapData[PointX][PointY];
							}
						}
					}
					// A selected ObjecSyurui 0 object is dropped if its ObjecHuman is negative or
					// if that human is disabled.
					if (PointerObjec >= 0 && ObjecSyurui[PointerObjec] == 0)
					{
						if (ObjecHuman[PointerObjec] >= 0)
						{
							if (HumanEnabled[(int)ObjecHuman[PointerObjec]] == 0)
							{
								PointerObjec = -1;
							}
						}
						else
						{
							PointerObjec = -1;
						}
					}
				}
				else if (PointerMode == 2 && HosokuTime == 0)
				{
					// In PointerMode 2, once interpolation has ended, the pointer is locked to the
					// tracked object's centre and the camera follows it. A negative index or a
					// disabled object ends tracking.
					if (PointerObjec < 0 || ObjecEnabled[PointerObjec] == 0)
					{
						PointerObjec = -1;
					}
					else
					{
						PointerX = (int)(ObjecX[PointerObjec] + ObjecWX[PointerObjec] / 2);
						PointerY = (int)(ObjecY[PointerObjec] + ObjecWY[PointerObjec] / 2 - ObjecTakasa[PointerObjec]);
						CameraControl();
					}
				}
				// Kept for the next call's test of whether the pointer has moved.
				PointerZenkaiX = PointerX;
				PointerZenkaiY = PointerY;
			}
			if (PointerTime > 0)
			{
				// PointerTime counts down on every call, whatever the mode; hit-testing above runs
				// only while it is positive.
				PointerTime--;
			}
			pointX = 0;
			// Clamps the four KenkyuPoint values, including any meeting gains made above, to
			// KenkyuPointMax.
			while (pointX < 4)
			{
				if (KenkyuPoint[pointX] > KenkyuPointMax[pointX])
				{
					KenkyuPoint[pointX] = KenkyuPointMax[pointX];
				}
				pointX++;
			}
			// CommonCode(4, 0, 0) runs only in MainMode 1 with ModeForm 0, while SoftKeyChange
			// runs on every call.
			if (ModeForm == 0 && MainMode == 1)
			{
				CommonCode(4, 0, 0);
			}
			SoftKeyChange();
		}
	}
}
