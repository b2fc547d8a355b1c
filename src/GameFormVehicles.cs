/*
 * Steps one frame of person t getting on or off a vehicle, driven by the per-person counter
 * HumanChangeTime: each positive counter is incremented and its new value picks which sprite,
 * mount offset and object height to write. When HumanCarIndex[t] is 0, the boarding block plays
 * the sequence chosen by CarPoint of the reserved vehicle HumanCarYoyaku[t]; the leaving block
 * then runs using CarPoint of HumanCarIndex[t]. Both blocks write into per-person arrays
 * (HumanAnime, HumanMountX/Y/ZY, HumanMountAnime) and per-object arrays (ObjecX, ObjecY,
 * ObjecTakasa) indexed by HumanObjec[t]. When a sequence reaches its end tick, the counter returns
 * to 0, which stops further ticks, and the vehicle index and reservation are swapped.
 */
using UnityEngine;

namespace form
{
    public partial class GameForm : MyFormBase
    {
        //　乗り物搭載更新
        public void SetChangeCar(int t)
        {
            // 搭載時間に異常
            if (HumanChangeTime[t] <= -128 || HumanChangeTime[t] >= 120)
            {
                // A counter of 120 or more means no known sequence reached its end, since the
                // longest ends at 95; one at -128 or below is out of range. Either case sends the
                // person home, after which the rest of the method still runs.
                Print("乗り物失敗で強制送還");
                BackToHome(t);
            }
            // Only a positive counter ticks; 0 means no change is in progress.
            if (HumanChangeTime[t] > 0)
            {
                // Incremented before it is read, so a counter started at 1 is seen as 2 on its
                // first tick, which is why most sequences begin at time 2.
                HumanChangeTime[t]++;
                bool finished = false;
                // Height curve for the hop of the vehicle object: read at index time - 10 over
                // ticks 10 to 19, it rises from 1 to 5 at tick 14 and lands at 0 on tick 19.
                int[] bounce = new int[] { 1, 2, 3, 4, 5, 4, 3, 2, 1, 0 };
                int time = HumanChangeTime[t];
                // Turns HumanDegree 0..359 into a facing index 0 to 3 by shifting 135 degrees and
                // splitting the circle into quarters: 0 gives 135 / 90 = 1, 90 gives 45 / 90 = 0,
                // 180 gives 315 / 90 = 3, and 270 gives 225 / 90 = 2. Sprite numbers then add dir
                // times the frames per facing.
                int dir = (360 - HumanDegree[t] + 90 + 45) % 360 / 90;
                // Index of the vehicle object whose position anchors the mount sprite and whose
                // height is animated.
                int obj = HumanObjec[t];

                // 乗る
                if (HumanCarIndex[t] == 0)
                {
                    // Boarding uses the reserved vehicle, and its CarPoint value chooses one of
                    // five sequences; a value matching none leaves finished false, so the counter
                    // keeps climbing until the 120 guard fires.
                    int point = CarPoint[HumanCarYoyaku[t]];
                    if (point == 14 || point == 13)
                    {
                        // Hopping vehicles: the person turns at tick 4 and changes pose at 10, the
                        // object bounces during 10 to 19, the riding sprite (base 100 or 260)
                        // replaces the person at the peak tick 14, and the change completes at 30.
                        if (time == 4)
                        {
                            HumanAnime[t] = (short)(0 + dir * 3);
                        }
                        if (time == 10)
                        {
                            HumanAnime[t] = (short)(2 + dir * 3);
                        }
                        if (time >= 10 && time <= 19)
                        {
                            ObjecTakasa[obj] = (short)bounce[time - 10];
                        }
                        if (time == 14)
                        {
                            HumanAnime[t] = (short)((point == 14 ? 100 : 260) + dir * 3);
                        }
                        if (time >= 30)
                        {
                            finished = true;
                        }
                    }
                    else if (point == 1 || point == 2 || point == 12)
                    {
                        // At tick 2 the person sprite becomes the vehicle sprite (point 1 has
                        // three frames per facing, points 2 and 12 one), while the mount sprite, a
                        // separate walker, starts at the object's Y.
                        if (time == 2)
                        {
                            if (point == 1)
                            {
                                HumanAnime[t] = (short)(120 + dir * 3);
                            }
                            else
                            {
                                HumanAnime[t] = (short)((point == 2 ? 210 : 240) + dir * 1);
                            }
                            HumanMountAnime[t] = (short)(0 + dir * 3);
                            HumanMountY[t] = ObjecY[obj];
                        }
                        if (time >= 2 && time < 14)
                        {
                            // The walker steps right one pixel per tick, from ObjecX + 0 at tick 2
                            // to + 11 at tick 13, drawn with ZY 1.
                            HumanMountX[t] = ObjecX[obj] + (time - 2);
                            HumanMountZY[t] = 1;
                        }
                        if (time >= 14 && time < 26)
                        {
                            // It then walks back from + 12 to + 1 while Y drops by (time - 14) /
                            // 2, reaching ObjecY - 5 at tick 25, drawn with ZY 0.
                            HumanMountX[t] = ObjecX[obj] + 12 - (time - 14);
                            HumanMountY[t] = ObjecY[obj] - (time - 14) / 2;
                            HumanMountZY[t] = 0;
                        }
                        if (time >= 2 && time < 26)
                        {
                            // The walk frame index (time - 2) / 4 % 4 changes every 4 ticks and
                            // cycles 0..3, so tick 2 and tick 18 both use WalkAnime[0].
                            HumanMountAnime[t] = (short)(0 + WalkAnime[(time - 2) / 4 % 4] + dir * 3);
                        }
                        if (time == 26)
                        {
                            // At tick 26 the walker is hidden by zeroing its offsets, and the
                            // vehicle switches to its occupied frame (base 121, 214 or 244); the
                            // change completes at tick 34.
                            HumanMountX[t] = 0;
                            HumanMountY[t] = 0;
                            if (point == 1)
                            {
                                HumanAnime[t] = (short)(121 + dir * 3);
                            }
                            else
                            {
                                HumanAnime[t] = (short)((point == 2 ? 214 : 244) + dir * 1);
                            }
                        }
                        if (time >= 34)
                        {
                            finished = true;
                        }
                    }
                    else if (point == 4 || point == 5 || point == 6 || point == 7)
                    {
                        if (time == 2)
                        {
                            // Points 4 to 7 use blocks of five sprite numbers starting at 140, one
                            // frame per facing: point 6 facing 2 gives 140 + 10 + 2 = 152.
                            HumanAnime[t] = (short)(140 + (point - 4) * 5 + dir * 1);
                            HumanMountAnime[t] = (short)(0 + dir * 3);
                            HumanMountY[t] = ObjecY[obj];
                        }
                        // Same walk out and back as above, but with no climb; the walker is hidden
                        // at 26 and the change completes at 31.
                        if (time >= 2 && time < 14)
                        {
                            HumanMountX[t] = ObjecX[obj] + (time - 2);
                            HumanMountZY[t] = 1;
                        }
                        if (time >= 14 && time < 26)
                        {
                            HumanMountX[t] = ObjecX[obj] + 12 - (time - 14);
                            HumanMountZY[t] = 0;
                        }
                        if (time >= 2 && time < 26)
                        {
                            HumanMountAnime[t] = (short)(0 + WalkAnime[(time - 2) / 4 % 4] + dir * 3);
                        }
                        if (time == 26)
                        {
                            HumanMountX[t] = 0;
                            HumanMountY[t] = 0;
                        }
                        if (time >= 31)
                        {
                            finished = true;
                        }
                    }
                    else if (point == 8 || point == 9)
                    {
                        // Winged vehicles: point 8 sprites start at 160 with 4 frames per facing,
                        // and point 9 sprites start at 220 with 3.
                        int baseAnime = (point == 8) ? 160 : 220;
                        int step = (point == 8) ? 4 : 3;
                        if (time == 2)
                        {
                            HumanAnime[t] = (short)(baseAnime + dir * step);
                            HumanMountAnime[t] = (short)(0 + dir * 3);
                        }
                        if (time >= 2 && time < 14)
                        {
                            HumanMountX[t] = ObjecX[obj] + (time - 2);
                            HumanMountY[t] = ObjecY[obj];
                            HumanMountZY[t] = 1;
                        }
                        if (time >= 14 && time < 26)
                        {
                            HumanMountX[t] = ObjecX[obj] + 12 - (time - 14);
                            HumanMountY[t] = ObjecY[obj];
                            HumanMountZY[t] = 0;
                        }
                        if (time >= 2 && time < 26)
                        {
                            HumanMountAnime[t] = (short)(0 + WalkAnime[(time - 2) / 4 % 4] + dir * 3);
                        }
                        if (time == 26)
                        {
                            HumanMountX[t] = 0;
                            HumanMountY[t] = 0;
                        }
                        if (time == 14)
                        {
                            HumanAnime[t] = (short)(baseAnime + dir * step);
                        }
                        if (point == 8)
                        {
                            // Point 8 flaps slowly during 30 to 34, with the frame changing every
                            // 4 ticks; from PINCH_SACLE_PADDING to 44 the frame alternates every
                            // tick.
                            if (time >= 30 && time < 35)
                            {
                                HumanAnime[t] = (short)(160 + (time - 30) / 4 % 2 + dir * 4);
                            }
                            if (time >= PINCH_SACLE_PADDING && time < 45)
                            {
                                HumanAnime[t] = (short)(160 + (time - 30) % 2 + dir * 4);
                            }
                        }
                        else
                        {
                            // Point 9 does the same flap from base 221, with the slow phase ending
                            // at PINCH_SACLE_PADDING instead of 35.
                            if (time >= 30 && time < PINCH_SACLE_PADDING)
                            {
                                HumanAnime[t] = (short)(221 + (time - 30) / 4 % 2 + dir * 3);
                            }
                            if (time >= PINCH_SACLE_PADDING && time < 45)
                            {
                                HumanAnime[t] = (short)(221 + (time - 30) % 2 + dir * 3);
                            }
                        }
                        // The object climbs one unit per tick for 40 ticks, ending 40 units higher
                        // at tick 84.
                        if (time >= 45 && time < 85)
                        {
                            ObjecTakasa[obj] += 1;
                        }
                        int flyEnd = (point == 8) ? 90 : 95;
                        // While airborne, the flap follows the KeyAnimeT timer rather than this
                        // counter; the sequence ends at 90 for point 8 and at 95 for point 9.
                        if (time >= 45 && time < flyEnd)
                        {
                            HumanAnime[t] = (short)((point == 8 ? 162 : 221) + KeyAnimeT / 4 % 2 + dir * step);
                        }
                        if (time >= flyEnd)
                        {
                            finished = true;
                            // On completion, a person in mode 1 moves to mode 11 with its mode
                            // timer reset; the leaving sequence for these vehicles maps 11 back to
                            // 1.
                            if (HumanMode[t] == 1)
                            {
                                HumanMode[t] = 11;
                                HumanTime[t] = 0;
                            }
                        }
                    }
                    else if (point == 11 || point == 10)
                    {
                        // Points 11 and 10 use one sprite per facing from 190 and 200, and at tick
                        // 2 they store the object's starting X in HumanZX as the anchor for the
                        // sway.
                        int baseAnime = (point == 11) ? 190 : 200;
                        if (time == 2)
                        {
                            HumanAnime[t] = (short)(baseAnime + dir * 1);
                            HumanMountAnime[t] = (short)(0 + dir * 3);
                            HumanZX[t] = (short)ObjecX[obj];
                        }
                        if (time >= 2 && time < 14)
                        {
                            HumanMountX[t] = ObjecX[obj] + (time - 2);
                            HumanMountY[t] = ObjecY[obj];
                            HumanMountZY[t] = 1;
                        }
                        if (time >= 14 && time < 26)
                        {
                            HumanMountX[t] = ObjecX[obj] + 12 - (time - 14);
                            // Same walk out and climb back as points 1, 2 and 12.
                            HumanMountY[t] = ObjecY[obj] - (time - 14) / 2;
                            HumanMountZY[t] = 0;
                        }
                        if (time >= 2 && time < 26)
                        {
                            HumanMountAnime[t] = (short)(0 + WalkAnime[(time - 2) / 4 % 4] + dir * 3);
                        }
                        if (time == 26)
                        {
                            if (point != 11)
                            {
                                HumanMountX[t] = 0;
                                HumanMountY[t] = 0;
                            }
                            HumanAnime[t] = (short)(baseAnime + dir * 1);
                        }
                        if (time >= 30 && time < 70)
                        {
                            ObjecTakasa[obj]++;
                            // During ticks 30 to 69 the object rises one unit per tick and its X
                            // swings around HumanZX. The sine table index advances 9 per tick
                            // modulo 240, so tick 30 reads entry 0 and tick 57 reads 243 % 240 =
                            // 3. The value is divided by 100 for point 10 and by
                            // PINCH_SACLE_PADDING for point 11.
                            ObjecX[obj] = HumanZX[t] + sintbl[(time - 30) * 9 % 240] / (point == 11 ? PINCH_SACLE_PADDING : 100);
                        }
                        if (time >= 30 && time < 80)
                        {
                            HumanAnime[t] = (short)(baseAnime + dir * 1);
                        }
                        // From tick 26 on, the mount sprite is pinned to the object with frame 24
                        // + dir, so it moves with the swaying vehicle; point 10 sits at ObjecY - 1
                        // and point 11 at ObjecY.
                        if (time >= 26)
                        {
                            HumanMountZY[t] = 1;
                            HumanMountAnime[t] = (short)(24 + dir * 1);
                            HumanMountX[t] = ObjecX[obj];
                            HumanMountY[t] = ObjecY[obj] - (point == 11 ? 0 : 1);
                        }
                        // At tick 80 the anchor is cleared and mode 1 becomes 11, as for the
                        // winged vehicles.
                        if (time >= 80)
                        {
                            HumanZX[t] = 0;
                            finished = true;
                            if (HumanMode[t] == 1)
                            {
                                HumanMode[t] = 11;
                                HumanTime[t] = 0;
                            }
                        }
                    }
                }

                // 降りる
                int dropPoint = CarPoint[HumanCarIndex[t]];
                // Leaving uses the current vehicle, and each branch mirrors its boarding sequence.
                if (dropPoint == 14 || dropPoint == 13)
                {
                    // Hopping vehicles bounce over the same ticks 10 to 19, restore the person's
                    // poses at 15 and 25, and finish at 30.
                    if (time >= 10 && time <= 19)
                    {
                        ObjecTakasa[obj] = (short)bounce[time - 10];
                    }
                    if (time == 15)
                    {
                        HumanAnime[t] = (short)(2 + dir * 3);
                    }
                    if (time == 25)
                    {
                        HumanAnime[t] = (short)(0 + dir * 3);
                    }
                    if (time >= 30)
                    {
                        finished = true;
                    }
                }
                else if (dropPoint == 1 || dropPoint == 2 || dropPoint == 3 || dropPoint == 12 || (dropPoint >= 4 && dropPoint <= 7))
                {
                    // Points 4 to 7 set no vehicle sprite at tick 10 and keep the walker level.
                    bool walking = dropPoint >= 4 && dropPoint <= 7;
                    if (time == 10)
                    {
                        if (dropPoint == 1)
                        {
                            HumanAnime[t] = (short)(120 + dir * 3);
                        }
                        else if (dropPoint == 2 || dropPoint == 3)
                        {
                            HumanAnime[t] = (short)(210 + dir * 1);
                        }
                        else if (dropPoint == 12)
                        {
                            HumanAnime[t] = (short)(240 + dir * 1);
                        }
                    }
                    if (time >= 10 && time < 22)
                    {
                        // The walker steps out from ObjecX + 0 at tick 10 to + 11 at 21; for the
                        // non-walking points it moves from ObjecY - 6 to ObjecY - 1 as (time - 10)
                        // / 2 grows.
                        HumanMountX[t] = ObjecX[obj] + (time - 10);
                        if (walking)
                        {
                            HumanMountY[t] = ObjecY[obj];
                        }
                        else
                        {
                            HumanMountY[t] = ObjecY[obj] - 6 + (time - 10) / 2;
                        }
                        HumanMountZY[t] = 0;
                    }
                    if (time >= 22 && time < 34)
                    {
                        // It then walks back from + 12 to + 1 at ObjecY with ZY 1 until tick 33.
                        HumanMountX[t] = ObjecX[obj] + 12 - (time - 22);
                        HumanMountY[t] = ObjecY[obj];
                        HumanMountZY[t] = 1;
                    }
                    if (time >= 10 && time < 34)
                    {
                        // Walk frames are still indexed from time - 2, so tick 10 starts at
                        // WalkAnime[2].
                        HumanMountAnime[t] = (short)(0 + WalkAnime[(time - 2) / 4 % 4] + dir * 3);
                    }
                    if (time >= 35)
                    {
                        // At tick 35 the walker is hidden and the change completes.
                        HumanMountX[t] = 0;
                        HumanMountY[t] = 0;
                        finished = true;
                    }
                }
                else if (dropPoint == 8 || dropPoint == 9 || dropPoint == 11 || dropPoint == 10)
                {
                    // Flying vehicles: 8 and 9 are winged with 4 and 3 frames per facing, while 10
                    // and 11 use one frame; landAnime is each type's base sprite.
                    bool winged = dropPoint == 8 || dropPoint == 9;
                    int step = (dropPoint == 8) ? 4 : (dropPoint == 9 ? 3 : 1);
                    int landAnime = (dropPoint == 8) ? 160 : (dropPoint == 9 ? 220 : (dropPoint == 11 ? 190 : 200));
                    // Up to tick 50 the winged vehicles flap on KeyAnimeT and the others hold
                    // their base frame.
                    if (time <= 50)
                    {
                        if (dropPoint == 8)
                        {
                            HumanAnime[t] = (short)(162 + KeyAnimeT / 4 % 2 + dir * 4);
                        }
                        else if (dropPoint == 9)
                        {
                            HumanAnime[t] = (short)(221 + KeyAnimeT / 4 % 2 + dir * 3);
                        }
                        else
                        {
                            HumanAnime[t] = (short)(landAnime + dir * 1);
                        }
                    }
                    if (time >= 10 && time <= 50)
                    {
                        // The object descends one unit per tick over ticks 10 to 50, which is 41
                        // steps, and is clamped at 0 so a vehicle starting lower than 41 stops at
                        // 0 instead of going negative.
                        ObjecTakasa[obj] -= 1;
                        if (ObjecTakasa[obj] < 0)
                        {
                            ObjecTakasa[obj] = 0;
                        }
                    }
                    if (winged)
                    {
                        if (time >= 50 && time <= 55)
                        {
                            // Winged vehicles land with a fast flap over 50 to 55, then a slow one
                            // over 55 to 60; at tick 55 the slow phase overwrites the fast one,
                            // and (time - 30) keeps the same phase as in boarding.
                            HumanAnime[t] = (short)(landAnime + (time - 30) % 2 + dir * step);
                        }
                        if (time >= 55 && time <= 60)
                        {
                            HumanAnime[t] = (short)(landAnime + (time - 30) / 4 % 2 + dir * step);
                        }
                    }
                    else if (time == 60)
                    {
                        HumanAnime[t] = (short)(landAnime + dir * 1);
                    }
                    // From tick 60 the person walks off: out from ObjecX + 0 to + 11 by tick 71
                    // with ZY 0, then back from + 12 to + 1 by 83 with ZY 1; point 9 switches to
                    // its resting frame at 220.
                    if (time >= 60 && time < 72)
                    {
                        if (dropPoint == 9)
                        {
                            HumanAnime[t] = (short)(220 + dir * 3);
                        }
                        HumanMountX[t] = ObjecX[obj] + (time - 60);
                        HumanMountY[t] = ObjecY[obj];
                        HumanMountZY[t] = 0;
                    }
                    if (time >= 72 && time < 84)
                    {
                        HumanMountX[t] = ObjecX[obj] + 12 - (time - 72);
                        HumanMountY[t] = ObjecY[obj];
                        HumanMountZY[t] = 1;
                    }
                    if (time >= 60 && time < 84)
                    {
                        HumanMountAnime[t] = (short)(0 + WalkAnime[(time - 2) / 4 % 4] + dir * 3);
                    }
                    // Before tick 60, the rider of a non-winged flyer stays pinned to the object
                    // with frame 24 + dir, following it down.
                    if (!winged && time < 60)
                    {
                        HumanMountZY[t] = 1;
                        HumanMountAnime[t] = (short)(24 + dir * 1);
                        HumanMountX[t] = ObjecX[obj];
                        HumanMountY[t] = ObjecY[obj] - (dropPoint == 11 ? 0 : 1);
                    }
                    if (time >= 85)
                    {
                        HumanMountX[t] = 0;
                        HumanMountY[t] = 0;
                        finished = true;
                        // At tick 85 mode 11 reverts to 1 with its timer reset, undoing the switch
                        // made when boarding.
                        if (HumanMode[t] == 11)
                        {
                            HumanMode[t] = 1;
                            HumanTime[t] = 0;
                        }
                    }
                }

                // Completion resets the counter, so later calls do nothing until a new change is
                // started.
                if (finished)
                {
                    HumanChangeTime[t] = 0;
                    if (HumanCarIndex[t] == 0)
                    {
                        // A finished boarding makes the reserved vehicle the current one.
                        HumanCarIndex[t] = HumanCarYoyaku[t];
                        HumanCarYoyaku[t] = 0;
                    }
                    else
                    {
                        HumanCarYoyaku[t] = 0;
                        // A finished leaving clears the current vehicle and keeps it reserved only
                        // when HumanBill differs from HumanHome; when they match, the reservation
                        // stays 0.
                        if (HumanBill[t] != HumanHome[t])
                        {
                            HumanCarYoyaku[t] = HumanCarIndex[t];
                        }
                        HumanCarIndex[t] = 0;
                    }
                    // Both outcomes reset the car counter and the temporary sprite.
                    HumanCarCount[t] = 0;
                    HumanTempAnime[t] = 0;
                }
            }
        }
    }
}
