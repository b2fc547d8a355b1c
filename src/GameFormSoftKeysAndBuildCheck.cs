/*
 * Helpers for the partial GameForm that read and write shared static game state: they choose the
 * two soft key labels from the current mode fields, price patents, test whether the selected
 * building fits at the pointer cell, and raise building caps. They also offset a walker's height
 * on sloped terrain, stage research increases and release a human from a building's line.
 * MapTakasa heights pack a level in multiples of 20 with a slope code in the remainder, and both
 * CheckBuild and TakasaY rely on that packing.
 */
using UnityEngine;

namespace form
{
	/// <summary>
	/// Game form.
	/// </summary>
	public partial class GameForm : MyFormBase
	{
		/// <summary>
		/// ソフトキーラベルを変更する.
		/// </summary>
		public static void SoftKeyChange()
		{
			// Branches are tested top to bottom and the first match wins, so the ModeForm 0 cases
			// for ModeMenu and PointerMode only apply when the earlier checks fail. An empty
			// string leaves that label blank.
			if (MainMode == 0 && ModeForm == 0)
			{
				SoftLabelTemp1 = "ｻｲﾄ";
				SoftLabelTemp2 = string.Empty;
			}
			//[株問合せ中、公告找人中、選択ﾋﾞﾙ見つからない中、メッセージ表示中]
			else if (ModeForm == 8 || ModeForm == 14 || ModeForm == 25 || (ModeForm == 26 && FormX != 0) || ModeForm == 29 || ModeForm == 42 || ModeForm == 43 || ModeForm == 45)
			{
				SoftLabelTemp1 = string.Empty;
				SoftLabelTemp2 = string.Empty;
			}
			else if (ModeForm == 46)
			{
				SoftLabelTemp1 = "均等";
				SoftLabelTemp2 = "戻る";
			}
			else if (ModeForm == 44)
			{
				if (FormX == 1)
				{
					SoftLabelTemp1 = string.Empty;
					SoftLabelTemp2 = "戻る";
				}
				else
				{
					SoftLabelTemp1 = string.Empty;
					SoftLabelTemp2 = string.Empty;
				}
			}
			else if (ModeForm == 100 && NetPage == 2)
			{
				if (NetPageZibun == 0)
				{
					SoftLabelTemp1 = "上位";
					SoftLabelTemp2 = "戻る";
				}
				else
				{
					SoftLabelTemp1 = "自分";
					SoftLabelTemp2 = "戻る";
				}
			}
			else if (ModeMenu == 1 && ModeForm == 0)
			{
				SoftLabelTemp1 = "ｻｲﾄ";
				SoftLabelTemp2 = "戻る";
			}
			else if (ModeMenu == 0 && ModeForm == 0)
			{
				// On this screen PointerMode picks the pair. A PointerMode outside 0 to 3 matches
				// no branch and leaves both labels as they were.
				if (PointerMode == 0)
				{
					SoftLabelTemp1 = "セーブ";
					SoftLabelTemp2 = "メニュー";
				}
				else if (PointerMode == 1)
				{
					if (KentikuHanten >= 0)
					{
						SoftLabelTemp1 = "回転";
						SoftLabelTemp2 = "中止";
					}
					else
					{
						SoftLabelTemp1 = string.Empty;
						SoftLabelTemp2 = "中止";
					}
				}
				else if (PointerMode == 2)
				{
					SoftLabelTemp1 = string.Empty;
					SoftLabelTemp2 = "戻る";
				}
				else if (PointerMode == 3)
				{
					SoftLabelTemp1 = string.Empty;
					SoftLabelTemp2 = "戻る";
				}
			}
			else if (ModeForm == 1)
			{ // ﾋﾞﾙ ｻｲﾄ
				if (FormX == 0)
				{
					SoftLabelTemp1 = string.Empty;
					SoftLabelTemp2 = "戻る";
				}
				else
				{
					SoftLabelTemp1 = "詳細";
					SoftLabelTemp2 = "戻る";
				}
			}
			else if (ModeForm == 2)
			{ // ﾛｰｶﾙｻｲﾄ
				SoftLabelTemp1 = "ｻｲﾄ";
				SoftLabelTemp2 = "戻る";
			}
			else if (ModeForm == 6)
			{ // 人物詳細
				SoftLabelTemp1 = "追跡";
				SoftLabelTemp2 = "戻る";

			}
			else if (ModeForm == 10 && (KentikuMode[BillKentiku[BillIndex]] == 2 || KentikuMode[BillKentiku[BillIndex]] == 3))
			{ // 会社詳細
				SoftLabelTemp1 = "改名";
				SoftLabelTemp2 = "戻る";
			}
			else
			{
				SoftLabelTemp1 = string.Empty;
				SoftLabelTemp2 = "戻る";
			}
		}

