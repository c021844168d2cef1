/*
 * Clears the IsAllType effect on every card in the owner's hand at Init and on each card added to
 * the hand later, recording them in ids so removal can set the flag back on exactly those cards.
 */
using System.Collections.Generic;
using UnityEngine;

namespace JiangHu
{
    /*显示：蟄伏：[color=red]手牌[/color]中所有牌	
     */
    public class Buff23 : Buff
    {
        List<JsonCardModel> ids=new List<JsonCardModel>();

        public override void Init()
        {
            // Init does not call base.Init; clearing ids first keeps a repeated Init from
            // recording the same card twice.
            ids.Clear();
            for (int i=0;i< GetActor().GetListHandCount(); i++)
            {
                var tmp = GetActor().GetListHand()[i];
                ids.Add(tmp);
                tmp.OpBattlingSpeicalEffect(eCardSpeicalType.IsAllType, false);
            }
        }

        protected override void removeBuff()
        {
            base.removeBuff();

            for (int i = 0; i < ids.Count; i++)
            {
                ids[i].OpBattlingSpeicalEffect(eCardSpeicalType.IsAllType, true);
            }
            ids.Clear();
        }

        public override bool CanAdd(Buff _Buff)
        {
            // Merges only with another Buff23, and the merge extends remaining rounds rather than
            // adding values.
            return _Buff is Buff23;
        }

        public override void AddBuff(Buff _Buff)
        {
            tpl.round += _Buff.tpl.round;
        }

        public override void AddHandCard(CardModel _Card)
        {
            _Card.OpBattlingSpeicalEffect(eCardSpeicalType.IsAllType, false);
            ids.Add(_Card);

            DealBuffUI();
        }

        public override string GetIconStr()
        {
            return 23.ToString();
        }

    }
}	
