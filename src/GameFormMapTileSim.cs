/*
 * Simulates tile edits on the game map: SimMyRoad places, removes or test-places a road tile in
 * the MapIndex/MapData grids and re-shapes the road tiles around it. SimFence rebuilds the
 * fence-related drawable objects around a tile. Both work on shared static state: the per-tile
 * grids MapIndex, MapData and MapTakasa, indexed [x][y], and a pool of parallel Objec* arrays in
 * which one index is one object. An object is added by claiming a slot through NewObjec, filling
 * the arrays at that index, raising ObjecMax and setting ObjecRefresh. MapSame is the common test
 * both methods use to ask whether a tile holds a given structure type in the same 20-wide data
 * group.
 */
namespace form {
  /// <summary>
  ///      マップやゲームに関する処理を行っています
  /// </summary >
  public partial class GameForm : MyFormBase {
    /// <summary>
    ///    ふきだしのゴウカクの種類
    /// </summary>

    /// <summary>
    ///    ピンチ背景の拡大縮小の値
    /// </summary >
    /// <summary>
    ///      ワークの数
    /// </summary >
    /// <summary>
    ///      ワークの再描画
    /// </summary >
    /// <summary>
    ///      ワークの空き場所
    /// </summary >
    /// <summary>
    ///      建築物
    /// </summary >
    internal static short[] BillKentiku;
    /// <summary>
    ///      有効
    /// </summary >
    internal static sbyte[] ObjecEnabled;
    /// <summary>
    ///      種類
    /// </summary >
    public static sbyte[] ObjecSyurui;
    /// <summary>
    ///      建築状態
    /// </summary >
    internal static short[] ObjecKentiku;
    /// <summary>
    ///      建築物
    /// </summary >
    internal static short[] ObjecBill;
    /// <summary>
    ///      表示Ｘ座標
    /// </summary >
    public static int[] ObjecX;
    /// <summary>
    ///      表示Ｙ座標
    /// </summary >
    public static int[] ObjecY;
    /// <summary>
    ///      素材Ｘ座標
    /// </summary >
    internal static short[] ObjecCX;
    /// <summary>
    ///      素材Ｙ座標
    /// </summary >
    public static short[] ObjecCY;
    /// <summary>
    ///      タイルＸ座標
    /// </summary >
    internal static short[] ObjecTX;
    /// <summary>
    ///      タイルＹ座標
    /// </summary >
    internal static short[] ObjecTY;
    /// <summary>
    ///      幅
    /// </summary >
    internal static short[] ObjecWX;
    /// <summary>
    ///      高さ
    /// </summary >
    internal static short[] ObjecWY;
    /// <summary>
    ///      標準位置
    /// </summary >
    internal static short[] ObjecSY;
    /// <summary>
    ///      表示するかどうか
    /// </summary >
    internal static sbyte[] ObjecVisible;
    /// <summary>
    ///      建築モード
    /// </summary >
    internal static int[] KentikuMode;
    /// <summary>
    ///      マップＸ最大値
    /// </summary >
    internal static int MapMaxX;
    /// <summary>
    ///      マップＹ最大値
    /// </summary >
    internal static int MapMaxY;
    /// <summary>
    ///      マップ構造種類
    /// </summary >
    internal static sbyte[][] MapIndex;
    /// <summary>
    ///      マップ構造
    /// </summary >
    internal static short[][] MapData;
    /// <summary>
    ///      マップ高さ
    /// </summary >
    internal static sbyte[][] MapTakasa;
    /// <summary>
    ///      フェンスシミュレート
    ///    [メソッド説明]
    ///      マップチップの用フェンスワークのシュミレーション
    /// 
    /// </summary >
    /// <param name="TX">          対象Ｘ
    /// </param >
    /// <param name="TY">          対象Ｙ
    /// </param >
    /// <param name="TIndex">       対象の種類
    /// </param >
    /// <param name="TMode">        モード
    /// </param >
    public static int SimFence(int TX, int TY, int TIndex, int TMode) {
      int RV;
      int I;
      int J;
      int[] N = new int[4];
      // Stays 0 unless at least one fence edge object from SerchFence is actually allocated below;
      // posts and AddObjec pieces never change it.
      RV = 0;
      // Only tiles at least two cells from every map edge are processed; otherwise nothing changes
      // and 0 is returned. This margin keeps the ±1 neighbour reads below inside the grids.
      if (TX >= 2 && TY >= 2 && TX < MapMaxX - 2 && TY < MapMaxY - 2) {
        // First pass: disable every enabled kind 4 or 5 object standing on any tile of the 3×3
        // block around the target. It scans the whole pool, not only up to ObjecMax. It must run
        // before the rebuild below, or each call would stack duplicate objects on the same tiles.
        for (I = 0; I < ObjecEnabled.Length; I++) {
          if (ObjecEnabled[I] > 0) {
            if (ObjecSyurui[I] == 4 | ObjecSyurui[I] == 5) {
              for (int J2 = -1; J2 <= 1; J2++) {
                for (int K = -1; K <= 1; K++) {
                  // With the outer margin, this test only drops the +1 column or row, when the
                  // target sits on the last allowed index.
                  if (TX + J2 >= 0 && TY + K >= 0 && TX + J2 < MapMaxX - 2 && TY + K < MapMaxY - 2) {
                    if (ObjecTX[I] == TX + J2 && ObjecTY[I] == TY + K) {
                      ObjecEnabled[I] = 0;
                    }
                  }
                }
              }
            }
          }
        }
        // Second pass: rebuild the objects for each tile of the 3×3 block that itself lies inside
        // the two-cell margin.
        for (int J3 = -1; J3 <= 1; J3++) {
          for (int L = -1; L <= 1; L++) {
            if (TX + J3 >= 2 && TY + L >= 2 && TX + J3 < MapMaxX - 2 && TY + L < MapMaxY - 2) {
              // Fence edges are built only where FenceOn returns a positive value, which is also
              // used below to pick the sprite, and where the low part of the height (MapTakasa %
              // 20) is 0 to 4. MapTakasa / 20 acts as the level and lifts the sprite 15 px per
              // step.
              if (FenceOn(TX + J3, TY + L) > 0 && MapTakasa[TX + J3][TY + L] % 20 <= 4) {
                // SerchFence yields four flags, one per edge M = 0..3; each edge whose flag is 1
                // gets its own object.
                N = SerchFence(TX + J3, TY + L);
                for (int M = 0; M < 4; M++) {
                  if (N[M] == 1) {
                    // NewObjec returns a slot index or a negative value, and a negative value
                    // makes this edge get skipped. The slot is kept in the shared ObjecIndex
                    // field.
                    ObjecIndex = NewObjec();
                    if (ObjecIndex >= 0) {
                      ObjecEnabled[ObjecIndex] = 1;
                      ObjecVisible[ObjecIndex] = 1;
                      ObjecKentiku[ObjecIndex] = 0;
                      ObjecSyurui[ObjecIndex] = 4;
                      // Isometric placement: one step in x moves 30 px right and 15 px down, one
                      // step in y moves 30 px left and 15 px down, and each 20 of MapTakasa raises
                      // the sprite 15 px. Example for M 0 at tile (5,3) with MapTakasa 20: X = 150
                      // − 60 − 1 = 89, Y = 75 + 30 − 8 − 15 + 3 = 85. The other edges shift this
                      // by tile steps and the 32 px sprite width.
                      if (M == 0) {
                        ObjecX[ObjecIndex] = (short)((TX + J3) * 30 - (TY + L - 1) * 30 - 1);
                        ObjecY[ObjecIndex] = (short)((TX + J3) * 15 + (TY + L - 1) * 15 - 8 - MapTakasa[TX + J3][TY + L] / 20 * 15 + 3);
                      } else if (M == 1) {
                        ObjecX[ObjecIndex] = (short)((TX + J3) * 30 + 30 - (TY + L - 1) * 30 - 32);
                        ObjecY[ObjecIndex] = (short)((TX + J3) * 15 + 15 + (TY + L - 1) * 15 - 8 - MapTakasa[TX + J3][TY + L] / 20 * 15 + 3);
                      } else if (M == 2) {
                        ObjecX[ObjecIndex] = (short)((TX + J3) * 30 - 30 - (TY + L - 1) * 30 - 1);
                        ObjecY[ObjecIndex] = (short)((TX + J3) * 15 + 15 + (TY + L - 1) * 15 - 8 - MapTakasa[TX + J3][TY + L] / 20 * 15 + 3);
                      } else if (M == 3) {
                        ObjecX[ObjecIndex] = (short)((TX + J3) * 30 - (TY + L - 1) * 30 - 32);
                        ObjecY[ObjecIndex] = (short)((TX + J3) * 15 + (TY + L - 1) * 15 - 8 - MapTakasa[TX + J3][TY + L] / 20 * 15 + 3);
                      }
                      // The tile coordinates are stored so that the first pass of a later call on
                      // a nearby tile finds and disables this object.
                      ObjecTX[ObjecIndex] = (short)(TX + J3);
                      ObjecTY[ObjecIndex] = (short)(TY + L);
                      ObjecWX[ObjecIndex] = (short)32;
                      // Flat tiles (low part 0) keep kind 4 with a 32×34 sprite; low parts 1 to 4
                      // go to the else branch and become kind 5.
                      if (MapTakasa[TX + J3][TY + L] % 20 == 0) {
                        ObjecWY[ObjecIndex] = (short)34;
                        ObjecSY[ObjecIndex] = (short)26;
                        // On group-0 road tiles (MapIndex 1, MapData up to 20) a fixed sprite set
                        // is used. Edges 0 and 2 take column 167 and edges 1 and 3 take column
                        // 135. The row depends on the edge and on whether both tile coordinates
                        // are even.
                        if (MapIndex[TX + J3][TY + L] == 1 && MapData[TX + J3][TY + L] <= 20) {
                          if ((TX + J3) % 2 == 0 && (TY + L) % 2 == 0) {
                            if (M == 0 || M == 2) {
                              ObjecCX[ObjecIndex] = (short)167;
                            } else {
                              ObjecCX[ObjecIndex] = (short)135;
                            }
                            if (M == 0 || M == 3) {
                              ObjecCY[ObjecIndex] = (short)0;
                            } else {
                              ObjecCY[ObjecIndex] = (short)68;
                            }
                          } else {
                            if (M == 0 || M == 2) {
                              ObjecCX[ObjecIndex] = (short)167;
                            } else {
                              ObjecCX[ObjecIndex] = (short)135;
                            }
                            if (M == 0 || M == 3) {
                              ObjecCY[ObjecIndex] = (short)34;
                            } else {
                              ObjecCY[ObjecIndex] = (short)102;
                            }
                          }
                        } else {
                          // Elsewhere, the FenceOn value f picks a cell in a sheet of 7 rows of 34
                          // px, with 64 px column pairs. Example f = 9: column (8 / 7) × 64 = 64,
                          // plus 32 for edges 0 and 2; row 8 % 7 × 34 = 34.
                          if (M == 0 || M == 2) {
                            ObjecCX[ObjecIndex] = (short)(32 + (FenceOn(TX + J3, TY + L) - 1) / 7 * 64);
                          } else if (M == 1 || M == 3) {
                            ObjecCX[ObjecIndex] = (short)(0 + (FenceOn(TX + J3, TY + L) - 1) / 7 * 64);
                          }
                          ObjecCY[ObjecIndex] = (short)((FenceOn(TX + J3, TY + L) - 1) % 7 * 34);
                        }
                      } else {
                        // Sloped tiles switch to kind 5 and take their sprite from the MountFence
                        // value m instead, laid out as 4 rows of 48 px. Edges 0 and 2 react only
                        // to slope codes 2 and 4, and edges 1 and 3 only to codes 1 and 3.
                        ObjecSyurui[ObjecIndex] = 5;
                        if (M == 0) {
                          // Code 2 here (code 1 for edges 1 and 3) uses the top 38 px of the 48 px
                          // cell and moves the sprite 4 px up. Code 4 (or 3) uses the bottom 10
                          // px, starting at +38, and moves it 9 px down. Example m = 6: column 5 /
                          // 4 × 64 = 64 (+32 on this side), row 5 % 4 × 48 = 48, or 86 for the
                          // lower part.
                          if (MapTakasa[TX + J3][TY + L] % 20 == 2) {
                            ObjecY[ObjecIndex] = (short)(ObjecY[ObjecIndex] - 4);
                            ObjecWY[ObjecIndex] = (short)38;
                            ObjecSY[ObjecIndex] = (short)21;
                            ObjecCX[ObjecIndex] = (short)(32 + (MountFence(TX + J3, TY + L) - 1) / 4 * 64);
                            ObjecCY[ObjecIndex] = (short)((MountFence(TX + J3, TY + L) - 1) % 4 * 48);
                          } else if (MapTakasa[TX + J3][TY + L] % 20 == 4) {
                            ObjecY[ObjecIndex] = (short)(ObjecY[ObjecIndex] + 9);
                            ObjecWY[ObjecIndex] = 10;
                            ObjecSY[ObjecIndex] = (short)8;
                            ObjecCX[ObjecIndex] = (short)(32 + (MountFence(TX + J3, TY + L) - 1) / 4 * 64);
                            ObjecCY[ObjecIndex] = (short)((MountFence(TX + J3, TY + L) - 1) % 4 * 48 + 38);
                          }
                        } else if (M == 1) {
                          if (MapTakasa[TX + J3][TY + L] % 20 == 1) {
                            ObjecY[ObjecIndex] = (short)(ObjecY[ObjecIndex] - 4);
                            ObjecWY[ObjecIndex] = (short)38;
                            ObjecSY[ObjecIndex] = (short)21;
                            ObjecCX[ObjecIndex] = (short)(0 + (MountFence(TX + J3, TY + L) - 1) / 4 * 64);
                            ObjecCY[ObjecIndex] = (short)((MountFence(TX + J3, TY + L) - 1) % 4 * 48);
                          } else if (MapTakasa[TX + J3][TY + L] % 20 == 3) {
                            ObjecY[ObjecIndex] = (short)(ObjecY[ObjecIndex] + 9);
                            ObjecWY[ObjecIndex] = 10;
                            ObjecSY[ObjecIndex] = (short)8;
                            ObjecCX[ObjecIndex] = (short)(0 + (MountFence(TX + J3, TY + L) - 1) / 4 * 64);
                            ObjecCY[ObjecIndex] = (short)((MountFence(TX + J3, TY + L) - 1) % 4 * 48 + 38);
                          }
                        } else if (M == 2) {
                          if (MapTakasa[TX + J3][TY + L] % 20 == 2) {
                            ObjecY[ObjecIndex] = (short)(ObjecY[ObjecIndex] - 4);
                            ObjecWY[ObjecIndex] = (short)38;
                            ObjecSY[ObjecIndex] = (short)21;
                            ObjecCX[ObjecIndex] = (short)(32 + (MountFence(TX + J3, TY + L) - 1) / 4 * 64);
                            ObjecCY[ObjecIndex] = (short)((MountFence(TX + J3, TY + L) - 1) % 4 * 48);
                          } else if (MapTakasa[TX + J3][TY + L] % 20 == 4) {
                            ObjecY[ObjecIndex] = (short)(ObjecY[ObjecIndex] + 9);
                            ObjecWY[ObjecIndex] = 10;
                            ObjecSY[ObjecIndex] = (short)8;
                            ObjecCX[ObjecIndex] = (short)(32 + (MountFence(TX + J3, TY + L) - 1) / 4 * 64);
                            ObjecCY[ObjecIndex] = (short)((MountFence(TX + J3, TY + L) - 1) % 4 * 48 + 38);
                          }
                        } else if (M == 3) {
                          if (MapTakasa[TX + J3][TY + L] % 20 == 1) {
                            ObjecY[ObjecIndex] = (short)(ObjecY[ObjecIndex] - 4);
                            ObjecWY[ObjecIndex] = (short)38;
                            ObjecSY[ObjecIndex] = (short)21;
                            ObjecCX[ObjecIndex] = (short)(0 + (MountFence(TX + J3, TY + L) - 1) / 4 * 64);
                            ObjecCY[ObjecIndex] = (short)((MountFence(TX + J3, TY + L) - 1) % 4 * 48);
                          } else if (MapTakasa[TX + J3][TY + L] % 20 == 3) {
                            ObjecY[ObjecIndex] = (short)(ObjecY[ObjecIndex] + 9);
                            ObjecWY[ObjecIndex] = 10;
                            ObjecSY[ObjecIndex] = (short)8;
                            ObjecCX[ObjecIndex] = (short)(0 + (MountFence(TX + J3, TY + L) - 1) / 4 * 64);
                            ObjecCY[ObjecIndex] = (short)((MountFence(TX + J3, TY + L) - 1) % 4 * 48 + 38);
                          }
                        }
                      }
                      ObjecBill[ObjecIndex] = (short)0;
                      // ObjecMax is a high-water mark of used slots. Raising it keeps the new slot
                      // inside loops bounded by ObjecMax, and ObjecRefresh flags that the objects
                      // need redrawing.
                      if (ObjecMax <= ObjecIndex) {
                        ObjecMax = ObjecIndex + 1;
                      }
                      ObjecRefresh = 1;
                      RV = 1;
                    }
                  }
                }
              }
              // Post objects are built only on flat group-0 road tiles. MapSame with data 0
              // matches MapIndex 1 with MapData 0 to 19.
              if (MapSame(TX + J3, TY + L, 1, 0) == 1) {
                if (MapTakasa[TX + J3][TY + L] % 20 == 0) {
                  // J stays −1 unless this road tile has no road at y±1 while the whole x+1 or x−1
                  // column from y−1 to y+1 is road (J = 1). J is also set when the tile has no
                  // road at x±1 while the whole y−1 or y+1 row from x−1 to x+1 is road (J = 2).
                  // Later tests overwrite earlier ones, so J = 2 wins when both patterns hold.
                  J = -1;
                  if (MapSame(TX + J3, TY + L + 1, 1, 0) == 0 && MapSame(TX + J3, TY + L - 1, 1, 0) == 0 && MapSame(TX + J3 + 1, TY + L, 1, 0) == 1 && MapSame(TX + J3 + 1, TY + L + 1, 1, 0) == 1 && MapSame(TX + J3 + 1, TY + L - 1, 1, 0) == 1) {
                    J = 1;
                  }
                  if (MapSame(TX + J3, TY + L + 1, 1, 0) == 0 && MapSame(TX + J3, TY + L - 1, 1, 0) == 0 && MapSame(TX + J3 - 1, TY + L, 1, 0) == 1 && MapSame(TX + J3 - 1, TY + L + 1, 1, 0) == 1 && MapSame(TX + J3 - 1, TY + L - 1, 1, 0) == 1) {
                    J = 1;
                  }
                  if (MapSame(TX + J3 + 1, TY + L, 1, 0) == 0 && MapSame(TX + J3 - 1, TY + L, 1, 0) == 0 && MapSame(TX + J3, TY + L - 1, 1, 0) == 1 && MapSame(TX + J3 - 1, TY + L - 1, 1, 0) == 1 && MapSame(TX + J3 + 1, TY + L - 1, 1, 0) == 1) {
                    J = 2;
                  }
                  if (MapSame(TX + J3 + 1, TY + L, 1, 0) == 0 && MapSame(TX + J3 - 1, TY + L, 1, 0) == 0 && MapSame(TX + J3, TY + L + 1, 1, 0) == 1 && MapSame(TX + J3 - 1, TY + L + 1, 1, 0) == 1 && MapSame(TX + J3 + 1, TY + L + 1, 1, 0) == 1) {
                    J = 2;
                  }
                  if (J >= 0) {
                    ObjecIndex = NewObjec();
                    if (ObjecIndex >= 0) {
                      ObjecEnabled[ObjecIndex] = 1;
                      ObjecVisible[ObjecIndex] = 1;
                      ObjecKentiku[ObjecIndex] = 0;
                      ObjecSyurui[ObjecIndex] = 4;
                      // J 1 and J 2 use 13×25 sprites at columns 199 and 212, each with its own
                      // pixel offset.
                      if (J == 1) {
                        ObjecX[ObjecIndex] = (short)((TX + J3) * 30 - 30 - (TY + L - 1) * 30 + 38);
                        ObjecY[ObjecIndex] = (short)((TX + J3) * 15 + 15 + (TY + L - 1) * 15 - 12 - MapTakasa[TX + J3][TY + L] / 20 * 15 + 3);
                        ObjecCX[ObjecIndex] = (short)199;
                        ObjecCY[ObjecIndex] = (short)0;
                      } else {
                        ObjecX[ObjecIndex] = (short)((TX + J3) * 30 - 30 - (TY + L - 1) * 30 + 27);
                        ObjecY[ObjecIndex] = (short)((TX + J3) * 15 + 15 + (TY + L - 1) * 15 - 21 - MapTakasa[TX + J3][TY + L] / 20 * 15 + 3);
                        ObjecCX[ObjecIndex] = (short)212;
                        ObjecCY[ObjecIndex] = (short)0;
                      }
                      ObjecWX[ObjecIndex] = (short)13;
                      ObjecWY[ObjecIndex] = (short)25;
                      ObjecSY[ObjecIndex] = (short)25;
                      ObjecTX[ObjecIndex] = (short)(TX + J3);
                      ObjecTY[ObjecIndex] = (short)(TY + L);
                      ObjecBill[ObjecIndex] = (short)0;
                      if (ObjecMax <= ObjecIndex) {
                        ObjecMax = ObjecIndex + 1;
                      }
                      ObjecRefresh = 1;
                    }
                  }
                }
              }
              // && binds tighter than ||, so the test is MapIndex 0, or MapIndex 3 with mode 5 for
              // the building found by mapping MapData through BillKentiku into KentikuMode.
              if (MapIndex[TX + J3][TY + L] == 0 || MapIndex[TX + J3][TY + L] == 3 && KentikuMode[BillKentiku[MapData[TX + J3][TY + L]]] == 5) {
                if (MapTakasa[TX + J3][TY + L] % 20 == 0) {
                  // On a flat tile, each direct neighbour with the matching slope code adds one
                  // piece through AddObjec: code 3 at y−1, 2 at x+1, 1 at y+1, 4 at x−1. Each
                  // piece gets the fence-edge screen formula, sprite values from row 102 and the
                  // tile coordinates. The outer margin keeps these ±1 reads in range.
                  if (MapTakasa[TX + J3][TY + L - 1] % 20 == 3) {
                    AddObjec((TX + J3) * 30 - (TY + L - 1) * 30 - 1, (TX + J3) * 15 + (TY + L - 1) * 15 - 8 - MapTakasa[TX + J3][TY + L] / 20 * 15 + 3, 32, 102, 32, 34, 26, 0, 4, TX + J3, TY + L, 1);
                  }
                  if (MapTakasa[TX + J3 + 1][TY + L] % 20 == 2) {
                    AddObjec((TX + J3) * 30 + 30 - (TY + L - 1) * 30 - 32 + 1, (TX + J3) * 15 + 15 + (TY + L - 1) * 15 - 8 - MapTakasa[TX + J3][TY + L] / 20 * 15 + 3, 0, 102, 32, 34, 26, 0, 4, TX + J3, TY + L, 1);
                  }
                  if (MapTakasa[TX + J3][TY + L + 1] % 20 == 1) {
                    AddObjec((TX + J3) * 30 - (TY + L - 1) * 30 - 32 + 1, (TX + J3) * 15 + (TY + L - 1) * 15 + 7 - 1 - MapTakasa[TX + J3][TY + L] / 20 * 15 + 3, 32, 102, 32, 33, 26, 0, 4, TX + J3, TY + L, 1);
                  }
                  if (MapTakasa[TX + J3 - 1][TY + L] % 20 == 4) {
                    AddObjec((TX + J3) * 30 - (TY + L - 1) * 30 - 32, (TX + J3) * 15 + (TY + L - 1) * 15 - 7 - 1 - MapTakasa[TX + J3][TY + L] / 20 * 15 + 3, 0, 102, 32, 34, 26, 0, 4, TX + J3, TY + L, 1);
                  }
                }
              }
              // On MapIndex 0 tiles, slope codes 6 and 11 each add a piece with sprite values 71,
              // 126, 64, 12, 11, differing only by 1 px in Y. Codes 9 and 10 add a piece with 65,
              // 102, 5, 36, 18, differing by 2 px in X.
              if (MapIndex[TX + J3][TY + L] == 0 && MapTakasa[TX + J3][TY + L] % 20 == 6) {
                AddObjec((TX + J3) * 30 - (TY + L - 1) * 30 - 32, (TX + J3) * 15 + (TY + L - 1) * 15 - MapTakasa[TX + J3][TY + L] / 20 * 15 + 4, 71, 126, 64, 12, 11, 0, 4, TX + J3, TY + L, 1);
              }
              if (MapIndex[TX + J3][TY + L] == 0 && MapTakasa[TX + J3][TY + L] % 20 == 11) {
                AddObjec((TX + J3) * 30 - (TY + L - 1) * 30 - 32, (TX + J3) * 15 + (TY + L - 1) * 15 - MapTakasa[TX + J3][TY + L] / 20 * 15 + 3, 71, 126, 64, 12, 11, 0, 4, TX + J3, TY + L, 1);
              }
              if (MapIndex[TX + J3][TY + L] == 0 && MapTakasa[TX + J3][TY + L] % 20 == 9) {
                AddObjec((TX + J3) * 30 - (TY + L - 1) * 30 - 4, (TX + J3) * 15 + (TY + L - 1) * 15 - MapTakasa[TX + J3][TY + L] / 20 * 15 - 8 - 1, 65, 102, 5, 36, 18, 0, 4, TX + J3, TY + L, 1);
              }
              if (MapIndex[TX + J3][TY + L] == 0 && MapTakasa[TX + J3][TY + L] % 20 == 10) {
                AddObjec((TX + J3) * 30 - (TY + L - 1) * 30 - 2, (TX + J3) * 15 + (TY + L - 1) * 15 - MapTakasa[TX + J3][TY + L] / 20 * 15 - 8 - 1, 65, 102, 5, 36, 18, 0, 4, TX + J3, TY + L, 1);
              }
            }
          }
        }
      }
      return RV;
    }
    /// <summary>
    ///      自分ロードシミュレート
    ///    [メソッド説明]
    ///      マップチップの自分作った道のシミュレート
    /// 
    /// </summary >
    /// <param name="TX">          対象Ｘ
    /// </param >
    /// <param name="TY">          対象Ｙ
    /// </param >
    /// <param name="TIndex">       対象の種類
    /// </param >
    /// <param name="TMode">        モード
    /// 
    ///                      0:置く 1:壊す 2:道種類
    /// </param >
    public int SimMyRoad(int TX, int TY, int TIndex, int TMode) {
      int RV;
      int TS;
      RV = 0;
      // TS is the value written for this road kind and also its group key. TIndex n > 0 gives 20 +
      // 20n (n = 2 → 60), so each kind owns one 20-wide MapData block. Kind 0 uses 5, which
      // MapSame groups with MapData 0 to 19.
      TS = 20 + TIndex * 20;
      if (TIndex == 0) {
        TS = 5;
      }
      // Same two-cell margin as SimFence; outside it nothing changes and 0 is returned.
      if (TX >= 2 && TY >= 2 && TX < MapMaxX - 2 && TY < MapMaxY - 2) {
        // Mode 2 runs the same tests as mode 0 but writes nothing and skips the re-shape pass. RV
        // = 1 then only reports that placing would succeed.
        if (TMode == 0 || TMode == 2) {
          if (MapIndex[TX][TY] == 0 || MapIndex[TX][TY] == 1) {
            // && binds tighter than ||. Kind 0 is refused only when MapData is already exactly 5,
            // so a shaped group-0 tile is reset to 5 and re-shaped. Other kinds are refused
            // anywhere in their block, for example 40 to 59 for TIndex 1. The tile must also hold
            // MapIndex 0 or 1 and have a slope code of 0 to 4.
            if (TIndex == 0 && MapData[TX][TY] != TS || TIndex > 0 && MapData[TX][TY] / 20 != TS / 20) {
              if (MapTakasa[TX][TY] % 20 <= 4) {
                if (TMode == 0) {
                  MapIndex[TX][TY] = 1;
                  if (TIndex == 0) {
                    MapData[TX][TY] = 5;
                  } else {
                    MapData[TX][TY] = (short)TS;
                  }
                }
                RV = 1;
              }
            }
          }
        } else if (TMode == 1) {
          // Removal accepts only MapIndex 1 tiles whose data is below 20 or at least 40, so data
          // 20 to 39 is left alone. A removed tile reverts to MapIndex 0 with MapData 1, and RV =
          // 2.
          if (MapIndex[TX][TY] == 1) {
            if (MapData[TX][TY] < 20 || MapData[TX][TY] >= 40) {
              MapIndex[TX][TY] = 0;
              MapData[TX][TY] = 1;
              RV = 2;
            }
          }
        }
        // Re-shape pass for modes 0 and 1 over the 3×3 block: each tile in TS's group gets a shape
        // value from its same-group neighbours. Only TS's group is touched, so after a removal
        // only neighbours of the passed kind are updated. The removed tile no longer matches and
        // is skipped.
        if (TMode == 0 || TMode == 1) {
          for (int J = -1; J <= 1; J++) {
            for (int K = -1; K <= 1; K++) {
              if (TX + J >= 0 && TY + K >= 0 && TX + J < MapMaxX - 1 && TY + K < MapMaxY - 1) {
                if (MapSame(TX + J, TY + K, 1, TS) == 1) {
                  // The catch swallows any exception from one tile's checks, such as an
                  // out-of-range index from the reads two tiles out. Values assigned before the
                  // exception stay, and the loop moves on to the next tile.
                  try {
                    // Tests run in order and each later match overwrites the earlier value, so the
                    // last true test decides. One neighbour gives 4 (at y±1) or 5 (at x±1), two
                    // perpendicular neighbours give 6 to 9, three give 12 to 15, all four give 10.
                    // Then 16 and 17 cover patterns reaching two tiles out along x or y. A tile
                    // with no same-group neighbour keeps its data. Example: neighbours only at x+1
                    // and y+1 give 4, then 5, then 8.
                    if (TIndex == 0) {
                      if (MapSame(TX + J, TY + K + 1, 1, TS) == 1) {
                        MapData[TX + J][TY + K] = 4;
                      }
                      if (MapSame(TX + J, TY + K - 1, 1, TS) == 1) {
                        MapData[TX + J][TY + K] = 4;
                      }
                      if (MapSame(TX + J + 1, TY + K, 1, TS) == 1) {
                        MapData[TX + J][TY + K] = 5;
                      }
                      if (MapSame(TX + J - 1, TY + K, 1, TS) == 1) {
                        MapData[TX + J][TY + K] = 5;
                      }
                      if (MapSame(TX + J, TY + K - 1, 1, TS) == 1 && MapSame(TX + J + 1, TY + K, 1, TS) == 1) {
                        MapData[TX + J][TY + K] = 6;
                      }
                      if (MapSame(TX + J, TY + K + 1, 1, TS) == 1 && MapSame(TX + J - 1, TY + K, 1, TS) == 1) {
                        MapData[TX + J][TY + K] = 7;
                      }
                      if (MapSame(TX + J, TY + K + 1, 1, TS) == 1 && MapSame(TX + J + 1, TY + K, 1, TS) == 1) {
                        MapData[TX + J][TY + K] = 8;
                      }
                      if (MapSame(TX + J, TY + K - 1, 1, TS) == 1 && MapSame(TX + J - 1, TY + K, 1, TS) == 1) {
                        MapData[TX + J][TY + K] = 9;
                      }
                      if (MapSame(TX + J - 1, TY + K, 1, TS) == 1 && MapSame(TX + J + 1, TY + K, 1, TS) == 1 && MapSame(TX + J, TY + K + 1, 1, TS) == 1) {
                        MapData[TX + J][TY + K] = 12;
                      }
                      if (MapSame(TX + J, TY + K - 1, 1, TS) == 1 && MapSame(TX + J, TY + K + 1, 1, TS) == 1 && MapSame(TX + J + 1, TY + K, 1, TS) == 1) {
                        MapData[TX + J][TY + K] = 13;
                      }
                      if (MapSame(TX + J - 1, TY + K, 1, TS) == 1 && MapSame(TX + J, TY + K + 1, 1, TS) == 1 && MapSame(TX + J, TY + K - 1, 1, TS) == 1) {
                        MapData[TX + J][TY + K] = 14;
                      }
                      if (MapSame(TX + J - 1, TY + K, 1, TS) == 1 && MapSame(TX + J + 1, TY + K, 1, TS) == 1 && MapSame(TX + J, TY + K - 1, 1, TS) == 1) {
                        MapData[TX + J][TY + K] = 15;
                      }
                      if (MapSame(TX + J + 1, TY + K, 1, TS) == 1 && MapSame(TX + J - 1, TY + K, 1, TS) == 1 && MapSame(TX + J, TY + K - 1, 1, TS) == 1 && MapSame(TX + J, TY + K + 1, 1, TS) == 1) {
                        MapData[TX + J][TY + K] = 10;
                      }
                      if (MapSame(TX + J + 1, TY + K, 1, TS) == 1 && MapSame(TX + J + 1, TY + K - 1, 1, TS) == 1 && MapSame(TX + J + 2, TY + K, 1, TS) == 1 && MapSame(TX + J, TY + K - 1, 1, TS) != 1 && MapSame(TX + J, TY + K + 1, 1, TS) != 1) {
                        MapData[TX + J][TY + K] = 16;
                      }
                      if (MapSame(TX + J - 1, TY + K, 1, TS) == 1 && MapSame(TX + J - 1, TY + K - 1, 1, TS) == 1 && MapSame(TX + J - 2, TY + K, 1, TS) == 1 && MapSame(TX + J, TY + K - 1, 1, TS) != 1 && MapSame(TX + J, TY + K + 1, 1, TS) != 1) {
                        MapData[TX + J][TY + K] = 16;
                      }
                      if (MapSame(TX + J, TY + K + 1, 1, TS) == 1 && MapSame(TX + J - 1, TY + K + 1, 1, TS) == 1 && MapSame(TX + J, TY + K + 2, 1, TS) == 1 && MapSame(TX + J - 1, TY + K, 1, TS) != 1 && MapSame(TX + J + 1, TY + K, 1, TS) != 1) {
                        MapData[TX + J][TY + K] = 17;
                      }
                      if (MapSame(TX + J, TY + K - 1, 1, TS) == 1 && MapSame(TX + J - 1, TY + K - 1, 1, TS) == 1 && MapSame(TX + J, TY + K - 2, 1, TS) == 1 && MapSame(TX + J - 1, TY + K, 1, TS) != 1 && MapSame(TX + J + 1, TY + K, 1, TS) != 1) {
                        MapData[TX + J][TY + K] = 17;
                      }
                    } else {
                      // Other kinds use the same neighbour tests with offsets added to TS. One
                      // neighbour gives 0 (along y) or 1 (along x); two perpendicular neighbours
                      // give 4, 5, 6 or 12; three give 8, 9, 10 or 13; four give 2. Every offset
                      // is below 20, so the tile stays in TS's block and keeps matching MapSame.
                      // Example: TS 40 with all four neighbours gives 42.
                      if (MapSame(TX + J, TY + K + 1, 1, TS) == 1) {
                        MapData[TX + J][TY + K] = (short)(0 + TS);
                      }
                      if (MapSame(TX + J, TY + K - 1, 1, TS) == 1) {
                        MapData[TX + J][TY + K] = (short)(0 + TS);
                      }
                      if (MapSame(TX + J + 1, TY + K, 1, TS) == 1) {
                        MapData[TX + J][TY + K] = (short)(1 + TS);
                      }
                      if (MapSame(TX + J - 1, TY + K, 1, TS) == 1) {
                        MapData[TX + J][TY + K] = (short)(1 + TS);
                      }
                      if (MapSame(TX + J, TY + K - 1, 1, TS) == 1 && MapSame(TX + J + 1, TY + K, 1, TS) == 1) {
                        MapData[TX + J][TY + K] = (short)(4 + TS);
                      }
                      if (MapSame(TX + J, TY + K + 1, 1, TS) == 1 && MapSame(TX + J - 1, TY + K, 1, TS) == 1) {
                        MapData[TX + J][TY + K] = (short)(5 + TS);
                      }
                      if (MapSame(TX + J, TY + K + 1, 1, TS) == 1 && MapSame(TX + J + 1, TY + K, 1, TS) == 1) {
                        MapData[TX + J][TY + K] = (short)(6 + TS);
                      }
                      if (MapSame(TX + J, TY + K - 1, 1, TS) == 1 && MapSame(TX + J - 1, TY + K, 1, TS) == 1) {
                        MapData[TX + J][TY + K] = (short)(12 + TS);
                      }
                      if (MapSame(TX + J - 1, TY + K, 1, TS) == 1 && MapSame(TX + J + 1, TY + K, 1, TS) == 1 && MapSame(TX + J, TY + K + 1, 1, TS) == 1) {
                        MapData[TX + J][TY + K] = (short)(8 + TS);
                      }
                      if (MapSame(TX + J, TY + K - 1, 1, TS) == 1 && MapSame(TX + J, TY + K + 1, 1, TS) == 1 && MapSame(TX + J + 1, TY + K, 1, TS) == 1) {
                        MapData[TX + J][TY + K] = (short)(9 + TS);
                      }
                      if (MapSame(TX + J - 1, TY + K, 1, TS) == 1 && MapSame(TX + J, TY + K + 1, 1, TS) == 1 && MapSame(TX + J, TY + K - 1, 1, TS) == 1) {
                        MapData[TX + J][TY + K] = (short)(10 + TS);
                      }
                      if (MapSame(TX + J - 1, TY + K, 1, TS) == 1 && MapSame(TX + J + 1, TY + K, 1, TS) == 1 && MapSame(TX + J, TY + K - 1, 1, TS) == 1) {
                        MapData[TX + J][TY + K] = (short)(13 + TS);
                      }
                      if (MapSame(TX + J + 1, TY + K, 1, TS) == 1 && MapSame(TX + J - 1, TY + K, 1, TS) == 1 && MapSame(TX + J, TY + K - 1, 1, TS) == 1 && MapSame(TX + J, TY + K + 1, 1, TS) == 1) {
                        MapData[TX + J][TY + K] = (short)(2 + TS);
                      }
                    }
                  } catch (System.Exception) {
                  }
                }
              }
            }
          }
        }
      }
      return RV;
    }
    /// <summary>
    ///      マップ同じフラグ
    ///    [メソッド説明]
    ///      マップ構造とマップデータが同じかどうか確認
    /// 
    /// </summary >
    /// <param name="TX">           Ｘ
    /// </param >
    /// <param name="TY">           Ｙ
    /// </param >
    /// <param name="TIndex">       チェックする構造
    /// </param >
    /// <param name="TData">        チェックするデータ
    /// </param >
    public static int MapSame(int TX, int TY, int TIndex, int TData) {
      int RV;
      RV = 0;
      // Returns 1 when MapIndex at (TX, TY) equals TIndex and MapData falls in the same 20-wide
      // block as TData, using truncating division. TData 45 and MapData 52 both give 40 and match;
      // MapData 60 does not. For TData under 20 the block is 0, which C# truncation toward zero
      // also gives for MapData −19 to 19. Indices are not checked, so a position outside the
      // arrays throws IndexOutOfRangeException.
      if (MapIndex[TX][TY] == TIndex && MapData[TX][TY] / 20 * 20 == TData / 20 * 20) {
        RV = 1;
      }
      return RV;
    }
  }
}
