/*
 * Adds two more text fields to EquipOneUICtr. Init runs the base setup first and then finds
 * TexThree and TexFour.
 */
using UnityEngine.UI;

namespace JiangHu
{
    public class EquipTwoUICtr : EquipOneUICtr
    {
        Text texThree;
        Text texFour;
        public override void Init()
        {
            base.Init();
            texThree = GetTex("TexThree");
            texFour = GetTex("TexFour");
        }

        /// <summary>
        /// Returns EquipTwoUICtr, so it can chain with UpdateFour but not after the base setters,
        /// which return EquipOneUICtr.
        /// </summary>
        public EquipTwoUICtr UpdateThree(string _Info)
        {
            texThree.text = _Info;
            return this;
        }

        public EquipTwoUICtr UpdateFour(string _Info)
        {
            texFour.text = _Info;
            return this;
        }

    }

}
