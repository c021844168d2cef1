/*
 * Holds one row of the "npc" template table and turns its deck strings into lists of card ids.
 * GetDeck1 and GetDeck2 each pass one deck string to TranNpcAction, which parses a bracketed,
 * comma-separated pattern recursively and appends ids to a shared list. Repeat counts and "|"
 * alternatives are resolved randomly, so each call can return a different deck. The hero template
 * is fetched through TplTool on first access and cached.
 */
using System;
using System.Collections.Generic;
using XLua;

namespace JiangHu
{
    public class TplNpc : TplData
    {
        public int heroId { get; set; }
        public string name { get; set; }
        public eHeroFaction type { get; set; }
        public eNpcStateChangeTiming partTiming { get; set; }
        public int partAction { get; set; }
        public int featureCard1 { get; set; }
        public string deck1 { get; set; }
        public int featureCard2 { get; set; }
        public string deck2 { get; set; }
        public List<int> events { get; set; }
        public int hp { get; set; }
        public float hpAmend { get; set; }
        public float atkAmend { get; set; }
        public float defAmend { get; set; }

        public override string GetTplName()
        {
            return "npc";
        }

        /// <summary>
        /// Stays null until Tpl first finds a hero record; a null lookup is retried on the next
        /// access.
        /// </summary>
        private TplHero tpl;

        /// <summary>
        /// Once cached, later changes to heroId do not change the returned hero template.
        /// </summary>
        public TplHero Tpl
        {
            get
            {
                if (tpl == null)
                {
                    tpl = MonoSingleton<TplTool>.Instance.GetTplData(eTplType.HeroInfo, heroId) as TplHero;
                }
                return tpl;
            }
        }

        public List<int> GetDeck1()
        {
            var _Cards = new List<int>();
            if (!string.IsNullOrEmpty(deck1))
            {
                // TranNpcAction strips the first and last characters, so a one-character string
                // would make Substring throw.
                if (1 < deck1.Length)
                {
                    TranNpcAction(deck1, _Cards);
                }
            }
            return _Cards;
        }

        public List<int> GetDeck2()
        {
            var _Cards = new List<int>();
            if (!string.IsNullOrEmpty(deck2) && 1 < deck2.Length)
            {
                TranNpcAction(deck2, _Cards);
            }
            return _Cards;
        }

        /// <summary>
        /// Pattern "[101,(5|6),2]" becomes 101, then 5 or 6, then 101, then 5 or 6, because the
        /// last element is the repeat count.
        /// </summary>
        public static void TranNpcAction(string _Str, List<int> _Cards)
        {
            // Drops the outer brackets so the loop sees only the top-level elements.
            _Str = _Str.Substring(1, _Str.Length - 2);

            var _StrList = new List<string>();
            var _Str2 = string.Empty;
            // Set while inside a nested "[...]" so commas there do not split the element.
            bool _In = false;
            for (int i = 0; i < _Str.Length; i++)
            {
                var _Ch = _Str[i];
                if (_Ch == ',' && !_In)
                {
                    // Reads the next character to see whether a nested group starts. A comma as
                    // the final character would read past the end.
                    if (_Str[i + 1] == '[')
                    {
                        _In = true;
                    }
                    _StrList.Add(_Str2);
                    _Str2 = string.Empty;
                }
                else if (_Ch == ']')
                {
                    _In = false;
                    _Str2 += _Ch;
                }
                else if (_Ch == '[')
                {
                    _In = true;
                    _Str2 += _Ch;
                }
                else
                {
                    _Str2 += _Ch;
                }
            }
            // Adds the piece after the last comma, which is the repeat count.
            _StrList.Add(_Str2);

            var _Count = 1;
            var _LStr = _StrList[_StrList.Count - 1];
            if (_LStr.Contains("-"))
            {
                var _Strs = _LStr.Split('-');
                var _1 = 1;
                var _2 = 1;
                int.TryParse(_Strs[0], out _1);
                int.TryParse(_Strs[1], out _2);
                // Random.Range with ints excludes its maximum, so "1-3" gives 1, 2 or 3.
                _Count = UnityEngine.Random.Range(_1, _2 + 1);
            }
            else
            {
                // If parsing fails, TryParse sets the count to 0 and nothing is added.
                int.TryParse(_LStr, out _Count);
            }
            for (int j = 0; j < _Count; j++)
            {
                // Stops before the last element because it holds the count, not a card.
                for (int i = 0; i < _StrList.Count - 1; i++)
                {
                    _Str2 = _StrList[i];
                    if (_Str2.Contains("["))
                    {
                        // A nested group is parsed with the same rules and adds its cards straight
                        // into _Cards.
                        TranNpcAction(_Str2, _Cards);
                    }
                    else if (_Str2.Contains("|"))
                    {
                        // Removes the wrapper characters around the alternatives, such as the
                        // parentheses in "(5|6)".
                        _Str2 = _Str2.Substring(1, _Str2.Length - 2);
                        var _Strs = _Str2.Split('|');
                        var _List2 = new List<int>();

                        for (int u = 0; u < _Strs.Length; u++)
                        {
                            var _Int = 0;
                            int.TryParse(_Strs[u], out _Int);

                            _List2.Add(_Int);
                        }
                        // Picks one alternative at random as an index into _List2.
                        var _Ran = QTool.RangeInt(_List2.Count);
                        _Cards.Add(_List2[_Ran]);
                    }
                    else
                    {
                        var _Int = 1;
                        // TryParse overwrites _Int, so text that is not a number adds 0 rather
                        // than 1.
                        int.TryParse(_Str2, out _Int);
                        _Cards.Add(_Int);
                    }
                }
            }
        }

        public static TplNpc GetTpl(int _NpcId)
        {
            return MonoSingleton<TplTool>.Instance.GetTplData(eTplType.Npc, _NpcId) as TplNpc;
        }
    }
}