		/// <summary>
		/// 特許の売却値を計算する.
		/// </summary>
		/// <returns>The kakaku.</returns>
		public static int KaitoriKakaku()
		{
			int i;
			int n = 0;
			// Each of the four entries earns half its KaitoriKati per point up to 50 and a third
			// per point beyond that, and integer division truncates each term. With point 80 and
			// value 10: 50*10/2 + 30*10/3 = 250 + 100 = 350.
			for (i = 0; i < 4; i++)
			{
				if (KaitoriPoint[i] >= 50)
				{
					n += 50*KaitoriKati[i]/2 + (KaitoriPoint[i] - 50)*KaitoriKati[i]/3;
				}
				else
				{
					n += KaitoriPoint[i]*KaitoriKati[i]/2;
				}
			}
		    return n;
		}

		// 計画ﾋﾞﾙ状態（0=建築可能/2=地形×/3=計画中ﾋﾞﾙ×/4=移動不可×/5=最大値×）
		public int CheckBuild()
		{
			// The result is 0 when every footprint cell passes. Each failing check overwrites
			// value, so with several faults the last one checked is reported, and the cap test at
			// the end overrides them all.
			int value = 0;
			int n = MapTakasa[PointX][PointY];
			// MapIndex 0 or 1 counts as an open cell. A nonzero height remainder modulo 20 is a
			// slope code, as in TakasaY, so only flat cells at the anchor height n pass.
			if (MapIndex[PointX][PointY] == 0 || MapIndex[PointX][PointY] == 1)
			{
				if (MapTakasa[PointX][PointY]%20 != 0 || MapTakasa[PointX][PointY] != n)
				{
					value = 2;
				}
			}
			else
			{
				value = 3;
			}
			// Shape 1 adds the cell at x-1, shape 2 the cell at y-1, and shape 3 both of these
			// plus the diagonal, making a 2x2 footprint. Each extra cell must lie at least 2 cells
			// inside every map edge, or value becomes 4.
			if (KentikuKatati[KentikuPointIndex[PointerIndex]] == 1 || KentikuKatati[KentikuPointIndex[PointerIndex]] == 3)
			{
				if (PointX - 1 >= 2 && PointY >= 2 && PointX - 1 < MapMaxX - 2 && PointY < MapMaxY - 2)
				{
					if (MapIndex[PointX - 1][PointY] == 0 || MapIndex[PointX - 1][PointY] == 1)
					{
						if (MapTakasa[PointX - 1][PointY]%20 != 0 || MapTakasa[PointX - 1][PointY] != n)
						{
							value = 2;
						}
					}
					else
					{
						value = 3;
					}
				}
				else
				{
					value = 4;
				}
			}
			if (KentikuKatati[KentikuPointIndex[PointerIndex]] == 2 || KentikuKatati[KentikuPointIndex[PointerIndex]] == 3)
			{
				if (PointX >= 2 && PointY - 1 >= 2 && PointX < MapMaxX - 2 && PointY - 1 < MapMaxY - 2)
				{
					if (MapIndex[PointX][PointY - 1] == 0 || MapIndex[PointX][PointY - 1] == 1)
					{
						if (MapTakasa[PointX][PointY - 1]%20 != 0 || MapTakasa[PointX][PointY - 1] != n)
						{
							value = 2;
						}
					}
					else
					{
						value = 3;
					}
				}
				else
				{
					value = 4;
				}
			}
			if (KentikuKatati[KentikuPointIndex[PointerIndex]] == 3)
			{
				if (PointX - 1 >= 2 && PointY - 1 >= 2 && PointX - 1 < MapMaxX - 2 && PointY - 1 < MapMaxY - 2)
				{
					if (MapIndex[PointX - 1][PointY - 1] == 0 || MapIndex[PointX - 1][PointY - 1] == 1)
					{
						if (MapTakasa[PointX - 1][PointY - 1]%20 != 0 || MapTakasa[PointX - 1][PointY - 1] != n)
						{
							value = 2;
						}
					}
					else
					{
						value = 3;
					}
				}
				else
				{
					value = 4;
				}
			}
			// A negative KentikuBillMax means no cap. Otherwise, when the KaishaPListMax count for
			// PointerIndex reaches the cap, the result is 5.
			if (KentikuBillMax[KentikuPointIndex[PointerIndex]] >= 0)
			{
				if (KaishaPListMax[PointerIndex] >= KentikuBillMax[KentikuPointIndex[PointerIndex]])
				{
					value = 5;
				}
			}
			return value;
		}

