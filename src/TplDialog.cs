/*
 * Holds one dialog's content text and up to three choices, each choice string stored beside its
 * own integer result.
 */
namespace JiangHu
{
    public class TplDialog : TplData
    {
        [UnityEngine.Scripting.Preserve]
        public TplDialog() { }
        public string content { get; set; }
        public string choice1 { get; set; }
        public int result1 { get; set; }
        public string choice2 { get; set; }
        public int result2 { get; set; }
        public string choice3 { get; set; }
        public int result3 { get; set; }
    }
}
