/*
 * Drives a fresh town through scripted taps, keys, holds and pinches, and checks the map by
 * reading GameForm fields through run.Get. At and SetAt reach those fields as arrays by
 * reflection. TapTile turns a tile into the screen point it is drawn at, and Choose walks the
 * build window to a kind of cursor. So most tests pick a tool with Choose, put the cursor with
 * TapTile or Cursor, confirm with key A, then read MapIndex, MapData and Shikin. Every test starts
 * from Town(), so the start money of 1000 and the home at (16,13) hold in all of them.
 */
using System;
using Xunit;

namespace Game.Tests
{
    // The town map: scroll, zoom, inspect, quick save, build, roads, demolish, terraform, move house, tracking.
    public class MapTests
    {
        /// <summary>
        /// Prefix of every field path, so G + "Shikin" names the Shikin field of form.GameForm.
        /// </summary>
        private const string G = "form.GameForm.";

        /// <summary>
        /// Reads cell [x][y] of a map field held as an array of arrays; Convert.ToInt32 accepts
        /// whatever element type the rows use, such as the sbyte heights and short data the
        /// demolish test writes.
        /// </summary>
        private static int At(GameRun run, string name, int x, int y)
        {
            return Convert.ToInt32(((Array) ((Array) run.Get(G + name)).GetValue(x)).GetValue(y));
        }

        /// <summary>
        /// One-index form for flat arrays such as ObjecX, BillEnabled or ItemHave.
        /// </summary>
        private static int At(GameRun run, string name, int i)
        {
            return Convert.ToInt32(((Array) run.Get(G + name)).GetValue(i));
        }

        private static void SetAt(GameRun run, string name, int i, object value)
        {
            Array a = (Array) run.Get(G + name);
            // ChangeType first turns the int the tests pass into the array's own element type,
            // since Array.SetValue refuses a boxed int for a narrower element type such as sbyte.
            a.SetValue(Convert.ChangeType(value, a.GetType().GetElementType()), i);
        }

        // A new town with the first-use talks of the build window already seen.
        private static GameRun Town()
        {
            GameRun run = GameRun.NewTown();
            run.AppData.save_.ints[4] = 1;
            run.AppData.save_.ints[5] = 1;
            return run;
        }

        // Taps the centre of map tile (x,y) as the map is drawn now, and lets the cursor settle.
        private static void TapTile(GameRun run, int x, int y)
        {
            // Tiles step 30 pixels across and 15 down per map unit: for (18,16) with CameraX 0 the
            // x is 30*(18-16)+30 = 90.
            int sx = 30 * (x - y) + 30 - (int) run.Get(G + "CameraX");
            // Height lifts the point 15 pixels per whole 20 of MapTakasa, by integer division:
            // height 20 lifts it one step, height 1 not at all. For (18,16) at height 0 and
            // CameraY 0 the y is 15*34+15 = 525.
            int sy = 15 * (x + y) + 15 - At(run, "MapTakasa", x, y) / 20 * 15 - (int) run.Get(G + "CameraY");
            run.Do("tap " + sx + " " + sy, "wait 12");
        }

        // Puts the build cursor on (x,y): a tap on another cell moves it there (a tap on the cursor's own cell would place).
        private static void Cursor(GameRun run, int x, int y)
        {
            // The asserts fail at once if the tap landed on a neighbouring cell, for instance when
            // the height TapTile used no longer matches the drawn tile.
            if ((int) run.Get(G + "PointX") != x || (int) run.Get(G + "PointY") != y) TapTile(run, x, y);
            Assert.Equal(x, (int) run.Get(G + "PointX"));
            Assert.Equal(y, (int) run.Get(G + "PointY"));
        }

