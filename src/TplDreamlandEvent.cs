/*
 * Describes dreamland goal events, builds the text shown for each and produces ordered event lists
 * for a dreamland. GetCan compares a player count against num, and GetProgress turns that count
 * into a done/needed pair. GetDesc combines both, either recoloring a finished goal or appending a
 * colored "(now/needed)" suffix. GetTpls fetches the events through TplTool and can reorder them
 * by completion, using per-event counts from GamePlayerMng.
 */
namespace JiangHu
{
    using System;
    using System.Collections.Generic;

    public class TplDreamlandEvent : TplData
    {
        public int dreamland { get; set; }
        public int type { get; set; }
        public int value { get; set; }
        public int num { get; set; }
        public int point { get; set; }
        public static int oneDreamLength = 14;

        public bool GetCan(int _Count)
        {
            // An event counts as done once the supplied count reaches num; with num 3, a count of
            // 3 or more passes.
            return (this.num <= _Count);
        }

        public int[] GetProgress(int _Now)
        {
            int[] numArray = new int[2];
            // Type 12 is pass or fail rather than a tally, so progress is reported as 1/1 or 0/1
            // instead of count over num.
            if (this.type == 12)
            {
                bool flag = this.GetCan(_Now);
                numArray[0] = flag ? 1 : 0;
                numArray[1] = 1;
                return numArray;
            }
            numArray[0] = _Now;
            numArray[1] = this.num;
            return numArray;
        }

        public string GetDesc(int _Now, bool _HaveProgress)
        {
            string text = string.Empty;
            // Each case builds a goal sentence from num and, for types 1, 6 and 9, a name looked
            // up by value; unlisted types leave the text empty.
            switch (this.type)
            {
                case 1:
                    {
                        TplNpc npc = MonoSingleton<TplTool>.Instance.GetTplData(eTplType.Npc, this.value) as TplNpc;
                        text = "击败" + npc.Tpl.GetName() + this.num + "次";
                        break;
                    }
                case 2:
                    text = "到达幻境第" + this.num + "层";
                    break;

                case 3:
                    text = "击败带头大哥" + this.num + "次";
                    break;

                case 4:
                    text = "获得隐藏武侠" + this.num + "个";
                    break;

                case 5:
                    text = "获得隐藏秘籍" + this.num + "本";
                    break;

                case 6:
                    {
                        TplCard card = MonoSingleton<TplTool>.Instance.GetTplData(eTplType.CardInfo, this.value) as TplCard;
                        object[] args = new object[] { "获得", this.num, "张", card.GetName(), "卡" };
                        text = string.Concat(args);
                        break;
                    }
                case 7:
                    text = "获得" + this.num + QLangeage.GetStr(QLangeage.Common_Gold);
                    break;

                case 8:
                    text = "获得" + this.num + QLangeage.GetStr(QLangeage.Common_Food);
                    break;

                case 9:
                    {
                        text = "触发" + this.num + "次";
                        TplNpc npc = MonoSingleton<TplTool>.Instance.GetTplData(eTplType.Npc, this.value) as TplNpc;
                        // Only this case tolerates a missing NPC, in which case the sentence ends
                        // after the count.
                        if (npc != null)
                        {
                            text = text + npc.Tpl.GetName() + "事件";
                        }
                        break;
                    }
                case 10:
                    text = "打开宝箱" + this.num + "次";
                    break;

                case 11:
                    text = "搜索伤者" + this.num + "次";
                    break;

                case 12:
                    try
                    {
                        // num is a one-based difficulty; a value outside MapHart, such as 0 giving
                        // index -1, throws and falls back to the first entry.
                        text = "通关" + QLangeage.MapHart[this.num - 1] + "难度";
                    }
                    catch
                    {
                        text = "通关" + QLangeage.MapHart[0] + "难度";
                    }
                    break;

                case 13:
                    text = "获得某祭坛祝福" + this.num + "次";
                    break;
            }
            bool flag = this.GetCan(_Now);
            // Without _HaveProgress the plain sentence is returned. With it, a finished goal is
            // recolored as a whole; otherwise a progress suffix is added, for example now 1 and
            // num 3 give "(1/3)".
            if (flag && _HaveProgress)
            {
                text = QTool.ChangeStrColor(text, "#59E800FF");
            }
            else if (_HaveProgress)
            {
                int[] progress = this.GetProgress(_Now);
                object[] objArray10 = new object[] { progress[0], "/", progress[1] };
                string str = string.Concat(objArray10);
                text = text + QTool.ChangeStrColor("(" + str + ")", "#DF9C1BFF");
            }
            return text;
        }

        public static List<TplDreamlandEvent> GetTpls(int _Id, int _Order = 1)
        {
            List<TplDreamlandEvent> dreamlandEvent = (MonoSingleton<TplTool>.Instance.GetTplList(eTplType.DreamlandEvent) as TplListCtr<TplDreamlandEvent>).GetDreamlandEvent(_Id);
            if (_Order != 1)
            {
                // Order 1 keeps the fetched order; order 2 sets normal to -1, so completed events
                // sort before unfinished ones, and any other order puts them after.
                int normal = (_Order != 2) ? 1 : -1;
                // List.Sort reorders the list returned by GetDreamlandEvent in place.
                dreamlandEvent.Sort((x, y) =>
                {
                    int _lhs = 0;
                    int dreamlandEventInfoByEvent = Singleton<GamePlayerMng>.Instance.GetDreamlandEventInfoByEvent(x);
                    int num2 = Singleton<GamePlayerMng>.Instance.GetDreamlandEventInfoByEvent(y);
                    bool flag = x.GetCan(dreamlandEventInfoByEvent);
                    bool flag2 = y.GetCan(num2);
                    if (flag && !flag2)
                    {
                        _lhs = normal;
                    }
                    else if (!flag && flag2)
                    {
                        _lhs = -normal;
                    }
                    else
                    {
                        // Events in the same completion state fall back to ascending id, which
                        // keeps the comparison consistent.
                        _lhs = x.id.CompareTo(y.id);
                    }
                    return _lhs;
                });
            }
            return dreamlandEvent;
        }
    }
}
