/*
 * Restores the whole game state from a save stream and handles the map view's zoom, the test of
 * which map cell a touch falls on, and touch routing. Deserialize reads fields strictly in
 * sequence from the stream into static arrays and counters that must already be allocated. It only
 * fills them, so slots skipped because their enabled flag is zero keep their earlier contents. The
 * zoom methods share scale_, a percentage where 100 means one map unit per view pixel: SetScale
 * clamps it, then GetGameWidth and GetGameHeight turn the view size into the visible map extent.
 * CheckTouchCell uses the same scale_ and camera values to test whether a touch falls on one
 * isometric cell.
 */
using System;
using bririlin.unity.math;
using bririlin.unity.surface;
using bririlin.unity.util;
using bririlin.unity.m3d4.util3d;
using bririlin.unity.m3d4;

namespace form
{
    public partial class GameForm : MyFormBase
    {
        /// <summary>
        /// Reads the save in one fixed order with no tags or per-section lengths, so every field
        /// must be read with the same width (int, short, byte, string) and in the same position as
        /// it was stored; reading one extra or one fewer value shifts every later field. Section
        /// sizes come either from counts in the stream (NewsMax, BillMax, ObjecMax, HumanMax,
        /// MapMaxX) or from the lengths of the receiving arrays, so resizing an array changes the
        /// layout this method expects.
        /// </summary>
        public static void Deserialize(java.io.InputStream stream)
        {
            // SaveVersion is read first but checked only at the very end, where it decides whether
            // the extra resident names follow.
            SaveVersion = StreamUtil.ReadInt(stream);
            ZaibatuName = StreamUtil.ReadString(stream);
            TimeDay = StreamUtil.ReadInt(stream);
            SetDrawWall = StreamUtil.ReadInt(stream);


            // Fixed-size sections: the loop bound is the array length, not a value taken from the
            // stream.
            for (var i = 0; i < HelpTalk.Length; i++)
            {
                HelpTalk[i] = StreamUtil.ReadShort(stream);
            }
            for (var i = 0; i < NewsTalk.Length; i++)
            {
                NewsTalk[i] = StreamUtil.ReadShort(stream);
            }
            for (var i = 0; i < EventCall.Length; i++)
            {
                EventCall[i] = StreamUtil.ReadInt(stream);
            }
            EventMax = StreamUtil.ReadInt(stream);
            // EventMode, EventTemp and EventTemp2 are interleaved per index, three ints per event;
            // both temp arrays must be at least as long as EventMode or the loop throws.
            for (var i = 0; i < EventMode.Length; i++)
            {
                EventMode[i] = StreamUtil.ReadInt(stream);
                EventTemp[i] = StreamUtil.ReadInt(stream);
                EventTemp2[i] = StreamUtil.ReadInt(stream);
            }

            // NewsMax is a count from the stream and bounds the loop; a count above the length of
            // NewsTitle, NewsHonbun, NewsDay or NewsMode throws IndexOutOfRangeException, and
            // entries past the count keep their old values.
            NewsMax = StreamUtil.ReadInt(stream);
            for (var i = 0; i < NewsMax; i++)
            {
                NewsTitle[i] = StreamUtil.ReadString(stream);
                NewsHonbun[i] = StreamUtil.ReadString(stream);
                // When the GameDefines flag is set, each news body has every "G" replaced as soon
                // as it is read; titles stay exactly as read.
                if (GameDefines.ISForShenHe)
                {
                    NewsHonbun[i] = NewsHonbun[i].Replace("G", "币");
                }
                NewsDay[i] = StreamUtil.ReadInt(stream);
                NewsMode[i] = StreamUtil.ReadByte(stream);
            }

            TaikaiMax = StreamUtil.ReadInt(stream);
            for (var i = 0; i < TaikaiMax; i++)
            {
                // Each tournament entry is four score ints followed by one more int, five ints in
                // all, for TaikaiMax entries.
                for (var k = 0; k < 4; k++)
                {
                    TaikaiTokuten[i][k] = StreamUtil.ReadInt(stream);
                }
                TaikaiKako[i] = StreamUtil.ReadInt(stream);
            }
            TaikaiZikkoIndex = StreamUtil.ReadInt(stream);
            TaikaiZikkoHuman = StreamUtil.ReadInt(stream);
            TaikaiZikkoStep = StreamUtil.ReadInt(stream);
            TaikaiZikkoTimeDay = StreamUtil.ReadInt(stream);
            TaikaiZikkoReport = StreamUtil.ReadInt(stream);
            TaikaiZikkoBillIndex = StreamUtil.ReadInt(stream);
            SysZyuminOn = StreamUtil.ReadInt(stream);
            ItemDevNow = StreamUtil.ReadInt(stream);
            ItemDevMax = StreamUtil.ReadInt(stream);
            ItemDevIndex = StreamUtil.ReadInt(stream);

            for (var i = 0; i < ItemMax; i++)
            {
                ItemEnabled[i] = StreamUtil.ReadByte(stream);
                ItemHave[i] = StreamUtil.ReadByte(stream);
            }

            // Buildings are stored in two passes: first one enabled byte for each of the BillMax
            // slots, then the full record only for slots whose byte is above zero. With BillMax 3
            // and flags 1, 0, 2, records follow for slots 0 and 2 only, and slot 1 keeps whatever
            // it held.
            BillMax = StreamUtil.ReadInt(stream);

            for (var i = 0; i < BillMax; i++)
            {
                BillEnabled[i] = StreamUtil.ReadByte(stream);
            }
            for (var i = 0; i < BillMax; i++)
            {
                if (BillEnabled[i] > 0)
                {
                    BillName[i] = StreamUtil.ReadString(stream);
                    BillPointX[i] = StreamUtil.ReadShort(stream);
                    BillPointY[i] = StreamUtil.ReadShort(stream);
                    BillTime[i] = StreamUtil.ReadInt(stream);
                    BillRieki[i] = StreamUtil.ReadInt(stream);
                    BillUriage[i] = StreamUtil.ReadInt(stream);
                    BillTimeDay[i] = StreamUtil.ReadInt(stream);
                    BillKentiku[i] = StreamUtil.ReadShort(stream);
                    BillObjec[i] = StreamUtil.ReadShort(stream);
                    BillHuman[i] = StreamUtil.ReadShort(stream);
                    BillMeet[i] = StreamUtil.ReadByte(stream);
                    BillKouzi[i] = StreamUtil.ReadByte(stream);
                    BillItemKaisu[i] = StreamUtil.ReadByte(stream);
                    BillGraph[i] = StreamUtil.ReadShort(stream);
                    BillWaitMax[i] = StreamUtil.ReadShort(stream);
                    BillRaikyaku[i] = StreamUtil.ReadInt(stream);
                    BillBonus[i] = StreamUtil.ReadInt(stream);
                    // BillPlusObjecMax is read before its list and sets how many shorts follow for
                    // this building; a value of 0 means none follow.
                    BillPlusObjecMax[i] = StreamUtil.ReadShort(stream);
                    for (var k = 0; k < BillPlusObjecMax[i]; k++)
                    {
                        BillPlusObjec[i][k] = StreamUtil.ReadShort(stream);
                    }
                    BillInNow[i] = StreamUtil.ReadByte(stream);
                    BillInMax[i] = StreamUtil.ReadByte(stream);
                    // SenmonMax bytes per enabled building, the same count used for
                    // SenmonPointList further on.
                    for (var k = 0; k < SenmonMax; k++)
                    {
                        BillSenmon[i][k] = StreamUtil.ReadByte(stream);
                    }
                }
            }

            // Same two-pass layout as buildings, with ObjecIndex sitting between the count and the
            // flags: flags for all ObjecMax slots, then records for enabled slots only.
            ObjecMax = StreamUtil.ReadInt(stream);
            ObjecIndex = StreamUtil.ReadInt(stream);
            for (var i = 0; i < ObjecMax; i++)
            {
                ObjecEnabled[i] = StreamUtil.ReadByte(stream);
            }
            for (var i = 0; i < ObjecMax; i++)
            {
                if (ObjecEnabled[i] > 0)
                {
                    ObjecHanten[i] = StreamUtil.ReadByte(stream);
                    ObjecUpDown[i] = StreamUtil.ReadShort(stream);
                    ObjecHuman[i] = StreamUtil.ReadShort(stream);
                    ObjecSyurui[i] = StreamUtil.ReadByte(stream);
                    ObjecKentiku[i] = StreamUtil.ReadShort(stream);
                    ObjecBill[i] = StreamUtil.ReadShort(stream);
                    ObjecX[i] = StreamUtil.ReadInt(stream);
                    ObjecY[i] = StreamUtil.ReadInt(stream);
                    ObjecCX[i] = StreamUtil.ReadShort(stream);
                    ObjecCY[i] = StreamUtil.ReadShort(stream);
                    ObjecTX[i] = StreamUtil.ReadShort(stream);
                    ObjecTY[i] = StreamUtil.ReadShort(stream);
                    ObjecWX[i] = StreamUtil.ReadShort(stream);
                    ObjecWY[i] = StreamUtil.ReadShort(stream);
                    ObjecSY[i] = StreamUtil.ReadShort(stream);
                    ObjecVisible[i] = StreamUtil.ReadByte(stream);
                    ObjecTakasa[i] = StreamUtil.ReadShort(stream);
                    // Each speech slot always stores its time; the index, end time, current and
                    // plus values follow only when that time is above zero, so a slot with time 0
                    // is a single short, otherwise three shorts and two ints.
                    for (var k = 0; k < ObjecFukidasiTime[i].Length; k++)
                    {
                        ObjecFukidasiTime[i][k] = StreamUtil.ReadShort(stream);
                        if (ObjecFukidasiTime[i][k] > 0)
                        {
                            ObjecFukidasiIndex[i][k] = StreamUtil.ReadShort(stream);
                            ObjecFukidasiEndTime[i][k] = StreamUtil.ReadShort(stream);
                            ObjecFukidasiNow[i][k] = StreamUtil.ReadInt(stream);
                            ObjecFukidasiPlus[i][k] = StreamUtil.ReadInt(stream);
                        }
                    }
                }
            }

            ZaibatuTikaRank = StreamUtil.ReadInt(stream);
            ZaibatuZenkaiTikaRank = StreamUtil.ReadInt(stream);
            ZaibatuZenkaiTikaNedan = StreamUtil.ReadInt(stream);

            TownIndex = StreamUtil.ReadInt(stream);
            TownScale = StreamUtil.ReadInt(stream);
            TownRocket = StreamUtil.ReadInt(stream);

            // Index i reads three ints in turn, one into each of the three arrays, for i from 0 to
            // 3.
            for (var i = 0; i < 4; i++)
            {
                TownPlusPara[i] = StreamUtil.ReadInt(stream);
                KenkyuPoint[i] = StreamUtil.ReadInt(stream);
                KenkyuPointMax[i] = StreamUtil.ReadInt(stream);
            }

            BirdMax = StreamUtil.ReadInt(stream);
            // The loop runs over BirdEnabled.Length; each slot stores its flag as an int inline,
            // followed by ten ints only when the flag is above zero.
            for (var i = 0; i < BirdEnabled.Length; i++)
            {
                BirdEnabled[i] = StreamUtil.ReadInt(stream);
                if (BirdEnabled[i] > 0)
                {
                    BirdObjec[i] = StreamUtil.ReadInt(stream);
                    BirdGraph[i] = StreamUtil.ReadInt(stream);
                    BirdDegree[i] = StreamUtil.ReadInt(stream);
                    BirdX[i] = StreamUtil.ReadInt(stream);
                    BirdY[i] = StreamUtil.ReadInt(stream);
                    BirdPX[i] = StreamUtil.ReadInt(stream);
                    BirdPY[i] = StreamUtil.ReadInt(stream);
                    BirdMode[i] = StreamUtil.ReadInt(stream);
                    BirdTime[i] = StreamUtil.ReadInt(stream);
                    BirdSpeed[i] = StreamUtil.ReadInt(stream);
                }
            }
            // Clouds have no flag: every slot stores five ints.
            for (var i = 0; i < CloudX.Length; i++)
            {
                CloudX[i] = StreamUtil.ReadInt(stream);
                CloudY[i] = StreamUtil.ReadInt(stream);
                CloudMode[i] = StreamUtil.ReadInt(stream);
                CloudRain[i] = StreamUtil.ReadInt(stream);
                CloudTakasaY[i] = StreamUtil.ReadInt(stream);
            }

            ZaibatuKenMax = StreamUtil.ReadInt(stream);
            ZaibatuClear = StreamUtil.ReadInt(stream);
            Shikin = StreamUtil.ReadInt(stream);

            // SyusiList is read as 7 × 2 × 3 = 42 ints, with the last index changing fastest.
            for (var i = 0; i < 7; i++)
            {
                for (var k = 0; k < 2; k++)
                {
                    for (var m = 0; m < 3; m++)
                    {
                        SyusiList[i][k][m] = StreamUtil.ReadInt(stream);
                    }
                }
            }


            YTime = StreamUtil.ReadInt(stream);
            YTemp = StreamUtil.ReadInt(stream);
            CameraX = StreamUtil.ReadInt(stream);
            CameraY = StreamUtil.ReadInt(stream);

            PointX = StreamUtil.ReadInt(stream);
            PointY = StreamUtil.ReadInt(stream);
            PointerIndex = StreamUtil.ReadInt(stream);
            PointerTime = StreamUtil.ReadInt(stream);
            PointerX = StreamUtil.ReadInt(stream);
            PointerY = StreamUtil.ReadInt(stream);
            PointerZenkaiX = StreamUtil.ReadInt(stream);
            PointerZenkaiY = StreamUtil.ReadInt(stream);
            PointerTimeHuman = StreamUtil.ReadInt(stream);

            KenkyuIndex = StreamUtil.ReadInt(stream);
            KenkyuNow = StreamUtil.ReadInt(stream);
            JobChosenMax = StreamUtil.ReadInt(stream);
            // One int per specialty, SenmonMax in total.
            for (var i = 0; i < SenmonMax; i++)
            {
                SenmonPointList[i] = StreamUtil.ReadInt(stream);
            }

            // Per building type: byte, byte, int, int, short, short, interleaved per index.
            for (var i = 0; i < KentikuMax; i++)
            {
                KentikuEnabled[i] = StreamUtil.ReadByte(stream);
                KentikuBillMax[i] = StreamUtil.ReadByte(stream);
                KentikuRieki[i] = StreamUtil.ReadInt(stream);
                KentikuShihon[i] = StreamUtil.ReadInt(stream);
                KentikuNumber[i] = StreamUtil.ReadShort(stream);
                KentikuTimeKenkyu[i] = StreamUtil.ReadShort(stream);
            }

            CameraZenkaiX = StreamUtil.ReadInt(stream);
            CameraZenkaiY = StreamUtil.ReadInt(stream);

            IzyuNow = StreamUtil.ReadInt(stream);
            IzyuMax = StreamUtil.ReadInt(stream);
            IzyuTime = StreamUtil.ReadInt(stream);
            for (var i = 0; i < IzyuList.Length; i++)
            {
                IzyuList[i] = StreamUtil.ReadByte(stream);
            }

            // JobMax from the stream bounds this loop and, later, the JobHakkenNew loop.
            JobMax = StreamUtil.ReadInt(stream);

            for (var i = 0; i < JobMax; i++)
            {
                JobEnabled[i] = StreamUtil.ReadByte(stream);
                JobSkill[i] = StreamUtil.ReadByte(stream);
                JobBill[i] = StreamUtil.ReadShort(stream);
            }
            // Resident 0's name, face and body are stored here on their own; names for residents 1
            // onward appear only at the very end and only in newer saves.
            ZyuminName[0] = StreamUtil.ReadString(stream);
            ZyuminFace[0] = StreamUtil.ReadShort(stream);
            ZyuminBody[0] = StreamUtil.ReadShort(stream);
            for (var i = 0; i < ZyuminMax; i++)
            {
                ZyuminEnabled[i] = StreamUtil.ReadByte(stream);
                ZyuminHuman[i] = StreamUtil.ReadByte(stream);
                ZyuminJobIndex[i] = StreamUtil.ReadByte(stream);
                // ZyuminParaNow_ and ZyuminParaMoto are read pairwise, with the row length of
                // ZyuminParaNow_[i] bounding both.
                for (var k = 0; k < ZyuminParaNow_[i].Length; k++)
                {
                    ZyuminParaNow_[i][k] = StreamUtil.ReadShort(stream);
                    ZyuminParaMoto[i][k] = StreamUtil.ReadShort(stream);
                }
            }

            // Meetings carry their flag inline like birds; MeetHumanMax is read inside the record
            // and sets how many short pairs follow.
            for (var i = 0; i < MeetEnabled.Length; i++)
            {
                MeetEnabled[i] = StreamUtil.ReadByte(stream);
                if (MeetEnabled[i] > 0)
                {
                    MeetMode[i] = StreamUtil.ReadInt(stream);
                    MeetTime[i] = StreamUtil.ReadInt(stream);
                    MeetFirstTime[i] = StreamUtil.ReadInt(stream);
                    MeetHumanNow[i] = StreamUtil.ReadInt(stream);
                    MeetHumanMax[i] = StreamUtil.ReadInt(stream);
                    for (var k = 0; k < MeetHumanMax[i]; k++)
                    {
                        MeetHumanNowList[i][k] = StreamUtil.ReadShort(stream);
                        MeetHumanMaxList[i][k] = StreamUtil.ReadShort(stream);
                    }
                    MeetBill[i] = StreamUtil.ReadInt(stream);
                    MeetNextKigae[i] = StreamUtil.ReadInt(stream);
                }
            }
            // GyoretuMax sets how many human indexes are read, while the visible, position and
            // anime block always uses the row length of GyoretuVisible[0], for every queue.
            for (var i = 0; i < GyoretuEnabled.Length; i++)
            {
                GyoretuEnabled[i] = StreamUtil.ReadByte(stream);
                if (GyoretuEnabled[i] > 0)
                {
                    GyoretuMax[i] = StreamUtil.ReadByte(stream);
                    GyoretuRyoko[i] = StreamUtil.ReadShort(stream);
                    for (var k = 0; k < GyoretuMax[i]; k++)
                    {
                        GyoretuHuman[i][k] = StreamUtil.ReadShort(stream);
                    }
                    for (var k = 0; k < GyoretuVisible[0].Length; k++)
                    {
                        GyoretuVisible[i][k] = StreamUtil.ReadByte(stream);
                        GyoretuX[i][k] = StreamUtil.ReadShort(stream);
                        GyoretuY[i][k] = StreamUtil.ReadShort(stream);
                        GyoretuAnime[i][k] = StreamUtil.ReadShort(stream);
                    }
                }
            }

            // Humans use the two-pass layout with int flags, and each enabled record is the
            // longest in the save; its inner lists use HumanByte[i].Length, HumanHaveCar[0].Length
            // and the HumanPMax value read a few fields earlier.
            HumanMax = StreamUtil.ReadInt(stream);
            HumanIndex = StreamUtil.ReadInt(stream);
            for (var i = 0; i < HumanMax; i++)
            {
                HumanEnabled[i] = StreamUtil.ReadInt(stream);
            }
            for (var i = 0; i < HumanMax; i++)
            {
                if (HumanEnabled[i] > 0)
                {
                    HumanDegree[i] = StreamUtil.ReadShort(stream);
                    HumanWalkLong[i] = StreamUtil.ReadShort(stream);
                    HumanGoalLong[i] = StreamUtil.ReadShort(stream);
                    HumanTime[i] = StreamUtil.ReadInt(stream);
                    HumanStop[i] = StreamUtil.ReadInt(stream);
                    HumanActionMode[i] = StreamUtil.ReadByte(stream);
                    HumanActionTime[i] = StreamUtil.ReadShort(stream);
                    HumanAnime[i] = StreamUtil.ReadShort(stream);
                    HumanTempAnime[i] = StreamUtil.ReadByte(stream);
                    HumanGyoretu[i] = StreamUtil.ReadByte(stream);
                    HumanX[i] = StreamUtil.ReadInt(stream);
                    HumanY[i] = StreamUtil.ReadInt(stream);
                    HumanHome[i] = StreamUtil.ReadShort(stream);
                    HumanBill[i] = StreamUtil.ReadShort(stream);
                    HumanBillMode[i] = StreamUtil.ReadByte(stream);
                    HumanBillData[i] = StreamUtil.ReadByte(stream);
                    HumanNextFuki[i] = StreamUtil.ReadShort(stream);
                    HumanNextBill[i] = StreamUtil.ReadShort(stream);
                    HumanMode[i] = StreamUtil.ReadShort(stream);
                    HumanChokin[i] = StreamUtil.ReadShort(stream);
                    HumanJobChange[i] = StreamUtil.ReadInt(stream);
                    HumanZyumin[i] = StreamUtil.ReadShort(stream);
                    HumanGraph[i] = StreamUtil.ReadByte(stream);
                    HumanBillWaitCount[i] = StreamUtil.ReadByte(stream);
                    HumanBillMax[i] = StreamUtil.ReadShort(stream);
                    HumanFace_[i] = StreamUtil.ReadShort(stream);
                    HumanKigae[i] = StreamUtil.ReadByte(stream);
                    HumanObjec[i] = StreamUtil.ReadShort(stream);
                    HumanTanka[i] = StreamUtil.ReadShort(stream);
                    HumanBonus[i] = StreamUtil.ReadByte(stream);
                    for (var k = 0; k < HumanByte[i].Length; k++)
                    {
                        HumanByte[i][k] = StreamUtil.ReadByte(stream);
                    }
                    HumanMeetHost[i] = StreamUtil.ReadByte(stream);
                    HumanMeetWait[i] = StreamUtil.ReadInt(stream);
                    HumanChangeTime[i] = StreamUtil.ReadByte(stream);
                    HumanGoMeet[i] = StreamUtil.ReadShort(stream);
                    for (var k = 0; k < HumanHaveCar[0].Length; k++)
                    {
                        HumanHaveCar[i][k] = StreamUtil.ReadByte(stream);
                    }
                    HumanRireki[i][0] = StreamUtil.ReadShort(stream);
                    HumanRireki[i][1] = StreamUtil.ReadShort(stream);
                    HumanCarIndex[i] = StreamUtil.ReadByte(stream);
                    HumanCarYoyaku[i] = StreamUtil.ReadByte(stream);
                    HumanCarCount[i] = StreamUtil.ReadByte(stream);
                    HumanWalkPItem[i] = StreamUtil.ReadByte(stream);
                    HumanPNow[i] = StreamUtil.ReadByte(stream);
                    HumanPMax[i] = StreamUtil.ReadByte(stream);
                    HumanNarabuLock[i] = StreamUtil.ReadByte(stream);
                    HumanNarabuIndex[i] = StreamUtil.ReadShort(stream);
                    HumanNarabuDirec[i] = StreamUtil.ReadByte(stream);
                    HumanNarabuNon[i] = StreamUtil.ReadByte(stream);
                    HumanLastPX[i] = StreamUtil.ReadShort(stream);
                    HumanLastPY[i] = StreamUtil.ReadShort(stream);
                    HumanZenkaiPointX[i] = StreamUtil.ReadShort(stream);
                    HumanZenkaiPointY[i] = StreamUtil.ReadShort(stream);
                    // HumanPMax must already be read when this loop starts; moving that read after
                    // the loop would misalign every field that follows.
                    for (var k = 0; k < HumanPMax[i]; k++)
                    {
                        HumanPX[i][k] = StreamUtil.ReadInt(stream);
                        HumanPY[i][k] = StreamUtil.ReadInt(stream);
                    }
                    HumanZX[i] = StreamUtil.ReadShort(stream);
                    HumanZY[i] = StreamUtil.ReadShort(stream);
                    HumanPet[i] = StreamUtil.ReadByte(stream);
                    HumanHavePet[i] = StreamUtil.ReadByte(stream);
                    HumanMountX[i] = StreamUtil.ReadInt(stream);
                    HumanMountY[i] = StreamUtil.ReadInt(stream);
                    HumanMountAnime[i] = StreamUtil.ReadShort(stream);
                    HumanMountZY[i] = StreamUtil.ReadByte(stream);
                    HumanRoadCancel[i] = StreamUtil.ReadByte(stream);
                }
            }


            // The map stores (MapMaxX + 1) × (MapMaxY + 1) cells, column by column; MapMaxX 63 and
            // MapMaxY 63 give 64 × 64 = 4096 cells, each a byte, a byte and a short.
            MapMaxX = StreamUtil.ReadInt(stream);
            MapMaxY = StreamUtil.ReadInt(stream);
            for (var i = 0; i < MapMaxX + 1; i++)
            {
                for (var k = 0; k < MapMaxY + 1; k++)
                {
                    MapIndex[i][k] = StreamUtil.ReadByte(stream);
                    MapTakasa[i][k] = StreamUtil.ReadByte(stream);
                    MapData[i][k] = StreamUtil.ReadShort(stream);
                }
            }

            for (var i = 0; i < TownKakoKokudaka.Length; i++)
            {
                TownKakoKokudaka[i] = StreamUtil.ReadInt(stream);
                TownKakoUriage[i] = StreamUtil.ReadInt(stream);
            }
            YatinKyonenMax = StreamUtil.ReadInt(stream);
            YatinMax = StreamUtil.ReadInt(stream);

            // The inner dimensions come from row 0 and its first element, so every row is assumed
            // to share those lengths.
            for (var i = 0; i < BalanceKenkyuPlus.Length; i++)
            {
                for (var k = 0; k < BalanceKenkyuPlus[0].Length; k++)
                {
                    for (var m = 0; m < BalanceKenkyuPlus[0][0].Length; m++)
                    {
                        BalanceKenkyuPlus[i][k][m] = StreamUtil.ReadShort(stream);
                    }
                }
            }
            GameSpeed = StreamUtil.ReadInt(stream);

            // The new-discovery flags come after the main sections and reuse counts loaded
            // earlier, so KentikuMax, JobMax, ItemMax and TaikaiMax must be set before this point.
            for (var i = 0; i < KentikuMax; i++)
            {
                KentikuHakkutuNew[i] = StreamUtil.ReadByte(stream);
            }
            for (var i = 0; i < JobMax; i++)
            {
                JobHakkenNew[i] = StreamUtil.ReadByte(stream);
            }
            for (var i = 0; i < ItemMax; i++)
            {
                ItemHakkenNew[i] = StreamUtil.ReadByte(stream);
            }
            for (var i = 0; i < TaikaiMax; i++)
            {
                TaikaiEnabled[i] = StreamUtil.ReadInt(stream);
                TaikaiHakkenNew[i] = StreamUtil.ReadByte(stream);
            }
            for (var i = 0; i < KentikuMax; i++)
            {
                KentikuHakkenNew[i] = StreamUtil.ReadByte(stream);
            }

            ItemKigaeTimeDay = StreamUtil.ReadInt(stream);
            ItemKigaeFace = StreamUtil.ReadInt(stream);
            ItemKigaeBody = StreamUtil.ReadInt(stream);

            Print("SaveVersion " + SaveVersion);

            // Version gate: saves below 105 end here, leaving ZyuminName[1] onward untouched; from
            // 105 on, one string per resident from index 1 follows. A save of version 104 loads
            // only ZyuminName[0].
            if (SaveVersion >= 105)
            {
                for (var i = 1; i < ZyuminMax; i++)
                {
                    ZyuminName[i] = StreamUtil.ReadString(stream);
                }
            }

            Log.Info("ゲームのセーブデータの読み込み完了", null);
        }














