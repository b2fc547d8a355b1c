/*
 * Runs the town simulation on parallel static arrays indexed by building (Bill*), screen object
 * (Objec*), walking resident (Human*), resident record (Zyumin*) and map tile. On the map,
 * MapIndex 0 is free ground, 1 road, 2 water and 3 building, and for a building tile MapData holds
 * the building's index. SimKentiku claims a free building slot and enough free object slots,
 * stamps the footprint onto the map and sets the sprites through SetBillKouzi or SetBillFinished;
 * a house also gets a resident through NewHuman. RemoveBill and SimChange undo or rework what
 * SimKentiku set up. MapNedan, SerchMawari, BillNinki and FindNear scan the square around a tile,
 * money moves through Calcu, and NewGameStart resets all state and lays out a seeded map.
 */
using System;
using bririlin.unity.util;

namespace form
{
    // The town's simulation helpers: money, buildings on the map, residents, land prices, research.
    public partial class GameForm
    {
        // window cursor saved by SaveForm, by window number (ModeForm)
        private static readonly int[][] savedForms_ = new int[128][];

        // construction sprite per BillKouzi stage: row in imgKouzi and height (drawing: GameFormDrawMap.cs)
        private static readonly int[] KOUZI_CY_ = { 143, 143, 88, 41, 0 };
        /// <summary>
        /// SetBillKouzi reads entries 1 to 4 of both tables by stage. Any other stage falls back to
        /// row 198 and height 45.
        /// </summary>
        private static readonly int[] KOUZI_WY_ = { 53, 53, 55, 47, 41 };

        // the resident NewGameStart moves into the first house (-1: chosen by NewZyumin)
        private static int newZyumin_ = -1;

        /// <summary>
        /// A bound of zero or less returns 0 instead of reaching NextInt, so callers can pass the
        /// size of an empty candidate list.
        /// </summary>
        internal static int Rndm(int n)
        {
            if (n <= 0) {
                return 0;
            }
            return Rnd.NextInt(n);
        }

        internal static void Print(object s)
        {
            Log.Info(s);
        }

        // books money into Shikin and the income/expense table SyusiList[kind][0 income|1 expense][0 year|1 month|2 week]
        internal static void Calcu(int amount, int kind)
        {
            // The money balance always changes, even when kind is out of range. Only the table is
            // guarded.
            Shikin += amount;
            if (kind < 0 || kind >= SyusiList.Length || amount == 0) {
                return;
            }
            // Income goes to column 0 and spending to column 1, as a positive value. Example:
            // Calcu(-300, 5) lowers Shikin by 300 and adds 300 to each period entry of
            // SyusiList[5][1].
            int side = amount > 0 ? 0 : 1;
            int v = amount > 0 ? amount : -amount;
            for (int m = 0; m < SyusiList[kind][side].Length; m++) {
                SyusiList[kind][side][m] += v;
            }
        }

        // ---------------------------------------------------------------- objects

        internal static int NewObjec()
        {
            // First-fit search. The slot is reset but not marked enabled, so the caller must set
            // ObjecEnabled to 1 before the next call, or the same slot comes back. Returns -1 when
            // every slot is taken.
            for (int i = 0; i < ObjecEnabled.Length; i++) {
                if (ObjecEnabled[i] == 0) {
                    ObjecVisible[i] = 0;
                    ObjecHanten[i] = 0;
                    ObjecHuman[i] = -1;
                    ObjecKentiku[i] = 0;
                    ObjecBill[i] = 0;
                    ObjecTakasa[i] = 0;
                    ObjecCX[i] = 0;
                    ObjecCY[i] = 0;
                    for (int k = 0; k < ObjecFukidasiTime[i].Length; k++) {
                        ObjecFukidasiTime[i][k] = 0;
                    }
                    return i;
                }
            }
            return -1;
        }

        internal static void AddObjec(int x, int y, int cx, int cy, int wx, int wy, int sy, int bill, int syurui, int tx, int ty, int visible)
        {
            // When every object slot is taken, nothing is added and the caller gets no signal.
            int o = NewObjec();
            if (o < 0) {
                return;
            }
            // ObjecIndex keeps the slot just filled, so the caller can reach the new object.
            ObjecIndex = o;
            ObjecEnabled[o] = 1;
            ObjecVisible[o] = (sbyte)visible;
            ObjecSyurui[o] = (sbyte)syurui;
            ObjecBill[o] = (short)bill;
            ObjecX[o] = x;
            ObjecY[o] = y;
            ObjecCX[o] = (short)cx;
            ObjecCY[o] = (short)cy;
            ObjecWX[o] = (short)wx;
            ObjecWY[o] = (short)wy;
            ObjecSY[o] = (short)sy;
            ObjecTX[o] = (short)tx;
            ObjecTY[o] = (short)ty;
            // ObjecMax is a high-water mark, one past the highest slot ever used. It is never
            // lowered here.
            if (ObjecMax <= o) {
                ObjecMax = o + 1;
            }
            ObjecRefresh = 1;
        }

        // speech bubble / effect slot of an object: 0 text, 1 parameter, 2 research, 3 money or skill, 4 money
        internal static void CallFuki(int slot, int index, int plus, int endTime, int objec)
        {
            // Out-of-range objects or slots are ignored, so callers may pass -1 for "no object".
            if (objec < 0 || objec >= ObjecEnabled.Length || slot < 0 || slot >= ObjecFukidasiTime[objec].Length) {
                return;
            }
            // A time of 1 starts the bubble, and Now counts up from 0.
            ObjecFukidasiTime[objec][slot] = 1;
            ObjecFukidasiIndex[objec][slot] = (short)index;
            ObjecFukidasiPlus[objec][slot] = plus;
            ObjecFukidasiEndTime[objec][slot] = (short)endTime;
            ObjecFukidasiNow[objec][slot] = 0;
            // The skill bubble (slot 3, index 4) on a resident's object starts from that
            // resident's current job skill instead of 0. HumanAction raises it at its 80th tick.
            if (slot == 3 && index == 4 && ObjecSyurui[objec] == 0 && ObjecHuman[objec] >= 0) {
                ObjecFukidasiNow[objec][slot] = JobSkill[ZyuminJobIndex[HumanZyumin[ObjecHuman[objec]]]];
            }
        }

        // ---------------------------------------------------------------- map

        private static bool InMap(int x, int y)
        {
            // Keeps a two-tile border out of play. Example: with MapMaxX 50, x runs from 2 to 47.
            return x >= 2 && y >= 2 && x < MapMaxX - 2 && y < MapMaxY - 2;
        }

        private static int TileSX(int x, int y)
        {
            // Isometric projection onto a 60×30 pixel diamond: x steps move right and down, y
            // steps move left and down. Example: tile (3,1) gives 90 − 30 = 60.
            return x * 30 - y * 30;
        }

        private static int TileSY(int x, int y)
        {
            // Height counts in steps of 20 units, and each step lifts the tile 15 px, with integer
            // division. Example: tile (3,1) at height 40 gives 45 + 15 − 30 = 30; at height 39 it
            // gives 45.
            return x * 15 + y * 15 - MapTakasa[x][y] / 20 * 15;
        }

        // the tiles a building of shape katati covers from its base tile (as CheckBuild tests them)
        private static int FootCount(int katati)
        {
            // Shape 0 covers one tile, shapes 1 and 2 two tiles, and shape 3 a 2×2 block. FootX
            // and FootY list the tiles in order i = 0 to count − 1.
            return katati == 3 ? 4 : (katati == 1 || katati == 2 ? 2 : 1);
        }

        private static int FootX(int katati, int x, int i)
        {
            // Tile i=1 of every shape except 2 lies at x−1, and so does i=3. Example for shape 3:
            // (x,y), (x−1,y), (x,y−1), (x−1,y−1).
            return (i == 1 && katati != 2) || i == 3 ? x - 1 : x;
        }

        private static int FootY(int katati, int x, int y, int i)
        {
            // Shape 2 goes one tile up in y where shape 1 goes one tile left in x. The other
            // parameter only keeps both helpers on the same signature.
            return (i == 1 && katati == 2) || i == 2 || i == 3 ? y - 1 : y;
        }

