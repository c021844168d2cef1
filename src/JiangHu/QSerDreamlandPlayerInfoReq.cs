namespace JiangHu
{
    /// <summary>
    /// Request body of SetDreamlandPlayerInfoReq: the dreamland player data (json)
    /// </summary>
    public class QSerDreamlandPlayerInfoReq<T>
    {
        public QSerDreamlandPlayerInfoReq(T _DreamlandPlayer)
        {
            DreamlandPlayer = _DreamlandPlayer;
        }

        public T DreamlandPlayer { get; }
    }
}