        /// <summary>
        /// Returns the shared getScaleRange_tmp array, index 0 holding the minimum and index 1 the
        /// maximum, refilled on every call; a caller that keeps the array sees its values change on
        /// the next call.
        /// </summary>
        private int[] GetScaleRange()
        {
            getScaleRange_tmp[0] = GetScaleMin();
            getScaleRange_tmp[1] = GetScaleMax();
            return getScaleRange_tmp;
        }

        /// <summary>
        /// The minimum zoom depends on view width: above 240 pixels it is 75, otherwise 60, so a
        /// narrow view can zoom out further. With a 320 view at 75 the visible width is 320 × 100 /
        /// 75 = 426 map units.
        /// </summary>
        private int GetScaleMin()
        {
            if (view_.GetGameWidth() > 240)
            {
                return 75;
            }
            else
            {
                return 60;
            }
        }
        private int GetScaleMax()
        {
            return 200;
        }

        /// <summary>
        /// Clamps into the range first, so SetScale(250) becomes 200 and SetScale(40) on a 320-wide
        /// view becomes 75.
        /// </summary>
        private void SetScale(int scale)
        {
            var scaleRange = GetScaleRange();
            scale = main.AppData.Clamp(scale, scaleRange[0], scaleRange[1]);

            // An unchanged clamped value means no camera work; SetCursorCamera and CameraControl
            // run only when the scale really changes.
            if (scale == scale_)
            {
                return;
            }

            var w = GetGameWidth();
            var h = GetGameHeight();

            // scale_ must be updated before SetCursorCamera and before the width and height
            // refresh, which rewrites GameWidth and GameHeight for the new scale ahead of
            // CameraControl.
            scale_ = scale;
            SetCursorCamera();

            GetGameWidth();
            GetGameHeight();

            CameraControl();
        }

