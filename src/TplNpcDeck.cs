/*
 * Holds one row of the "npc_deck" template table: a level plus four integer hand fields.
 */
namespace JiangHu
{
    public class TplNpcDeck : TplData
    {
        public int level { get; set; }
        public int hand1 { get; set; }
        public int hand2 { get; set; }
        public int hand3 { get; set; }
        public int hand4 { get; set; }

        public override string GetTplName()
        {
            return "npc_deck";
        }
    }
}
