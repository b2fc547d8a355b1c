/*
 * Decides, for one person, whether a new job is discovered, and for the whole town, which
 * festivals become available. Both methods read and update the shared static game tables of
 * GameForm. SerchJobChange tallies the specialties and building kinds in a ring of tiles around
 * the person's building, then filters jobs by the resident's stats, pay, the town's funds and
 * those surroundings, and enables one random match. If nothing matches, it falls back to the first
 * five jobs and may move the resident into one of them. SerchNewTaikai recounts how many enabled
 * people hold each job point, then moves festivals from state 1 to state 2 when their job
 * requirements are met and announces the first one. KenEnb maps a building point to its enabled
 * flag.
 */
using UnityEngine;

namespace form
{
	public partial class GameForm : MyFormBase
	{
		/// <summary>
		/// Runs for person t, reading HumanBill[t] as the index of that person's building; results
		/// go to JobEnabled, JobHakkenNew, JobBill, HumanNextFuki and possibly ZyuminJobIndex
		/// rather than being returned.
		/// </summary>
		public void SerchJobChange(int t)
		{
			int i = 0;
			int k = 0;
			int num = 0;
			// array counts tiles by specialty point (SenmonPoint) and array2 counts tiles by
			// building point (KentikuPoint) in the scanned area; the job rules below index both by
			// fixed point numbers.
			int[] array = new int[SenmonMem];
			int[] array2 = new int[KentikuMem];
			// num2/num3 are the scan origin and num4/num5 its width and height, starting from a 3
			// by 3 footprint.
			int num2 = 0;
			int num3 = 0;
			int num4 = 3;
			int num5 = 3;
			{
				int num6 = (int)HumanBill[t];
				// The footprint shape is only adjusted when the person has a building. Shape 1
				// widens it leftward by one tile, shape 2 extends it upward by one, and shape 3
				// does both, so a shape 3 building at (10,10) gives origin (9,9) and size 4 by 4.
				if (num6 >= 0)
				{
					if (KentikuKatati[(int)BillKentiku[num6]] == 0)
					{
						num2 = (int)BillPointX[num6];
						num3 = (int)BillPointY[num6];
						num4 = num4;
						num5 = num5;
					}
					else if (KentikuKatati[(int)BillKentiku[num6]] == 1)
					{
						num2 = (int)BillPointX[num6] - 1;
						num3 = (int)BillPointY[num6];
						num4++;
						num5 = num5;
					}
					else if (KentikuKatati[(int)BillKentiku[num6]] == 2)
					{
						num2 = (int)BillPointX[num6];
						num3 = (int)BillPointY[num6] - 1;
						num4 = num4;
						num5++;
					}
					else if (KentikuKatati[(int)BillKentiku[num6]] == 3)
					{
						num2 = (int)BillPointX[num6] - 1;
						num3 = (int)BillPointY[num6] - 1;
						num4++;
						num5++;
					}
				}
				// Grows the area by one tile on every side; origin (10,10) with size 3 becomes
				// origin (9,9) with size 5.
				num2--;
				num3--;
				num4 += 2;
				num5 += 2;
				// Buildings whose point is 85 look two more tiles out on every side, so a 3 by 3
				// footprint is scanned as 9 by 9.
				if (KentikuPoint[(int)BillKentiku[num6]] == 85)
				{
					num2--;
					num3--;
					num4 += 2;
					num5 += 2;
					num2--;
					num3--;
					num4 += 2;
					num5 += 2;
				}
				// The loops start one below the origin, so origin (9,9) with size 5 covers x and y
				// from 8 through 12. Tiles within two of any map edge are skipped, and only tiles
				// whose MapIndex is 3 are read as buildings through MapData.
				for (int j = num2 - 1; j < num2 + num4 - 1; j++)
				{
					for (int l = num3 - 1; l < num3 + num5 - 1; l++)
					{
						if (j >= 2 && l >= 2 && j < MapMaxX - 2 && l < MapMaxY - 2 && MapIndex[j][l] == 3)
						{
							num = (int)MapData[j][l];
							// Only buildings with BillKouzi 0 are counted. Each matching tile adds
							// one, so the counts are of tiles, not of distinct buildings.
							if (BillKouzi[num] == 0)
							{
								k = 0;
								while (k < SenmonMax)
								{
									if (BillSenmon[num][k] > 0)
									{
										array[SenmonPoint[k]]++;
									}
									k++;
								}
								array2[KentikuPoint[(int)BillKentiku[num]]]++;
							}
						}
					}
				}
				// array3 collects candidate job indices and num7 is their count.
				int num7 = 0;
				int[] array3 = new int[KentikuMem];
				k = 0;
				while (k < JobMax)
				{
					int num8 = 0;
					num = 0;
					// A job earns one point per stat where the resident's current value reaches 80
					// percent of the job's requirement, with integer division. A requirement of 55
					// gives 44, so a stat of 44 passes.
					while (num < 4)
					{
						if (JobByte[k][num] * 80 / 100 <= ZyuminParaNow(HumanZyumin[t], num))
						{
							num8++;
						}
						num++;
					}
					// The job earns one more point if it pays more than 90 percent of the
					// resident's current job and is not that job. Current pay of 100 gives 90, so
					// a job paying 91 or more earns the point.
					if ((int)JobKyuyo[(int)ZyuminJobIndex[(int)HumanZyumin[t]]] * 90 / 100 < (int)JobKyuyo[k] && (int)ZyuminJobIndex[(int)HumanZyumin[t]] != k)
					{
						num8++;
					}
					// A score of 5 means all four stats and the pay test passed; otherwise a
					// Rndm(40) result of 0 still lets the job through.
					if (num8 >= 5 || Rndm(40) == 0)
					{
						// The town's funds must cover three times the job's pay. Only jobs that
						// are not yet enabled and not already held by the resident go on to the
						// neighbourhood rules.
						if (Shikin >= (int)JobKyuyo[k] * 3 && (int)ZyuminJobIndex[(int)HumanZyumin[t]] != k && JobEnabled[k] == 0)
						{
							// Each rule below pairs one JobIndexPoint entry with required counts
							// in array (specialty points) or array2 (building points), sometimes
							// with a ZaibatuTikaRank ceiling; a job that matches is appended to
							// array3.
							if (k == JobIndexPoint[5] && (array2[32] > 0 || array2[31] > 0 || array2[41] > 0 || array2[42] > 0))
							{
								array3[num7++] = k;
							}
							if (k == JobIndexPoint[6] && (array2[45] > 0 || array2[26] > 0 || array2[41] > 0))
							{
								array3[num7++] = k;
							}
							if (k == JobIndexPoint[7] && (array2[26] > 0 || array2[41] > 0 || array2[36] > 0))
							{
								array3[num7++] = k;
							}
							if (k == JobIndexPoint[8] && (array2[47] > 0 || array2[43] > 0 || array2[34] > 0 || array2[42] > 0))
							{
								array3[num7++] = k;
							}
							if (k == JobIndexPoint[9] && (array2[45] > 0 || array2[29] > 0) && array[4] > 0)
							{
								array3[num7++] = k;
							}
							if (k == JobIndexPoint[10] && array2[34] > 0 && array2[29] > 0 && array[10] > 0)
							{
								array3[num7++] = k;
							}
							if (k == JobIndexPoint[11] && (array2[4] > 0 || array2[16] > 0 || array2[18] > 0 || array2[21] > 0 || array2[11] > 0 || array2[17] > 0 || array2[114] > 0))
							{
								array3[num7++] = k;
							}
							if (k == JobIndexPoint[12] && (array2[21] > 0 || array2[48] > 0))
							{
								array3[num7++] = k;
							}
							if (k == JobIndexPoint[13] && (array2[16] > 0 || array2[21] > 0 || array2[27] > 0 || array2[19] > 0 || array2[112] > 0))
							{
								array3[num7++] = k;
							}
							if (k == JobIndexPoint[14] && (array[5] > 0 || array[7] > 0))
							{
								array3[num7++] = k;
							}
							if (k == JobIndexPoint[15] && (array2[11] > 0 || array[5] > 0))
							{
								array3[num7++] = k;
							}
							if (k == JobIndexPoint[16] && (array2[30] > 0 || array2[43] > 0 || array2[44] > 0 || array2[31] > 0 || array2[103] > 0 || array[11] > 0))
							{
								array3[num7++] = k;
							}
							if (k == JobIndexPoint[17] && (array2[31] > 0 || array2[29] > 0 || array2[32] > 0 || array2[42] > 0))
							{
								array3[num7++] = k;
							}
							if (k == JobIndexPoint[18] && (array2[34] > 0 || array2[8] > 0 || array2[29] > 0 || array2[50] > 0) && (array[4] > 0 || array[10] > 0))
							{
								array3[num7++] = k;
							}
							if (k == JobIndexPoint[19] && (array2[4] > 0 || array2[19] > 0 || array2[29] > 0 || array2[28] > 0))
							{
								array3[num7++] = k;
							}
							if (k == JobIndexPoint[20] && (array2[34] > 0 || array2[41] > 0 || array2[27] > 0 || array2[37] > 0) && (array[4] > 0 || array[6] > 0 || array[10] > 0))
							{
								array3[num7++] = k;
							}
							if (k == JobIndexPoint[21] && (array[4] > 0 || array[5] > 0 || array[10] > 0))
							{
								array3[num7++] = k;
							}
							if (k == JobIndexPoint[22] && array2[37] > 0 && array[10] > 0 && array[1] > 0)
							{
								array3[num7++] = k;
							}
							if (k == JobIndexPoint[23] && (array2[4] > 0 || array2[8] > 0 || array2[32] > 0 || array2[42] > 0 || array2[43] > 0))
							{
								array3[num7++] = k;
							}
							if (k == JobIndexPoint[24] && (array2[30] > 0 || array2[45] > 0 || array2[32] > 0 || array[0] > 0))
							{
								array3[num7++] = k;
							}
							if (k == JobIndexPoint[25] && (array2[32] > 0 || array[2] > 0 || array[7] > 0))
							{
								array3[num7++] = k;
							}
							if (k == JobIndexPoint[26] && array2[32] > 0)
							{
								array3[num7++] = k;
							}
							if (k == JobIndexPoint[27] && (array2[32] > 0 || array2[35] > 0 || array2[6] > 0 || array[7] > 0))
							{
								array3[num7++] = k;
							}
							if (k == JobIndexPoint[28] && (array2[32] > 0 || array2[45] > 0 || array2[42] > 0 || array[0] > 0))
							{
								array3[num7++] = k;
							}
							if (k == JobIndexPoint[29] && (array2[30] > 0 || array2[13] > 0 || array2[35] > 0 || array2[40] > 0 || array[1] > 0))
							{
								array3[num7++] = k;
							}
							if (k == JobIndexPoint[30] && (array2[6] > 0 || array2[44] > 0 || array2[31] > 0 || array2[40] > 0 || array2[36] > 0 || array2[46] > 0))
							{
								array3[num7++] = k;
							}
							if (k == JobIndexPoint[31] && (array2[34] > 0 || array2[47] > 0 || array2[44] > 0 || array2[36] > 0) && array2[46] > 0)
							{
								array3[num7++] = k;
							}
							if (k == JobIndexPoint[32] && (array2[44] > 0 || array2[17] > 0) && (array2[8] > 0 || array2[40] > 0))
							{
								array3[num7++] = k;
							}
							if (k == JobIndexPoint[33] && (array2[30] > 0 || array2[44] > 0 || array2[19] > 0) && array2[40] > 0)
							{
								array3[num7++] = k;
							}
							// Some rules also require the person's own building to have point 67
							// or 85, read through KentikuPoint rather than from the scan counts.
							if (k == JobIndexPoint[34] && (int)KentikuPoint[(int)BillKentiku[(int)HumanBill[t]]] == 67 && array2[30] > 0 && array2[8] > 0)
							{
								array3[num7++] = k;
							}
							if (k == JobIndexPoint[35] && array[0] > 0)
							{
								array3[num7++] = k;
							}
							if (k == JobIndexPoint[36] && (array[13] > 0 || array[3] > 0))
							{
								array3[num7++] = k;
							}
							if (k == JobIndexPoint[37] && (array[8] > 0 || array[9] > 0))
							{
								array3[num7++] = k;
							}
							if (k == JobIndexPoint[38] && (array[0] > 0 || array[8] > 0 || array[13] > 0) && ZaibatuTikaRank <= 40)
							{
								array3[num7++] = k;
							}
							if (k == JobIndexPoint[39] && (int)KentikuPoint[(int)BillKentiku[(int)HumanBill[t]]] == 67 && ((array[0] > 0 && array[7] > 0) || array[9] > 0) && ZaibatuTikaRank <= 15)
							{
								array3[num7++] = k;
							}
							if (k == JobIndexPoint[40] && (int)KentikuPoint[(int)BillKentiku[(int)HumanBill[t]]] == 67 && (array2[36] > 0 || array2[41] > 0 || array2[48] > 0) && array[8] > 0 && ZaibatuTikaRank <= 6)
							{
								array3[num7++] = k;
							}
							if (k == JobIndexPoint[41] && (array2[29] > 0 || array2[50] > 0))
							{
								array3[num7++] = k;
							}
							if (k == JobIndexPoint[42] && (array2[42] > 0 || array2[32] > 0))
							{
								array3[num7++] = k;
							}
							if (k == JobIndexPoint[43] && array2[74] > 0)
							{
								array3[num7++] = k;
							}
							if (k == JobIndexPoint[44] && array2[49] > 0 && array2[40] > 0)
							{
								array3[num7++] = k;
							}
							if (k == JobIndexPoint[45] && array2[63] > 0 && array2[40] > 0)
							{
								array3[num7++] = k;
							}
							if (k == JobIndexPoint[46] && (array2[43] > 0 || array2[44] > 0) && array[16] > 0)
							{
								array3[num7++] = k;
							}
							if (k == JobIndexPoint[47] && array2[45] > 0 && array2[32] > 0)
							{
								array3[num7++] = k;
							}
							if (k == JobIndexPoint[48] && (array2[41] > 0 || array2[20] > 0))
							{
								array3[num7++] = k;
							}
							if (k == JobIndexPoint[49] && (array2[40] > 0 || array2[46] > 0))
							{
								array3[num7++] = k;
							}
							if (k == JobIndexPoint[50] && array2[46] > 0 && array2[50] > 0 && array[15] > 0)
							{
								array3[num7++] = k;
							}
							if (k == JobIndexPoint[51] && (array2[62] > 0 || array2[78] > 0) && array[18] > 0)
							{
								array3[num7++] = k;
							}
							if (k == JobIndexPoint[52] && (int)KentikuPoint[(int)BillKentiku[(int)HumanBill[t]]] == 67 && array2[41] > 0 && array2[36] > 0 && array2[72] > 0 && array[15] > 0)
							{
								array3[num7++] = k;
							}
							if (k == JobIndexPoint[53] && (int)KentikuPoint[(int)BillKentiku[(int)HumanBill[t]]] == 67 && array2[71] > 0 && array2[34] > 0 && array2[32] > 0 && array[19] > 0 && ZaibatuTikaRank <= 1)
							{
								array3[num7++] = k;
							}
							// Rules using >= 2 or >= 3 need that many counted tiles of the
							// building point, not just one.
							if (k == JobIndexPoint[54] && (array2[19] > 0 || array2[8] >= 2))
							{
								array3[num7++] = k;
							}
							if (k == JobIndexPoint[55] && (array2[32] > 0 || array2[83] > 0))
							{
								array3[num7++] = k;
							}
							if (k == JobIndexPoint[56] && (int)KentikuPoint[(int)BillKentiku[(int)HumanBill[t]]] == 85)
							{
								array3[num7++] = k;
							}
							if (k == JobIndexPoint[57] && (array2[45] > 0 || array2[42] > 0))
							{
								array3[num7++] = k;
							}
							if (k == JobIndexPoint[58] && array2[86] > 0 && array2[46] > 0 && ZaibatuTikaRank <= 2)
							{
								array3[num7++] = k;
							}
							if (k == JobIndexPoint[59] && (array2[45] > 0 || array2[76] >= 2))
							{
								array3[num7++] = k;
							}
							if (k == JobIndexPoint[60] && (array2[103] > 0 || array2[41] > 0))
							{
								array3[num7++] = k;
							}
							if (k == JobIndexPoint[61] && (array2[111] > 0 || array2[115] > 0))
							{
								array3[num7++] = k;
							}
							if (k == JobIndexPoint[62] && (array2[102] > 0 || array2[115] > 0))
							{
								array3[num7++] = k;
							}
							if (k == JobIndexPoint[63] && array2[108] >= 3 && array2[70] >= 3)
							{
								array3[num7++] = k;
							}
							if (k == JobIndexPoint[64] && array2[42] > 0 && array2[111] > 0)
							{
								array3[num7++] = k;
							}
							if (k == JobIndexPoint[65] && (array2[107] > 0 || array2[104] > 0))
							{
								array3[num7++] = k;
							}
							if (k == JobIndexPoint[66] && (int)KentikuPoint[(int)BillKentiku[(int)HumanBill[t]]] == 85 && (array2[29] > 0 || array2[47] > 0) && ZaibatuTikaRank <= 50)
							{
								array3[num7++] = k;
							}
							if (k == JobIndexPoint[67] && (int)KentikuPoint[(int)BillKentiku[(int)HumanBill[t]]] == 85 && array2[108] > 0 && ZaibatuTikaRank <= 5)
							{
								array3[num7++] = k;
							}
							if (k == JobIndexPoint[68] && (int)KentikuPoint[(int)BillKentiku[(int)HumanBill[t]]] == 85 && array2[104] > 0 && array2[107] > 0 && ZaibatuTikaRank <= 1)
							{
								array3[num7++] = k;
							}
						}
					}
					k++;
				}
				// One candidate is chosen at random, recorded as found at the person's building
				// and announced, and HumanNextFuki[t] is set to 50.
				if (num7 > 0)
				{
					k = array3[Rndm(num7)];
					if (JobEnabled[k] == 0)
					{
						JobEnabled[k] = 1;
						// JobHakkenNew values of 2 or more are left as they are; lower values
						// become 1.
						if (JobHakkenNew[k] < 2)
						{
							JobHakkenNew[k] = 1;
						}
						JobBill[k] = HumanBill[t];
						// HelpTalk[1] makes this help event fire only the first time it is
						// reached.
						if (HelpTalk[1] == 0)
						{
							HelpTalk[1] = 1;
							AddEvent(7, t, k);
						}
						HumanNextFuki[t] = 50;
						AddMessage(0, -1, MyFormBase.LT("<0>さん『<1>』を発見!!", ZyuminName[(int)HumanZyumin[t]] + "\t" + MyFormBase.LT(JobName[k])));
						EventCall[28] = 0;
					}
				}
				else
				{
					// When no candidate qualified, the first five jobs are checked in index order.
					// The first one that pays more than the current job and whose stat 0
					// requirement is fully met is taken, and break stops there, so the lowest
					// index wins.
					num = 0;
					while (num < 5)
					{
						if (JobKyuyo[(int)ZyuminJobIndex[(int)HumanZyumin[t]]] < JobKyuyo[num] && ZyuminParaNow(HumanZyumin[t], 0) >= JobByte[num][0])
						{
							// The resident is only moved into the new job when the current job
							// index is below 4. The job is still enabled, and HumanNextFuki[t] is
							// still set to 39, either way.
							if ((int)ZyuminJobIndex[(int)HumanZyumin[t]] < 4)
							{
								ZyuminJobIndex[(int)HumanZyumin[t]] = (sbyte)num;
								Print(ZyuminName[(int)HumanZyumin[t]] + " " + JobName[(int)ZyuminJobIndex[(int)HumanZyumin[t]]] + "に自動転職");
							}
							HumanNextFuki[t] = 39;
							// The discovery message appears only if the job was not already
							// enabled, which is why this check comes before JobEnabled is set
							// below.
							if (JobEnabled[num] == 0)
							{
								AddMessage(0, -1, MyFormBase.LT("職業『<0>』を発見!!", MyFormBase.LT(JobName[num])));
								EventCall[28] = 0;
							}
							// News entry 41 fires once, and only for a job whose JobPoint is 3.
							i = 41;
							if (NewsTalk[i] == 0 && JobPoint[num] == 3)
							{
								NewsTalk[i] = 1;
								AddEvent(9, i, t);
							}
							JobEnabled[num] = 1;
							if (JobHakkenNew[num] < 2)
							{
								JobHakkenNew[num] = 1;
							}
							JobBill[num] = HumanBill[t];
							break;
						}
						num++;
					}
				}
			}
		}

