/*
 * Shows one weapon's details in a popup and lets the player send upgrade or repair requests for
 * it. Enter takes the weapon model, draws its icon, names, level and up to four positive stats,
 * then selects the upgrade tab, which falls back to repair when the weapon is full. Each tab fills
 * the item slots with owned/needed counts taken from the star-upgrade template and the player's
 * goods. The confirm button sends a request chosen by the isUpgrade flag, and the responses
 * registered in Init merge the returned weapon into the player's data and redraw the same tab.
 * CanUpgrade is also called by list items for their red dot.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace JiangHu
{
    public class GameWeaponInfoUICtr : QUIPanel
    {
        private Button btnUpgrade;
        private Button btnFixup;
        private Image imgIcon;
        private Text texBigName;
        private Text texSmallName;
        private Text texStar;
        private Text texDesc;
        private Text texUpgrade;
        private Text texFixup;
        private BoxOutline upgradeLine;
        private BoxOutline fixUPLine;
        /// <summary>
        /// Taken in Init from the repair and upgrade buttons' starting sprites, so the prefab must
        /// be built with the upgrade button in its selected look; the two tabs swap these sprites
        /// between the buttons.
        /// </summary>
        private Sprite sprNormal;
        private Sprite sprPress;
        private Text texSure;
        /// <summary>
        /// Item slots found under "info": slot 0 shows the weapon item count, and slot i + 1 shows
        /// ore i in model.GetOre() order.
        /// </summary>
        private GoodUICtr[] goodUiCtr;
        private int uiLength;
        private JsonWeaponModel model;
        /// <summary>
        /// Maps each displayed item to {needed, owned}; cleared on every tab switch and refilled by
        /// DealNeedNum.
        /// </summary>
        private Dictionary<JsonItemModel, int[]> dicInfo;
        private QSpineNormalCtr spineCtr;
        private List<WeaponHelp> infos;
        /// <summary>
        /// Selects which request BtnSureClick sends and which tab a server response redraws; set
        /// only in UpdateUpgradeInfo.
        /// </summary>
        private bool isUpgrade = true;

        public override void Init()
        {
            btnUpgrade = InitBtnHaveSound("btnUpgrade", BtnUpgradeClick);
            btnFixup = InitBtnHaveSound("btnFixup", BtnFixupClick);
            InitBtnHaveSound("btnSure", BtnSureClick);
            imgIcon = GetImg("imgWeaponInfo");
            texBigName = GetTex("TexBigName");
            texSmallName = GetTex("TexSmallName");
            texStar = GetTex("TexStar");
            texDesc = GetTex("TexEffect");
            texUpgrade = GetTex("texUpgrade");
            texFixup = GetTex("texFixUp");
            upgradeLine = texUpgrade.GetComponent<BoxOutline>();
            fixUPLine = texFixup.GetComponent<BoxOutline>();
            sprNormal = btnFixup.image.sprite;
            sprPress = btnUpgrade.image.sprite;
            texSure = GetTex("texSure");
            Transform tra = GetGo("info").transform;
            goodUiCtr = tra.GetComponentsInChildren<GoodUICtr>();
            uiLength = goodUiCtr.Length;
            for (int i = 0; i < uiLength; i++)
            {
                goodUiCtr[i].Init(GoodUICtr.NormalShowInfo);
            }
            // Spine animation parented to the big name text; ResWeaponUpgrade plays its "sx" clip
            // after a successful upgrade.
            spineCtr = MonoSingleton<QSpineMng>.Instance.GetNormalAnimObj(eABType.GameSpineCommon, "sb_sx_SkeletonData", texBigName.transform);
            InitInfoShow();
            dicInfo = new Dictionary<JsonItemModel, int[]>();
            // Registered here and removed in End, so responses reach this panel only between those
            // two calls.
            MonoSingleton<QNetMng>.Instance.AddEvent(QNetName.CallBack.WeaponUpgradeRes, ResWeaponUpgrade);
            MonoSingleton<QNetMng>.Instance.AddEvent(QNetName.CallBack.WeaponFixRes, ResWeaponFix);
        }

        private void InitInfoShow()
        {
            infos = new List<WeaponHelp>();
            // Looks for children go1 to go4 and skips any that are missing, so infos may hold
            // fewer than four rows and later code must go by infos.Count.
            for (int i = 1; i < 5; i++)
            {
                GameObject go = GetGo("go" + i);
                if (go != null)
                {
                    WeaponHelp tempHelp = new WeaponHelp(i, go);
                    infos.Add(tempHelp);
                }
            }
        }

        protected override void End()
        {
            MonoSingleton<QNetMng>.Instance.RemoveEvent(QNetName.CallBack.WeaponUpgradeRes, ResWeaponUpgrade);
            MonoSingleton<QNetMng>.Instance.RemoveEvent(QNetName.CallBack.WeaponFixRes, ResWeaponFix);
            spineCtr = null;
        }

        public override void Enter(params object[] _Arg)
        {
            base.Enter(_Arg);
            // The caller must pass a JsonWeaponModel as the first argument, as ShowInfo does.
            model = (JsonWeaponModel)_Arg[0];
            UpdateInfo(model);
            // Opens on the upgrade tab, which switches itself to repair when the weapon is full.
            BtnUpgradeClick();
        }

        /// <summary>更新基础信息</summary>
        private void UpdateInfo(JsonWeaponModel _Model)
        {
            gameObject.SetActive(true);
            imgIcon.sprite = _Model.GetNormalIcon();
            imgIcon.SetNativeSize();
            texBigName.text = _Model.GetName();
            texSmallName.text = _Model.GetName();
            texStar.text = "Lv." + _Model.GetStar();
            texDesc.text = _Model.GetBattingDesc();
            UpdateTexInfo(_Model);
        }

        private void UpdateTexInfo(JsonWeaponModel _Model)
        {
            int index = 0;//排序使用
            int count = infos.Count;
            // Checks property values 1 to 6 in enum order and puts each positive one in the next
            // free row; with four rows and only properties 2 and 5 positive, rows 0 and 1 show
            // them and rows 2 and 3 are hidden.
            for (int i = 1; i < 7; i++)
            {
                ePlayerProperty pro = (ePlayerProperty)i;
                int num = _Model.GetInfo(pro);
                if (0 < num)
                {
                    infos[index].ShowInfo(pro, num);
                    index++;
                    // Stops once every row is used, so index never exceeds infos.Count and any
                    // further positive properties are not shown.
                    if (count < index + 1)
                        break;
                }
            }
            // Hides rows left over from a weapon that had more stats.
            for (int i = index; i < count; i++)
            {
                infos[i].Hide();
            }
        }

        private void BtnUpgradeClick()
        {
            // A full weapon has nothing to upgrade, so the repair tab is shown instead, which also
            // sets isUpgrade to false.
            if (!model.IsFull())
            {
                updateBtnState(sprPress, sprNormal, Color.grey, Color.white);
                UpdateUpgradeInfo(true);
            }
            else
                BtnFixupClick();
        }

        private void BtnFixupClick()
        {
            updateBtnState(sprNormal, sprPress, Color.white, Color.grey);
            UpdateUpgradeInfo(false);
        }

        /// <summary>
        /// Gives the upgrade button _Normal and the repair button _Press; the selected tab's label
        /// turns white and the other grey, and each label's outline takes the opposite color of its
        /// own text.
        /// </summary>
        private void updateBtnState(Sprite _Normal, Sprite _Press, Color _ColorTex, Color _ColorOutline)
        {
            Sprite temp = _Press;
            btnUpgrade.image.sprite = _Normal;
            btnUpgrade.image.SetNativeSize();
            btnFixup.image.sprite = temp;
            btnFixup.image.SetNativeSize();
            texFixup.color = _ColorTex;
            texUpgrade.color = _ColorOutline;
            fixUPLine.effectColor = _ColorOutline;
            upgradeLine.effectColor = _ColorTex;
        }

        private void UpdateUpgradeInfo(bool _IsUpgrade)
        {
            dicInfo.Clear();
            isUpgrade = _IsUpgrade;
            int star = model.GetStar();
            // Repair is offered only once the weapon has at least one star, and upgrade also needs
            // it not to be full, so a zero-star weapon shows neither tab button, only the confirm
            // button labelled for forging.
            btnFixup.gameObject.SetActive(0 < star);
            btnUpgrade.gameObject.SetActive((0 < star) && !model.IsFull());
            string currentState = string.Empty;
            if (_IsUpgrade)
            {
                // Requirements come from the template for the next star; from star 4 up, index
                // reaches 5, no requirements are drawn, the slots keep their earlier contents and
                // dicInfo stays empty.
                int index = model.GetStar() + 1;
                if (index < 5)
                    DealNeedNum(index, false);

                // Zero stars labels the confirm button as forging, otherwise as raising a star.
                currentState = 0 < star ? "升星" : "打造";
            }
            else
            {
                currentState = "修复";
                // Repair always reads the star-1 template, with ore counts reduced through
                // GetNeedOreCount.
                DealNeedNum(1, true);
            }
            texSure.text = currentState;
        }

        private void DealNeedNum(int _Index, bool _Fixup)
        {
            // Writes "owned/needed" into each slot and colors it red when owned is short; for
            // example, 2 owned of 3 needed shows 2/3 in red.
            TplUpgradeStar tpl = MonoSingleton<TplTool>.Instance.GetTplData(eTplType.UpgradeStar, _Index) as TplUpgradeStar;
            int[] ores = model.GetOre();

            // The weapon item id is the weapon's Tid plus 300; its needed count is never reduced
            // for repair.
            int tempId = model.Tid + 300;
            int needWeaponNum = tpl.weapon;
            JsonItemModel tempModel = new JsonItemModel(tempId, 1);
            JsonItemModel really = Singleton<GamePlayerMng>.Instance.GetGood(tempId);
            // A good the player lacks counts as zero owned.
            int nowNum = really == null ? 0 : really.Num;
            tempModel.SetNumStr(nowNum + "/" + tpl.weapon);
            Color c1 = tpl.weapon <= nowNum ? Color.white : Color.red;
            goodUiCtr[0].SetTexColor(c1);
            goodUiCtr[0].ShowInfo(tempModel);
            dicInfo.Add(tempModel, new int[] { needWeaponNum, nowNum });

            for (int i = 0; i < ores.Length; i++)
            {
                tempModel = new JsonItemModel(ores[i], 1);
                // Ore counts go through GetNeedOreCount so repair gets its discount.
                int num = GetNeedOreCount(_Index, ores[i], _Fixup);
                really = Singleton<GamePlayerMng>.Instance.GetGood(ores[i]);
                nowNum = really == null ? 0 : really.Num;
                tempModel.SetNumStr(nowNum + "/" + num);
                GoodUICtr tempUi = goodUiCtr[i + 1];
                tempUi.ShowInfo(tempModel);
                dicInfo.Add(tempModel, new int[] { num, nowNum });
                c1 = num <= nowNum ? Color.white : Color.red;
                tempUi.SetTexColor(c1);
            }
        }

        private void BtnSureClick()
        {
            // Both requests carry only the weapon id; the result arrives through the handlers
            // registered in Init.
            var temp = new { WeaponId = model.GetId() };
            string name = string.Empty;
            if (isUpgrade)
            {
                name = QNetName.Requre.WeaponUpgradeReq;
            }
            else
            {
                name = QNetName.Requre.WeaponFixReq;
            }
            MonoSingleton<QNetMng>.Instance.RequreInfo(name, temp);
        }

        private void ResWeaponUpgrade(JToken _Token)
        {
            UpdateWeaponInfo(_Token["Weapon"]);
            // Plays the "sx" clip after the new data has been drawn.
            spineCtr.PlayAnim("sx", false, false);
        }

        private void ResWeaponFix(JToken _Token)
        {
            UpdateWeaponInfo(_Token["Weapon"]);
        }

        /// <summary>
        /// Merges the server's weapon into the player's stored copy, adding it when the player had
        /// none, then makes that stored object the panel's model so later requests and redraws use
        /// it.
        /// </summary>
        private void UpdateWeaponInfo(JToken _Token)
        {
            JsonWeaponModel temp = _Token.ToObject<JsonWeaponModel>();
            JsonWeaponModel old = Singleton<GamePlayerMng>.Instance.GetWeapon(temp.GetId());
            if (old == null)
            {
                Singleton<GamePlayerMng>.Instance.AddWeapon(temp);
                old = temp;
            }
            old.UpdateInfo(temp);
            model = old;
            UpdateInfo(old);
            // Redraws the tab the request came from; an upgrade that leaves the weapon full falls
            // through to the repair tab.
            if (isUpgrade)
                BtnUpgradeClick();
            else
                BtnFixupClick();
        }

        /// <summary>
        /// Returns the ore count from the template for _Star; for repair, ore ids 201–203, 204–206
        /// and 207–209 are cut by the first, second and third dealWeaponCutNum fraction and
        /// truncated, so 9 ore with a 0.5 cut gives (int)4.5 = 4, while other ids and upgrades keep
        /// the full count.
        /// </summary>
        private static int GetNeedOreCount(int _Star, int _OreId, bool _IsFixUp)
        {
            TplUpgradeStar tpl = MonoSingleton<TplTool>.Instance.GetTplData(eTplType.UpgradeStar, _Star) as TplUpgradeStar;
            int num = tpl.weaponOre;
            float[] fixPre = Singleton<GamePlayerMng>.Instance.dealWeaponCutNum;
            if (_IsFixUp)
            {
                switch (_OreId)
                {
                    case 201: case 202: case 203: num = (int)(num * (1 - fixPre[0])); break;
                    case 204: case 205: case 206: num = (int)(num * (1 - fixPre[1])); break;
                    case 207: case 208: case 209: num = (int)(num * (1 - fixPre[2])); break;
                    default: break;
                }
            }
            return num;
        }

        /// <summary>武器是否可以升星</summary>
        public static bool CanUpgrade(int _WeaponId)
        {
            // Result is false when the weapon template is missing, the owned weapon is full, the
            // next-star template or the weapon item is missing, the item count is below the
            // template's weapon count, or any ore falls short.
            bool isUpgrade = true;
            JsonWeaponModel model = Singleton<GamePlayerMng>.Instance.GetWeapon(_WeaponId);
            TplWeapon tpl = MonoSingleton<TplTool>.Instance.GetTplData(eTplType.Weapon, _WeaponId) as TplWeapon;
            if (null == tpl)
            {
                isUpgrade = false;
                return isUpgrade;
            }
            // An unowned weapon is checked against the star-1 cost, an owned one against its next
            // star.
            int star = 1;
            if (model != null)
            {
                if (model.IsFull())
                {
                    isUpgrade = false;
                    return isUpgrade;
                }
                star = model.GetStar() + 1;
            }
            TplUpgradeStar upTpl = MonoSingleton<TplTool>.Instance.GetTplData(eTplType.UpgradeStar, star) as TplUpgradeStar;
            JsonItemModel need = Singleton<GamePlayerMng>.Instance.GetWeaponItem(_WeaponId);
            if (need != null && upTpl != null && upTpl.weapon <= need.Num)
            {
                for (int i = 0; i < tpl.ore.Length; i++)
                {
                    int oreId = tpl.ore[i];
                    // Checks the plain upgrade cost without the repair discount, with ores taken
                    // from the weapon template rather than the model.
                    int oreNum = GetNeedOreCount(star, oreId, false);
                    JsonItemModel oreModel = Singleton<GamePlayerMng>.Instance.GetGood(oreId);
                    int oneNum = oreModel == null ? 0 : oreModel.Num;
                    if (oneNum < oreNum)
                    {
                        isUpgrade = false;
                        break;
                    }
                }
            }
            else
            {
                isUpgrade = false;
            }
            return isUpgrade;
        }

        public static void ShowInfo(JsonWeaponModel _Model)
        {
            // Opens the popup and passes the model on to Enter as its first argument.
            MonoSingleton<QUISingleton>.Instance.OpenPopupNormal(eABType.GamePrefab, QUIName_Game.GameWeaponInfoUICtr.ToString(), _Model);
        }

        #region 内部类
        /// <summary>属性信息</summary>
        public class WeaponHelp
        {
            public Image imgInfo;
            public Text texName;
            public Text texNum;
            private GameObject go;

            /// <summary>
            /// Row n must have children named img{n}, tex{n}Name and tex{n}Num directly under the
            /// given object.
            /// </summary>
            public WeaponHelp(int _Num, GameObject _Go)
            {
                go = _Go;
                imgInfo = _Go.transform.Find("img" + _Num).GetComponent<Image>();
                texName = _Go.transform.Find("tex" + _Num + "Name").GetComponent<Text>();
                texNum = _Go.transform.Find("tex" + _Num + "Num").GetComponent<Text>();
            }

            public void ShowInfo(ePlayerProperty _Pro, int _Num)
            {
                go.SetActive(true);
                texNum.text = _Num.ToString();
                // When the property has no sprite, the previous icon stays.
                Sprite temp = TranInfoSprInfo(_Pro);
                if (temp != null)
                {
                    imgInfo.sprite = temp;
                    imgInfo.SetNativeSize();
                }
                texName.text = QLangeage.TranInfoToStr(_Pro);
            }

            public void Hide()
            {
                go.SetActive(false);
            }

            /// <summary>
            /// Maps a property to a sprite name and looks in the shared sprite bundle first, then
            /// the DreamSprite bundle; properties outside the seven listed give null.
            /// </summary>
            public static Sprite TranInfoSprInfo(ePlayerProperty _Type)
            {
                string tempStr = string.Empty;
                switch (_Type)
                {
                    case ePlayerProperty.Hp: tempStr = "CurHp"; break;
                    case ePlayerProperty.Ap: tempStr = "HeroAp"; break;
                    case ePlayerProperty.Atk: tempStr = "HeroAtk"; break;
                    case ePlayerProperty.Def: tempStr = "HeroDef"; break;
                    case ePlayerProperty.Food: tempStr = "OpFoodPower"; break;
                    case ePlayerProperty.Gold: tempStr = "Gold"; break;
                    case ePlayerProperty.Mp: tempStr = "Lan"; break;
                }
                Sprite result = null;
                if (!string.IsNullOrEmpty(tempStr))
                {
                    result = QLoad.LoadSprite(eABType.DreamAndGameSpriteCommon, tempStr);
                    if (result == null)
                    {
                        result = QLoad.LoadSprite(eABType.DreamSprite, tempStr);
                    }
                }
                return result;
            }
        }
        #endregion
    }
}
