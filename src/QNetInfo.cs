/*
 * Wraps a two-level dictionary that holds one outer entry keyed by the constructor string. Add
 * fills that entry's inner dictionary, and GetInfo returns the outer dictionary itself rather than
 * a copy.
 */
using System.Collections.Generic;
using XLua;

namespace JiangHu
{
    [Hotfix]
    public class QNetInfo
    {
        private string key = string.Empty;
        private Dictionary<string, Dictionary<string, object>> dic;

        public QNetInfo(string _Str)
        {
            this.key = _Str;
            this.dic = new Dictionary<string, Dictionary<string, object>>();
            this.dic.Add(_Str, new Dictionary<string, object>());
        }

        public QNetInfo(string _Str, Dictionary<string, object> _Info)
        {
            this.key = _Str;
            this.dic = new Dictionary<string, Dictionary<string, object>>();
            this.dic.Add(_Str, _Info);
        }

        public void Add(string _Key, object _Value)
        {
            // Always writes into the entry chosen at construction. A repeated _Key makes
            // Dictionary.Add throw, and after the second constructor this changes the caller's own
            // _Info dictionary.
            this.dic[key].Add(_Key, _Value);
        }

        public Dictionary<string, Dictionary<string, object>> GetInfo()
        {
            return this.dic;
        }
    }
}
