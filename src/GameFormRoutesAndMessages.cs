/*
 * Handles movement and UI bookkeeping for GameForm on a tile grid. MapCheck decides whether one
 * step between neighbouring tiles is allowed. SerchRoad calls it repeatedly while spreading
 * walkers across a scratch grid from a start tile toward a goal, then follows back-pointers to
 * measure the route and, when asked, writes waypoints for a human. The remaining methods post UI
 * state: a single message slot, a fixed event table, a news list with the newest entry first,
 * dialogue text split into lines and pages, and town menu and job/building tables rebuilt by
 * CheckTown. All of them share state through class fields such as MapIndex, MapData and the Human
 * and Bill arrays.
 */
namespace form
{
	using System;

	using java.lang;
	using JTool = java.util.JTool;
	using bririlin.unity.ui;
	using Log = bririlin.unity.util.Log;

	//
	// GW表示用クラス
	//
	public partial class GameForm : MyFormBase
	{
		// **************************************************
		//
		// 移動，移動処理
		//
		// **************************************************
		public int MapCheck(int x, int y, int x2, int y2, int TMode, int TDirect, int TGoal = 0)
		{
			// MapCheck returns 1 when a step from (x,y) into the neighbour (x2,y2) is allowed,
			// else 0. The source's MapIndex picks the rule set. A kind 3 target counts only while
			// its BillKouzi is 0, and a kind 2 target needs TMode 1 unless the source is also kind
			// 2. TDirect 0 passes every direction filter; SerchRoad passes i+1 for its four probes
			// and 0 for building exits.
			int tTouka = 0;
			if (MapIndex[x][y] == 0)
			{
				if (MapIndex[x2][y2] == 1)
				{
					tTouka = 1;
				}
				if (MapIndex[x2][y2] == 2 && TMode == 1)
				{
					tTouka = 1;
				}
				if (MapIndex[x2][y2] == 3 && BillKouzi[MapData[x2][y2]] == 0)
				{
					if (TGoal == 1)
					{
						tTouka = 1;
					}
					else
					{
						// For a building target, KentikuNukemiti (1 or 2), flipped when
						// ObjecHanten is 1, picks one of two orientations: the first accepts
						// directions 0, 2 and 4, the second 0, 1 and 3. For example, Nukemiti 2
						// with Hanten 1 behaves like Nukemiti 1 unflipped. TGoal 1 skips this
						// filter, so a destination building can be entered from any side.
						if ((KentikuNukemiti[BillKentiku[MapData[x2][y2]]] == 1 && ObjecHanten[BillObjec[MapData[x2][y2]]] == 0) || (KentikuNukemiti[BillKentiku[MapData[x2][y2]]] == 2 && ObjecHanten[BillObjec[MapData[x2][y2]]] == 1))
						{
							switch (TDirect)
							{
								case 0:
								case 2:
								case 4:
									tTouka = 1;
									break;
							}
						}
						if ((KentikuNukemiti[BillKentiku[MapData[x2][y2]]] == 2 && ObjecHanten[BillObjec[MapData[x2][y2]]] == 0) || (KentikuNukemiti[BillKentiku[MapData[x2][y2]]] == 1 && ObjecHanten[BillObjec[MapData[x2][y2]]] == 1))
						{
							if (TDirect == 0 || TDirect == 1 || TDirect == 3)
							{
								tTouka = 1;
							}
						}
						
					}
				}
			}
			else if (MapIndex[x][y] == 1)
			{
				if (MapIndex[x2][y2] == 1)
				{
					tTouka = 1;
				}
				if (MapIndex[x2][y2] == 2 && TMode == 1)
				{
					tTouka = 1;
				}
				if (MapIndex[x2][y2] == 3 && BillKouzi[MapData[x2][y2]] == 0)
				{
					if (TGoal == 1)
					{
						tTouka = 1;
					}
					else
					{
						if ((KentikuNukemiti[BillKentiku[MapData[x2][y2]]] == 1 && ObjecHanten[BillObjec[MapData[x2][y2]]] == 0) || (KentikuNukemiti[BillKentiku[MapData[x2][y2]]] == 2 && ObjecHanten[BillObjec[MapData[x2][y2]]] == 1))
						{
							switch (TDirect)
							{
								case 0:
								case 2:
								case 4:
									tTouka = 1;
									break;
							}
						}
						if ((KentikuNukemiti[BillKentiku[MapData[x2][y2]]] == 2 && ObjecHanten[BillObjec[MapData[x2][y2]]] == 0) || (KentikuNukemiti[BillKentiku[MapData[x2][y2]]] == 1 && ObjecHanten[BillObjec[MapData[x2][y2]]] == 1))
						{
							if (TDirect == 0 || TDirect == 1 || TDirect == 3)
							{
								tTouka = 1;
							}
						}
						
					}
				}
			}
			else if (MapIndex[x][y] == 2)
			{
				// From a kind 2 cell, kind 2 targets are open without TMode, unlike with the other
				// source kinds.
				if (MapIndex[x2][y2] == 1)
				{
					tTouka = 1;
				}
				if (MapIndex[x2][y2] == 2)
				{
					tTouka = 1;
				}
				if (MapIndex[x2][y2] == 3 && BillKouzi[MapData[x2][y2]] == 0)
				{
					if (TGoal == 1)
					{
						tTouka = 1;
					}
					else
					{
						if ((KentikuNukemiti[BillKentiku[MapData[x2][y2]]] == 1 && ObjecHanten[BillObjec[MapData[x2][y2]]] == 0) || (KentikuNukemiti[BillKentiku[MapData[x2][y2]]] == 2 && ObjecHanten[BillObjec[MapData[x2][y2]]] == 1))
						{
							switch (TDirect)
							{
								case 0:
								case 2:
								case 4:
									tTouka = 1;
									break;
							}
						}
						if ((KentikuNukemiti[BillKentiku[MapData[x2][y2]]] == 2 && ObjecHanten[BillObjec[MapData[x2][y2]]] == 0) || (KentikuNukemiti[BillKentiku[MapData[x2][y2]]] == 1 && ObjecHanten[BillObjec[MapData[x2][y2]]] == 1))
						{
							if (TDirect == 0 || TDirect == 1 || TDirect == 3)
							{
								tTouka = 1;
							}
						}
						
					}
				}
			}
			else if (MapIndex[x][y] == 3 && BillKouzi[MapData[x][y]] == 0)
			{
				// A building source whose Nukemiti is 0 uses the open-ground rules for its exits,
				// but without the TGoal shortcut when the target is a building.
				if (KentikuNukemiti[BillKentiku[MapData[x][y]]] == 0)
				{
					if (MapIndex[x2][y2] == 1)
					{
						tTouka = 1;
					}
					if (MapIndex[x2][y2] == 2 && TMode == 1)
					{
						tTouka = 1;
					}
					if (MapIndex[x2][y2] == 3 && BillKouzi[MapData[x2][y2]] == 0)
					{
						if ((KentikuNukemiti[BillKentiku[MapData[x2][y2]]] == 1 && ObjecHanten[BillObjec[MapData[x2][y2]]] == 0) || (KentikuNukemiti[BillKentiku[MapData[x2][y2]]] == 2 && ObjecHanten[BillObjec[MapData[x2][y2]]] == 1))
						{
							switch (TDirect)
							{
								case 0:
								case 2:
								case 4:
									tTouka = 1;
									break;
							}
						}
						if ((KentikuNukemiti[BillKentiku[MapData[x2][y2]]] == 2 && ObjecHanten[BillObjec[MapData[x2][y2]]] == 0) || (KentikuNukemiti[BillKentiku[MapData[x2][y2]]] == 1 && ObjecHanten[BillObjec[MapData[x2][y2]]] == 1))
						{
							if (TDirect == 0 || TDirect == 1 || TDirect == 3)
							{
								tTouka = 1;
							}
						}
						
					}
				}
				// An oriented building source limits exits to its own orientation's directions,
				// and a building target must share that orientation unless TGoal is 1. Kind 3
				// targets in this branch are not checked against BillKouzi.
				if ((KentikuNukemiti[BillKentiku[MapData[x][y]]] == 1 && ObjecHanten[BillObjec[MapData[x][y]]] == 0) || (KentikuNukemiti[BillKentiku[MapData[x][y]]] == 2 && ObjecHanten[BillObjec[MapData[x][y]]] == 1))
				{
					if (MapIndex[x2][y2] == 1)
					{
						switch (TDirect)
						{
							case 0:
							case 2:
							case 4:
								tTouka = 1;
								break;
						}
					}
					if (MapIndex[x2][y2] == 2 && TMode == 1)
					{
						switch (TDirect)
						{
							case 0:
							case 2:
							case 4:
								tTouka = 1;
								break;
						}
					}
					if (MapIndex[x2][y2] == 3)
					{
						switch (TDirect)
						{
							case 0:
							case 2:
							case 4:
								if (TGoal == 1)
								{
									tTouka = 1;
								}
								else if ((KentikuNukemiti[BillKentiku[MapData[x2][y2]]] == 1 && ObjecHanten[BillObjec[MapData[x2][y2]]] == 0) || (KentikuNukemiti[BillKentiku[MapData[x2][y2]]] == 2 && ObjecHanten[BillObjec[MapData[x2][y2]]] == 1))
								{
									tTouka = 1;
								}
								break;
						}
					}
				}
				if ((KentikuNukemiti[BillKentiku[MapData[x][y]]] == 2 && ObjecHanten[BillObjec[MapData[x][y]]] == 0) || (KentikuNukemiti[BillKentiku[MapData[x][y]]] == 1 && ObjecHanten[BillObjec[MapData[x][y]]] == 1))
				{
					if (MapIndex[x2][y2] == 1)
					{
						if (TDirect == 0 || TDirect == 1 || TDirect == 3)
						{
							tTouka = 1;
						}
					}
					if (MapIndex[x2][y2] == 2 && TMode == 1)
					{
						if (TDirect == 0 || TDirect == 1 || TDirect == 3)
						{
							tTouka = 1;
						}
					}
					if (MapIndex[x2][y2] == 3)
					{
						if (TDirect == 0 || TDirect == 1 || TDirect == 3)
						{
							if (TGoal == 1)
							{
								tTouka = 1;
							}
							else if ((KentikuNukemiti[BillKentiku[MapData[x2][y2]]] == 2 && ObjecHanten[BillObjec[MapData[x2][y2]]] == 0) || (KentikuNukemiti[BillKentiku[MapData[x2][y2]]] == 1 && ObjecHanten[BillObjec[MapData[x2][y2]]] == 1))
							{
								tTouka = 1;
							}
						}
					}
				}
			}
			return tTouka;
		}

