namespace JiangHu
{
    /// <summary>
    /// 进入场景时传递的数据(各场景转为自己的类型)
    /// </summary>
    public interface ISceneData
    {
    }
}