		/// <summary>
		/// Returns the KentikuEnabled flag for a building point by first mapping the point to a
		/// table index through KentikuPointIndex.
		/// </summary>
		public static int KenEnb(int TPoint)
		{
			return KentikuEnabled[(int)KentikuPointIndex[TPoint]];
		}

		/// <summary>
		/// Rebuilds JobPointMax and TList on each call and changes TaikaiEnabled from 1 to 2 for
		/// each festival whose conditions hold. Later calls skip state 2, so a festival is listed
		/// only once.
		/// </summary>
		public static void SerchNewTaikai()
		{
			int i;
			int num = 0;
			int num2 = 0;
			// JobPointMax is replaced with a zeroed array, then counts, per job point, the enabled
			// people whose resident holds a job with that point.
			JobPointMax = new int[JobMem];
			i = 0;
			while (i < HumanMax)
			{
				if (HumanEnabled[i] == 1)
				{
					JobPointMax[JobPoint[(int)ZyuminJobIndex[(int)HumanZyumin[i]]]]++;
				}
				i++;
			}
			i = 0;
			while (i < SenmonMax)
			{
				if (SenmonPointList[i] > 0)
				{
					num2++;
				}
				i++;
			}
			// num3 counts job indices whose point is 5 or higher and is held by at least one
			// enabled person; festival 3 needs at least two.
			int num3 = 0;
			i = 0;
			while (i < JobMax)
			{
				if (JobPointMax[JobPoint[i]] > 0 && JobPoint[i] >= 5)
				{
					num3++;
				}
				i++;
			}
			// TList is refilled from the start. Its order follows the checks below, which run as
			// 0, 1, 2, 3, 6, 4, 5, 7, 8, 9, and that order decides which festival the message
			// names.
			TListMax = 0;
			num = 0;
			// Each check requires state 1 and a TownScale of at least 0. The later festivals also
			// need counts from JobPointMax.
			if (TaikaiEnabled[TaikaiPointIndex[num]] == 1 && TownScale >= 0)
			{
				TaikaiEnabled[TaikaiPointIndex[num]] = 2;
				TList[TListMax++] = TaikaiPointIndex[num];
			}
			num = 1;
			if (TaikaiEnabled[TaikaiPointIndex[num]] == 1 && TownScale >= 0)
			{
				TaikaiEnabled[TaikaiPointIndex[num]] = 2;
				TList[TListMax++] = TaikaiPointIndex[num];
			}
			num = 2;
			if (TaikaiEnabled[TaikaiPointIndex[num]] == 1 && TownScale >= 0)
			{
				TaikaiEnabled[TaikaiPointIndex[num]] = 2;
				TList[TListMax++] = TaikaiPointIndex[num];
			}
			num = 3;
			if (TaikaiEnabled[TaikaiPointIndex[num]] == 1 && TownScale >= 0 && num3 >= 2)
			{
				TaikaiEnabled[TaikaiPointIndex[num]] = 2;
				TList[TListMax++] = TaikaiPointIndex[num];
			}
			num = 6;
			if (TaikaiEnabled[TaikaiPointIndex[num]] == 1 && TownScale >= 0 && JobPointMax[8] > 0)
			{
				TaikaiEnabled[TaikaiPointIndex[num]] = 2;
				TList[TListMax++] = TaikaiPointIndex[num];
			}
			num = 4;
			if (TaikaiEnabled[TaikaiPointIndex[num]] == 1 && TownScale >= 0 && JobPointMax[18] > 0)
			{
				TaikaiEnabled[TaikaiPointIndex[num]] = 2;
				TList[TListMax++] = TaikaiPointIndex[num];
			}
			num = 5;
			if (TaikaiEnabled[TaikaiPointIndex[num]] == 1 && TownScale >= 0 && JobPointMax[21] > 0 && JobPointMax[21] > 0 && JobPointMax[38] > 0)
			{
				TaikaiEnabled[TaikaiPointIndex[num]] = 2;
				TList[TListMax++] = TaikaiPointIndex[num];
			}
			num = 7;
			if (TaikaiEnabled[TaikaiPointIndex[num]] == 1 && TownScale >= 0 && JobPointMax[16] > 0 && JobPointMax[46] > 0)
			{
				TaikaiEnabled[TaikaiPointIndex[num]] = 2;
				TList[TListMax++] = TaikaiPointIndex[num];
			}
			num = 8;
			if (TaikaiEnabled[TaikaiPointIndex[num]] == 1 && TownScale >= 0 && JobPointMax[21] > 0 && JobPointMax[32] > 0)
			{
				TaikaiEnabled[TaikaiPointIndex[num]] = 2;
				TList[TListMax++] = TaikaiPointIndex[num];
			}
			num = 9;
			// Festival 9 needs at least five enabled people holding job point 66.
			if (TaikaiEnabled[TaikaiPointIndex[num]] == 1 && TownScale >= 0 && JobPointMax[66] >= 5 && JobPointMax[58] > 0 && JobPointMax[55] > 0)
			{
				TaikaiEnabled[TaikaiPointIndex[num]] = 2;
				TList[TListMax++] = TaikaiPointIndex[num];
			}
			// Only the first festival found is named, even if several became available in this
			// call.
			if (TListMax > 0)
			{
				AddMessage(0, -1, MyFormBase.LT("町おこし「<0>」を発見", MyFormBase.LT(TaikaiName[TList[0]])));
			}
		}
	}
}
