/*
 * Announcement record of server, title and description strings, deserialized from JSON.
 */
namespace JiangHu
{
    [XLua.Hotfix]
    public class ActivityInfo
    {
        public string ServerId { get; set; }
        public string Title { get; set; }
        public string Desc { get; set; }
    }
}