		/// <summary>
		/// Returns 0 whatever t is, because the local mode is never changed.
		/// </summary>
		public int HumanRoadMode(int t)
		{
			int Tmode = 0;
			return Tmode;
		}

		/// <summary>
		/// Returns -1 when the bounds test fails or no route is found, 0 when start equals goal and
		/// T_Go is 0, and otherwise the number of steps traced back from goal to start. With T_Go 1
		/// it also rewrites the waypoint list of human t. DebugCode is set along the way as a
		/// progress marker.
		/// </summary>
		public int SerchRoad(int t, int X1, int Y1, int X2, int Y2, int T_Go, int TJump, int TMode)
		{
			DebugCode = 750;
			int tReturn = -1;
			// Only the T_Go 0 case returns early. With T_Go set, an identical start and goal
			// reaches WindowMode 3 below and ends with -1.
			if (X1 == X2 && Y1 == Y2 && T_Go == 0)
			{
				tReturn = 0;
				return tReturn;
			}
			DebugCode = 751;
			// Only the start's lower bounds and the goal's upper bounds are tested here.
			if (X1 >= 2 && Y1 >= 2 && X2 <= MapMaxX - 3 && Y2 <= MapMaxY - 3)
			{
				DebugCode = 752;
				int tmpi;
				int ListNowMax = 0;
				// TMap codes are 0 for unvisited, 5 for start, 6 for goal, and 1..4 for a
				// back-pointer, which is the direction index plus one to follow toward the start.
				// ListX/ListY hold walker positions, ListP holds the passes a walker waits before
				// moving, and ListM becomes 1 once the walker has stopped. Coordinates are stored
				// as sbyte.
				sbyte[][] TMap = JTool.MakeArray<sbyte[][]>(new int[]{MapMaxX, MapMaxY});
				sbyte[] ListX = new sbyte[1224];
				sbyte[] ListY = new sbyte[1224];
				sbyte[] ListP = new sbyte[1224];
				sbyte[] ListM = new sbyte[1224];
				DebugCode = 753;
				int i;
				int j;
				// One walker is pushed at the start for each passable neighbour, so a start open
				// on three sides begins with three walkers on the same cell. j marks a neighbour
				// that is the goal, so MapCheck lets the step enter a building.
				for (i = 0; i < 4; i++)
				{
					j = 0;
					if (X1 + SerchAroundX[i] == X2 && Y1 + SerchAroundY[i] == Y2)
					{
						j = 1;
					}
					if (MapCheck(X1, Y1, X1 + SerchAroundX[i], Y1 + SerchAroundY[i], TMode, i + 1, j) > 0)
					{
						ListX[ListNowMax] = (sbyte) X1;
						ListY[ListNowMax] = (sbyte) Y1;
						ListNowMax++;
					}
				}
				TMap[X1][Y1] = 5;
				TMap[X2][Y2] = 6;
				DebugCode = 754;
				int Goal = 0;
				int tmpx;
				int tmpY;
				int tmpi2;
				// When the start is a building and T_Go is 0 or 1, more start cells are marked and
				// seeded. These are the anchor (BillPointX/Y) plus, by KentikuKatati, the cell to
				// its left (1), the cell above (2), or left, above and diagonal (3). Their walkers
				// get ListP 1, which holds them back one pass. These probes use direction 0, so no
				// orientation filter applies.
				if (T_Go <= 1 && MapIndex[X1][Y1] == 3)
				{
					tmpx = BillPointX[MapData[X1][Y1]];
					tmpY = BillPointY[MapData[X1][Y1]];
					if (TMap[tmpx][tmpY] == 0)
					{
						for (tmpi2 = 0; tmpi2 < 4; tmpi2++)
						{
							if (MapCheck(tmpx, tmpY, tmpx + SerchAroundX[tmpi2], tmpY + SerchAroundY[tmpi2], TMode, 0) > 0)
							{
								ListX[ListNowMax] = (sbyte) tmpx;
								ListY[ListNowMax] = (sbyte) tmpY;
								ListP[ListNowMax] = 1;
								ListNowMax++;
							}
						}
						TMap[tmpx][tmpY] = 5;
					}
					if (KentikuKatati[BillKentiku[MapData[X1][Y1]]] == 1 || KentikuKatati[BillKentiku[MapData[X1][Y1]]] == 3)
					{
						if (TMap[tmpx - 1][tmpY] == 0)
						{
							TMap[tmpx - 1][tmpY] = 5;
							if (MapCheck(tmpx - 1, tmpY, tmpx - 2, tmpY, TMode, 0) > 0)
							{
								ListX[ListNowMax] = (sbyte) (tmpx - 1);
								ListY[ListNowMax] = (sbyte) tmpY;
								ListP[ListNowMax] = 1;
								ListNowMax++;
							}
							if (MapCheck(tmpx - 1, tmpY, tmpx - 1, tmpY - 1, TMode, 0) > 0)
							{
								ListX[ListNowMax] = (sbyte) (tmpx - 1);
								ListY[ListNowMax] = (sbyte) tmpY;
								ListP[ListNowMax] = 1;
								ListNowMax++;
							}
							if (MapCheck(tmpx - 1, tmpY, tmpx - 1, tmpY + 1, TMode, 0) > 0)
							{
								ListX[ListNowMax] = (sbyte) (tmpx - 1);
								ListY[ListNowMax] = (sbyte) tmpY;
								ListP[ListNowMax] = 1;
								ListNowMax++;
							}
						}
					}
					if (KentikuKatati[BillKentiku[MapData[X1][Y1]]] == 2 || KentikuKatati[BillKentiku[MapData[X1][Y1]]] == 3)
					{
						if (TMap[tmpx][tmpY - 1] == 0)
						{
							TMap[tmpx][tmpY - 1] = 5;
							if (MapCheck(tmpx, tmpY - 1, tmpx, tmpY - 2, TMode, 0) > 0)
							{
								ListX[ListNowMax] = (sbyte) tmpx;
								ListY[ListNowMax] = (sbyte) (tmpY - 1);
								ListP[ListNowMax] = 1;
								ListNowMax++;
							}
							if (MapCheck(tmpx, tmpY - 1, tmpx - 1, tmpY - 1, TMode, 0) > 0)
							{
								ListX[ListNowMax] = (sbyte) tmpx;
								ListY[ListNowMax] = (sbyte) (tmpY - 1);
								ListP[ListNowMax] = 1;
								ListNowMax++;
							}
							if (MapCheck(tmpx, tmpY - 1, tmpx + 1, tmpY - 1, TMode, 0) > 0)
							{
								ListX[ListNowMax] = (sbyte) tmpx;
								ListY[ListNowMax] = (sbyte) (tmpY - 1);
								ListP[ListNowMax] = 1;
								ListNowMax++;
							}
						}
					}
					if (KentikuKatati[BillKentiku[MapData[X1][Y1]]] == 3)
					{
						if (TMap[tmpx - 1][tmpY - 1] == 0)
						{
							TMap[tmpx - 1][tmpY - 1] = 5;
							if (MapCheck(tmpx - 1, tmpY - 1, tmpx - 2, tmpY - 1, TMode, 0) > 0)
							{
								ListX[ListNowMax] = (sbyte) (tmpx - 1);
								ListY[ListNowMax] = (sbyte) (tmpY - 1);
								ListP[ListNowMax] = 1;
								ListNowMax++;
							}
							if (MapCheck(tmpx - 1, tmpY - 1, tmpx - 1, tmpY - 2, TMode, 0) > 0)
							{
								ListX[ListNowMax] = (sbyte) (tmpx - 1);
								ListY[ListNowMax] = (sbyte) (tmpY - 1);
								ListP[ListNowMax] = 1;
								ListNowMax++;
							}
						}
					}
				}
				DebugCode = 755;
				// A goal inside a building gets the same footprint marked with 6. Goal 1 then
				// makes each final step into a 6 cell pass MapCheck with TGoal 1.
				if (MapIndex[X2][Y2] == 3)
				{
					Goal = 1;
					if (KentikuKatati[BillKentiku[MapData[X2][Y2]]] == 1 && TMap[X2 - 1][Y2] == 0)
					{
						TMap[X2 - 1][Y2] = 6;
					}
					if (KentikuKatati[BillKentiku[MapData[X2][Y2]]] == 2 && TMap[X2][Y2 - 1] == 0)
					{
						TMap[X2][Y2 - 1] = 6;
					}
					if (KentikuKatati[BillKentiku[MapData[X2][Y2]]] == 3)
					{
						if (TMap[X2 - 1][Y2] == 0)
						{
							TMap[X2 - 1][Y2] = 6;
						}
						if (TMap[X2][Y2 - 1] == 0)
						{
							TMap[X2][Y2 - 1] = 6;
						}
						if (TMap[X2 - 1][Y2 - 1] == 0)
						{
							TMap[X2 - 1][Y2 - 1] = 6;
						}
					}
				}
				DebugCode = 756;
				int ErrorCount = 0;
				int WindowMode = 0;
				int Hakken = 0;
				int HakkenX = 0;
				int Hakken2 = 0;
				// WindowMode is 0 while searching, 1 when found, 2 for no route (no walkers, or
				// every walker stopped) and 3 when start equals goal.
				if (ListNowMax == 0)
				{
					WindowMode = 2;
				}
				if (X1 == X2 && Y1 == Y2)
				{
					WindowMode = 3;
				}
				int tmpi3 = 0;
				int nexti = 0;
				DebugCode = 757;
				int tmpi4;
				int Pbo;
				int Pbo2;
				while (WindowMode == 0)
				{
					// ErrorCount counts stopped walkers in this pass, and the search fails once it
					// reaches ListNowMax. Walkers appended during a pass are reached in that same
					// pass because the loop bound is reread.
					ErrorCount = 0;
					DebugCode = 7570;
					tmpi = 0;
					for (; tmpi < ListNowMax; tmpi++)
					{
						DebugCode = 7571;
						if (ListP[tmpi] == 0)
						{
							DebugCode = 7572;
							if (ListM[tmpi] == 0)
							{
								DebugCode = 7573;
								if (TMap[ListX[tmpi]][ListY[tmpi]] == 6)
								{
									ListM[tmpi] = 1;
									tmpi3 = ListX[tmpi];
									nexti = ListY[tmpi];
									WindowMode = 1;
									break;
								}
								DebugCode = 7574;
								// The four neighbours are checked for a goal cell before moving.
								// On a hit the goal cell gets a back-pointer to this walker: 4 for
								// x+1, 2 for x-1, 1 for y+1 and 3 for y-1. Hakken keeps that
								// value, and HakkenX/Hakken2 keep the walker's cell, the last cell
								// before the goal.
								if (TMap[ListX[tmpi] + 1][ListY[tmpi]] == 6)
								{
									if ((Goal == 1 && MapCheck(ListX[tmpi], ListY[tmpi], ListX[tmpi] + 1, ListY[tmpi], TMode, 2, 1) > 0) || Goal == 0)
									{
										ListM[tmpi] = 1;
										TMap[ListX[tmpi] + 1][ListY[tmpi]] = 4;
										tmpi3 = ListX[tmpi] + 1;
										nexti = ListY[tmpi];
										Hakken = 4;
										WindowMode = 1;
										HakkenX = ListX[tmpi];
										Hakken2 = ListY[tmpi];
										break;
									}
								}
								if (TMap[ListX[tmpi] - 1][ListY[tmpi]] == 6)
								{
									if ((Goal == 1 && MapCheck(ListX[tmpi], ListY[tmpi], ListX[tmpi] - 1, ListY[tmpi], TMode, 4, 1) > 0) || Goal == 0)
									{
										ListM[tmpi] = 1;
										TMap[ListX[tmpi] - 1][ListY[tmpi]] = 2;
										tmpi3 = ListX[tmpi] - 1;
										nexti = ListY[tmpi];
										Hakken = 2;
										WindowMode = 1;
										HakkenX = ListX[tmpi];
										Hakken2 = ListY[tmpi];
										break;
									}
								}
								if (TMap[ListX[tmpi]][ListY[tmpi] + 1] == 6)
								{
									if ((Goal == 1 && MapCheck(ListX[tmpi], ListY[tmpi], ListX[tmpi], ListY[tmpi] + 1, TMode, 3, 1) > 0) || Goal == 0)
									{
										ListM[tmpi] = 1;
										TMap[ListX[tmpi]][ListY[tmpi] + 1] = 1;
										tmpi3 = ListX[tmpi];
										nexti = ListY[tmpi] + 1;
										Hakken = 1;
										WindowMode = 1;
										HakkenX = ListX[tmpi];
										Hakken2 = ListY[tmpi];
										break;
									}
								}
								if (TMap[ListX[tmpi]][ListY[tmpi] - 1] == 6)
								{
									if ((Goal == 1 && MapCheck(ListX[tmpi], ListY[tmpi], ListX[tmpi], ListY[tmpi] - 1, TMode, 1, 1) > 0) || Goal == 0)
									{
										ListM[tmpi] = 1;
										TMap[ListX[tmpi]][ListY[tmpi] - 1] = 3;
										tmpi3 = ListX[tmpi];
										nexti = ListY[tmpi] - 1;
										Hakken = 3;
										WindowMode = 1;
										HakkenX = ListX[tmpi];
										Hakken2 = ListY[tmpi];
										break;
									}
								}
								tmpi4 = 0;
								// Otherwise the walker steps into the first passable unvisited
								// neighbour in probe order. It marks that cell with Pbo+3 wrapped
								// into 1..4, the probe index two places round. For example, Pbo 0
								// gives 3, Pbo 2 gives 5-4=1 and Pbo 3 gives 2. The backtrack
								// below follows that mark.
								for (Pbo = 0; Pbo < 4; Pbo++)
								{
									if (MapCheck(ListX[tmpi], ListY[tmpi], ListX[tmpi] + SerchAroundX[Pbo], ListY[tmpi] + SerchAroundY[Pbo], TMode, Pbo + 1) > 0 && TMap[ListX[tmpi] + SerchAroundX[Pbo]][ListY[tmpi] + SerchAroundY[Pbo]] == 0)
									{
										ListX[tmpi] += (sbyte) SerchAroundX[Pbo];
										ListY[tmpi] += (sbyte) SerchAroundY[Pbo];
										TMap[ListX[tmpi]][ListY[tmpi]] = (sbyte) (Pbo + 1 + 2);
										if (TMap[ListX[tmpi]][ListY[tmpi]] > 4)
										{
											TMap[ListX[tmpi]][ListY[tmpi]] -= 4;
										}
										// Each other open, unvisited branch from the new cell gets
										// a clone walker on the same cell. Clones start with ListP
										// and ListM at 0 because the arrays begin zeroed. The
										// lists hold 1224 walkers.
										for (Pbo2 = 0; Pbo2 < 4; Pbo2++)
										{
											if (TMap[ListX[tmpi] + SerchAroundX[Pbo2]][ListY[tmpi] + SerchAroundY[Pbo2]] == 0 && MapCheck(ListX[tmpi], ListY[tmpi], ListX[tmpi] + SerchAroundX[Pbo2], ListY[tmpi] + SerchAroundY[Pbo2], TMode, Pbo2 + 1) > 0)
											{
												ListX[ListNowMax] = ListX[tmpi];
												ListY[ListNowMax] = ListY[tmpi];
												ListNowMax++;
											}
										}
										tmpi4 = 1;
										break;
									}
								}
								// A walker with no open neighbour stops here and is counted by
								// ErrorCount in later passes.
								if (tmpi4 == 0)
								{
									ListM[tmpi] = 1;
								}
							}
							else
							{
								ErrorCount++;
								if (ListNowMax <= ErrorCount)
								{
									WindowMode = 2;
								}
							}
						}
						else
						{
							// A delayed walker only counts down during this pass.
							ListP[tmpi]--;
						}
					}
				}
				DebugCode = 758;
				int Return = 0;
				int HakkenLastXtemp = 0;
				int HakkenLastYtemp = 0;
				int HakkenItemMax = 0;
				int HakkenLastXmem = 0;
				sbyte[] HakkenLastXmem2 = new sbyte[256];
				sbyte[] HakkenLastYmem2 = new sbyte[256];
				int tmpi5 = 0;
				if (WindowMode == 1 && T_Go == 0)
				{
					tReturn = Return;
				}
				DebugCode = 759;
				if (WindowMode == 1)
				{
					// The backtrack starts at the cell where the search ended and follows each
					// mark, adding 1 to Return per step, until it reaches a cell marked 5. A cell
					// is recorded as a turn point whenever its mark differs from the previous one,
					// and HakkenLastXmem starting at 0 makes the first marked cell a record.
					// HakkenLastXtemp/Ytemp end as the last cell before the start cell.
					while (tmpi5 == 0)
					{
						HakkenLastXtemp = tmpi3;
						HakkenLastYtemp = nexti;
						for (int tmpi9 = 0; tmpi9 < 4; tmpi9++)
						{
							if (TMap[tmpi3][nexti] == tmpi9 + 1)
							{
								Return++;
								if (HakkenLastXmem != TMap[tmpi3][nexti])
								{
									HakkenLastXmem2[HakkenItemMax] = (sbyte) tmpi3;
									HakkenLastYmem2[HakkenItemMax] = (sbyte) nexti;
									HakkenItemMax++;
								}
								HakkenLastXmem = TMap[tmpi3][nexti];
								tmpi3 += SerchAroundX[tmpi9];
								nexti += SerchAroundY[tmpi9];
								break;
							}
						}
						if (TMap[tmpi3][nexti] == 5)
						{
							tmpi5 = 1;
						}
					}
					// Turn points must fit in a waypoint row of length HumanPX[0].Length minus
					// one. When there are more, a message is printed and no waypoints are written.
					if (HumanPX[0].Length - 1 < HakkenItemMax)
					{
						Print("SerchRoadｴﾗｰ SerchPMax=" + HakkenItemMax);
					}
					if (Return >= 0)
					{
						tReturn = Return;
					}
					// Hakken is stored as the facing for the final step, and TJump 1 places the
					// human at the centre of the start cell. Tiles convert to world units by
					// *600+300, so tile 5 becomes 3300.
					if (tmpi5 == 1 && HumanPX[0].Length - 1 > HakkenItemMax && T_Go == 1)
					{
						HumanNarabuDirec[t] = (sbyte) Hakken;
						if (TJump == 1)
						{
							HumanX[t] = (short) (X1 * 600 + 300);
							HumanY[t] = (short) (Y1 * 600 + 300);
						}
						HumanPNow[t] = 0;
						HumanPMax[t] = 0;
						// The first-step cell goes in first unless it is already the last turn
						// point. The turn points are then replayed newest-first, so waypoints run
						// from start to goal.
						if (HakkenLastXtemp != HakkenLastXmem2[HakkenItemMax - 1] || HakkenLastYtemp != HakkenLastYmem2[HakkenItemMax - 1])
						{
							HumanPX[t][HumanPMax[t]] = (short) (HakkenLastXtemp * 600 + 300);
							HumanPY[t][HumanPMax[t]] = (short) (HakkenLastYtemp * 600 + 300);
							HumanPMax[t]++;
						}
						tmpi = 0;
						for (; tmpi < HakkenItemMax; tmpi++)
						{
							// Before the last waypoint, which is the first record made from the
							// goal side, the cell in front of the goal is inserted unless it
							// equals the previous waypoint.
							if (tmpi == HakkenItemMax - 1)
							{
								if (!(HumanPMax[t] > 0 && HumanPX[t][HumanPMax[t] - 1] == HakkenX * 600 + 300 && HumanPY[t][HumanPMax[t] - 1] == Hakken2 * 600 + 300))
								{
									HumanPX[t][HumanPMax[t]] = (short) (HakkenX * 600 + 300);
									HumanPY[t][HumanPMax[t]] = (short) (Hakken2 * 600 + 300);
									HumanPMax[t]++;
								}
							}
							HumanPX[t][HumanPMax[t]] = (short) (HakkenLastXmem2[HakkenItemMax - 1 - tmpi] * 600 + 300);
							HumanPY[t][HumanPMax[t]] = (short) (HakkenLastYmem2[HakkenItemMax - 1 - tmpi] * 600 + 300);
							HumanPMax[t]++;
						}
					}
				}
				DebugCode = 760;
				// NextKensakuLong mirrors the route length, or holds -1 when no route was found.
				if (tReturn >= 0)
				{
					NextKensakuLong = Return;
				}
				else
				{
					NextKensakuLong = -1;
				}
			}
			else
			{
				// Out-of-range coordinates print the target and return -1, leaving NextKensakuLong
				// unchanged.
				Print("目的地にたどり着けない " + X2 + "," + Y2);
			}
			return tReturn;
		}

