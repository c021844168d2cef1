namespace JiangHu
{
    /// <summary>
    /// LoginReq 请求: 用户名, 密码
    /// </summary>
    public class ht<T1, T2>
    {
        public ht(T1 _User, T2 _Pwd)
        {
            User = _User;
            Pwd = _Pwd;
        }

        public T1 User { get; }
        public T2 Pwd { get; }
    }
}
