/*
 * Holds a dreamland reward row, a reward array paired with a point value. GetTpls returns the rows
 * for one dreamland id through TplTool.
 */
namespace JiangHu
{
    using System.Collections.Generic;

    public class TplDreamlandReward : TplData
    {
        public int dreamland { get; set; }
        public int point { get; set; }
        public int[] reward { get; set; }

        public static List<TplDreamlandReward> GetTpls(int _Id)
        {
            return (MonoSingleton<TplTool>.Instance.GetTplList(eTplType.DreamlandReward) as TplListCtr<TplDreamlandReward>).GetDreamlandReward(_Id);
        }
    }
}
