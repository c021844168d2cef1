/*
 * Describes a story entry and turns its reward list into a JsonItemModel that is built once and
 * cached; rows come by id from the TplTool singleton.
 */
using System.Collections.Generic;
using UnityEngine;

namespace JiangHu
{
    public class TplStory : TplData
    {
        public string name { get; set; }

        public string desc { get; set; }

        public int type { get; set; }

        public List<int> reward { get; set; }

        JsonItemModel modelReward;

        /// <summary>
        /// Uses reward[0] and reward[1] as the constructor arguments, e.g. [5, 2] gives
        /// JsonItemModel(5, 2); fewer than two entries throws, and once cached, later list changes
        /// are ignored.
        /// </summary>
        public JsonItemModel GetReward()
        {
            if (modelReward == null)
            {
                modelReward = new JsonItemModel(reward[0], reward[1]);
            }
            return modelReward;
        }

        public void SetState(int _State)
        {

        }

        public override string GetTplName()
        {
            return "story";
        }

        public static TplStory GetTpl(int _Id)
        {
            return MonoSingleton<TplTool>.Instance.GetTplData(eTplType.Stroy, _Id) as TplStory;
        }


    }
}
