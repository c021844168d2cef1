/*
 * Template row for achievement reward tiers, holding a point threshold and an array of award ids.
 */
namespace JiangHu
{
    public class TplAchievementAwards : TplData
    {
        public int point { get; set; }
        public int[] awards { get; set; }

        public TplAchievementAwards()
        {
        }

        public override string GetTplName()
        {
            return "achievement_awards";
        }
    }
}
