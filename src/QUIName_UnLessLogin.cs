/*
 * Two prefab names after None = 0: EquipItemCommonUICtr is 1 and SkillInfoDescUICtr is 2.
 */
namespace JiangHu
{
    /// <summary>
    /// 常规界面预制名(QUIName.UnlessLoginLength 个)
    /// </summary>
    public enum QUIName_UnLessLogin
    {
        None = 0,
        EquipItemCommonUICtr,
        SkillInfoDescUICtr
    }
}