		public static void AddMessage(int TColor, int TIcon, String TText)
		{
			// There is only one message slot. Each call replaces it and restarts the display timer
			// at 55, with mode and animation reset to 0.
			MessageColor = TColor;
			MessageIcon = TIcon;
			MessageText = TText;
			MessageTime = 55;
			MessageMode = 0;
			MessageAnime = 0;
		}

		public static void AddEvent(int T_Mode, int T_Temp, int T_Temp2)
		{
			// Fills the first slot whose EventMode is 0. When every slot is taken the event is
			// dropped without notice, and a T_Mode of 0 leaves the slot looking free.
			for (int i = 0; i < EventMode.Length; i++)
			{
				if (EventMode[i] == 0)
				{
					EventMode[i] = T_Mode;
					EventTemp[i] = T_Temp;
					EventTemp2[i] = T_Temp2;
					break;
				}
			}
		}

		public void AddNews(String TTitle, String THonbun)
		{
			// This form localizes both strings with LT and uses mode 0; the three-argument form
			// stores its strings as given.
			AddNews(LT(TTitle), LT(THonbun), 0);
		}
		
		public void AddNews(String TTitle, String THonbun, int TMode)
		{
			int i = 0;
			// Existing entries shift one slot toward the end, from index NewsMax down to 1, so the
			// newest lands at 0. When NewsMax is at the cap, the entry in the last slot is
			// overwritten. For example, with length 10 and NewsMax 9, index 8 moves to 9 and the
			// old entry at 9 is lost.
			for (i = 0; i < NewsTitle.Length - 1; i++)
			{
				if (i < NewsMax)
				{
					NewsDay[NewsMax - i] = NewsDay[NewsMax - i - 1];
					NewsTitle[NewsMax - i] = NewsTitle[NewsMax - i - 1];
					NewsHonbun[NewsMax - i] = NewsHonbun[NewsMax - i - 1];
					NewsMode[NewsMax - i] = NewsMode[NewsMax - i - 1];
				}
			}
			NewsDay[0] = TimeDay;
			NewsTitle[0] = TTitle;
			NewsHonbun[0] = THonbun;
			NewsMode[0] = (sbyte) TMode;
			NewsMax++;
			// Keeps NewsMax at no more than NewsTitle.Length - 1.
			if (NewsMax > NewsTitle.Length - 1)
			{
				NewsMax = NewsTitle.Length - 1;
			}
		}
		
