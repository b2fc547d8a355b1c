/*
 * Advances every enabled human by one tick. Idle humans who lead a Gyoretu or have none pick a
 * destination: a two-person meet at a KentikuMode 4 building, a KentikuMode 2 or 3 building, or
 * home. The trip is priced into HumanTanka, routed with SerchRoad or SerchFly, and switches the
 * human to mode 1. Mode 1 then walks the HumanPX/HumanPY waypoints and queues at the building,
 * mode 2 calls HumanAction, mode 4 animates a meet and mode 11 flies. Visit counting, home
 * upgrades through SimChange and an averaged screen position for ObjecX/ObjecY run alongside, all
 * through shared arrays indexed by human, building or meet slot.
 */
namespace form
{

    public partial class GameForm : MyFormBase
    {
        /// <summary>
        /// Called once per simulation tick and returns nothing; all results are written into the
        /// shared per-human, per-building and per-meet arrays. Humans are processed in slot order,
        /// so a human handled later in the loop already sees changes made this tick by earlier
        /// ones. Examples are a queue ticket taken from BillWaitMax or a meet confirmed through
        /// HumanGoMeet.
        /// </summary>
        public void RunHumanMove()
        {
            int human;
            // index is the loop counter for every inner scan in the method. Those scans run one
            // after another inside each branch, so each starts from its own assignment and leaves
            // nothing that later code relies on.
            int index;
            int flag;
            int newsIndex = 0;
            int eventIndex = 0;
            int foundFront = 0;
            int cellX = 0;
            int cellY = 0;
            // JobPointMax is allocated anew, all zeros, before the human loop. After the loop,
            // entry p holds the number of enabled humans whose job has JobPoint p for this tick
            // only. Any reference kept to the previous array still holds the previous tick's
            // counts.
            JobPointMax = new int[JobMem];
            // Slots run from 0 to HumanMax - 1. A slot whose HumanEnabled is 0 or less is skipped
            // completely, so its timers, position and animation stay as they were.
            for(human = 0; human < HumanMax; human++)
            {
                // DebugCode is overwritten at each checkpoint through the method, so its last
                // value names the most recent stage reached for the current human; 15000 is
                // written once the whole loop has finished.
                DebugCode = 900;
                if(HumanEnabled[human] > 0)
                {
                    DebugCode = 905;
                    // moved becomes 1 only when the walking step below actually changes
                    // HumanX/HumanY. It decides whether mode 1 shows walking frames or the
                    // standing frame.
                    int moved = 0;
                    // currentBill is the building the human stands on; -2 means none. That value
                    // can never equal a valid building index, so the comparisons with HumanHome
                    // below fail while the human is off a building cell.
                    int currentBill = -2;
                    DebugCode = 906;
                    // World positions are divided by 600 to get map cells; e.g. HumanX 1850 and
                    // HumanY 620 give cell (3, 1). A MapIndex of 3 marks a building cell, and
                    // MapData for that cell holds the building's index.
                    if(MapIndex[(int)HumanX[human] / 600][(int)HumanY[human] / 600] == 3)
                    {
                        DebugCode = 907;
                        currentBill = (int)MapData[(int)HumanX[human] / 600][(int)HumanY[human] / 600];
                    }
                    DebugCode = 90700;
                    // HumanZenkaiPointX/Y remember the last cell processed. The visit counting
                    // below therefore runs once per cell change, and never again while the human
                    // stays inside one cell.
                    if((int)HumanZenkaiPointX[human] != (int)HumanX[human] / 600 ||
                       (int)HumanZenkaiPointY[human] != (int)HumanY[human] / 600)
                    {
                        DebugCode = 90702;
                        // The remembered cell is updated before the edge check. A cell too close
                        // to the border is still recorded and is not re-examined on every
                        // following tick.
                        HumanZenkaiPointX[human] = (short)(HumanX[human] / 600);
                        HumanZenkaiPointY[human] = (short)(HumanY[human] / 600);
                        // Cells within two of any map edge are left out. This keeps the neighbour
                        // lookups through AroundX/AroundY inside MapIndex, as long as those
                        // offsets stay within two cells.
                        if((int)HumanX[human] / 600 >= 2 && (int)HumanY[human] / 600 >= 2 &&
                           (int)HumanX[human] / 600 < MapMaxX - 2 &&
                           (int)HumanY[human] / 600 < MapMaxY - 2)
                        {
                            DebugCode = 90704;
                            // Only a human standing on a MapIndex 1 cell counts visits; each of
                            // the nine AroundX/AroundY offsets is then checked for a building
                            // cell.
                            if(MapIndex[(int)HumanX[human] / 600][(int)HumanY[human] / 600] == 1)
                            {
                                for(int around = 0; around < 9; around++)
                                {
                                    cellX = (int)HumanX[human] / 600 + AroundX[around];
                                    cellY = (int)HumanY[human] / 600 + AroundY[around];
                                    DebugCode = 90706;
                                    if(MapIndex[cellX][cellY] == 3)
                                    {
                                        int bill = (int)MapData[cellX][cellY];
                                        // Only buildings whose kind has KentikuMode 5 record a
                                        // visit. BillKentiku maps the building to its kind, which
                                        // indexes both KentikuMode and KentikuKenkyu.
                                        if(KentikuMode[(int)BillKentiku[bill]] == 5)
                                        {
                                            DebugCode = 90708;
                                            // BillRaikyaku counts visits per building, and the
                                            // award runs on every 50th one (50, 100, 150 and so
                                            // on). A building covering several of the nine
                                            // neighbour cells is counted once per covered cell in
                                            // the same step.
                                            BillRaikyaku[bill]++;
                                            if(BillRaikyaku[bill] % 50 == 0)
                                            {
                                                DebugCode = 90710;
                                                // TList is a shared scratch buffer, so TListMax is
                                                // reset before refilling it. It collects the
                                                // research slots 0 to 3 whose first KentikuKenkyu
                                                // value for this building kind is positive.
                                                TListMax = 0;
                                                for(index = 0; index < 4; index++)
                                                {
                                                    if(KentikuKenkyu[(int)BillKentiku[bill]][index][0] > 0)
                                                    {
                                                        TList[TListMax++] = index;
                                                    }
                                                }
                                                DebugCode = 90712;
                                                if(TListMax > 0)
                                                {
                                                    // One eligible slot is drawn at random; e.g. with
                                                    // slots 1 and 3 eligible, TList holds {1, 3} and
                                                    // Rndm(2) picks between them. The award amount is
                                                    // that slot's first KentikuKenkyu value.
                                                    int kind = TList[Rndm(TListMax)];
                                                    int amount = KentikuKenkyu[(int)BillKentiku[bill]]
                                                        [kind][0];
                                                    // The cap is checked before adding, so the total can
                                                    // end above KenkyuPointMax. With 95 points, a cap of
                                                    // 100 and an amount of 10 the result is 105, and
                                                    // after that no more awards are made for that kind.
                                                    if(KenkyuPoint[kind] < KenkyuPointMax[kind])
                                                    {
                                                        // BalanceKenkyu is called before KenkyuPoint is
                                                        // raised, so it sees the pre-award value. CallFuki
                                                        // then gets the same kind and amount together with
                                                        // the building's BillObjec.
                                                        BalanceKenkyu(2, kind, amount);
                                                        KenkyuPoint[kind] += amount;
                                                        CallFuki(2, kind, amount, 50,
                                                            (int)BillObjec[bill]);
                                                    }
                                                }
                                            }
                                            DebugCode = 90714;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    DebugCode = 908;
                    // A negative ZyuminJobIndex for the human's HumanZyumin entry leaves the human
                    // out of the JobPointMax tally.
                    if((int)ZyuminJobIndex[(int)HumanZyumin[human]] >= 0)
                    {
                        JobPointMax[
                            (int)JobPoint[(int)ZyuminJobIndex[(int)HumanZyumin[human]]]]++;
                    }
                    DebugCode = 909;
                    // HumanStop and HumanMeetWait count down by one per tick and stop at zero.
                    // HumanStop must reach zero before any decision or movement below runs, and
                    // HumanMeetWait must reach zero before a new meet can be tried.
                    if(HumanStop[human] > 0)
                    {
                        HumanStop[human]--;
                    }
                    if(HumanMeetWait[human] > 0)
                    {
                        HumanMeetWait[human]--;
                    }
                    // SetChangeCar runs on every tick for each enabled human. It is called before
                    // the stop check, so it is reached even while the human is held.
                    this.SetChangeCar(human);
                    DebugCode = 910;
                    // A human heading to or busy at a building is reset to mode 0 as soon as that
                    // building is disabled or has a non-zero BillKouzi. This covers any mode other
                    // than 0 and 6 with HumanBill set. The human can then plan a new trip this
                    // same tick.
                    if(HumanMode[human] != 0 && HumanMode[human] != 6 &&
                       HumanBill[human] >= 0)
                    {
                        if(BillEnabled[(int)HumanBill[human]] == 0 ||
                           BillKouzi[(int)HumanBill[human]] != 0)
                        {
                            HumanMode[human] = 0;
                        }
                    }
                    // All planning and mode processing run only while both HumanStop and
                    // HumanChangeTime are zero. Otherwise the human only counts its timers and
                    // gets the mount update at the end of the loop.
                    if(HumanStop[human] == 0 && HumanChangeTime[human] == 0)
                    {
                        // targetBill stays -1 while no building has been chosen. Every branch
                        // below that cancels a trip sets it back to -1.
                        int targetBill = -1;
                        DebugCode = 915;
                        // A human without a home (negative HumanHome) never plans a trip.
                        if(HumanHome[human] >= 0)
                        {
                            // Inside a Gyoretu only the member stored at position 0 of
                            // GyoretuHuman plans; the other members skip planning. Humans whose
                            // HumanGyoretu is -1 plan for themselves.
                            if(HumanGyoretu[human] == -1 ||
                               (HumanGyoretu[human] >= 0 &&
                                (int)GyoretuHuman[(int)HumanGyoretu[human]][0] == human))
                            {
                                if(HumanMode[human] == 0)
                                {
                                    // The test passes unless the human is standing in its own home
                                    // while that home has a non-zero BillKouzi; in that one case
                                    // it waits.
                                    if(currentBill != (int)HumanHome[human] ||
                                       (currentBill == (int)HumanHome[human] &&
                                        BillKouzi[(int)HumanHome[human]] == 0))
                                    {
                                        DebugCode = 723;
                                        // goalX/goalY stay -1 unless a destination is chosen. A
                                        // negative goal skips routing entirely at the check
                                        // further down.
                                        int goalX = -1;
                                        int goalY = -1;
                                        int meetStarted = 0;
                                        int tryMeet = 0;
                                        // A meet is tried only by a human not already in one
                                        // (HumanGoMeet -1). The base chance is Rndm(30) == 0. An
                                        // extra Rndm(4) == 0 roll applies while the running Taikai
                                        // has TaikaiPoint 2, and HumanKigae 2 forces the attempt.
                                        if(HumanGoMeet[human] == -1)
                                        {
                                            if(Rndm(30) == 0)
                                            {
                                                tryMeet = 1;
                                            }
                                            if(TaikaiZikkoIndex >= 0 &&
                                               TaikaiPoint[TaikaiZikkoIndex] == 2 &&
                                               Rndm(4) == 0)
                                            {
                                                tryMeet = 1;
                                            }
                                            if(HumanKigae[human] == 2)
                                            {
                                                tryMeet = 1;
                                            }
                                        }
                                        DebugCode = 724;
                                        // A Gyoretu leader never starts a meet, whatever the rolls
                                        // above gave.
                                        if(HumanGyoretu[human] >= 0 &&
                                           (int)GyoretuHuman[(int)HumanGyoretu[human]][0] == human &&
                                           tryMeet == 1)
                                        {
                                            tryMeet = 0;
                                        }
                                        // Starting a meet also needs the HumanMeetWait cooldown
                                        // finished, no queued HumanNextBill, and the human
                                        // standing in its own home.
                                        if(tryMeet == 1 && HumanMeetWait[human] == 0 &&
                                           HumanHome[human] >= 0 &&
                                           HumanNextBill[human] == -1 &&
                                           currentBill == (int)HumanHome[human])
                                        {
                                            DebugCode = 725;
                                            targetBill = -1;
                                            int meetCount = 0;
                                            // meetCandidates is sized by BillEnabled.Length while
                                            // the scan runs to BillMax, so BillMax must not exceed
                                            // that length.
                                            int[] meetCandidates = new int[BillEnabled.Length];
                                            for(index = 0; index < BillMax; index++)
                                            {
                                                // A venue must be enabled, free of BillKouzi, not
                                                // already hosting a meet (BillMeet 0) and of a kind
                                                // with KentikuMode 4. One candidate is then chosen
                                                // at random.
                                                if(BillEnabled[index] > 0 &&
                                                   BillKouzi[index] == 0 &&
                                                   BillMeet[index] == 0 &&
                                                   KentikuMode[(int)BillKentiku[index]] == 4)
                                                {
                                                    meetCandidates[meetCount++] = index;
                                                }
                                            }
                                            int meetX = 0;
                                            int meetY = 0;
                                            if(meetCount > 0)
                                            {
                                                targetBill = meetCandidates[Rndm(meetCount)];
                                            }
                                            // MeetIndex is a shared field. It is set to the first
                                            // slot whose MeetEnabled is 0, or left at -1 when
                                            // every slot is in use, and the rest of this block and
                                            // the guest search read it.
                                            MeetIndex = -1;
                                            for(index = 0; index < MeetEnabled.Length; index++)
                                            {
                                                if(MeetEnabled[index] == 0)
                                                {
                                                    MeetIndex = index;
                                                    break;
                                                }
                                            }
                                            DebugCode = 726;
                                            // Without both a free slot and a venue, the attempt
                                            // ends with targetBill -1 and a 150-tick
                                            // HumanMeetWait.
                                            if(MeetIndex >= 0 && targetBill >= 0)
                                            {
                                                // Two routes are needed: venue to home (homeRoute)
                                                // and current cell to venue (meetRoute). SerchRoad
                                                // gives a negative value when it finds none. For a
                                                // human whose HumanRoadMode is 1, each failed search
                                                // is repeated with the last argument set to 1.
                                                int homeRoute = this.SerchRoad(human, BillPointX[targetBill],
                                                    BillPointY[targetBill],
                                                    BillPointX[(int)HumanHome[human]],
                                                    BillPointY[(int)HumanHome[human]], 0, 0, 0);
                                                int meetRoute = this.SerchRoad(human, (int)HumanX[human] / 600,
                                                    (int)HumanY[human] / 600, BillPointX[targetBill],
                                                    BillPointY[targetBill], 0, 0, 0);
                                                if(homeRoute < 0 && this.HumanRoadMode(human) == 1)
                                                {
                                                    homeRoute = this.SerchRoad(human, BillPointX[targetBill],
                                                        BillPointY[targetBill],
                                                        BillPointX[(int)HumanHome[human]],
                                                        BillPointY[(int)HumanHome[human]], 0, 0, 1);
                                                }
                                                if(meetRoute < 0 && this.HumanRoadMode(human) == 1)
                                                {
                                                    meetRoute = this.SerchRoad(human, (int)HumanX[human] / 600,
                                                        (int)HumanY[human] / 600, BillPointX[targetBill],
                                                        BillPointY[targetBill], 0, 0, 1);
                                                }
                                                // A found route only counts if its value is within
                                                // SubHumanWalk for at least one car index from 0 to
                                                // CarMax - 1. E.g. a route of 12 with limits {9, 20}
                                                // passes through index 1, while with {9, 10} it is
                                                // treated as missing.
                                                if(homeRoute >= 0)
                                                {
                                                    flag = 0;
                                                    for(index = 0; index < CarMax; index++)
                                                    {
                                                        if(homeRoute <= SubHumanWalk(human, index))
                                                        {
                                                            flag = 1;
                                                        }
                                                    }
                                                    if(flag == 0)
                                                    {
                                                        homeRoute = -1;
                                                    }
                                                }
                                                if(meetRoute >= 0)
                                                {
                                                    flag = 0;
                                                    for(index = 0; index < CarMax; index++)
                                                    {
                                                        if(meetRoute <= SubHumanWalk(human, index))
                                                        {
                                                            flag = 1;
                                                        }
                                                    }
                                                    if(flag == 0)
                                                    {
                                                        meetRoute = -1;
                                                    }
                                                }
                                                // meetSize 2 means the host plus one guest, so the
                                                // guest search below runs meetSize - 1 = 1 round.
                                                int meetSize = 2;
                                                if(meetRoute >= 0 && homeRoute >= 0)
                                                {
                                                    // The slot's member lists are cleared and the host
                                                    // is put at position 0 of MeetHumanMaxList. That
                                                    // position later gives the host a HumanMeetHost of
                                                    // 1.
                                                    MeetHumanNow[MeetIndex] = 0;
                                                    for(index = 0;
                                                        index < MeetHumanNowList[MeetIndex].Length;
                                                        index++)
                                                    {
                                                        MeetHumanNowList[MeetIndex][index] = 0;
                                                    }
                                                    MeetHumanMax[MeetIndex] = 0;
                                                    for(index = 0;
                                                        index < MeetHumanMaxList[MeetIndex].Length;
                                                        index++)
                                                    {
                                                        MeetHumanMaxList[MeetIndex][index] = 0;
                                                    }
                                                    MeetHumanMaxList[MeetIndex]
                                                            [MeetHumanMax[MeetIndex]++] =
                                                        (short)human;
                                                    // goMeet is a local copy of HumanGoMeet for enabled
                                                    // humans. Guests picked during this attempt are
                                                    // marked only in the copy, so nobody is picked
                                                    // twice; the real HumanGoMeet changes only if the
                                                    // meet is confirmed. Disabled slots stay 0 in the
                                                    // copy and are never candidates.
                                                    sbyte[] goMeet = new sbyte[HumanEnabled.Length];
                                                    for(index = 0; index < HumanMax; index++)
                                                    {
                                                        if(HumanEnabled[index] > 0)
                                                        {
                                                            goMeet[index] =
                                                                (sbyte)HumanGoMeet[index];
                                                        }
                                                    }
                                                    for(int round = 0; round < meetSize - 1; round++)
                                                    {
                                                        // MeetList is rebuilt for each round from every
                                                        // enabled human who is free (HumanGoMeet -1) and has
                                                        // a home. The human must also be idle with no queued
                                                        // next building, or in mode 2 inside its own home,
                                                        // and must not be a Gyoretu follower.
                                                        MeetListMax = 0;
                                                        for(index = 0; index < HumanMax; index++)
                                                        {
                                                            if(HumanEnabled[index] > 0 &&
                                                               HumanGoMeet[index] == -1)
                                                            {
                                                                if((HumanMode[index] == 0 &&
                                                                    HumanNextBill[index] == -1) ||
                                                                   (HumanMode[index] == 2 &&
                                                                    (int)HumanHome[index] ==
                                                                    (int)HumanBill[index]))
                                                                {
                                                                    if(HumanHome[index] >= 0)
                                                                    {
                                                                        if(HumanGyoretu[index] == -1 ||
                                                                           (HumanGyoretu[index] >= 0 &&
                                                                            (int)GyoretuHuman
                                                                                [(int)HumanGyoretu[index]]
                                                                                [0] == index))
                                                                        {
                                                                            if(index != human &&
                                                                               goMeet[index] == -1)
                                                                            {
                                                                                // Each candidate is added weight = 10 times. Every
                                                                                // candidate gets the same weight, so the draw is
                                                                                // uniform; e.g. three candidates give 30 entries, 10
                                                                                // each. MeetList therefore needs room for ten
                                                                                // entries per candidate.
                                                                                int weight = 10;
                                                                                for(int count = 0; count < weight;
                                                                                    count++)
                                                                                {
                                                                                    MeetList[
                                                                                            MeetListMax++] =
                                                                                        (short)index;
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        if(MeetListMax > 0)
                                                        {
                                                            // The guest's two routes are checked exactly like
                                                            // the host's: venue to the guest's home, and the
                                                            // guest's current cell to the venue. The same
                                                            // HumanRoadMode retry and SubHumanWalk limit apply.
                                                            int guest =
                                                                MeetList[Rndm(MeetListMax)];
                                                            int guestHomeRoute = this.SerchRoad(guest,
                                                                BillPointX[targetBill],
                                                                BillPointY[targetBill],
                                                                BillPointX[(int)HumanHome[guest]],
                                                                BillPointY[(int)HumanHome[guest]],
                                                                0, 0, 0);
                                                            int guestRoute = this.SerchRoad(guest,
                                                                (int)HumanX[guest] / 600,
                                                                (int)HumanY[guest] / 600,
                                                                BillPointX[targetBill],
                                                                BillPointY[targetBill], 0, 0, 0);
                                                            if(guestHomeRoute < 0 &&
                                                               this.HumanRoadMode(guest) == 1)
                                                            {
                                                                guestHomeRoute = this.SerchRoad(guest,
                                                                    BillPointX[targetBill],
                                                                    BillPointY[targetBill],
                                                                    BillPointX[
                                                                        (int)HumanHome[guest]],
                                                                    BillPointY[
                                                                        (int)HumanHome[guest]],
                                                                    0, 0, 1);
                                                            }
                                                            if(guestRoute < 0 &&
                                                               this.HumanRoadMode(guest) == 1)
                                                            {
                                                                guestRoute = this.SerchRoad(guest,
                                                                    (int)HumanX[guest] / 600,
                                                                    (int)HumanY[guest] / 600,
                                                                    BillPointX[targetBill],
                                                                    BillPointY[targetBill], 0, 0, 1);
                                                            }
                                                            if(guestHomeRoute >= 0)
                                                            {
                                                                flag = 0;
                                                                for(index = 0; index < CarMax; index++)
                                                                {
                                                                    if(guestHomeRoute <=
                                                                       SubHumanWalk(guest, index))
                                                                    {
                                                                        flag = 1;
                                                                    }
                                                                }
                                                                if(flag == 0)
                                                                {
                                                                    guestHomeRoute = -1;
                                                                }
                                                            }
                                                            if(guestRoute >= 0)
                                                            {
                                                                flag = 0;
                                                                for(index = 0; index < CarMax; index++)
                                                                {
                                                                    if(guestRoute <=
                                                                       SubHumanWalk(guest, index))
                                                                    {
                                                                        flag = 1;
                                                                    }
                                                                }
                                                                if(flag == 0)
                                                                {
                                                                    guestRoute = -1;
                                                                }
                                                            }
                                                            // An accepted guest is marked in goMeet and appended
                                                            // to MeetHumanMaxList. A guest without both routes
                                                            // ends the search with break, leaving the meet short
                                                            // so the size check below fails.
                                                            if(guestRoute >= 0 && guestHomeRoute >= 0)
                                                            {
                                                                goMeet[guest] = (sbyte)MeetIndex;
                                                                MeetHumanMaxList[MeetIndex][
                                                                        (int)MeetHumanMax[
                                                                            MeetIndex]] =
                                                                    (short)guest;
                                                                MeetHumanMax[MeetIndex]++;
                                                            }
                                                            else
                                                            {
                                                                break;
                                                            }
                                                        }
                                                    }
                                                    // The meet is confirmed only when exactly meetSize
                                                    // members were gathered. Each member gets
                                                    // HumanGoMeet set to the slot and HumanMeetHost set
                                                    // to its list position plus one, so the host gets 1
                                                    // and guests 2 and up.
                                                    if(MeetHumanMax[MeetIndex] == meetSize)
                                                    {
                                                        MeetEnabled[MeetIndex] = 1;
                                                        MeetMode[MeetIndex] = 0;
                                                        MeetTime[MeetIndex] = 0;
                                                        MeetFirstTime[MeetIndex] = 0;
                                                        for(index = 0;
                                                            index <
                                                            (int)MeetHumanMax[MeetIndex];
                                                            index++)
                                                        {
                                                            HumanGoMeet[
                                                                    (int)MeetHumanMaxList[
                                                                        MeetIndex][index]] =
                                                                (short)MeetIndex;
                                                            HumanMeetHost[
                                                                     (int)MeetHumanMaxList[
                                                                         MeetIndex][index]] =
                                                                (sbyte)(index + 1);
                                                        }
                                                        MeetBill[MeetIndex] = targetBill;
                                                        // BillMeet marks the venue so the candidate scan
                                                        // above skips it while this meet exists. MeetBill
                                                        // keeps the venue for guests, who read it when they
                                                        // plan.
                                                        BillMeet[targetBill] = 1;
                                                        MeetNextKigae[MeetIndex] = 0;
                                                        goalX = meetX;
                                                        goalY = meetY;
                                                        // meetStarted 1 skips the ordinary destination
                                                        // choice below. targetBill still holds the venue, so
                                                        // the host's trip is priced and routed to it.
                                                        meetStarted = 1;
                                                    }
                                                    else
                                                    {
                                                        // If no guest is found, the host waits 200 ticks
                                                        // before trying again; failed host routes give 150
                                                        // ticks instead.
                                                        HumanMeetWait[human] = 200;
                                                        targetBill = -1;
                                                    }
                                                }
                                                else
                                                {
                                                    targetBill = -1;
                                                    HumanMeetWait[human] = 150;
                                                }
                                            }
                                            else
                                            {
                                                targetBill = -1;
                                                HumanMeetWait[human] = 150;
                                            }
                                        }
                                        DebugCode = 727;
                                        // action selects what to look for: 1 means buildings whose
                                        // kind has KentikuMode 2, 2 those with KentikuMode 3, 3
                                        // the human's own home, and 0 nothing.
                                        int action = 0;
                                        // The ordinary choice happens only for a human who is not
                                        // in a meet and did not just start one.
                                        if(meetStarted == 0 && (int)HumanGoMeet[human] == -1)
                                        {
                                            DebugCode = 730;
                                            // The trip roll is one in chokin, where chokin = 55
                                            // minus para 2 / 7 minus para 3 / 7 from
                                            // ZyuminParaNow, floored at 35. E.g. values 70 and 63
                                            // give 55 - 10 - 9 = 36, while 300 and 300 give 55 -
                                            // 42 - 42, which is raised to 35.
                                            int chokin = 55;
                                            chokin -= ZyuminParaNow(HumanZyumin[human], 2) / 7;
                                            chokin -= ZyuminParaNow(HumanZyumin[human], 3) / 7;
                                            if(chokin < 35)
                                            {
                                                chokin = 35;
                                            }
                                            // A queued HumanNextBill forces a trip regardless of
                                            // the roll.
                                            if(Rndm(chokin) == 0 ||
                                               (int)HumanNextBill[human] >= 0)
                                            {
                                                action = 1;
                                                // The choice switches to action 2 when Rndm(100)
                                                // falls under para 1 / 16 * 2 + 2 and a second
                                                // Rndm(3) <= 1 roll passes. E.g. para 1 of 50 gives
                                                // 50 / 16 = 3, so the threshold is 3 * 2 + 2 = 8.
                                                if(Rndm(100) <
                                                   ZyuminParaNow(HumanZyumin[human], 1) / 16 * 2 + 2 &&
                                                   Rndm(3) <= 1)
                                                {
                                                    action = 2;
                                                }
                                                // Low savings also push toward action 2: HumanChokin
                                                // below 10 + para 1 / 3, e.g. below 20 when para 1
                                                // is 30, again subject to Rndm(3) <= 1.
                                                if((int)HumanChokin[human] < 10 +
                                                    ZyuminParaNow(HumanZyumin[human], 1) / 3 &&
                                                   Rndm(3) <= 1)
                                                {
                                                    action = 2;
                                                }
                                                // While the running Taikai has TaikaiPoint 3, the
                                                // savings threshold widens to 10 + para 1, e.g. 40
                                                // when para 1 is 30.
                                                if(TaikaiZikkoIndex >= 0 &&
                                                   TaikaiPoint[TaikaiZikkoIndex] == 3 &&
                                                   (int)HumanChokin[human] < 10 +
                                                   ZyuminParaNow(HumanZyumin[human], 1) &&
                                                   Rndm(3) <= 1)
                                                {
                                                    action = 2;
                                                }
                                                // TaikaiPoint 6 overrides all of the above and
                                                // forces action 1.
                                                if(TaikaiZikkoIndex >= 0 &&
                                                   TaikaiPoint[TaikaiZikkoIndex] == 6)
                                                {
                                                    action = 1;
                                                }
                                            }
                                            // A Gyoretu leader never takes action 2; it is turned
                                            // into action 1.
                                            if(HumanGyoretu[human] >= 0 &&
                                               (int)GyoretuHuman[(int)HumanGyoretu[human]][0] == human &&
                                               action == 2)
                                            {
                                                action = 1;
                                            }
                                            // A human not standing in its home always heads home
                                            // (action 3), even when no trip was rolled.
                                            if(HumanHome[human] != currentBill)
                                            {
                                                action = 3;
                                            }
                                            DebugCode = 731;
                                            // The scan walks every building that is enabled
                                            // (exactly 1), free of BillKouzi, not the current one,
                                            // and whose kind has KentikuNukemiti 0. At the first
                                            // such building, a queued HumanNextBill or action 3
                                            // replaces the list with that single target and stops.
                                            // Otherwise action 1 or 2 collects matching
                                            // KentikuMode 2 or 3 buildings. If no building passes
                                            // the filter, HumanNextBill stays queued and home is
                                            // not taken.
                                            if(action >= 1)
                                            {
                                                DebugCode = 732;
                                                TListMax = 0;
                                                for(index = 0; index < BillEnabled.Length; index++)
                                                {
                                                    if(BillEnabled[index] == 1 &&
                                                       BillKouzi[index] == 0 && currentBill != index &&
                                                       KentikuNukemiti[(int)BillKentiku[index]] ==
                                                       0)
                                                    {
                                                        if(HumanNextBill[human] >= 0)
                                                        {
                                                            TListMax = 0;
                                                            TList[TListMax++] =
                                                                HumanNextBill[human];
                                                            HumanNextBill[human] = -1;
                                                            break;
                                                        }
                                                        if(action == 1)
                                                        {
                                                            if(KentikuMode[(int)BillKentiku[index]] == 2)
                                                            {
                                                                TList[TListMax++] = index;
                                                            }
                                                        }
                                                        else if(action == 2)
                                                        {
                                                            if(KentikuMode[(int)BillKentiku[index]] == 3)
                                                            {
                                                                TList[TListMax++] = index;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            if(action == 3)
                                                            {
                                                                TListMax = 0;
                                                                TList[TListMax++] =
                                                                    (int)HumanHome[human];
                                                                break;
                                                            }
                                                        }
                                                    }
                                                }
                                                if(TListMax > 0)
                                                {
                                                    // A random entry of the list becomes the target;
                                                    // with an empty list targetBill stays -1.
                                                    targetBill = TList[Rndm(TListMax)];
                                                }
                                                // Five or more cancelled routes send the human home
                                                // through BackToHome, and a diagnostic is printed.
                                                if(HumanRoadCancel[human] >= 5)
                                                {
                                                    Print("何度もキャンセルなので強制送還");
                                                    BackToHome(human);
                                                }
                                            }
                                            // HumanGoTime counts consecutive trips that were not
                                            // to home; it rises at each successful routing and is
                                            // cleared on a trip home. From 3 on, the target is
                                            // forced to home and a diagnostic with the human's
                                            // slot and ZyuminName is printed.
                                            if(HumanGoTime[human] >= 3)
                                            {
                                                targetBill = (int)HumanHome[human];
                                                Print(string.Concat(new object[]
                                                {
                                                    human, " ", ZyuminName[(int)HumanZyumin[human]],
                                                    " 3回制限でおうちに返す"
                                                }));
                                            }
                                        }
                                        DebugCode = 734;
                                        // A guest (HumanMeetHost 2 or more) of a confirmed meet is
                                        // sent to the venue in MeetBill when it is idle or
                                        // standing in a building. This overrides any choice made
                                        // above.
                                        if(HumanGoMeet[human] >= 0 && HumanMeetHost[human] >= 2)
                                        {
                                            DebugCode = 73400;
                                            if(HumanMode[human] == 0 || currentBill >= 0)
                                            {
                                                DebugCode = 73402;
                                                targetBill =
                                                    (int)MeetBill[(int)HumanGoMeet[human]];
                                            }
                                        }
                                        DebugCode = 73406;
                                        // HumanTanka and HumanBonus are reset on every planning
                                        // pass, so a cancelled trip leaves no old price behind.
                                        HumanTanka[human] = 0;
                                        HumanBonus[human] = 0;
                                        // A building kind with a positive first KentikuHanbai
                                        // value, other than a KentikuMode 3 kind, uses that value
                                        // as the minimum price. A human whose HumanChokin is below
                                        // it drops the target.
                                        if(targetBill >= 0 &&
                                           KentikuHanbai[(int)BillKentiku[targetBill]][0] > 0 &&
                                           KentikuMode[(int)BillKentiku[targetBill]] != 3)
                                        {
                                            DebugCode = 73410;
                                            if(KentikuHanbai[(int)BillKentiku[targetBill]][0] <=
                                               (int)HumanChokin[human])
                                            {
                                                DebugCode = 73420;
                                                // The price is the minimum plus Rndm(CallHanbai -
                                                // minimum + 1), then capped at savings. E.g. minimum
                                                // 10 and CallHanbai 16 add Rndm(7) to 10, and with
                                                // only 12 saved the price becomes 12.
                                                int price =
                                                    KentikuHanbai[(int)BillKentiku[targetBill]][0] +
                                                    Rndm(CallHanbai(targetBill) -
                                                              KentikuHanbai[
                                                                  (int)BillKentiku[targetBill]][0] + 1);
                                                DebugCode = 73421;
                                                if(price > (int)HumanChokin[human])
                                                {
                                                    DebugCode = 73422;
                                                    price = (int)HumanChokin[human];
                                                }
                                                HumanTanka[human] = (short)price;
                                                // For the bonus, Rndm(10), or Rndm(4) while
                                                // TaikaiPoint is 6, must come out 0 or less, and
                                                // TimeDay must be 16 or more. Then all of
                                                // HumanChokin is spent, capped at four times
                                                // CallHanbai; e.g. 100 saved against CallHanbai 16
                                                // gives 64.
                                                int roll = Rndm(10);
                                                DebugCode = 73424;
                                                if(TaikaiZikkoIndex >= 0 &&
                                                   TaikaiPoint[TaikaiZikkoIndex] == 6)
                                                {
                                                    DebugCode = 73426;
                                                    roll = Rndm(4);
                                                }
                                                if(roll <= 0 && TimeDay >= 16)
                                                {
                                                    HumanBonus[human] = 1;
                                                    HumanTanka[human] = HumanChokin[human];
                                                    if((int)HumanTanka[human] >
                                                       CallHanbai(targetBill) * 4)
                                                    {
                                                        HumanTanka[human] =
                                                            (short)(CallHanbai(targetBill) * 4);
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                targetBill = -1;
                                            }
                                        }
                                        DebugCode = 73440;
                                        if(targetBill >= 0 &&
                                           KentikuMode[(int)BillKentiku[targetBill]] == 3)
                                        {
                                            DebugCode = 73441;
                                            // At a KentikuMode 3 building HumanTanka is the
                                            // JobKyuyo of the human's job, so this path relies on
                                            // ZyuminJobIndex being non-negative. A bonus roll of
                                            // Rndm(10), or Rndm(6) under TaikaiPoint 7, coming out
                                            // 0 or less with TimeDay 21 or more doubles it.
                                            HumanTanka[human] =
                                                JobKyuyo[(int)ZyuminJobIndex[
                                                    (int)HumanZyumin[human]]];
                                            int roll = Rndm(10);
                                            if(TaikaiZikkoIndex >= 0 &&
                                               TaikaiPoint[TaikaiZikkoIndex] == 7)
                                            {
                                                roll = Rndm(6);
                                            }
                                            if(roll <= 0 && TimeDay >= 21)
                                            {
                                                HumanBonus[human] = 1;
                                                HumanTanka[human] =
                                                    (short)(HumanTanka[human] * 2);
                                            }
                                        }
                                        if(targetBill >= 0)
                                        {
                                            // The goal is the target building's
                                            // BillPointX/BillPointY cell.
                                            goalX = (int)BillPointX[targetBill];
                                            goalY = (int)BillPointY[targetBill];
                                        }
                                        DebugCode = 735;
                                        DebugCode = 736;
                                        if(goalX >= 0 && goalY >= 0)
                                        {
                                            DebugCode = 737;
                                            // HumanLastPX/HumanLastPY at (0, 0) mean no earlier
                                            // route end is stored, so the current position becomes
                                            // the start. Otherwise the new route starts from the
                                            // final waypoint recorded when the human entered its
                                            // last building.
                                            if((int)HumanLastPX[human] == 0 &&
                                               (int)HumanLastPY[human] == 0)
                                            {
                                                HumanLastPX[human] =
                                                    (short)(int)HumanX[human];
                                                HumanLastPY[human] =
                                                    (short)(int)HumanY[human];
                                            }
                                            DebugCode = 744;
                                            // The main route search passes 1 as the fifth
                                            // argument, unlike the checks above. It starts from
                                            // the stored position converted to a cell.
                                            int route = this.SerchRoad(human,
                                                (int)HumanLastPX[human] / 600,
                                                (int)HumanLastPY[human] / 600, goalX, goalY, 1, 0, 0);
                                            // The route must again be within some car's
                                            // SubHumanWalk, except that a trip home or to a
                                            // KentikuMode 10 building is always accepted. A
                                            // rejected route becomes -2.
                                            if(route >= 0)
                                            {
                                                flag = 0;
                                                for(index = 0; index < CarMax; index++)
                                                {
                                                    if(route <= SubHumanWalk(human, index))
                                                    {
                                                        flag = 1;
                                                    }
                                                }
                                                if(targetBill >= 0)
                                                {
                                                    if(HumanHome[human] == targetBill ||
                                                       KentikuMode[(int)BillKentiku[targetBill]] ==
                                                       10)
                                                    {
                                                        flag = 1;
                                                    }
                                                }
                                                if(flag == 0)
                                                {
                                                    route = -2;
                                                }
                                            }
                                            // With no usable road route, any car index whose
                                            // SubHumanWalk is 999 or more allows SerchFly from the
                                            // same start to the same goal. One of those cars is
                                            // then reserved at random in HumanCarYoyaku.
                                            if(route < 0)
                                            {
                                                TListMax = 0;
                                                for(index = 0; index < CarMax; index++)
                                                {
                                                    if(SubHumanWalk(human, index) >= 999)
                                                    {
                                                        TList[TListMax++] = index;
                                                    }
                                                }
                                                if(TListMax > 0)
                                                {
                                                    route = SerchFly(human,
                                                        (int)HumanLastPX[human] / 600,
                                                        (int)HumanLastPY[human] / 600, goalX, goalY, 1, 0,
                                                        0);
                                                    HumanCarYoyaku[human] =
                                                        (sbyte)TList[Rndm(TListMax)];
                                                }
                                            }
                                            DebugCode = 745;
                                            // A route was found, so the walking state is set up:
                                            // HumanGoalLong holds the route value, and the human's
                                            // object is made visible at height 0.
                                            if(route >= 0)
                                            {
                                                DebugCode = 740;
                                                // CallHumanNarabuUp runs before HumanNarabuNon,
                                                // HumanNarabuLock and HumanNarabuIndex are reset, so
                                                // anything it reads of them still has the old
                                                // values.
                                                CallHumanNarabuUp(human);
                                                HumanRoadCancel[human] = 0;
                                                HumanWalkLong[human] = 0;
                                                HumanGoalLong[human] = (short)route;
                                                ObjecVisible[(int)HumanObjec[human]] = 1;
                                                ObjecTakasa[(int)HumanObjec[human]] = 0;
                                                HumanNarabuNon[human] = 0;
                                                TListMax = 0;
                                                // TList collects car indices from 1 up whose
                                                // SubHumanWalk covers HumanGoalLong. This only
                                                // happens when the path has at least 3 waypoints and
                                                // the route value is 4 or more.
                                                for(index = 1; index < CarMax; index++)
                                                {
                                                    if(HumanPMax[human] >= 3 &&
                                                       HumanGoalLong[human] >= 4 &&
                                                       (int)HumanGoalLong[human] <=
                                                       SubHumanWalk(human, index))
                                                    {
                                                        TList[TListMax++] = index;
                                                    }
                                                }
                                                // A route beyond walking range (index 0) with no car
                                                // reserved gets one of those cars. If none exists, a
                                                // diagnostic is printed and no car is reserved.
                                                if(route > SubHumanWalk(human, 0) &&
                                                   HumanCarYoyaku[human] == 0)
                                                {
                                                    if(TListMax > 0)
                                                    {
                                                        HumanCarYoyaku[human] =
                                                            (sbyte)TList[Rndm(TListMax)];
                                                    }
                                                    else
                                                    {
                                                        Print("ﾁｪｯｸ-本来たどりつけない");
                                                    }
                                                }
                                                // For routes of 9 or more with a suitable car, one
                                                // time in four (Rndm(4) == 0) that car is reserved
                                                // even when walking would do.
                                                if((route >= 9 && TListMax > 0) &&
                                                   HumanCarYoyaku[human] == 0)
                                                {
                                                    int car = TList[Rndm(TListMax)];
                                                    if(Rndm(4) == 0)
                                                    {
                                                        HumanCarYoyaku[human] = (sbyte)car;
                                                    }
                                                }
                                                // HumanBill takes the target. It can be -1 when a
                                                // goal was set without a building, and the arrival
                                                // code treats that case with a 25-tick stop.
                                                HumanBill[human] = (short)targetBill;
                                                HumanBillMax[human] = 0;
                                                HumanBillMode[human] = 0;
                                                HumanBillData[human] = 0;
                                                if(HumanBill[human] >= 0)
                                                {
                                                    // On a trip to a KentikuMode 3 building, HumanKigae
                                                    // goes from 0 to 1 when the job's JobPoint is
                                                    // positive. A roll under 25 calls CallFuki with 47
                                                    // when JobPoint is 0, otherwise with
                                                    // PINCH_SACLE_PADDING; 25 to 49 uses 33, and 50 or
                                                    // more calls nothing. TaikaiPoint 3 and 7 add calls
                                                    // with 66 and 68.
                                                    if(KentikuMode[
                                                           (int)BillKentiku[(int)HumanBill[human]]] ==
                                                       3)
                                                    {
                                                        if(JobPoint[(int)ZyuminJobIndex[
                                                                (int)HumanZyumin[human]]] > 0 &&
                                                           HumanKigae[human] == 0)
                                                        {
                                                            HumanKigae[human] = 1;
                                                        }
                                                        int roll = Rndm(100);
                                                        if(roll < 25)
                                                        {
                                                            if(JobPoint[(int)ZyuminJobIndex[
                                                                    (int)HumanZyumin[human]]] == 0)
                                                            {
                                                                CallFuki(0, 47, 0, PINCH_SACLE_PADDING,
                                                                    (int)HumanObjec[human]);
                                                            }
                                                            else
                                                            {
                                                                CallFuki(0, PINCH_SACLE_PADDING, 0,
                                                                    PINCH_SACLE_PADDING,
                                                                    (int)HumanObjec[human]);
                                                            }
                                                        }
                                                        else
                                                        {
                                                            if(roll < 50)
                                                            {
                                                                CallFuki(0, 33, 0, PINCH_SACLE_PADDING,
                                                                    (int)HumanObjec[human]);
                                                            }
                                                        }
                                                        if(TaikaiZikkoIndex >= 0 &&
                                                           TaikaiPoint[TaikaiZikkoIndex] == 3)
                                                        {
                                                            CallFuki(0, 66, 0, PINCH_SACLE_PADDING,
                                                                (int)HumanObjec[human]);
                                                        }
                                                        if(TaikaiZikkoIndex >= 0 &&
                                                           TaikaiPoint[TaikaiZikkoIndex] == 7)
                                                        {
                                                            CallFuki(0, 68, 0, PINCH_SACLE_PADDING,
                                                                (int)HumanObjec[human]);
                                                        }
                                                    }
                                                    else if(
                                                        KentikuMode[
                                                            (int)BillKentiku[(int)HumanBill[human]]] ==
                                                        2 && TaikaiZikkoIndex >= 0 &&
                                                        TaikaiPoint[TaikaiZikkoIndex] == 6 &&
                                                        Rndm(4) == 0)
                                                    {
                                                        // A trip to a KentikuMode 2 building during
                                                        // TaikaiPoint 6 calls CallFuki with 67, one time in
                                                        // four.
                                                        CallFuki(0, 67, 0, PINCH_SACLE_PADDING,
                                                            (int)HumanObjec[human]);
                                                    }
                                                }
                                                // A pending HumanNextFuki value is sent once through
                                                // CallFuki and then cleared.
                                                if(HumanNextFuki[human] > 0)
                                                {
                                                    CallFuki(0, (int)HumanNextFuki[human], 0, 50,
                                                        (int)HumanObjec[human]);
                                                    HumanNextFuki[human] = 0;
                                                }
                                                // Leaving home with HumanHavePet 0 or more sets
                                                // HumanPet to 1 when the trip is for a meet, or
                                                // otherwise one time in three. It is cleared again
                                                // when the human arrives home.
                                                if(currentBill == (int)HumanHome[human] &&
                                                   (HumanGoMeet[human] >= 0 || Rndm(3) == 0) &&
                                                   HumanHavePet[human] >= 0)
                                                {
                                                    HumanPet[human] = 1;
                                                }
                                                // Trips home reset HumanGoTime; every other trip
                                                // raises it toward the limit of 3 checked above.
                                                if(targetBill == (int)HumanHome[human])
                                                {
                                                    HumanGoTime[human] = 0;
                                                }
                                                else
                                                {
                                                    HumanGoTime[human]++;
                                                }
                                                // Mode 1 starts the walk. HumanLastPX/HumanLastPY
                                                // are cleared so the entering step can record the
                                                // new end point, and the action and queue fields
                                                // start from zero.
                                                HumanMode[human] = 1;
                                                HumanChangeTime[human] = 0;
                                                HumanLastPX[human] = 0;
                                                HumanLastPY[human] = 0;
                                                HumanActionMode[human] = 0;
                                                HumanActionTime[human] = 0;
                                                HumanNarabuLock[human] = 0;
                                                HumanNarabuIndex[human] = 0;
                                            }
                                            else
                                            {
                                                // A failed route counts in HumanRoadCancel and holds
                                                // the human for 50 ticks. The fifth failure sends it
                                                // home at once; a success resets the counter.
                                                HumanRoadCancel[human]++;
                                                HumanStop[human] = 50;
                                                if(HumanRoadCancel[human] >= 5)
                                                {
                                                    BackToHome(human);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        DebugCode = 770;
                        // The home upgrade check is rolled one time in ten per tick for an idle
                        // human whose home is free of BillKouzi. It runs after planning, so a
                        // human that just left this tick (now mode 1) is not considered.
                        if(HumanMode[human] == 0 && HumanHome[human] >= 0 && BillKouzi[(int)HumanHome[human]] == 0 &&
                           Rndm(10) == 0)
                        {
                            DebugCode = 771;
                            // Only a human standing inside its home and not part of a meet
                            // (HumanMeetHost 0) can trigger an upgrade.
                            if(currentBill >= 0 && currentBill == (int)HumanHome[human] &&
                               HumanMeetHost[human] == 0)
                            {
                                DebugCode = 772;
                                // SerchMawari is called on the home's cell before any check, and
                                // the conditions below then read MawariList and KaishaPMawari, so
                                // it has to stay first.
                                SerchMawari((int)BillPointX[(int)HumanHome[human]],
                                    (int)BillPointY[(int)HumanHome[human]], 1);
                                DebugCode = 773;
                                // changed allows at most one SimChange per pass. A home therefore
                                // moves at most one step along the chain per roll, even when
                                // savings would allow more.
                                int changed = 0;
                                // The chain follows KentikuPoint values: 39 goes to
                                // KentikuPointIndex[3], 3 to 15, 15 to 38, 38 to 72, 72 to 110,
                                // and 72 or 110 to 22. Each step has its own savings threshold.
                                if((int)HumanChokin[human] >= PINCH_SACLE_PADDING &&
                                   (int)KentikuPoint[(int)BillKentiku[(int)HumanHome[human]]] ==
                                   39 && changed == 0)
                                {
                                    SimChange((int)HumanHome[human],
                                        (int)KentikuPointIndex[3]);
                                    changed = 1;
                                }
                                if((int)HumanChokin[human] >= 75 &&
                                   (int)KentikuPoint[(int)BillKentiku[(int)HumanHome[human]]] == 3 &&
                                   changed == 0)
                                {
                                    // With savings of at least 75 on a KentikuPoint 3 home, any
                                    // positive MawariList entry 9 to 11 allows the step to 15,
                                    // e.g. MawariList[10] of 2. News 0 is then added through
                                    // AddEvent(9, ...); its NewsTalk flag is set first, so it
                                    // never repeats.
                                    if(MawariList[9] > 0 || MawariList[10] > 0 ||
                                       MawariList[11] > 0)
                                    {
                                        SimChange((int)HumanHome[human],
                                            (int)KentikuPointIndex[15]);
                                        changed = 1;
                                        newsIndex = 0;
                                        if(NewsTalk[newsIndex] == 0)
                                        {
                                            NewsTalk[newsIndex] = 1;
                                            AddEvent(9, newsIndex, human);
                                        }
                                    }
                                    else
                                    {
                                        // Otherwise, if the kind at KentikuPointIndex[120] has
                                        // KentikuEnabled of 3 or more, event 27 is raised once
                                        // through AddEvent(11, ...), guarded by its EventCall
                                        // flag.
                                        if(KentikuEnabled[(int)KentikuPointIndex[120]] >= 3)
                                        {
                                            eventIndex = 27;
                                            if(EventCall[eventIndex] == 0)
                                            {
                                                EventCall[eventIndex] = 1;
                                                AddEvent(11, eventIndex, human);
                                            }
                                        }
                                    }
                                }
                                // The step from 15 to 38 needs savings of 120, a job index of 5 or
                                // more and a positive MawariList[10]. Failing that, event 29 may
                                // fire once, one time in five, when the kind at
                                // KentikuPointIndex[122] has KentikuEnabled 3 or more.
                                if((int)HumanChokin[human] >= 120 &&
                                   (int)KentikuPoint[(int)BillKentiku[(int)HumanHome[human]]] ==
                                   15 && (int)ZyuminJobIndex[(int)HumanZyumin[human]] >= 5 &&
                                   changed == 0)
                                {
                                    if(MawariList[10] > 0)
                                    {
                                        SimChange((int)HumanHome[human],
                                            (int)KentikuPointIndex[38]);
                                        changed = 1;
                                        newsIndex = 2;
                                        if(NewsTalk[newsIndex] == 0)
                                        {
                                            NewsTalk[newsIndex] = 1;
                                            AddEvent(9, newsIndex, human);
                                        }
                                    }
                                    else
                                    {
                                        if(KentikuEnabled[(int)KentikuPointIndex[122]] >= 3 &&
                                           Rndm(5) == 0)
                                        {
                                            eventIndex = 29;
                                            if(EventCall[eventIndex] == 0)
                                            {
                                                EventCall[eventIndex] = 1;
                                                AddEvent(11, eventIndex, human);
                                            }
                                        }
                                    }
                                }
                                // The step from 38 to 72 needs savings of 200, a job whose
                                // JobPoint is PINCH_SACLE_PADDING or 53, TownScale 4 or more and
                                // MawariList[11] of at least 1. It announces news 34 once.
                                if((int)HumanChokin[human] >= 200 &&
                                   (int)KentikuPoint[(int)BillKentiku[(int)HumanHome[human]]] ==
                                   38)
                                {
                                    if((int)JobPoint[
                                           (int)ZyuminJobIndex[
                                               (int)HumanZyumin[human]]] == PINCH_SACLE_PADDING ||
                                       JobPoint[(int)ZyuminJobIndex[
                                           (int)HumanZyumin[human]]] == 53)
                                    {
                                        if(TownScale >= 4 && changed == 0 && MawariList[11] >= 1)
                                        {
                                            SimChange((int)HumanHome[human],
                                                (int)KentikuPointIndex[72]);
                                            changed = 1;
                                            newsIndex = 34;
                                            if(NewsTalk[newsIndex] == 0)
                                            {
                                                NewsTalk[newsIndex] = 1;
                                                AddEvent(9, newsIndex, human);
                                            }
                                        }
                                    }
                                }
                                // The step from 72 to 110 needs savings of 250, MawariList[3] of
                                // at least 1 and a positive KaishaPMawari[101]. It announces news
                                // 46 once.
                                if((int)HumanChokin[human] >= 250 &&
                                   (int)KentikuPoint[(int)BillKentiku[(int)HumanHome[human]]] ==
                                   72 && changed == 0 && MawariList[3] >= 1 &&
                                   KaishaPMawari[101] > 0)
                                {
                                    SimChange((int)HumanHome[human],
                                        (int)KentikuPointIndex[110]);
                                    changed = 1;
                                    newsIndex = 46;
                                    if(NewsTalk[newsIndex] == 0)
                                    {
                                        NewsTalk[newsIndex] = 1;
                                        AddEvent(9, newsIndex, human);
                                    }
                                }
                                // A 72 or 110 home whose owner has savings of 200, a job with
                                // JobPoint 68, TownScale 4 or more and ZyuminEnabled 3 for
                                // ZyuminPointIndex[2] moves to KentikuPointIndex[22], with no
                                // news.
                                if((int)HumanChokin[human] >= 200)
                                {
                                    if((int)KentikuPoint[
                                           (int)BillKentiku[(int)HumanHome[human]]] == 72 ||
                                       (int)KentikuPoint[
                                           (int)BillKentiku[(int)HumanHome[human]]] == 110)
                                    {
                                        if(JobPoint[(int)ZyuminJobIndex[
                                                             (int)HumanZyumin[human]]] == 68 &&
                                           ZyuminEnabled[(int)ZyuminPointIndex[2]] == 3 &&
                                           TownScale >= 4 && changed == 0)
                                        {
                                            SimChange((int)HumanHome[human],
                                                (int)KentikuPointIndex[22]);
                                            changed = 1;
                                        }
                                    }
                                }
                            }
                        }
                        DebugCode = 780;
                        // Mode 2 passes each tick to HumanAction and counts HumanTime.
                        if(HumanMode[human] == 2)
                        {
                            HumanAction(human);
                            HumanTime[human]++;
                        }
                        DebugCode = 790;
                        // Mode 4 waits for or takes part in a meet, looked up through HumanGoMeet,
                        // so it relies on HumanGoMeet holding a valid meet slot. HumanTime counts
                        // the ticks spent.
                        if(HumanMode[human] == 4)
                        {
                            HumanTime[human]++;
                            // Once the meet has started (MeetTime above 0), the host shows frame 3
                            // and guests frame 9.
                            if(MeetTime[(int)HumanGoMeet[human]] > 0)
                            {
                                if(HumanMeetHost[human] == 1)
                                {
                                    HumanAnime[human] = 3;
                                }
                                else
                                {
                                    HumanAnime[human] = 9;
                                }
                            }
                            else
                            {
                                // Before the meet starts, the waiting frame follows HumanTime %
                                // 130: 3 up to 85, then 6 for 86 to 99, 3 for 100 to 114 and 6 for
                                // 115 to 129. E.g. HumanTime 250 gives 120, so frame 6.
                                if(HumanTime[human] % 130 > 85)
                                {
                                    if(HumanTime[human] % 130 < 85)
                                    {
                                        HumanAnime[human] = 3;
                                    }
                                    else if(HumanTime[human] % 130 < 100)
                                    {
                                        HumanAnime[human] = 6;
                                    }
                                    else if(HumanTime[human] % 130 < 115)
                                    {
                                        HumanAnime[human] = 3;
                                    }
                                    else if(HumanTime[human] % 130 < 130)
                                    {
                                        HumanAnime[human] = 6;
                                    }
                                }
                                else
                                {
                                    HumanAnime[human] = 3;
                                }
                            }
                            // If the meet has not started after more than 200 ticks, MeetTime is
                            // set to 999. That value is above 0, so it also switches the animation
                            // to the started frames.
                            if(MeetTime[(int)HumanGoMeet[human]] == 0 &&
                               HumanTime[human] > 200)
                            {
                                MeetTime[(int)HumanGoMeet[human]] = 999;
                            }
                        }
                        DebugCode = 800;
                        // Mode 1 walks the waypoint list HumanPX/HumanPY, with HumanPNow the
                        // current waypoint and HumanPMax the count. The second-last waypoint is
                        // where queuing starts, and the last is reached only after admission.
                        if(HumanMode[human] == 1)
                        {
                            DebugCode = 20;
                            int walking = 1;
                            // A waypoint counts as reached within arriveDistance. On foot this is
                            // HumanWidthDistan; in a car it is CarSpeed * 25 / 10 with a floor of
                            // 50, so speed 30 gives 75 and speed 16 gives 40, raised to 50. It is
                            // at least 80 while TaikaiPoint is 0.
                            int arriveDistance = (int)HumanWidthDistan;
                            if((int)HumanCarIndex[human] > 0)
                            {
                                arriveDistance = CarSpeed[(int)HumanCarIndex[human]] * 25 /
                                                 10;
                                if(arriveDistance <= 50)
                                {
                                    arriveDistance = 50;
                                }
                            }
                            if(TaikaiZikkoIndex >= 0 &&
                               TaikaiPoint[TaikaiZikkoIndex] == 0 && arriveDistance <= 80)
                            {
                                arriveDistance = 80;
                            }
                            if(Distan((int)HumanX[human], (int)HumanY[human],
                                   (int)HumanPX[human][(int)HumanPNow[human]],
                                   (int)HumanPY[human][(int)HumanPNow[human]]) <= arriveDistance)
                            {
                                // On arrival the human snaps exactly onto the waypoint, so
                                // distance errors never carry over from one leg to the next.
                                HumanX[human] = (short)((int)HumanPX[human][(int)HumanPNow[human]]);
                                HumanY[human] = (short)((int)HumanPY[human][(int)HumanPNow[human]]);
                                int skip = 0;
                                // Reaching the first waypoint with a car reserved sets
                                // HumanChangeTime. This blocks planning and movement at the stop
                                // check until it is cleared again.
                                if((int)HumanPNow[human] == 0 && HumanCarYoyaku[human] > 0)
                                {
                                    HumanChangeTime[human] = 1;
                                }
                                // At the second-last waypoint, a human in a car on a cell other
                                // than MapIndex 2 drops the reservation and sets HumanChangeTime.
                                if(skip == 0 && (int)HumanPNow[human] == (int)HumanPMax[human] - 2)
                                {
                                    if(HumanCarIndex[human] > 0 &&
                                       (int)MapIndex[(int)HumanX[human] / 600][(int)HumanY[human] / 600] !=
                                       2)
                                    {
                                        HumanCarYoyaku[human] = 0;
                                        HumanChangeTime[human] = 1;
                                    }
                                    // A human with a target building that queues (HumanNarabuNon
                                    // 0) takes a ticket once: HumanNarabuIndex becomes
                                    // BillWaitMax, and BillWaitMax is raised. E.g. with two
                                    // already waiting, the newcomer gets ticket 2. HumanNarabuLock
                                    // 1 then holds it at the second-last waypoint.
                                    if(HumanBill[human] >= 0 && (int)HumanNarabuNon[human] == 0)
                                    {
                                        if((int)HumanNarabuLock[human] == 0)
                                        {
                                            HumanNarabuIndex[human] =
                                                (int)BillWaitMax[(int)HumanBill[human]];
                                            BillWaitMax[(int)HumanBill[human]]++;
                                            HumanBillWaitCount[human] = 1;
                                        }
                                        HumanPNow[human] = (sbyte)((int)HumanPMax[human] - 2);
                                        HumanNarabuLock[human] = 1;
                                    }
                                    else
                                    {
                                        // Without a building, or with HumanNarabuNon set, the
                                        // human skips the queue: ticket 0 and HumanNarabuLock 2
                                        // send it straight in.
                                        HumanNarabuIndex[human] = 0;
                                        HumanPNow[human] = (sbyte)((int)HumanPMax[human] - 2);
                                        HumanNarabuLock[human] = 2;
                                    }
                                }
                                if(skip == 0)
                                {
                                    // HumanPNow only advances while the human is not held in a
                                    // queue (lock 1), and never beyond HumanPMax.
                                    if((int)HumanNarabuLock[human] == 0 ||
                                       (int)HumanNarabuLock[human] == 2)
                                    {
                                        if((int)HumanPNow[human] < (int)HumanPMax[human])
                                        {
                                            HumanPNow[human]++;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                walking = 1;
                            }
                            DebugCode = 22;
                            // Queued humans are admitted while their ticket is below BillInMax, or
                            // at once when BillInMax is 0; admission sets lock 2 and targets the
                            // last waypoint. E.g. with BillInMax 2, tickets 0 and 1 go in and
                            // ticket 2 keeps waiting.
                            if(HumanBill[human] >= 0 && (int)HumanNarabuLock[human] == 1)
                            {
                                int inMax = 1;
                                if(HumanBill[human] >= 0)
                                {
                                    inMax =
                                        (int)BillInMax[(int)HumanBill[human]];
                                }
                                if(HumanNarabuIndex[human] < inMax ||
                                   BillInMax[(int)HumanBill[human]] == 0)
                                {
                                    HumanNarabuLock[human] = 2;
                                    HumanPNow[human] = (sbyte)((int)HumanPMax[human] - 1);
                                }
                                else
                                {
                                    // A waiting human stands at an offset from the last waypoint,
                                    // picked by its place behind the admitted ones (ticket minus
                                    // inMax). The first waiting place is (0, 21), the second (9,
                                    // 21), and so on. The pair is rotated by HumanNarabuDirec and
                                    // multiplied by 20.
                                    sbyte[] sideOffsets =
                                    {
                                        0, 9, 9, 0, -9, -9, 0, 9
                                    };
                                    sbyte[] backOffsets =
                                    {
                                        21, 21, 27, 27, 27, 33, 33, 33
                                    };
                                    sbyte offsetX = 0;
                                    sbyte offsetY = 0;
                                    if(HumanNarabuIndex[human] > sideOffsets.Length)
                                    {
                                        offsetX = sideOffsets[sideOffsets.Length - 1];
                                        offsetY = backOffsets[backOffsets.Length - 1];
                                    }
                                    else
                                    {
                                        offsetX = sideOffsets[HumanNarabuIndex[human] - inMax];
                                        offsetY = backOffsets[HumanNarabuIndex[human] - inMax];
                                    }
                                    sbyte turnedX = 0;
                                    sbyte turnedY = 0;
                                    // HumanNarabuDirec 1 gives (x, -y), 2 gives (y, -x), 3 gives
                                    // (x, y) and 4 gives (-y, -x); any other value leaves (0, 0).
                                    // E.g. place (9, 21) with direction 3 moves the waiting point
                                    // by (180, 420), and with direction 1 by (180, -420).
                                    if((int)HumanNarabuDirec[human] == 1)
                                    {
                                        turnedX = offsetX;
                                        turnedY = (sbyte)(-offsetY);
                                    }
                                    if((int)HumanNarabuDirec[human] == 2)
                                    {
                                        turnedX = offsetY;
                                        turnedY = (sbyte)(-offsetX);
                                    }
                                    if((int)HumanNarabuDirec[human] == 3)
                                    {
                                        turnedX = offsetX;
                                        turnedY = offsetY;
                                    }
                                    if((int)HumanNarabuDirec[human] == 4)
                                    {
                                        turnedX = (sbyte)(-offsetY);
                                        turnedY = (sbyte)(-offsetX);
                                    }
                                    offsetX = turnedX;
                                    offsetY = turnedY;
                                    // The waypoint at the held index is rewritten each tick to
                                    // that place, so the waiting human walks forward as places
                                    // move up.
                                    HumanPX[human][(int)HumanPNow[human]] =
                                        (short)((int)HumanPX[human][(int)HumanPMax[human] - 1] + offsetX * 20);
                                    HumanPY[human][(int)HumanPNow[human]] =
                                        (short)((int)HumanPY[human][(int)HumanPMax[human] - 1] + offsetY * 20);
                                    // If no other enabled human at the same building holds the
                                    // ticket just in front, this human's ticket drops by one and a
                                    // diagnostic is printed. E.g. tickets 0, 1 and 3 turn the 3
                                    // into a 2 on this tick; only one step is taken per tick.
                                    foundFront = 0;
                                    for(index = 0; index < HumanMax; index++)
                                    {
                                        if(HumanBill[index] == HumanBill[human] &&
                                           HumanNarabuIndex[human] - 1 ==
                                           (int)HumanNarabuIndex[index] && human != index &&
                                           HumanEnabled[index] == 1)
                                        {
                                            foundFront = 1;
                                        }
                                    }
                                    if(foundFront == 0)
                                    {
                                        HumanNarabuIndex[human]--;
                                        Print(string.Concat(new object[]
                                        {
                                            "前に人がいなかったので削除 ", HumanNarabuIndex[human]
                                        }));
                                    }
                                }
                            }
                            DebugCode = 23;
                            // HumanNarabuLock 2 means entering. The first such tick, marked by
                            // HumanLastPX/HumanLastPY both being 0, records the final waypoint
                            // there, and the next trip starts from it.
                            if((int)HumanNarabuLock[human] == 2)
                            {
                                DebugCode = 230;
                                if((int)HumanPMax[human] > 0 && (int)HumanLastPX[human] == 0 &&
                                   (int)HumanLastPY[human] == 0)
                                {
                                    HumanLastPX[human] = (short)
                                        ((int)HumanPX[human][(int)HumanPMax[human] - 1]);
                                    HumanLastPY[human] = (short)
                                        ((int)HumanPY[human][(int)HumanPMax[human] - 1]);
                                    if(HumanBill[human] >= 0)
                                    {
                                        if((int)HumanNarabuNon[human] == 0)
                                        {
                                            // BillInNow counts arrivals at the building, except
                                            // for humans with HumanNarabuNon set.
                                            BillInNow[(int)
                                                HumanBill[human]]++;
                                        }
                                        // The first 32 TList entries are cleared and slot 0 is
                                        // marked taken. Every other enabled human in the same
                                        // building whose HumanLastPX or HumanLastPY is non-zero
                                        // marks its HumanBillMax slot, and the lowest unmarked
                                        // slot wins; e.g. slots 1 and 2 taken give 3. TList must
                                        // hold at least 32 entries, and every slot value must be a
                                        // valid TList index.
                                        for(index = 0; index < 32; index++)
                                        {
                                            TList[index] = 0;
                                        }
                                        TList[0] = 1;
                                        for(index = 0; index < HumanMax; index++)
                                        {
                                            if(HumanEnabled[index] > 0 &&
                                               (int)HumanBill[human] == (int)HumanBill[index] &&
                                               human != index &&
                                               (HumanLastPX[index] != 0 ||
                                                (int)HumanLastPY[index] != 0))
                                            {
                                                TList[(int)HumanBillMax[index]] = 1;
                                            }
                                        }
                                        for(index = 0; index < TList.Length; index++)
                                        {
                                            if(TList[index] == 0)
                                            {
                                                HumanBillMax[human] = (short)index;
                                                break;
                                            }
                                        }
                                        // HumanAction runs once on entry. The final waypoint is
                                        // then shifted so meet members stand apart: the host by
                                        // (-100, +50) and guests by (+180, -100).
                                        HumanAction(human);
                                        if(HumanMeetHost[human] == 1)
                                        {
                                            HumanPX[human][(int)HumanPMax[human] - 1] =
                                                HumanPX[human][(int)HumanPMax[human] - 1] - 100;
                                            HumanPY[human][(int)HumanPMax[human] - 1] =
                                                HumanPY[human][(int)HumanPMax[human] - 1] + 50;
                                        }
                                        else
                                        {
                                            if(HumanMeetHost[human] >= 2)
                                            {
                                                HumanPX[human][(int)HumanPMax[human] - 1] =
                                                    HumanPX[human][(int)HumanPMax[human] - 1] + 180;
                                                HumanPY[human][(int)HumanPMax[human] - 1] =
                                                    HumanPY[human][(int)HumanPMax[human] - 1] - 100;
                                            }
                                        }
                                    }
                                }
                                DebugCode = 234;
                                // At the end of the path, the walking animation counter is reset
                                // and the human snaps onto the last waypoint.
                                if(HumanPNow[human] >= HumanPMax[human])
                                {
                                    HumanTempAnime[human] = 0;
                                    if((int)HumanPMax[human] > 0)
                                    {
                                        HumanX[human] = (short)
                                            ((int)HumanPX[human][HumanPMax[human] - 1]);
                                        HumanY[human] = (short)
                                            ((int)HumanPY[human][HumanPMax[human] - 1]);
                                    }
                                    DebugCode = 235;
                                    // A meet member records its arrival: MeetFirstTime is set on
                                    // the first arrival, and the human is appended to
                                    // MeetHumanNowList. When arrivals reach MeetHumanMax, MeetTime
                                    // becomes 1 and the meet starts. CallFuki then gets 32, or 65
                                    // while TaikaiPoint is 2.
                                    if((int)HumanGoMeet[human] >= 0)
                                    {
                                        if(MeetFirstTime[(int)HumanGoMeet[human]] == 0)
                                        {
                                            MeetFirstTime[(int)HumanGoMeet[human]] = 1;
                                        }
                                        MeetHumanNowList[(int)HumanGoMeet[human]][
                                            MeetHumanNow[(int)HumanGoMeet[human]]++] =
                                            (short)human;
                                        if(MeetHumanNow[(int)HumanGoMeet[human]] ==
                                           (int)MeetHumanMax[(int)HumanGoMeet[human]])
                                        {
                                            MeetTime[(int)HumanGoMeet[human]] = 1;
                                            int fukiType = 32;
                                            if(TaikaiZikkoIndex >= 0 &&
                                               TaikaiPoint[TaikaiZikkoIndex] == 2)
                                            {
                                                fukiType = 65;
                                            }
                                            CallFuki(0, fukiType, 0, 30, (int)HumanObjec[human]);
                                        }
                                    }
                                    // The current position is also stored at index HumanPNow,
                                    // which here is HumanPMax or more, so the waypoint arrays need
                                    // a slot beyond the path itself.
                                    HumanPX[human][(int)HumanPNow[human]] =
                                        (short)(int)HumanX[human];
                                    HumanPY[human][(int)HumanPNow[human]] =
                                        (short)(int)HumanY[human];
                                    DebugCode = 236;
                                    // Meet members go to mode 4. A human at home goes to mode 0
                                    // with a 10-tick stop, HumanKigae 1 and the pet cleared, and
                                    // its object hidden; anyone else goes to mode 2. All three
                                    // cases give up the car, and with no building the human idles
                                    // in mode 0 for 25 ticks.
                                    if(HumanBill[human] >= 0)
                                    {
                                        if((int)HumanMeetHost[human] >= 1)
                                        {
                                            HumanMode[human] = 4;
                                        }
                                        else if((int)HumanHome[human] ==
                                                (int)HumanBill[human])
                                        {
                                            HumanMode[human] = 0;
                                            HumanStop[human] = 10;
                                            if(HumanKigae[human] == 1)
                                            {
                                                HumanKigae[human] = 0;
                                            }
                                            HumanPet[human] = 0;
                                            ObjecVisible[(int)HumanObjec[human]] = 0;
                                        }
                                        else
                                        {
                                            HumanMode[human] = 2;
                                        }
                                        HumanCarIndex[human] = 0;
                                    }
                                    else
                                    {
                                        HumanStop[human] = 25;
                                        HumanMode[human] = 0;
                                    }
                                    HumanTime[human]       = 0;
                                    HumanNarabuLock[human] = 0;
                                    DebugCode = 237;
                                }
                            }
                            DebugCode = 24;
                            // CheckGetOff runs on every walking tick, after the waypoint and queue
                            // updates and before the step.
                            this.CheckGetOff(human);
                            if(walking == 1)
                            {
                                // A step is taken only while the human is not already exactly on
                                // the current waypoint.
                                if((int)HumanX[human] !=
                                   (int)HumanPX[human][(int)HumanPNow[human]] ||
                                   (int)HumanY[human] !=
                                   (int)HumanPY[human][(int)HumanPNow[human]])
                                {
                                    // Atan2 gives the angle from the human to the waypoint.
                                    // HumanWalkLong counts steps since the walk began, and the
                                    // first step sets the heading directly.
                                    int targetDegree = Atan2((int)HumanX[human], (int)HumanY[human],
                                        (int)HumanPX[human][(int)HumanPNow[human]],
                                        (int)HumanPY[human][(int)HumanPNow[human]]);
                                    HumanWalkLong[human]++;
                                    if((int)HumanWalkLong[human] == 1)
                                    {
                                        HumanDegree[human] = (short)targetDegree;
                                    }
                                    int fromDegree = ((int)HumanDegree[human] + 360) % 360;
                                    int toDegree = (targetDegree + 360) % 360;
                                    int difference = 0;
                                    if(fromDegree < toDegree)
                                    {
                                        fromDegree += 360;
                                        difference = fromDegree - toDegree;
                                    }
                                    if(fromDegree > toDegree)
                                    {
                                        toDegree += 360;
                                        difference = toDegree - fromDegree;
                                    }
                                    int step = 0;
                                    int smoothed = HumanDegree[human];
                                    int backStep = 0;
                                    if(difference < 180)
                                    {
                                        step = difference / 3;
                                        if(step >= (int)HumanRange)
                                        {
                                            step = HumanRange;
                                        }
                                        smoothed += step;
                                    }
                                    else
                                    {
                                        step = (360 - difference) / 3;
                                        if(step >= (int)HumanRange)
                                        {
                                            step = HumanRange;
                                        }
                                        backStep = -step;
                                    }
                                    smoothed += backStep;
                                    if(smoothed < -90)
                                    {
                                        smoothed += 360;
                                    }
                                    else if(smoothed >= 270)
                                    {
                                        smoothed -= 360;
                                    }
                                    // The heading used for the step and for the sprite facing is
                                    // set straight to targetDegree each tick.
                                    HumanDegree[human] = (short)targetDegree;
                                    // On foot the speed depends on SubHumanWalk(human, 0): 10 up
                                    // to 9, 15 up to 20 and 18 beyond, or 20 while TaikaiPoint is
                                    // 0. A Gyoretu follower uses 20 so it keeps pace with its
                                    // group. A car replaces all of these below.
                                    int speed             = 15;
                                    if((int)HumanCarIndex[human] == 0)
                                    {
                                        if(SubHumanWalk(human, 0) <= 9)
                                        {
                                            speed = 10;
                                        }
                                        else if(SubHumanWalk(human, 0) <= 20)
                                        {
                                            speed = 15;
                                        }
                                        else
                                        {
                                            speed = 18;
                                        }
                                        if(TaikaiZikkoIndex >= 0 &&
                                           TaikaiPoint[TaikaiZikkoIndex] == 0)
                                        {
                                            speed = 20;
                                        }
                                    }
                                    if(HumanGyoretu[human] >= 0 &&
                                       (int)GyoretuHuman[(int)HumanGyoretu[human]][0] != human)
                                    {
                                        speed = 20;
                                    }
                                    // HumanCarCount rises by one per step up to 20 and holds
                                    // there. Once set to 21, it climbs again up to
                                    // PINCH_SACLE_PADDING.
                                    if((int)HumanCarCount[human] < 20 ||
                                       ((int)HumanCarCount[human] >= 21 &&
                                        (int)HumanCarCount[human] < PINCH_SACLE_PADDING))
                                    {
                                        HumanCarCount[human]++;
                                    }
                                    if(HumanCarIndex[human] > 0)
                                    {
                                        speed = CarSpeed[(int)HumanCarIndex[human]];
                                        // A car whose count has reached 20 switches to braking by
                                        // setting the count to 21 once it is within 850 of the
                                        // second-last waypoint.
                                        if(Distan((int)HumanX[human] / 1, (int)HumanY[human] / 1,
                                               (int)HumanPX[human][(int)HumanPMax[human] - 2] / 1,
                                               (int)HumanPY[human][(int)HumanPMax[human] - 2] /
                                               1) <= 850 && (int)HumanCarCount[human] == 20)
                                        {
                                            HumanCarCount[human] = 21;
                                        }
                                        // Car speed follows speed * count / 20 + 1 while
                                        // accelerating and speed * (PINCH_SACLE_PADDING - count) /
                                        // 20 + 1 while braking. It is capped at CarSpeed and then
                                        // raised to at least 10. E.g. CarSpeed 40 at count 5 gives
                                        // 11, and at count 20 gives 41, cut to 40.
                                        int carSpeed = speed * (int)HumanCarCount[human] / 20 + 1;
                                        if((int)HumanCarCount[human] >= 21)
                                        {
                                            carSpeed = speed * (PINCH_SACLE_PADDING - (int)HumanCarCount[human]) / 20 + 1;
                                        }
                                        if(carSpeed > speed)
                                        {
                                            carSpeed = speed;
                                        }
                                        if(carSpeed < 10)
                                        {
                                            carSpeed = 10;
                                        }
                                        speed = carSpeed;
                                    }
                                    // sintbl and costbl are indexed with 240 entries per full
                                    // turn: index = (HumanDegree + 90 + 360) * 2 / 3 % 240. E.g.
                                    // heading 0 gives 450 * 2 / 3 = 300, then 300 % 240 = 60. The
                                    // table value times speed / 100 is the step.
                                    int moveX = sintbl[
                                                    ((int)HumanDegree[human] + 90 + 360) * 2 / 3 %
                                                    240] * speed / 100;
                                    int moveY =
                                        costbl[
                                            ((int)HumanDegree[human] + 90 + 360) * 2 / 3 % 240] *
                                        speed / 100;
                                    // A step of exactly 38 or -38 on either axis rounds both
                                    // coordinates down to a multiple of PINCH_SACLE_PADDING, and
                                    // the step becomes PINCH_SACLE_PADDING or -40. A step of
                                    // exactly 51 or -51 rounds to a multiple of 50 and becomes 50
                                    // or -50. Integer division truncates, so 1234 becomes 1200 on
                                    // the 50 grid.
                                    if(moveX == 38)
                                    {
                                        HumanX[human] = (short)((int)HumanX[human] / PINCH_SACLE_PADDING * PINCH_SACLE_PADDING);
                                        HumanY[human] = (short)((int)HumanY[human] / PINCH_SACLE_PADDING * PINCH_SACLE_PADDING);
                                        moveX = PINCH_SACLE_PADDING;
                                    }
                                    if(moveX == -38)
                                    {
                                        HumanX[human] = (short)((int)HumanX[human] / PINCH_SACLE_PADDING * PINCH_SACLE_PADDING);
                                        HumanY[human] = (short)((int)HumanY[human] / PINCH_SACLE_PADDING * PINCH_SACLE_PADDING);
                                        moveX = -40;
                                    }
                                    if(moveY == 38)
                                    {
                                        HumanX[human] = (short)((int)HumanX[human] / PINCH_SACLE_PADDING * PINCH_SACLE_PADDING);
                                        HumanY[human] = (short)((int)HumanY[human] / PINCH_SACLE_PADDING * PINCH_SACLE_PADDING);
                                        moveY = PINCH_SACLE_PADDING;
                                    }
                                    if(moveY == -38)
                                    {
                                        HumanX[human] = (short)((int)HumanX[human] / PINCH_SACLE_PADDING * PINCH_SACLE_PADDING);
                                        HumanY[human] = (short)((int)HumanY[human] / PINCH_SACLE_PADDING * PINCH_SACLE_PADDING);
                                        moveY = -40;
                                    }
                                    if(moveX == 51)
                                    {
                                        HumanX[human] = (short)((int)HumanX[human] / 50 * 50);
                                        HumanY[human] = (short)((int)HumanY[human] / 50 * 50);
                                        moveX = 50;
                                    }
                                    if(moveX == -51)
                                    {
                                        HumanX[human] = (short)((int)HumanX[human] / 50 * 50);
                                        HumanY[human] = (short)((int)HumanY[human] / 50 * 50);
                                        moveX = -50;
                                    }
                                    if(moveY == 51)
                                    {
                                        HumanX[human] = (short)((int)HumanX[human] / 50 * 50);
                                        HumanY[human] = (short)((int)HumanY[human] / 50 * 50);
                                        moveY = 50;
                                    }
                                    if(moveY == -51)
                                    {
                                        HumanX[human] = (short)((int)HumanX[human] / 50 * 50);
                                        HumanY[human] = (short)((int)HumanY[human] / 50 * 50);
                                        moveY = -50;
                                    }
                                    HumanX[human] += (short)moveX;
                                    HumanY[human] += (short)moveY;
                                    moved = 1;
                                }
                            }
                            // HumanTempAnime counts to 47 and wraps (animeWait 4 times 12). The
                            // frame is WalkAnime[HumanTempAnime / 4 % 4] plus a facing block, (360
                            // - HumanDegree + 135) % 360 / 90 times 3. E.g. heading 0 gives 495 %
                            // 360 = 135, and 135 / 90 = 1, so an offset of 3.
                            if(moved == 1)
                            {
                                HumanTempAnime[human]++;
                                int animeWait = 4;
                                if((int)HumanTempAnime[human] >= animeWait * 12)
                                {
                                    HumanTempAnime[human] = 0;
                                }
                                // In a car, the car's CarPoint chooses a frame range starting at
                                // 100, 260, 121, 214, 140 plus 5 per type from 4, 244, 162 or 221.
                                // Some use KeyAnimeT for a two-frame cycle, and some use a facing
                                // step of 1 or 4 instead of 3.
                                if(CarPoint[(int)HumanCarIndex[human]] > 0)
                                {
                                    if(CarPoint[(int)HumanCarIndex[human]] == 14)
                                    {
                                        HumanAnime[human] = (short)(100 +
                                                                       WalkAnime[
                                                                       (int)HumanTempAnime[human] /
                                                                       animeWait %
                                                                       4] +
                                                                       (360 -
                                                                        (int)HumanDegree[human] +
                                                                        90 + 45) % 360 / 90 * 3);
                                    }
                                    else if(CarPoint[(int)HumanCarIndex[human]] == 13)
                                    {
                                        HumanAnime[human] = (short)(260 +
                                                                       WalkAnime[
                                                                       (int)HumanTempAnime[human] /
                                                                       animeWait %
                                                                       4] +
                                                                       (360 -
                                                                        (int)HumanDegree[human] +
                                                                        90 + 45) % 360 / 90 * 3);
                                    }
                                    else if(CarPoint[(int)HumanCarIndex[human]] == 1)
                                    {
                                        HumanAnime[human] = (short)(121 +
                                                                       WalkAnime[
                                                                       (int)HumanTempAnime[human] /
                                                                       animeWait %
                                                                       2] +
                                                                       (360 -
                                                                        (int)HumanDegree[human] +
                                                                        90 + 45) % 360 / 90 * 3);
                                    }
                                    else if(CarPoint[(int)HumanCarIndex[human]] == 2 ||
                                            CarPoint[(int)HumanCarIndex[human]] == 3)
                                    {
                                        HumanAnime[human] =
                                            (short)(214 + (360 - (int)HumanDegree[human] + 90 + 45) %
                                                360 / 90 * 1);
                                    }
                                    else if(CarPoint[(int)HumanCarIndex[human]] == 4 ||
                                            CarPoint[(int)HumanCarIndex[human]] == 5 ||
                                            CarPoint[(int)HumanCarIndex[human]] == 6 ||
                                            CarPoint[(int)HumanCarIndex[human]] == 7)
                                    {
                                        HumanAnime[human] =
                                            (short)(140 + (CarPoint[(int)HumanCarIndex[human]] - 4) *
                                                5 +
                                                WalkAnime[(int)HumanTempAnime[human] / animeWait %
                                                               1] +
                                                (360 - (int)HumanDegree[human] + 90 + 45) % 360 / 90 *
                                                1);
                                    }
                                    else if(CarPoint[(int)HumanCarIndex[human]] == 12)
                                    {
                                        HumanAnime[human] =
                                            (short)(244 + (360 - (int)HumanDegree[human] + 90 + 45) %
                                                360 / 90 * 1);
                                    }
                                    else if(CarPoint[(int)HumanCarIndex[human]] == 8)
                                    {
                                        HumanAnime[human] = (short)(162 + KeyAnimeT / 2 % 2 +
                                                                       (360 -
                                                                        (int)HumanDegree[human] +
                                                                        90 + 45) % 360 / 90 * 4);
                                    }
                                    else if(CarPoint[(int)HumanCarIndex[human]] == 9)
                                    {
                                        HumanAnime[human] = (short)(221 + KeyAnimeT / 2 % 2 +
                                                                       (360 -
                                                                        (int)HumanDegree[human] +
                                                                        90 + 45) % 360 / 90 * 3);
                                    }
                                }
                                else if(HumanGyoretu[human] >= 0 &&
                                        (int)GyoretuHuman[(int)HumanGyoretu[human]][0] != human)
                                {
                                    // A Gyoretu follower animates faster, one frame per 3 counts,
                                    // and wraps at 36.
                                    HumanAnime[human] = (short)((int)WalkAnime
                                                                   [(int)HumanTempAnime[human] / 3 %
                                                                    4] + (360 - (int)HumanDegree[human] +
                                                                          90 + 45) % 360 / 90 * 3);
                                    if(HumanTempAnime[human] >= 36)
                                    {
                                        HumanTempAnime[human] = 0;
                                    }
                                }
                                else
                                {
                                    HumanAnime[human] = (short)
                                        ((int)WalkAnime[(int)HumanTempAnime[human] / animeWait % 4] +
                                         (360 - (int)HumanDegree[human] + 90 + 45) % 360 / 90 * 3);
                                }
                            }
                            else
                            {
                                // Standing still shows the first frame of the facing block.
                                HumanAnime[human] = (short)
                                    ((360 - (int)HumanDegree[human] + 90 + 45) % 360 / 90 * 3);
                            }
                            // On a building whose kind has KentikuPoint 86, the frame is replaced
                            // by 16 plus the facing (step 1), whatever was chosen above.
                            if(currentBill >= 0 && (int)KentikuPoint[(int)BillKentiku[currentBill]] == 86)
                            {
                                HumanAnime[human] = (short)
                                    (16 + (360 - (int)HumanDegree[human] + 90 + 45) % 360 / 90 * 1);
                            }
                            // ObjecSY is set to 26 for every walking human on each tick.
                            ObjecSY[(int)HumanObjec[human]] = 26;
                        }
                        DebugCode = 810;
                        // Mode 11 moves the human's object in screen space toward the projection
                        // of the second-last waypoint, then lands there and resumes walking.
                        if(HumanMode[human] == 11)
                        {
                            HumanTime[human]++;
                            // The waypoint is projected as x * 60 / 12 / 100 - y * 60 / 12 / 100 +
                            // ObjecWX + 6 across. Down uses 30 instead of 60, minus MapTakasa / 20
                            // * 15. E.g. waypoint (1200, 600) gives 60 - 30 = 30, plus ObjecWX + 6
                            // across.
                            int screenX = (int)HumanPX[human][(int)HumanPMax[human] - 2] * 60 / 12 / 100 -
                                          (int)HumanPY[human][(int)HumanPMax[human] - 2] * 60 / 12 / 100 +
                                          (int)ObjecWX[(int)HumanObjec[human]] + 6;
                            int screenY = (int)HumanPX[human][(int)HumanPMax[human] - 2] * 30 / 12 / 100 +
                                          (int)HumanPY[human][(int)HumanPMax[human] - 2] * 30 / 12 / 100 -
                                          (int)ObjecWY[(int)HumanObjec[human]] + 7 -
                                          (int)MapTakasa[
                                              (int)HumanPX[human][(int)HumanPMax[human] - 2] / 600][
                                              (int)HumanPY[human][
                                                  (int)HumanPMax[human] - 2] / 600] / 20 * 15;
                            int stopDistance = (int)CarSpeed[(int)HumanCarIndex[human]] / 4;
                            int degree = Atan2((int)ObjecX[(int)HumanObjec[human]],
                                (int)ObjecY[(int)HumanObjec[human]], screenX, screenY);
                            HumanDegree[human] = (short)degree;
                            // Flight speed ramps over the first 10 ticks as CarSpeed *
                            // min(HumanTime, 10) / 10; e.g. CarSpeed 50 on tick 4 gives 20. The
                            // table value is scaled by flySpeed / 1000.
                            int flyTime             = (int)HumanTime[human];
                            if(flyTime >= 10)
                            {
                                flyTime = 10;
                            }
                            int flySpeed = (int)CarSpeed[(int)HumanCarIndex[human]] * flyTime /
                                           10;
                            int flyX = sintbl[(degree + 90 + 360) * 2 / 3 % 240] * flySpeed / 1000;
                            int flyY = costbl[(degree + 90 + 360) * 2 / 3 % 240] * flySpeed / 1000;
                            // The object moves only while farther than CarSpeed / 4 from the
                            // target. Once within that distance, the human snaps to the
                            // second-last waypoint, clears the newest averaging sample and returns
                            // to mode 1, where the queue logic takes over.
                            if(Distan((int)ObjecX[(int)HumanObjec[human]],
                                   (int)ObjecY[(int)HumanObjec[human]], screenX, screenY) > stopDistance)
                            {
                                ObjecX[(int)HumanObjec[human]] += (short)flyX;
                                ObjecY[(int)HumanObjec[human]] += (short)flyY;
                            }
                            if(Distan((int)ObjecX[(int)HumanObjec[human]],
                                   (int)ObjecY[(int)HumanObjec[human]], screenX, screenY) <= stopDistance)
                            {
                                HumanPNow[human] = (sbyte)((int)HumanPMax[human] - 2);
                                HumanX[human] =
                                    (short)((int)HumanPX[human][(int)HumanPNow[human]]);
                                HumanY[human] =
                                    (short)((int)HumanPY[human][(int)HumanPNow[human]]);
                                HumanAverageX[human]
                                [HumanAverageX[0].Length - 1] = 0;
                                HumanAverageY[human]
                                [HumanAverageX[0].Length - 1] = 0;
                                HumanMode[human] = 1;
                            }
                        }
                        DebugCode = 820;
                        // ObjecWX/ObjecWY are reset to 16 and 29 after the mode steps, so mode
                        // 11's projection above uses the values written on an earlier tick.
                        ObjecWX[(int)HumanObjec[human]] = 16;
                        ObjecWY[(int)HumanObjec[human]] = 29;
                        // The screen-position history HumanAverageX/Y shifts one place toward
                        // index 0, dropping the oldest sample. The length of entry 0 is used as
                        // the length for every human.
                        for(index = 0; index < HumanAverageX[0].Length - 1; index++)
                        {
                            HumanAverageX[human][index] =
                                HumanAverageX[human][index + 1];
                            HumanAverageY[human][index] =
                                HumanAverageY[human][index + 1];
                        }
                        
                        // In flight only the facing frame is updated, since mode 11 already moved
                        // the object directly; the newest history slot is not refilled.
                        if(HumanMode[human] == 11)
                        {
                            if(CarPoint[(int)HumanCarIndex[human]] == 8)
                            {
                                HumanAnime[human] = (short)(162 + KeyAnimeT / 2 % 2 +
                                                               (360 -
                                                                (int)HumanDegree[human] + 90) %
                                                               360 / 90 * 4);
                            }
                            if(CarPoint[(int)HumanCarIndex[human]] == 9)
                            {
                                HumanAnime[human] = (short)(221 + KeyAnimeT / 2 % 2 +
                                                               (360 -
                                                                (int)HumanDegree[human] + 90) %
                                                               360 / 90 * 3);
                            }
                        }
                        else
                        {
                            // Otherwise the newest sample is the projected position, including
                            // TakasaY. The object is drawn at the average of all samples, which
                            // smooths movement over several ticks.
                            HumanAverageX[human][HumanAverageX[0].Length - 1] = (short)
                                ((int)HumanX[human] * 60 / 12 / 100 -
                                 (int)HumanY[human] * 60 / 12 / 100 +
                                 (int)ObjecWX[(int)HumanObjec[human]] + 6);
                            HumanAverageY[human][HumanAverageX[0].Length - 1] = (short)
                                ((int)HumanX[human] * 30 / 12 / 100 +
                                 (int)HumanY[human] * 30 / 12 / 100 -
                                 (int)ObjecWY[(int)HumanObjec[human]] + 7 + this.TakasaY(human));
                            // If the new sample jumps more than 50 units from the previous one on
                            // either axis, the whole history is filled with it, so the object does
                            // not glide across the gap. E.g. a move from 100 to 180 resets the
                            // history, while 100 to 140 is averaged.
                            if(
                                (int)HumanAverageX[human]
                                [HumanAverageX[0].Length - 1] - 50 <=
                                (int)HumanAverageX[human]
                                [HumanAverageX[0].Length - 2] &&
                                (int)HumanAverageX[human]
                                [HumanAverageX[0].Length - 1] + 50 >=
                                (int)HumanAverageX[human]
                                [HumanAverageX[0].Length - 2] &&
                                (int)HumanAverageY[human]
                                [HumanAverageX[0].Length - 1] - 50 <=
                                (int)HumanAverageY[human]
                                [HumanAverageX[0].Length - 2] &&
                                (int)HumanAverageY[human]
                                [HumanAverageX[0].Length - 1] + 50 >=
                                (int)HumanAverageY[human]
                                [HumanAverageX[0].Length - 2])
                            {
                            }
                            else
                            {
                                for(index = 0; index < HumanAverageX[0].Length - 1; index++)
                                {
                                    HumanAverageX[human][index] =
                                        HumanAverageX[human][HumanAverageX[0].Length - 1];
                                    HumanAverageY[human][index] =
                                        HumanAverageY[human][HumanAverageX[0].Length - 1];
                                }
                            }
                            int sumX = 0;
                            int sumY = 0;
                            for(index = 0; index < HumanAverageX[0].Length; index++)
                            {
                                sumX += (int)HumanAverageX[human][index];
                                sumY += (int)HumanAverageY[human][index];
                            }
                            // Integer division truncates the averages; e.g. samples 10, 11 and 11
                            // average to 32 / 3 = 10.
                            sumX /= HumanAverageX[0].Length;
                            sumY /= HumanAverageY[0].Length;
                            // A non-zero HumanZX or HumanZY replaces the averaged position
                            // completely.
                            if((int)HumanZX[human] == 0 && (int)HumanZY[human] == 0)
                            {
                                ObjecX[(int)HumanObjec[human]] = (short)sumX;
                                ObjecY[(int)HumanObjec[human]] = (short)sumY;
                            }
                            else
                            {
                                ObjecX[(int)HumanObjec[human]] =
                                    (short)((int)HumanZX[human]);
                                ObjecY[(int)HumanObjec[human]] =
                                    (short)((int)HumanZY[human]);
                            }
                        }
                    }
                    DebugCode = 830;
                    // Whether or not the human was held this tick, a HumanMountAnime of 24 to 27
                    // with a car of CarPoint 11 copies the object's position into
                    // HumanMountX/HumanMountY. CarPoint 10 does the same with Y reduced by one.
                    if((int)HumanMountAnime[human] >= 24 && (int)HumanMountAnime[human] < 28 &&
                       CarPoint[(int)HumanCarIndex[human]] == 11)
                    {
                        DebugCode = 832;
                        HumanMountX[human] = ObjecX[(int)HumanObjec[human]];
                        HumanMountY[human] = ObjecY[(int)HumanObjec[human]];
                        DebugCode = 834;
                    }
                    DebugCode = 836;
                    if((int)HumanMountAnime[human] >= 24 && (int)HumanMountAnime[human] < 28 &&
                       CarPoint[(int)HumanCarIndex[human]] == 10)
                    {
                        DebugCode = 838;
                        HumanMountX[human] = ObjecX[(int)HumanObjec[human]];
                        HumanMountY[human] = (short)((
                            int)ObjecY[
                            (int)HumanObjec[human]] - 1);
                        DebugCode = 840;
                    }
                    DebugCode = 850;
                }
            }
            DebugCode = 15000;
        }
    }
}
