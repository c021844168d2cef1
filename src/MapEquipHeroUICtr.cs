/*
 * Shows one hero's equipment page: a spine model, name, skill text, weapon icon, a GoodUICtr per
 * equipment slot and three looping suit effects. Init maps the slots to eEquipPos values by child
 * order starting at 1, places the effects on the Helmet, Cloth and Glove slots, and clears every
 * slot. SetHero must run before UpdateHeroUIInfo, DressEquip or DisDressEquip, because all three
 * read data. Dressing and undressing move items between the hero and DreamPlayerMng's store, then
 * refresh the slot and the suit effects.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

namespace JiangHu
{
    public class MapEquipHeroUICtr : QUIBase
    {
        private Text texSkill;

        private DreamHeroModel data;
        public DreamHeroModel Data
        {
            get
            {
                return data;
            }
        }
        private Text texHeroName;
        private Image imgWeapon;

        private Dictionary<eEquipPos, GoodUICtr> dicAllEquip;

        private Transform spineAnimPoint;

        private QSpinePeopleCtr anim;

        private QSpineNormalCtr tex1;
        private QSpineNormalCtr tex2;
        private QSpineNormalCtr tex3;
        private Image[] imgPoss;
        public void Init(MapEquipPageUICtr _Root)
        {
            dicAllEquip = new Dictionary<eEquipPos, GoodUICtr>();

            Transform tran = GetGo("Info").transform;

            GoodUICtr[] all = tran.GetComponentsInChildren<GoodUICtr>();
            for (int i = 0; i < all.Length; i++)
            {
                GoodUICtr uiCtr = all[i];
                uiCtr.Init(_Root.BtnLeftGoodUICtr);
                // The i-th GoodUICtr found becomes position i+1, so the child order must match the
                // eEquipPos numbering. Dictionary.Add throws on a repeated key, so Init can run
                // only once per instance.
                dicAllEquip.Add((eEquipPos)(i+1), all[i]);

            }
            texHeroName = GetTex("TextHeroName");
            InitBtnHaveSound("BtnWeapon", BtnWeaponClick);
            imgWeapon = GetImg("ImgWeapon");
            spineAnimPoint = GetGo("SpinePoint").transform;
            texSkill = GetTex("texSkill");

            Transform info = GetTra("Info");
            tex1 = MonoSingleton<QSpineMng>.Instance.GetNormalAnimObj(eABType.DreamSpine, "tz_blue_SkeletonData");
            // Each effect is parented to Info and placed at its slot's world position as it is
            // when Init runs.
            tex1.SetParent(info).SetPos(dicAllEquip[eEquipPos.Helmet].transform.position).SetRotate(Vector3.back * 105, Space.Self);

            tex2 = MonoSingleton<QSpineMng>.Instance.GetNormalAnimObj(eABType.DreamSpine, "tz_orange_SkeletonData");
            tex2.SetParent(info).SetPos(dicAllEquip[eEquipPos.Cloth].transform.position).SetRotate(Vector3.back * 15, Space.Self);

            tex3 = MonoSingleton<QSpineMng>.Instance.GetNormalAnimObj(eABType.DreamSpine, "tz_orange_SkeletonData");
            tex3.SetParent(info).SetPos(dicAllEquip[eEquipPos.Glove].transform.position).SetRotate(Vector3.forward * 30, Space.Self);


            // imgPoss holds the placeholder images for empty slots, indexed by position minus 1.
            Transform defaultEquip = GetTra("defaultEquip");
            if (defaultEquip != null)
            {
                imgPoss = defaultEquip.GetComponentsInChildren<Image>();
            }
            // Positions 1 to 5 are cleared here, so imgPoss needs at least five images and
            // dicAllEquip needs keys 1 to 5.
            for (int i = 1; i < 6; i++)
            {
                HideEquipInfo((eEquipPos)i);
            }
        }

        public EquipModel DressEquip(EquipModel _Data)
        {
            // The hero's DressEquip result is returned to the caller. The item then leaves the
            // player's store and its slot is filled.
            EquipModel model = data.DressEquip(_Data);
            Singleton<DreamPlayerMng>.Instance.RemoveEquip(_Data);
            ShowEquipInfo(_Data);

            UpdateSuitEffect();
            return model;
        }

        public void DisDressEquip(eEquipPos _Pos)
        {
            EquipModel model = data.DisDressEquip(_Pos);
            // The model taken off the hero goes back to the player's store through AddEquip with
            // false, and the slot reverts to its placeholder.
            Singleton<DreamPlayerMng>.Instance.AddEquip(model, false);
            HideEquipInfo(_Pos);

            UpdateSuitEffect();
        }

        #region UpdateInfo
        public void SetHero(DreamHeroModel _Data)
        {
            // The previous hero's spine object is ended before the new one is created at the
            // origin of spineAnimPoint.
            if (anim != null)
            {
                anim.End();
            }
            data = _Data;
            anim = MonoSingleton<QSpineMng>.Instance.GetPeopleAnimObj(_Data.GetTplHero());
            anim.SetParent(spineAnimPoint);
            anim.transform.localPosition = Vector3.zero;
        }

        public void UpdateHeroUIInfo()
        {
            var skill= data.GetSkill();
            string desc = skill.GetPageDesc();
            texSkill.text = desc;
            texHeroName.text = data.GetName();
            var model = data.GetDreamlandWeaponModel();
            if (model != null)
            {
                imgWeapon.gameObject.SetActive(true);
                imgWeapon.sprite =model.GetItemIcon();
                imgWeapon.SetNativeSize();
            }
            else
            {
                imgWeapon.gameObject.SetActive(false);
            }
            // Each slot is either filled from the hero's equipment or cleared, so nothing from a
            // previously shown hero remains.
            foreach (var item in dicAllEquip)
            {
                if (data.IsExiseEquip(item.Key))
                {
                    ShowEquipInfo(data.GetEquip(item.Key));

                }
                else
                {
                    HideEquipInfo(item.Key);
                }
            }

            UpdateSuitEffect();

        }
        #endregion

        private void BtnWeaponClick()
        {

        }

        private void UpdateSuitEffect()
        {
            // HaveSuitOne drives only the Helmet effect, and HaveSuitTwo drives both the Cloth and
            // Glove effects. All three animations restart looping before their visibility is set.
            bool have=data.HaveSuitOne();
            bool have1 = data.HaveSuitTwo();
            tex1.PlayAnim("tz", true);
            tex2.PlayAnim("tz", true);
            tex3.PlayAnim("tz", true);
            tex1.ShowOrHide(have);
            tex2.ShowOrHide(have1);
            tex3.ShowOrHide(have1);
        }


        #region 显示与隐藏装备图片信息
        private void ShowEquipInfo(EquipModel _Model)
        {
            // Example: position value 3 maps to placeholder index 2. That placeholder is hidden,
            // and the slot shows the model with -1 as its second argument.
            int index = (int)_Model.pos-1;
            imgPoss[index].gameObject.SetActive(false);
            dicAllEquip[_Model.pos].ShowInfo(_Model,-1);
        }
        private void HideEquipInfo(eEquipPos _Pos)
        {
            int index = (int)_Pos-1;
            imgPoss[index].gameObject.SetActive(true);
            dicAllEquip[_Pos].RemoveGood();
        }
        #endregion

    }
}
