/*
 * Shows one meridian of a hero: its name, the property it grants, and the materials it consumes
 * with owned/required counts, plus a background chosen by meridian type. It reports clicks to its
 * owner only through the two delegates given to Init: a material click passes that material's
 * item, and the confirm button calls the plain callback. Init must run before UpdateInfo.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


namespace JiangHu {
    public class MeridianMeridianUICtr : QUIBase {
        private Text texBigName;
        private Text texMerialName;
        private Text texDesc;

        private Image imgBg;

        private GoodUICtr[] materialUICtr;
        private Text[] names;

        /// <summary>
        /// Called by the confirm button; BtnSureClick skips it when it is null.
        /// </summary>
        private Action del;
        private Action<JsonItemModel> delEnterFormula;

        /// <summary>
        /// Loaded in the order heroMaiRenBg, heroMaiDuBg, heroMaiLaseBg and indexed by the meridian
        /// type's value minus one, so only type values 1 to 3 select a sprite.
        /// </summary>
        private Sprite[] sprInfo;


        public void Init(Action _Del, Action<JsonItemModel> _DelEnterFormula) {
            InitSomeInfo();

            del = _Del;
            delEnterFormula = _DelEnterFormula;
        }

        public void UpdateInfo(int heroId, eHeroMaiType _Type, int _Index) {
            gameObject.SetActive(true);
            string mainType = QLangeage.GetMaiStr(_Type, _Index);
            string bigType = string.Empty;
            // Only Ren and Du get a prefix; other types show the bare name.
            switch (_Type) {
                case eHeroMaiType.Ren: { bigType = "任脉:"; break; }
                case eHeroMaiType.Du: { bigType = "督脉:"; break; }
            }
            texBigName.text = bigType + mainType;
            texMerialName.text = mainType;

            texDesc.text = MeridianProps(heroId, _Type, _Index);

            UpdateMeridianConsume(heroId, _Type, _Index);
        }

        public void HideInfo() {
            gameObject.SetActive(false);
        }

        private void InitSomeInfo() {
            texBigName = GetTex("TexBigName");
            texMerialName = GetTex("texName");
            texDesc = GetTex("texMeridianDesc");
            imgBg = GetImg("imgMaiBg");

            InitBtnHaveSound("btnSure", BtnSureClick);

            Transform ala = GetGo("AllMaterial").transform;
            materialUICtr = ala.GetComponentsInChildren<GoodUICtr>(true);
            names = GetTra("AllMaterialName").GetComponentsInChildren<Text>(true);

            // Slots and names are paired by index.
            for (int i = 0; i < materialUICtr.Length; i++) {
                materialUICtr[i].Init(BtnMaterialClick);
                names[i].text = string.Empty;
            }

            sprInfo = new Sprite[3] {
                QLoad.LoadSprite(eABType.GameSpriteHeroMai, "heroMaiRenBg"),
                QLoad.LoadSprite(eABType.GameSpriteHeroMai, "heroMaiDuBg"),
                QLoad.LoadSprite(eABType.GameSpriteHeroMai, "heroMaiLaseBg"),
            };
        }

        private void BtnMaterialClick(GoodUICtr _Good) {
            JsonItemModel model = _Good.info as JsonItemModel;

            // The item carries the required quantity set in UpdateMeridianConsume, which the owner
            // passes on as the crafting view's starting count.
            delEnterFormula(model);
        }

        private void BtnSureClick() {
            if(del != null) {
                del();
            }
        }

        /// <summary>
        /// Each consume entry is [item id, required count]; e.g. [id, 5] with 3 owned shows 3/5 in
        /// red. Slots beyond the entries are hidden, so there must not be more entries than slots.
        /// </summary>
        private void UpdateMeridianConsume(int _HeroId, eHeroMaiType _Type, int _Index) {
            int[][] otherConsume = TplHero.GetMeridianConsume(_HeroId, _Type, _Index);
            for (int i = 0; i < otherConsume.Length; i++) {
                int[] info = otherConsume[i];
                int goodTid = info[0];
                JsonItemModel player = Singleton<GamePlayerMng>.Instance.GetGood(goodTid);
                JsonItemModel good = new JsonItemModel(goodTid, info[1]);

                int playerNum = player == null ? 0 : player.Num;
                good.SetNumStr((playerNum) + "/" + (good.Num));

                materialUICtr[i].gameObject.SetActive(true);
                materialUICtr[i].ShowInfo(good);
                Color col = playerNum < info[1] ? Color.red : Color.white;
                materialUICtr[i].SetTexColor(col);
                names[i].text = good.GetGoodName();
            }
            for (int i = otherConsume.Length; i < materialUICtr.Length; i++) {
                materialUICtr[i].gameObject.SetActive(false);
                names[i].text = string.Empty;
            }

            Sprite needSpr = sprInfo[(int)_Type - 1];
            imgBg.sprite = needSpr;
            imgBg.SetNativeSize();
        }

        /// <summary>
        /// Reads [property kind, value] for the meridian. Kinds 1 to 7 give a labelled bonus text,
        /// any other kind gives an empty string, and missing data gives a fixed placeholder text.
        /// </summary>
        public static string MeridianProps(int _HeroId, eHeroMaiType _Type, int _Index) {
            string txt = string.Empty;

            int[] allNeed = TplHero.GetMaiProp(_HeroId, _Type, _Index);

            if(allNeed != null) {
                switch (allNeed[0]) {
                    case 1: { txt += "初始气血+" + allNeed[1]; break; }
                    case 2: { txt += "初始武学等级+" + allNeed[1]; break; }
                    case 3: { txt += "初始金币+" + allNeed[1]; break; }
                    case 4: { txt += "初始食物+" + allNeed[1]; break; }
                    case 5: { txt += "技能等级+" + allNeed[1]; break; }
                    case 6: { txt += "初始攻击+" + allNeed[1]; break; }
                    case 7: { txt += "初始防御+" + allNeed[1]; break; }
                }
            }
            else {
                txt = "未知";
            }

            return txt;
        }
    }
}
