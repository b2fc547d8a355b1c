
/*
 * Classifies map tiles into small codes for fence and slope work, and simulates raising or
 * lowering a tile's terrain height. FenceOn, MountRoad, MountFence and FenceBill each turn a
 * tile's MapIndex and MapData into a code, with 0 meaning no match. For MapIndex 3 they go through
 * the building entry that BillKentiku selects. SerchFence combines FenceOn and FenceBill into
 * per-direction edge flags. SimTakasa edits a working copy TTakasa of MapTakasa and recurses to
 * reshape nearby terrain, counting refusals in TTakaOK. Only the outermost call copies the result
 * back, and only when nothing was refused; SimFence then runs around the tile.
 */
namespace form
{
	public partial class GameForm : MyFormBase
	{
		/// <summary>
		/// Returns a fence code for the tile. For MapIndex 1 the band MapData/20 decides it: band 0
		/// gives 8, 2 gives 2, 3 gives 9, 4 gives 3, and other bands give 0. MapIndex 2 gives 1,
		/// and MapIndex 3 gives 6 when the linked KentikuPoint is 22. The tests exclude each other
		/// on MapIndex and band, so at most one assignment takes effect. Example: MapData 65 on a
		/// MapIndex 1 tile is band 3, so the result is 9.
		/// </summary>
		public static int FenceOn(int TX, int TY)
		{
			int result = 0;
			if (GameForm.MapIndex[TX][TY] == 1 && (int)GameForm.MapData[TX][TY] / 20 == 0)
			{
				result = 8;
			}
			if (GameForm.MapIndex[TX][TY] == 1 && (int)GameForm.MapData[TX][TY] / 20 == 2)
			{
				result = 2;
			}
			if (GameForm.MapIndex[TX][TY] == 1 && (int)GameForm.MapData[TX][TY] / 20 == 3)
			{
				result = 9;
			}
			if (GameForm.MapIndex[TX][TY] == 1 && (int)GameForm.MapData[TX][TY] / 20 == 4)
			{
				result = 3;
			}
			if (GameForm.MapIndex[TX][TY] == 2)
			{
				result = 1;
			}
			// For MapIndex 3 tiles, MapData indexes BillKentiku, and that value in turn indexes
			// KentikuPoint, so MapData must be a valid BillKentiku index on such tiles.
			if (GameForm.MapIndex[TX][TY] == 3 && GameForm.KentikuPoint[(int)GameForm.BillKentiku[(int)GameForm.MapData[TX][TY]]] == 22)
			{
				result = 6;
			}
			if (GameForm.MapIndex[TX][TY] == 3 && GameForm.KentikuPoint[(int)GameForm.BillKentiku[(int)GameForm.MapData[TX][TY]]] == 45)
			{
			}
			return result;
		}
		/// <summary>
		/// Codes MapIndex 1 tiles by MapData range: 0–19 gives 1, 40–59 gives 2, 60–79 gives 3 and
		/// 80–99 gives 4. MapData 20–39, 100 or more, negative values and every other MapIndex give
		/// 0. Example: MapData 45 yields 2.
		/// </summary>
		public int MountRoad(int TX, int TY)
		{
			int result = 0;
			if ((int)GameForm.MapIndex[TX][TY] == 1 && (int)GameForm.MapData[TX][TY] >= 0 && (int)GameForm.MapData[TX][TY] < 20)
			{
				result = 1;
			}
			if ((int)GameForm.MapIndex[TX][TY] == 1 && (int)GameForm.MapData[TX][TY] >= 40 && (int)GameForm.MapData[TX][TY] < 60)
			{
				result = 2;
			}
			if ((int)GameForm.MapIndex[TX][TY] == 1 && (int)GameForm.MapData[TX][TY] >= 60 && (int)GameForm.MapData[TX][TY] < 80)
			{
				result = 3;
			}
			if ((int)GameForm.MapIndex[TX][TY] == 1 && (int)GameForm.MapData[TX][TY] >= 80 && (int)GameForm.MapData[TX][TY] < 100)
			{
				result = 4;
			}
			return result;
		}
		/// <summary>
		/// Uses the same MapData bands as MountRoad, and additionally returns 1 for MapIndex 2
		/// tiles. The MapIndex 2 test cannot clash with the band tests because those require
		/// MapIndex 1.
		/// </summary>
		public static int MountFence(int TX, int TY)
		{
			int result = 0;
			if ((int)GameForm.MapIndex[TX][TY] == 1 && (int)GameForm.MapData[TX][TY] >= 0 && (int)GameForm.MapData[TX][TY] < 20)
			{
				result = 1;
			}
			if ((int)GameForm.MapIndex[TX][TY] == 1 && (int)GameForm.MapData[TX][TY] >= 40 && (int)GameForm.MapData[TX][TY] < 60)
			{
				result = 2;
			}
			if ((int)GameForm.MapIndex[TX][TY] == 1 && (int)GameForm.MapData[TX][TY] >= 60 && (int)GameForm.MapData[TX][TY] < 80)
			{
				result = 3;
			}
			if ((int)GameForm.MapIndex[TX][TY] == 1 && (int)GameForm.MapData[TX][TY] >= 80 && (int)GameForm.MapData[TX][TY] < 100)
			{
				result = 4;
			}
			if (GameForm.MapIndex[TX][TY] == 2)
			{
				result = 1;
			}
			return result;
		}
		/// <summary>
		/// Returns 1 only for a MapIndex 3 tile whose building, looked up through BillKentiku, has
		/// KentikuMode 5. SerchFence treats such a neighbour like a MapIndex 0 tile.
		/// </summary>
		public static int FenceBill(int TX, int TY)
		{
			int result = 0;
			if (GameForm.MapIndex[TX][TY] == 3 && GameForm.KentikuMode[(int)GameForm.BillKentiku[(int)GameForm.MapData[TX][TY]]] == 5)
			{
				result = 1;
			}
			return result;
		}
		/// <summary>
		/// Returns four flags, one for each offset pair SerchAroundX[i], SerchAroundY[i]. All four
		/// stay 0 unless FenceOn gives the tile a nonzero code. Neighbours are indexed directly, so
		/// each TX+SerchAroundX[i] and TY+SerchAroundY[i] must be a valid array index.
		/// </summary>
		public static int[] SerchFence(int TX, int TY)
		{
			int[] array = new int[4];
			if (GameForm.FenceOn(TX, TY) > 0)
			{
				for (int i = 0; i < 4; i++)
				{
					// MapTakasa % 20 is the shape code that SimTakasa writes. Directions 0 and 2
					// are skipped when the shape is 1 or 3, and directions 1 and 3 when it is 2 or
					// 4. Example: MapTakasa 43 has shape 3, so only directions 1 and 3 are
					// examined.
					if (((i == 0 || i == 2) && GameForm.MapTakasa[TX][TY] % 20 != 1 && GameForm.MapTakasa[TX][TY] % 20 != 3) || ((i == 1 || i == 3) && GameForm.MapTakasa[TX][TY] % 20 != 2 && GameForm.MapTakasa[TX][TY] % 20 != 4))
					{
						// A direction is flagged when the neighbour has MapIndex 0 or FenceBill
						// reports it. The else branches below are tried only when neither holds.
						if (GameForm.MapIndex[TX + GameForm.SerchAroundX[i]][TY + GameForm.SerchAroundY[i]] == 0 || GameForm.FenceBill(TX + GameForm.SerchAroundX[i], TY + GameForm.SerchAroundY[i]) == 1)
						{
							array[i] = 1;
						}
						else if (GameForm.MapIndex[TX][TY] == 1 && (int)GameForm.MapData[TX][TY] / 20 == 5)
						{
							if (GameForm.MapIndex[TX + GameForm.SerchAroundX[i]][TY + GameForm.SerchAroundY[i]] == 2)
							{
								array[i] = 1;
							}
						}
						else if (GameForm.MapIndex[TX][TY] == 2 && GameForm.MapIndex[TX + GameForm.SerchAroundX[i]][TY + GameForm.SerchAroundY[i]] == 1 && (int)GameForm.MapData[TX + GameForm.SerchAroundX[i]][TY + GameForm.SerchAroundY[i]] / 20 != 5)
						{
							// Flags a MapIndex 2 tile's side when the neighbour is MapIndex 1 with
							// any MapData band other than 5.
							array[i] = 1;
						}
					}
				}
			}
			return array;
		}
		/// <summary>
		/// TMode 1 lowers the tile one level. TMode 0 tries to raise it one level, then raises
		/// neighbours where needed. TSaiki 0 marks the outermost call, which prepares TTakasa and
		/// TTakaOK and is the only call that can commit; nested calls pass 1 and share that state.
		/// Heights are stored as level*20 + shape code, so 47 means level 2 with shape 7. A raise
		/// reads cells up to two steps away on each axis, so the tile must sit at least 2 cells
		/// from every map edge.
		/// </summary>
		public void SimTakasa(int TX, int TY, int TMode, int TSaiki)
		{
			int i;
			int j;
			// Preparation for the outermost call only. MapIndex 0 tiles with MapData 0 get MapData
			// 1 on the live map, whether or not the height change is later committed. Every height
			// is copied into TTakasa, and the refusal counter is reset.
			if (TSaiki == 0)
			{
				for (i = 0; i < GameForm.MapMaxY; i++)
				{
					for (j = 0; j < GameForm.MapMaxX; j++)
					{
						if (GameForm.MapIndex[j][i] == 0 && GameForm.MapData[j][i] == 0)
						{
							GameForm.MapData[j][i] = 1;
						}
						GameForm.TTakasa[j][i] = (int)GameForm.MapTakasa[j][i];
					}
				}
				GameForm.TTakaOK = 0;
			}
			// From here j no longer works as a loop index but records the outcome: 0 means nothing
			// raised, 1 raised, 2 raise refused. Only 1 leads to propagation.
			j = 0;
			if (TMode == 1)
			{
				// At level 1 or more, subtracting 20 drops one level and keeps the shape code, so
				// 47 becomes 27. At level 0 the value becomes 0 and the shape is cleared too, so 7
				// becomes 0. Lowering adjusts no neighbours.
				if (GameForm.TTakasa[TX][TY] / 20 * 20 >= 20)
				{
					GameForm.TTakasa[TX][TY] -= 20;
				}
				else
				{
					GameForm.TTakasa[TX][TY] = 0;
				}
			}
			// A raise needs TakasaSyuui for the tile to be at least 9 and the level to be at most
			// 2, so a raised level never exceeds 3. The tile becomes a flat (level+1)*20 with
			// shape 0, so 47 becomes 60. Written values stay well inside the sbyte range.
			if (TMode == 0 && TakasaSyuui(TX, TY) >= 9 && GameForm.TTakasa[TX][TY] / 20 <= 2)
			{
				GameForm.TTakasa[TX][TY] = (sbyte)((GameForm.TTakasa[TX][TY] / 20 + 1) * 20);
				// Each lower orthogonal neighbour keeps its level and gets a shape code: offset
				// (0,+1) gets 1, (+1,0) gets 2, (0,-1) gets 3 and (-1,0) gets 4. Codes 6, 9, 10
				// and 11 replace these when the cell beyond is lower but one diagonal beside the
				// neighbour is already at the new level. Later tests overwrite earlier ones on the
				// same cell, so their order decides the final code.
				if (GameForm.TTakasa[TX][TY] / 20 > GameForm.TTakasa[TX][TY + 1] / 20)
				{
					GameForm.TTakasa[TX][TY + 1] = (sbyte)(GameForm.TTakasa[TX][TY + 1] / 20 * 20 + 1);
				}
				if (GameForm.TTakasa[TX][TY] / 20 > GameForm.TTakasa[TX][TY + 1] / 20 && GameForm.TTakasa[TX][TY] / 20 > GameForm.TTakasa[TX + 1][TY + 1] / 20 && GameForm.TTakasa[TX][TY] / 20 > GameForm.TTakasa[TX][TY + 2] / 20 && GameForm.TTakasa[TX][TY] / 20 <= GameForm.TTakasa[TX - 1][TY + 1] / 20)
				{
					GameForm.TTakasa[TX][TY + 1] = (sbyte)(GameForm.TTakasa[TX][TY + 1] / 20 * 20 + 6);
				}
				if (GameForm.TTakasa[TX][TY] / 20 > GameForm.TTakasa[TX][TY + 1] / 20 && GameForm.TTakasa[TX][TY] / 20 > GameForm.TTakasa[TX - 1][TY + 1] / 20 && GameForm.TTakasa[TX][TY] / 20 > GameForm.TTakasa[TX][TY + 2] / 20 && GameForm.TTakasa[TX][TY] / 20 <= GameForm.TTakasa[TX + 1][TY + 1] / 20)
				{
					GameForm.TTakasa[TX][TY + 1] = (sbyte)(GameForm.TTakasa[TX][TY + 1] / 20 * 20 + 10);
				}
				if (GameForm.TTakasa[TX][TY] / 20 > GameForm.TTakasa[TX + 1][TY] / 20)
				{
					GameForm.TTakasa[TX + 1][TY] = (sbyte)(GameForm.TTakasa[TX + 1][TY] / 20 * 20 + 2);
				}
				if (GameForm.TTakasa[TX][TY] / 20 > GameForm.TTakasa[TX + 1][TY] / 20 && GameForm.TTakasa[TX][TY] / 20 > GameForm.TTakasa[TX + 1][TY + 1] / 20 && GameForm.TTakasa[TX][TY] / 20 > GameForm.TTakasa[TX + 2][TY] / 20 && GameForm.TTakasa[TX][TY] / 20 <= GameForm.TTakasa[TX + 1][TY - 1] / 20)
				{
					GameForm.TTakasa[TX + 1][TY] = (sbyte)(GameForm.TTakasa[TX + 1][TY] / 20 * 20 + 6);
				}
				if (GameForm.TTakasa[TX][TY] / 20 > GameForm.TTakasa[TX + 1][TY] / 20 && GameForm.TTakasa[TX][TY] / 20 > GameForm.TTakasa[TX + 1][TY - 1] / 20 && GameForm.TTakasa[TX][TY] / 20 > GameForm.TTakasa[TX + 2][TY] / 20 && GameForm.TTakasa[TX][TY] / 20 <= GameForm.TTakasa[TX + 1][TY + 1] / 20)
				{
					GameForm.TTakasa[TX + 1][TY] = (sbyte)(GameForm.TTakasa[TX + 1][TY] / 20 * 20 + 9);
				}
				if (GameForm.TTakasa[TX][TY] / 20 > GameForm.TTakasa[TX][TY - 1] / 20 && GameForm.TTakasa[TX][TY] / 20 > GameForm.TTakasa[TX + 1][TY - 1] / 20 && GameForm.TTakasa[TX][TY] / 20 > GameForm.TTakasa[TX - 1][TY - 1] / 20)
				{
					GameForm.TTakasa[TX][TY - 1] = (sbyte)(GameForm.TTakasa[TX][TY - 1] / 20 * 20 + 3);
				}
				if (GameForm.TTakasa[TX][TY] / 20 > GameForm.TTakasa[TX][TY - 1] / 20 && GameForm.TTakasa[TX][TY] / 20 > GameForm.TTakasa[TX - 1][TY - 1] / 20 && GameForm.TTakasa[TX][TY] / 20 > GameForm.TTakasa[TX][TY - 2] / 20 && GameForm.TTakasa[TX][TY] / 20 <= GameForm.TTakasa[TX + 1][TY - 1] / 20)
				{
					GameForm.TTakasa[TX][TY - 1] = (sbyte)(GameForm.TTakasa[TX][TY - 1] / 20 * 20 + 11);
				}
				if (GameForm.TTakasa[TX][TY] / 20 > GameForm.TTakasa[TX][TY - 1] / 20 && GameForm.TTakasa[TX][TY] / 20 > GameForm.TTakasa[TX + 1][TY - 1] / 20 && GameForm.TTakasa[TX][TY] / 20 > GameForm.TTakasa[TX][TY - 2] / 20 && GameForm.TTakasa[TX][TY] / 20 <= GameForm.TTakasa[TX - 1][TY - 1] / 20)
				{
					GameForm.TTakasa[TX][TY - 1] = (sbyte)(GameForm.TTakasa[TX][TY - 1] / 20 * 20 + 9);
				}
				if (GameForm.TTakasa[TX][TY] / 20 > GameForm.TTakasa[TX - 1][TY] / 20 && GameForm.TTakasa[TX][TY] / 20 > GameForm.TTakasa[TX - 1][TY - 1] / 20 && GameForm.TTakasa[TX][TY] / 20 > GameForm.TTakasa[TX - 1][TY + 1] / 20)
				{
					GameForm.TTakasa[TX - 1][TY] = (sbyte)(GameForm.TTakasa[TX - 1][TY] / 20 * 20 + 4);
				}
				if (GameForm.TTakasa[TX][TY] / 20 > GameForm.TTakasa[TX - 1][TY] / 20 && GameForm.TTakasa[TX][TY] / 20 > GameForm.TTakasa[TX - 1][TY - 1] / 20 && GameForm.TTakasa[TX][TY] / 20 > GameForm.TTakasa[TX - 2][TY] / 20 && GameForm.TTakasa[TX][TY] / 20 <= GameForm.TTakasa[TX - 1][TY + 1] / 20)
				{
					GameForm.TTakasa[TX - 1][TY] = (sbyte)(GameForm.TTakasa[TX - 1][TY] / 20 * 20 + 11);
				}
				if (GameForm.TTakasa[TX][TY] / 20 > GameForm.TTakasa[TX - 1][TY] / 20 && GameForm.TTakasa[TX][TY] / 20 > GameForm.TTakasa[TX - 1][TY + 1] / 20 && GameForm.TTakasa[TX][TY] / 20 > GameForm.TTakasa[TX - 2][TY] / 20 && GameForm.TTakasa[TX][TY] / 20 <= GameForm.TTakasa[TX - 1][TY - 1] / 20)
				{
					GameForm.TTakasa[TX - 1][TY] = (sbyte)(GameForm.TTakasa[TX - 1][TY] / 20 * 20 + 10);
				}
				// A diagonal neighbour gets a corner code only when it and both orthogonal cells
				// beside it are lower. Offset (+1,+1) gets 5, (+1,-1) gets 7, (-1,+1) gets 8 and
				// (-1,-1) gets 12.
				if (GameForm.TTakasa[TX][TY] / 20 > GameForm.TTakasa[TX][TY + 1] / 20 && GameForm.TTakasa[TX][TY] / 20 > GameForm.TTakasa[TX + 1][TY] / 20 && GameForm.TTakasa[TX][TY] / 20 > GameForm.TTakasa[TX + 1][TY + 1] / 20)
				{
					GameForm.TTakasa[TX + 1][TY + 1] = (sbyte)(GameForm.TTakasa[TX + 1][TY + 1] / 20 * 20 + 5);
				}
				if (GameForm.TTakasa[TX][TY] / 20 > GameForm.TTakasa[TX + 1][TY - 1] / 20 && GameForm.TTakasa[TX][TY] / 20 > GameForm.TTakasa[TX + 1][TY] / 20 && GameForm.TTakasa[TX][TY] / 20 > GameForm.TTakasa[TX][TY - 1] / 20)
				{
					GameForm.TTakasa[TX + 1][TY - 1] = (sbyte)(GameForm.TTakasa[TX + 1][TY - 1] / 20 * 20 + 7);
				}
				if (GameForm.TTakasa[TX][TY] / 20 > GameForm.TTakasa[TX - 1][TY + 1] / 20 && GameForm.TTakasa[TX][TY] / 20 > GameForm.TTakasa[TX - 1][TY] / 20 && GameForm.TTakasa[TX][TY] / 20 > GameForm.TTakasa[TX][TY + 1] / 20)
				{
					GameForm.TTakasa[TX - 1][TY + 1] = (sbyte)(GameForm.TTakasa[TX - 1][TY + 1] / 20 * 20 + 8);
				}
				if (GameForm.TTakasa[TX][TY] / 20 > GameForm.TTakasa[TX - 1][TY - 1] / 20 && GameForm.TTakasa[TX][TY] / 20 > GameForm.TTakasa[TX - 1][TY] / 20 && GameForm.TTakasa[TX][TY] / 20 > GameForm.TTakasa[TX][TY - 1] / 20)
				{
					GameForm.TTakasa[TX - 1][TY - 1] = (sbyte)(GameForm.TTakasa[TX - 1][TY - 1] / 20 * 20 + 12);
				}
				j = 1;
			}
			else if (TMode == 0)
			{
				j = 2;
				// A TMode 0 request that fails the raise test counts as a refusal. Inside a nested
				// call this still blocks the outermost commit.
				GameForm.TTakaOK++;
			}
			if (j == 1)
			{
				// Fills one-cell trenches along each axis. Suppose the tile is now at level 2,
				// (+1,0) is at level 1 and (+2,0) at level 2; the middle cell is then raised by a
				// nested call. That call re-runs the TakasaSyuui and level test, and a failure
				// there is counted as a refusal.
				if (GameForm.TTakasa[TX][TY] / 20 <= GameForm.TTakasa[TX + 2][TY] / 20 && GameForm.TTakasa[TX][TY] / 20 > GameForm.TTakasa[TX + 1][TY] / 20 && GameForm.TTakasa[TX][TY] / 20 > GameForm.TTakasa[TX + 1][TY] / 20)
				{
					this.SimTakasa(TX + 1, TY, 0, 1);
				}
				if (GameForm.TTakasa[TX][TY] / 20 <= GameForm.TTakasa[TX - 2][TY] / 20 && GameForm.TTakasa[TX][TY] / 20 > GameForm.TTakasa[TX - 1][TY] / 20 && GameForm.TTakasa[TX][TY] / 20 > GameForm.TTakasa[TX - 1][TY] / 20)
				{
					this.SimTakasa(TX - 1, TY, 0, 1);
				}
				if (GameForm.TTakasa[TX][TY] / 20 <= GameForm.TTakasa[TX][TY + 2] / 20 && GameForm.TTakasa[TX][TY] / 20 > GameForm.TTakasa[TX][TY + 1] / 20 && GameForm.TTakasa[TX][TY] / 20 > GameForm.TTakasa[TX][TY + 1] / 20)
				{
					this.SimTakasa(TX, TY + 1, 0, 1);
				}
				if (GameForm.TTakasa[TX][TY] / 20 <= GameForm.TTakasa[TX][TY - 2] / 20 && GameForm.TTakasa[TX][TY] / 20 > GameForm.TTakasa[TX][TY - 1] / 20 && GameForm.TTakasa[TX][TY] / 20 > GameForm.TTakasa[TX][TY - 1] / 20)
				{
					this.SimTakasa(TX, TY - 1, 0, 1);
				}
				// Knight-offset check, here (-2,-1). If that cell reaches the new level and
				// neither (-1,0) nor (-1,-1) shares the tile's level, the first one that is lower
				// and allowed by TakasaSyuui is raised. If neither qualifies, TTakaOK is
				// incremented and the change will not be committed.
				if (GameForm.TTakasa[TX][TY] / 20 <= GameForm.TTakasa[TX - 2][TY - 1] / 20 && GameForm.TTakasa[TX][TY] / 20 != GameForm.TTakasa[TX - 1][TY] / 20 && GameForm.TTakasa[TX][TY] / 20 != GameForm.TTakasa[TX - 1][TY - 1] / 20)
				{
					if (GameForm.TTakasa[TX][TY] / 20 > GameForm.TTakasa[TX - 1][TY] / 20 && TakasaSyuui(TX - 1, TY) >= 9)
					{
						this.SimTakasa(TX - 1, TY, 0, 1);
					}
					else if (GameForm.TTakasa[TX][TY] / 20 > GameForm.TTakasa[TX - 1][TY - 1] / 20 && TakasaSyuui(TX - 1, TY - 1) >= 9)
					{
						this.SimTakasa(TX - 1, TY - 1, 0, 1);
					}
					else
					{
						GameForm.TTakaOK++;
					}
				}
				// Same rule for offset (-1,-2), trying (0,-1) before (-1,-1).
				if (GameForm.TTakasa[TX][TY] / 20 <= GameForm.TTakasa[TX - 1][TY - 2] / 20 && GameForm.TTakasa[TX][TY] / 20 != GameForm.TTakasa[TX][TY - 1] / 20 && GameForm.TTakasa[TX][TY] / 20 != GameForm.TTakasa[TX - 1][TY - 1] / 20)
				{
					if (GameForm.TTakasa[TX][TY] / 20 > GameForm.TTakasa[TX][TY - 1] / 20 && TakasaSyuui(TX, TY - 1) >= 9)
					{
						this.SimTakasa(TX, TY - 1, 0, 1);
					}
					else if (GameForm.TTakasa[TX][TY] / 20 > GameForm.TTakasa[TX - 1][TY - 1] / 20 && TakasaSyuui(TX - 1, TY - 1) >= 9)
					{
						this.SimTakasa(TX - 1, TY - 1, 0, 1);
					}
					else
					{
						GameForm.TTakaOK++;
					}
				}
				if (GameForm.TTakasa[TX][TY] / 20 <= GameForm.TTakasa[TX - 1][TY + 2] / 20 && GameForm.TTakasa[TX][TY] / 20 != GameForm.TTakasa[TX][TY + 1] / 20 && GameForm.TTakasa[TX][TY] / 20 != GameForm.TTakasa[TX - 1][TY + 1] / 20)
				{
					if (GameForm.TTakasa[TX][TY] / 20 > GameForm.TTakasa[TX][TY + 1] / 20 && TakasaSyuui(TX, TY + 1) >= 9)
					{
						this.SimTakasa(TX, TY + 1, 0, 1);
					}
					else if (GameForm.TTakasa[TX][TY] / 20 > GameForm.TTakasa[TX - 1][TY + 1] / 20 && TakasaSyuui(TX - 1, TY + 1) >= 9)
					{
						this.SimTakasa(TX - 1, TY + 1, 0, 1);
					}
					else
					{
						GameForm.TTakaOK++;
					}
				}
				// Same rule for offset (+1,+2), trying (0,+1) before (+1,+1).
				if (GameForm.TTakasa[TX][TY] / 20 <= GameForm.TTakasa[TX + 1][TY + 2] / 20 && GameForm.TTakasa[TX][TY] / 20 != GameForm.TTakasa[TX][TY + 1] / 20 && GameForm.TTakasa[TX][TY] / 20 != GameForm.TTakasa[TX + 1][TY + 1] / 20)
				{
					if (GameForm.TTakasa[TX][TY] / 20 > GameForm.TTakasa[TX][TY + 1] / 20 && TakasaSyuui(TX, TY + 1) >= 9)
					{
						this.SimTakasa(TX, TY + 1, 0, 1);
					}
					else if (GameForm.TTakasa[TX][TY] / 20 > GameForm.TTakasa[TX + 1][TY + 1] / 20 && TakasaSyuui(TX + 1, TY + 1) >= 9)
					{
						this.SimTakasa(TX + 1, TY + 1, 0, 1);
					}
					else
					{
						GameForm.TTakaOK++;
					}
				}
				if (GameForm.TTakasa[TX][TY] / 20 <= GameForm.TTakasa[TX + 2][TY + 1] / 20 && GameForm.TTakasa[TX][TY] / 20 != GameForm.TTakasa[TX + 1][TY] / 20 && GameForm.TTakasa[TX][TY] / 20 != GameForm.TTakasa[TX + 1][TY + 1] / 20)
				{
					if (GameForm.TTakasa[TX][TY] / 20 > GameForm.TTakasa[TX + 1][TY] / 20 && TakasaSyuui(TX + 1, TY) >= 9)
					{
						this.SimTakasa(TX + 1, TY, 0, 1);
					}
					else if (GameForm.TTakasa[TX][TY] / 20 > GameForm.TTakasa[TX + 1][TY + 1] / 20 && TakasaSyuui(TX + 1, TY + 1) >= 9)
					{
						this.SimTakasa(TX + 1, TY + 1, 0, 1);
					}
					else
					{
						GameForm.TTakaOK++;
					}
				}
				// Same rule for offset (+2,-1), trying (+1,0) before (+1,-1).
				if (GameForm.TTakasa[TX][TY] / 20 <= GameForm.TTakasa[TX + 2][TY - 1] / 20 && GameForm.TTakasa[TX][TY] / 20 != GameForm.TTakasa[TX + 1][TY] / 20 && GameForm.TTakasa[TX][TY] / 20 != GameForm.TTakasa[TX + 1][TY - 1] / 20)
				{
					if (GameForm.TTakasa[TX][TY] / 20 > GameForm.TTakasa[TX + 1][TY] / 20 && TakasaSyuui(TX + 1, TY) >= 9)
					{
						this.SimTakasa(TX + 1, TY, 0, 1);
					}
					else if (GameForm.TTakasa[TX][TY] / 20 > GameForm.TTakasa[TX + 1][TY - 1] / 20 && TakasaSyuui(TX + 1, TY - 1) >= 9)
					{
						this.SimTakasa(TX + 1, TY - 1, 0, 1);
					}
					else
					{
						GameForm.TTakaOK++;
					}
				}
				if (GameForm.TTakasa[TX][TY] / 20 <= GameForm.TTakasa[TX + 1][TY - 2] / 20 && GameForm.TTakasa[TX][TY] / 20 != GameForm.TTakasa[TX][TY - 1] / 20 && GameForm.TTakasa[TX][TY] / 20 != GameForm.TTakasa[TX + 1][TY - 1] / 20)
				{
					if (GameForm.TTakasa[TX][TY] / 20 > GameForm.TTakasa[TX][TY - 1] / 20 && TakasaSyuui(TX, TY - 1) >= 9)
					{
						this.SimTakasa(TX, TY - 1, 0, 1);
					}
					else if (GameForm.TTakasa[TX][TY] / 20 > GameForm.TTakasa[TX + 1][TY - 1] / 20 && TakasaSyuui(TX + 1, TY - 1) >= 9)
					{
						this.SimTakasa(TX + 1, TY - 1, 0, 1);
					}
					else
					{
						GameForm.TTakaOK++;
					}
				}
				if (GameForm.TTakasa[TX][TY] / 20 <= GameForm.TTakasa[TX - 2][TY + 1] / 20 && GameForm.TTakasa[TX][TY] / 20 != GameForm.TTakasa[TX - 1][TY] / 20 && GameForm.TTakasa[TX][TY] / 20 != GameForm.TTakasa[TX - 1][TY + 1] / 20)
				{
					if (GameForm.TTakasa[TX][TY] / 20 > GameForm.TTakasa[TX - 1][TY] / 20 && TakasaSyuui(TX - 1, TY) >= 9)
					{
						this.SimTakasa(TX - 1, TY, 0, 1);
					}
					else if (GameForm.TTakasa[TX][TY] / 20 > GameForm.TTakasa[TX - 1][TY + 1] / 20 && TakasaSyuui(TX - 1, TY + 1) >= 9)
					{
						this.SimTakasa(TX - 1, TY + 1, 0, 1);
					}
					else
					{
						GameForm.TTakaOK++;
					}
				}
				// Two-step diagonal check, here (+2,-2). It applies when that cell reaches the new
				// level and the diagonal neighbour (+1,-1) is lower. It also needs that neither
				// L-shaped path is entirely at the tile's level: neither (0,-1) then (+1,-2), nor
				// (+1,0) then (+2,-1). The neighbour is then raised if TakasaSyuui allows it;
				// otherwise the request is refused.
				if (GameForm.TTakasa[TX][TY] / 20 <= GameForm.TTakasa[TX + 2][TY - 2] / 20 && !(GameForm.TTakasa[TX][TY] / 20 == GameForm.TTakasa[TX][TY - 1] / 20 && GameForm.TTakasa[TX][TY] / 20 == GameForm.TTakasa[TX + 1][TY - 2] / 20) && !(GameForm.TTakasa[TX][TY] / 20 == GameForm.TTakasa[TX + 1][TY] / 20 && GameForm.TTakasa[TX][TY] / 20 == GameForm.TTakasa[TX + 2][TY - 1] / 20) && GameForm.TTakasa[TX][TY] / 20 > GameForm.TTakasa[TX + 1][TY - 1] / 20)
				{
					if (GameForm.TTakasa[TX][TY] / 20 > GameForm.TTakasa[TX + 1][TY - 1] / 20 && TakasaSyuui(TX + 1, TY - 1) >= 9)
					{
						this.SimTakasa(TX + 1, TY - 1, 0, 1);
					}
					else
					{
						GameForm.TTakaOK++;
					}
				}
				if (GameForm.TTakasa[TX][TY] / 20 <= GameForm.TTakasa[TX - 2][TY + 2] / 20 && !(GameForm.TTakasa[TX][TY] / 20 == GameForm.TTakasa[TX - 1][TY] / 20 && GameForm.TTakasa[TX][TY] / 20 == GameForm.TTakasa[TX - 2][TY + 1] / 20) && !(GameForm.TTakasa[TX][TY] / 20 == GameForm.TTakasa[TX][TY + 1] / 20 && GameForm.TTakasa[TX][TY] / 20 == GameForm.TTakasa[TX - 1][TY + 2] / 20) && GameForm.TTakasa[TX][TY] / 20 > GameForm.TTakasa[TX - 1][TY + 1] / 20)
				{
					if (GameForm.TTakasa[TX][TY] / 20 > GameForm.TTakasa[TX - 1][TY + 1] / 20 && TakasaSyuui(TX - 1, TY + 1) >= 9)
					{
						this.SimTakasa(TX - 1, TY + 1, 0, 1);
					}
					else
					{
						GameForm.TTakaOK++;
					}
				}
				if (GameForm.TTakasa[TX][TY] / 20 <= GameForm.TTakasa[TX + 2][TY + 2] / 20 && !(GameForm.TTakasa[TX][TY] / 20 == GameForm.TTakasa[TX + 1][TY] / 20 && GameForm.TTakasa[TX][TY] / 20 == GameForm.TTakasa[TX + 2][TY + 1] / 20) && !(GameForm.TTakasa[TX][TY] / 20 == GameForm.TTakasa[TX][TY + 1] / 20 && GameForm.TTakasa[TX][TY] / 20 == GameForm.TTakasa[TX + 1][TY + 2] / 20) && GameForm.TTakasa[TX][TY] / 20 > GameForm.TTakasa[TX + 1][TY + 1] / 20)
				{
					if (GameForm.TTakasa[TX][TY] / 20 > GameForm.TTakasa[TX + 1][TY + 1] / 20 && TakasaSyuui(TX + 1, TY + 1) >= 9)
					{
						this.SimTakasa(TX + 1, TY + 1, 0, 1);
					}
					else
					{
						GameForm.TTakaOK++;
					}
				}
				if (GameForm.TTakasa[TX][TY] / 20 <= GameForm.TTakasa[TX - 2][TY - 2] / 20 && !(GameForm.TTakasa[TX][TY] / 20 == GameForm.TTakasa[TX - 1][TY] / 20 && GameForm.TTakasa[TX][TY] / 20 == GameForm.TTakasa[TX - 2][TY - 1] / 20) && !(GameForm.TTakasa[TX][TY] / 20 == GameForm.TTakasa[TX][TY - 1] / 20 && GameForm.TTakasa[TX][TY] / 20 == GameForm.TTakasa[TX - 1][TY - 2] / 20) && GameForm.TTakasa[TX][TY] / 20 > GameForm.TTakasa[TX - 1][TY - 1] / 20)
				{
					if (GameForm.TTakasa[TX][TY] / 20 > GameForm.TTakasa[TX - 1][TY - 1] / 20 && TakasaSyuui(TX - 1, TY - 1) >= 9)
					{
						this.SimTakasa(TX - 1, TY - 1, 0, 1);
					}
					else
					{
						GameForm.TTakaOK++;
					}
				}
			}
			// The commit runs only in the outermost call and only when no refusal occurred
			// anywhere in the recursion. Otherwise MapTakasa keeps its old heights and TTakasa
			// holds the discarded attempt. It follows the propagation block, so all nested raises
			// have finished first.
			if (TSaiki == 0 && GameForm.TTakaOK == 0)
			{
				for (int k = 0; k < GameForm.MapMaxY; k++)
				{
					for (int l = 0; l < GameForm.MapMaxX; l++)
					{
						GameForm.MapTakasa[l][k] = (sbyte)GameForm.TTakasa[l][k];
					}
				}
			}
			// SimFence runs for all 25 cells within two steps of the tile, in every call. Nested
			// calls therefore run it before the outermost commit, and it also runs when the change
			// was refused.
			for (int k = -2; k <= 2; k++)
			{
				for (int j2 = -2; j2 <= 2; j2++)
				{
					SimFence(TX + k, TY + j2, 0, 0);
				}
			}
		}
	}
}
