/*
 * Immutable carrier for one request value, the dreamland player data, set in the constructor and
 * read through a get-only property.
 */
namespace JiangHu
{
    /// <summary>
    /// SetDreamlandPlayerInfoReq 请求: 梦境玩家数据(json)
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
