namespace JiangHu
{
    /// <summary>
    /// 事件生成方式
    /// </summary>
    public enum eMapEventGenType
    {
    }
}