		public static void AddKaiwa(String TK, int TModori)
		{
			// The default dialogue uses window on, width 14, height 4, name "-2" (swapped for the
			// default speaker name below) and face/body -2; the other overloads pass -1.
			AddKaiwa(TK, TModori, 1, 14, 4, "-2", -2, -2);
		}
		public static void AddKaiwa(String TK, int TModori, int TWindow, int TWidth, int THeight)
		{
			AddKaiwa(TK, TModori, TWindow, TWidth, THeight, string.Empty, -1, -1);
		}
		public static void AddKaiwa(String TK, int TModori, int TWindow, int TWidth, int THeight, String TName)
		{
			AddKaiwa(TK, TModori, TWindow, TWidth, THeight, TName, -1, -1);
		}
		public static void AddKaiwa(String TK, int TModori, int TWindow, int TWidth, int THeight, String TName, int TFaceG, int TBodyG)
		{
			// The Graphics context is used only to measure text through its font. When none is
			// current, one is taken from the canvas by BeginPaint.
			Graphics g = Graphics.GetCurrent();
			if (null == g)
			{
				Log.Info("Graphics.GetCurrent() == null");
				Canvas canvas = Canvas.GetInstance();
				g = canvas.BeginPaint();
			}
			Font font = g.GetFont(null);
			
			TK = LT(TK);
			int i;
			int tci;
			int tFinish = 0;
			KaiwaMax = 0;
			KeyPress = 0;
			
			KaiwaNextNews = -1;
			
			KaiwaName = TName;
			if (KaiwaName.Equals("-2"))
			{
				KaiwaName = "秘山ひしょ子";
			}
			
			KaiwaFaceG = TFaceG;
			KaiwaBodyG = TBodyG;
			
			// KaiwaLine holds 80 lines, which must also cover page padding and the THeight blank
			// lines added at the end.
			KaiwaLine = new String[80];
			int KaiwaI = 0;
			int KaiwaI2 = 0;
			int TSpCut = 0;
			int TSpFlag = 0;
			// Wrapping at spaces is used only when Jp() is false and the text contains a space.
			// TSpCut then tracks the last space seen on the current line.
			if (!Jp())
			{
				if (TK.IndexOf((char)0x20) >= 0)
				{
					TSpFlag = 1;
				}
			}
			while (tFinish == 0)
			{
				if (KaiwaI >= StringEx.Length(TK))
				{
					KaiwaLine[KaiwaMax++] = StringEx.SubstringJ(TK, KaiwaI2, KaiwaI);
					tFinish = 1;
				}
				else
				{
					if (TSpFlag == 1)
					{
						if (StringEx.SubstringJ(TK, KaiwaI, KaiwaI + 1).Equals((char)0x20 + string.Empty))
						{
							TSpCut = KaiwaI;
						}
					}
					//  ================================
					//  改行記号処理--------------
					//  ================================
					if (StringEx.SubstringJ(TK, KaiwaI, KaiwaI + 1).Equals("|"))
					{
						// A '|' ends the line without padding. The bar itself is dropped because
						// the next line starts after it.
						KaiwaLine[KaiwaMax++] = StringEx.SubstringJ(TK, KaiwaI2, KaiwaI);
						KaiwaI2 = KaiwaI + 1;
						TSpCut = 0;
					}
					else if (StringEx.SubstringJ(TK, KaiwaI, KaiwaI + 1).Equals("/"))
					{
						// A '/' ends the page: the line is closed, then blank lines pad KaiwaMax
						// to a multiple of THeight. For example, THeight 4 and KaiwaMax 5 add 3
						// blanks, reaching 8.
						KaiwaLine[KaiwaMax++] = StringEx.SubstringJ(TK, KaiwaI2, KaiwaI);
						if (KaiwaMax % THeight != 0)
						{
							tci = THeight - KaiwaMax % THeight;
							i = 0;
							for (; i < tci; i++)
							{
								KaiwaLine[KaiwaMax++] = string.Empty;
							}
						}
						KaiwaI2 = KaiwaI + 1;
						TSpCut = 0;
					}
					else if (font.StringWidth(StringEx.SubstringJ(TK, KaiwaI2, KaiwaI)) >= TWidth * 12)
					{
						// The limit is TWidth*12 font width units, measured on the text from
						// KaiwaI2 up to the current character. Over the limit, the last measured
						// character opens the next line; exactly at the limit, the current
						// character does. With space wrapping, the break falls at the last space,
						// which is dropped. This is skipped on the first line, where KaiwaI2 is 0.
						if (font.StringWidth(StringEx.SubstringJ(TK, KaiwaI2, KaiwaI)) > TWidth * 12)
						{
							if (TSpFlag == 1 && TSpCut > 0 && KaiwaI2 != 0)
							{
								KaiwaLine[KaiwaMax++] = StringEx.SubstringJ(TK, KaiwaI2, TSpCut);
								KaiwaI2 = TSpCut + 1;
								TSpCut = 0;
							}
							else
							{
								KaiwaLine[KaiwaMax++] = StringEx.SubstringJ(TK, KaiwaI2, KaiwaI - 1);
								KaiwaI2 = KaiwaI - 1;
								TSpCut = 0;
							}
						}
						else
						{
							if (TSpFlag == 1 && TSpCut > 0 && KaiwaI2 != 0)
							{
								KaiwaLine[KaiwaMax++] = StringEx.SubstringJ(TK, KaiwaI2, TSpCut);
								KaiwaI2 = TSpCut + 1;
								TSpCut = 0;
							}
							else
							{
								KaiwaLine[KaiwaMax++] = StringEx.SubstringJ(TK, KaiwaI2, KaiwaI);
								KaiwaI2 = KaiwaI;
								TSpCut = 0;
							}
						}
					}
				}
				KaiwaI++;
			}
			// THeight blank lines follow the text, so the last page is filled out with blanks.
			i = 0;
			for (; i < THeight; i++)
			{
				KaiwaLine[KaiwaMax + i] = string.Empty;
			}
			// Paging restarts at 0 and TModori is kept in KaiwaMoforiForm. TWindow 1 switches
			// ModeForm to 8.
			KaiwaPage = 0;
			KaiwaMoforiForm = TModori;
			if (TWindow == 1)
			{
				ModeForm = 8;
			}
		}

