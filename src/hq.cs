namespace JiangHu
{
    /// <summary>
    /// FetchMailReq 请求: 邮件下标
    /// </summary>
    public class hq<T>
    {
        public hq(T _MailIndex)
        {
            MailIndex = _MailIndex;
        }

        public T MailIndex { get; }
    }
}