        // land price of a tile (万)
        internal static int MapNedan(int x, int y)
        {
            // Tiles on the border have no price at all.
            if (x < 2 || y < 2 || x >= MapMaxX - 2 || y >= MapMaxY - 2) {
                return 0;
            }
            // The base is 10, plus 2 per whole height step. Example: height 45 gives 10 + 2×2 =
            // 14.
            int price = 10 + MapTakasa[x][y] / 20 * 2;
            // A tile under a building remembers its own building, so that building neither raises
            // its own price through the neighbour scan nor falls out of the specialty bonus below.
            int here = MapIndex[x][y] == 3 ? MapData[x][y] : -1;
            for (int dx = -3; dx <= 3; dx++) {
                for (int dy = -3; dy <= 3; dy++) {
                    int tx = x + dx;
                    int ty = y + dy;
                    if (!InMap(tx, ty)) {
                        continue;
                    }
                    // The 7×7 square around the tile is scanned. near marks the inner 3×3, which
                    // counts double or, for roads, counts at all.
                    int near = Math.Abs(dx) <= 1 && Math.Abs(dy) <= 1 ? 1 : 0;
                    // Roads count only when near. The road kind is MapData/20: kind 1 adds 2, kind
                    // 0 adds 4, kind 5 adds 3, and other kinds add 3 + 2×kind (kind 2 adds 7).
                    if (MapIndex[tx][ty] == 1 && near == 1) {
                        int kind = MapData[tx][ty] / 20;
                        price += kind == 1 ? 2 : (kind == 0 ? 4 : (kind == 5 ? 3 : 3 + kind * 2));
                    } else if (MapIndex[tx][ty] == 2) {
                        price += near == 1 ? 3 : 1;
                    } else if (MapIndex[tx][ty] == 3) {
                        int b = MapData[tx][ty];
                        // Buildings still under construction and disabled slots are skipped. There
                        // is no seen list here, so every tile of a multi-tile neighbour counts
                        // separately.
                        if (b == here || BillEnabled[b] == 0 || BillKouzi[b] != 0) {
                            continue;
                        }
                        int k = BillKentiku[b];
                        int m = KentikuMode[k];
                        // Neighbours of modes 4, 5 and 6 add 2 plus their base price, doubled when
                        // near. Any other building adds 1, or 2 when near.
                        if (m == 4 || m == 5 || m == 6) {
                            price += (2 + KentikuHanbai[k][0]) * (near + 1);
                        } else {
                            price += 1 + near;
                        }
                    }
                }
            }
            // For a tile under a building, the largest SenmonUpMap among that building's
            // specialties raises the price by that percent, and each use of an item
            // (BillItemKaisu) adds 3.
            if (here >= 0 && BillEnabled[here] > 0) {
                int up = 0;
                for (int s = 0; s < BillSenmon[here].Length; s++) {
                    if (BillSenmon[here][s] > 0) {
                        up = Math.Max(up, SenmonUpMap[s]);
                    }
                }
                price += price * up / 100 + BillItemKaisu[here] * 3;
            }
            // Town size scales the result in tenths. Example: a flat tile with one near water tile
            // has price 13, and with TownScale 5 the result is 13×15/10 = 19.
            return price * (10 + TownScale) / 10;
        }

        // cost of clearing a tile
        internal static int HakaiCost(int x, int y)
        {
            // Free ground, and any tile off the playable area, costs nothing to clear.
            if (!InMap(x, y)) {
                return 0;
            }
            if (MapIndex[x][y] == 1) {
                return 2;
            }
            if (MapIndex[x][y] == 2) {
                return 5;
            }
            if (MapIndex[x][y] == 3) {
                // A building costs a tenth of its construction cost, never below 5. Example: a
                // cost of 120 gives 12, and a cost of 30 gives 5.
                return Math.Max(5, (int)KentikuHiyou[BillKentiku[MapData[x][y]]] / 10);
            }
            return 0;
        }

        // how many tiles of the 3x3 around (x,y) are free ground the land can be raised on
        internal static int TakasaSyuui(int x, int y)
        {
            // The centre tile counts too, so the result runs from 0 to 9. Tiles outside InMap
            // never count.
            int n = 0;
            for (int dx = -1; dx <= 1; dx++) {
                for (int dy = -1; dy <= 1; dy++) {
                    if (InMap(x + dx, y + dy) && MapIndex[x + dx][y + dy] == 0) {
                        n++;
                    }
                }
            }
            return n;
        }

        // water: 0 dig a pond, 1 fill it in
        internal static void SimMizu(int x, int y, int mode)
        {
            if (!InMap(x, y)) {
                return;
            }
            if (mode == 0) {
                // A pond can be dug only on free ground whose height is a whole number of 20-unit
                // steps.
                if (MapIndex[x][y] != 0 || MapTakasa[x][y] % 20 != 0) {
                    AddMessage(1, -1, "そこには建てられません");
                    return;
                }
                // The price is the construction cost of the kentiku registered under point 12. It
                // is booked as spending of kind 5.
                int cost = KentikuHiyou[KentikuPointIndex[12]];
                if (cost > Shikin) {
                    AddMessage(1, -1, "資金が足りません");
                    return;
                }
                Calcu(-cost, 5);
                MapIndex[x][y] = 2;
                MapData[x][y] = 0;
            } else if (MapIndex[x][y] == 2) {
                MapIndex[x][y] = 0;
                MapData[x][y] = 1;
            }
            // The map is redrawn on every in-map call of either mode that is not refused above,
            // even when mode 1 found no water to fill.
            MapDrawFlag = 0;
            ResetOffscreen();
        }

        // what is around (x,y): MawariList (tiles and buildings by kind) and KaishaPMawari (buildings by point)
        internal static void SerchMawari(int x, int y, int mode)
        {
            // Both result arrays are cleared first, so each call replaces the previous answer.
            for (int i = 0; i < MawariList.Length; i++) {
                MawariList[i] = 0;
            }
            for (int i = 0; i < KaishaPMawari.Length; i++) {
                KaishaPMawari[i] = 0;
            }
            // The building standing on (x,y) is left out of the counts, so a building does not see
            // itself.
            int here = InMap(x, y) && MapIndex[x][y] == 3 ? MapData[x][y] : -1;
            // seen is sized to all building slots, so each neighbouring building counts once,
            // however many tiles it covers.
            int[] seen = new int[BillEnabled.Length];
            // Mode 2 scans a 7×7 square. Every other mode scans 5×5.
            int r = mode == 2 ? 3 : 2;
            for (int dx = -r; dx <= r; dx++) {
                for (int dy = -r; dy <= r; dy++) {
                    int tx = x + dx;
                    int ty = y + dy;
                    if (!InMap(tx, ty)) {
                        continue;
                    }
                    int idx = MapIndex[tx][ty];
                    if (idx == 0) {
                        MawariList[0]++;
                    } else if (idx == 1) {
                        MawariList[1]++;
                        // MawariList[1] counts every road tile in range. Entries 8 to 11 count
                        // only the road kinds 1, 0, 2 and 3 in the inner 3×3.
                        if (Math.Abs(dx) <= 1 && Math.Abs(dy) <= 1) {
                            int kind = MapData[tx][ty] / 20;
                            if (kind == 1) {
                                MawariList[8]++;
                            } else if (kind == 0) {
                                MawariList[9]++;
                            } else if (kind == 2) {
                                MawariList[10]++;
                            } else if (kind == 3) {
                                MawariList[11]++;
                            }
                        }
                    } else if (idx == 2) {
                        // Water goes to entry 3. Buildings of mode 1 to 4 go to entries 4 to 7 (3
                        // + mode), so the two never share a counter.
                        MawariList[3]++;
                    } else if (idx == 3) {
                        int b = MapData[tx][ty];
                        // Buildings still under construction do count here, unlike in MapNedan.
                        if (b == here || BillEnabled[b] == 0 || seen[b] != 0) {
                            continue;
                        }
                        seen[b] = 1;
                        int k = BillKentiku[b];
                        // KaishaPMawari is indexed by kentiku point and counts buildings of every
                        // mode. MawariList only sorts modes 1 to 5.
                        KaishaPMawari[KentikuPoint[k]]++;
                        int m = KentikuMode[k];
                        if (m == 5) {
                            MawariList[2]++;
                        } else if (m >= 1 && m <= 4) {
                            MawariList[3 + m]++;
                        }
                    }
                }
            }
        }

        // ---------------------------------------------------------------- buildings

        private static int FreeObjecCount()
        {
            int n = 0;
            for (int i = 0; i < ObjecEnabled.Length; i++) {
                if (ObjecEnabled[i] == 0) {
                    n++;
                }
            }
            return n;
        }

        private static int PlusObjecCount(int k)
        {
            // Shapes 1 and 2 need one extra object for the second half of their sprite (see
            // SetBillFinished). Each KenPlus entry with the kentiku's point adds one more.
            // Example: shape 1 with two matching entries needs 3.
            int n = KentikuKatati[k] == 1 || KentikuKatati[k] == 2 ? 1 : 0;
            for (int j = 0; j < KenPlusMax; j++) {
                if (KenPlusPoint[j] == KentikuPoint[k]) {
                    n++;
                }
            }
            return n;
        }

        // the resident who moves into a new house: the one ZyuminNewPoint names, else one waiting
        private static int NewZyumin()
        {
            // NewGameStart forces a resident this way, so the first house goes to resident 0.
            if (newZyumin_ >= 0) {
                return newZyumin_;
            }
            // A resident named through ZyuminNewPoint is used unless already housed. NewHuman
            // marks a housed resident with status 3.
            if (ZyuminNewPoint > 0) {
                int z = ZyuminPointIndex[ZyuminNewPoint];
                if (z >= 0 && ZyuminEnabled[z] != 3) {
                    return z;
                }
            }
            // Otherwise one of the waiting residents (status 0) is drawn at random. Resident 0 is
            // never drawn here, and -1 means nobody is waiting.
            int[] wait = new int[ZyuminMax];
            int n = 0;
            for (int z = 1; z < ZyuminMax; z++) {
                if (ZyuminEnabled[z] == 0) {
                    wait[n++] = z;
                }
            }
            return n > 0 ? wait[Rndm(n)] : -1;
        }

        private static int FreeHuman()
        {
            for (int h = 0; h < HumanEnabled.Length; h++) {
                if (HumanEnabled[h] == 0) {
                    return h;
                }
            }
            return -1;
        }

