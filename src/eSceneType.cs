/*
 * Scene kinds are 1 to 6, with None 0. draw is a lowercase alias equal to Draw 5.
 */
namespace JiangHu
{
    /// <summary>
    /// 场景类型
    /// </summary>
    public enum eSceneType
    {
        None = 0,
        Login = 1,
        Game = 2,
        Dream = 3,
        Robot = 4,
        Draw = 5,
        draw = Draw,
        TutorialBattling = 6
    }
}
