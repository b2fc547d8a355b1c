namespace form
{
    using app;

    public partial class GameForm : MyFormBase
    {
        public void RunHumanMove()
        {
            int human;
            int index;
            int flag;
            int newsIndex = 0;
            int eventIndex = 0;
            int foundFront = 0;
            int cellX = 0;
            int cellY = 0;
            this.JobPointMax = new int[this.JobMem];
            for(human = 0; human < this.HumanMax; human++)
            {
                this.DebugCode = 900;
                if(this.HumanEnabled[human] > 0)
                {
                    this.DebugCode = 905;
                    int moved = 0;
                    int currentBill = -2;
                    this.DebugCode = 906;
                    if(this.MapIndex[(int)this.HumanX[human] / 600][(int)this.HumanY[human] / 600] == 3)
                    {
                        this.DebugCode = 907;
                        currentBill = (int)this.MapData[(int)this.HumanX[human] / 600][(int)this.HumanY[human] / 600];
                    }
                    this.DebugCode = 90700;
                    if((int)this.HumanZenkaiPointX[human] != (int)this.HumanX[human] / 600 ||
                       (int)this.HumanZenkaiPointY[human] != (int)this.HumanY[human] / 600)
                    {
                        this.DebugCode = 90702;
                        this.HumanZenkaiPointX[human] = (short)(this.HumanX[human] / 600);
                        this.HumanZenkaiPointY[human] = (short)(this.HumanY[human] / 600);
                        if((int)this.HumanX[human] / 600 >= 2 && (int)this.HumanY[human] / 600 >= 2 &&
                           (int)this.HumanX[human] / 600 < this.MapMaxX - 2 &&
                           (int)this.HumanY[human] / 600 < this.MapMaxY - 2)
                        {
                            this.DebugCode = 90704;
                            if(this.MapIndex[(int)this.HumanX[human] / 600][(int)this.HumanY[human] / 600] == 1)
                            {
                                for(int around = 0; around < 9; around++)
                                {
                                    cellX = (int)this.HumanX[human] / 600 + this.AroundX[around];
                                    cellY = (int)this.HumanY[human] / 600 + this.AroundY[around];
                                    this.DebugCode = 90706;
                                    if(this.MapIndex[cellX][cellY] == 3)
                                    {
                                        int bill = (int)this.MapData[cellX][cellY];
                                        if(this.KentikuMode[(int)this.BillKentiku[bill]] == 5)
                                        {
                                            this.DebugCode = 90708;
                                            this.BillRaikyaku[bill]++;
                                            if(this.BillRaikyaku[bill] % 50 == 0)
                                            {
                                                this.DebugCode = 90710;
                                                this.TListMax = 0;
                                                for(index = 0; index < 4; index++)
                                                {
                                                    if(this.KentikuKenkyu[(int)this.BillKentiku[bill]][index][0] > 0)
                                                    {
                                                        this.TList[this.TListMax++] = index;
                                                    }
                                                }
                                                this.DebugCode = 90712;
                                                if(this.TListMax > 0)
                                                {
                                                    int kind = this.TList[this.Rndm(this.TListMax)];
                                                    int amount = this.KentikuKenkyu[(int)this.BillKentiku[bill]]
                                                        [kind][0];
                                                    if(this.KenkyuPoint[kind] < this.KenkyuPointMax[kind])
                                                    {
                                                        this.BalanceKenkyu(2, kind, amount);
                                                        this.KenkyuPoint[kind] += amount;
                                                        this.CallFuki(2, kind, amount, 50,
                                                            (int)this.BillObjec[bill]);
                                                    }
                                                }
                                            }
                                            this.DebugCode = 90714;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    this.DebugCode = 908;
                    if((int)this.ZyuminJobIndex[(int)this.HumanZyumin[human]] >= 0)
                    {
                        this.JobPointMax[
                            (int)this.JobPoint[(int)this.ZyuminJobIndex[(int)this.HumanZyumin[human]]]]++;
                    }
                    this.DebugCode = 909;
                    if(this.HumanStop[human] > 0)
                    {
                        this.HumanStop[human]--;
                    }
                    if(this.HumanMeetWait[human] > 0)
                    {
                        this.HumanMeetWait[human]--;
                    }
                    this.SetChangeCar(human);
                    this.DebugCode = 910;
                    if(this.HumanMode[human] != 0 && this.HumanMode[human] != 6 &&
                       this.HumanBill[human] >= 0)
                    {
                        if(this.BillEnabled[(int)this.HumanBill[human]] == 0 ||
                           this.BillKouzi[(int)this.HumanBill[human]] != 0)
                        {
                            this.HumanMode[human] = 0;
                        }
                    }
                    if(this.HumanStop[human] == 0 && this.HumanChangeTime[human] == 0)
                    {
                        int targetBill = -1;
                        this.DebugCode = 915;
                        if(this.HumanHome[human] >= 0)
                        {
                            if(this.HumanGyoretu[human] == -1 ||
                               (this.HumanGyoretu[human] >= 0 &&
                                (int)this.GyoretuHuman[(int)this.HumanGyoretu[human]][0] == human))
                            {
                                if(this.HumanMode[human] == 0)
                                {
                                    if(currentBill != (int)this.HumanHome[human] ||
                                       (currentBill == (int)this.HumanHome[human] &&
                                        this.BillKouzi[(int)this.HumanHome[human]] == 0))
                                    {
                                        this.DebugCode = 723;
                                        int goalX = -1;
                                        int goalY = -1;
                                        int meetStarted = 0;
                                        int tryMeet = 0;
                                        if(this.HumanGoMeet[human] == -1)
                                        {
                                            if(this.Rndm(30) == 0)
                                            {
                                                tryMeet = 1;
                                            }
                                            if(this.TaikaiZikkoIndex >= 0 &&
                                               this.TaikaiPoint[this.TaikaiZikkoIndex] == 2 &&
                                               this.Rndm(4) == 0)
                                            {
                                                tryMeet = 1;
                                            }
                                            if(this.HumanKigae[human] == 2)
                                            {
                                                tryMeet = 1;
                                            }
                                        }
                                        this.DebugCode = 724;
                                        if(this.HumanGyoretu[human] >= 0 &&
                                           (int)this.GyoretuHuman[(int)this.HumanGyoretu[human]][0] == human &&
                                           tryMeet == 1)
                                        {
                                            tryMeet = 0;
                                        }
                                        if(tryMeet == 1 && this.HumanMeetWait[human] == 0 &&
                                           this.HumanHome[human] >= 0 &&
                                           this.HumanNextBill[human] == -1 &&
                                           currentBill == (int)this.HumanHome[human])
                                        {
                                            this.DebugCode = 725;
                                            targetBill = -1;
                                            int meetCount = 0;
                                            int[] meetCandidates = new int[this.BillEnabled.Length];
                                            for(index = 0; index < this.BillMax; index++)
                                            {
                                                if(this.BillEnabled[index] > 0 &&
                                                   this.BillKouzi[index] == 0 &&
                                                   this.BillMeet[index] == 0 &&
                                                   this.KentikuMode[(int)this.BillKentiku[index]] == 4)
                                                {
                                                    meetCandidates[meetCount++] = index;
                                                }
                                            }
                                            int meetX = 0;
                                            int meetY = 0;
                                            if(meetCount > 0)
                                            {
                                                targetBill = meetCandidates[this.Rndm(meetCount)];
                                            }
                                            this.MeetIndex = -1;
                                            for(index = 0; index < this.MeetEnabled.Length; index++)
                                            {
                                                if(this.MeetEnabled[index] == 0)
                                                {
                                                    this.MeetIndex = index;
                                                    break;
                                                }
                                            }
                                            this.DebugCode = 726;
                                            if(this.MeetIndex >= 0 && targetBill >= 0)
                                            {
                                                int homeRoute = this.SerchRoad(human, this.BillPointX[targetBill],
                                                    this.BillPointY[targetBill],
                                                    this.BillPointX[(int)this.HumanHome[human]],
                                                    this.BillPointY[(int)this.HumanHome[human]], 0, 0, 0);
                                                int meetRoute = this.SerchRoad(human, (int)this.HumanX[human] / 600,
                                                    (int)this.HumanY[human] / 600, this.BillPointX[targetBill],
                                                    this.BillPointY[targetBill], 0, 0, 0);
                                                if(homeRoute < 0 && this.HumanRoadMode(human) == 1)
                                                {
                                                    homeRoute = this.SerchRoad(human, this.BillPointX[targetBill],
                                                        this.BillPointY[targetBill],
                                                        this.BillPointX[(int)this.HumanHome[human]],
                                                        this.BillPointY[(int)this.HumanHome[human]], 0, 0, 1);
                                                }
                                                if(meetRoute < 0 && this.HumanRoadMode(human) == 1)
                                                {
                                                    meetRoute = this.SerchRoad(human, (int)this.HumanX[human] / 600,
                                                        (int)this.HumanY[human] / 600, this.BillPointX[targetBill],
                                                        this.BillPointY[targetBill], 0, 0, 0);
                                                }
                                                if(homeRoute >= 0)
                                                {
                                                    flag = 0;
                                                    for(index = 0; index < this.CarMax; index++)
                                                    {
                                                        if(homeRoute <= this.SubHumanWalk(human, index))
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
                                                    for(index = 0; index < this.CarMax; index++)
                                                    {
                                                        if(meetRoute <= this.SubHumanWalk(human, index))
                                                        {
                                                            flag = 1;
                                                        }
                                                    }
                                                    if(flag == 0)
                                                    {
                                                        meetRoute = -1;
                                                    }
                                                }
                                                int meetSize = 2;
                                                if(meetRoute >= 0 && homeRoute >= 0)
                                                {
                                                    this.MeetHumanNow[this.MeetIndex] = 0;
                                                    for(index = 0;
                                                        index < this.MeetHumanNowList[this.MeetIndex].Length;
                                                        index++)
                                                    {
                                                        this.MeetHumanNowList[this.MeetIndex][index] = 0;
                                                    }
                                                    this.MeetHumanMax[this.MeetIndex] = 0;
                                                    for(index = 0;
                                                        index < this.MeetHumanMaxList[this.MeetIndex].Length;
                                                        index++)
                                                    {
                                                        this.MeetHumanMaxList[this.MeetIndex][index] = 0;
                                                    }
                                                    this.MeetHumanMaxList[this.MeetIndex]
                                                            [this.MeetHumanMax[this.MeetIndex]++] =
                                                        (short)human;
                                                    sbyte[] goMeet = new sbyte[this.HumanEnabled.Length];
                                                    for(index = 0; index < this.HumanMax; index++)
                                                    {
                                                        if(this.HumanEnabled[index] > 0)
                                                        {
                                                            goMeet[index] =
                                                                (sbyte)this.HumanGoMeet[index];
                                                        }
                                                    }
                                                    for(int round = 0; round < meetSize - 1; round++)
                                                    {
                                                        this.MeetListMax = 0;
                                                        for(index = 0; index < this.HumanMax; index++)
                                                        {
                                                            if(this.HumanEnabled[index] > 0 &&
                                                               this.HumanGoMeet[index] == -1)
                                                            {
                                                                if((this.HumanMode[index] == 0 &&
                                                                    this.HumanNextBill[index] == -1) ||
                                                                   (this.HumanMode[index] == 2 &&
                                                                    (int)this.HumanHome[index] ==
                                                                    (int)this.HumanBill[index]))
                                                                {
                                                                    if(this.HumanHome[index] >= 0)
                                                                    {
                                                                        if(this.HumanGyoretu[index] == -1 ||
                                                                           (this.HumanGyoretu[index] >= 0 &&
                                                                            (int)this.GyoretuHuman
                                                                                [(int)this.HumanGyoretu[index]]
                                                                                [0] == index))
                                                                        {
                                                                            if(index != human &&
                                                                               goMeet[index] == -1)
                                                                            {
                                                                                int weight = FUKITYPE_TITLE_GOUKAU;
                                                                                for(int count = 0; count < weight;
                                                                                    count++)
                                                                                {
                                                                                    this.MeetList[
                                                                                            this.MeetListMax++] =
                                                                                        (short)index;
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        if(this.MeetListMax > 0)
                                                        {
                                                            int guest =
                                                                this.MeetList[this.Rndm(this.MeetListMax)];
                                                            int guestHomeRoute = this.SerchRoad(guest,
                                                                this.BillPointX[targetBill],
                                                                this.BillPointY[targetBill],
                                                                this.BillPointX[(int)this.HumanHome[guest]],
                                                                this.BillPointY[(int)this.HumanHome[guest]],
                                                                0, 0, 0);
                                                            int guestRoute = this.SerchRoad(guest,
                                                                (int)this.HumanX[guest] / 600,
                                                                (int)this.HumanY[guest] / 600,
                                                                this.BillPointX[targetBill],
                                                                this.BillPointY[targetBill], 0, 0, 0);
                                                            if(guestHomeRoute < 0 &&
                                                               this.HumanRoadMode(guest) == 1)
                                                            {
                                                                guestHomeRoute = this.SerchRoad(guest,
                                                                    this.BillPointX[targetBill],
                                                                    this.BillPointY[targetBill],
                                                                    this.BillPointX[
                                                                        (int)this.HumanHome[guest]],
                                                                    this.BillPointY[
                                                                        (int)this.HumanHome[guest]],
                                                                    0, 0, 1);
                                                            }
                                                            if(guestRoute < 0 &&
                                                               this.HumanRoadMode(guest) == 1)
                                                            {
                                                                guestRoute = this.SerchRoad(guest,
                                                                    (int)this.HumanX[guest] / 600,
                                                                    (int)this.HumanY[guest] / 600,
                                                                    this.BillPointX[targetBill],
                                                                    this.BillPointY[targetBill], 0, 0, 1);
                                                            }
                                                            if(guestHomeRoute >= 0)
                                                            {
                                                                flag = 0;
                                                                for(index = 0; index < this.CarMax; index++)
                                                                {
                                                                    if(guestHomeRoute <=
                                                                       this.SubHumanWalk(guest, index))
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
                                                                for(index = 0; index < this.CarMax; index++)
                                                                {
                                                                    if(guestRoute <=
                                                                       this.SubHumanWalk(guest, index))
                                                                    {
                                                                        flag = 1;
                                                                    }
                                                                }
                                                                if(flag == 0)
                                                                {
                                                                    guestRoute = -1;
                                                                }
                                                            }
                                                            if(guestRoute >= 0 && guestHomeRoute >= 0)
                                                            {
                                                                goMeet[guest] = (sbyte)this.MeetIndex;
                                                                this.MeetHumanMaxList[this.MeetIndex][
                                                                        (int)this.MeetHumanMax[
                                                                            this.MeetIndex]] =
                                                                    (short)guest;
                                                                this.MeetHumanMax[this.MeetIndex]++;
                                                            }
                                                            else
                                                            {
                                                                break;
                                                            }
                                                        }
                                                    }
                                                    if(this.MeetHumanMax[this.MeetIndex] == meetSize)
                                                    {
                                                        this.MeetEnabled[this.MeetIndex] = 1;
                                                        this.MeetMode[this.MeetIndex] = 0;
                                                        this.MeetTime[this.MeetIndex] = 0;
                                                        this.MeetFirstTime[this.MeetIndex] = 0;
                                                        for(index = 0;
                                                            index <
                                                            (int)this.MeetHumanMax[this.MeetIndex];
                                                            index++)
                                                        {
                                                            this.HumanGoMeet[
                                                                    (int)this.MeetHumanMaxList[
                                                                        this.MeetIndex][index]] =
                                                                (short)this.MeetIndex;
                                                            this.HumanMeetHost[
                                                                     (int)this.MeetHumanMaxList[
                                                                         this.MeetIndex][index]] =
                                                                (sbyte)(index + 1);
                                                        }
                                                        this.MeetBill[this.MeetIndex] = targetBill;
                                                        this.BillMeet[targetBill] = 1;
                                                        this.MeetNextKigae[this.MeetIndex] = 0;
                                                        goalX = meetX;
                                                        goalY = meetY;
                                                        meetStarted = 1;
                                                    }
                                                    else
                                                    {
                                                        this.HumanMeetWait[human] = 200;
                                                        targetBill = -1;
                                                    }
                                                }
                                                else
                                                {
                                                    targetBill = -1;
                                                    this.HumanMeetWait[human] = 150;
                                                }
                                            }
                                            else
                                            {
                                                targetBill = -1;
                                                this.HumanMeetWait[human] = 150;
                                            }
                                        }
                                        this.DebugCode = 727;
                                        int action = 0;
                                        if(meetStarted == 0 && (int)this.HumanGoMeet[human] == -1)
                                        {
                                            this.DebugCode = 730;
                                            int chokin = 55;
                                            chokin -= this.ZyuminParaNow(this.HumanZyumin[human], 2) / 7;
                                            chokin -= this.ZyuminParaNow(this.HumanZyumin[human], 3) / 7;
                                            if(chokin < 35)
                                            {
                                                chokin = 35;
                                            }
                                            if(this.Rndm(chokin) == 0 ||
                                               (int)this.HumanNextBill[human] >= 0)
                                            {
                                                action = 1;
                                                if(this.Rndm(100) <
                                                   this.ZyuminParaNow(this.HumanZyumin[human], 1) / 16 * 2 + 2 &&
                                                   this.Rndm(3) <= 1)
                                                {
                                                    action = 2;
                                                }
                                                if((int)this.HumanChokin[human] < FUKITYPE_TITLE_GOUKAU +
                                                    this.ZyuminParaNow(this.HumanZyumin[human], 1) / 3 &&
                                                   this.Rndm(3) <= 1)
                                                {
                                                    action = 2;
                                                }
                                                if(this.TaikaiZikkoIndex >= 0 &&
                                                   this.TaikaiPoint[this.TaikaiZikkoIndex] == 3 &&
                                                   (int)this.HumanChokin[human] < FUKITYPE_TITLE_GOUKAU +
                                                   this.ZyuminParaNow(this.HumanZyumin[human], 1) &&
                                                   this.Rndm(3) <= 1)
                                                {
                                                    action = 2;
                                                }
                                                if(this.TaikaiZikkoIndex >= 0 &&
                                                   this.TaikaiPoint[this.TaikaiZikkoIndex] == 6)
                                                {
                                                    action = 1;
                                                }
                                            }
                                            if(this.HumanGyoretu[human] >= 0 &&
                                               (int)this.GyoretuHuman[(int)this.HumanGyoretu[human]][0] == human &&
                                               action == 2)
                                            {
                                                action = 1;
                                            }
                                            if(this.HumanHome[human] != currentBill)
                                            {
                                                action = 3;
                                            }
                                            this.DebugCode = 731;
                                            if(action >= 1)
                                            {
                                                this.DebugCode = 732;
                                                this.TListMax = 0;
                                                for(index = 0; index < this.BillEnabled.Length; index++)
                                                {
                                                    if(this.BillEnabled[index] == 1 &&
                                                       this.BillKouzi[index] == 0 && currentBill != index &&
                                                       this.KentikuNukemiti[(int)this.BillKentiku[index]] ==
                                                       0)
                                                    {
                                                        if(this.HumanNextBill[human] >= 0)
                                                        {
                                                            this.TListMax = 0;
                                                            this.TList[this.TListMax++] =
                                                                this.HumanNextBill[human];
                                                            this.HumanNextBill[human] = -1;
                                                            break;
                                                        }
                                                        if(action == 1)
                                                        {
                                                            if(this.KentikuMode[(int)this.BillKentiku[index]] == 2)
                                                            {
                                                                this.TList[this.TListMax++] = index;
                                                            }
                                                        }
                                                        else if(action == 2)
                                                        {
                                                            if(this.KentikuMode[(int)this.BillKentiku[index]] == 3)
                                                            {
                                                                this.TList[this.TListMax++] = index;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            if(action == 3)
                                                            {
                                                                this.TListMax = 0;
                                                                this.TList[this.TListMax++] =
                                                                    (int)this.HumanHome[human];
                                                                break;
                                                            }
                                                        }
                                                    }
                                                }
                                                if(this.TListMax > 0)
                                                {
                                                    targetBill = this.TList[this.Rndm(this.TListMax)];
                                                }
                                                if(this.HumanRoadCancel[human] >= 5)
                                                {
                                                    this.Print("何度もキャンセルなので強制送還");
                                                    this.BackToHome(human);
                                                }
                                            }
                                            if(this.HumanGoTime[human] >= 3)
                                            {
                                                targetBill = (int)this.HumanHome[human];
                                                this.Print(string.Concat(new object[]
                                                {
                                                    human, " ", this.ZyuminName[(int)this.HumanZyumin[human]],
                                                    " 3回制限でおうちに返す"
                                                }));
                                            }
                                        }
                                        this.DebugCode = 734;
                                        if(this.HumanGoMeet[human] >= 0 && this.HumanMeetHost[human] >= 2)
                                        {
                                            this.DebugCode = 73400;
                                            if(this.HumanMode[human] == 0 || currentBill >= 0)
                                            {
                                                this.DebugCode = 73402;
                                                targetBill =
                                                    (int)this.MeetBill[(int)this.HumanGoMeet[human]];
                                            }
                                        }
                                        this.DebugCode = 73406;
                                        this.HumanTanka[human] = 0;
                                        this.HumanBonus[human] = 0;
                                        if(targetBill >= 0 &&
                                           this.KentikuHanbai[(int)this.BillKentiku[targetBill]][0] > 0 &&
                                           this.KentikuMode[(int)this.BillKentiku[targetBill]] != 3)
                                        {
                                            this.DebugCode = 73410;
                                            if(this.KentikuHanbai[(int)this.BillKentiku[targetBill]][0] <=
                                               (int)this.HumanChokin[human])
                                            {
                                                this.DebugCode = 73420;
                                                int price =
                                                    this.KentikuHanbai[(int)this.BillKentiku[targetBill]][0] +
                                                    this.Rndm(this.CallHanbai(targetBill) -
                                                              this.KentikuHanbai[
                                                                  (int)this.BillKentiku[targetBill]][0] + 1);
                                                this.DebugCode = 73421;
                                                if(price > (int)this.HumanChokin[human])
                                                {
                                                    this.DebugCode = 73422;
                                                    price = (int)this.HumanChokin[human];
                                                }
                                                this.HumanTanka[human] = (short)price;
                                                int roll = this.Rndm(FUKITYPE_TITLE_GOUKAU);
                                                this.DebugCode = 73424;
                                                if(this.TaikaiZikkoIndex >= 0 &&
                                                   this.TaikaiPoint[this.TaikaiZikkoIndex] == 6)
                                                {
                                                    this.DebugCode = 73426;
                                                    roll = this.Rndm(4);
                                                }
                                                if(roll <= 0 && this.TimeDay >= 16)
                                                {
                                                    this.HumanBonus[human] = 1;
                                                    this.HumanTanka[human] = this.HumanChokin[human];
                                                    if((int)this.HumanTanka[human] >
                                                       this.CallHanbai(targetBill) * 4)
                                                    {
                                                        this.HumanTanka[human] =
                                                            (short)(this.CallHanbai(targetBill) * 4);
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                targetBill = -1;
                                            }
                                        }
                                        this.DebugCode = 73440;
                                        if(targetBill >= 0 &&
                                           this.KentikuMode[(int)this.BillKentiku[targetBill]] == 3)
                                        {
                                            this.DebugCode = 73441;
                                            this.HumanTanka[human] =
                                                this.JobKyuyo[(int)this.ZyuminJobIndex[
                                                    (int)this.HumanZyumin[human]]];
                                            int roll = this.Rndm(FUKITYPE_TITLE_GOUKAU);
                                            if(this.TaikaiZikkoIndex >= 0 &&
                                               this.TaikaiPoint[this.TaikaiZikkoIndex] == 7)
                                            {
                                                roll = this.Rndm(6);
                                            }
                                            if(roll <= 0 && this.TimeDay >= 21)
                                            {
                                                this.HumanBonus[human] = 1;
                                                this.HumanTanka[human] =
                                                    (short)(this.HumanTanka[human] * 2);
                                            }
                                        }
                                        if(targetBill >= 0)
                                        {
                                            goalX = (int)this.BillPointX[targetBill];
                                            goalY = (int)this.BillPointY[targetBill];
                                        }
                                        this.DebugCode = 735;
                                        this.DebugCode = 736;
                                        if(goalX >= 0 && goalY >= 0)
                                        {
                                            this.DebugCode = 737;
                                            if((int)this.HumanLastPX[human] == 0 &&
                                               (int)this.HumanLastPY[human] == 0)
                                            {
                                                this.HumanLastPX[human] =
                                                    (short)(int)this.HumanX[human];
                                                this.HumanLastPY[human] =
                                                    (short)(int)this.HumanY[human];
                                            }
                                            this.DebugCode = 744;
                                            int route = this.SerchRoad(human,
                                                (int)this.HumanLastPX[human] / 600,
                                                (int)this.HumanLastPY[human] / 600, goalX, goalY, 1, 0, 0);
                                            if(route >= 0)
                                            {
                                                flag = 0;
                                                for(index = 0; index < this.CarMax; index++)
                                                {
                                                    if(route <= this.SubHumanWalk(human, index))
                                                    {
                                                        flag = 1;
                                                    }
                                                }
                                                if(targetBill >= 0)
                                                {
                                                    if(this.HumanHome[human] == targetBill ||
                                                       this.KentikuMode[(int)this.BillKentiku[targetBill]] ==
                                                       FUKITYPE_TITLE_GOUKAU)
                                                    {
                                                        flag = 1;
                                                    }
                                                }
                                                if(flag == 0)
                                                {
                                                    route = -2;
                                                }
                                            }
                                            if(route < 0)
                                            {
                                                this.TListMax = 0;
                                                for(index = 0; index < this.CarMax; index++)
                                                {
                                                    if(this.SubHumanWalk(human, index) >= 999)
                                                    {
                                                        this.TList[this.TListMax++] = index;
                                                    }
                                                }
                                                if(this.TListMax > 0)
                                                {
                                                    route = this.SerchFly(human,
                                                        (int)this.HumanLastPX[human] / 600,
                                                        (int)this.HumanLastPY[human] / 600, goalX, goalY, 1, 0,
                                                        0);
                                                    this.HumanCarYoyaku[human] =
                                                        (sbyte)this.TList[this.Rndm(this.TListMax)];
                                                }
                                            }
                                            this.DebugCode = 745;
                                            if(route >= 0)
                                            {
                                                this.DebugCode = 740;
                                                this.CallHumanNarabuUp(human);
                                                this.HumanRoadCancel[human] = 0;
                                                this.HumanWalkLong[human] = 0;
                                                this.HumanGoalLong[human] = (short)route;
                                                this.ObjecVisible[(int)this.HumanObjec[human]] = 1;
                                                this.ObjecTakasa[(int)this.HumanObjec[human]] = 0;
                                                this.HumanNarabuNon[human] = 0;
                                                this.TListMax = 0;
                                                for(index = 1; index < this.CarMax; index++)
                                                {
                                                    if(this.HumanPMax[human] >= 3 &&
                                                       this.HumanGoalLong[human] >= 4 &&
                                                       (int)this.HumanGoalLong[human] <=
                                                       this.SubHumanWalk(human, index))
                                                    {
                                                        this.TList[this.TListMax++] = index;
                                                    }
                                                }
                                                if(route > this.SubHumanWalk(human, 0) &&
                                                   this.HumanCarYoyaku[human] == 0)
                                                {
                                                    if(this.TListMax > 0)
                                                    {
                                                        this.HumanCarYoyaku[human] =
                                                            (sbyte)this.TList[this.Rndm(this.TListMax)];
                                                    }
                                                    else
                                                    {
                                                        this.Print("ﾁｪｯｸ-本来たどりつけない");
                                                    }
                                                }
                                                if((route >= 9 && this.TListMax > 0) &&
                                                   this.HumanCarYoyaku[human] == 0)
                                                {
                                                    int car = this.TList[this.Rndm(this.TListMax)];
                                                    if(this.Rndm(4) == 0)
                                                    {
                                                        this.HumanCarYoyaku[human] = (sbyte)car;
                                                    }
                                                }
                                                this.HumanBill[human] = (short)targetBill;
                                                this.HumanBillMax[human] = 0;
                                                this.HumanBillMode[human] = 0;
                                                this.HumanBillData[human] = 0;
                                                if(this.HumanBill[human] >= 0)
                                                {
                                                    if(this.KentikuMode[
                                                           (int)this.BillKentiku[(int)this.HumanBill[human]]] ==
                                                       3)
                                                    {
                                                        if(this.JobPoint[(int)this.ZyuminJobIndex[
                                                                (int)this.HumanZyumin[human]]] > 0 &&
                                                           this.HumanKigae[human] == 0)
                                                        {
                                                            this.HumanKigae[human] = 1;
                                                        }
                                                        int roll = this.Rndm(100);
                                                        if(roll < 25)
                                                        {
                                                            if(this.JobPoint[(int)this.ZyuminJobIndex[
                                                                    (int)this.HumanZyumin[human]]] == 0)
                                                            {
                                                                this.CallFuki(0, 47, 0, PINCH_SACLE_PADDING,
                                                                    (int)this.HumanObjec[human]);
                                                            }
                                                            else
                                                            {
                                                                this.CallFuki(0, PINCH_SACLE_PADDING, 0,
                                                                    PINCH_SACLE_PADDING,
                                                                    (int)this.HumanObjec[human]);
                                                            }
                                                        }
                                                        else
                                                        {
                                                            if(roll < 50)
                                                            {
                                                                this.CallFuki(0, 33, 0, PINCH_SACLE_PADDING,
                                                                    (int)this.HumanObjec[human]);
                                                            }
                                                        }
                                                        if(this.TaikaiZikkoIndex >= 0 &&
                                                           this.TaikaiPoint[this.TaikaiZikkoIndex] == 3)
                                                        {
                                                            this.CallFuki(0, 66, 0, PINCH_SACLE_PADDING,
                                                                (int)this.HumanObjec[human]);
                                                        }
                                                        if(this.TaikaiZikkoIndex >= 0 &&
                                                           this.TaikaiPoint[this.TaikaiZikkoIndex] == 7)
                                                        {
                                                            this.CallFuki(0, 68, 0, PINCH_SACLE_PADDING,
                                                                (int)this.HumanObjec[human]);
                                                        }
                                                    }
                                                    else if(
                                                        this.KentikuMode[
                                                            (int)this.BillKentiku[(int)this.HumanBill[human]]] ==
                                                        2 && this.TaikaiZikkoIndex >= 0 &&
                                                        this.TaikaiPoint[this.TaikaiZikkoIndex] == 6 &&
                                                        this.Rndm(4) == 0)
                                                    {
                                                        this.CallFuki(0, 67, 0, PINCH_SACLE_PADDING,
                                                            (int)this.HumanObjec[human]);
                                                    }
                                                }
                                                if(this.HumanNextFuki[human] > 0)
                                                {
                                                    this.CallFuki(0, (int)this.HumanNextFuki[human], 0, 50,
                                                        (int)this.HumanObjec[human]);
                                                    this.HumanNextFuki[human] = 0;
                                                }
                                                if(currentBill == (int)this.HumanHome[human] &&
                                                   (this.HumanGoMeet[human] >= 0 || this.Rndm(3) == 0) &&
                                                   this.HumanHavePet[human] >= 0)
                                                {
                                                    this.HumanPet[human] = 1;
                                                }
                                                if(targetBill == (int)this.HumanHome[human])
                                                {
                                                    this.HumanGoTime[human] = 0;
                                                }
                                                else
                                                {
                                                    this.HumanGoTime[human]++;
                                                }
                                                this.HumanMode[human] = 1;
                                                this.HumanChangeTime[human] = 0;
                                                this.HumanLastPX[human] = 0;
                                                this.HumanLastPY[human] = 0;
                                                this.HumanActionMode[human] = 0;
                                                this.HumanActionTime[human] = 0;
                                                this.HumanNarabuLock[human] = 0;
                                                this.HumanNarabuIndex[human] = 0;
                                            }
                                            else
                                            {
                                                this.HumanRoadCancel[human]++;
                                                this.HumanStop[human] = 50;
                                                if(this.HumanRoadCancel[human] >= 5)
                                                {
                                                    this.BackToHome(human);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        this.DebugCode = 770;
                        if(this.HumanMode[human] == 0 && this.BillKouzi[(int)this.HumanHome[human]] == 0 &&
                           this.Rndm(FUKITYPE_TITLE_GOUKAU) == 0)
                        {
                            this.DebugCode = 771;
                            if(currentBill >= 0 && currentBill == (int)this.HumanHome[human] &&
                               this.HumanMeetHost[human] == 0)
                            {
                                this.DebugCode = 772;
                                this.SerchMawari((int)this.BillPointX[(int)this.HumanHome[human]],
                                    (int)this.BillPointY[(int)this.HumanHome[human]], 1);
                                this.DebugCode = 773;
                                int changed = 0;
                                if((int)this.HumanChokin[human] >= PINCH_SACLE_PADDING &&
                                   (int)this.KentikuPoint[(int)this.BillKentiku[(int)this.HumanHome[human]]] ==
                                   39 && changed == 0)
                                {
                                    this.SimChange((int)this.HumanHome[human],
                                        (int)this.KentikuPointIndex[3]);
                                    changed = 1;
                                }
                                if((int)this.HumanChokin[human] >= 75 &&
                                   (int)this.KentikuPoint[(int)this.BillKentiku[(int)this.HumanHome[human]]] == 3 &&
                                   changed == 0)
                                {
                                    if(this.MawariList[9] > 0 || this.MawariList[FUKITYPE_TITLE_GOUKAU] > 0 ||
                                       this.MawariList[11] > 0)
                                    {
                                        this.SimChange((int)this.HumanHome[human],
                                            (int)this.KentikuPointIndex[15]);
                                        changed = 1;
                                        newsIndex = 0;
                                        if(this.NewsTalk[newsIndex] == 0)
                                        {
                                            this.NewsTalk[newsIndex] = 1;
                                            this.AddEvent(9, newsIndex, human);
                                        }
                                    }
                                    else
                                    {
                                        if(this.KentikuEnabled[(int)this.KentikuPointIndex[120]] >= 3)
                                        {
                                            eventIndex = 27;
                                            if(this.EventCall[eventIndex] == 0)
                                            {
                                                this.EventCall[eventIndex] = 1;
                                                this.AddEvent(11, eventIndex, human);
                                            }
                                        }
                                    }
                                }
                                if((int)this.HumanChokin[human] >= 120 &&
                                   (int)this.KentikuPoint[(int)this.BillKentiku[(int)this.HumanHome[human]]] ==
                                   15 && (int)this.ZyuminJobIndex[(int)this.HumanZyumin[human]] >= 5 &&
                                   changed == 0)
                                {
                                    if(this.MawariList[FUKITYPE_TITLE_GOUKAU] > 0)
                                    {
                                        this.SimChange((int)this.HumanHome[human],
                                            (int)this.KentikuPointIndex[38]);
                                        changed = 1;
                                        newsIndex = 2;
                                        if(this.NewsTalk[newsIndex] == 0)
                                        {
                                            this.NewsTalk[newsIndex] = 1;
                                            this.AddEvent(9, newsIndex, human);
                                        }
                                    }
                                    else
                                    {
                                        if(this.KentikuEnabled[(int)this.KentikuPointIndex[122]] >= 3 &&
                                           this.Rndm(5) == 0)
                                        {
                                            eventIndex = 29;
                                            if(this.EventCall[eventIndex] == 0)
                                            {
                                                this.EventCall[eventIndex] = 1;
                                                this.AddEvent(11, eventIndex, human);
                                            }
                                        }
                                    }
                                }
                                if((int)this.HumanChokin[human] >= 200 &&
                                   (int)this.KentikuPoint[(int)this.BillKentiku[(int)this.HumanHome[human]]] ==
                                   38)
                                {
                                    if((int)this.JobPoint[
                                           (int)this.ZyuminJobIndex[
                                               (int)this.HumanZyumin[human]]] == PINCH_SACLE_PADDING ||
                                       this.JobPoint[(int)this.ZyuminJobIndex[
                                           (int)this.HumanZyumin[human]]] == 53)
                                    {
                                        if(this.TownScale >= 4 && changed == 0 && this.MawariList[11] >= 1)
                                        {
                                            this.SimChange((int)this.HumanHome[human],
                                                (int)this.KentikuPointIndex[72]);
                                            changed = 1;
                                            newsIndex = 34;
                                            if(this.NewsTalk[newsIndex] == 0)
                                            {
                                                this.NewsTalk[newsIndex] = 1;
                                                this.AddEvent(9, newsIndex, human);
                                            }
                                        }
                                    }
                                }
                                if((int)this.HumanChokin[human] >= 250 &&
                                   (int)this.KentikuPoint[(int)this.BillKentiku[(int)this.HumanHome[human]]] ==
                                   72 && changed == 0 && this.MawariList[3] >= 1 &&
                                   this.KaishaPMawari[101] > 0)
                                {
                                    this.SimChange((int)this.HumanHome[human],
                                        (int)this.KentikuPointIndex[110]);
                                    changed = 1;
                                    newsIndex = 46;
                                    if(this.NewsTalk[newsIndex] == 0)
                                    {
                                        this.NewsTalk[newsIndex] = 1;
                                        this.AddEvent(9, newsIndex, human);
                                    }
                                }
                                if((int)this.HumanChokin[human] >= 200)
                                {
                                    if((int)this.KentikuPoint[
                                           (int)this.BillKentiku[(int)this.HumanHome[human]]] == 72 ||
                                       (int)this.KentikuPoint[
                                           (int)this.BillKentiku[(int)this.HumanHome[human]]] == 110)
                                    {
                                        if(this.JobPoint[(int)this.ZyuminJobIndex[
                                                             (int)this.HumanZyumin[human]]] == 68 &&
                                           this.ZyuminEnabled[(int)this.ZyuminPointIndex[2]] == 3 &&
                                           this.TownScale >= 4 && changed == 0)
                                        {
                                            this.SimChange((int)this.HumanHome[human],
                                                (int)this.KentikuPointIndex[22]);
                                            changed = 1;
                                        }
                                    }
                                }
                            }
                        }
                        this.DebugCode = 780;
                        if(this.HumanMode[human] == 2)
                        {
                            this.HumanAction(human);
                            this.HumanTime[human]++;
                        }
                        this.DebugCode = 790;
                        if(this.HumanMode[human] == 4)
                        {
                            this.HumanTime[human]++;
                            if(this.MeetTime[(int)this.HumanGoMeet[human]] > 0)
                            {
                                if(this.HumanMeetHost[human] == 1)
                                {
                                    this.HumanAnime[human] = 3;
                                }
                                else
                                {
                                    this.HumanAnime[human] = 9;
                                }
                            }
                            else
                            {
                                if(this.HumanTime[human] % 130 > 85)
                                {
                                    if(this.HumanTime[human] % 130 < 85)
                                    {
                                        this.HumanAnime[human] = 3;
                                    }
                                    else if(this.HumanTime[human] % 130 < 100)
                                    {
                                        this.HumanAnime[human] = 6;
                                    }
                                    else if(this.HumanTime[human] % 130 < 115)
                                    {
                                        this.HumanAnime[human] = 3;
                                    }
                                    else if(this.HumanTime[human] % 130 < 130)
                                    {
                                        this.HumanAnime[human] = 6;
                                    }
                                }
                                else
                                {
                                    this.HumanAnime[human] = 3;
                                }
                            }
                            if(this.MeetTime[(int)this.HumanGoMeet[human]] == 0 &&
                               this.HumanTime[human] > 200)
                            {
                                this.MeetTime[(int)this.HumanGoMeet[human]] = 999;
                            }
                        }
                        this.DebugCode = 800;
                        if(this.HumanMode[human] == 1)
                        {
                            this.DebugCode = 20;
                            int walking = 1;
                            int arriveDistance = (int)this.HumanWidthDistan;
                            if((int)this.HumanCarIndex[human] > 0)
                            {
                                arriveDistance = this.CarSpeed[(int)this.HumanCarIndex[human]] * 25 /
                                                 FUKITYPE_TITLE_GOUKAU;
                                if(arriveDistance <= 50)
                                {
                                    arriveDistance = 50;
                                }
                            }
                            if(this.TaikaiZikkoIndex >= 0 &&
                               this.TaikaiPoint[this.TaikaiZikkoIndex] == 0 && arriveDistance <= 80)
                            {
                                arriveDistance = 80;
                            }
                            if(this.Distan((int)this.HumanX[human], (int)this.HumanY[human],
                                   (int)this.HumanPX[human][(int)this.HumanPNow[human]],
                                   (int)this.HumanPY[human][(int)this.HumanPNow[human]]) <= arriveDistance)
                            {
                                this.HumanX[human] = (short)((int)this.HumanPX[human][(int)this.HumanPNow[human]]);
                                this.HumanY[human] = (short)((int)this.HumanPY[human][(int)this.HumanPNow[human]]);
                                int skip = 0;
                                if((int)this.HumanPNow[human] == 0 && this.HumanCarYoyaku[human] > 0)
                                {
                                    this.HumanChangeTime[human] = 1;
                                }
                                if(skip == 0 && (int)this.HumanPNow[human] == (int)this.HumanPMax[human] - 2)
                                {
                                    if(this.HumanCarIndex[human] > 0 &&
                                       (int)this.MapIndex[(int)this.HumanX[human] / 600][(int)this.HumanY[human] / 600] !=
                                       2)
                                    {
                                        this.HumanCarYoyaku[human] = 0;
                                        this.HumanChangeTime[human] = 1;
                                    }
                                    if(this.HumanBill[human] >= 0 && (int)this.HumanNarabuNon[human] == 0)
                                    {
                                        if((int)this.HumanNarabuLock[human] == 0)
                                        {
                                            this.HumanNarabuIndex[human] =
                                                (int)this.BillWaitMax[(int)this.HumanBill[human]];
                                            this.BillWaitMax[(int)this.HumanBill[human]]++;
                                            this.HumanBillWaitCount[human] = 1;
                                        }
                                        this.HumanPNow[human] = (sbyte)((int)this.HumanPMax[human] - 2);
                                        this.HumanNarabuLock[human] = 1;
                                    }
                                    else
                                    {
                                        this.HumanNarabuIndex[human] = 0;
                                        this.HumanPNow[human] = (sbyte)((int)this.HumanPMax[human] - 2);
                                        this.HumanNarabuLock[human] = 2;
                                    }
                                }
                                if(skip == 0)
                                {
                                    if((int)this.HumanNarabuLock[human] == 0 ||
                                       (int)this.HumanNarabuLock[human] == 2)
                                    {
                                        if((int)this.HumanPNow[human] < (int)this.HumanPMax[human])
                                        {
                                            this.HumanPNow[human]++;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                walking = 1;
                            }
                            this.DebugCode = 22;
                            if(this.HumanBill[human] >= 0 && (int)this.HumanNarabuLock[human] == 1)
                            {
                                int inMax = 1;
                                if(this.HumanBill[human] >= 0)
                                {
                                    inMax =
                                        (int)this.BillInMax[(int)this.HumanBill[human]];
                                }
                                if(this.HumanNarabuIndex[human] < inMax ||
                                   this.BillInMax[(int)this.HumanBill[human]] == 0)
                                {
                                    this.HumanNarabuLock[human] = 2;
                                    this.HumanPNow[human] = (sbyte)((int)this.HumanPMax[human] - 1);
                                }
                                else
                                {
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
                                    if(this.HumanNarabuIndex[human] > sideOffsets.Length)
                                    {
                                        offsetX = sideOffsets[sideOffsets.Length - 1];
                                        offsetY = backOffsets[backOffsets.Length - 1];
                                    }
                                    else
                                    {
                                        offsetX = sideOffsets[this.HumanNarabuIndex[human] - inMax];
                                        offsetY = backOffsets[this.HumanNarabuIndex[human] - inMax];
                                    }
                                    sbyte turnedX = 0;
                                    sbyte turnedY = 0;
                                    if((int)this.HumanNarabuDirec[human] == 1)
                                    {
                                        turnedX = offsetX;
                                        turnedY = (sbyte)(-offsetY);
                                    }
                                    if((int)this.HumanNarabuDirec[human] == 2)
                                    {
                                        turnedX = offsetY;
                                        turnedY = (sbyte)(-offsetX);
                                    }
                                    if((int)this.HumanNarabuDirec[human] == 3)
                                    {
                                        turnedX = offsetX;
                                        turnedY = offsetY;
                                    }
                                    if((int)this.HumanNarabuDirec[human] == 4)
                                    {
                                        turnedX = (sbyte)(-offsetY);
                                        turnedY = (sbyte)(-offsetX);
                                    }
                                    offsetX = turnedX;
                                    offsetY = turnedY;
                                    this.HumanPX[human][(int)this.HumanPNow[human]] =
                                        (short)((int)this.HumanPX[human][(int)this.HumanPMax[human] - 1] + offsetX * 20);
                                    this.HumanPY[human][(int)this.HumanPNow[human]] =
                                        (short)((int)this.HumanPY[human][(int)this.HumanPMax[human] - 1] + offsetY * 20);
                                    foundFront = 0;
                                    for(index = 0; index < this.HumanMax; index++)
                                    {
                                        if(this.HumanBill[index] == this.HumanBill[human] &&
                                           this.HumanNarabuIndex[human] - 1 ==
                                           (int)this.HumanNarabuIndex[index] && human != index &&
                                           this.HumanEnabled[index] == 1)
                                        {
                                            foundFront = 1;
                                        }
                                    }
                                    if(foundFront == 0)
                                    {
                                        this.HumanNarabuIndex[human]--;
                                        this.Print(string.Concat(new object[]
                                        {
                                            "前に人がいなかったので削除 ", this.HumanNarabuIndex[human]
                                        }));
                                    }
                                }
                            }
                            this.DebugCode = 23;
                            if((int)this.HumanNarabuLock[human] == 2)
                            {
                                this.DebugCode = 230;
                                if((int)this.HumanPMax[human] > 0 && (int)this.HumanLastPX[human] == 0 &&
                                   (int)this.HumanLastPY[human] == 0)
                                {
                                    this.HumanLastPX[human] = (short)
                                        ((int)this.HumanPX[human][(int)this.HumanPMax[human] - 1]);
                                    this.HumanLastPY[human] = (short)
                                        ((int)this.HumanPY[human][(int)this.HumanPMax[human] - 1]);
                                    if(this.HumanBill[human] >= 0)
                                    {
                                        if((int)this.HumanNarabuNon[human] == 0)
                                        {
                                            this.BillInNow[(int)
                                                this.HumanBill[human]]++;
                                        }
                                        for(index = 0; index < 32; index++)
                                        {
                                            this.TList[index] = 0;
                                        }
                                        this.TList[0] = 1;
                                        for(index = 0; index < this.HumanMax; index++)
                                        {
                                            if(this.HumanEnabled[index] > 0 &&
                                               (int)this.HumanBill[human] == (int)this.HumanBill[index] &&
                                               human != index &&
                                               (this.HumanLastPX[index] != 0 ||
                                                (int)this.HumanLastPY[index] != 0))
                                            {
                                                this.TList[(int)this.HumanBillMax[index]] = 1;
                                            }
                                        }
                                        for(index = 0; index < this.TList.Length; index++)
                                        {
                                            if(this.TList[index] == 0)
                                            {
                                                this.HumanBillMax[human] = (short)index;
                                                break;
                                            }
                                        }
                                        this.HumanAction(human);
                                        if(this.HumanMeetHost[human] == 1)
                                        {
                                            this.HumanPX[human][(int)this.HumanPMax[human] - 1] =
                                                this.HumanPX[human][(int)this.HumanPMax[human] - 1] - 100;
                                            this.HumanPY[human][(int)this.HumanPMax[human] - 1] =
                                                this.HumanPY[human][(int)this.HumanPMax[human] - 1] + 50;
                                        }
                                        else
                                        {
                                            if(this.HumanMeetHost[human] >= 2)
                                            {
                                                this.HumanPX[human][(int)this.HumanPMax[human] - 1] =
                                                    this.HumanPX[human][(int)this.HumanPMax[human] - 1] + 180;
                                                this.HumanPY[human][(int)this.HumanPMax[human] - 1] =
                                                    this.HumanPY[human][(int)this.HumanPMax[human] - 1] - 100;
                                            }
                                        }
                                    }
                                }
                                this.DebugCode = 234;
                                if(this.HumanPNow[human] >= this.HumanPMax[human])
                                {
                                    this.HumanTempAnime[human] = 0;
                                    if((int)this.HumanPMax[human] > 0)
                                    {
                                        this.HumanX[human] = (short)
                                            ((int)this.HumanPX[human][this.HumanPMax[human] - 1]);
                                        this.HumanY[human] = (short)
                                            ((int)this.HumanPY[human][this.HumanPMax[human] - 1]);
                                    }
                                    this.DebugCode = 235;
                                    if((int)this.HumanGoMeet[human] >= 0)
                                    {
                                        if(this.MeetFirstTime[(int)this.HumanGoMeet[human]] == 0)
                                        {
                                            this.MeetFirstTime[(int)this.HumanGoMeet[human]] = 1;
                                        }
                                        this.MeetHumanNowList[(int)this.HumanGoMeet[human]][
                                            this.MeetHumanNow[(int)this.HumanGoMeet[human]]++] =
                                            (short)human;
                                        if(this.MeetHumanNow[(int)this.HumanGoMeet[human]] ==
                                           (int)this.MeetHumanMax[(int)this.HumanGoMeet[human]])
                                        {
                                            this.MeetTime[(int)this.HumanGoMeet[human]] = 1;
                                            int fukiType = 32;
                                            if(this.TaikaiZikkoIndex >= 0 &&
                                               this.TaikaiPoint[this.TaikaiZikkoIndex] == 2)
                                            {
                                                fukiType = 65;
                                            }
                                            this.CallFuki(0, fukiType, 0, 30, (int)this.HumanObjec[human]);
                                        }
                                    }
                                    this.HumanPX[human][(int)this.HumanPNow[human]] =
                                        (short)(int)this.HumanX[human];
                                    this.HumanPY[human][(int)this.HumanPNow[human]] =
                                        (short)(int)this.HumanY[human];
                                    this.DebugCode = 236;
                                    if(this.HumanBill[human] >= 0)
                                    {
                                        if((int)this.HumanMeetHost[human] >= 1)
                                        {
                                            this.HumanMode[human] = 4;
                                        }
                                        else if((int)this.HumanHome[human] ==
                                                (int)this.HumanBill[human])
                                        {
                                            this.HumanMode[human] = 0;
                                            this.HumanStop[human] = FUKITYPE_TITLE_GOUKAU;
                                            if(this.HumanKigae[human] == 1)
                                            {
                                                this.HumanKigae[human] = 0;
                                            }
                                            this.HumanPet[human] = 0;
                                            this.ObjecVisible[(int)this.HumanObjec[human]] = 0;
                                        }
                                        else
                                        {
                                            this.HumanMode[human] = 2;
                                        }
                                        this.HumanCarIndex[human] = 0;
                                    }
                                    else
                                    {
                                        this.HumanStop[human] = 25;
                                        this.HumanMode[human] = 0;
                                    }
                                    this.HumanTime[human]       = 0;
                                    this.HumanNarabuLock[human] = 0;
                                    this.DebugCode = 237;
                                }
                            }
                            this.DebugCode = 24;
                            this.CheckGetOff(human);
                            if(walking == 1)
                            {
                                if((int)this.HumanX[human] !=
                                   (int)this.HumanPX[human][(int)this.HumanPNow[human]] ||
                                   (int)this.HumanY[human] !=
                                   (int)this.HumanPY[human][(int)this.HumanPNow[human]])
                                {
                                    int targetDegree = this.Atan2((int)this.HumanX[human], (int)this.HumanY[human],
                                        (int)this.HumanPX[human][(int)this.HumanPNow[human]],
                                        (int)this.HumanPY[human][(int)this.HumanPNow[human]]);
                                    this.HumanWalkLong[human]++;
                                    if((int)this.HumanWalkLong[human] == 1)
                                    {
                                        this.HumanDegree[human] = (short)targetDegree;
                                    }
                                    int fromDegree = ((int)this.HumanDegree[human] + 360) % 360;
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
                                    int smoothed = this.HumanDegree[human];
                                    int backStep = 0;
                                    if(difference < 180)
                                    {
                                        step = difference / 3;
                                        if(step >= (int)this.HumanRange)
                                        {
                                            step = this.HumanRange;
                                        }
                                        smoothed += step;
                                    }
                                    else
                                    {
                                        step = (360 - difference) / 3;
                                        if(step >= (int)this.HumanRange)
                                        {
                                            step = this.HumanRange;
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
                                    this.HumanDegree[human] = (short)targetDegree;
                                    int speed             = 15;
                                    if((int)this.HumanCarIndex[human] == 0)
                                    {
                                        if(this.SubHumanWalk(human, 0) <= 9)
                                        {
                                            speed = FUKITYPE_TITLE_GOUKAU;
                                        }
                                        else if(this.SubHumanWalk(human, 0) <= 20)
                                        {
                                            speed = 15;
                                        }
                                        else
                                        {
                                            speed = 18;
                                        }
                                        if(this.TaikaiZikkoIndex >= 0 &&
                                           this.TaikaiPoint[this.TaikaiZikkoIndex] == 0)
                                        {
                                            speed = 20;
                                        }
                                    }
                                    if(this.HumanGyoretu[human] >= 0 &&
                                       (int)this.GyoretuHuman[(int)this.HumanGyoretu[human]][0] != human)
                                    {
                                        speed = 20;
                                    }
                                    if((int)this.HumanCarCount[human] < 20 ||
                                       ((int)this.HumanCarCount[human] >= 21 &&
                                        (int)this.HumanCarCount[human] < PINCH_SACLE_PADDING))
                                    {
                                        this.HumanCarCount[human]++;
                                    }
                                    if(this.HumanCarIndex[human] > 0)
                                    {
                                        speed = this.CarSpeed[(int)this.HumanCarIndex[human]];
                                        if(this.Distan((int)this.HumanX[human] / 1, (int)this.HumanY[human] / 1,
                                               (int)this.HumanPX[human][(int)this.HumanPMax[human] - 2] / 1,
                                               (int)this.HumanPY[human][(int)this.HumanPMax[human] - 2] /
                                               1) <= 850 && (int)this.HumanCarCount[human] == 20)
                                        {
                                            this.HumanCarCount[human] = 21;
                                        }
                                        int carSpeed = speed * (int)this.HumanCarCount[human] / 20 + 1;
                                        if((int)this.HumanCarCount[human] >= 21)
                                        {
                                            carSpeed = speed * (PINCH_SACLE_PADDING - (int)this.HumanCarCount[human]) / 20 + 1;
                                        }
                                        if(carSpeed > speed)
                                        {
                                            carSpeed = speed;
                                        }
                                        if(carSpeed < FUKITYPE_TITLE_GOUKAU)
                                        {
                                            carSpeed = FUKITYPE_TITLE_GOUKAU;
                                        }
                                        speed = carSpeed;
                                    }
                                    int moveX = this.sintbl[
                                                    ((int)this.HumanDegree[human] + 90 + 360) * 2 / 3 %
                                                    240] * speed / 100;
                                    int moveY =
                                        this.costbl[
                                            ((int)this.HumanDegree[human] + 90 + 360) * 2 / 3 % 240] *
                                        speed / 100;
                                    if(moveX == 38)
                                    {
                                        this.HumanX[human] = (short)((int)this.HumanX[human] / PINCH_SACLE_PADDING * PINCH_SACLE_PADDING);
                                        this.HumanY[human] = (short)((int)this.HumanY[human] / PINCH_SACLE_PADDING * PINCH_SACLE_PADDING);
                                        moveX = PINCH_SACLE_PADDING;
                                    }
                                    if(moveX == -38)
                                    {
                                        this.HumanX[human] = (short)((int)this.HumanX[human] / PINCH_SACLE_PADDING * PINCH_SACLE_PADDING);
                                        this.HumanY[human] = (short)((int)this.HumanY[human] / PINCH_SACLE_PADDING * PINCH_SACLE_PADDING);
                                        moveX = -40;
                                    }
                                    if(moveY == 38)
                                    {
                                        this.HumanX[human] = (short)((int)this.HumanX[human] / PINCH_SACLE_PADDING * PINCH_SACLE_PADDING);
                                        this.HumanY[human] = (short)((int)this.HumanY[human] / PINCH_SACLE_PADDING * PINCH_SACLE_PADDING);
                                        moveY = PINCH_SACLE_PADDING;
                                    }
                                    if(moveY == -38)
                                    {
                                        this.HumanX[human] = (short)((int)this.HumanX[human] / PINCH_SACLE_PADDING * PINCH_SACLE_PADDING);
                                        this.HumanY[human] = (short)((int)this.HumanY[human] / PINCH_SACLE_PADDING * PINCH_SACLE_PADDING);
                                        moveY = -40;
                                    }
                                    if(moveX == 51)
                                    {
                                        this.HumanX[human] = (short)((int)this.HumanX[human] / 50 * 50);
                                        this.HumanY[human] = (short)((int)this.HumanY[human] / 50 * 50);
                                        moveX = 50;
                                    }
                                    if(moveX == -51)
                                    {
                                        this.HumanX[human] = (short)((int)this.HumanX[human] / 50 * 50);
                                        this.HumanY[human] = (short)((int)this.HumanY[human] / 50 * 50);
                                        moveX = -50;
                                    }
                                    if(moveY == 51)
                                    {
                                        this.HumanX[human] = (short)((int)this.HumanX[human] / 50 * 50);
                                        this.HumanY[human] = (short)((int)this.HumanY[human] / 50 * 50);
                                        moveY = 50;
                                    }
                                    if(moveY == -51)
                                    {
                                        this.HumanX[human] = (short)((int)this.HumanX[human] / 50 * 50);
                                        this.HumanY[human] = (short)((int)this.HumanY[human] / 50 * 50);
                                        moveY = -50;
                                    }
                                    this.HumanX[human] += (short)moveX;
                                    this.HumanY[human] += (short)moveY;
                                    moved = 1;
                                }
                            }
                            if(moved == 1)
                            {
                                this.HumanTempAnime[human]++;
                                int animeWait = 4;
                                if((int)this.HumanTempAnime[human] >= animeWait * 12)
                                {
                                    this.HumanTempAnime[human] = 0;
                                }
                                if(this.CarPoint[(int)this.HumanCarIndex[human]] > 0)
                                {
                                    if(this.CarPoint[(int)this.HumanCarIndex[human]] == 14)
                                    {
                                        this.HumanAnime[human] = (short)(100 +
                                                                       this.WalkAnime[
                                                                       (int)this.HumanTempAnime[human] /
                                                                       animeWait %
                                                                       4] +
                                                                       (360 -
                                                                        (int)this.HumanDegree[human] +
                                                                        90 + 45) % 360 / 90 * 3);
                                    }
                                    else if(this.CarPoint[(int)this.HumanCarIndex[human]] == 13)
                                    {
                                        this.HumanAnime[human] = (short)(260 +
                                                                       this.WalkAnime[
                                                                       (int)this.HumanTempAnime[human] /
                                                                       animeWait %
                                                                       4] +
                                                                       (360 -
                                                                        (int)this.HumanDegree[human] +
                                                                        90 + 45) % 360 / 90 * 3);
                                    }
                                    else if(this.CarPoint[(int)this.HumanCarIndex[human]] == 1)
                                    {
                                        this.HumanAnime[human] = (short)(121 +
                                                                       this.WalkAnime[
                                                                       (int)this.HumanTempAnime[human] /
                                                                       animeWait %
                                                                       2] +
                                                                       (360 -
                                                                        (int)this.HumanDegree[human] +
                                                                        90 + 45) % 360 / 90 * 3);
                                    }
                                    else if(this.CarPoint[(int)this.HumanCarIndex[human]] == 2 ||
                                            this.CarPoint[(int)this.HumanCarIndex[human]] == 3)
                                    {
                                        this.HumanAnime[human] =
                                            (short)(214 + (360 - (int)this.HumanDegree[human] + 90 + 45) %
                                                360 / 90 * 1);
                                    }
                                    else if(this.CarPoint[(int)this.HumanCarIndex[human]] == 4 ||
                                            this.CarPoint[(int)this.HumanCarIndex[human]] == 5 ||
                                            this.CarPoint[(int)this.HumanCarIndex[human]] == 6 ||
                                            this.CarPoint[(int)this.HumanCarIndex[human]] == 7)
                                    {
                                        this.HumanAnime[human] =
                                            (short)(140 + (this.CarPoint[(int)this.HumanCarIndex[human]] - 4) *
                                                5 +
                                                this.WalkAnime[(int)this.HumanTempAnime[human] / animeWait %
                                                               1] +
                                                (360 - (int)this.HumanDegree[human] + 90 + 45) % 360 / 90 *
                                                1);
                                    }
                                    else if(this.CarPoint[(int)this.HumanCarIndex[human]] == 12)
                                    {
                                        this.HumanAnime[human] =
                                            (short)(244 + (360 - (int)this.HumanDegree[human] + 90 + 45) %
                                                360 / 90 * 1);
                                    }
                                    else if(this.CarPoint[(int)this.HumanCarIndex[human]] == 8)
                                    {
                                        this.HumanAnime[human] = (short)(162 + this.KeyAnimeT / 2 % 2 +
                                                                       (360 -
                                                                        (int)this.HumanDegree[human] +
                                                                        90 + 45) % 360 / 90 * 4);
                                    }
                                    else if(this.CarPoint[(int)this.HumanCarIndex[human]] == 9)
                                    {
                                        this.HumanAnime[human] = (short)(221 + this.KeyAnimeT / 2 % 2 +
                                                                       (360 -
                                                                        (int)this.HumanDegree[human] +
                                                                        90 + 45) % 360 / 90 * 3);
                                    }
                                }
                                else if(this.HumanGyoretu[human] >= 0 &&
                                        (int)this.GyoretuHuman[(int)this.HumanGyoretu[human]][0] != human)
                                {
                                    this.HumanAnime[human] = (short)((int)this.WalkAnime
                                                                   [(int)this.HumanTempAnime[human] / 3 %
                                                                    4] + (360 - (int)this.HumanDegree[human] +
                                                                          90 + 45) % 360 / 90 * 3);
                                    if(this.HumanTempAnime[human] >= 36)
                                    {
                                        this.HumanTempAnime[human] = 0;
                                    }
                                }
                                else
                                {
                                    this.HumanAnime[human] = (short)
                                        ((int)this.WalkAnime[(int)this.HumanTempAnime[human] / animeWait % 4] +
                                         (360 - (int)this.HumanDegree[human] + 90 + 45) % 360 / 90 * 3);
                                }
                            }
                            else
                            {
                                this.HumanAnime[human] = (short)
                                    ((360 - (int)this.HumanDegree[human] + 90 + 45) % 360 / 90 * 3);
                            }
                            if(currentBill >= 0 && (int)this.KentikuPoint[(int)this.BillKentiku[currentBill]] == 86)
                            {
                                this.HumanAnime[human] = (short)
                                    (16 + (360 - (int)this.HumanDegree[human] + 90 + 45) % 360 / 90 * 1);
                            }
                            this.ObjecSY[(int)this.HumanObjec[human]] = 26;
                        }
                        this.DebugCode = 810;
                        if(this.HumanMode[human] == 11)
                        {
                            this.HumanTime[human]++;
                            int screenX = (int)this.HumanPX[human][(int)this.HumanPMax[human] - 2] * 60 / 12 / 100 -
                                          (int)this.HumanPY[human][(int)this.HumanPMax[human] - 2] * 60 / 12 / 100 +
                                          (int)this.ObjecWX[(int)this.HumanObjec[human]] + 6;
                            int screenY = (int)this.HumanPX[human][(int)this.HumanPMax[human] - 2] * 30 / 12 / 100 +
                                          (int)this.HumanPY[human][(int)this.HumanPMax[human] - 2] * 30 / 12 / 100 -
                                          (int)this.ObjecWY[(int)this.HumanObjec[human]] + 7 -
                                          (int)this.MapTakasa[
                                              (int)this.HumanPX[human][(int)this.HumanPMax[human] - 2] / 600][
                                              (int)this.HumanPY[human][
                                                  (int)this.HumanPMax[human] - 2] / 600] / 20 * 15;
                            int stopDistance = (int)this.CarSpeed[(int)this.HumanCarIndex[human]] / 4;
                            int degree = this.Atan2((int)this.ObjecX[(int)this.HumanObjec[human]],
                                (int)this.ObjecY[(int)this.HumanObjec[human]], screenX, screenY);
                            this.HumanDegree[human] = (short)degree;
                            int flyTime             = (int)this.HumanTime[human];
                            if(flyTime >= FUKITYPE_TITLE_GOUKAU)
                            {
                                flyTime = FUKITYPE_TITLE_GOUKAU;
                            }
                            int flySpeed = (int)this.CarSpeed[(int)this.HumanCarIndex[human]] * flyTime /
                                           FUKITYPE_TITLE_GOUKAU;
                            int flyX = this.sintbl[(degree + 90 + 360) * 2 / 3 % 240] * flySpeed / 1000;
                            int flyY = this.costbl[(degree + 90 + 360) * 2 / 3 % 240] * flySpeed / 1000;
                            if(this.Distan((int)this.ObjecX[(int)this.HumanObjec[human]],
                                   (int)this.ObjecY[(int)this.HumanObjec[human]], screenX, screenY) > stopDistance)
                            {
                                this.ObjecX[(int)this.HumanObjec[human]] += (short)flyX;
                                this.ObjecY[(int)this.HumanObjec[human]] += (short)flyY;
                            }
                            if(this.Distan((int)this.ObjecX[(int)this.HumanObjec[human]],
                                   (int)this.ObjecY[(int)this.HumanObjec[human]], screenX, screenY) <= stopDistance)
                            {
                                this.HumanPNow[human] = (sbyte)((int)this.HumanPMax[human] - 2);
                                this.HumanX[human] =
                                    (short)((int)this.HumanPX[human][(int)this.HumanPNow[human]]);
                                this.HumanY[human] =
                                    (short)((int)this.HumanPY[human][(int)this.HumanPNow[human]]);
                                this.HumanAverageX[human]
                                [this.HumanAverageX[0].Length - 1] = 0;
                                this.HumanAverageY[human]
                                [this.HumanAverageX[0].Length - 1] = 0;
                                this.HumanMode[human] = 1;
                            }
                        }
                        this.DebugCode = 820;
                        this.ObjecWX[(int)this.HumanObjec[human]] = 16;
                        this.ObjecWY[(int)this.HumanObjec[human]] = 29;
                        for(index = 0; index < this.HumanAverageX[0].Length - 1; index++)
                        {
                            this.HumanAverageX[human][index] =
                                this.HumanAverageX[human][index + 1];
                            this.HumanAverageY[human][index] =
                                this.HumanAverageY[human][index + 1];
                        }
                        
                        if(this.HumanMode[human] == 11)
                        {
                            if(this.CarPoint[(int)this.HumanCarIndex[human]] == 8)
                            {
                                this.HumanAnime[human] = (short)(162 + this.KeyAnimeT / 2 % 2 +
                                                               (360 -
                                                                (int)this.HumanDegree[human] + 90) %
                                                               360 / 90 * 4);
                            }
                            if(this.CarPoint[(int)this.HumanCarIndex[human]] == 9)
                            {
                                this.HumanAnime[human] = (short)(221 + this.KeyAnimeT / 2 % 2 +
                                                               (360 -
                                                                (int)this.HumanDegree[human] + 90) %
                                                               360 / 90 * 3);
                            }
                        }
                        else
                        {
                            this.HumanAverageX[human][this.HumanAverageX[0].Length - 1] = (short)
                                ((int)this.HumanX[human] * 60 / 12 / 100 -
                                 (int)this.HumanY[human] * 60 / 12 / 100 +
                                 (int)this.ObjecWX[(int)this.HumanObjec[human]] + 6);
                            this.HumanAverageY[human][this.HumanAverageX[0].Length - 1] = (short)
                                ((int)this.HumanX[human] * 30 / 12 / 100 +
                                 (int)this.HumanY[human] * 30 / 12 / 100 -
                                 (int)this.ObjecWY[(int)this.HumanObjec[human]] + 7 + this.TakasaY(human));
                            if(
                                (int)this.HumanAverageX[human]
                                [this.HumanAverageX[0].Length - 1] - 50 <=
                                (int)this.HumanAverageX[human]
                                [this.HumanAverageX[0].Length - 2] &&
                                (int)this.HumanAverageX[human]
                                [this.HumanAverageX[0].Length - 1] + 50 >=
                                (int)this.HumanAverageX[human]
                                [this.HumanAverageX[0].Length - 2] &&
                                (int)this.HumanAverageY[human]
                                [this.HumanAverageX[0].Length - 1] - 50 <=
                                (int)this.HumanAverageY[human]
                                [this.HumanAverageX[0].Length - 2] &&
                                (int)this.HumanAverageY[human]
                                [this.HumanAverageX[0].Length - 1] + 50 >=
                                (int)this.HumanAverageY[human]
                                [this.HumanAverageX[0].Length - 2])
                            {
                            }
                            else
                            {
                                for(index = 0; index < this.HumanAverageX[0].Length - 1; index++)
                                {
                                    this.HumanAverageX[human][index] =
                                        this.HumanAverageX[human][this.HumanAverageX[0].Length - 1];
                                    this.HumanAverageY[human][index] =
                                        this.HumanAverageY[human][this.HumanAverageX[0].Length - 1];
                                }
                            }
                            int sumX = 0;
                            int sumY = 0;
                            for(index = 0; index < this.HumanAverageX[0].Length; index++)
                            {
                                sumX += (int)this.HumanAverageX[human][index];
                                sumY += (int)this.HumanAverageY[human][index];
                            }
                            sumX /= this.HumanAverageX[0].Length;
                            sumY /= this.HumanAverageY[0].Length;
                            if((int)this.HumanZX[human] == 0 && (int)this.HumanZY[human] == 0)
                            {
                                this.ObjecX[(int)this.HumanObjec[human]] = (short)sumX;
                                this.ObjecY[(int)this.HumanObjec[human]] = (short)sumY;
                            }
                            else
                            {
                                this.ObjecX[(int)this.HumanObjec[human]] =
                                    (short)((int)this.HumanZX[human]);
                                this.ObjecY[(int)this.HumanObjec[human]] =
                                    (short)((int)this.HumanZY[human]);
                            }
                        }
                    }
                    this.DebugCode = 830;
                    if((int)this.HumanMountAnime[human] >= 24 && (int)this.HumanMountAnime[human] < 28 &&
                       this.CarPoint[(int)this.HumanCarIndex[human]] == 11)
                    {
                        this.DebugCode = 832;
                        this.HumanMountX[human] = this.ObjecX[(int)this.HumanObjec[human]];
                        this.HumanMountY[human] = this.ObjecY[(int)this.HumanObjec[human]];
                        this.DebugCode = 834;
                    }
                    this.DebugCode = 836;
                    if((int)this.HumanMountAnime[human] >= 24 && (int)this.HumanMountAnime[human] < 28 &&
                       this.CarPoint[(int)this.HumanCarIndex[human]] == FUKITYPE_TITLE_GOUKAU)
                    {
                        this.DebugCode = 838;
                        this.HumanMountX[human] = this.ObjecX[(int)this.HumanObjec[human]];
                        this.HumanMountY[human] = (short)((
                            int)this.ObjecY[
                            (int)this.HumanObjec[human]] - 1);
                        this.DebugCode = 840;
                    }
                    this.DebugCode = 850;
                }
            }
            this.DebugCode = 15000;
        }
    }
}