        // a building of point kenPoint at (x,y): mode 0 build (instant != 0: already finished),
        // 1 pull down the building there, 2 only test that it could be built; returns the building index or -1
        internal static int SimKentiku(int kenPoint, int x, int y, int mode, int instant, int hanten)
        {
            // Mode 1 ignores kenPoint and returns the index of the building that was pulled down.
            if (mode == 1) {
                if (!InMap(x, y) || MapIndex[x][y] != 3) {
                    return -1;
                }
                int old = MapData[x][y];
                RemoveBill(old);
                return old;
            }
            if (kenPoint < 0 || kenPoint >= KentikuPointIndex.Length || !InMap(x, y)) {
                return -1;
            }
            // kenPoint is a point number, mapped here to the kentiku index used by all Kentiku*
            // tables.
            int k = KentikuPointIndex[kenPoint];
            // The lowest free building slot is used.
            int b = -1;
            for (int i = 0; i < BillEnabled.Length; i++) {
                if (BillEnabled[i] == 0) {
                    b = i;
                    break;
                }
            }
            // The extra objects are capped at the per-building array length, so a kentiku with
            // more KenPlus entries gets some of them dropped.
            int plus = b < 0 ? 0 : Math.Min(PlusObjecCount(k), BillPlusObjec[b].Length);
            int needObjec = 1 + plus;
            int z = -1;
            int h = -1;
            // A house (mode 1) fails unless both a resident and a Human slot are free, and it
            // needs one more object slot for the resident.
            if (KentikuMode[k] == 1) {
                z = NewZyumin();
                h = FreeHuman();
                needObjec++;
                if (z < 0 || h < 0) {
                    return -1;
                }
            }
            // All slot checks run before anything changes. On failure, and in test mode 2, the map
            // and the tables stay untouched.
            if (b < 0 || FreeObjecCount() < needObjec) {
                return -1;
            }
            if (mode == 2) {
                return b;
            }
            // Only the base tile was checked with InMap. The footprint tiles overwrite whatever is
            // there.
            int katati = KentikuKatati[k];
            for (int i = 0; i < FootCount(katati); i++) {
                int fx = FootX(katati, x, i);
                int fy = FootY(katati, x, y, i);
                // A foot tile held by another enabled building pulls that whole building down
                // first. RemoveBill also frees its objects and any resident whose home it was.
                if (MapIndex[fx][fy] == 3 && MapData[fx][fy] != b && BillEnabled[MapData[fx][fy]] > 0) {
                    RemoveBill(MapData[fx][fy]);
                }
                MapIndex[fx][fy] = 3;
                MapData[fx][fy] = (short)b;
            }
            BillEnabled[b] = 1;
            if (BillMax <= b) {
                BillMax = b + 1;
            }
            BillKentiku[b] = (short)k;
            BillName[b] = KentikuName[k];
            BillPointX[b] = (short)x;
            BillPointY[b] = (short)y;
            BillTime[b] = 0;
            BillRieki[b] = 0;
            BillUriage[b] = 0;
            BillTimeDay[b] = TimeDay;
            BillHuman[b] = -1;
            BillMeet[b] = 0;
            // A fresh construction starts at stage 4 (just begun). instant skips straight to the
            // finished look.
            BillKouzi[b] = (sbyte)(instant != 0 ? 0 : 4);
            BillItemKaisu[b] = 0;
            BillGraph[b] = (short)KentikuGraph[k];
            BillWaitMax[b] = 0;
            BillRaikyaku[b] = 0;
            BillBonus[b] = 0;
            BillInNow[b] = 0;
            // Buildings of modes 2 and 3 take 3 visitors at once, and every other mode takes none.
            BillInMax[b] = (sbyte)(KentikuMode[k] == 2 || KentikuMode[k] == 3 ? 3 : 0);
            for (int s = 0; s < BillSenmon[b].Length; s++) {
                BillSenmon[b][s] = 0;
            }
            KentikuNumber[k]++;
            // This NewObjec and the ones below cannot return -1: the FreeObjecCount check reserved
            // enough slots, and each slot is marked enabled before the next call.
            int o = NewObjec();
            ObjecEnabled[o] = 1;
            ObjecVisible[o] = 1;
            ObjecBill[o] = (short)b;
            ObjecKentiku[o] = (short)k;
            ObjecHanten[o] = (sbyte)hanten;
            ObjecTX[o] = (short)x;
            ObjecTY[o] = (short)y;
            ObjecMax = Math.Max(ObjecMax, o + 1);
            BillObjec[b] = (short)o;
            BillPlusObjecMax[b] = (short)plus;
            // The extra objects start hidden. SetBillKouzi or SetBillFinished gives them their
            // place and look, so both must run after BillObjec and BillPlusObjec are filled.
            for (int i = 0; i < plus; i++) {
                int p = NewObjec();
                ObjecEnabled[p] = 1;
                ObjecVisible[p] = 0;
                ObjecSyurui[p] = 2;
                ObjecBill[p] = (short)b;
                ObjecKentiku[p] = (short)k;
                ObjecHanten[p] = (sbyte)hanten;
                ObjecTX[p] = (short)x;
                ObjecTY[p] = (short)y;
                ObjecMax = Math.Max(ObjecMax, p + 1);
                BillPlusObjec[b][i] = (short)p;
            }
            // SetBillKouzi also calls PlaceFoot, which stamps the footprint again for the stored
            // base point.
            if (instant != 0) {
                SetBillFinished(b);
            } else {
                SetBillKouzi(b);
            }
            // The resident is created after the building's fields are set, because NewHuman reads
            // BillPointX and BillPointY and writes BillHuman.
            if (z >= 0) {
                NewHuman(h, z, b);
            }
            // SimFence runs on each tile of the new footprint.
            for (int i = 0; i < FootCount(katati); i++) {
                SimFence(FootX(katati, x, i), FootY(katati, x, y, i), 0, 0);
            }
            // A new building can change specialty streets and the town checks, so the flags and
            // CheckTown follow every build.
            ObjecRefresh = 1;
            SenmonMode = 1;
            MapDrawFlag = 0;
            ResetOffscreen();
            CheckTown();
            return b;
        }

        /// <summary>
        /// An out-of-range index is ignored.
        /// </summary>
        private static void RemoveBill(int b)
        {
            if (b < 0 || b >= BillEnabled.Length) {
                return;
            }
            int k = BillKentiku[b];
            int katati = KentikuKatati[k];
            // Only tiles that still name b go back to ground. A tile already taken over by another
            // building keeps its owner.
            for (int i = 0; i < FootCount(katati); i++) {
                int fx = FootX(katati, BillPointX[b], i);
                int fy = FootY(katati, BillPointX[b], BillPointY[b], i);
                if (MapIndex[fx][fy] == 3 && MapData[fx][fy] == b) {
                    MapIndex[fx][fy] = 0;
                    MapData[fx][fy] = 1;
                }
            }
            // Objects and the resident are freed only while b is enabled. For a disabled slot only
            // the map and the flags are touched.
            if (BillEnabled[b] > 0) {
                ObjecEnabled[BillObjec[b]] = 0;
                for (int i = 0; i < BillPlusObjecMax[b]; i++) {
                    ObjecEnabled[BillPlusObjec[b][i]] = 0;
                }
                // A resident whose home is b disappears with it, and the resident record returns
                // to status 0, so NewZyumin can house that resident again.
                int h = BillHuman[b];
                if (h >= 0 && h < HumanEnabled.Length && HumanEnabled[h] > 0 && HumanHome[h] == b) {
                    HumanEnabled[h] = 0;
                    ObjecEnabled[HumanObjec[h]] = 0;
                    ZyuminEnabled[HumanZyumin[h]] = 0;
                    ZyuminHuman[HumanZyumin[h]] = -1;
                }
            }
            BillEnabled[b] = 0;
            BillHuman[b] = -1;
            ObjecRefresh = 1;
            SenmonMode = 1;
            MapDrawFlag = 0;
            ResetOffscreen();
            CheckTown();
        }

        // marks the tiles building b stands on (it may have been moved or reshaped) and frees those it left
        private static void PlaceFoot(int b)
        {
            // The whole map is scanned, so tiles from an old position or an old shape are freed
            // too.
            int katati = KentikuKatati[BillKentiku[b]];
            for (int x = 0; x < MapMaxX; x++) {
                for (int y = 0; y < MapMaxY; y++) {
                    if (MapIndex[x][y] == 3 && MapData[x][y] == b) {
                        MapIndex[x][y] = 0;
                        MapData[x][y] = 1;
                    }
                }
            }
            // Tiles outside InMap are skipped. Other buildings on the new tiles are overwritten
            // without being removed; SimChange checks for them beforehand.
            for (int i = 0; i < FootCount(katati); i++) {
                int fx = FootX(katati, BillPointX[b], i);
                int fy = FootY(katati, BillPointX[b], BillPointY[b], i);
                if (InMap(fx, fy)) {
                    MapIndex[fx][fy] = 3;
                    MapData[fx][fy] = (short)b;
                }
            }
        }