        /// <summary>
        /// Converts the view width into map units at the current zoom and caches it in GameWidth: a
        /// 480 view shows 240 units at scale 200 and 640 at scale 75, with integer division
        /// truncating. scale_ is the divisor, so it must be non-zero before the first call.
        /// </summary>
        public int GetGameWidth()
        {
            
            GameWidth = view_.GetGameWidth() * 100 / scale_;
            return GameWidth;
        }

        /// <summary>
        /// Same conversion for the height, cached in GameHeight.
        /// </summary>
        public int GetGameHeight()
        {
            GameHeight = view_.GetGameHeight() * 100 / scale_;
            return GameHeight;
        }

        /// <summary>
        /// Tests whether touch point (tx, ty) lands on cell (xi, yi) by building the cell's
        /// isometric diamond in scaled screen space. Cells within two of any map edge always return
        /// false.
        /// </summary>
        private bool CheckTouchCell(int xi, int yi, int tx, int ty)
        {
            

            if (xi >= 2 && yi >= 2 && xi < MapMaxX - 2 && yi < MapMaxY - 2)
            {
                // The touch is shifted by the camera and scaled exactly like the cell corners
                // below, so both are compared in the same space.
                var px = (-CameraX + tx) * scale_ / 100;
                var py = (-CameraY + ty) * scale_ / 100;

                // Each cell spans 60 across and 30 down, and every whole 20 units of MapTakasa
                // subtracts 15 from y. For xi 5, yi 3, camera 0 and height 40: defx = 150 − 90 =
                // 60, defy = 120 − 30 + 15 = 105.
                var defx = -CameraX + (xi * 30 - yi * 30);
                var defy = -CameraY + (xi * 15 + yi * 15 - 15 * (MapTakasa[xi][yi] / 20) + 15);

                var menseki = 0;

                // When the pointer's building has KentikuKatati 3, menseki 3 pushes the left, top
                // and right corners out by 6 more and leaves the bottom corner as is.
                if (PointerIndex >= 0 && KentikuPointIndex[PointerIndex] >= 0 && KentikuKatati[KentikuPointIndex[PointerIndex]] == 3)
                {
                    menseki = 3;
                }

                // Corners are left, top, right and bottom, row 0 holding x and row 1 holding y,
                // each padded by a few pixels after scaling. At scale 100, with the example above
                // and menseki 0: left (44, 102), top (90, 79), right (136, 102), bottom (90, 125).
                TDownPo[0][0] = defx * scale_ / 100 - 8 * 2 - menseki * 2;
                TDownPo[1][0] = defy * scale_ / 100 - 3 * 1 - menseki;
                TDownPo[0][1] = (defx + 30) * scale_ / 100;
                TDownPo[1][1] = (defy - 15) * scale_ / 100 - 5 - 3 * 2 - menseki * 2;
                TDownPo[0][2] = (defx + 60) * scale_ / 100 + 10 + 3 * 2 + menseki * 2;
                TDownPo[1][2] = defy * scale_ / 100 - 3 * 1 - menseki;
                TDownPo[0][3] = (defx + 30) * scale_ / 100;
                TDownPo[1][3] = (defy + 15) * scale_ / 100 + 5;

                // The corners go into x and z of each Vector3D with y 0, and the result is
                // whatever BririlinMath.IsContainPoint reports for (px, py) against that
                // quadrilateral.
                var v = new Vector3D[4];
                for (var i = 0; i < v.Length; i++)
                {
                    v[i] = new Vector3D();
                    v[i].Set(TDownPo[0][i], 0, TDownPo[1][i]);
                }
                return BririlinMath.IsContainPoint(v, px, py);
            }

            return false;
        }

        /// <summary>
        /// Touches from the component with id 17 go to OnTouchCamera with the event type and
        /// component value and return false; every other touch returns true without being handled
        /// here.
        /// </summary>
        public override bool OnTouchEvent(TouchEvent e)
        {
            if (e.component.id == 17)
            {
                OnTouchCamera(e.type, e.component.value, e);
                return false;
            }

            return true;
        }
    }
}