        // Menu → 建築 → tab → cell n of the tab (2 a row) → A: the cursor of that kind on the map.
        private static void Choose(GameRun run, int tab, int cell)
        {
            run.Do("key C", "wait 2", "key A", "wait 2");
            // Each tab takes two RIGHT presses and cells run two to a row, so Choose(run, 0, 9)
            // gives no tab presses, 4 DOWN and one RIGHT for the odd cell, and Choose(run, 1, 2)
            // gives 2 RIGHT and 1 DOWN.
            for (int t = 0; t < tab * 2; t++) run.Do("key RIGHT");
            for (int d = 0; d < cell / 2; d++) run.Do("key DOWN");
            if (cell % 2 == 1) run.Do("key RIGHT");
            run.Do("wait 2", "key A", "wait 2");
        }

        // Reads a talk (ModeForm 8) to its end.
        private static void ReadTalk(GameRun run)
        {
            // Stops as soon as ModeForm leaves 8, and after at most 10 presses, so a longer talk
            // leaves the form at 8 for the caller's asserts to see.
            for (int i = 0; i < 10 && (int) run.Get(G + "ModeForm") == 8; i++) run.Do("key A", "wait 2");
        }

        private static void OpenProfileOfHome(GameRun run)
        {
            // A tap on the home tile opens the resident profile, ModeForm 6, which several tests
            // start from.
            TapTile(run, 16, 13);
            Assert.Equal(6, (int) run.Get(G + "ModeForm"));
        }

        [Fact]
        public void M1_ArrowsAndDragScrollTheTown()
        {
            GameRun run = Town();
            // the new town is seen centred on its start (15,15)
            Assert.Equal((int) run.Get(G + "PointerX") - 120, (int) run.Get(G + "CameraX"));
            // The offsets 120 and 200 are half of the 240 by 400 screen the touch list reports, so
            // the pointer sits in the middle of the view.
            Assert.Equal((int) run.Get(G + "PointerY") - 200, (int) run.Get(G + "CameraY"));
            // The start camera is kept so each input's scroll can be measured against it.
            int x0 = run.Get(G + "CameraX"), y0 = run.Get(G + "CameraY");
            run.Do("hold RIGHT 20");
            int x1 = run.Get(G + "CameraX");
            // Holding RIGHT for 20 frames must move the camera more than 100 pixels, and holding
            // UP for 10 frames more than 30 the other way.
            Assert.True(x1 > x0 + 100, x0 + " -> " + x1);
            run.Do("hold UP 10");
            int y1 = run.Get(G + "CameraY");
            Assert.True(y1 < y0 - 30, y0 + " -> " + y1);
            // Dragging from (120,200) to (60,150) pulls the map 60 left and 50 up, so the camera
            // must grow by at least those amounts, while the drag neither opens a window nor
            // changes scale_.
            run.Do("drag 120 200 60 150", "wait 10");
            Assert.True((int) run.Get(G + "CameraX") >= x1 + 60);
            Assert.True((int) run.Get(G + "CameraY") >= y1 + 50);
            Assert.Equal(0, (int) run.Get(G + "ModeForm"));
            Assert.Equal(100, (int) run.Get(G + "scale_"));
        }

        [Fact]
        public void M1_PinchZoomsTheTownBetweenItsLimits()
        {
            GameRun run = Town();
            run.Do("pinch 60 100 60");
            // GameWidth matches 240*100/scale_ truncated: 240*100/140 gives 171 here, and
            // 240*100/60 gives 400 at the lower limit.
            Assert.Equal(140, (int) run.Get(G + "scale_"));
            Assert.Equal(171, (int) run.Get(G + "GameWidth"));
            run.Do("pinch 60 100 500");
            // A large pinch either way stops at the limits 200 and 60 rather than passing them.
            Assert.Equal(200, (int) run.Get(G + "scale_"));
            Assert.Contains("17 0 0 0 240 400", run.Do("wait 1", "touches")); // the map's touch area is still the screen
            run.Do("pinch 60 100 -500");
            Assert.Equal(60, (int) run.Get(G + "scale_"));
            Assert.Equal(400, (int) run.Get(G + "GameWidth"));
        }

