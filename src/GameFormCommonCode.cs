/*
 * Runs one of four shared routines chosen by an integer index, all working on static GameForm
 * state. Index 1 queues a news message, index 2 counts people per job point and lists enabled jobs
 * before switching ModeForm to 32, index 3 clears one per-human value, and index 4 moves the "new"
 * flags of several catalogs forward. Any other index changes nothing.
 */
using UnityEngine;
using System.Runtime.CompilerServices;


namespace form
{
  public partial class GameForm : MyFormBase
  {
    /// <summary>
    /// Forwards with both extra parameters as zero, so index 2 starts FormPageNow at 0.
    /// </summary>
    public static void CommonCode(int TIndex)
    {
      form.GameForm.CommonCode(TIndex, 0, 0);
    }

    /// <summary>
    /// Only index 2 reads TPara0, using it as the starting page; TPara1 is not read.
    /// </summary>
    public static void CommonCode(int TIndex, int TPara0, int TPara1)
    {
      if (TIndex == 1)
      {
        // When NewsMode[0] is 1, the news also sets EventGraphic 3, plays a sound and switches
        // ModeForm to 29; otherwise only the message is queued and the mode stays.
        if ((int) form.GameForm.NewsMode[0] == 1)
        {
          form.GameForm.EventGraphic = 3;
          form.GameForm.EventGChange(4, form.GameForm.EventGraphic);
          form.GameForm.SoundPlay(1, 2);
          form.GameForm.AddKaiwa(form.GameForm.LT("『<0>』|とのニュースが入ってきました", form.GameForm.NewsTitle[0]), 0, 0, 15, 3);
          form.GameForm.KaiwaNextNews = 0;
          form.GameForm.ModeForm = 29;
        }
        else
        {
          form.GameForm.AddKaiwa(form.GameForm.LT("ﾀｳﾝｽﾞｳｫｰｶｰの最新号|「<0>」が発行されました。", form.GameForm.NewsTitle[0]), 0);
          form.GameForm.KaiwaNextNews = 0;
        }
      }
      else
      {
        if (TIndex == 2)
        {
          // A new array is made on each call, so counts restart at zero. For example, two enabled
          // humans whose zyumin map to JobPoint value 5 leave JobPointMax[5] at 2.
          form.GameForm.JobPointMax = new int[form.GameForm.JobMem];
          int index2 = 0;
          while (index2 < form.GameForm.HumanMax)
          {
            if ((int) form.GameForm.HumanEnabled[index2] == 1)
              ++form.GameForm.JobPointMax[form.GameForm.JobPoint[(int) form.GameForm.ZyuminJobIndex[(int) form.GameForm.HumanZyumin[index2]]]];
            ++index2;
          }
          // List is refilled from position 0 with the indices of enabled jobs in ascending order.
          // ListMax ends as their count, and entries past it keep older values.
          form.GameForm.ListMax = 0;
          int index3 = 0;
          while (index3 < form.GameForm.JobMax)
          {
            if ((int) form.GameForm.JobEnabled[index3] == 1)
              form.GameForm.List[form.GameForm.ListMax++] = index3;
            ++index3;
          }
          form.GameForm.StatusX = 0;
          form.GameForm.StatusY = 0;
          form.GameForm.FormY = 0;
          form.GameForm.FormPageNow = TPara0;
          form.GameForm.ModeForm = 32;
        }
        else if (TIndex == 3)
        {
          int index2 = 0;
          while (index2 < form.GameForm.HumanMax)
          {
            // Only enabled humans whose HumanKigae is exactly 2 are reset to 0.
            if (form.GameForm.HumanEnabled[index2] > (sbyte) 0 && (int) form.GameForm.HumanKigae[index2] == 2)
              form.GameForm.HumanKigae[index2] = (sbyte) 0;
            ++index2;
          }
        }
        else
        {
          // Any index outside 1 to 4 returns here without changes.
          if (TIndex != 4)
            return;
          // Each loop here turns a flag of 2 into 3. The loops after this one first turn 0 into 1
          // when the entry qualifies. Because that check comes first, a flag moves at most one
          // step per call, since 1 is not 2.
          int index2 = 0;
          while (index2 < form.GameForm.KentikuMax)
          {
            if ((int) form.GameForm.KentikuHakkutuNew[index2] == 2)
              form.GameForm.KentikuHakkutuNew[index2] = (sbyte) 3;
            ++index2;
          }
          int index3 = 0;
          while (index3 < form.GameForm.JobMax)
          {
            if ((int) form.GameForm.JobHakkenNew[index3] == 2)
              form.GameForm.JobHakkenNew[index3] = (sbyte) 3;
            ++index3;
          }
          int index4 = 0;
          while (index4 < form.GameForm.ItemMax)
          {
            // An item qualifies when ItemEnabled is 2 or its level is at most TownScale; for
            // example, level 3 with TownScale 3 qualifies.
            if ((int) form.GameForm.ItemHakkenNew[index4] == 0 && ((int) form.GameForm.ItemEnabled[index4] == 2 || (int) form.GameForm.ItemLevel[index4] <= form.GameForm.TownScale))
              form.GameForm.ItemHakkenNew[index4] = (sbyte) 1;
            if ((int) form.GameForm.ItemHakkenNew[index4] == 2)
              form.GameForm.ItemHakkenNew[index4] = (sbyte) 3;
            ++index4;
          }
          int index5 = 0;
          while (index5 < form.GameForm.SenmonMax)
          {
            if ((int) form.GameForm.SenmonHakkenNew[index5] == 0 && (int) form.GameForm.SenmonEnabled[index5] == 1)
              form.GameForm.SenmonHakkenNew[index5] = (sbyte) 1;
            if ((int) form.GameForm.SenmonHakkenNew[index5] == 2)
              form.GameForm.SenmonHakkenNew[index5] = (sbyte) 3;
            ++index5;
          }
          int index6 = 0;
          while (index6 < form.GameForm.KentikuMax)
          {
            // Qualifies when KentikuEnabled is at least 3 and KentikuMode is 1, 2, 3 or 5, so mode
            // 4 never sets the flag to 1.
            if ((int) form.GameForm.KentikuHakkenNew[index6] == 0 && (int) form.GameForm.KentikuEnabled[index6] >= 3 && ((int) form.GameForm.KentikuMode[index6] == 1 || (int) form.GameForm.KentikuMode[index6] == 2 || (int) form.GameForm.KentikuMode[index6] == 3 || (int) form.GameForm.KentikuMode[index6] == 5))
              form.GameForm.KentikuHakkenNew[index6] = (sbyte) 1;
            if ((int) form.GameForm.KentikuHakkenNew[index6] == 2)
              form.GameForm.KentikuHakkenNew[index6] = (sbyte) 3;
            ++index6;
          }
          int index7 = 0;
          while (index7 < form.GameForm.TaikaiMax)
          {
            // Tournaments qualify once TaikaiEnabled reaches 2.
            if ((int) form.GameForm.TaikaiHakkenNew[index7] == 0 && (int) form.GameForm.TaikaiEnabled[index7] >= 2)
              form.GameForm.TaikaiHakkenNew[index7] = (sbyte) 1;
            if ((int) form.GameForm.TaikaiHakkenNew[index7] == 2)
              form.GameForm.TaikaiHakkenNew[index7] = (sbyte) 3;
            ++index7;
          }
        }
      }
    }
  }
}
