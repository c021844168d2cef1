/*
 * Holds a stele's task state and turns its raw Status and FinishTime into a display state: 1 when
 * Status is 0, 2 while the finish time is still ahead, 3 once it has passed, and 0 for any other
 * Status.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;

namespace JiangHu
{
    public class JsonSteleModel
    {
        public JsonSteleModel()
        {
            
        }

        public JsonItemModel Award;
        public List<int> HeroList;
        public long FinishTime;
        public int SteleTime;
        public int FinishNum;
        public int Status;


        public int GetSteleState()
        {
            int steleState = 0;
            if (Status == 0)
            {
                steleState = 1;
            }
            else if (Status == 1)
            {
                DateTime finishTime = QTool.TranTime(FinishTime);
                TimeSpan ts = finishTime - QApp.GetNowTime(false);
                steleState = 0 < ts.TotalSeconds ? 2 : 3;
            }
            return steleState;
        }
    }
}