		// 上限値を加算
		public void AddKenP(int TKenP, int TMax)
		{
			// This test runs before the next block sets state 3. A type switched on by this call
			// therefore has its cap raised once, not twice.
			if (KentikuBillMax[KentikuPointIndex[TKenP]] >= 0 && KentikuEnabled[KentikuPointIndex[TKenP]] == 3)
			{
				KentikuBillMax[KentikuPointIndex[TKenP]] += (sbyte) TMax;
				AddMessage(0, -1, LT("<0>の最大数がｱｯﾌﾟ!!", LT(KentikuName[KentikuPointIndex[TKenP]])));
			}
			// States 1 and 2 are promoted to 3, and a negative cap stays uncapped.
			if (KentikuEnabled[KentikuPointIndex[TKenP]] > 0 && KentikuEnabled[KentikuPointIndex[TKenP]] <= 2)
			{
				KentikuEnabled[KentikuPointIndex[TKenP]] = 3;
				if (KentikuBillMax[KentikuPointIndex[TKenP]] >= 0)
				{
					KentikuBillMax[KentikuPointIndex[TKenP]] += (sbyte) TMax;
				}
				AddMessage(0, -1, LT("<0>が追加されました!!", LT(KentikuName[KentikuPointIndex[TKenP]])));
			}
		}

		// 高低差分補正
		public int TakasaY(int THumanIndex)
		{
			int threadIndex = THumanIndex;
			int sub = 0;
			// Human coordinates use 600 units per cell, so /600 picks the cell and %600 the offset
			// inside it. Cells at height 0 or below give 0. Example: height 41 is level 2 with
			// slope code 1, so at HumanY%600 of 200 the result is -30 - 400/PINCH_SACLE_PADDING.
			if (MapTakasa[HumanX[threadIndex]/600][HumanY[threadIndex]/600] > 0)
			{
				sub -= 15*(MapTakasa[HumanX[threadIndex]/600][HumanY[threadIndex]/600]/20);
				// Codes 1 to 4 add a ramp term across the cell: codes 1 and 3 run along Y in
				// opposite directions, and codes 2 and 4 run along X. Any other remainder adds
				// nothing.
				if (MapTakasa[HumanX[threadIndex]/600][HumanY[threadIndex]/600]%20 == 1)
				{
					sub -= (600 - HumanY[threadIndex]%600)/PINCH_SACLE_PADDING;
				}
				else if (MapTakasa[HumanX[threadIndex]/600][HumanY[threadIndex]/600]%20 == 2)
				{
					sub -= (600 - HumanX[threadIndex]%600)/PINCH_SACLE_PADDING;
				}
				else if (MapTakasa[HumanX[threadIndex]/600][HumanY[threadIndex]/600]%20 == 3)
				{
					sub -= (HumanY[threadIndex]%600)/PINCH_SACLE_PADDING;
				}
				else if (MapTakasa[HumanX[threadIndex]/600][HumanY[threadIndex]/600]%20 == 4)
				{
					sub -= (HumanX[threadIndex]%600)/PINCH_SACLE_PADDING;
				}
			}
		    return sub;
		}