        [Fact]
        public void M2_TapOpensTheResidentTheHomeAndTheBuilding()
        {
            GameRun run = Town();
            OpenProfileOfHome(run);
            // The profile opened from the home shows the town's first resident, index 0.
            Assert.Equal(0, (int) run.Get(G + "HumanIndex"));
            Assert.Contains("住民ﾌﾟﾛﾌｨｰﾙ", run.Do("wait 2", "screen"));
            run.Do("key C", "wait 2");
            Assert.Equal(0, (int) run.Get(G + "ModeForm"));

            // the resident out of doors (a new town's only resident stays in)
            int ob = At(run, "HumanObjec", 0);
            // Making the resident's object visible lets a tap hit it; the point is its screen
            // position plus 7 and 13 pixels, lifted by ObjecTakasa like a tile's height.
            SetAt(run, "ObjecVisible", ob, 1);
            int sx = At(run, "ObjecX", ob) - (int) run.Get(G + "CameraX") + 7;
            int sy = At(run, "ObjecY", ob) - At(run, "ObjecTakasa", ob) - (int) run.Get(G + "CameraY") + 13;
            run.Do("tap " + sx + " " + sy, "wait 2");
            Assert.Equal(ob, (int) run.Get(G + "PointerObjec"));
            Assert.Equal(8, (int) run.Get(G + "ModeForm")); // the first time, a word on the profile first
            // Seeing that talk records 1 in save_.ints[6], as Town() does for the build window's
            // talks in ints[4] and ints[5].
            Assert.Equal(1, (int) run.AppData.save_.ints[6]);
            ReadTalk(run);
            Assert.Equal(6, (int) run.Get(G + "ModeForm"));
            run.Do("key C", "wait 2");

            // a cherry tree at (9,7): its window
            run.Do("hold UP 20");
            // Holding UP first scrolls the tree's tile onto the screen; the tap then selects
            // building 1 and opens its window, ModeForm 10.
            TapTile(run, 9, 7);
            Assert.Equal(1, (int) run.Get(G + "PointerBill"));
            Assert.Equal(10, (int) run.Get(G + "ModeForm"));
        }

        [Fact]
        public void M3_LSavesTheGame()
        {
            GameRun run = Town();
            // L on the map saves at once and shows the save message as ModeForm 15.
            run.Do("key L", "wait 2");
            Assert.Equal(15, (int) run.Get(G + "ModeForm"));
            Assert.Contains("ゲームセーブ完了", run.Screen());
            // A second GameRun on the same SaveDir reads the save from disk; until waits for the
            // slot label on the title.
            GameRun again = new GameRun(run.SaveDir);
            Assert.Contains("ｾｰﾌﾞﾃﾞｰﾀ1", again.Do("until ｾｰﾌﾞﾃﾞｰﾀ1"));
            // sysSave_.ints[6] is -1 in a new town and after a delete, so another value shows slot
            // 1 was written.
            Assert.NotEqual(-1, (int) again.AppData.sysSave_.ints[6]);
            Assert.Contains("テスト財閥", again.Screen());
        }

        [Fact]
        public void M5_PlaceRotateAndCancelABuilding()
        {
            GameRun run = Town();
            Choose(run, 1, 0); // 産業A: コンビニ, cost 100
            Assert.Equal(1, (int) run.Get(G + "PointerMode"));
            Assert.Equal(5, (int) run.Get(G + "PointerIndex"));
            // The first tap only moves the cursor; the status line then shows that cell's address
            // and land price.
            TapTile(run, 18, 16);
            Assert.Equal(18, (int) run.Get(G + "PointX"));
            Assert.Equal(16, (int) run.Get(G + "PointY"));
            Assert.Contains("住所(18,16) 地価", run.Screen());
            // MapNedan is called for the same cell so the expected cost can include the land
            // price, whatever it is on this map.
            int land = run.Call(G + "MapNedan", 18, 16);
            // L turns the building before it is placed, which KentikuHanten 1 shows.
            run.Do("key L", "wait 1");
            Assert.Equal(1, (int) run.Get(G + "KentikuHanten"));
            run.Do("key A", "wait 2");
            // After placing, MapData holds an index into the Bill arrays, and BillKentiku at that
            // index is the chosen kind, 5; the moved house also shows MapIndex 3.
            Assert.Equal(3, At(run, "MapIndex", 18, 16));
            int bill = At(run, "MapData", 18, 16);
            Assert.Equal(5, At(run, "BillKentiku", bill));
            // The price is the building's 100 plus the land: with a land price of 30 the money
            // would drop from 1000 to 870.
            Assert.Equal(1000 - 100 - land, (int) run.Get(G + "Shikin"));
            run.Do("key C", "wait 2");
            // C drops the building cursor, back to PointerMode 0.
            Assert.Equal(0, (int) run.Get(G + "PointerMode"));
        }

