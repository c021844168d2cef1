/*
 * Wraps one BattleEffectModel and turns its effect value into numbers and text for card
 * descriptions; subclasses override the virtual getters. One of the Init methods must run first,
 * because every value getter reads curPowerInfo and throws while it is null. The actor, card and
 * skill are stored for subclasses, while the getters here read only the effect model.
 */
namespace JiangHu
{
    public class CardPowerEV
    {
        protected BattleActorCtr selfActor;
        protected JsonCardModel attackCard;
        protected SkillModel skill;
        protected BattleEffectModel curPowerInfo;
        private void Init(BattleEffectModel _Model)
        {        
            curPowerInfo = _Model;
        }
        public void InitSpecialCardHaveActor(BattleActorCtr _Attack,BattleEffectModel _Model)
        {
            selfActor = _Attack;
            Init(_Model);
        }
        /// <summary>
        /// Sets the actor first, then loads the card and uses its power at _PowerIndex as the
        /// effect model.
        /// </summary>
        public void InitCardHaveActor(BattleActorCtr _Attack, JsonCardModel _Info, int _PowerIndex)
        {
            selfActor = _Attack;
            InitCardNoActor(_Info, _PowerIndex);
        }
        public void InitCardNoActor(JsonCardModel _Info, int _PowerIndex)
        {
            attackCard = _Info;
            Init(attackCard.GetPowerByIndex(_PowerIndex));
        }
        /// <summary>
        /// The skill is stored before delegating, which then sets the actor and the model.
        /// </summary>
        public void InitSkill(BattleActorCtr _Attack, BattleEffectModel _Model, SkillModel _Skill)
        {
            skill = _Skill;
            InitSpecialCardHaveActor(_Attack, _Model);
        }
        /// <summary>
        /// Turns the target actor type into text, and blanks it when describing for the enemy side
        /// and the target is Self.
        /// </summary>
        protected string getTargetEffectDesc(bool _Enemy)
        {
            string _Str = QLangeage.TranInfoToStr(curPowerInfo.EffectValueActor);
            if (_Enemy && curPowerInfo.EffectValueActor == eActorType.Self)
                _Str = string.Empty;
            return _Str;
        }

        public int GetRealEffectValue()
        {
            return getCountNum();
        }

        public int GetBaseInfoInt()
        {
            return QTool.FloatFloor(GetBaseInfoFloat());
        }
        public float GetBaseInfoFloat()
        {        
            return curPowerInfo.NowEffectValue;
        }
        public virtual string GetExplainInfo()
        {
            return string.Empty;
        }
        public virtual string GetDescEffectValue()
        {
            int value = GetBaseInfoInt();
            return value.ToString();
        }
        public virtual int GetNoBattlingLeftNumInfo()
        {
            return 0;
        }
        public string GetEV100Str()
        {
            // Scaled by 100 before QTool.FloatFloor, and the absolute value is taken, so a
            // negative effect value still shows as a positive percentage.
            int value = (int)System.Math.Abs(QTool.FloatFloor(GetBaseInfoFloat() * 100));
            return value + "%";
        }
        protected string AddKuoHao(string _Str)
        {
            return "(" + _Str + ")";
        }

        public int GetNumInfoOne()
        {        
            float _Num = GetBaseInfoFloat();
            // Reciprocal truncated toward zero, e.g. 0.25 gives 4 and 0.3 gives 3 (1/0.3 is about
            // 3.33); any value above 1 is forced to 1.
            int _Value = (int)(1 / _Num);
            if (1 < _Num)
                _Value = 1;    
            return _Value;
        }
        public int GetNumInfoMin1()
        {
            float _Num = GetBaseInfoFloat();
            // Raises anything below 1 to 1, then truncates, e.g. 0.4 gives 1 and 2.7 gives 2.
            if (_Num < 1)
                _Num = 1;
            return (int)_Num;
        }
        public virtual string GetNumAboutDesc()
        {
            return string.Empty;
        }
        public virtual eCardDescType GetDescType()
        {        
            return eCardDescType.Normal;
        }
        /// <summary>
        /// GetRealEffectValue and GetCurNumDesc both go through this, so one subclass override
        /// changes both the value and its display.
        /// </summary>
        protected virtual int getCountNum()
        {
            return GetBaseInfoInt();
        }
        public virtual string GetCurNumDesc()
        {
            int _Count = getCountNum();
            // Negative counts are shown as 0 inside the coloured, bracketed text.
            if(_Count < 0)
                _Count = 0;
            return "(" + QExtend.ChangeStrColor("当前:" + _Count, "#E28F00FF") + ")";
        }


    }
}
