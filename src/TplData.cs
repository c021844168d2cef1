/*
 * Base template row whose id field identifies it within a table.
 */
namespace JiangHu
{
    public class TplData
    {
        public int id;

        public virtual string GetTplName()
        {
            return string.Empty;
        }
    }
}
