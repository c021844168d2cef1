/*
 * Lets a template table be read one row by id, or all rows at once.
 */
using System.Collections.Generic;

namespace JiangHu
{
    /// <summary>
    /// 一张模板表
    /// </summary>
    public interface ITplList
    {
        TplData GetData(int _Id);

        List<TplData> GetDatas();
    }
}