        // the construction look of a building at its stage BillKouzi (1 nearly done .. 4 just begun)
        internal static void SetBillKouzi(int b)
        {
            // The footprint is refreshed first, because SimChange may have changed the shape.
            PlaceFoot(b);
            int k = BillKentiku[b];
            int x = BillPointX[b];
            int y = BillPointY[b];
            int stage = BillKouzi[b];
            // Example for stage 2: the sprite row is 88 and the height 55, so the top sits at sy +
            // 30 − 55 = sy − 25 and ObjecSY becomes 40.
            int row = stage >= 1 && stage <= 4 ? KOUZI_CY_[stage] : 198;
            int wy = stage >= 1 && stage <= 4 ? KOUZI_WY_[stage] : 45;
            // sx and sy are the top corner of the base tile, lifted by its height.
            int sx = TileSX(x, y);
            int sy = TileSY(x, y);
            int o = BillObjec[b];
            ObjecEnabled[o] = 1;
            ObjecVisible[o] = 1;
            ObjecSyurui[o] = 2;
            ObjecKentiku[o] = (short)k;
            ObjecBill[o] = (short)b;
            ObjecTX[o] = (short)x;
            ObjecTY[o] = (short)y;
            ObjecCX[o] = 0;
            ObjecCY[o] = (short)row;
            ObjecWX[o] = 60;
            ObjecWY[o] = (short)wy;
            ObjecX[o] = sx;
            ObjecY[o] = sy + 30 - wy;
            // Buildings of modes 5 and 6 always use a 53 px high sprite whose top sits 23 px above
            // the tile.
            if (KentikuMode[k] == 5 || KentikuMode[k] == 6) {
                ObjecWY[o] = 53;
                ObjecY[o] = sy - 23;
            } else if (KentikuPoint[k] == 28) {
                int k28 = KentikuPointIndex[28];
                ObjecWX[o] = (short)KentikuHX[k28];
                ObjecWY[o] = (short)(KentikuHY[k28] + 17);
                ObjecX[o] = sx + 30 - KentikuHX[k28] / 2;
                ObjecY[o] = sy + 13 - KentikuHY[k28];
            } else if (KentikuKatati[k] == 3) {
                ObjecX[o] = sx - 30;
                ObjecY[o] = sy - wy;
                ObjecWX[o] = 120;
                ObjecWY[o] = (short)(wy + 30);
            }
            // ObjecSY is the distance from the sprite's top down to the middle of the base tile.
            // It is computed after the special cases have moved the top.
            ObjecSY[o] = (short)(sy + 15 - ObjecY[o]);
            for (int i = 0; i < BillPlusObjecMax[b]; i++) {
                int p = BillPlusObjec[b][i];
                ObjecEnabled[p] = 1;
                ObjecSyurui[p] = 2;
                ObjecKentiku[p] = (short)k;
                ObjecBill[p] = (short)b;
                ObjecVisible[p] = 0;
                // For shapes 1 and 2, except modes 5 and 6, the first extra object shows the same
                // construction sprite on the second tile: x−1 for shape 1, y−1 for shape 2. Every
                // other extra object stays hidden.
                if (i == 0 && (KentikuKatati[k] == 1 || KentikuKatati[k] == 2) && KentikuMode[k] != 5 && KentikuMode[k] != 6) {
                    int px = KentikuKatati[k] == 1 ? x - 1 : x;
                    int py = KentikuKatati[k] == 1 ? y : y - 1;
                    int psx = TileSX(px, py);
                    int psy = TileSY(px, py);
                    ObjecVisible[p] = 1;
                    ObjecX[p] = psx;
                    ObjecY[p] = psy + 30 - wy;
                    ObjecCX[p] = 0;
                    ObjecCY[p] = (short)row;
                    ObjecWX[p] = 60;
                    ObjecWY[p] = (short)wy;
                    ObjecSY[p] = (short)(psy + 15 - ObjecY[p]);
                    ObjecTakasa[p] = 0;
                }
            }
            ObjecRefresh = 1;
        }

        // the finished look of a building (as MainProcess gives it when its construction ends)
        private static void SetBillFinished(int b)
        {
            int k = BillKentiku[b];
            int x = BillPointX[b];
            int y = BillPointY[b];
            int o = BillObjec[b];
            ObjecSyurui[o] = 1;
            ObjecVisible[o] = 1;
            // The sprite is centred on the tile with KentikuHX, then shifted by the kentiku's own
            // offsets. Example: HX 60 and ZX 0 give sx + 0.
            ObjecX[o] = x * 30 - y * 30 + 30 - KentikuHX[k] / 2 + KentikuZX[k];
            // This is TileSY of the base tile minus (HY − 29) plus ZY, so the sprite's bottom
            // lands 29 px below the tile's top corner. Example: HY 80 gives sy − 51.
            ObjecY[o] = x * 15 + y * 15 - (KentikuHY[k] - 29) - MapTakasa[x][y] / 20 * 15 + KentikuZY[k];
            ObjecCX[o] = 0;
            ObjecCY[o] = 0;
            ObjecSY[o] = (short)KentikuSY[k];
            ObjecWX[o] = (short)KentikuHX[k];
            ObjecWY[o] = (short)KentikuHY[k];
            int n = 0;
            // For shapes 1 and 2, the main object keeps the left 60 px and the first extra object
            // draws the rest from sprite column 60. Its SY is 2 higher (shape 1) or 2 lower (shape
            // 2) than the main one.
            if (n < BillPlusObjecMax[b] && (KentikuKatati[k] == 1 || KentikuKatati[k] == 2)) {
                int p = BillPlusObjec[b][n++];
                ObjecWX[o] = 60;
                ObjecSyurui[p] = 1;
                ObjecVisible[p] = 1;
                ObjecTakasa[p] = 0;
                ObjecX[p] = ObjecX[o] + 60;
                ObjecY[p] = ObjecY[o];
                ObjecCX[p] = 60;
                ObjecCY[p] = 0;
                ObjecWX[p] = (short)(KentikuHX[k] - 60);
                ObjecWY[p] = (short)KentikuHY[k];
                ObjecSY[p] = (short)(KentikuSY[k] + (KentikuKatati[k] == 1 ? 2 : -2));
            }
            // The remaining extra objects take the matching KenPlus entries in table order, the
            // same order in which PlusObjecCount counted them, placed relative to the main sprite.
            for (int j = 0; j < KenPlusMax && n < BillPlusObjecMax[b]; j++) {
                if (KenPlusPoint[j] == KentikuPoint[k]) {
                    int p = BillPlusObjec[b][n++];
                    ObjecEnabled[p] = 1;
                    ObjecVisible[p] = 1;
                    ObjecTakasa[p] = 0;
                    ObjecSyurui[p] = 1;
                    ObjecX[p] = ObjecX[o] + KenPlusX[j];
                    ObjecY[p] = ObjecY[o] + KenPlusY[j];
                    ObjecCX[p] = (short)KenPlusCX[j];
                    ObjecCY[p] = (short)KenPlusCY[j];
                    ObjecWX[p] = (short)KenPlusWX[j];
                    ObjecWY[p] = (short)KenPlusWY[j];
                    ObjecSY[p] = (short)KenPlusSY[j];
                }
            }
            ObjecRefresh = 1;
        }

        // rebuilds building b as kentiku newK (a house growing into a bigger one): the work starts anew
        internal static void SimChange(int b, int newK)
        {
            // Nothing happens for a free slot or a negative kentiku.
            if (b < 0 || BillEnabled[b] == 0 || newK < 0) {
                return;
            }
            int x = BillPointX[b];
            int y = BillPointY[b];
            int katati = KentikuKatati[newK];
            // Every tile of the new shape must be inside the play area, must be free ground or
            // already b's own, and must lie at the base tile's height. Otherwise the call returns
            // before anything changes.
            for (int i = 0; i < FootCount(katati); i++) {
                int fx = FootX(katati, x, i);
                int fy = FootY(katati, x, y, i);
                if (!InMap(fx, fy) || !(MapIndex[fx][fy] == 0 || (MapIndex[fx][fy] == 3 && MapData[fx][fy] == b))
                    || MapTakasa[fx][fy] != MapTakasa[x][y]) {
                    return;
                }
            }
            // All old extra objects are freed before new ones are taken, so their slots can be
            // reused at once.
            for (int i = 0; i < BillPlusObjecMax[b]; i++) {
                ObjecEnabled[BillPlusObjec[b][i]] = 0;
            }
            int plus = Math.Min(PlusObjecCount(newK), BillPlusObjec[b].Length);
            int n = 0;
            // No slot count is checked in advance. If the objects run out, the loop stops and
            // BillPlusObjecMax records only the objects actually made.
            for (; n < plus; n++) {
                int p = NewObjec();
                if (p < 0) {
                    break;
                }
                ObjecEnabled[p] = 1;
                ObjecTX[p] = (short)x;
                ObjecTY[p] = (short)y;
                ObjecHanten[p] = ObjecHanten[BillObjec[b]];
                ObjecMax = Math.Max(ObjecMax, p + 1);
                BillPlusObjec[b][n] = (short)p;
            }
            BillPlusObjecMax[b] = (short)n;
            BillKentiku[b] = (short)newK;
            BillName[b] = KentikuName[newK];
            BillGraph[b] = (short)KentikuGraph[newK];
            ObjecKentiku[BillObjec[b]] = (short)newK;
            // The work starts again at stage 4 with its timer at 0.
            BillKouzi[b] = 4;
            BillTime[b] = 0;
            // SetBillKouzi moves the footprint to the new shape (through PlaceFoot) and lays out
            // the construction sprites.
            SetBillKouzi(b);
            SenmonMode = 1;
            MapDrawFlag = 0;
            ResetOffscreen();
            CheckTown();
        }

        // ---------------------------------------------------------------- residents

