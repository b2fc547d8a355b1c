using java.lang;

using bririlin.common.cfg;
using bririlin.common.io;
using bririlin.common.math;
using bririlin.common.system;
using bririlin.common.ui;
using bririlin.ks.data;
using Object = bririlin.common.io.Object;
using UnityEngine;
using System;
namespace form
{
	public partial class GameForm : MyFormBase
	{
		public void MainProcess(int frameCount)
		{
			int pointX;
			int pointY;
			int newsIndex = 0;
			int eventIndex = 0;
			int marked = 0;
			this.KeyAnimeT++;
			this.KeyAnimeT %= 100000;
			if (this.ModeForm == 0 && this.ModeMenu == 0 && this.PointerMode != 1 && this.PointerMode != 2 && this.PointerMode != 3 && this.PointerMode != 4)
			{
				this.KeyAnimeMain++;
				this.KeyAnimeMain %= 10000;
			}
			if (this.ModeForm == 0 && this.ModeMenu == 0 && this.PointerMode != 1 && this.PointerMode != 3 && this.PointerMode != 4)
			{
				this.KeyAnimeBird++;
				this.KeyAnimeBird %= 10000;
			}
			this.FormTime++;
			if (this.MessageTime > 0 && this.ModeForm == 0 && this.ModeMenu == 0)
			{
				if (this.MessageTime == 55)
				{
					this.SoundPlay(1, 7);
				}
				this.MessageTime--;
			}
			if (this.MainMode == 1 && this.ModeForm == 0 && this.ModeMenu == 0)
			{
				pointX = 0;
				while (pointX < this.ObjecMax)
				{
					if (this.ObjecEnabled[pointX] == 1)
					{
						pointY = 0;
						while (pointY < this.ObjecFukidasiTime[pointX].Length)
						{
							if (this.ObjecFukidasiTime[pointX][pointY] > 0)
							{
								this.ObjecFukidasiTime[pointX][pointY]++;
								if (this.ObjecSyurui[pointX] == 0 && pointY == 3)
								{
									if (this.ObjecFukidasiIndex[pointX][3] == 2 && this.ObjecFukidasiTime[pointX][3] == 50)
									{
										this.CallFuki(4, 2, (int)this.HumanTanka[(int)this.ObjecHuman[pointX]], 50, pointX);
										this.Calcu((int)this.HumanTanka[(int)this.ObjecHuman[pointX]], this.KentikuKoumoku[(int)this.BillKentiku[(int)this.HumanBill[(int)this.ObjecHuman[pointX]]]]);
										this.HumanChokin[(int)this.ObjecHuman[pointX]] -= this.HumanTanka[(int)this.ObjecHuman[pointX]];
										this.HumanRireki[(int)this.ObjecHuman[pointX]][0]++;
										if (this.HumanRireki[(int)this.ObjecHuman[pointX]][0] > 30000)
										{
											this.HumanRireki[(int)this.ObjecHuman[pointX]][0] = 30000;
										}
									}
									if (this.ObjecFukidasiIndex[pointX][3] == 3 && this.ObjecFukidasiTime[pointX][3] == 50)
									{
										this.CallFuki(4, 3, (int)this.HumanTanka[(int)this.ObjecHuman[pointX]], 50, pointX);
										this.HumanChokin[(int)this.ObjecHuman[pointX]] += this.HumanTanka[(int)this.ObjecHuman[pointX]];
										this.HumanRireki[(int)this.ObjecHuman[pointX]][1]++;
										if (this.HumanRireki[(int)this.ObjecHuman[pointX]][1] > 30000)
										{
											this.HumanRireki[(int)this.ObjecHuman[pointX]][1] = 30000;
										}
									}
									if (this.ObjecFukidasiIndex[pointX][3] == 4 && this.ObjecFukidasiTime[pointX][pointY] == this.ObjecFukidasiEndTime[pointX][pointY] && this.JobSkill[(int)this.ZyuminJobIndex[(int)this.HumanZyumin[(int)this.ObjecHuman[pointX]]]] < 100)
									{
										this.JobSkill[(int)this.ZyuminJobIndex[(int)this.HumanZyumin[(int)this.ObjecHuman[pointX]]]] += (sbyte)this.ObjecFukidasiPlus[pointX][pointY];
										if (this.JobSkill[(int)this.ZyuminJobIndex[(int)this.HumanZyumin[(int)this.ObjecHuman[pointX]]]] > 100)
										{
											this.JobSkill[(int)this.ZyuminJobIndex[(int)this.HumanZyumin[(int)this.ObjecHuman[pointX]]]] = 100;
										}
										if (this.JobSkill[(int)this.ZyuminJobIndex[(int)this.HumanZyumin[(int)this.ObjecHuman[pointX]]]] >= 100)
										{
											this.JobMasterHuman[(int)this.ZyuminJobIndex[(int)this.HumanZyumin[(int)this.ObjecHuman[pointX]]]] = this.ObjecHuman[pointX];
										}
									}
								}
								if (this.ObjecFukidasiTime[pointX][pointY] > this.ObjecFukidasiEndTime[pointX][pointY])
								{
									this.ObjecFukidasiTime[pointX][pointY] = 0;
								}
							}
							pointY++;
						}
					}
					pointX++;
				}
			}
			this.DebugCode = 12000;
			if (this.MainMode == 1 && this.ModeForm == 0 && this.ModeMenu == 0)
			{
				if (this.PointerMode == 0 || this.PointerMode == 2)
				{
					if (this.EventMax == 0)
					{
						if (this.HelpTalk[0] < 3)
						{
							this.HelpTalk[0]++;
							if (this.HelpTalk[0] == 3)
							{
								this.AddEvent(3, 0, 0);
							}
						}
						this.YTemp++;
						if (this.YTemp > 12)
						{
							this.YTemp = 0;
							this.YTime++;
						}
						this.DebugCode = 12020;
						if (this.YTime == FUKITYPE_TITLE_GOUKAU && this.YTemp == 0)
						{
							this.DebugCode = 12022;
							this.SerchNewKentiku();
						}
						if (this.YTime == 14 && this.YTemp == 0)
						{
							int[] ageTotal = new int[this.KentikuMem];
							pointX = 0;
							while (pointX < this.BillMax)
							{
								if (this.BillEnabled[pointX] > 0 && this.BillKouzi[pointX] == 0 && this.KentikuMode[(int)this.BillKentiku[pointX]] == 5)
								{
									ageTotal[(int)this.BillKentiku[pointX]] += (this.TimeDay - this.BillTimeDay[pointX]) / 4 + 1;
								}
								pointX++;
							}
							pointX = 0;
							while (pointX < this.KentikuMax)
							{
								if (this.KentikuEnabled[pointX] > 0 && this.KentikuMode[pointX] == 5 && this.KentikuBillMax[pointX] >= 0 && ageTotal[pointX] > 0 && this.KentikuSeikaku[pointX][1][0] > 0)
								{
									int target = 5 + ageTotal[pointX] / (this.KentikuSeikaku[pointX][1][0] * 4) + (this.JobPointMax[15] + 1) / 2;
									if ((int)this.KentikuBillMax[pointX] < target)
									{
										int add = target - (int)this.KentikuBillMax[pointX];
										if ((int)this.KentikuBillMax[pointX] + add > 99)
										{
											add = 99 - (int)this.KentikuBillMax[pointX];
										}
										if (add > 0)
										{
											this.KentikuBillMax[pointX] += (sbyte)add;
											if ((int)this.KentikuBillMax[pointX] % FUKITYPE_TITLE_GOUKAU == 0)
											{
												if (this.KentikuPoint[pointX] == 94)
												{
													this.AddMessage(0, -1, MyFormBase.LT("<0>の最大数が合計 <1>個に達しました", MyFormBase.LT(this.KentikuName[pointX]) + "\t" + this.KentikuBillMax[pointX]));
												}
												else
												{
													this.AddMessage(0, -1, MyFormBase.LT("<0>の苗が合計 <1>本になりました", MyFormBase.LT(this.KentikuName[pointX]) + "\t" + this.KentikuBillMax[pointX]));
												}
											}
										}
									}
								}
								pointX++;
							}
						}
						this.DebugCode = 12030;
						if (this.YTime == 16 && this.YTemp == 0)
						{
							int eventFired = 0;
							newsIndex = 3;
							if (this.ZyuminEnabled[(int)this.ZyuminPointIndex[2]] == 3 && this.NewsTalk[newsIndex] == 0)
							{
								this.NewsTalk[newsIndex] = 1;
								this.AddEvent(9, newsIndex, 0);
							}
							newsIndex = 4;
							if (this.ZyuminEnabled[(int)this.ZyuminPointIndex[3]] == 3 && this.NewsTalk[newsIndex] == 0)
							{
								this.NewsTalk[newsIndex] = 1;
								this.AddEvent(9, newsIndex, 0);
							}
							newsIndex = 5;
							if (this.ZyuminEnabled[(int)this.ZyuminPointIndex[8]] == 3 && this.NewsTalk[newsIndex] == 0)
							{
								this.NewsTalk[newsIndex] = 1;
								this.AddEvent(9, newsIndex, 0);
							}
							newsIndex = 6;
							if (this.ZyuminEnabled[(int)this.ZyuminPointIndex[5]] == 3 && this.NewsTalk[newsIndex] == 0)
							{
								this.NewsTalk[newsIndex] = 1;
								this.AddEvent(9, newsIndex, 0);
							}
							newsIndex = 7;
							if (this.ZyuminEnabled[(int)this.ZyuminPointIndex[6]] == 3 && this.NewsTalk[newsIndex] == 0)
							{
								this.NewsTalk[newsIndex] = 1;
								this.AddEvent(9, newsIndex, 0);
							}
							newsIndex = 8;
							if (this.ZyuminEnabled[(int)this.ZyuminPointIndex[92]] == 3 && this.NewsTalk[newsIndex] == 0)
							{
								this.NewsTalk[newsIndex] = 1;
								this.AddEvent(9, newsIndex, 0);
							}
							if (this.Shikin < 300 && eventFired == 0)
							{
								eventIndex = 5;
								if (this.EventCall[eventIndex] == 0)
								{
									this.EventCall[eventIndex] = 1;
									this.AddEvent(8, eventIndex, 0);
									eventFired = 1;
								}
							}
							if (this.KentikuEnabled[(int)this.KentikuPointIndex[64]] == 2 && eventFired == 0)
							{
								newsIndex = 35;
								if (this.NewsTalk[newsIndex] == 0)
								{
									this.NewsTalk[newsIndex] = 1;
									this.AddEvent(9, newsIndex, 0);
									eventFired = 1;
								}
							}
							newsIndex = 50;
							if (this.TimeDay >= 66 && this.TownScale >= 1 && eventFired == 0 && this.NewsTalk[newsIndex] == 0)
							{
								this.NewsTalk[newsIndex] = 1;
								this.AddEvent(9, newsIndex, 0);
								eventFired = 1;
							}
							if (this.TimeDay >= 640 && eventFired == 0 && this.SenmonEnabled[this.SenmonIndexPoint[7]] == 0)
							{
								this.AddEvent(11, 4, 0);
								eventFired = 1;
							}
							if (this.TimeDay >= 496 && eventFired == 0 && this.SenmonEnabled[this.SenmonIndexPoint[12]] == 0)
							{
								this.AddEvent(11, 5, 0);
								eventFired = 1;
							}
							if (this.TimeDay >= 352 && eventFired == 0 && this.SenmonEnabled[this.SenmonIndexPoint[21]] == 0)
							{
								this.AddEvent(11, 7, 0);
								eventFired = 1;
							}
							if (this.TimeDay >= 928 && eventFired == 0 && this.SenmonEnabled[this.SenmonIndexPoint[27]] == 0)
							{
								this.AddEvent(11, 8, 0);
								eventFired = 1;
							}
							if (this.TimeDay >= 557 && eventFired == 0 && this.SenmonEnabled[this.SenmonIndexPoint[FUKITYPE_TITLE_GOUKAU]] == 0)
							{
								this.AddEvent(11, 9, 0);
								eventFired = 1;
							}
							if (this.TimeDay >= 733 && eventFired == 0 && this.SenmonEnabled[this.SenmonIndexPoint[FUKITYPE_TITLE_GOUKAU]] == 0)
							{
								this.AddEvent(11, FUKITYPE_TITLE_GOUKAU, 0);
								eventFired = 1;
							}
							newsIndex = 44;
							if (this.Shikin < 0 && this.Rndm(5) == 0 && eventFired == 0 && this.NewsTalk[newsIndex] == 0)
							{
								this.NewsTalk[newsIndex] = 1;
								this.AddEvent(9, newsIndex, 0);
								eventFired = 1;
							}
							newsIndex = 45;
							if (this.TimeDay >= 563 && eventFired == 0 && this.NewsTalk[newsIndex] == 0)
							{
								this.NewsTalk[newsIndex] = 1;
								this.AddEvent(9, newsIndex, 0);
								eventFired = 1;
							}
							newsIndex = 65;
							if (this.TimeDay >= 366 && eventFired == 0 && this.KaishaPListMax[118] == 0 && this.NewsTalk[newsIndex] == 0)
							{
								this.NewsTalk[newsIndex] = 1;
								this.AddEvent(9, newsIndex, 0);
								eventFired = 1;
							}
							newsIndex = 37;
							if (this.NewsTalk[newsIndex] == 0 && eventFired == 0)
							{
								int houseCount = 0;
								pointX = 0;
								while (pointX < this.BillMax)
								{
									if (this.BillEnabled[pointX] == 1 && this.KentikuMode[(int)this.BillKentiku[pointX]] == 3)
									{
										houseCount++;
									}
									pointX++;
								}
								int humanCount = 0;
								pointX = 0;
								while (pointX < this.HumanMax)
								{
									if (this.HumanEnabled[pointX] == 1)
									{
										humanCount++;
									}
									pointX++;
								}
								if (houseCount < humanCount / 7 + 1)
								{
									this.NewsTalk[newsIndex] = 1;
									this.AddEvent(9, newsIndex, 0);
									eventFired = 1;
								}
							}
							if (this.KentikuEnabled[(int)this.KentikuPointIndex[85]] >= 2 && eventFired == 0)
							{
								newsIndex = 60;
								if (this.NewsTalk[newsIndex] == 0)
								{
									this.NewsTalk[newsIndex] = 1;
									this.AddEvent(9, newsIndex, 0);
									eventFired = 1;
								}
							}
							newsIndex = 61;
							if (this.TimeDay >= 124 && eventFired == 0 && this.NewsTalk[newsIndex] == 0)
							{
								this.NewsTalk[newsIndex] = 1;
								this.AddEvent(9, newsIndex, 0);
								eventFired = 1;
							}
							newsIndex = 64;
							if (this.ZaibatuTikaRank <= 1 && eventFired == 0 && this.NewsTalk[newsIndex] == 0)
							{
								this.NewsTalk[newsIndex] = 1;
								this.AddEvent(9, newsIndex, 0);
								eventFired = 1;
							}
							if (this.Rndm(100) < 15 && eventFired == 0)
							{
								int shopTotal = 0;
								pointX = 0;
								while (pointX < this.KentikuMax)
								{
									if (this.KentikuMode[pointX] == 5)
									{
										shopTotal += this.KaishaPListMax[(int)this.KentikuPoint[pointX]];
									}
									pointX++;
								}
								if (shopTotal >= 7 && this.TimeDay >= 25 && this.TownScale >= 0 && this.EventCall[0] == 0)
								{
									this.EventCall[0] = 1;
									this.AddEvent(13, 1, 0);
									eventFired = 1;
								}
								else if (shopTotal >= 14 && this.TimeDay >= 121 && this.TownScale >= 1 && this.EventCall[1] == 0)
								{
									this.EventCall[1] = 1;
									this.AddEvent(13, 2, 0);
									eventFired = 1;
								}
								else if (shopTotal >= 30 && this.TownScale >= 2 && this.EventCall[2] == 0 && this.TimeDay >= 217)
								{
									this.EventCall[2] = 1;
									this.AddEvent(13, 3, 0);
									eventFired = 1;
								}
								else if (shopTotal >= 60 && this.TownScale >= 3 && this.EventCall[3] == 0 && this.TimeDay >= 457)
								{
									this.EventCall[3] = 1;
									this.AddEvent(13, 4, 0);
									eventFired = 1;
								}
							}
							this.DebugCode = 12040;
							if (eventFired == 0)
							{
								pointX = 0;
								while (pointX < this.BillMax)
								{
									marked = 0;
									if (this.BillEnabled[pointX] == 1 && this.BillKouzi[pointX] == 0 && this.KentikuMode[(int)this.BillKentiku[pointX]] == 2)
									{
										this.DebugCode = 12050;
										int roll = this.Rndm(100);
										if (roll < PINCH_SACLE_PADDING)
										{
											this.SerchMawari((int)this.BillPointX[pointX], (int)this.BillPointY[pointX], 1);
											if (this.KentikuPoint[(int)this.BillKentiku[pointX]] == 8 && this.MawariList[2] >= 5)
											{
												eventIndex = 4;
												if (this.EventCall[eventIndex] == 0)
												{
													this.EventCall[eventIndex] = 1;
													this.AddEvent(8, eventIndex, pointX);
													break;
												}
											}
											if (this.KentikuPoint[(int)this.BillKentiku[pointX]] == 19 && this.BillRaikyaku[pointX] > 3 && this.MawariList[3] >= 4)
											{
												eventIndex = 7;
												if (this.EventCall[eventIndex] == 0)
												{
													this.EventCall[eventIndex] = 1;
													this.AddEvent(8, eventIndex, pointX);
													break;
												}
											}
											if (this.KentikuPoint[(int)this.BillKentiku[pointX]] == 27 && this.MapIndex[(int)this.BillPointX[pointX]][(int)this.BillPointY[pointX] - 1] == 3 && this.KentikuPoint[(int)this.BillKentiku[(int)this.MapData[(int)this.BillPointX[pointX]][(int)this.BillPointY[pointX] - 1]]] == 94)
											{
												marked = 1;
												int billX = (int)this.BillPointX[pointX];
												int billY = (int)this.BillPointY[pointX];
												this.SimKentiku(0, billX, billY, 1, 0, 0);
												this.SimKentiku(0, billX, billY - 1, 1, 0, 0);
												this.SimKentiku(86, billX, billY, 0, 0, 0);
												this.AddMessage(0, -1, "天然温泉がわきだしました!!");
												this.AddKenP(89, 5);
											}
										}
										else if (roll < 80)
										{
											this.SerchMawari((int)this.BillPointX[pointX], (int)this.BillPointY[pointX], 2);
											if (this.KaishaPMawari[50] > 0 && this.KaishaPMawari[32] > 0 && this.KentikuPoint[(int)this.BillKentiku[pointX]] == 50)
											{
												eventIndex = 8;
												if (this.EventCall[eventIndex] == 0)
												{
													this.EventCall[eventIndex] = 1;
													this.AddEvent(8, eventIndex, 0);
													break;
												}
											}
											if (this.KaishaPMawari[75] > 0 && this.KaishaPMawari[76] > 0 && this.KentikuPoint[(int)this.BillKentiku[pointX]] == 75)
											{
												eventIndex = 11;
												if (this.EventCall[eventIndex] == 0)
												{
													this.EventCall[eventIndex] = 1;
													this.AddEvent(8, eventIndex, pointX);
													break;
												}
											}
											this.DebugCode = 12060;
											if (this.KaishaPMawari[17] > 0 && this.KaishaPMawari[62] > 0 && this.KentikuPoint[(int)this.BillKentiku[pointX]] == 17)
											{
												eventIndex = 12;
												if (this.EventCall[eventIndex] == 0)
												{
													this.EventCall[eventIndex] = 1;
													this.AddEvent(8, eventIndex, 0);
													break;
												}
											}
											if (this.KaishaPMawari[65] > 0 && this.KaishaPMawari[21] > 0 && this.KentikuPoint[(int)this.BillKentiku[pointX]] == 65)
											{
												eventIndex = 13;
												if (this.EventCall[eventIndex] == 0)
												{
													this.EventCall[eventIndex] = 1;
													this.AddEvent(8, eventIndex, 0);
													break;
												}
											}
											if (this.KaishaPMawari[42] > 0 && this.KaishaPMawari[36] > 0 && this.KentikuPoint[(int)this.BillKentiku[pointX]] == 42)
											{
												eventIndex = 14;
												if (this.EventCall[eventIndex] == 0)
												{
													this.EventCall[eventIndex] = 1;
													this.AddEvent(8, eventIndex, 0);
													break;
												}
											}
											if (this.KaishaPMawari[36] > 0 && this.KaishaPMawari[46] > 0 && this.KentikuPoint[(int)this.BillKentiku[pointX]] == 36)
											{
												eventIndex = 15;
												if (this.EventCall[eventIndex] == 0)
												{
													this.EventCall[eventIndex] = 1;
													this.AddEvent(8, eventIndex, 0);
													break;
												}
											}
											this.DebugCode = 12070;
											if (this.KaishaPMawari[5] > 0 && this.KaishaPMawari[16] > 0 && this.KentikuPoint[(int)this.BillKentiku[pointX]] == 5)
											{
												eventIndex = 16;
												if (this.EventCall[eventIndex] == 0)
												{
													this.EventCall[eventIndex] = 1;
													this.AddEvent(8, eventIndex, 0);
													break;
												}
											}
											this.DebugCode = 12072;
											if (this.KaishaPMawari[78] > 0 && this.KaishaPMawari[43] > 0 && this.KentikuPoint[(int)this.BillKentiku[pointX]] == 78)
											{
												eventIndex = 17;
												if (this.EventCall[eventIndex] == 0)
												{
													this.EventCall[eventIndex] = 1;
													this.AddEvent(8, eventIndex, 0);
													break;
												}
											}
											if (this.KaishaPMawari[103] > 0 && this.KaishaPMawari[104] > 0 && this.KentikuPoint[(int)this.BillKentiku[pointX]] == 103)
											{
												eventIndex = 18;
												if (this.EventCall[eventIndex] == 0)
												{
													this.EventCall[eventIndex] = 1;
													this.AddEvent(8, eventIndex, 0);
													break;
												}
											}
											if (this.KaishaPMawari[32] > 0 && this.KaishaPMawari[109] > 0 && this.KentikuPoint[(int)this.BillKentiku[pointX]] == 32)
											{
												eventIndex = 19;
												if (this.EventCall[eventIndex] == 0)
												{
													this.EventCall[eventIndex] = 1;
													this.AddEvent(8, eventIndex, 0);
													break;
												}
											}
											if (this.KaishaPMawari[8] > 0 && this.KaishaPMawari[50] > 0 && this.KentikuPoint[(int)this.BillKentiku[pointX]] == 8 && this.BillRaikyaku[pointX] > 3)
											{
												eventIndex = 20;
												if (this.EventCall[eventIndex] == 0)
												{
													this.EventCall[eventIndex] = 1;
													this.AddEvent(8, eventIndex, pointX);
													break;
												}
											}
											if (this.EventCall[20] > 0 && this.EventCall[20] < 5)
											{
												this.EventCall[20]++;
												if (this.EventCall[20] == 2)
												{
													newsIndex = 59;
													if (this.NewsTalk[newsIndex] == 0)
													{
														this.NewsTalk[newsIndex] = 1;
														this.AddEvent(9, newsIndex, 0);
														break;
													}
												}
											}
											if (this.KaishaPMawari[8] > 0 && this.KaishaPMawari[118] > 0 && this.KentikuPoint[(int)this.BillKentiku[pointX]] == 8 && this.BillRaikyaku[pointX] > 3)
											{
												eventIndex = 21;
												if (this.EventCall[eventIndex] == 0)
												{
													this.EventCall[eventIndex] = 1;
													this.AddEvent(8, eventIndex, pointX);
													break;
												}
											}
											if (this.KaishaPMawari[5] > 0 && this.KaishaPMawari[112] > 0 && this.KentikuPoint[(int)this.BillKentiku[pointX]] == 5)
											{
												eventIndex = 22;
												if (this.EventCall[eventIndex] == 0)
												{
													this.EventCall[eventIndex] = 1;
													this.AddEvent(8, eventIndex, 0);
													break;
												}
											}
										}
										this.DebugCode = 12074;
										if (marked == 0)
										{
											if (this.KentikuMode[(int)this.BillKentiku[pointX]] == 1 || this.KentikuMode[(int)this.BillKentiku[pointX]] == 2)
											{
												int landPrice = this.MapNedan((int)this.BillPointX[pointX], (int)this.BillPointY[pointX]);
												newsIndex = 30;
												if (this.NewsTalk[newsIndex] == 0 && landPrice >= 100)
												{
													this.NewsTalk[newsIndex] = 1;
													this.AddEvent(9, newsIndex, pointX);
													break;
												}
												newsIndex = 31;
												if (this.NewsTalk[newsIndex] == 0 && landPrice >= 200)
												{
													this.NewsTalk[newsIndex] = 1;
													this.AddEvent(9, newsIndex, pointX);
													break;
												}
												newsIndex = 32;
												if (this.NewsTalk[newsIndex] == 0 && landPrice >= 300)
												{
													this.NewsTalk[newsIndex] = 1;
													this.AddEvent(9, newsIndex, pointX);
													break;
												}
												newsIndex = 33;
												if (this.NewsTalk[newsIndex] == 0 && landPrice >= 500)
												{
													this.NewsTalk[newsIndex] = 1;
													this.AddEvent(9, newsIndex, pointX);
													break;
												}
											}
										}
										this.DebugCode = 12075;
										if (marked == 0 && this.KentikuPoint[(int)this.BillKentiku[pointX]] == 18 && this.BillRaikyaku[pointX] >= 5 && this.Rndm(100) < 15)
										{
											eventIndex = 6;
											if (this.EventCall[eventIndex] == 0)
											{
												this.EventCall[eventIndex] = 1;
												this.AddEvent(8, eventIndex, pointX);
												break;
											}
										}
									}
									pointX++;
								}
							}
							this.DebugCode = 12078;
							pointX = 0;
							while (pointX < this.SenmonMax)
							{
								if (this.NewsTalk[100 + (int)this.SenmonPoint[pointX]] == 0 && this.SenmonPointList[(int)this.SenmonPoint[pointX]] > 0)
								{
									this.Print((int)this.SenmonPoint[pointX] + " 専門街記事よびだしＰ");
									this.NewsTalk[100 + (int)this.SenmonPoint[pointX]] = 1;
									this.AddEvent(9, 100 + (int)this.SenmonPoint[pointX], 0);
								}
								pointX++;
							}
							this.DebugCode = 12080;
							if (this.IzyuList[14] == 0 && this.SenmonPointList[12] > 0)
							{
								this.IzyuList[14] = 1;
								this.IzyuMax++;
							}
							if (this.IzyuList[15] == 0 && this.SenmonPointList[6] > 0)
							{
								this.IzyuList[15] = 1;
								this.IzyuMax++;
							}
							if (this.IzyuList[16] == 0 && this.SenmonPointList[4] > 0)
							{
								this.IzyuList[16] = 1;
								this.IzyuMax++;
							}
							if (this.IzyuList[22] == 0 && this.SenmonPointList[16] > 0)
							{
								this.IzyuList[22] = 1;
								this.IzyuMax++;
							}
							if (this.IzyuList[23] == 0 && this.SenmonPointList[15] > 0)
							{
								this.IzyuList[23] = 1;
								this.IzyuMax++;
							}
							if (this.IzyuList[24] == 0 && this.SenmonPointList[19] > 0)
							{
								this.IzyuList[24] = 1;
								this.IzyuMax++;
							}
						}
						if (this.NewsTalk[64] == 1)
						{
							this.NewsTalk[64] = 2;
							this.AddEvent(11, 6, 0);
						}
						if (this.YTime == 12 && this.YTemp == 0)
						{
							pointX = 0;
							while (pointX < 7)
							{
								if ((int)this.ItemHave[pointX] > 99 || (int)this.ItemHave[pointX] < 0)
								{
									this.ItemHave[pointX] = 99;
								}
								pointX++;
							}
							int residentCount = 0;
							int skilledCount = 0;
							pointX = 0;
							while (pointX < this.HumanMax)
							{
								if (this.HumanEnabled[pointX] == 1)
								{
									if (this.JobPoint[(int)this.ZyuminJobIndex[(int)this.HumanZyumin[pointX]]] >= 5)
									{
										skilledCount++;
									}
									residentCount++;
								}
								pointX++;
							}
							int streetCount = 0;
							pointX = 0;
							while (pointX < this.SenmonMax)
							{
								if (this.SenmonPointList[pointX] > 0)
								{
									streetCount++;
								}
								pointX++;
							}
							if (this.TownScale == 0)
							{
								if (residentCount >= 5)
								{
									this.AddEvent(FUKITYPE_TITLE_GOUKAU, 0, 0);
								}
							}
							else if (this.TownScale == 1)
							{
								if (skilledCount >= 3 && residentCount >= 11)
								{
									this.AddEvent(FUKITYPE_TITLE_GOUKAU, 0, 0);
								}
							}
							else if (this.TownScale == 2)
							{
								if (skilledCount >= 5 && streetCount >= 6 && residentCount >= 16)
								{
									this.AddEvent(FUKITYPE_TITLE_GOUKAU, 0, 0);
								}
							}
							else if (this.TownScale == 3 && skilledCount >= 14 && streetCount >= 18 && this.ZaibatuTikaRank <= 8 && this.Shikin >= 6000 && residentCount >= 19)
							{
								this.AddEvent(FUKITYPE_TITLE_GOUKAU, 0, 0);
							}
						}
						if (this.YTime == 16 && this.YTemp == 0)
						{
							this.EventCall[58]++;
							eventIndex = -1;
							pointX = 0;
							while (pointX < this.HumanMax)
							{
								if (this.HumanEnabled[pointX] > 0 && eventIndex == -1)
								{
									int standingBill = -2;
									if (this.MapIndex[(int)this.HumanX[pointX] / 600][(int)this.HumanY[pointX] / 600] == 3)
									{
										standingBill = (int)this.MapData[(int)this.HumanX[pointX] / 600][(int)this.HumanY[pointX] / 600];
									}
									if (this.HumanMode[pointX] == 0 && (int)this.HumanHome[pointX] == standingBill)
									{
										if (eventIndex == -1 && this.ZyuminPoint[(int)this.HumanZyumin[pointX]] == 39 && this.Rndm(2) == 0)
										{
											eventIndex = 67;
											if (this.EventCall[eventIndex] == 0)
											{
												this.EventCall[eventIndex] = 1;
												this.AddEvent(8, eventIndex, pointX);
											}
										}
										if (this.JobSkill[(int)this.ZyuminJobIndex[(int)this.HumanZyumin[pointX]]] >= 30)
										{
											if (eventIndex == -1 && this.HumanHavePet[pointX] >= 0 && this.JobPoint[(int)this.ZyuminJobIndex[(int)this.HumanZyumin[pointX]]] == 27 && this.Rndm(3) == 0)
											{
												eventIndex = 65;
												if (this.EventCall[eventIndex] == 0)
												{
													this.EventCall[eventIndex] = 1;
													this.AddEvent(8, eventIndex, pointX);
												}
											}
											if (eventIndex == -1 && this.JobPoint[(int)this.ZyuminJobIndex[(int)this.HumanZyumin[pointX]]] == 16 && this.Rndm(2) == 0)
											{
												eventIndex = 66;
												if (this.EventCall[eventIndex] == 0)
												{
													this.EventCall[eventIndex] = 1;
													this.AddEvent(8, eventIndex, pointX);
												}
											}
											if (eventIndex == -1 && this.JobPoint[(int)this.ZyuminJobIndex[(int)this.HumanZyumin[pointX]]] == 29 && this.Rndm(2) == 0)
											{
												eventIndex = 68;
												if (this.EventCall[eventIndex] == 0)
												{
													this.EventCall[eventIndex] = 1;
													this.AddEvent(8, eventIndex, pointX);
												}
											}
											if (eventIndex == -1 && this.JobPoint[(int)this.ZyuminJobIndex[(int)this.HumanZyumin[pointX]]] == 55 && this.Rndm(2) == 0)
											{
												eventIndex = 69;
												if (this.EventCall[eventIndex] == 0)
												{
													this.EventCall[eventIndex] = 1;
													this.AddEvent(8, eventIndex, pointX);
												}
											}
											if (eventIndex == -1 && this.JobPoint[(int)this.ZyuminJobIndex[(int)this.HumanZyumin[pointX]]] == 23 && this.Rndm(2) == 0)
											{
												eventIndex = 70;
												if (this.EventCall[eventIndex] == 0)
												{
													this.EventCall[eventIndex] = 1;
													this.AddEvent(8, eventIndex, pointX);
												}
											}
											if (eventIndex == -1 && this.JobPoint[(int)this.ZyuminJobIndex[(int)this.HumanZyumin[pointX]]] == 37 && this.Rndm(2) == 0)
											{
												eventIndex = 71;
												if (this.EventCall[eventIndex] == 0)
												{
													this.EventCall[eventIndex] = 1;
													this.AddEvent(8, eventIndex, pointX);
												}
											}
											if (eventIndex == -1 && this.JobPoint[(int)this.ZyuminJobIndex[(int)this.HumanZyumin[pointX]]] == 62 && this.Rndm(2) == 0)
											{
												eventIndex = 72;
												if (this.EventCall[eventIndex] == 0)
												{
													this.EventCall[eventIndex] = 1;
													this.AddEvent(8, eventIndex, pointX);
												}
											}
											if (eventIndex == -1 && this.JobPoint[(int)this.ZyuminJobIndex[(int)this.HumanZyumin[pointX]]] == 21 && this.Rndm(2) == 0)
											{
												eventIndex = 73;
												if (this.EventCall[eventIndex] == 0)
												{
													this.EventCall[eventIndex] = 1;
													this.AddEvent(8, eventIndex, pointX);
												}
											}
											if (eventIndex == -1 && this.JobPoint[(int)this.ZyuminJobIndex[(int)this.HumanZyumin[pointX]]] == 12 && this.Rndm(2) == 0)
											{
												eventIndex = 74;
												if (this.EventCall[eventIndex] == 0)
												{
													this.EventCall[eventIndex] = 1;
													this.AddEvent(8, eventIndex, pointX);
												}
											}
											if (eventIndex == -1 && this.JobPoint[(int)this.ZyuminJobIndex[(int)this.HumanZyumin[pointX]]] == 54 && this.Rndm(2) == 0)
											{
												eventIndex = 75;
												if (this.EventCall[eventIndex] == 0)
												{
													this.EventCall[eventIndex] = 1;
													this.AddEvent(8, eventIndex, pointX);
												}
											}
											if (eventIndex == -1 && this.JobPoint[(int)this.ZyuminJobIndex[(int)this.HumanZyumin[pointX]]] == 8 && this.Rndm(2) == 0)
											{
												eventIndex = 76;
												if (this.EventCall[eventIndex] == 0)
												{
													this.EventCall[eventIndex] = 1;
													this.AddEvent(8, eventIndex, pointX);
												}
											}
											if (eventIndex == -1 && this.JobPoint[(int)this.ZyuminJobIndex[(int)this.HumanZyumin[pointX]]] == 45 && this.Rndm(2) == 0)
											{
												eventIndex = 77;
												if (this.EventCall[eventIndex] == 0)
												{
													this.EventCall[eventIndex] = 1;
													this.AddEvent(8, eventIndex, pointX);
												}
											}
											if (eventIndex == -1 && this.JobPoint[(int)this.ZyuminJobIndex[(int)this.HumanZyumin[pointX]]] == 14 && this.Rndm(2) == 0)
											{
												eventIndex = 78;
												if (this.EventCall[eventIndex] == 0)
												{
													this.EventCall[eventIndex] = 1;
													this.AddEvent(8, eventIndex, pointX);
												}
											}
											if (eventIndex == -1 && this.JobPoint[(int)this.ZyuminJobIndex[(int)this.HumanZyumin[pointX]]] == 51 && this.Rndm(2) == 0)
											{
												eventIndex = 79;
												if (this.EventCall[eventIndex] == 0)
												{
													this.EventCall[eventIndex] = 1;
													this.AddEvent(8, eventIndex, pointX);
												}
											}
											if (eventIndex == -1 && this.JobPoint[(int)this.ZyuminJobIndex[(int)this.HumanZyumin[pointX]]] == 28 && this.Rndm(2) == 0)
											{
												eventIndex = 80;
												if (this.EventCall[eventIndex] == 0)
												{
													this.EventCall[eventIndex] = 1;
													this.AddEvent(8, eventIndex, pointX);
												}
											}
											if (eventIndex == -1 && this.JobPoint[(int)this.ZyuminJobIndex[(int)this.HumanZyumin[pointX]]] == 13 && this.Rndm(2) == 0)
											{
												eventIndex = 81;
												if (this.EventCall[eventIndex] == 0)
												{
													this.EventCall[eventIndex] = 1;
													this.AddEvent(8, eventIndex, pointX);
												}
											}
										}
										if (eventIndex == -1 && this.HumanHavePet[pointX] >= 0)
										{
											if ((this.ZyuminParaNow(this.HumanZyumin[pointX], 2) <= 43 && this.EventCall[58] >= 60 && this.Rndm(4) == 0) || (this.ZyuminParaNow(this.HumanZyumin[pointX], 2) > 43 && this.ZyuminParaNow(this.HumanZyumin[pointX], 2) <= 60 && this.EventCall[58] >= 60 && this.Rndm(FUKITYPE_TITLE_GOUKAU) == 0))
											{
												this.EventCall[58] = 0;
												newsIndex = 58;
												this.AddEvent(9, newsIndex, pointX);
											}
										}
									}
								}
								pointX++;
							}
							if (this.ItemKigaeTimeDay - this.TimeDay >= 100)
							{
								this.ItemKigaeTimeDay = 0;
							}
							if (this.ItemKigaeTimeDay == this.TimeDay)
							{
								this.ItemKigaeTimeDay = 0;
								this.AddMessage(0, -1, "ｺｽﾌﾟﾚｾｯﾄの効果が切れました");
							}
						}
						if (this.YTime == 19 && this.YTemp == 0)
						{
							this.EventCall[57]++;
							if (this.EventCall[57] == 28)
							{
								this.AddMessage(0, -1, "ﾊﾟﾝﾌﾟｷﾝ商事が近くに来ているようです");
							}
							if (this.EventCall[57] >= 32)
							{
								this.EventCall[57] = -this.Rndm(5);
								this.AddEvent(20, 0, 0);
							}
						}
						if (this.YTime == 20 && this.YTemp == 0 && this.TaikaiZikkoIndex >= 0 && this.TaikaiZikkoTimeDay == this.TimeDay)
						{
							this.AddEvent(18, 0, 0);
						}
						if (this.YTime == 3 && this.YTemp == 0)
						{
							this.SerchNewTaikai();
						}
						if (this.HelpTalk[8] == 0)
						{
							int plusTotal = 0;
							pointX = 0;
							while (pointX < 4)
							{
								plusTotal += (int)this.TownPlusPara[pointX];
								pointX++;
							}
							if (plusTotal > 0)
							{
								this.HelpTalk[8] = 1;
								this.AddEvent(11, 3, 0);
							}
						}
						this.DebugCode = 12120;
						if (this.YTime == 2 && this.YTemp == 0 && this.GameEnd <= this.TimeDay && this.ZaibatuClear == 0)
						{
							this.AddEvent(5, 0, 0);
						}
						if (Config.TRIAL_VERSION && this.TimeDay >= this.TaikenEnd && this.YTime >= 20)
						{
							this.KeyDown[5] = 0;
							this.AddEvent(99, 0, 0);
						}
						if (this.YTime >= 22)
						{
							JSystem.Gc();
							this.YTime = 0;
							this.TimeDay++;
							this.EventCall[62]++;
							this.EventCall[28]++;
							pointX = 0;
							while (pointX < this.SyusiList.Length)
							{
								this.SyusiList[pointX][0][2] = 0;
								this.SyusiList[pointX][1][2] = 0;
								pointX++;
							}
							if (this.Rndm(3) == 0)
							{
								if (this.TimeDay >= 28 && this.IzyuList[0] == 0)
								{
									this.IzyuList[0] = 1;
									this.IzyuMax++;
								}
								if (this.TimeDay >= 44 && this.IzyuList[1] == 0)
								{
									this.IzyuList[1] = 1;
									this.IzyuMax++;
								}
								if (this.TimeDay >= 60 && this.IzyuList[2] == 0)
								{
									this.IzyuList[2] = 1;
									this.IzyuMax++;
								}
								if (this.TimeDay >= 108 && this.IzyuList[3] == 0)
								{
									this.IzyuList[3] = 1;
									this.IzyuMax++;
								}
								if (this.TimeDay >= 156 && this.IzyuList[4] == 0)
								{
									this.IzyuList[4] = 1;
									this.IzyuMax++;
								}
								if (this.TimeDay >= 204 && this.IzyuList[5] == 0)
								{
									this.IzyuList[5] = 1;
									this.IzyuMax++;
								}
								if (this.TimeDay >= 252 && this.IzyuList[6] == 0)
								{
									this.IzyuList[6] = 1;
									this.IzyuMax++;
								}
								if (this.TimeDay >= 300 && this.IzyuList[7] == 0)
								{
									this.IzyuList[7] = 1;
									this.IzyuMax++;
								}
								if (this.TimeDay >= 348 && this.IzyuList[8] == 0)
								{
									this.IzyuList[8] = 1;
									this.IzyuMax++;
								}
								if (this.TimeDay >= 396 && this.IzyuList[9] == 0)
								{
									this.IzyuList[9] = 1;
									this.IzyuMax++;
								}
								if (this.TimeDay >= 540 && this.IzyuList[17] == 0)
								{
									this.IzyuList[17] = 1;
									this.IzyuMax++;
								}
								if (this.TimeDay >= 636 && this.IzyuList[18] == 0)
								{
									this.IzyuList[18] = 1;
									this.IzyuMax++;
								}
								if (this.TimeDay >= 732 && this.IzyuList[19] == 0)
								{
									this.IzyuList[19] = 1;
									this.IzyuMax++;
								}
								if (this.TimeDay >= 828 && this.IzyuList[20] == 0)
								{
									this.IzyuList[20] = 1;
									this.IzyuMax++;
								}
								if (this.TimeDay >= 1164 && this.IzyuList[25] == 0)
								{
									this.IzyuList[25] = 1;
									this.IzyuMax++;
								}
								if (this.TimeDay >= 1884 && this.IzyuList[26] == 0)
								{
									this.IzyuList[26] = 1;
									this.IzyuMax++;
								}
								if (this.TimeDay >= 3324 && this.IzyuList[27] == 0)
								{
									this.IzyuList[27] = 1;
									this.IzyuMax++;
								}
								if (this.TimeDay >= 444 && this.IzyuList[28] == 0)
								{
									this.IzyuList[28] = 1;
									this.IzyuMax++;
								}
								if (this.TimeDay >= 492 && this.IzyuList[29] == 0)
								{
									this.IzyuList[29] = 1;
									this.IzyuMax++;
								}
								if (this.TimeDay >= 4716 && this.IzyuList[36] == 0)
								{
									this.IzyuList[36] = 1;
									this.IzyuMax++;
								}
								if (this.TimeDay >= 9564 && this.IzyuList[37] == 0)
								{
									this.IzyuList[37] = 1;
									this.IzyuMax++;
								}
							}
							if (this.TimeDay % 4 + 1 == 1)
							{
								JSystem.Gc();
								this.autoSave_ = true;
								pointX = 0;
								while (pointX < this.SyusiList.Length)
								{
									this.SyusiList[pointX][0][1] = 0;
									this.SyusiList[pointX][1][1] = 0;
									pointX++;
								}
								if (this.TownScale >= 1 && this.KentikuEnabled[(int)this.KentikuPointIndex[120]] >= 3)
								{
									newsIndex = 39;
									if (this.NewsTalk[newsIndex] == 0)
									{
										this.NewsTalk[newsIndex] = 1;
										this.AddEvent(9, newsIndex, 0);
									}
								}
								if (this.TownScale >= 2)
								{
									newsIndex = 36;
									if (this.NewsTalk[newsIndex] == 0)
									{
										this.NewsTalk[newsIndex] = 1;
										this.AddEvent(9, newsIndex, 0);
									}
								}
							}
							if (this.TimeDay % 48 == 12)
							{
								pointX = this.TownKakoKokudaka.Length - 1;
								while (pointX > 0)
								{
									this.TownKakoKokudaka[pointX] = this.TownKakoKokudaka[pointX - 1];
									this.TownKakoUriage[pointX] = this.TownKakoUriage[pointX - 1];
									pointX--;
								}
								this.TownKakoUriage[0] = 0;
								pointX = 0;
								while (pointX <= 3)
								{
									this.TownKakoUriage[0] += this.SyusiList[pointX][0][0];
									pointX++;
								}
								pointX = 0;
								while (pointX < this.SyusiList.Length)
								{
									this.SyusiList[pointX][0][0] = 0;
									this.SyusiList[pointX][1][0] = 0;
									pointX++;
								}
								this.AddEvent(4, 0, 0);
							}
							this.SeadonChange();
							if (this.TimeDay % 12 == 8)
							{
								this.MapDrawFlag = 0;
								this.ResetOffscreen();
							}
							if (this.TimeDay % 48 == 44 && this.KentikuEnabled[(int)this.KentikuPointIndex[81]] == 3)
							{
								if (this.KaishaPListMax[81] == 0)
								{
									newsIndex = 38;
									if (this.NewsTalk[newsIndex] == 0)
									{
										this.NewsTalk[newsIndex] = 1;
										this.AddEvent(9, newsIndex, 0);
									}
								}
								else
								{
									this.AddEvent(16, 1, 0);
								}
							}
							if (this.TimeDay % 48 == 20 && this.KaishaPListMax[32] > 0)
							{
								this.AddEvent(17, 1, 0);
							}
							if (this.TimeDay % 48 == 32)
							{
								pointX = 0;
								while (pointX < 4)
								{
									this.TownPlusPara[pointX] = 0;
									pointX++;
								}
							}
							int senmonCount = 0;
							pointX = 0;
							while (pointX < this.SenmonMax)
							{
								if (this.SenmonPointList[pointX] > 0)
								{
									senmonCount++;
								}
								pointX++;
							}
							if (this.TimeDay % 4 == 0)
							{
								pointX = 0;
								while (pointX < this.BillMax)
								{
									if (this.BillEnabled[pointX] == 1)
									{
										this.KentikuRieki[(int)this.BillKentiku[pointX]] -= (int)this.KentikuIzihi[(int)this.BillKentiku[pointX]];
										this.BillRieki[pointX] -= (int)this.KentikuIzihi[(int)this.BillKentiku[pointX]];
										this.Calcu(-(int)this.KentikuIzihi[(int)this.BillKentiku[pointX]], this.KentikuKoumoku[(int)this.BillKentiku[pointX]]);
									}
									pointX++;
								}
							}
							if (this.TimeDay == 24)
							{
								newsIndex = 23;
								if (this.NewsTalk[newsIndex] == 0)
								{
									this.NewsTalk[newsIndex] = 1;
									this.AddEvent(9, newsIndex, 0);
								}
							}
							if (this.TimeDay == 34)
							{
								eventIndex = 53;
								if (this.EventCall[eventIndex] == 0)
								{
									this.EventCall[eventIndex] = 1;
									this.AddEvent(8, eventIndex, 0);
								}
							}
							if (this.ZaibatuTikaRank <= 50)
							{
								eventIndex = 63;
								if (this.EventCall[eventIndex] == 0)
								{
									this.EventCall[eventIndex] = 1;
									this.AddEvent(8, eventIndex, 0);
								}
							}
							if (this.GameEnd - 48 == this.TimeDay)
							{
								this.AddEvent(6, 0, 0);
							}
							if (this.TimeDay % 48 == 39)
							{
								this.AddEvent(14, 0, 0);
							}
							if (this.TimeDay >= 88 && this.ZaibatuTikaRank > 100)
							{
								eventIndex = 56;
								if (this.EventCall[eventIndex] == 0)
								{
									this.EventCall[eventIndex] = 1;
									this.AddEvent(8, eventIndex, 0);
								}
							}
							if ((this.TimeDay / 48 + 1) % 4 == 2)
							{
								if (this.TimeDay % 48 == 17 && this.TownScale >= 3 && this.EventCall[50] == 0)
								{
									this.EventCall[50] = 1;
									this.AddEvent(11, 1, 0);
								}
								if (this.TimeDay % 48 == 28 && this.EventCall[50] == 1)
								{
									this.EventCall[50] = 0;
									this.AddEvent(15, 0, 0);
								}
							}
							if ((this.TimeDay / 48 + 1) % 4 == 0)
							{
								if (this.TimeDay % 48 == 17 && this.TownScale >= 3 && this.JobPointMax[38] > 0 && (this.JobPointMax[29] > 0 || this.JobPointMax[45] > 0) && this.KaishaPListMax[63] > 0 && senmonCount >= 8 && this.EventCall[51] == 0)
								{
									this.EventCall[51] = 1;
									this.AddEvent(11, 2, 0);
								}
								if (this.TimeDay % 48 == 28 && this.EventCall[51] == 1)
								{
									this.EventCall[51] = 0;
									this.AddEvent(15, 1, 0);
								}
							}
						}
						this.DebugCode = 13000;
						pointX = 0;
						while (pointX < this.BirdMax)
						{
							if (this.BirdEnabled[pointX] == 0)
							{
								this.ObjecIndex = -1;
								int slot = 0;
								while (slot < this.ObjecEnabled.Length)
								{
									if (this.ObjecEnabled[slot] == 0)
									{
										this.ObjecIndex = slot;
										break;
									}
									slot++;
								}
								if (this.ObjecIndex >= 0)
								{
									this.BirdEnabled[pointX] = 1;
									int spawnX = 0;
									int spawnY = 0;
									this.BirdX[pointX] = spawnX * 60 * FUKITYPE_TITLE_GOUKAU + 300;
									this.BirdY[pointX] = spawnY * 60 * FUKITYPE_TITLE_GOUKAU + 300;
									this.BirdObjec[pointX] = this.ObjecIndex;
									this.BirdGraph[pointX] = pointX % 3;
									this.ObjecEnabled[this.ObjecIndex] = 1;
									this.ObjecHuman[this.ObjecIndex] = (short)pointX;
									this.ObjecVisible[this.ObjecIndex] = 1;
									this.ObjecSyurui[this.ObjecIndex] = 7;
									this.ObjecTakasa[this.ObjecIndex] = 0;
									if (this.ObjecMax <= this.ObjecIndex)
									{
										this.ObjecMax = this.ObjecIndex + 1;
									}
									this.ObjecRefresh = 1;
								}
							}
							else
							{
								if (this.BirdMode[pointX] == 0)
								{
									this.BirdMode[pointX] = 1;
									int targetX = 4 + this.Rndm(this.MapMaxX - 6);
									int targetY = 4 + this.Rndm(this.MapMaxY - 6);
									this.BirdPX[pointX] = targetX * 60 * FUKITYPE_TITLE_GOUKAU + 300;
									this.BirdPY[pointX] = targetY * 60 * FUKITYPE_TITLE_GOUKAU + 300;
									this.BirdSpeed[pointX] = 20;
								}
								this.ObjecTakasa[(int)this.BirdObjec[pointX]] = 64;
								if (this.Distan(this.BirdX[pointX], this.BirdY[pointX], this.BirdPX[pointX], this.BirdPY[pointX]) <= 50)
								{
									this.BirdX[pointX] = this.BirdPX[pointX];
									this.BirdY[pointX] = this.BirdPY[pointX];
									this.BirdMode[pointX] = 0;
								}
								else if (this.BirdSpeed[pointX] > 0)
								{
									int targetDegree = this.Atan2(this.BirdX[pointX], this.BirdY[pointX], this.BirdPX[pointX], this.BirdPY[pointX]);
									int currentDegree = ((int)this.BirdDegree[pointX] + 360) % 360;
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
									int newDegree = (int)this.BirdDegree[pointX];
									int turn = 0;
									int maxStep = 15;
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
									if (newDegree < -90)
									{
										newDegree += 360;
									}
									else if (newDegree >= 270)
									{
										newDegree -= 360;
									}
									this.BirdDegree[pointX] = newDegree;
									this.BirdDegree[pointX] = (this.BirdDegree[pointX] + 360) % 360;
									int moveX = GameForm.sintbl[((int)this.BirdDegree[pointX] + 90 + 360) * 2 / 3 % 240] * (int)this.BirdSpeed[pointX] / 100;
									int moveY = GameForm.costbl[((int)this.BirdDegree[pointX] + 90 + 360) * 2 / 3 % 240] * (int)this.BirdSpeed[pointX] / 100;
									this.BirdX[pointX] += moveX;
									this.BirdY[pointX] += moveY;
									this.ObjecCY[(int)this.BirdObjec[pointX]] = (short)(((360 - this.BirdDegree[pointX] + 90 + 45) % 360 / 90 * 19));
								}
								pointY = 0;
								while (pointY < this.BirdAverageX[0].Length - 1)
								{
									this.BirdAverageX[pointX][pointY] = this.BirdAverageX[pointX][pointY + 1];
									this.BirdAverageY[pointX][pointY] = this.BirdAverageY[pointX][pointY + 1];
									pointY++;
								}
								this.BirdAverageX[pointX][this.BirdAverageX[0].Length - 1] = (short)((this.BirdX[pointX] * 60 - this.BirdY[pointX] * 60) / 12 / 100 + this.ObjecWX[(int)this.BirdObjec[pointX]]);
								this.BirdAverageY[pointX][this.BirdAverageX[0].Length - 1] = (short)((this.BirdX[pointX] * 30 + this.BirdY[pointX] * 30) / 12 / 100 - this.ObjecWY[(int)this.BirdObjec[pointX]]);
								if (((int)this.BirdAverageX[pointX][this.BirdAverageX[0].Length - 1] - 50 > (int)this.BirdAverageX[pointX][this.BirdAverageX[0].Length - 2] || (int)this.BirdAverageX[pointX][this.BirdAverageX[0].Length - 1] + 50 < (int)this.BirdAverageX[pointX][this.BirdAverageX[0].Length - 2] || (int)this.BirdAverageY[pointX][this.BirdAverageX[0].Length - 1] - 50 > (int)this.BirdAverageY[pointX][this.BirdAverageX[0].Length - 2] || (int)this.BirdAverageY[pointX][this.BirdAverageX[0].Length - 1] + 50 < (int)this.BirdAverageY[pointX][this.BirdAverageX[0].Length - 2]))
								{
									pointY = 0;
									while (pointY < this.BirdAverageX[0].Length - 1)
									{
										this.BirdAverageX[pointX][pointY] = this.BirdAverageX[pointX][this.BirdAverageX[0].Length - 1];
										this.BirdAverageY[pointX][pointY] = this.BirdAverageY[pointX][this.BirdAverageX[0].Length - 1];
										pointY++;
									}
								}
								int sumX = 0;
								int sumY = 0;
								pointY = 0;
								while (pointY < this.BirdAverageX[0].Length)
								{
									sumX += (int)this.BirdAverageX[pointX][pointY];
									sumY += (int)this.BirdAverageY[pointX][pointY];
									pointY++;
								}
								sumX /= this.BirdAverageX[0].Length;
								sumY /= this.BirdAverageY[0].Length;
								this.ObjecX[(int)this.BirdObjec[pointX]] = (short)sumX;
								this.ObjecY[(int)this.BirdObjec[pointX]] = (short)sumY;
								this.ObjecWX[(int)this.BirdObjec[pointX]] = 18;
								this.ObjecWY[(int)this.BirdObjec[pointX]] = 19;
								this.ObjecSY[(int)this.BirdObjec[pointX]] = (short)(this.ObjecWY[(int)this.BirdObjec[pointX]] + this.ObjecTakasa[(int)this.BirdObjec[pointX]]);
							}
							pointX++;
						}
						pointX = 0;
						while (pointX < this.CloudX.Length)
						{
							if (this.CloudMode[pointX] == 3)
							{
								this.CloudX[pointX] -= PINCH_SACLE_PADDING;
								this.CloudY[pointX] += 20;
							}
							else
							{
								this.CloudX[pointX] -= 12;
								this.CloudY[pointX] += 6;
							}
							if (-(int)this.CameraX + this.CloudX[pointX] / FUKITYPE_TITLE_GOUKAU + 60 < -300)
							{
								this.CloudX[pointX] = ((int)this.CameraX + 240 + this.Rndm(800)) * FUKITYPE_TITLE_GOUKAU;
								this.CloudY[pointX] = ((int)this.CameraY - 400 + this.Rndm(700)) * FUKITYPE_TITLE_GOUKAU;
								int cloudType = this.Rndm(3);
								if (cloudType == 0)
								{
									this.CloudMode[pointX] = 0;
									this.CloudRain[pointX] = 0;
									this.CloudTakasaY[pointX] = 80 + this.Rndm(20);
								}
								else if (cloudType == 1)
								{
									this.CloudMode[pointX] = 1;
									this.CloudRain[pointX] = 0;
									this.CloudTakasaY[pointX] = 70 + this.Rndm(20);
								}
								else if (cloudType == 2)
								{
									this.CloudMode[pointX] = 2;
									this.CloudRain[pointX] = 1;
									this.CloudTakasaY[pointX] = 55 + this.Rndm(FUKITYPE_TITLE_GOUKAU);
								}
								if (this.KaishaPListMax[71] > 0 && this.Rndm(FUKITYPE_TITLE_GOUKAU) == 0)
								{
									this.CloudMode[pointX] = 3;
									this.CloudRain[pointX] = 0;
									this.CloudTakasaY[pointX] = 110 + this.Rndm(FUKITYPE_TITLE_GOUKAU);
								}
							}
							pointX++;
						}
						this.DebugCode = 14000;
						pointX = 0;
						while (pointX < this.JobMax)
						{
							if (this.JobEnabled[pointX] > 0 && this.JobMasterHuman[pointX] >= 0)
							{
								this.AddEvent(19, (int)this.JobMasterHuman[pointX], 0);
								this.JobMasterHuman[pointX] = -1;
							}
							pointX++;
						}
						this.RunHumanMove();
						sbyte[] meetCount = new sbyte[this.MeetEnabled.Length];
						pointX = 0;
						while (pointX < this.HumanMax)
						{
							if (this.HumanEnabled[pointX] > 0 && this.HumanGoMeet[pointX] >= 0)
							{
								meetCount[(int)this.HumanGoMeet[pointX]]++;
							}
							pointX++;
						}
						this.DebugCode = 71;
						pointX = 0;
						while (pointX < this.MeetEnabled.Length)
						{
							if (this.MeetEnabled[pointX] > 0)
							{
								this.DebugCode = 72;
								int cancel = 0;
								if (this.BillEnabled[(int)this.MeetBill[pointX]] == 0 || this.MeetHumanMax[pointX] > (int)meetCount[pointX])
								{
									cancel = 1;
									this.Print("集合きゃんせる？");
								}
								if (this.MeetFirstTime[pointX] > 0)
								{
									this.MeetFirstTime[pointX]++;
								}
								if (this.MeetTime[pointX] > 0)
								{
									this.MeetTime[pointX]++;
									this.DebugCode = 720;
									int interval = 52;
									if ((int)this.MeetTime[pointX] >= interval && (int)this.MeetTime[pointX] % interval == 0)
									{
										this.DebugCode = 721;
										this.DebugCode = 72100;
										this.TListMax = 0;
										pointY = 0;
										while (pointY < (int)this.MeetHumanMax[pointX])
										{
											if (this.HumanEnabled[(int)this.MeetHumanMaxList[pointX][pointY]] > 0 && this.HumanMode[(int)this.MeetHumanMaxList[pointX][pointY]] == 4)
											{
												this.TList[this.TListMax++] = this.MeetHumanMaxList[pointX][pointY];
											}
											pointY++;
										}
										this.DebugCode = 72101;
										int chance = 0;
										pointY = 0;
										while (pointY < (int)this.MeetHumanMax[pointX])
										{
											if (this.HumanEnabled[(int)this.MeetHumanMaxList[pointX][pointY]] > 0 && this.HumanMode[(int)this.MeetHumanMaxList[pointX][pointY]] == 4)
											{
												chance += this.ZyuminParaNow(this.HumanZyumin[(int)this.MeetHumanMaxList[pointX][pointY]], 2);
												if (this.HumanPet[(int)this.MeetHumanMaxList[pointX][pointY]] == 1)
												{
													chance += 12;
												}
											}
											pointY++;
										}
										chance /= 2;
										this.DebugCode = 72102;
										if ((int)this.MeetTime[pointX] / interval == 1)
										{
											chance = 100;
										}
										else if ((int)this.MeetTime[pointX] / interval == 2)
										{
											chance += 60;
										}
										else if ((int)this.MeetTime[pointX] / interval == 3)
										{
											chance += PINCH_SACLE_PADDING;
										}
										else if ((int)this.MeetTime[pointX] / interval == 4)
										{
											chance += FUKITYPE_TITLE_GOUKAU;
										}
										else if ((int)this.MeetTime[pointX] / interval == 5)
										{
											chance -= 20;
										}
										else if ((int)this.MeetTime[pointX] / interval >= 6)
										{
											cancel = 1;
										}
										int meetRoll = this.Rndm(100);
										if (meetRoll >= chance)
										{
											cancel = 1;
										}
										this.DebugCode = 72103;
										if (cancel == 0)
										{
											this.DebugCode = 72108;
											this.DebugCode = 725;
											if (this.HumanKigae[(int)this.TList[0]] == 2 || this.HumanKigae[(int)this.TList[1]] == 2)
											{
												this.HumanKigae[(int)this.TList[0]] = 2;
												this.HumanKigae[(int)this.TList[1]] = 2;
											}
											if (this.TListMax == 2)
											{
												pointY = this.Rndm(this.TListMax);
												int host = (int)this.TList[pointY];
												int raiseIndex = 0;
												this.DebugCode = 72112;
												int[] diffList = new int[8];
												int diffCount = 0;
												pointY = 0;
												while (pointY < 4)
												{
													if ((int)this.ZyuminParaNow_[(int)this.HumanZyumin[(int)this.TList[0]]][pointY] > (int)this.ZyuminParaNow_[(int)this.HumanZyumin[(int)this.TList[1]]][pointY] + 3)
													{
														diffList[diffCount++] = pointY;
													}
													pointY++;
												}
												pointY = 0;
												while (pointY < 4)
												{
													if ((int)(this.ZyuminParaNow_[(int)this.HumanZyumin[(int)this.TList[0]]][pointY] + 3) < (int)this.ZyuminParaNow_[(int)this.HumanZyumin[(int)this.TList[1]]][pointY])
													{
														diffList[diffCount++] = pointY + 4;
													}
													pointY++;
												}
												int pick = 0;
												if (this.Rndm(100) <= 50 && diffCount > 0)
												{
													pick = diffList[this.Rndm(diffCount)];
													if (pick < 4)
													{
														raiseIndex = 1;
													}
													else
													{
														raiseIndex = 0;
													}
													this.ZyuminParaNow_[(int)this.HumanZyumin[(int)this.TList[raiseIndex]]][pick % 4] += (short)(this.Rndm(2) + 1);
													if (this.ZyuminParaNow_[(int)this.HumanZyumin[(int)this.TList[raiseIndex]]][pick % 4] > 100)
													{
														this.ZyuminParaNow_[(int)this.HumanZyumin[(int)this.TList[raiseIndex]]][pick % 4] = 100;
													}
													this.CallFuki(1, pick % 4, 1, 50, (int)this.HumanObjec[(int)this.TList[raiseIndex]]);
												}
												else
												{
													int kindCount = 0;
													int[] kinds = new int[4];
													kinds[kindCount++] = 0;
													kinds[kindCount++] = 1;
													kinds[kindCount++] = 2;
													kinds[kindCount++] = 3;
													int kind = kinds[this.Rndm(kindCount)];
													int gain = (this.ZyuminParaNow(this.HumanZyumin[(int)this.TList[0]], 3) + this.ZyuminParaNow(this.HumanZyumin[(int)this.TList[1]], 3)) / 30;
													if (gain < 1)
													{
														gain = 1;
													}
													if (gain > 4)
													{
														gain = 4 + this.Rndm(2);
													}
													if (this.TaikaiZikkoIndex >= 0 && this.TaikaiPoint[this.TaikaiZikkoIndex] == 1)
													{
														gain = 3 + this.Rndm(6);
													}
													if (this.KenkyuPoint[kind] >= 100)
													{
														if (this.KenkyuPoint[kind] < 220)
														{
															if (gain > 3)
															{
																gain = 3;
															}
														}
														else if (this.KenkyuPoint[kind] < 300)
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
													this.BalanceKenkyu(1, kind, gain);
													this.KenkyuPoint[kind] += (short)gain;
													this.CallFuki(2, kind, gain, 50, (int)this.HumanObjec[host]);
												}
											}
											else if (this.TListMax > 0)
											{
												this.Print("内部ｴﾗｰ 集合判定の人数がおかしいです");
											}
										}
									}
								}
								this.DebugCode = 72113;
								if (cancel == 1)
								{
									this.DebugCode = 72114;
									this.MeetIndex = pointX;
									this.BillMeet[(int)this.MeetBill[this.MeetIndex]] = 0;
									pointY = 0;
									while (pointY < (int)this.MeetHumanMax[this.MeetIndex])
									{
										if (this.HumanEnabled[(int)this.MeetHumanMaxList[this.MeetIndex][pointY]] > 0)
										{
											if (this.HumanMode[(int)this.MeetHumanMaxList[this.MeetIndex][pointY]] == 4)
											{
												this.HumanMeetHost[(int)this.MeetHumanMaxList[this.MeetIndex][pointY]] = 0;
												this.HumanMode[(int)this.MeetHumanMaxList[this.MeetIndex][pointY]] = 0;
												this.HumanStop[(int)this.MeetHumanMaxList[this.MeetIndex][pointY]] = (short)(9 + pointY * 9);
											}
											else
											{
												this.HumanMode[(int)this.MeetHumanMaxList[this.MeetIndex][pointY]] = 0;
												this.HumanMeetHost[(int)this.MeetHumanMaxList[this.MeetIndex][pointY]] = 0;
											}
											this.HumanNextBill[(int)this.MeetHumanMaxList[this.MeetIndex][pointY]] = this.HumanHome[(int)this.MeetHumanMaxList[this.MeetIndex][pointY]];
											this.HumanMeetWait[(int)this.MeetHumanMaxList[this.MeetIndex][pointY]] = 300;
											this.HumanTime[(int)this.MeetHumanMaxList[this.MeetIndex][pointY]] = 0;
											this.HumanGoMeet[(int)this.MeetHumanMaxList[this.MeetIndex][pointY]] = -1;
										}
										pointY++;
									}
									this.MeetTime[pointX] = 0;
									this.MeetEnabled[pointX] = 0;
									this.MeetNextKigae[pointX] = 0;
								}
							}
							pointX++;
						}
						pointX = 0;
						while (pointX < this.BillMax)
						{
							if (this.BillEnabled[pointX] == 1)
							{
								if (this.BillKouzi[pointX] == 0)
								{
									if (this.KentikuPoint[(int)this.BillKentiku[pointX]] == 7 && this.BillWaitMax[pointX] <= 0 && this.MapNedan((int)this.BillPointX[pointX], (int)this.BillPointY[pointX]) >= 300)
									{
										this.SimChange(pointX, this.KentikuPointIndex[67]);
										newsIndex = PINCH_SACLE_PADDING;
										if (this.NewsTalk[newsIndex] == 0)
										{
											this.NewsTalk[newsIndex] = 1;
											this.AddEvent(9, newsIndex, 0);
										}
									}
									if (this.KentikuMode[(int)this.BillKentiku[pointX]] == 1 || this.KentikuMode[(int)this.BillKentiku[pointX]] == 2 || this.KentikuMode[(int)this.BillKentiku[pointX]] == 3 || this.KentikuMode[(int)this.BillKentiku[pointX]] == 7)
									{
										marked = 0;
										if (this.KentikuKatati[(int)this.BillKentiku[pointX]] == 0 && this.MapIndex[(int)this.BillPointX[pointX]][(int)this.BillPointY[pointX] - 1] != 1 && (int)this.MapIndex[(int)this.BillPointX[pointX] + 1][(int)this.BillPointY[pointX]] != 1 && this.MapIndex[(int)this.BillPointX[pointX]][(int)this.BillPointY[pointX] + 1] != 1 && this.MapIndex[(int)this.BillPointX[pointX] - 1][(int)this.BillPointY[pointX]] != 1)
										{
											marked = 1;
										}
										if (this.KentikuKatati[(int)this.BillKentiku[pointX]] == 1 && (int)this.MapIndex[(int)this.BillPointX[pointX] - 2][(int)this.BillPointY[pointX]] != 1 && (int)this.MapIndex[(int)this.BillPointX[pointX] - 1][(int)this.BillPointY[pointX] - 1] != 1 && this.MapIndex[(int)this.BillPointX[pointX]][(int)this.BillPointY[pointX] - 1] != 1 && this.MapIndex[(int)this.BillPointX[pointX] + 1][(int)this.BillPointY[pointX]] != 1 && this.MapIndex[(int)this.BillPointX[pointX]][(int)this.BillPointY[pointX] + 1] != 1 && this.MapIndex[(int)this.BillPointX[pointX] - 1][(int)this.BillPointY[pointX] + 1] != 1)
										{
											marked = 1;
										}
										if (this.KentikuKatati[(int)this.BillKentiku[pointX]] == 2 && this.MapIndex[(int)this.BillPointX[pointX]][(int)this.BillPointY[pointX] - 2] != 1 && this.MapIndex[(int)this.BillPointX[pointX] + 1][(int)this.BillPointY[pointX] - 1] != 1 && this.MapIndex[(int)this.BillPointX[pointX] + 1][(int)this.BillPointY[pointX]] != 1 && this.MapIndex[(int)this.BillPointX[pointX]][(int)this.BillPointY[pointX] + 1] != 1 && this.MapIndex[(int)this.BillPointX[pointX] - 1][(int)this.BillPointY[pointX]] != 1 && this.MapIndex[(int)this.BillPointX[pointX] - 1][(int)this.BillPointY[pointX] - 1] != 1)
										{
											marked = 1;
										}
										if (this.KentikuKatati[(int)this.BillKentiku[pointX]] == 3 && (int)this.MapIndex[(int)this.BillPointX[pointX] - 2][(int)this.BillPointY[pointX]] != 1 && (int)this.MapIndex[(int)this.BillPointX[pointX] - 2][(int)this.BillPointY[pointX] - 1] != 1 && (int)this.MapIndex[(int)this.BillPointX[pointX] - 1][(int)this.BillPointY[pointX] - 2] != 1 && (int)this.MapIndex[(int)this.BillPointX[pointX]][(int)this.BillPointY[pointX] - 2] != 1 && (int)this.MapIndex[(int)this.BillPointX[pointX] + 1][(int)this.BillPointY[pointX] - 1] != 1 && this.MapIndex[(int)this.BillPointX[pointX] + 1][(int)this.BillPointY[pointX]] != 1 && this.MapIndex[(int)this.BillPointX[pointX]][(int)this.BillPointY[pointX] + 1] != 1 && this.MapIndex[(int)this.BillPointX[pointX] - 1][(int)this.BillPointY[pointX] + 1] != 1)
										{
											marked = 1;
										}
										if (marked == 1)
										{
											this.BillTime[pointX]++;
											if (this.BillTime[pointX] > 310)
											{
												this.BillTime[pointX] = (short)this.Rndm(30);
												this.CallFuki(0, 24, 0, 80, (int)this.BillObjec[pointX]);
											}
										}
									}
								}
								if (this.BillKouzi[pointX] > 0)
								{
									this.BillTime[pointX]++;
									if ((this.BillKouzi[pointX] == 4 && (int)this.BillTime[pointX] > (int)this.KentikuKouziTime[(int)this.BillKentiku[pointX]] / 3) || (int)this.BillTime[pointX] > (int)this.KentikuKouziTime[(int)this.BillKentiku[pointX]])
									{
										this.BillTime[pointX] = 0;
										this.BillKouzi[pointX]--;
										int tileX = (int)this.BillPointX[pointX];
										int tileY = (int)this.BillPointY[pointX];
										if (this.BillKouzi[pointX] == 0)
										{
											this.SenmonMode = 1;
											this.ObjecRefresh = 1;
											this.ObjecSyurui[(int)this.BillObjec[pointX]] = 1;
											this.ObjecX[(int)this.BillObjec[pointX]] = (short)(tileX * 30 - tileY * 30 + 30 - (int)this.KentikuHX[(int)this.BillKentiku[pointX]] / 2 + (int)this.KentikuZX[(int)this.BillKentiku[pointX]]);
											this.ObjecY[(int)this.BillObjec[pointX]] = (short)(tileX * 15 + tileY * 15 - ((int)this.KentikuHY[(int)this.BillKentiku[pointX]] - 29) - (int)this.MapTakasa[tileX][tileY] / 20 * 15 + (int)this.KentikuZY[(int)this.BillKentiku[pointX]]);
											this.ObjecCX[(int)this.BillObjec[pointX]] = 0;
											this.ObjecCY[(int)this.BillObjec[pointX]] = 0;
											this.ObjecSY[(int)this.BillObjec[pointX]] = (short)((int)this.KentikuSY[(int)this.BillKentiku[pointX]]);
											this.ObjecWX[(int)this.BillObjec[pointX]] = (short)((int)this.KentikuHX[(int)this.BillKentiku[pointX]]);
											this.ObjecWY[(int)this.BillObjec[pointX]] = (short)((int)this.KentikuHY[(int)this.BillKentiku[pointX]]);
											if (this.KentikuMode[(int)this.BillKentiku[pointX]] == 2)
											{
												this.CallFuki(0, 21, 0, 50, (int)this.BillObjec[pointX]);
											}
											else if (this.KentikuPoint[(int)this.BillKentiku[pointX]] != FUKITYPE_TITLE_GOUKAU && this.KentikuPoint[(int)this.BillKentiku[pointX]] != 28)
											{
												this.CallFuki(0, 22, 0, 50, (int)this.BillObjec[pointX]);
											}
											this.BillPlusObjecMax[pointX] = 0;
											if (this.KentikuKatati[(int)this.BillKentiku[pointX]] == 1)
											{
												this.ObjecWX[(int)this.BillObjec[pointX]] = 60;
												this.ObjecSyurui[(int)this.BillPlusObjec[pointX][(int)this.BillPlusObjecMax[pointX]]] = 1;
												this.ObjecVisible[(int)this.BillPlusObjec[pointX][(int)this.BillPlusObjecMax[pointX]]] = 1;
												this.ObjecTakasa[(int)this.BillPlusObjec[pointX][(int)this.BillPlusObjecMax[pointX]]] = 0;
												this.ObjecX[(int)this.BillPlusObjec[pointX][(int)this.BillPlusObjecMax[pointX]]] = (short)((int)this.ObjecX[(int)this.BillObjec[pointX]] + 60);
												this.ObjecY[(int)this.BillPlusObjec[pointX][(int)this.BillPlusObjecMax[pointX]]] = (short)((int)this.ObjecY[(int)this.BillObjec[pointX]]);
												this.ObjecCX[(int)this.BillPlusObjec[pointX][(int)this.BillPlusObjecMax[pointX]]] = 60;
												this.ObjecCY[(int)this.BillPlusObjec[pointX][(int)this.BillPlusObjecMax[pointX]]] = 0;
												this.ObjecWX[(int)this.BillPlusObjec[pointX][(int)this.BillPlusObjecMax[pointX]]] = (short)((int)this.KentikuHX[(int)this.BillKentiku[pointX]] - 60);
												this.ObjecWY[(int)this.BillPlusObjec[pointX][(int)this.BillPlusObjecMax[pointX]]] = (short)((int)this.KentikuHY[(int)this.BillKentiku[pointX]]);
												this.ObjecSY[(int)this.BillPlusObjec[pointX][(int)this.BillPlusObjecMax[pointX]]] = (short)((int)this.KentikuSY[(int)this.BillKentiku[pointX]] + 2);
												this.BillPlusObjecMax[pointX]++;
											}
											else if (this.KentikuKatati[(int)this.BillKentiku[pointX]] == 2)
											{
												this.ObjecWX[(int)this.BillObjec[pointX]] = 60;
												this.ObjecSyurui[(int)this.BillPlusObjec[pointX][(int)this.BillPlusObjecMax[pointX]]] = 1;
												this.ObjecVisible[(int)this.BillPlusObjec[pointX][(int)this.BillPlusObjecMax[pointX]]] = 1;
												this.ObjecTakasa[(int)this.BillPlusObjec[pointX][(int)this.BillPlusObjecMax[pointX]]] = 0;
												this.ObjecX[(int)this.BillPlusObjec[pointX][(int)this.BillPlusObjecMax[pointX]]] = (short)((int)this.ObjecX[(int)this.BillObjec[pointX]] + 60);
												this.ObjecY[(int)this.BillPlusObjec[pointX][(int)this.BillPlusObjecMax[pointX]]] = (short)((int)this.ObjecY[(int)this.BillObjec[pointX]]);
												this.ObjecCX[(int)this.BillPlusObjec[pointX][(int)this.BillPlusObjecMax[pointX]]] = 60;
												this.ObjecCY[(int)this.BillPlusObjec[pointX][(int)this.BillPlusObjecMax[pointX]]] = 0;
												this.ObjecWX[(int)this.BillPlusObjec[pointX][(int)this.BillPlusObjecMax[pointX]]] = (short)((int)this.KentikuHX[(int)this.BillKentiku[pointX]] - 60);
												this.ObjecWY[(int)this.BillPlusObjec[pointX][(int)this.BillPlusObjecMax[pointX]]] = (short)((int)this.KentikuHY[(int)this.BillKentiku[pointX]]);
												this.ObjecSY[(int)this.BillPlusObjec[pointX][(int)this.BillPlusObjecMax[pointX]]] = (short)((int)this.KentikuSY[(int)this.BillKentiku[pointX]] - 2);
												this.BillPlusObjecMax[pointX]++;
											}
											pointY = 0;
											while (pointY < this.KenPlusMax)
											{
												if (this.KenPlusPoint[pointY] == this.KentikuPoint[(int)this.BillKentiku[pointX]])
												{
													this.ObjecBill[(int)this.BillPlusObjec[pointX][(int)this.BillPlusObjecMax[pointX]]] = (short)pointX;
													this.ObjecEnabled[(int)this.BillPlusObjec[pointX][(int)this.BillPlusObjecMax[pointX]]] = 1;
													this.ObjecVisible[(int)this.BillPlusObjec[pointX][(int)this.BillPlusObjecMax[pointX]]] = 1;
													this.ObjecTakasa[(int)this.BillPlusObjec[pointX][(int)this.BillPlusObjecMax[pointX]]] = 0;
													this.ObjecSyurui[(int)this.BillPlusObjec[pointX][(int)this.BillPlusObjecMax[pointX]]] = 1;
													this.ObjecX[(int)this.BillPlusObjec[pointX][(int)this.BillPlusObjecMax[pointX]]] = (short)((int)this.ObjecX[(int)this.BillObjec[pointX]] + (int)this.KenPlusX[pointY]);
													this.ObjecY[(int)this.BillPlusObjec[pointX][(int)this.BillPlusObjecMax[pointX]]] = (short)((int)this.ObjecY[(int)this.BillObjec[pointX]] + (int)this.KenPlusY[pointY]);
													this.ObjecCX[(int)this.BillPlusObjec[pointX][(int)this.BillPlusObjecMax[pointX]]] = (short)((int)this.KenPlusCX[pointY]);
													this.ObjecCY[(int)this.BillPlusObjec[pointX][(int)this.BillPlusObjecMax[pointX]]] = (short)((int)this.KenPlusCY[pointY]);
													this.ObjecWX[(int)this.BillPlusObjec[pointX][(int)this.BillPlusObjecMax[pointX]]] = (short)((int)this.KenPlusWX[pointY]);
													this.ObjecWY[(int)this.BillPlusObjec[pointX][(int)this.BillPlusObjecMax[pointX]]] = (short)((int)this.KenPlusWY[pointY]);
													this.ObjecSY[(int)this.BillPlusObjec[pointX][(int)this.BillPlusObjecMax[pointX]]] = (short)((int)this.KenPlusSY[pointY]);
													this.BillPlusObjecMax[pointX]++;
												}
												pointY++;
											}
										}
										else if (this.BillKouzi[pointX] >= 1)
										{
											this.SetBillKouzi(pointX);
										}
									}
								}
							}
							pointX++;
						}
						this.DebugCode = 16000;
						this.IzyuTime++;
						if (this.IzyuTime >= 800)
						{
							this.IzyuTime = 0;
							pointX = 0;
							while (pointX < this.BillMax)
							{
								if (this.BillEnabled[pointX] == 1)
								{
									if (this.KentikuPoint[(int)this.BillKentiku[pointX]] == 28)
									{
										int humanTotal = 0;
										pointY = 0;
										while (pointY < this.HumanMax)
										{
											if (this.HumanEnabled[pointY] == 1)
											{
												humanTotal++;
											}
											pointY++;
										}
										if (this.IzyuMax > humanTotal && this.SimKentiku(39, (int)this.BillPointX[pointX], (int)this.BillPointY[pointX], 2, 0, (int)this.ObjecHanten[(int)this.BillObjec[pointX]]) >= 0)
										{
											this.BillEnabled[pointX] = 0;
											this.ObjecEnabled[(int)this.BillObjec[pointX]] = 0;
											this.EventNextShikin = this.MapNedan((int)this.BillPointX[pointX], (int)this.BillPointY[pointX]) * 6;
											this.EventNextShikinMode = 4;
											if (this.ZyuminEnabled[(int)this.ZyuminPointIndex[1]] == 2)
											{
												this.ZyuminNewPoint = 1;
											}
											else if (this.ZyuminEnabled[(int)this.ZyuminPointIndex[3]] == 2 && this.Shikin >= 1000 && this.SenmonPointList[13] > 0 && this.SenmonPointList[3] > 0)
											{
												this.ZyuminNewPoint = 3;
											}
											else if (this.ZyuminEnabled[(int)this.ZyuminPointIndex[8]] == 2 && this.Shikin >= 1000 && this.SenmonPointList[5] > 0 && this.SenmonPointList[12] > 0)
											{
												this.ZyuminNewPoint = 8;
											}
											else if (this.ZyuminEnabled[(int)this.ZyuminPointIndex[5]] == 2 && this.SenmonPointList[8] > 0 && this.SenmonPointList[2] > 0)
											{
												this.ZyuminNewPoint = 5;
											}
											else if (this.ZyuminEnabled[(int)this.ZyuminPointIndex[6]] == 2 && this.Shikin >= 2000 && this.SenmonPointList[18] > 0 && this.SenmonPointList[16] > 0)
											{
												this.ZyuminNewPoint = 6;
											}
											else if (this.ZyuminEnabled[(int)this.ZyuminPointIndex[4]] == 2 && this.Shikin >= 500 && this.SenmonPointList[22] > 0 && this.JobPointMax[36] >= 5)
											{
												this.ZyuminNewPoint = 4;
											}
											else if (this.ZyuminEnabled[(int)this.ZyuminPointIndex[7]] == 2 && this.Shikin >= 500 && this.SenmonPointList[21] > 0 && this.JobPointMax[9] >= 5)
											{
												this.ZyuminNewPoint = 7;
											}
											else if (this.ZyuminEnabled[(int)this.ZyuminPointIndex[9]] == 2 && this.Shikin >= 1000 && this.SenmonPointList[28] > 0 && this.SenmonPointList[24] > 0)
											{
												this.ZyuminNewPoint = 9;
											}
											else if (this.ZyuminEnabled[(int)this.ZyuminPointIndex[FUKITYPE_TITLE_GOUKAU]] == 2 && this.Shikin >= 2000 && this.SenmonPointList[23] > 0 && this.SenmonPointList[13] > 0 && this.JobPointMax[61] >= 2)
											{
												this.ZyuminNewPoint = FUKITYPE_TITLE_GOUKAU;
											}
											else if (this.ZyuminEnabled[(int)this.ZyuminPointIndex[11]] == 2 && this.Shikin >= 3000 && this.SenmonPointList[8] > 0 && this.SenmonPointList[26] > 0 && this.JobPointMax[38] >= FUKITYPE_TITLE_GOUKAU)
											{
												this.ZyuminNewPoint = 11;
											}
											else if (this.ZyuminEnabled[(int)this.ZyuminPointIndex[12]] == 2 && this.Shikin >= 5000 && this.SenmonPointList[16] > 0 && this.SenmonPointList[25] > 0 && this.JobPointMax[55] >= FUKITYPE_TITLE_GOUKAU)
											{
												this.ZyuminNewPoint = 12;
											}
											else if (this.ZyuminEnabled[(int)this.ZyuminPointIndex[13]] == 2 && this.Shikin >= 2000 && this.SenmonPointList[25] > 0 && this.SenmonPointList[29] > 0 && this.JobPointMax[56] >= 3)
											{
												this.ZyuminNewPoint = 13;
											}
											else if (this.ZyuminEnabled[(int)this.ZyuminPointIndex[92]] == 2 && this.NewsTalk[64] == 2)
											{
												this.ZyuminNewPoint = 92;
											}
											this.BillIndex = this.SimKentiku(39, (int)this.BillPointX[pointX], (int)this.BillPointY[pointX], 0, 0, (int)this.ObjecHanten[(int)this.BillObjec[pointX]]);
											this.HumanIndex = (int)this.BillHuman[this.BillIndex];
											this.CallFuki(0, 25, 0, 50, (int)this.BillObjec[this.BillIndex]);
											this.AddMessage(0, this.HumanIndex, MyFormBase.LT("入居金 <0>", MyFormBase.YEN("万円", (long)this.EventNextShikin)));
											this.ZyuminNewPoint = 0;
											this.AddEvent(2, this.HumanIndex, 0);
											break;
										}
									}
									else if (this.KentikuPoint[(int)this.BillKentiku[pointX]] == 9 && this.ZyuminEnabled[(int)this.ZyuminPointIndex[2]] == 2 && this.BillMeet[pointX] == 0 && this.Shikin >= 3000 && this.TownScale >= 4 && this.SenmonPointList[0] > 0 && this.SenmonPointList[9] > 0 && this.SenmonPointList[19] > 0 && this.SimKentiku(77, (int)this.BillPointX[pointX], (int)this.BillPointY[pointX], 2, 0, (int)this.ObjecHanten[(int)this.BillObjec[pointX]]) >= 0)
									{
										this.BillEnabled[pointX] = 0;
										this.ObjecEnabled[(int)this.BillObjec[pointX]] = 0;
										this.EventNextShikin = this.MapNedan((int)this.BillPointX[pointX], (int)this.BillPointY[pointX]) * 6;
										this.EventNextShikinMode = 4;
										this.ZyuminNewPoint = 2;
										this.BillIndex = this.SimKentiku(77, (int)this.BillPointX[pointX], (int)this.BillPointY[pointX], 0, 0, (int)this.ObjecHanten[(int)this.BillObjec[pointX]]);
										this.CallFuki(0, 25, 0, 50, (int)this.BillObjec[this.BillIndex]);
										this.ZyuminNewPoint = 0;
										this.AddEvent(2, this.HumanIndex, 0);
										break;
									}
								}
								pointX++;
							}
							int activeHumans = 0;
							pointY = 0;
							while (pointY < this.HumanMax)
							{
								if (this.HumanEnabled[pointY] == 1)
								{
									activeHumans++;
								}
								pointY++;
							}
							if (this.IzyuMax > activeHumans && this.KaishaPListMax[28] == 0)
							{
								if (this.TimeDay / 48 + 1 >= 2 && this.TimeDay / 48 + 1 <= 8)
								{
									newsIndex = 62;
									if (this.NewsTalk[newsIndex] == 0)
									{
										this.NewsTalk[newsIndex] = 1;
										this.AddEvent(9, newsIndex, pointX);
									}
								}
								else if (this.TimeDay / 48 + 1 >= 9)
								{
									newsIndex = 63;
									if (this.NewsTalk[newsIndex] == 0)
									{
										this.NewsTalk[newsIndex] = 1;
										this.AddEvent(9, newsIndex, pointX);
									}
								}
							}
						}
						this.DebugCode = 17000;
						if (this.KeyAnimeT % FUKITYPE_TITLE_GOUKAU == 0)
						{
							this.DebugCode = 17010;
							pointX = 0;
							while (pointX < this.KentikuMax)
							{
								if (this.KentikuEnabled[pointX] > 0)
								{
									if (this.KentikuLevel[pointX] >= 4)
									{
										this.KentikuLevel[pointX] = 4;
									}
									this.DebugCode = 17020;
									if (this.KentikuTimeKenkyu[pointX] > 0)
									{
										this.KentikuTimeKenkyu[pointX]++;
										if (this.KentikuTimeKenkyu[pointX] > this.KentikuMaxKenkyu)
										{
											this.KentikuTimeKenkyu[pointX] = 0;
											this.DebugCode = 17030;
											this.AddEvent(1, 0, pointX);
										}
									}
									this.DebugCode = 17040;
									if ((int)this.KentikuBillMax[pointX] > this.KaishaPListMax[(int)this.KentikuPoint[pointX]] && this.KentikuEnabled[pointX] < 3 && this.KentikuMode[pointX] != 1)
									{
										this.KentikuEnabled[pointX] = 3;
									}
								}
								pointX++;
							}
						}
						this.DebugCode = 17500;
						if (this.ItemDevNow > 0)
						{
							this.ItemDevNow++;
							if (this.ItemDevNow >= this.ItemDevMax)
							{
								this.ItemDevNow = 0;
								this.ItemHave[(int)this.ItemDevIndex]++;
								this.AddMessage(0, -1, MyFormBase.LT("『<0>』が完成! <1>個", MyFormBase.LT(this.ItemName[(int)this.ItemDevIndex]) + "\t" + this.ItemHave[(int)this.ItemDevIndex]));
							}
						}
						if (this.SenmonMode == 1)
						{
							this.DebugCode = 17610;
							this.SenmonMode = 0;
							this.SerchSenmon2();
						}
						this.TownStart = 1;
					}
				}
			}
			this.DebugCode = 17600;
			this.DebugCode = 18000;
			if (frameCount == 0)
			{
				this.RunKey();
			}
			this.DoEvent();
			this.DebugCode = 20000;
			if (this.HosokuTime >= 1)
			{
				if (this.PointerMode == 2)
				{
					this.HosokuGX = (int)(this.ObjecX[this.PointerObjec] / 1 * 1 + this.ObjecWX[this.PointerObjec] / 2);
					this.HosokuGY = (int)(this.ObjecY[this.PointerObjec] / 1 * 1 + this.ObjecWY[this.PointerObjec] / 2 - this.ObjecTakasa[this.PointerObjec]);
				}
				this.PointerX = this.HosokuGX + (this.HosokuGX - this.HosokuSX) * (this.HosokuTime - FUKITYPE_TITLE_GOUKAU) / FUKITYPE_TITLE_GOUKAU;
				this.PointerY = this.HosokuGY + (this.HosokuGY - this.HosokuSY) * (this.HosokuTime - FUKITYPE_TITLE_GOUKAU) / FUKITYPE_TITLE_GOUKAU;
				this.HosokuTime++;
				if (this.HosokuTime > FUKITYPE_TITLE_GOUKAU)
				{
					this.HosokuTime = 0;
				}
				this.CameraControl();
			}
			if (this.ModeForm == 0 && this.ModeMenu == 0 || this.ModeForm == 4)
			{
				this.PointX = (this.MapMaxX * 15 + (this.PointerY + this.PointerX / 2) - 15) / 30 - this.MapMaxX / 2;
				this.PointY = (this.MapMaxY * 15 + (this.PointerY - this.PointerX / 2) + 15) / 30 - this.MapMaxY / 2;
				if (this.PointX >= 2 && this.PointY >= 2 && this.PointX < this.MapMaxX - 2 && this.PointY < this.MapMaxY - 2)
				{
					this.PointX = (this.MapMaxX * 15 + (this.PointerY + (int)this.MapTakasa[this.PointX][this.PointY] / 20 * 15 + this.PointerX / 2) - 15) / 30 - this.MapMaxX / 2;
					this.PointY = (this.MapMaxY * 15 + (this.PointerY + (int)this.MapTakasa[this.PointX][this.PointY] / 20 * 15 - this.PointerX / 2) + 15) / 30 - this.MapMaxY / 2;
				}
				if (this.PointerMode == 0 || this.PointerMode == 4)
				{
					if (this.PointerTime > 0)
					{
						int humanHit = 0;
						int birdHit = -1;
						int pointedBill = -1;
						if (this.PointX >= 2 && this.PointY >= 2 && this.PointX < this.MapMaxX - 2 && this.PointY < this.MapMaxY - 2 && this.HosokuTime == 0 && this.MapIndex[this.PointX][this.PointY] == 3)
						{
							pointedBill = (int)this.MapData[this.PointX][this.PointY];
						}
						int humanPick = 0;
						pointX = 0;
						while (pointX < this.HumanMax)
						{
							if (this.HumanEnabled[pointX] > 0 && this.ObjecVisible[(int)this.HumanObjec[pointX]] == 1 && this.PointerX >= this.ObjecX[(int)this.HumanObjec[pointX]] && this.PointerX <= this.ObjecX[(int)this.HumanObjec[pointX]] + 15 && this.PointerY >= this.ObjecY[(int)this.HumanObjec[pointX]] - this.ObjecTakasa[(int)this.HumanObjec[pointX]] && this.PointerY <= this.ObjecY[(int)this.HumanObjec[pointX]] - this.ObjecTakasa[(int)this.HumanObjec[pointX]] + 27)
							{
								humanPick = pointX;
								humanHit = 1;
							}
							pointX++;
						}
						pointX = 0;
						while (pointX < this.BirdMax)
						{
							if (this.BirdEnabled[pointX] == 1 && this.ObjecVisible[(int)this.BirdObjec[pointX]] == 1 && this.PointerX >= this.ObjecX[(int)this.BirdObjec[pointX]] && this.PointerX <= this.ObjecX[(int)this.BirdObjec[pointX]] + this.ObjecWX[(int)this.BirdObjec[pointX]] && this.PointerY >= this.ObjecY[(int)this.BirdObjec[pointX]] - this.ObjecTakasa[(int)this.BirdObjec[pointX]] && this.PointerY <= this.ObjecY[(int)this.BirdObjec[pointX]] - this.ObjecTakasa[(int)this.BirdObjec[pointX]] + this.ObjecWY[(int)this.BirdObjec[pointX]])
							{
								birdHit = pointX;
							}
							pointX++;
						}
						if (humanHit == 1 && this.HosokuTime == 0)
						{
							this.PointerTimeHuman = 0;
							this.PointerObjec = this.HumanObjec[humanPick];
							this.PointerBill = -1;
						}
						else if (birdHit >= 0 && this.HosokuTime == 0)
						{
							this.PointerObjec = this.BirdObjec[birdHit];
							this.PointerBill = -1;
						}
						else
						{
							this.PointerTimeHuman++;
							if (this.PointerZenkaiX != this.PointerX || this.PointerZenkaiY != this.PointerY)
							{
								if (this.PointerTimeHuman >= 8 || pointedBill >= 0)
								{
									this.PointerObjec = -1;
								}
							}
						}
						if (this.PointerObjec == -1)
						{
							this.PointerBill = -1;
							if (this.PointX >= 2 && this.PointY >= 2 && this.PointX < this.MapMaxX - 2 && this.PointY < this.MapMaxY - 2 && this.HosokuTime == 0 && this.MapIndex[this.PointX][this.PointY] == 3)
							{
								this.PointerBill = (int)this.MapData[this.PointX][this.PointY];
							}
						}
					}
					if (this.PointerObjec >= 0 && this.ObjecSyurui[this.PointerObjec] == 0)
					{
						if (this.ObjecHuman[this.PointerObjec] >= 0)
						{
							if (this.HumanEnabled[(int)this.ObjecHuman[this.PointerObjec]] == 0)
							{
								this.PointerObjec = -1;
							}
						}
						else
						{
							this.PointerObjec = -1;
						}
					}
				}
				else if (this.PointerMode == 2 && this.HosokuTime == 0)
				{
					if (this.PointerObjec < 0 || this.ObjecEnabled[this.PointerObjec] == 0)
					{
						this.PointerObjec = -1;
					}
					else
					{
						this.PointerX = (int)(this.ObjecX[this.PointerObjec] + this.ObjecWX[this.PointerObjec] / 2);
						this.PointerY = (int)(this.ObjecY[this.PointerObjec] + this.ObjecWY[this.PointerObjec] / 2 - this.ObjecTakasa[this.PointerObjec]);
						this.CameraControl();
					}
				}
				this.PointerZenkaiX = this.PointerX;
				this.PointerZenkaiY = this.PointerY;
			}
			if (this.PointerTime > 0)
			{
				this.PointerTime--;
			}
			pointX = 0;
			while (pointX < 4)
			{
				if (this.KenkyuPoint[pointX] > this.KenkyuPointMax[pointX])
				{
					this.KenkyuPoint[pointX] = this.KenkyuPointMax[pointX];
				}
				pointX++;
			}
			if (this.ModeForm == 0 && this.MainMode == 1)
			{
				base.CommonCode(4, 0, 0);
			}
			this.SoftKeyChange();
		}
	}
}
