/*
 * Represents one equipment slot: Init stores the slot index and the owning controller, ShowInfo
 * fills the slot, and a click asks the controller either to pick an item for an empty slot or to
 * act on the equipped one.
 */
using UnityEngine.UI;

namespace JiangHu
{
    public class RobitEquipItem : QUIBase
    {
        Image imgBg;
        Image imgInfo;

        GundamEquipUICtr uiCtr;

        int index;
        JsonEquipModel model;

        public void Init(int _Index, GundamEquipUICtr _UICtr)
        {
            index = _Index;
            uiCtr = _UICtr;
            imgBg = GetImg("imgBg");
            imgInfo = GetImg("imgInfo");
            InitBtnHaveSound("btnAdd", BtnInfoClick);
            imgBg.gameObject.SetActive(false);
        }

        public void ShowInfo(JsonEquipModel _Model)
        {
            // Clearing the slot first means a model whose Tpl is null leaves the slot empty with
            // model null, so a click routes to SelectEquip.
            Hide();
            if (_Model.Tpl != null)
            {
                model = _Model;
                imgBg.gameObject.SetActive(true);
            }
        }
        public void Hide()
        {
            imgBg.gameObject.SetActive(false);
            model = null;
        }

        void BtnInfoClick()
        {
            if(model == null)
            {
                uiCtr.SelectEquip(index);
            }
            else
            {
                uiCtr.EquipClick(index, model);
            }
        }
    }
}
