/*
 * Writes the whole game state into a ByteListOutputStream as one flat binary record, section by
 * section, with no tags or field names, so position alone identifies each value. Many loops are
 * bounded by array lengths or by KentikuMax, ItemMax, SenmonMax and ZyuminMax, and none of these
 * counts is written. A reader must therefore hold the same table sizes that InitTables builds from
 * the row arrays in GameFormTables.cs. Variable lists write their count first. The bill, object
 * and human pools write a block of enabled flags before their detail records, and only entries
 * whose flag is above zero get a record. All strings pass through WriteStr.
 */
using bririlin.unity.io;
using bririlin.unity.util;

namespace form
{
    public partial class GameForm
    {
        // Writes the game body in the order and widths GameForm.Deserialize reads it.
        internal static void Serialize(ByteListOutputStream stream)
        {
            // Written first, and checked again at the very end to decide whether the resident-name
            // tail is appended, so a reader can fix the layout from this one value.
            StreamUtil.WriteInt(stream, SaveVersion);
            // Strings go through WriteStr, so a null ZaibatuName is stored as an empty string and
            // reads back as empty rather than null.
            WriteStr(stream, ZaibatuName);
            StreamUtil.WriteInt(stream, TimeDay);
            StreamUtil.WriteInt(stream, SetDrawWall);

            // HelpTalk and NewsTalk are written for their full array lengths with no count in
            // front, so the reading side must size these arrays identically; each entry is
            // narrowed to a short.
            for (var i = 0; i < HelpTalk.Length; i++)
            {
                StreamUtil.WriteShort(stream, (short)HelpTalk[i]);
            }
            for (var i = 0; i < NewsTalk.Length; i++)
            {
                StreamUtil.WriteShort(stream, (short)NewsTalk[i]);
            }
            for (var i = 0; i < EventCall.Length; i++)
            {
                StreamUtil.WriteInt(stream, EventCall[i]);
            }
            // EventMax is stored only as a value and does not bound anything; EventCall above ran
            // over its own length, and the loop below runs over EventMode.Length.
            StreamUtil.WriteInt(stream, EventMax);
            // EventMode, EventTemp and EventTemp2 are interleaved per index, so both temp arrays
            // must be at least as long as EventMode.
            for (var i = 0; i < EventMode.Length; i++)
            {
                StreamUtil.WriteInt(stream, EventMode[i]);
                StreamUtil.WriteInt(stream, EventTemp[i]);
                StreamUtil.WriteInt(stream, EventTemp2[i]);
            }

            // Only the first NewsMax entries are saved, after their count; each is two strings, a
            // day int and a mode byte. With NewsMax 0 the whole section is just the count.
            StreamUtil.WriteInt(stream, NewsMax);
            for (var i = 0; i < NewsMax; i++)
            {
                WriteStr(stream, NewsTitle[i]);
                WriteStr(stream, NewsHonbun[i]);
                StreamUtil.WriteInt(stream, NewsDay[i]);
                StreamUtil.WriteByte(stream, (sbyte)NewsMode[i]);
            }

            // Each taikai entry holds four TaikaiTokuten ints followed by TaikaiKako; TaikaiMax is
            // written here but also bounds the flag loop near the end without being repeated.
            StreamUtil.WriteInt(stream, TaikaiMax);
            for (var i = 0; i < TaikaiMax; i++)
            {
                for (var k = 0; k < 4; k++)
                {
                    StreamUtil.WriteInt(stream, TaikaiTokuten[i][k]);
                }
                StreamUtil.WriteInt(stream, TaikaiKako[i]);
            }
            // The TaikaiZikko group and the following scalars are plain ints in a fixed order;
            // moving any one of them shifts every later offset.
            StreamUtil.WriteInt(stream, TaikaiZikkoIndex);
            StreamUtil.WriteInt(stream, TaikaiZikkoHuman);
            StreamUtil.WriteInt(stream, TaikaiZikkoStep);
            StreamUtil.WriteInt(stream, TaikaiZikkoTimeDay);
            StreamUtil.WriteInt(stream, TaikaiZikkoReport);
            StreamUtil.WriteInt(stream, TaikaiZikkoBillIndex);
            StreamUtil.WriteInt(stream, SysZyuminOn);
            StreamUtil.WriteInt(stream, ItemDevNow);
            StreamUtil.WriteInt(stream, ItemDevMax);
            StreamUtil.WriteInt(stream, ItemDevIndex);

            // ItemMax is not written, so the item count comes from the item table; each item
            // contributes an enabled byte and a have byte.
            for (var i = 0; i < ItemMax; i++)
            {
                StreamUtil.WriteByte(stream, (sbyte)ItemEnabled[i]);
                StreamUtil.WriteByte(stream, (sbyte)ItemHave[i]);
            }

            // Bills use a two-pass layout: the count, then one enabled byte per bill, then detail
            // records only for enabled bills. A reader has to take in every flag before it can
            // tell which records follow.
            StreamUtil.WriteInt(stream, BillMax);

            for (var i = 0; i < BillMax; i++)
            {
                StreamUtil.WriteByte(stream, (sbyte)BillEnabled[i]);
            }
            for (var i = 0; i < BillMax; i++)
            {
                // The test is > 0, so a bill whose flag is zero or negative leaves only its flag
                // byte in the file.
                if (BillEnabled[i] > 0)
                {
                    WriteStr(stream, BillName[i]);
                    StreamUtil.WriteShort(stream, (short)BillPointX[i]);
                    StreamUtil.WriteShort(stream, (short)BillPointY[i]);
                    StreamUtil.WriteInt(stream, BillTime[i]);
                    StreamUtil.WriteInt(stream, BillRieki[i]);
                    StreamUtil.WriteInt(stream, BillUriage[i]);
                    StreamUtil.WriteInt(stream, BillTimeDay[i]);
                    StreamUtil.WriteShort(stream, (short)BillKentiku[i]);
                    StreamUtil.WriteShort(stream, (short)BillObjec[i]);
                    StreamUtil.WriteShort(stream, (short)BillHuman[i]);
                    StreamUtil.WriteByte(stream, (sbyte)BillMeet[i]);
                    StreamUtil.WriteByte(stream, (sbyte)BillKouzi[i]);
                    StreamUtil.WriteByte(stream, (sbyte)BillItemKaisu[i]);
                    StreamUtil.WriteShort(stream, (short)BillGraph[i]);
                    StreamUtil.WriteShort(stream, (short)BillWaitMax[i]);
                    StreamUtil.WriteInt(stream, BillRaikyaku[i]);
                    StreamUtil.WriteInt(stream, BillBonus[i]);
                    // BillPlusObjecMax is stored as a short and then bounds the list after it, so
                    // BillPlusObjec[i] must hold at least that many entries.
                    StreamUtil.WriteShort(stream, (short)BillPlusObjecMax[i]);
                    for (var k = 0; k < BillPlusObjecMax[i]; k++)
                    {
                        StreamUtil.WriteShort(stream, (short)BillPlusObjec[i][k]);
                    }
                    StreamUtil.WriteByte(stream, (sbyte)BillInNow[i]);
                    StreamUtil.WriteByte(stream, (sbyte)BillInMax[i]);
                    // Each enabled bill carries SenmonMax bytes, one per district row, so adding a
                    // row to senmonRows_ lengthens every bill record.
                    for (var k = 0; k < SenmonMax; k++)
                    {
                        StreamUtil.WriteByte(stream, (sbyte)BillSenmon[i][k]);
                    }
                }
            }

            // Objects follow the bill pattern: count, ObjecIndex, a block of enabled bytes, then
            // details only for flags above zero.
            StreamUtil.WriteInt(stream, ObjecMax);
            StreamUtil.WriteInt(stream, ObjecIndex);
            for (var i = 0; i < ObjecMax; i++)
            {
                StreamUtil.WriteByte(stream, (sbyte)ObjecEnabled[i]);
            }
            for (var i = 0; i < ObjecMax; i++)
            {
                if (ObjecEnabled[i] > 0)
                {
                    StreamUtil.WriteByte(stream, (sbyte)ObjecHanten[i]);
                    StreamUtil.WriteShort(stream, (short)ObjecUpDown[i]);
                    StreamUtil.WriteShort(stream, (short)ObjecHuman[i]);
                    StreamUtil.WriteByte(stream, (sbyte)ObjecSyurui[i]);
                    StreamUtil.WriteShort(stream, (short)ObjecKentiku[i]);
                    StreamUtil.WriteShort(stream, (short)ObjecBill[i]);
                    StreamUtil.WriteInt(stream, ObjecX[i]);
                    StreamUtil.WriteInt(stream, ObjecY[i]);
                    StreamUtil.WriteShort(stream, (short)ObjecCX[i]);
                    StreamUtil.WriteShort(stream, (short)ObjecCY[i]);
                    StreamUtil.WriteShort(stream, (short)ObjecTX[i]);
                    StreamUtil.WriteShort(stream, (short)ObjecTY[i]);
                    StreamUtil.WriteShort(stream, (short)ObjecWX[i]);
                    StreamUtil.WriteShort(stream, (short)ObjecWY[i]);
                    StreamUtil.WriteShort(stream, (short)ObjecSY[i]);
                    StreamUtil.WriteByte(stream, (sbyte)ObjecVisible[i]);
                    StreamUtil.WriteShort(stream, (short)ObjecTakasa[i]);
                    // Each bubble slot always writes its time. The index, end time and two ints
                    // follow only when that time is positive. Example: a slot with time 0 costs
                    // one short, while a slot with time 5 costs three shorts and two ints.
                    for (var k = 0; k < ObjecFukidasiTime[i].Length; k++)
                    {
                        StreamUtil.WriteShort(stream, (short)ObjecFukidasiTime[i][k]);
                        if (ObjecFukidasiTime[i][k] > 0)
                        {
                            StreamUtil.WriteShort(stream, (short)ObjecFukidasiIndex[i][k]);
                            StreamUtil.WriteShort(stream, (short)ObjecFukidasiEndTime[i][k]);
                            StreamUtil.WriteInt(stream, ObjecFukidasiNow[i][k]);
                            StreamUtil.WriteInt(stream, ObjecFukidasiPlus[i][k]);
                        }
                    }
                }
            }

            StreamUtil.WriteInt(stream, ZaibatuTikaRank);
            StreamUtil.WriteInt(stream, ZaibatuZenkaiTikaRank);
            StreamUtil.WriteInt(stream, ZaibatuZenkaiTikaNedan);

            StreamUtil.WriteInt(stream, TownIndex);
            StreamUtil.WriteInt(stream, TownScale);
            StreamUtil.WriteInt(stream, TownRocket);

            // Four iterations, matching the four research kinds in KenkyuName; TownPlusPara,
            // KenkyuPoint and KenkyuPointMax are interleaved by index.
            for (var i = 0; i < 4; i++)
            {
                StreamUtil.WriteInt(stream, TownPlusPara[i]);
                StreamUtil.WriteInt(stream, KenkyuPoint[i]);
                StreamUtil.WriteInt(stream, KenkyuPointMax[i]);
            }

            // BirdMax is saved only as a value, while the loop runs over BirdEnabled.Length. Each
            // bird's flag is an int and sits directly before that bird's record rather than in a
            // separate block.
            StreamUtil.WriteInt(stream, BirdMax);
            for (var i = 0; i < BirdEnabled.Length; i++)
            {
                StreamUtil.WriteInt(stream, BirdEnabled[i]);
                if (BirdEnabled[i] > 0)
                {
                    StreamUtil.WriteInt(stream, BirdObjec[i]);
                    StreamUtil.WriteInt(stream, BirdGraph[i]);
                    StreamUtil.WriteInt(stream, BirdDegree[i]);
                    StreamUtil.WriteInt(stream, BirdX[i]);
                    StreamUtil.WriteInt(stream, BirdY[i]);
                    StreamUtil.WriteInt(stream, BirdPX[i]);
                    StreamUtil.WriteInt(stream, BirdPY[i]);
                    StreamUtil.WriteInt(stream, BirdMode[i]);
                    StreamUtil.WriteInt(stream, BirdTime[i]);
                    StreamUtil.WriteInt(stream, BirdSpeed[i]);
                }
            }
            // Clouds have no enabled flag, so every slot's five ints are written. CloudY,
            // CloudMode, CloudRain and CloudTakasaY are indexed alongside CloudX and must be at
            // least as long.
            for (var i = 0; i < CloudX.Length; i++)
            {
                StreamUtil.WriteInt(stream, CloudX[i]);
                StreamUtil.WriteInt(stream, CloudY[i]);
                StreamUtil.WriteInt(stream, CloudMode[i]);
                StreamUtil.WriteInt(stream, CloudRain[i]);
                StreamUtil.WriteInt(stream, CloudTakasaY[i]);
            }

            StreamUtil.WriteInt(stream, ZaibatuKenMax);
            StreamUtil.WriteInt(stream, ZaibatuClear);
            StreamUtil.WriteInt(stream, Shikin);

            // SyusiList is written as a fixed 7 by 2 by 3 block, 42 ints in i, k, m order,
            // whatever the jagged arrays' actual lengths.
            for (var i = 0; i < 7; i++)
            {
                for (var k = 0; k < 2; k++)
                {
                    for (var m = 0; m < 3; m++)
                    {
                        StreamUtil.WriteInt(stream, SyusiList[i][k][m]);
                    }
                }
            }

            StreamUtil.WriteInt(stream, YTime);
            StreamUtil.WriteInt(stream, YTemp);
            StreamUtil.WriteInt(stream, CameraX);
            StreamUtil.WriteInt(stream, CameraY);

            StreamUtil.WriteInt(stream, PointX);
            StreamUtil.WriteInt(stream, PointY);
            StreamUtil.WriteInt(stream, PointerIndex);
            StreamUtil.WriteInt(stream, PointerTime);
            StreamUtil.WriteInt(stream, PointerX);
            StreamUtil.WriteInt(stream, PointerY);
            StreamUtil.WriteInt(stream, PointerZenkaiX);
            StreamUtil.WriteInt(stream, PointerZenkaiY);
            StreamUtil.WriteInt(stream, PointerTimeHuman);

            StreamUtil.WriteInt(stream, KenkyuIndex);
            StreamUtil.WriteInt(stream, KenkyuNow);
            StreamUtil.WriteInt(stream, JobChosenMax);
            // One int per district row; the count is implied by the senmon table, not written.
            for (var i = 0; i < SenmonMax; i++)
            {
                StreamUtil.WriteInt(stream, SenmonPointList[i]);
            }

            // Per-building state for every table row, KentikuMax rows with no count.
            // KentikuBillMax narrowed to sbyte keeps the table's -1 as -1, but values above 127
            // would wrap negative.
            for (var i = 0; i < KentikuMax; i++)
            {
                StreamUtil.WriteByte(stream, (sbyte)KentikuEnabled[i]);
                StreamUtil.WriteByte(stream, (sbyte)KentikuBillMax[i]);
                StreamUtil.WriteInt(stream, KentikuRieki[i]);
                StreamUtil.WriteInt(stream, KentikuShihon[i]);
                StreamUtil.WriteShort(stream, (short)KentikuNumber[i]);
                StreamUtil.WriteShort(stream, (short)KentikuTimeKenkyu[i]);
            }

            StreamUtil.WriteInt(stream, CameraZenkaiX);
            StreamUtil.WriteInt(stream, CameraZenkaiY);

            StreamUtil.WriteInt(stream, IzyuNow);
            StreamUtil.WriteInt(stream, IzyuMax);
            StreamUtil.WriteInt(stream, IzyuTime);
            // IzyuList is written in full by its own length, one byte per entry.
            for (var i = 0; i < IzyuList.Length; i++)
            {
                StreamUtil.WriteByte(stream, (sbyte)IzyuList[i]);
            }

            // JobMax is stored before the per-job triples of enabled byte, skill byte and JobBill
            // short.
            StreamUtil.WriteInt(stream, JobMax);

            for (var i = 0; i < JobMax; i++)
            {
                StreamUtil.WriteByte(stream, (sbyte)JobEnabled[i]);
                StreamUtil.WriteByte(stream, (sbyte)JobSkill[i]);
                StreamUtil.WriteShort(stream, (short)JobBill[i]);
            }
            // Only resident 0 gets its name, face and body written here. Names for residents 1
            // onward are appended at the very end under version 105 and up, and no other
            // resident's face or body is saved.
            WriteStr(stream, ZyuminName[0]);
            StreamUtil.WriteShort(stream, (short)ZyuminFace[0]);
            StreamUtil.WriteShort(stream, (short)ZyuminBody[0]);
            // Every resident slot is written, enabled or not: three bytes, then ZyuminParaNow_ and
            // ZyuminParaMoto pairs. ZyuminParaMoto[i] must be at least as long as
            // ZyuminParaNow_[i].
            for (var i = 0; i < ZyuminMax; i++)
            {
                StreamUtil.WriteByte(stream, (sbyte)ZyuminEnabled[i]);
                StreamUtil.WriteByte(stream, (sbyte)ZyuminHuman[i]);
                StreamUtil.WriteByte(stream, (sbyte)ZyuminJobIndex[i]);
                for (var k = 0; k < ZyuminParaNow_[i].Length; k++)
                {
                    StreamUtil.WriteShort(stream, (short)ZyuminParaNow_[i][k]);
                    StreamUtil.WriteShort(stream, (short)ZyuminParaMoto[i][k]);
                }
            }

            // Meets put a flag byte directly before each record. For an enabled meet,
            // MeetHumanMax[i] is written and then bounds its pair list, so a meet with
            // MeetHumanMax 3 adds three pairs of shorts.
            for (var i = 0; i < MeetEnabled.Length; i++)
            {
                StreamUtil.WriteByte(stream, (sbyte)MeetEnabled[i]);
                if (MeetEnabled[i] > 0)
                {
                    StreamUtil.WriteInt(stream, MeetMode[i]);
                    StreamUtil.WriteInt(stream, MeetTime[i]);
                    StreamUtil.WriteInt(stream, MeetFirstTime[i]);
                    StreamUtil.WriteInt(stream, MeetHumanNow[i]);
                    StreamUtil.WriteInt(stream, MeetHumanMax[i]);
                    for (var k = 0; k < MeetHumanMax[i]; k++)
                    {
                        StreamUtil.WriteShort(stream, (short)MeetHumanNowList[i][k]);
                        StreamUtil.WriteShort(stream, (short)MeetHumanMaxList[i][k]);
                    }
                    StreamUtil.WriteInt(stream, MeetBill[i]);
                    StreamUtil.WriteInt(stream, MeetNextKigae[i]);
                }
            }
            // The member list of each group is bounded by GyoretuMax[i]. The visible, position and
            // anime block uses row 0's width for every group, so all GyoretuVisible, GyoretuX,
            // GyoretuY and GyoretuAnime rows must be at least that wide.
            for (var i = 0; i < GyoretuEnabled.Length; i++)
            {
                StreamUtil.WriteByte(stream, (sbyte)GyoretuEnabled[i]);
                if (GyoretuEnabled[i] > 0)
                {
                    StreamUtil.WriteByte(stream, (sbyte)GyoretuMax[i]);
                    StreamUtil.WriteShort(stream, (short)GyoretuRyoko[i]);
                    for (var k = 0; k < GyoretuMax[i]; k++)
                    {
                        StreamUtil.WriteShort(stream, (short)GyoretuHuman[i][k]);
                    }
                    for (var k = 0; k < GyoretuVisible[0].Length; k++)
                    {
                        StreamUtil.WriteByte(stream, (sbyte)GyoretuVisible[i][k]);
                        StreamUtil.WriteShort(stream, (short)GyoretuX[i][k]);
                        StreamUtil.WriteShort(stream, (short)GyoretuY[i][k]);
                        StreamUtil.WriteShort(stream, (short)GyoretuAnime[i][k]);
                    }
                }
            }

            // Humans repeat the flag-block layout, but here each flag is written as an int rather
            // than a byte.
            StreamUtil.WriteInt(stream, HumanMax);
            StreamUtil.WriteInt(stream, HumanIndex);
            for (var i = 0; i < HumanMax; i++)
            {
                StreamUtil.WriteInt(stream, HumanEnabled[i]);
            }
            for (var i = 0; i < HumanMax; i++)
            {
                if (HumanEnabled[i] > 0)
                {
                    StreamUtil.WriteShort(stream, (short)HumanDegree[i]);
                    StreamUtil.WriteShort(stream, (short)HumanWalkLong[i]);
                    StreamUtil.WriteShort(stream, (short)HumanGoalLong[i]);
                    StreamUtil.WriteInt(stream, HumanTime[i]);
                    StreamUtil.WriteInt(stream, HumanStop[i]);
                    StreamUtil.WriteByte(stream, (sbyte)HumanActionMode[i]);
                    StreamUtil.WriteShort(stream, (short)HumanActionTime[i]);
                    StreamUtil.WriteShort(stream, (short)HumanAnime[i]);
                    StreamUtil.WriteByte(stream, (sbyte)HumanTempAnime[i]);
                    StreamUtil.WriteByte(stream, (sbyte)HumanGyoretu[i]);
                    StreamUtil.WriteInt(stream, HumanX[i]);
                    StreamUtil.WriteInt(stream, HumanY[i]);
                    StreamUtil.WriteShort(stream, (short)HumanHome[i]);
                    StreamUtil.WriteShort(stream, (short)HumanBill[i]);
                    StreamUtil.WriteByte(stream, (sbyte)HumanBillMode[i]);
                    StreamUtil.WriteByte(stream, (sbyte)HumanBillData[i]);
                    StreamUtil.WriteShort(stream, (short)HumanNextFuki[i]);
                    StreamUtil.WriteShort(stream, (short)HumanNextBill[i]);
                    StreamUtil.WriteShort(stream, (short)HumanMode[i]);
                    StreamUtil.WriteShort(stream, (short)HumanChokin[i]);
                    StreamUtil.WriteInt(stream, HumanJobChange[i]);
                    StreamUtil.WriteShort(stream, (short)HumanZyumin[i]);
                    StreamUtil.WriteByte(stream, (sbyte)HumanGraph[i]);
                    StreamUtil.WriteByte(stream, (sbyte)HumanBillWaitCount[i]);
                    StreamUtil.WriteShort(stream, (short)HumanBillMax[i]);
                    StreamUtil.WriteShort(stream, (short)HumanFace_[i]);
                    StreamUtil.WriteByte(stream, (sbyte)HumanKigae[i]);
                    StreamUtil.WriteShort(stream, (short)HumanObjec[i]);
                    StreamUtil.WriteShort(stream, (short)HumanTanka[i]);
                    StreamUtil.WriteByte(stream, (sbyte)HumanBonus[i]);
                    // HumanByte[i] is written for its own length, whereas HumanHaveCar below uses
                    // row 0's length for every human.
                    for (var k = 0; k < HumanByte[i].Length; k++)
                    {
                        StreamUtil.WriteByte(stream, (sbyte)HumanByte[i][k]);
                    }
                    StreamUtil.WriteByte(stream, (sbyte)HumanMeetHost[i]);
                    StreamUtil.WriteInt(stream, HumanMeetWait[i]);
                    StreamUtil.WriteByte(stream, (sbyte)HumanChangeTime[i]);
                    StreamUtil.WriteShort(stream, (short)HumanGoMeet[i]);
                    for (var k = 0; k < HumanHaveCar[0].Length; k++)
                    {
                        StreamUtil.WriteByte(stream, (sbyte)HumanHaveCar[i][k]);
                    }
                    // Only the first two HumanRireki entries are stored.
                    StreamUtil.WriteShort(stream, (short)HumanRireki[i][0]);
                    StreamUtil.WriteShort(stream, (short)HumanRireki[i][1]);
                    StreamUtil.WriteByte(stream, (sbyte)HumanCarIndex[i]);
                    StreamUtil.WriteByte(stream, (sbyte)HumanCarYoyaku[i]);
                    StreamUtil.WriteByte(stream, (sbyte)HumanCarCount[i]);
                    StreamUtil.WriteByte(stream, (sbyte)HumanWalkPItem[i]);
                    StreamUtil.WriteByte(stream, (sbyte)HumanPNow[i]);
                    // HumanPMax is stored as a byte and later bounds the point loop, so it must
                    // stay within 0 to 127 to read back unchanged. HumanPX[i] and HumanPY[i] need
                    // that many entries.
                    StreamUtil.WriteByte(stream, (sbyte)HumanPMax[i]);
                    StreamUtil.WriteByte(stream, (sbyte)HumanNarabuLock[i]);
                    StreamUtil.WriteShort(stream, (short)HumanNarabuIndex[i]);
                    StreamUtil.WriteByte(stream, (sbyte)HumanNarabuDirec[i]);
                    StreamUtil.WriteByte(stream, (sbyte)HumanNarabuNon[i]);
                    StreamUtil.WriteShort(stream, (short)HumanLastPX[i]);
                    StreamUtil.WriteShort(stream, (short)HumanLastPY[i]);
                    StreamUtil.WriteShort(stream, (short)HumanZenkaiPointX[i]);
                    StreamUtil.WriteShort(stream, (short)HumanZenkaiPointY[i]);
                    for (var k = 0; k < HumanPMax[i]; k++)
                    {
                        StreamUtil.WriteInt(stream, HumanPX[i][k]);
                        StreamUtil.WriteInt(stream, HumanPY[i][k]);
                    }
                    StreamUtil.WriteShort(stream, (short)HumanZX[i]);
                    StreamUtil.WriteShort(stream, (short)HumanZY[i]);
                    StreamUtil.WriteByte(stream, (sbyte)HumanPet[i]);
                    StreamUtil.WriteByte(stream, (sbyte)HumanHavePet[i]);
                    StreamUtil.WriteInt(stream, HumanMountX[i]);
                    StreamUtil.WriteInt(stream, HumanMountY[i]);
                    StreamUtil.WriteShort(stream, (short)HumanMountAnime[i]);
                    StreamUtil.WriteByte(stream, (sbyte)HumanMountZY[i]);
                    StreamUtil.WriteByte(stream, (sbyte)HumanRoadCancel[i]);
                }
            }

            // The map writes its bounds, then (MapMaxX + 1) by (MapMaxY + 1) cells, because both
            // bounds are inclusive; x is outer and y inner, and each cell is two bytes and a
            // short. Example: MapMaxX 49 and MapMaxY 39 give 50 × 40 = 2000 cells.
            StreamUtil.WriteInt(stream, MapMaxX);
            StreamUtil.WriteInt(stream, MapMaxY);
            for (var i = 0; i < MapMaxX + 1; i++)
            {
                for (var k = 0; k < MapMaxY + 1; k++)
                {
                    StreamUtil.WriteByte(stream, (sbyte)MapIndex[i][k]);
                    StreamUtil.WriteByte(stream, (sbyte)MapTakasa[i][k]);
                    StreamUtil.WriteShort(stream, (short)MapData[i][k]);
                }
            }

            // The two history arrays are interleaved, so TownKakoUriage must be at least as long
            // as TownKakoKokudaka.
            for (var i = 0; i < TownKakoKokudaka.Length; i++)
            {
                StreamUtil.WriteInt(stream, TownKakoKokudaka[i]);
                StreamUtil.WriteInt(stream, TownKakoUriage[i]);
            }
            StreamUtil.WriteInt(stream, YatinKyonenMax);
            StreamUtil.WriteInt(stream, YatinMax);

            // BalanceKenkyuPlus is treated as rectangular: the inner widths come from [0] and
            // [0][0], so every row must have at least those widths.
            for (var i = 0; i < BalanceKenkyuPlus.Length; i++)
            {
                for (var k = 0; k < BalanceKenkyuPlus[0].Length; k++)
                {
                    for (var m = 0; m < BalanceKenkyuPlus[0][0].Length; m++)
                    {
                        StreamUtil.WriteShort(stream, (short)BalanceKenkyuPlus[i][k][m]);
                    }
                }
            }
            StreamUtil.WriteInt(stream, GameSpeed);

            // KentikuHakkutuNew and KentikuHakkenNew are two separate KentikuMax-long byte blocks,
            // with the job, item and taikai blocks between them. Swapping them would silently
            // exchange the two flag sets.
            for (var i = 0; i < KentikuMax; i++)
            {
                StreamUtil.WriteByte(stream, (sbyte)KentikuHakkutuNew[i]);
            }
            for (var i = 0; i < JobMax; i++)
            {
                StreamUtil.WriteByte(stream, (sbyte)JobHakkenNew[i]);
            }
            for (var i = 0; i < ItemMax; i++)
            {
                StreamUtil.WriteByte(stream, (sbyte)ItemHakkenNew[i]);
            }
            // Each taikai pairs an int TaikaiEnabled with a byte TaikaiHakkenNew.
            for (var i = 0; i < TaikaiMax; i++)
            {
                StreamUtil.WriteInt(stream, TaikaiEnabled[i]);
                StreamUtil.WriteByte(stream, (sbyte)TaikaiHakkenNew[i]);
            }
            for (var i = 0; i < KentikuMax; i++)
            {
                StreamUtil.WriteByte(stream, (sbyte)KentikuHakkenNew[i]);
            }

            StreamUtil.WriteInt(stream, ItemKigaeTimeDay);
            StreamUtil.WriteInt(stream, ItemKigaeFace);
            StreamUtil.WriteInt(stream, ItemKigaeBody);

            // Names for residents 1 to ZyuminMax - 1 are appended only at version 105 and above;
            // for a lower SaveVersion the record ends after ItemKigaeBody.
            if (SaveVersion >= 105)
            {
                for (var i = 1; i < ZyuminMax; i++)
                {
                    WriteStr(stream, ZyuminName[i]);
                }
            }
        }

        /// <summary>
        /// Routes every string through StreamUtil.WriteString with null replaced by an empty
        /// string, so unset names never reach the stream writer as null.
        /// </summary>
        private static void WriteStr(ByteListOutputStream stream, string s)
        {
            StreamUtil.WriteString(stream, s ?? string.Empty);
        }
    }
}
