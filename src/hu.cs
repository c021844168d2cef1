namespace JiangHu
{
    /// <summary>
    /// CreatePlayerReq 请求: 名字, 满星等级(测试账号), 密码
    /// </summary>
    public class hu<T1, T2, T3>
    {
        public hu(T1 _Name, T2 _FullLevel, T3 _Pwd)
        {
            Name = _Name;
            FullLevel = _FullLevel;
            Pwd = _Pwd;
        }

        public T1 Name { get; }
        public T2 FullLevel { get; }
        public T3 Pwd { get; }
    }
}