        [Fact]
        public void M6_RoadFromAStartToAnEnd()
        {
            GameRun run = Town();
            Choose(run, 0, 9); // 環境: 道路, 5 a tile
            Assert.Equal(120, (int) run.Get(G + "PointerIndex"));
            // A road takes two taps with an A each, the first fixing the start and the second the
            // end, and the cost line counts every tile between them.
            TapTile(run, 18, 16);
            Assert.Contains("どこから道路を敷きますか？", run.Screen());
            run.Do("key A", "wait 2");
            Assert.Contains("どこまで敷きますか", run.Screen());
            TapTile(run, 20, 16);
            // Three tiles from x 18 to 20 at 5 each give 15, and the money check 1000 - 15 = 985
            // shows no land price is charged.
            Assert.Contains("費用 15万", run.Screen());
            run.Do("key A", "wait 2");
            for (int x = 18; x <= 20; x++)
            {
                Assert.Equal(1, At(run, "MapIndex", x, 16));
                Assert.Equal(5, At(run, "MapData", x, 16));
            }
            // The tile past the end stays empty, so the end is included but not passed.
            Assert.Equal(0, At(run, "MapIndex", 21, 16));
            Assert.Equal(985, (int) run.Get(G + "Shikin"));
            // After laying, the tool asks for a new start instead of leaving the road mode.
            Assert.Contains("どこから道路を敷きますか？", run.Screen());
        }

        [Fact]
        public void M5_PlacingIsRefusedWithItsReason()
        {
            GameRun run = Town();
            Choose(run, 1, 0); // コンビニ
            TapTile(run, 16, 13); // the resident's home
            // The home tile is taken, so A gives the obstacle reason.
            Assert.Contains("下に障害物があります", run.Do("key A", "wait 2", "screen"));
            ((Array) ((Array) run.Get(G + "MapTakasa")).GetValue(19)).SetValue((sbyte) 1, 16); // a slope
            // Height 1 does not lift the tap point (1/20 is 0 in TapTile), yet A refuses that
            // uneven land.
            TapTile(run, 19, 16);
            Assert.Contains("地形が適していません", run.Do("key A", "wait 2", "screen"));
            // 50 is below the コンビニ's cost of 100.
            run.Set(G + "Shikin", 50);
            TapTile(run, 18, 16);
            Assert.Contains("資金が足りません", run.Do("key A", "wait 2", "screen"));
            run.Set(G + "Shikin", 1000);
            // Index 5 is the コンビニ's PointerIndex; with no tap in between the cursor is still on
            // (18,16).
            SetAt(run, "KaishaPListMax", 5, 2); // two コンビニ already
            Assert.Contains("この建物の最大数に達しています", run.Do("key A", "wait 2", "screen"));
            // None of the refused attempts placed anything or took money.
            Assert.Equal(0, At(run, "MapIndex", 18, 16));
            Assert.Equal(1000, (int) run.Get(G + "Shikin"));
            run.Do("key C", "wait 2");

            // ファミレス takes two tiles (x and x-1) and cannot turn
            SetAt(run, "KentikuEnabled", 18, 3);
            // These two writes make kind 18 choosable at cell 2 of the second tab, which
            // PointerIndex 18 then confirms.
            SetAt(run, "KentikuBillMax", 18, -1);
            Choose(run, 1, 2);
            Assert.Equal(18, (int) run.Get(G + "PointerIndex"));
            // A refused turn leaves KentikuHanten at 0.
            Assert.Contains("この建物は回転できません", run.Do("key L", "wait 2", "screen"));
            Assert.Equal(0, (int) run.Get(G + "KentikuHanten"));
            // PointerX and PointerY are map coordinates without the camera: for (2,16) TapTile's
            // formula gives 30*(2-16)+30 = -390 and 15*(2+16)+15 = 285, and one frame lets PointX
            // follow.
            run.Set(G + "PointerX", -390); // the cursor on (2,16), at the west edge
            run.Set(G + "PointerY", 285);
            run.Do("wait 1");
            Assert.Equal(2, (int) run.Get(G + "PointX"));
            // The two-tile building is refused on this west-edge cell, and MapIndex stays 0.
            Assert.Contains("そこには建てられません", run.Do("key A", "wait 2", "screen"));
            Assert.Equal(0, At(run, "MapIndex", 2, 16));
        }

