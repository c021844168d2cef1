namespace JiangHu
{
    /// <summary>
    /// 通用物品详情弹窗 (the unlesslogin prefab EquipItemCommonUICtr; EquipItemUIMng uses it as an EquipItemUICtr)
    /// </summary>
    public class EquipItemCommonUICtr : EquipItemUICtr
    {
    }
}