        private static void NewHuman(int h, int z, int home)
        {
            // This relies on the object slot SimKentiku reserved for the resident, because the
            // result is not checked.
            int o = NewObjec();
            HumanEnabled[h] = 1;
            HumanZyumin[h] = (short)z;
            HumanHome[h] = (short)home;
            HumanBill[h] = (short)home;
            HumanObjec[h] = (short)o;
            BillHuman[home] = (short)h;
            // Status 3 marks the resident as housed. NewZyumin skips such a resident.
            ZyuminEnabled[z] = 3;
            ZyuminHuman[z] = (sbyte)h;
            // If all base parameters are still 0, they are seeded from the current ones.
            int pm = 0;
            for (int i = 0; i < 4; i++) {
                pm += ZyuminParaMoto[z][i];
            }
            if (pm == 0) {
                for (int i = 0; i < 4; i++) {
                    ZyuminParaMoto[z][i] = ZyuminParaNow_[z][i];
                }
            }
            // Positions count 600 units per tile, and +300 is the tile centre. Example: home tile
            // (5,7) gives (3300, 4500).
            HumanX[h] = BillPointX[home] * 600 + 300;
            HumanY[h] = BillPointY[home] * 600 + 300;
            HumanZenkaiPointX[h] = BillPointX[home];
            HumanZenkaiPointY[h] = BillPointY[home];
            HumanMode[h] = 0;
            // The first pause lasts 30 to 89 ticks, and savings start between 20 and 39.
            HumanStop[h] = (short)(30 + Rndm(60));
            HumanTime[h] = 0;
            HumanActionMode[h] = 0;
            HumanActionTime[h] = 0;
            HumanAnime[h] = 3;
            HumanTempAnime[h] = 0;
            HumanGyoretu[h] = -1;
            HumanBillMode[h] = 0;
            HumanBillData[h] = 0;
            HumanBillMax[h] = 0;
            HumanBillWaitCount[h] = 0;
            HumanNextFuki[h] = 0;
            HumanNextBill[h] = -1;
            HumanChokin[h] = (short)(20 + Rndm(20));
            HumanJobChange[h] = 0;
            HumanGraph[h] = 0;
            HumanFace_[h] = -1;
            HumanKigae[h] = 0;
            HumanTanka[h] = 0;
            HumanBonus[h] = 0;
            HumanMeetHost[h] = 0;
            HumanMeetWait[h] = 0;
            HumanChangeTime[h] = 0;
            HumanGoMeet[h] = -1;
            for (int i = 0; i < HumanHaveCar[h].Length; i++) {
                HumanHaveCar[h][i] = 0;
            }
            HumanRireki[h][0] = 0;
            HumanRireki[h][1] = 0;
            HumanCarIndex[h] = 0;
            HumanCarYoyaku[h] = 0;
            HumanCarCount[h] = 0;
            HumanWalkPItem[h] = 0;
            HumanPNow[h] = 0;
            HumanPMax[h] = 0;
            HumanNarabuLock[h] = 0;
            HumanNarabuIndex[h] = 0;
            HumanNarabuDirec[h] = 0;
            HumanNarabuNon[h] = 0;
            HumanLastPX[h] = 0;
            HumanLastPY[h] = 0;
            HumanDegree[h] = 0;
            HumanWalkLong[h] = 0;
            HumanGoalLong[h] = 0;
            HumanZX[h] = 0;
            HumanZY[h] = 0;
            HumanPet[h] = 0;
            HumanHavePet[h] = -1;
            HumanMountX[h] = 0;
            HumanMountY[h] = 0;
            HumanMountAnime[h] = 0;
            HumanMountZY[h] = 0;
            HumanRoadCancel[h] = 0;
            HumanGoTime[h] = 0;
            for (int i = 0; i < HumanAverageX[h].Length; i++) {
                HumanAverageX[h][i] = 0;
                HumanAverageY[h][i] = 0;
            }
            ObjecEnabled[o] = 1;
            ObjecVisible[o] = 0;
            ObjecSyurui[o] = 0;
            ObjecHuman[o] = (short)h;
            ObjecBill[o] = (short)home;
            ObjecTakasa[o] = 0;
            ObjecWX[o] = 16;
            ObjecWY[o] = 29;
            ObjecSY[o] = 26;
            ObjecTX[o] = BillPointX[home];
            ObjecTY[o] = BillPointY[home];
            // Units are turned into screen pixels on the same 60×30 diamond as TileSX and TileSY
            // (20 units per horizontal pixel). Example: (3300, 4500) gives 165 − 225 + 22 = −38
            // across and 82 + 112 − 22 = 172 down.
            ObjecX[o] = HumanX[h] * 60 / 1200 - HumanY[h] * 60 / 1200 + 22;
            ObjecY[o] = HumanX[h] * 30 / 1200 + HumanY[h] * 30 / 1200 - 22;
            ObjecMax = Math.Max(ObjecMax, o + 1);
            // HumanMax, like ObjecMax, is a high-water mark over the Human slots.
            if (HumanMax <= h) {
                HumanMax = h + 1;
            }
        }

        // puts a resident back into his home at once
        internal static void BackToHome(int h)
        {
            // Nothing happens for an invalid, disabled or homeless resident.
            if (h < 0 || h >= HumanEnabled.Length || HumanEnabled[h] == 0 || HumanHome[h] < 0) {
                return;
            }
            // CallHumanNarabuUp runs before any field below is reset.
            CallHumanNarabuUp(h);
            int home = HumanHome[h];
            // The resident is placed at the centre of the home tile, in units of 600 per tile.
            HumanX[h] = BillPointX[home] * 600 + 300;
            HumanY[h] = BillPointY[home] * 600 + 300;
            HumanBill[h] = (short)home;
            HumanMode[h] = 0;
            HumanStop[h] = 10;
            HumanTime[h] = 0;
            HumanNextBill[h] = -1;
            HumanCarIndex[h] = 0;
            HumanCarYoyaku[h] = 0;
            HumanCarCount[h] = 0;
            HumanChangeTime[h] = 0;
            HumanPNow[h] = 0;
            HumanPMax[h] = 0;
            HumanLastPX[h] = 0;
            HumanLastPY[h] = 0;
            HumanNarabuLock[h] = 0;
            HumanNarabuIndex[h] = 0;
            HumanRoadCancel[h] = 0;
            HumanGoTime[h] = 0;
            HumanActionMode[h] = 0;
            HumanActionTime[h] = 0;
            HumanPet[h] = 0;
            HumanMountX[h] = 0;
            HumanMountY[h] = 0;
            // The resident's object is hidden while at home. The route, car and queue state above
            // is cleared so the next trip starts fresh.
            ObjecVisible[HumanObjec[h]] = 0;
            ObjecTakasa[HumanObjec[h]] = 0;
        }

        // what a resident does inside the building he reached: shop, work, rest; then he heads home
        internal static void HumanAction(int h)
        {
            // If the target building is gone, the resident simply goes back to walking mode 0.
            int b = HumanBill[h];
            if (b < 0 || BillEnabled[b] == 0) {
                HumanMode[h] = 0;
                return;
            }
            int k = BillKentiku[b];
            int m = KentikuMode[k];
            int o = HumanObjec[h];
            int z = HumanZyumin[h];
            // Outside mode 2 this only arms the action (action mode 1, timer 0). The timed stay
            // below runs only on calls made while HumanMode is 2.
            if (HumanMode[h] != 2) {
                HumanActionMode[h] = 1;
                HumanActionTime[h] = 0;
                return;
            }
            // Reaching the home building ends the trip without any stay.
            if (b == HumanHome[h]) {
                HumanMode[h] = 0;
                return;
            }
            HumanActionTime[h]++;
            int t = HumanActionTime[h];
            // The stay lasts 160 ticks in mode 3 buildings, 110 in mode 2 and 140 in the others.
            // The visit ends on the tick where the timer reaches it.
            int stay = m == 3 ? 160 : (m == 2 ? 110 : 140);
            // The first tick books the visit: one more visitor for the building and for its
            // kentiku.
            if (t == 1) {
                BillRaikyaku[b]++;
                KentikuHuman[k]++;
                // In mode 2 the resident's price (HumanTanka) goes to the building's and the
                // kentiku's profit and sales, and HumanBonus 1 adds a bonus count. Mode 3 only
                // shows the amount in a bubble.
                if (m == 2 && HumanTanka[h] > 0) {
                    CallFuki(3, 2, HumanTanka[h], 60, o);
                    BillRieki[b] += HumanTanka[h];
                    BillUriage[b] += HumanTanka[h];
                    KentikuRieki[k] += HumanTanka[h];
                    if (HumanBonus[h] == 1) {
                        BillBonus[b]++;
                    }
                } else if (m == 3 && HumanTanka[h] > 0) {
                    CallFuki(3, 3, HumanTanka[h], 60, o);
                }
                // Buildings of modes 2, 4 and 5 may also raise a parameter and give research
                // points.
                if (m == 2 || m == 4 || m == 5) {
                    int[] pick = new int[4];
                    int n = 0;
                    for (int i = 0; i < 4; i++) {
                        if (SubKentikuPara(k, i) > 0) {
                            pick[n++] = i;
                        }
                    }
                    // With a 1-in-3 chance, one of the parameters this kentiku raises is picked.
                    // Its gain is the effect turned into 1 to 5 by SubEikyoGraph and capped at
                    // 100. Example: effect 23 gives +3, but a current value of 99 gets only +1.
                    if (n > 0 && Rndm(3) == 0) {
                        int p = pick[Rndm(n)];
                        int up = SubEikyoGraph(SubKentikuPara(k, p));
                        if (ZyuminParaNow_[z][p] + up > 100) {
                            up = 100 - ZyuminParaNow_[z][p];
                        }
                        if (up > 0) {
                            ZyuminParaNow_[z][p] += (short)up;
                            CallFuki(1, p, up, 40, o);
                        }
                    }
                    n = 0;
                    for (int i = 0; i < 4; i++) {
                        // The research candidates are the kinds the kentiku yields whose town
                        // total is still below its maximum. One is drawn with a 1-in-2 chance, and
                        // the amount is booked under source 0 and shown in bubble slot 2.
                        if (SubKentikuPara(k, 4 + i) > 0 && KenkyuPoint[i] < KenkyuPointMax[i]) {
                            pick[n++] = i;
                        }
                    }
                    if (n > 0 && Rndm(2) == 0) {
                        int kind = pick[Rndm(n)];
                        int amount = SubKentikuPara(k, 4 + kind);
                        BalanceKenkyu(0, kind, amount);
                        KenkyuPoint[kind] += (short)amount;
                        CallFuki(2, kind, amount, 50, o);
                    }
                }
                // The visitor threshold is read for the kentiku's current level, clamped to the
                // table's last entry.
                int need = KentikuLvUpRaikyaku[k][Math.Min(KentikuLevel[k], KentikuLvUpRaikyaku[k].Length - 1)];
                // When the kentiku's visitor count reaches the threshold below level 4, a level-up
                // event (mode 12) is queued, unless one for this kentiku is already waiting.
                if (KentikuLevel[k] < 4 && need > 0 && KentikuHuman[k] >= need) {
                    int queued = 0;
                    for (int i = 0; i < EventMode.Length; i++) {
                        if (EventMode[i] == 12 && EventTemp[i] == k) {
                            queued = 1;
                        }
                    }
                    if (queued == 0) {
                        AddEvent(12, k, 0);
                    }
                }
            }
            // At tick 80 of a mode 3 stay, the job's skill gain is 1 to 3 plus the resident's
            // parameter 1 divided by 40, capped at 100. Example: parameter 85 gives 3 to 5, and a
            // skill of 98 allows only 2.
            if (m == 3 && t == 80) {
                int job = ZyuminJobIndex[z];
                if (job >= 0 && JobSkill[job] < 100) {
                    int up = 1 + Rndm(3) + ZyuminParaNow(z, 1) / 40;
                    if (JobSkill[job] + up > 100) {
                        up = 100 - JobSkill[job];
                    }
                    CallFuki(3, 4, up, 40, o);
                }
            }
            // At the end of the stay, a mode 3 visit first asks the form whether the resident
            // changes jobs. Then the resident waits 5 ticks and picks a new target.
            if (t >= stay) {
                if (m == 3) {
                    main.AppData.GetInstance().frmGame_.SerchJobChange(h);
                }
                HumanActionMode[h] = 0;
                HumanActionTime[h] = 0;
                HumanMode[h] = 0;
                HumanStop[h] = 5;
                HumanNextBill[h] = -1;
            }
        }

