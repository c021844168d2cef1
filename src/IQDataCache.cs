namespace JiangHu
{
    /// <summary>
    /// 本地存储的数据类(QSaveSingleton 通过反射找到所有实现类)
    /// </summary>
    public interface IQDataCache
    {
        /// <summary>
        /// Found through reflection, so an implementation is picked up without being registered.
        /// </summary>
        void Save();

        void Loading();
    }
}
