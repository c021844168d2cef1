namespace JiangHu
{
    /// <summary>
    /// 通用物品详情弹窗(unlesslogin 预制 EquipItemCommonUICtr; EquipItemUIMng 当 EquipItemUICtr 用)
    /// </summary>
    public class EquipItemCommonUICtr : EquipItemUICtr
    {
    }
}
