namespace JiangHu
{
    /// <summary>
    /// SetGuideReq 请求: 引导进度(json)
    /// </summary>
    public class QNetInput<T>
    {
        public QNetInput(T _Guide)
        {
            // Set once here; Guide has only a getter.
            Guide = _Guide;
        }

        public T Guide { get; }
    }
}
