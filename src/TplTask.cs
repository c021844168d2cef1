/*
 * Holds a task record's type, name, description, number and awards as plain settable properties,
 * without logic.
 */
namespace JiangHu
{
    public class TplTask : TplData
    {
        [UnityEngine.Scripting.Preserve]
        public TplTask() { }
        public int type { get; set; }
        public string name { get; set; }
        public string desc { get; set; }
        public int number { get; set; }
        public int awards { get; set; }
    }
}
