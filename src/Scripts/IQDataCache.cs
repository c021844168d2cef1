namespace JiangHu
{
    /// <summary>
    /// 本地存储的数据类 (QSaveSingleton finds every implementer by reflection)
    /// </summary>
    public interface IQDataCache
    {
        void Save();

        void Loading();
    }
}