        [Fact]
        public void M7_DemolishARoadStretchAndABuilding()
        {
            GameRun run = Town();
            // The road is written straight into the map with the arrays' own element types, sbyte
            // for MapIndex and short for MapData, so SetValue takes them without conversion.
            for (int x = 18; x <= 20; x++)
            {
                ((Array) ((Array) run.Get(G + "MapIndex")).GetValue(x)).SetValue((sbyte) 1, 16);
                ((Array) ((Array) run.Get(G + "MapData")).GetValue(x)).SetValue((short) 5, 16);
            }
            Choose(run, 0, 0); // 破壊
            Assert.Equal(2, (int) run.Get(G + "PointerIndex"));
            TapTile(run, 18, 16);
            Assert.Contains("どこを破壊しますか？", run.Screen());
            // The first A fixes where demolition starts, KentikuStep 1; the second tap and A mark
            // the end of the stretch.
            run.Do("key A", "wait 2");
            Assert.Equal(1, (int) run.Get(G + "KentikuStep"));
            Assert.Contains("どこまで破壊しますか？", run.Screen());
            TapTile(run, 20, 16);
            run.Do("key A", "wait 2");
            // Demolishing shows a talk before the result line, so it is read through first.
            ReadTalk(run);
            Assert.Contains("道を破壊しました", run.Screen());
            for (int x = 18; x <= 20; x++) Assert.Equal(0, At(run, "MapIndex", x, 16));
            // Demolishing costs money, so the total ends below 1000.
            Assert.True((int) run.Get(G + "Shikin") < 1000);

            int money = run.Get(G + "Shikin");
            TapTile(run, 16, 13); // the small house
            // One A on a building tile removes it alone; the home is building 4, whose BillEnabled
            // goes to 0.
            run.Do("key A", "wait 2");
            Assert.Equal(0, At(run, "MapIndex", 16, 13));
            Assert.Equal(0, At(run, "BillEnabled", 4));
            Assert.True((int) run.Get(G + "Shikin") < money);
        }

        [Fact]
        public void M8_RaiseAndLowerLandDigAndFillWater()
        {
            GameRun run = Town();
            Choose(run, 0, 3); // 土地上昇
            Assert.Equal(14, (int) run.Get(G + "PointerIndex"));
            TapTile(run, 19, 16);
            Assert.Contains("土地上昇実行", run.Do("key A", "wait 2", "screen"));
            // Raising lifts the cell by one 20 step, from 0 to 20.
            Assert.Equal(20, At(run, "MapTakasa", 19, 16));
            run.Do("key C", "wait 2");
            Choose(run, 0, 8); // 土地下降
            Assert.Equal(119, (int) run.Get(G + "PointerIndex"));
            // The cursor can still be on (19,16) from the raise, so Cursor avoids a tap that would
            // lower at once; lowering then takes the cell back to 0.
            Cursor(run, 19, 16);
            Assert.Contains("土地下降実行", run.Do("key A", "wait 2", "screen"));
            Assert.Equal(0, At(run, "MapTakasa", 19, 16));
            run.Do("key C", "wait 2");

            Choose(run, 0, 2); // 水辺, 20
            TapTile(run, 22, 17);
            run.Do("key A", "wait 2");
            Assert.Equal(2, At(run, "MapIndex", 22, 17));
            // Water costs 20 from the start money, 1000 - 20 = 980, with no land price.
            Assert.Equal(980, (int) run.Get(G + "Shikin"));
            run.Do("key C", "wait 2");
            Choose(run, 0, 0); // 破壊 fills it
            Cursor(run, 22, 17);
            run.Do("key A", "wait 2");
            // Demolishing the water tile turns MapIndex 2 back to 0.
            Assert.Equal(0, At(run, "MapIndex", 22, 17));
        }

