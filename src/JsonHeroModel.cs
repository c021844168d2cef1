/*
 * Holds one hero's saved state: template id, experience, star, weapon id, meridian and the int
 * array Stroy. It can be built empty, seeded from a TplHero template, or copied from another
 * model. The copy constructor gives the new model its own Stroy array.
 */
using UnityEngine;

namespace JiangHu
{
    public class JsonHeroModel
    {
        int _tid;
        int _exp;
        int _star;
        int _weaponId;
        int _meridian;
        int[] _stroy;
        public JsonHeroModel() { }
        /// <summary>
        /// Only Tid and Star come from the template; Exp, WeaponId and Meridian start at 0 and
        /// Stroy stays null.
        /// </summary>
        public JsonHeroModel(TplHero _Hero)
        {
            Tid = _Hero.id;
            Star = _Hero.star;
        }
        public JsonHeroModel(JsonHeroModel _Model)
        {
            Tid = _Model.Tid;
            Exp = _Model.Exp;
            Star = _Model.Star;
            WeaponId = _Model.WeaponId;
            Meridian = _Model.Meridian;
            // Stroy is copied element by element into a new array, so later edits to either
            // model's array leave the other untouched; a null Stroy stays null in the copy.
            if (_Model.Stroy != null)
            {
                Stroy = new int[_Model.Stroy.Length];
                for (int i = 0; i < _Model.Stroy.Length; i++)
                    Stroy[i] = _Model.Stroy[i];
            }
        }
        public int Tid
        {
            get { return _tid; }
            set { _tid = value; }
        }
        public int Exp
        {
            get { return _exp; }
            set { _exp = value; }
        }
        public int Star
        {
            get { return _star; }
            set { _star = value; }
        }
        public int WeaponId
        {
            get { return _weaponId; }
            set { _weaponId = value; }
        }
        public int Meridian
        {
            get { return _meridian; }
            set { _meridian = value; }
        }
        public int[] Stroy
        {
            get { return _stroy; }
            set { _stroy = value; }
        }

    }
}
