/*
 * Holds one counter card set up from a TplCardCounter template and fires its effect when the
 * battle reports a matching timing event. Init copies the template's id, timing, target and
 * threshold and keeps the side flag and star. TriggerInfo is then called with each timing event
 * and its payload, filters by timing and payload, and hands off to Deal. Deal looks up both actors
 * through DreamBattleMng and applies the effect picked by the template id. Init must run before
 * TriggerInfo, or only a None timing event can match.
 */
namespace JiangHu
{
    public class BattleFanZhiCtr : IOtherCard
    {
        public int id;
        private int star;
        public string name;
        private eFanZhiType bbz;
        public eFanZhiType fanZhiLei
        {
            get
            {
                return bbz;
            }
            private set
            {
                bbz = value;
            }
        }
        /// <summary>
        /// Starts as None, so before Init only an event reported with timing None would match.
        /// </summary>
        private eTimingType timingType = eTimingType.None;
        private eActorType actorType;
        /// <summary>
        /// Threshold compared with the reported hand count, and only for UseHandCount timing.
        /// </summary>
        private int timingValue;
        private bool isLeft;
        public void Init(bool _IsLeft,int _Star,TplCardCounter _Counter)
        {
            isLeft = _IsLeft;
            star = _Star;
            id = _Counter.id;
            name = _Counter.name;
            // The effect kind is the template id cast straight to eFanZhiType, so template ids
            // must line up with the enum values; an id with no case in Deal does nothing.
            fanZhiLei = (eFanZhiType)_Counter.id;
            timingType = (eTimingType)_Counter.timing;
            actorType = (eActorType)_Counter.timingTarget;
            timingValue = _Counter.timingValue;
        }
        /// <summary>
        /// Events whose timing differs from this card's are ignored. PlayCardStart fires only when
        /// the payload is a CardModel. UseHandCount fires only on an exact count match, e.g.
        /// timingValue 3 fires for a count of 3 but not for 2 or 4. Every other timing fires with
        /// the payload as given.
        /// </summary>
        public void TriggerInfo(eTimingType _TimeType, object _Info)
        {
            if (timingType == _TimeType)
            {
                switch (_TimeType)
                {
                    case eTimingType.PlayCardStart:
                        {
                            CardModel _Card = _Info as CardModel;
                            if (_Card != null)
                            {
                                Deal(_Info);
                            }
                        }break;
                    case eTimingType.UseHandCount:
                        {
                            // Unboxing throws if the payload is null or not a boxed int, rather
                            // than skipping the event.
                            int _Count = (int)_Info;
                            if (timingValue == _Count)
                            {
                                Deal(_Info);
                            }
                        }break;
                    default:
                        {
                            Deal(_Info);
                        }break;

                }
            }
        }
        public eActorType GetActorType()
        {
            return actorType;
        }
        private void Deal(object _Value)
        {
            // _Self is fetched with !isLeft and _Enemy with isLeft, so every effect below aimed at
            // _Self lands on the actor returned for the opposite of the flag passed to Init.
            BattleActorCtr _Self = MonoSingleton<DreamBattleMng>.Instance.GetActor(!isLeft);
            BattleActorCtr _Enemy = MonoSingleton<DreamBattleMng>.Instance.GetActor(isLeft);
            switch (fanZhiLei)
            {
                case eFanZhiType.DouZhuan:
                    {                    
                        // The payload must be an AttackInfo here; its hurt type and damage are
                        // passed unchanged to _Self.
                        AttackInfo _Info = (AttackInfo)_Value;
                        eHurtType _Type = _Info.type;
                        _Self.GetHurtByConDamage(_Type,_Info.damage);
                    }break;
                case eFanZhiType.QiangKun:
                    {
                        int _Count = _Self.GetListHandCount();
                        // Runs from the last index down, so if each deletion takes the card out of
                        // the hand list, the indices still to visit do not shift.
                        for (int i = _Count - 1; 0 <= i; i--)
                        {
                            _Self.DelCardByConCard(_Self.GetListHand()[i],true,3);
                        }
                    }break;
                case eFanZhiType.LinBo:
                    {
                        CardModel _Card = _Value as CardModel;
                        if (_Card != null)
                        {
                            _Self.DelCardByConCard(_Card,true,2);
                        }
                    }
                    break;
                case eFanZhiType.XiaoYao:
                    {
                        // The payload is converted with QTool.TranToInt and added to _Enemy as
                        // extra HP.
                        int _Hp = QTool.TranToInt(_Value);
                        _Enemy.AddExtraHp(_Hp,false);
                    }break;
                case eFanZhiType.TianLuo:
                    {
                        _Self.OpSpeicalEffect(eBattleSpecialType.EndRoundNow, false);
                    }break;
                case eFanZhiType.DengPin:
                    {
                        _Enemy.AddHandCardByCount(1,true);
                    }break;
                case eFanZhiType.ShenXing:
                    {
                        int _Count = _Self.GetListHandCount();                    
                        // The count is read once before the loop, so each card in hand at the
                        // start gets OpExtraUse with its own use value worked out against _Self.
                        for (int i = 0; i < _Count; i++)
                        {
                            JsonCardModel _OC = _Self.GetListHand()[i];
                            int _Use = _OC.GetUseValueHaveActor(_Self);
                            _OC.OpExtraUse(_Use);
                        }
                    }break;
                case eFanZhiType.SiXiang:
                    {
                        BuffTool.AddBuff(100, isLeft);
                    }break;
                case eFanZhiType.TiYun:
                    {
                        CardModel _CM = _Value as CardModel;
                        if (_CM != null)
                        {
                            // A copy of the played card, not the card itself, goes into _Enemy's
                            // hand.
                            JsonCardModel _NewCard = Singleton<CardLoadMng>.Instance.CopyOneCard(_CM);
                            _Enemy.AddHandConCard(_NewCard,1);
                        }
                    }break;
                default:
                    break;
            }
        }

        public int GetTId()
        {
            return id;
        }

        public int GetNum()
        {
            // Always reports 0 for this card type.
            return 0;
        }

        public int GetStar()
        {
            return star;
        }
    }
}
