namespace JiangHu
{
    /// <summary>
    /// Request body of FetchMailReq: the mail's index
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