        // a resident's parameters (IQ, diligence, charm, talent) with the town's season bonus
        internal static int ZyuminParaNow(int z, int para)
        {
            // TownPlusPara is added without clamping, so the result can lie outside the 1 to 100
            // range that SubHumanPower keeps for the stored value.
            return ZyuminParaNow_[z][para] + TownPlusPara[para];
        }

        internal static int HumanFace(int h)
        {
            // While a costume item is active (ItemKigaeTimeDay above 0), every resident shows the
            // same face. HumanBody does the same for the body.
            if (ItemKigaeTimeDay > 0) {
                return ItemKigaeFace;
            }
            // An index outside the table falls back to resident 0's look.
            if (h < 0 || h >= HumanZyumin.Length) {
                return ZyuminFace[0];
            }
            return ZyuminFace[HumanZyumin[h]];
        }

        internal static int HumanBody(int h)
        {
            if (ItemKigaeTimeDay > 0) {
                return ItemKigaeBody;
            }
            if (h < 0 || h >= HumanZyumin.Length) {
                return ZyuminBody[0];
            }
            return ZyuminBody[HumanZyumin[h]];
        }

        // adds to every parameter of resident h: now0..3 to the current values, moto0..3 to the base values
        internal static void SubHumanPower(int n0, int n1, int n2, int n3, int m0, int m1, int m2, int m3, int h)
        {
            // Only enabled residents are changed.
            if (h < 0 || h >= HumanEnabled.Length || HumanEnabled[h] == 0) {
                return;
            }
            int z = HumanZyumin[h];
            int[] now = { n0, n1, n2, n3 };
            int[] moto = { m0, m1, m2, m3 };
            int shown = 0;
            for (int i = 0; i < 4; i++) {
                // Current and base values are each kept between 1 and 100.
                ZyuminParaNow_[z][i] = (short)main.AppData.Clamp(ZyuminParaNow_[z][i] + now[i], 1, 100);
                ZyuminParaMoto[z][i] = (short)main.AppData.Clamp(ZyuminParaMoto[z][i] + moto[i], 1, 100);
                // Only the first non-zero change of a current value gets a bubble. The others
                // apply without one.
                if (shown == 0 && now[i] != 0) {
                    CallFuki(1, i, now[i], 40, HumanObjec[h]);
                    shown = 1;
                }
            }
        }

        // walking range of resident h in tiles with vehicle car (0 on foot); 0 = hasn't it, 999 = flies anywhere
        internal static int SubHumanWalk(int h, int car)
        {
            if (h < 0 || h >= HumanEnabled.Length) {
                return 0;
            }
            // The range on foot is 10 tiles plus the resident's own bonus plus the item bonus.
            int walk = 10 + ZyuminWalkLong[HumanZyumin[h]] + HumanWalkPItem[h];
            if (car <= 0) {
                return walk;
            }
            // An unknown vehicle, or one the resident does not own, gives range 0.
            if (car >= HumanHaveCar[h].Length || HumanHaveCar[h][car] <= 0) {
                return 0;
            }
            int plus = PlusWalk(car);
            // Example: a resident with walk bonus 3 and item bonus 2 in a vehicle whose CarPoint
            // is 4 gets 15 + 15 = 30 tiles.
            return plus >= 999 ? 999 : walk + plus;
        }

        /// <summary>
        /// The extra range of a vehicle depends only on its CarPoint. Index 0 and unknown indexes
        /// add nothing.
        /// </summary>
        private static int PlusWalk(int car)
        {
            if (car <= 0 || car >= CarPoint.Length) {
                return 0;
            }
            // CarPoint 8 to 11 return 999, which SubHumanWalk and CallPlusWalk take as unlimited.
            // Points not listed add 10.
            switch (CarPoint[car]) {
            case 8:
            case 9:
            case 10:
            case 11:
                return 999;
            case 1:
                return 5;
            case 2:
            case 3:
            case 12:
                return 8;
            case 4:
            case 5:
            case 6:
            case 7:
                return 15;
            case 13:
            case 14:
                return 20;
            default:
                return 10;
            }
        }

        // what vehicle car adds to the walking range, as shown in the resident's window
        internal static string CallPlusWalk(int car)
        {
            int plus = PlusWalk(car);
            // The 999 marker is shown as infinity, and every other value with a plus sign and the
            // tile unit.
            return plus >= 999 ? "∞ﾏｽ" : "+" + plus + "ﾏｽ";
        }

        // a road route for a flying vehicle: straight from (x1,y1) to (x2,y2); returns its length in tiles
        internal static int SerchFly(int h, int x1, int y1, int x2, int y2, int go, int jump, int mode)
        {
            // An end point outside the play area yields -1.
            if (!InMap(x1, y1) || !InMap(x2, y2)) {
                return -1;
            }
            // The length counts tiles on the x axis plus the y axis. Example: (3,4) to (7,2) is 4
            // + 2 = 6.
            int len = Math.Abs(x2 - x1) + Math.Abs(y2 - y1);
            // A path is written only when go is 1 and the path arrays hold at least three points.
            // The path is start, goal and goal again, and jump first sets the resident on the
            // start tile.
            if (go == 1 && HumanPX[h].Length >= 3) {
                if (jump == 1) {
                    HumanX[h] = x1 * 600 + 300;
                    HumanY[h] = y1 * 600 + 300;
                }
                HumanPNow[h] = 0;
                HumanPMax[h] = 3;
                HumanPX[h][0] = x1 * 600 + 300;
                HumanPY[h][0] = y1 * 600 + 300;
                HumanPX[h][1] = x2 * 600 + 300;
                HumanPY[h][1] = y2 * 600 + 300;
                HumanPX[h][2] = x2 * 600 + 300;
                HumanPY[h][2] = y2 * 600 + 300;
                HumanNarabuDirec[h] = 1;
                NextKensakuLong = len;
            }
            return len;
        }

        internal static int Distan(int x1, int y1, int x2, int y2)
        {
            long dx = x2 - x1;
            long dy = y2 - y1;
            // The coordinates are widened to long so the squares cannot overflow int, and the root
            // is truncated. Example: (0,0) to (3,4) gives 5.
            return (int)Math.Sqrt(dx * dx + dy * dy);
        }

        // direction from (x1,y1) to (x2,y2) in degrees, as sintbl/costbl turn it back into a step:
        // step x = cos(deg), step y = -sin(deg)
        internal static int Atan2(int x1, int y1, int x2, int y2)
        {
            if (x1 == x2 && y1 == y2) {
                return 0;
            }
            // y is negated because screen y grows downward, so (0,0) to (10,0) gives 0 and (0,0)
            // to (0,10) gives -90. Equal points give 0.
            double deg = Math.Atan2(-(double)(y2 - y1), x2 - x1) * 180.0 / Math.PI;
            return (int)Math.Round(deg);
        }

        // ---------------------------------------------------------------- shops and research