		// 会社研究UP
		public static void AddKenkyuMax(int THumanIndex, int TUp0, int TUp1, int TUp2, int TUp3)
		{
			int i;
			var byteBuffer = new int[4];
			SoundPlay(1, 0);
			// A negative THumanIndex sets HumanIndex and JobIndex to -1 instead of indexing
			// HumanZyumin.
			if (THumanIndex >= 0)
			{
				HumanIndex = THumanIndex;
				JobIndex = ZyuminJobIndex[HumanZyumin[HumanIndex]];
			}
			else
			{
				HumanIndex = -1;
				JobIndex = -1;
			}
			byteBuffer[0] = TUp0;
			byteBuffer[1] = TUp1;
			byteBuffer[2] = TUp2;
			byteBuffer[3] = TUp3;
			// Each increase is clamped so that the max plus the increase stays at or below 999; a
			// max of 990 with an increase of 20 stores 9. KenkyuPointMax itself is left unchanged
			// here.
			for (i = 0; i < 4; i++)
			{
				if (KenkyuPointMax[i] + byteBuffer[i] > 999)
				{
					byteBuffer[i] = 999 - KenkyuPointMax[i];
				}
				KenkyuPointUp[i] = byteBuffer[i];
			}
			// SoftKeyChange blanks both labels for form 45.
			FormTime = 0;
			ModeForm = 45;
		}

		// 建設リストアップ
		public static void CallHumanNarabuUp(int THumanIndex)
		{
			int i;
			int threadIndex = THumanIndex;
			// A negative HumanBill skips all bill bookkeeping, but the HumanZX and HumanZY reset
			// at the end still runs.
			if (HumanBill[THumanIndex] >= 0)
			{
				HumanBillWaitCount[THumanIndex] = 0;
				// A human still counted in the line (HumanNarabuNon 0) and not in mode 1 is taken
				// off the bill's BillWaitMax and BillInNow, with BillInNow floored at 0. For any
				// other human the flag is simply cleared.
				if (HumanNarabuNon[THumanIndex] == 0 && HumanMode[THumanIndex] != 1)
				{
					BillWaitMax[HumanBill[THumanIndex]]--;
					BillInNow[HumanBill[THumanIndex]]--;
					if (BillInNow[HumanBill[THumanIndex]] < 0)
					{
						BillInNow[HumanBill[THumanIndex]] = 0;
					}
				}
				else
				{
					HumanNarabuNon[THumanIndex] = 0;
				}
			}
			if (HumanBill[THumanIndex] >= 0)
			{
				// Every other enabled, locked human at the same building moves its
				// HumanNarabuIndex down by one. The >0 test keeps the index from going negative.
				for (i = 0; i < HumanMax; i++)
				{
					if (HumanEnabled[i] == 1 && i != THumanIndex && HumanNarabuLock[i] == 1 && HumanBill[i] == HumanBill[THumanIndex] && HumanNarabuIndex[i] > 0)
					{
						HumanNarabuIndex[i]--;
					}
				}
			}
			HumanZX[threadIndex] = 0;
			HumanZY[threadIndex] = 0;
		}

		public void CheckGetOff(int t)
		{
		}
	}
}