        [Fact]
        public void M9_MoveTheHouseWithTheTicketOrGiveItBack()
        {
            GameRun run = Town();
            SetAt(run, "ItemHave", 9, 1); // 引越しチケット
            // The steps are joined with newlines into one script, which run.Do takes like separate
            // steps.
            string useTicket = "key DOWN\nwait 2\nkey A\nwait 90\nkey A\nwait 120\nkey A\nwait 2";
            OpenProfileOfHome(run);
            run.Do(useTicket);
            // Using the ticket spends it at once (ItemHave 0) and enters PointerMode 3 with the
            // move prompt.
            Assert.Equal(3, (int) run.Get(G + "PointerMode"));
            Assert.Equal(0, At(run, "ItemHave", 9));
            Assert.Contains("どこに引越しますか？", run.Screen());
            // C cancels the move and gives the ticket back.
            run.Do("key C", "wait 2");
            Assert.Equal(0, (int) run.Get(G + "PointerMode"));
            Assert.Equal(1, At(run, "ItemHave", 9));

            OpenProfileOfHome(run);
            run.Do(useTicket);
            TapTile(run, 19, 16);
            Assert.Contains("引越し!!", run.Do("key A", "wait 2", "screen"));
            Assert.Equal(0, (int) run.Get(G + "PointerMode"));
            // The move clears the old tile, puts the same building index on the new one, and
            // updates its BillPointX and BillPointY.
            Assert.Equal(0, At(run, "MapIndex", 16, 13));
            Assert.Equal(3, At(run, "MapIndex", 19, 16));
            int home = At(run, "HumanHome", 0);
            Assert.Equal(home, At(run, "MapData", 19, 16));
            Assert.Equal(19, At(run, "BillPointX", home));
            Assert.Equal(16, At(run, "BillPointY", home));
            // A move that went through keeps the ticket spent.
            Assert.Equal(0, At(run, "ItemHave", 9));
        }

        [Fact]
        public void M10_TrackTheResidentFromTheProfile()
        {
            GameRun run = Town();
            OpenProfileOfHome(run);
            Assert.Contains("追跡", run.Do("wait 2", "screen"));
            // L on the profile starts tracking; 20 frames let the pointer and camera follow the
            // resident.
            run.Do("key L", "wait 20");
            int ob = At(run, "HumanObjec", 0);
            Assert.Equal(2, (int) run.Get(G + "PointerMode"));
            Assert.Equal(ob, (int) run.Get(G + "PointerObjec"));
            // The pointer follows the middle of the object, ObjecX plus half of ObjecWX, and the
            // camera keeps it 120 pixels from the left edge, the centre of the 240-wide screen.
            Assert.Equal(At(run, "ObjecX", ob) + At(run, "ObjecWX", ob) / 2, (int) run.Get(G + "PointerX"));
            Assert.Equal((int) run.Get(G + "PointerX") - 120, (int) run.Get(G + "CameraX"));
            // C ends tracking and leaves no menu open.
            run.Do("key C", "wait 2");
            Assert.Equal(0, (int) run.Get(G + "PointerMode"));
            Assert.Equal(0, (int) run.Get(G + "ModeMenu"));
        }
    }
}