        // the highest price building b's goods sell for now
        internal static int CallHanbai(int b)
        {
            int k = BillKentiku[b];
            int[] hanbai = KentikuHanbai[k];
            // The price for the kentiku's level is used, clamped to the last table entry, plus its
            // price upgrade and its item bonus.
            int v = hanbai[Math.Min(KentikuLevel[k], hanbai.Length - 1)] + KentikuUpHanbai[k] + KentikuItemMax[k];
            int up = 0;
            for (int s = 0; s < BillSenmon[b].Length; s++) {
                if (BillSenmon[b][s] > 0) {
                    up = Math.Max(up, SenmonUpKakaku[s]);
                }
            }
            // The best specialty adds its percent, and the result never falls below the level-0
            // price. Example: 30 + 2 + 0 = 32 with a 25 % specialty gives 40.
            return Math.Max(v + v * up / 100, hanbai[0]);
        }

        // popularity of building b: its level, the parks and plants around it and a specialty street
        internal static int BillNinki(int b)
        {
            int k = BillKentiku[b];
            // The base is 10, plus 5 per kentiku level.
            int v = 10 + KentikuLevel[k] * 5;
            int x = BillPointX[b];
            int y = BillPointY[b];
            // Each neighbour counts once, however many tiles it covers. Only mode 5 neighbours
            // within 3 tiles add their KentikuSeikaku[..][2][0].
            int[] seen = new int[BillEnabled.Length];
            for (int dx = -3; dx <= 3; dx++) {
                for (int dy = -3; dy <= 3; dy++) {
                    if (InMap(x + dx, y + dy) && MapIndex[x + dx][y + dy] == 3) {
                        int n = MapData[x + dx][y + dy];
                        if (n != b && seen[n] == 0 && BillEnabled[n] > 0 && KentikuMode[BillKentiku[n]] == 5) {
                            seen[n] = 1;
                            v += KentikuSeikaku[BillKentiku[n]][2][0];
                        }
                    }
                }
            }
            // Belonging to any specialty street adds a flat 10, however many specialties apply.
            // Example: level 2 with two parks worth 4 each gives 28 on a street and 28 − 10 = 18
            // off it.
            for (int s = 0; s < BillSenmon[b].Length; s++) {
                if (BillSenmon[b][s] > 0) {
                    v += 10;
                    break;
                }
            }
            return v;
        }

        // kentiku k's effect on its customers' parameter para (0..3) or the research points of kind para-4 (4..7)
        internal static int SubKentikuPara(int k, int para)
        {
            // A customer effect can be negative. Example: a base effect of 2, upgrade 3 and level
            // 1 give 20 + 3 + 2 = 25.
            if (para < 4) {
                return KentikuSeikaku[k][2][para] * 10 + KentikuUpSeikaku[k][para] + KentikuLevel[k] * 2;
            }
            // Research yield never goes below 0.
            int v = KentikuKenkyu[k][para - 4][0] + KentikuUpKenkyu[k][para - 4];
            return v < 0 ? 0 : v;
        }

        // an effect value shown as a row of + (or -), at most 5
        internal static int SubEikyoGraph(int v)
        {
            // Every started 10 counts as one step, up to 5. Example: 1 gives 1, 25 gives 3, 60
            // gives 5 and −14 gives −2.
            if (v > 0) {
                return Math.Min(5, (v + 9) / 10);
            }
            if (v < 0) {
                return -Math.Min(5, (-v + 9) / 10);
            }
            return 0;
        }

        // raises (or lowers) what kentiku k gives: customer effects, price and research points
        internal static void AddKenPower(int s0, int s1, int s2, int s3, int hanbai, int k0, int k1, int k2, int k3, int k)
        {
            int[] s = { s0, s1, s2, s3 };
            int[] ken = { k0, k1, k2, k3 };
            for (int i = 0; i < 4; i++) {
                // Each upgrade adds to what was there and stays within its range: effects from
                // -100 to 100, research from -5 to 5 and price from -30 to 30.
                KentikuUpSeikaku[k][i] = (sbyte)main.AppData.Clamp(KentikuUpSeikaku[k][i] + s[i], -100, 100);
                KentikuUpKenkyu[k][i] = (sbyte)main.AppData.Clamp(KentikuUpKenkyu[k][i] + ken[i], -5, 5);
            }
            KentikuUpHanbai[k] = (sbyte)main.AppData.Clamp(KentikuUpHanbai[k] + hanbai, -30, 30);
        }

        // research points the town needs (kind 0..3) or money (kind 4) to research kentiku k
        internal static int KenkyuCost(int k, int kind)
        {
            int hiyou = KentikuHiyou[k];
            // Money is the construction cost, at least 10.
            if (kind >= 4) {
                return Math.Max(10, hiyou);
            }
            int sum = 0;
            for (int i = 0; i < 4; i++) {
                sum += Math.Max(0, SubKentikuPara(k, i));
            }
            // A kentiku with no positive customer effect needs points of one kind only, namely k
            // mod 4, costing a tenth of its price with a minimum of 10.
            if (sum == 0) {
                return kind == k % 4 ? Math.Max(10, hiyou / 10) : 0;
            }
            int own = Math.Max(0, SubKentikuPara(k, kind));
            // Otherwise a tenth of the price is split over the kinds in proportion to their
            // positive effects, with at least 5 for each kind that has one. Example: price 500 and
            // effects 20, 0, 10, 0 give 33, 0, 16 and 0.
            return own == 0 ? 0 : Math.Max(5, hiyou / 10 * own / sum);
        }

        // counts research points by where they came from: 0 shops, 1 parks, 2 plants, 3.. events
        internal static void BalanceKenkyu(int source, int kind, int amount)
        {
            if (kind < 0 || kind > 3) {
                return;
            }
            // Sources beyond the table's last row are counted in that row. Kinds outside 0 to 3
            // are ignored.
            int row = Math.Min(source, BalanceKenkyuPlus[0].Length - 1);
            BalanceKenkyuPlus[0][row][kind] += (short)amount;
        }

        // money to hold tournament t: free the first time, dearer each time after
        internal static int TaikaiCost(int t)
        {
            int sum = 0;
            for (int i = 0; i < 4; i++) {
                sum += TaikaiKenkyu[t][i];
            }
            // TaikaiKako holds how often the tournament was held, so the first time is free.
            // Example: held twice with research needs summing to 15 gives 2 × 130 = 260.
            return TaikaiKako[t] * (100 + sum * 2);
        }

        // chance in percent that resident h gets job when trying to change to it
        internal static int JobChangeSeiko(int h, int job)
        {
            int z = HumanZyumin[h];
            int per = 100;
            for (int a = 0; a < 4; a++) {
                int need = JobByte[job][a];
                if (need > 0) {
                    int have = ZyuminParaNow(z, a);
                    if (have < need) {
                        // Each required parameter below its need takes off twice its shortfall as
                        // a percent of the need. Example: need 60 and have 45 takes off 25 × 2 =
                        // 50.
                        per -= (need - have) * 100 / need * 2;
                    }
                }
            }
            // A tenth of the skill in the resident's current job is added back, and the result is
            // clamped to 0–100. Example: 50 + 7 = 57 for skill 70.
            per += JobSkill[ZyuminJobIndex[z]] / 10;
            return main.AppData.Clamp(per, 0, 100);
        }

        // a number with thousands separators
        internal static string JG(int n)
        {
            return Comma(n);
        }

        // ---------------------------------------------------------------- towns

        // once a day: industries whose research the town can now afford are found (KentikuEnabled 1 -> 2)
        internal static void SerchNewKentiku()
        {
            int[] can = new int[KentikuMax];
            int n = 0;
            for (int k = 0; k < KentikuMax; k++) {
                // Candidates are kentiku still at status 1 that are not of mode 0 or 1 and whose
                // money cost is at most the money held plus 10 per elapsed day. Example: day 30
                // with 200 money allows costs up to 500.
                if (KentikuEnabled[k] == 1 && KentikuMode[k] != 0 && KentikuMode[k] != 1 && KenkyuCost(k, 4) <= Shikin + TimeDay * 10) {
                    can[n++] = k;
                }
            }
            // There is a 1-in-3 chance per call, and at most one kentiku is found.
            if (n == 0 || Rndm(3) != 0) {
                return;
            }
            int found = can[Rndm(n)];
            KentikuEnabled[found] = 2;
            KentikuHakkutuNew[found] = 1;
            AddMessage(0, -1, MyFormBase.LT("『<0>』を発掘!研究できます", MyFormBase.LT(KentikuName[found])));
        }

        // specialty streets: a building of each kind SenmonKentikuP[s] (the third may be the fourth instead)
        // within 3 tiles of one another makes them all a street of specialty s
        internal static void SerchSenmon2()
        {
            // Every building's specialty flags and every point counter are cleared first, so the
            // street flags are rebuilt from scratch each time.
            for (int b = 0; b < BillMax; b++) {
                for (int s = 0; s < BillSenmon[b].Length; s++) {
                    BillSenmon[b][s] = 0;
                }
            }
            for (int i = 0; i < SenmonPointList.Length; i++) {
                SenmonPointList[i] = 0;
            }
            int[] member = new int[4];
            for (int s = 0; s < SenmonMax; s++) {
                if (SenmonEnabled[s] == 0) {
                    continue;
                }
                int[] need = SenmonKentikuP[s];
                for (int b = 0; b < BillMax; b++) {
                    // Only finished, enabled buildings of the first required point can start a
                    // street.
                    if (BillEnabled[b] != 1 || BillKouzi[b] != 0 || KentikuPoint[BillKentiku[b]] != need[0]) {
                        continue;
                    }
                    member[0] = b;
                    int found = 1;
                    // The loop stops at the first missing partner. Both partners are searched
                    // within 3 tiles of the first building, not of each other.
                    for (int n = 1; n < 3 && found == n; n++) {
                        // For the third member, a fourth table entry, if present, is accepted as
                        // an alternative point.
                        member[n] = FindNear(b, need[n], n == 2 && need.Length > 3 ? need[3] : -1);
                        if (member[n] >= 0) {
                            found++;
                        }
                    }
                    // Each complete group flags all three members. A building can belong to
                    // several groups, and each group adds one to SenmonPointList for the
                    // specialty's point.
                    if (found == 3) {
                        for (int n = 0; n < 3; n++) {
                            BillSenmon[member[n]][s] = 1;
                        }
                        SenmonPointList[SenmonPoint[s]]++;
                    }
                }
            }
        }

