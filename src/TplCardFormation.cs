/*
 * Holds one card formation record as plain properties, each backed by a private field hidden from
 * debugger views so only the property shows. Records are fetched by id through the shared TplTool
 * singleton. GetTplName supplies the fixed name "card_formation", while GetBaseTplName still
 * exposes the inherited one. No property validates or derives anything; values are kept exactly as
 * set.
 */
using System.Diagnostics;
using UnityEngine;

namespace JiangHu
{
    public class TplCardFormation : TplData
    {
        /// <summary>
        /// Leaves every field at its default, so a record that is never filled in reads null for
        /// its strings and zero for its integers.
        /// </summary>
        public TplCardFormation()
        {
        }

        /// <summary>
        /// Hiding each backing field keeps debugger windows from listing every value twice, once as
        /// field and once as property; the same attribute repeats on each field below.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _name;
        public string name
        {
            get { return _name;  }
            set { _name = value; }

        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _desc;
        public string desc
        {
            get { return _desc;  }
            set { _desc = value; }

        }
        /// <summary>
        /// numMin and numMax are stored independently of each other; nothing in this class relates
        /// the two values.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _numMin;
        public int numMin
        {
            get { return _numMin;  }
            set { _numMin = value; }

        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _numMax;
        public int numMax
        {
            get { return _numMax;  }
            set { _numMax = value; }

        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _condition;
        public string condition
        {
            get { return _condition;  }
            set { _condition = value; }

        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _timing;
        public int timing
        {
            get { return _timing;  }
            set { _timing = value; }

        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _timingTarget;
        public int timingTarget
        {
            get { return _timingTarget;  }
            set { _timingTarget = value; }

        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _timingValue;
        public int timingValue
        {
            get { return _timingValue;  }
            set { _timingValue = value; }

        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _effect;
        public int effect
        {
            get { return _effect;  }
            set { _effect = value; }

        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _target;
        public int target
        {
            get { return _target;  }
            set { _target = value; }

        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _variType;
        public int variType
        {
            get { return _variType;  }
            set { _variType = value; }

        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _vari;
        public int vari
        {
            get { return _vari;  }
            set { _vari = value; }

        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _numTarget;
        public int numTarget
        {
            get { return _numTarget;  }
            set { _numTarget = value; }

        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _numType;
        public int numType
        {
            get { return _numType;  }
            set { _numType = value; }

        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _num;
        public int num
        {
            get { return _num;  }
            set { _num = value; }

        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _trigger;
        public int trigger
        {
            get { return _trigger;  }
            set { _trigger = value; }

        }

        /// <summary>
        /// Overrides the inherited name, so any caller going through a TplData reference gets
        /// "card_formation" for this type.
        /// </summary>
        public override string GetTplName()
        {
            return "card_formation";
        }

        public string GetDesc()
        {
            return desc;
        }
        /// <summary>
        /// Asks the TplTool singleton for the record filed under eTplType.FormationCard with this
        /// id; the as cast yields null instead of throwing when the result is null or not a
        /// TplCardFormation, so callers must check for null.
        /// </summary>
        public static TplCardFormation GetTpl(int _Id)
        {
            return MonoSingleton<TplTool>.Instance.GetTplData(eTplType.FormationCard, _Id) as TplCardFormation;
        }

        /// <summary>
        /// Calls the TplData implementation directly, bypassing the override above, so the
        /// inherited name stays reachable.
        /// </summary>
        public string GetBaseTplName()
        {
            return base.GetTplName();
        }
    }
}
