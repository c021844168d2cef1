namespace JiangHu
{
    /// <summary>
    /// 进入场景时传递的数据 (each scene casts it to its own type)
    /// </summary>
    public interface ISceneData
    {
    }
}