        /// <summary>
        /// The 7×7 square is scanned column by column (dx outer) and the first match is returned. A
        /// point of 0 or below disables that criterion.
        /// </summary>
        private static int FindNear(int b, int point, int point2)
        {
            int x = BillPointX[b];
            int y = BillPointY[b];
            for (int dx = -3; dx <= 3; dx++) {
                for (int dy = -3; dy <= 3; dy++) {
                    if (InMap(x + dx, y + dy) && MapIndex[x + dx][y + dy] == 3) {
                        int n = MapData[x + dx][y + dy];
                        if (n != b && BillEnabled[n] == 1 && BillKouzi[n] == 0) {
                            int p = KentikuPoint[BillKentiku[n]];
                            if ((point > 0 && p == point) || (point2 > 0 && p == point2)) {
                                return n;
                            }
                        }
                    }
                }
            }
            return -1;
        }

        // remembers the cursor of window mode, so that LoadForm can bring it back as it was
        internal static void SaveForm(int mode)
        {
            if (mode < 0 || mode >= savedForms_.Length) {
                return;
            }
            // A new array is stored, so a later change to the cursor fields cannot alter the saved
            // copy.
            savedForms_[mode] = new int[] { StatusX, StatusY, FormX, FormY, FormPageNow };
        }

        internal static void LoadForm(int mode)
        {
            if (mode < 0 || mode >= savedForms_.Length) {
                return;
            }
            // The window mode switches even when nothing was saved for it.
            ModeForm = mode;
            int[] s = savedForms_[mode];
            if (s == null) {
                return;
            }
            StatusX = s[0];
            StatusY = s[1];
            FormX = s[2];
            FormY = s[3];
            FormPageNow = s[4];
            // The saved copy is used once. A second LoadForm without a new SaveForm leaves the
            // cursor as it is.
            savedForms_[mode] = null;
        }

        // ---------------------------------------------------------------- a new town

        private static void LayRoad(int x, int y, int data)
        {
            // A road always sits at height 0 and replaces whatever was on the tile, water
            // included.
            if (InMap(x, y)) {
                MapIndex[x][y] = 1;
                MapData[x][y] = (short)data;
                MapTakasa[x][y] = 0;
            }
        }

        // a fresh game on town townIndex: the state reset (keeping what the player chose for his zaibatsu and first
        // resident), the land with its river and old dirt roads, a few plants, the first resident's house, money
        internal static void NewGameStart(int townIndex)
        {
            // The player's choices are copied before NewGamePara and written back afterwards.
            string zaibatu = ZaibatuName;
            string name0 = ZyuminName[0];
            short face0 = ZyuminFace[0];
            short body0 = ZyuminBody[0];
            int[] para0 = (int[])ZyuminParaNow_[0].Clone();
            int sysOn = SysZyuminOn;
            NewGamePara();
            ZaibatuName = zaibatu;
            ZyuminName[0] = name0;
            ZyuminFace[0] = face0;
            ZyuminBody[0] = body0;
            SysZyuminOn = sysOn;
            for (int i = 0; i < 4; i++) {
                ZyuminParaNow_[0][i] = para0[i];
                ZyuminParaMoto[0][i] = para0[i];
            }
            // With the system resident switched on and named, its name, job, walk bonus and
            // parameters replace resident 0's values.
            if (SysZyuminOn == 1 && SysZyuminName != null && SysZyuminName.Length > 0) {
                ZyuminName[0] = SysZyuminName;
                ZyuminJobIndex[0] = (sbyte)SysZyuminJob;
                ZyuminWalkLong[0] = SysZyuminWalkLong;
                for (int i = 0; i < 4; i++) {
                    ZyuminParaNow_[0][i] = SysZyuminPara[i];
                    ZyuminParaMoto[0][i] = SysZyuminKizyunPara[i];
                }
            }
            TownIndex = townIndex;
            Shikin = 1000;
            IzyuMax = 5;
            ZaibatuTikaRank = 101;
            ZaibatuZenkaiTikaRank = 101;
            // The draw order starts as the identity order.
            for (int i = 0; i < ObjecUpDown.Length; i++) {
                ObjecUpDown[i] = (short)i;
            }
            for (int x = 0; x < MapIndex.Length; x++) {
                for (int y = 0; y < MapIndex[x].Length; y++) {
                    MapIndex[x][y] = 0;
                    MapData[x][y] = 1;
                    MapTakasa[x][y] = 0;
                }
            }

            // The seed depends only on townIndex.
            java.util.JRandom r = new java.util.JRandom(7919L * (townIndex + 1));
            int cx = MapMaxX / 2;
            int cy = MapMaxY / 2;
            // The river lies 4 to 6 rows below the map centre.
            int river = cy + 4 + r.NextInt(3);
            for (int x = 2; x < MapMaxX - 2; x++) {
                // The river is two tiles wide and drifts down by up to two rows across the map.
                // Example: MapMaxX 50 puts it at river − 1 for x=2 and at river + 1 for x=47.
                int ry = river + x * 3 / MapMaxX - 1;
                for (int w = 0; w < 2; w++) {
                    if (InMap(x, ry + w)) {
                        MapIndex[x][ry + w] = 2;
                        MapData[x][ry + w] = 0;
                    }
                }
            }
            for (int y = 3; y < MapMaxY - 3; y++) {
                // The north–south road runs through the centre column. Where it crosses the river,
                // its tiles get data 100, which MapNedan reads as road kind 5.
                LayRoad(cx, y, MapIndex[cx][y] == 2 ? 100 : 20);
            }
            for (int x = 3; x < MapMaxX - 3; x++) {
                // The east–west road skips tiles that are already road, so the crossing keeps the
                // north–south road's data.
                if (MapIndex[x][cy - 3] != 1) {
                    LayRoad(x, cy - 3, 21);
                }
            }
            // SimFence is called on a grid of every third tile.
            for (int x = 3; x < MapMaxX - 2; x += 3) {
                for (int y = 3; y < MapMaxY - 2; y += 3) {
                    SimFence(x, y, 0, 0);
                }
            }

            int plant = -1;
            for (int k = 0; k < KentikuMax; k++) {
                // The plant is the first mode 5, single-tile kentiku with status 3 or higher.
                // Without one, no plants are placed.
                if (KentikuMode[k] == 5 && KentikuKatati[k] == 0 && KentikuEnabled[k] >= 3) {
                    plant = KentikuPoint[k];
                    break;
                }
            }
            for (int n = 0; plant >= 0 && n < 8; n++) {
                int px = 3 + r.NextInt(MapMaxX - 6);
                int py = 3 + r.NextInt(MapMaxY - 6);
                // There are eight tries. A try is dropped if its tile is not free ground, or lies
                // within 2 columns of the north–south road or 1 row of the east–west road, so
                // fewer plants may appear.
                if (MapIndex[px][py] == 0 && Math.Abs(px - cx) > 2 && Math.Abs(py - (cy - 3)) > 1) {
                    SimKentiku(plant, px, py, 0, 1, r.NextInt(2));
                }
            }
            // Setting newZyumin_ makes NewZyumin pick resident 0 for the building below. It is set
            // back to -1 at once, so later houses draw residents normally.
            newZyumin_ = 0;
            // The building of point 39 is placed finished, one tile right of and one tile below
            // the crossing.
            int b = SimKentiku(39, cx + 1, cy - 2, 0, 1, 0);
            newZyumin_ = -1;
            // When the building took a resident and the system resident is on, that resident gets
            // the system's item walk bonus and cars.
            if (b >= 0 && BillHuman[b] >= 0 && SysZyuminOn == 1) {
                int h = BillHuman[b];
                HumanWalkPItem[h] = SysZyuminWalkItem;
                for (int i = 0; i < HumanHaveCar[h].Length && i < SysZyuminHaveCar.Length; i++) {
                    HumanHaveCar[h][i] = SysZyuminHaveCar[i];
                }
            }
            // Specialty streets are computed once for the plants and the first building.
            SerchSenmon2();
            CheckTown();
            ObjecRefresh = 1;
            MapDrawFlag = 0;
            ResetOffscreen();
            // The pointer starts at the centre of the map's middle tile: half a tile (30, 15) from
            // its top corner.
            PointerX = TileSX(cx, cy) + 30;
            PointerY = TileSY(cx, cy) + 15;
            GameWidth = surface.SurfaceManager.view_.GetGameWidth(); // the view at 100 % (GameForm.Init), before a drawing sets it
            GameHeight = surface.SurfaceManager.view_.GetGameHeight();
            CameraControl();
        }
    }
}