		public static void CheckTown()
		{
			// Each derived table is reset before it is refilled, so repeated calls don't
			// accumulate counts. A TownScale of 1 or more adds menu entry 2; otherwise the list is
			// 0, 1, 3, 4, 5.
			TownDevItem = 0;
			if (TownScale >= 1)
			{
				TownDevItem = 1;
			}
			MenuListMax = 0;
			if (TownDevItem == 0)
			{
				MenuList[MenuListMax++] = 0;
				MenuList[MenuListMax++] = 1;
				MenuList[MenuListMax++] = 3;
				MenuList[MenuListMax++] = 4;
				MenuList[MenuListMax++] = 5;
			}
			else if (TownDevItem == 1)
			{
				MenuList[MenuListMax++] = 0;
				MenuList[MenuListMax++] = 1;
				MenuList[MenuListMax++] = 2;
				MenuList[MenuListMax++] = 3;
				MenuList[MenuListMax++] = 4;
				MenuList[MenuListMax++] = 5;
			}
			// JobPointMax is reallocated with zeros, then counts enabled humans per JobPoint group
			// of their resident's job. The JobSkill of each such job is raised to at least 10.
			JobPointMax = new int[JobMem];
			int i = 0;
			for (; i < HumanMax; i++)
			{
				if (HumanEnabled[i] == 1)
				{
					JobPointMax[JobPoint[ZyuminJobIndex[HumanZyumin[i]]]]++;
					if (JobSkill[ZyuminJobIndex[HumanZyumin[i]]] < 10)
					{
						JobSkill[ZyuminJobIndex[HumanZyumin[i]]] = 10;
					}
				}
			}
			// Counts are cleared first, then enabled bills are grouped into KaishaPList rows by
			// the KentikuPoint of their building kind, in bill index order.
			i = 0;
			for (; i < KaishaPListMax.Length; i++)
			{
				KaishaPListMax[i] = 0;
			}
			i = 0;
			for (; i < BillMax; i++)
			{
				if (BillEnabled[i] == 1)
				{
					KaishaPList[KentikuPoint[BillKentiku[i]]][KaishaPListMax[KentikuPoint[BillKentiku[i]]]] = (short) i;
					KaishaPListMax[KentikuPoint[BillKentiku[i]]]++;
				}
			}
		}
	}
}
