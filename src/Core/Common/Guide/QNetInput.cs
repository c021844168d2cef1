namespace JiangHu
{
    /// <summary>
    /// Request body of SetGuideReq: the guide progress (json)
    /// </summary>
    public class QNetInput<T>
    {
        public QNetInput(T _Guide)
        {
            Guide = _Guide;
        }

        public T Guide { get; }
    }
}
