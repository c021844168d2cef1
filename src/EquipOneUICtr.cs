/*
 * The base panel for equipment views: a good icon plus two text fields. Init finds them and
 * initializes the icon and is virtual so subclasses can extend it after calling base. The text
 * setters return the panel for chaining.
 */
using UnityEngine.UI;

namespace JiangHu
{
    public class EquipOneUICtr : QUIBase
    {
        protected GoodUICtr goodUICtr;
        protected Text texOne, texTwo;

        public virtual void Init()
        {
            texOne = GetTex("TexOne");
            texTwo = GetTex("TexTwo");
            goodUICtr = this.GetGo<GoodUICtr>("GoodUICtr");
            goodUICtr.Init();
        }

        public void UpdateGoodUI(IGoodUI _Good)
        {
            goodUICtr.ShowInfo(_Good);
        }

        public EquipOneUICtr UpdateOne(string _Info)
        {
            texOne.text = _Info;
            return this;
        }

        public EquipOneUICtr UpdateTwo(string _Info, eFiveQuationType _Qu = eFiveQuationType.None)
        {
            // Wraps the text in the color for the given quality. The default None is used when no
            // quality is passed.
            texTwo.text = QLangeage.AddQuaColor(_Info, _Qu);
            return this;
        }

        public EquipOneUICtr ShowOrHide(bool _Show)
        {
            gameObject.SetActive(_Show);
            return this;
        }

        public void ShowOrHideCount(bool _Show)
        {
            goodUICtr.ShowOrHideCount(_Show);
        }
    }

}
