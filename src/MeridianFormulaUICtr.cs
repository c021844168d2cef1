/*
 * Drives the crafting view that lets the player make the materials a meridian needs, including the
 * materials of those materials. UpdateInfo starts a chain in curAllFormula with the target
 * formula. Clicking a material slot adds the formula that makes that item, and clicking an entry
 * in the scroll list cuts the chain back to that entry. Each change runs SelfUpdateInfo, which
 * rescales the craft count from the chain, rebuilds the scroll list and redraws the owned/needed
 * counts. Confirming sends a transmute request; ResTransmute handles the reply and redraws the
 * same formula. Init must run before UpdateInfo, and End removes the network handler that Init
 * adds.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Newtonsoft.Json.Linq;

namespace JiangHu {
    public class MeridianFormulaUICtr : QUIBase {

        /// <summary>
        /// Quantity passed to UpdateInfo; it multiplies the craft count of whichever formula is on
        /// show.
        /// </summary>
        private int formulaCount;
        /// <summary>
        /// Id of the formula the chain was started with; GetWantNum walks back through the chain
        /// until it reaches this id.
        /// </summary>
        private int tarFormulaId;
        /// <summary>
        /// Number of crafts of curFormula that is shown and requested; the minus button keeps it at
        /// 1 or above, and the plus button has no upper limit.
        /// </summary>
        private int wangNum;
        private TplFormula curFormula;
        private Action delBack;
        /// <summary>
        /// Chain of formulas with the target formula at index 0, followed by formulas added as
        /// material slots are clicked; each added entry makes a material of an earlier one.
        /// </summary>
        private List<TplFormula> curAllFormula;

        private Text texWangNum;
        private Text texFormulaName;
        private Text texMeridianName;

        private GoodUICtr formulaUI;
        private GoodUICtr[] materialGood;
        private Text[] names;
        /// <summary>
        /// Materials of curFormula built by GetNeedGood; its order matches the slots filled in
        /// UpdateNum and the pairs sent in BtnSureClick.
        /// </summary>
        private List<JsonItemModel> listGood;

        private GameObject prefabFormulaItem;
        private RectTransform formulaParent;
        private List<FormulaItemUICtr> listItemUI;

        private GameObject goCount1;
        private GameObject goCount2;
        private GameObject goCount3;

        /// <summary>
        /// Local position of the middle slot and the x gap to the right slot, read once in Init
        /// before UpdateGoodUIPos moves any slot, so every layout is computed from the initial
        /// arrangement.
        /// </summary>
        private Vector3 pos = Vector3.zero;
        private float offest;

        public void Init(Action _CallBack) {
            delBack = _CallBack;

            texWangNum = GetTex("TexFormulaNum");
            texFormulaName = GetTex("texFormulaName");
            texMeridianName = GetTex("texMeridianName");
            formulaUI = GetGo<GoodUICtr>("GoodUICtr");

            formulaUI.Init();

            Transform materialTra = GetGo("AllMaterial").transform;
            materialGood = materialTra.GetComponentsInChildren<GoodUICtr>(true);
            Transform nameTra = GetTra("AllMaterialName");
            names = nameTra.GetComponentsInChildren<Text>(true);

            // Slots and names are paired by index, so there must be at least as many names as
            // slots.
            for (int i = 0; i < materialGood.Length; i++) {
                materialGood[i].Init(BtnSelectGood);
                names[i].text = string.Empty;
            }

            listItemUI = new List<FormulaItemUICtr>();
            curAllFormula = new List<TplFormula>();

            prefabFormulaItem = QLoad.LoadGo(eABType.GamePrefab, "formulaItem");
            formulaParent = GetGo("formulaItemParent").transform as RectTransform;

            // Reads slots 1 and 2, so at least three material slots are required.
            pos = materialGood[1].transform.localPosition;
            offest = materialGood[2].transform.localPosition.x - pos.x;

            goCount1 = GetGo("goCoun1");
            goCount2 = GetGo("goCoun2");
            goCount3 = GetGo("goCoun3");

            InitBtnHaveSound("btnMeridianClick", BtnMeridianClick);
            InitBtnHaveSound("btnAddNum", BtnAddClick);
            InitBtnHaveSound("btnCutNum", BtnCutClick);
            InitBtnHaveSound("btnSureFormula", BtnSureClick);

            MonoSingleton<QNetMng>.Instance.AddEvent(QNetName.CallBack.TransmuteRes, ResTransmute);
        }

        public void End() {
            MonoSingleton<QNetMng>.Instance.RemoveEvent(QNetName.CallBack.TransmuteRes, ResTransmute);
        }

        public void UpdateInfo(eHeroMaiType _Type, int _Inde, TplFormula _Formula, int _Num) {
            formulaCount = _Num;
            tarFormulaId = _Formula.id;
            gameObject.SetActive(true);

            texMeridianName.text = QLangeage.GetMaiStr(_Type, _Inde);

            // Clearing first makes BtnScrowItem miss the formula, so it restarts the chain with
            // that formula as the only, target entry.
            curAllFormula.Clear();

            UpdateGoodUIPos(_Formula.GetMaterialNum());

            BtnScrowItem(_Formula);
        }

        public void HideInfo() {
            gameObject.SetActive(false);
        }

        private void SelfUpdateInfo(TplFormula _Formula) {
            curFormula = _Formula;
            texFormulaName.text = curFormula.name;

            // Example: the chain has two entries and the target needs 3 of the second formula's
            // product per craft; with formulaCount 2, the second formula is shown with 6 crafts.
            wangNum = GetWantNum() * formulaCount;
            UpdateFormulaScroll();


            listGood = GetNeedGood(curFormula);
            UpdateNum();
        }

        private void ResTransmute(JToken _Token) {
            // Replies that arrive while this view is hidden are ignored.
            if(!gameObject.activeSelf) {
                return;
            }

            int res = (int)_Token["Result"];
            Singleton<QWaitSerUIMng>.Instance.Hide();
            // On success, the same formula is redrawn so the owned/needed counts pick up the
            // player's new stock.
            if (res == 1) {
                SelfUpdateInfo(curFormula);
            }
            else {
                MonoSingleton<QMoveInfoMng>.Instance.ShowInfo(QLangeage.GetStr(QLangeage.Formula_Fail));
            }
        }

        private void UpdateNum() {
            formulaUI.ShowInfo(curFormula);
            texWangNum.text = "合成" + QTool.ChangeStrColor(wangNum, "#FFFFFFFF") + "个";
            int length = listGood.Count;
            for (int i = 0; i < length; i++) {
                // The needed count is the per-craft quantity times the craft count, e.g. 2 per
                // craft with wangNum 5 gives 10; the slot text turns red when the player owns
                // fewer.
                int num = wangNum * curFormula.GetMaterialNum(i);
                JsonItemModel good = listGood[i];
                JsonItemModel playerGood = Singleton<GamePlayerMng>.Instance.GetGood(good.Tid);
                int playerNum = playerGood == null ? 0 : playerGood.Num;

                good.SetNumStr((playerNum) + "/" + num);

                materialGood[i].ShowInfo(good);
                Color col = (num <= playerNum ? Color.white : Color.red);
                materialGood[i].SetTexColor(col);
                names[i].text = good.GetGoodName();
            }
        }

        /// <summary>
        /// Only materials of type 1 become items; type 0 and other types are skipped, so the list
        /// can hold fewer than three entries.
        /// </summary>
        private List<JsonItemModel> GetNeedGood(TplFormula _Info) {
            List<JsonItemModel> goods = new List<JsonItemModel>();
            for (int i = 0; i < 3; i++) {
                int type = _Info.GetMaterialType(i);
                int[] tar = _Info.GetMaterialInfo(i);

                if (type != 0) {
                    if (type == 1) {
                        JsonItemModel tarGood = GetNeedGood(type, tar, 1);
                        goods.Add(tarGood);
                    }
                }
            }
            return goods;
        }

        /// <summary>
        /// Builds an item from [item id, count], with the count scaled by _Power; any type other
        /// than 1 returns null.
        /// </summary>
        private JsonItemModel GetNeedGood(int _Type, int[] _Info, int _Power) {
            JsonItemModel goodModel = null;
            if (_Type == 1) {
                goodModel = new JsonItemModel(_Info[0], _Info[1] * _Power);
            }
            return goodModel;
        }

        /// <summary>
        /// Reuses item views: it creates the missing ones from the prefab, hides the surplus ones,
        /// then fills one view per chain entry.
        /// </summary>
        private void UpdateFormulaScroll() {
            int needItemNum = curAllFormula.Count;
            int itemUINum = listItemUI.Count;
            if (itemUINum < needItemNum) {
                for (int i = itemUINum; i < needItemNum; i++) {
                    FormulaItemUICtr itemUI = GameObject.Instantiate(prefabFormulaItem, formulaParent).GetComponent<FormulaItemUICtr>();
                    itemUI.Init(BtnScrowItem);
                    listItemUI.Add(itemUI);
                }
            } else if(needItemNum < itemUINum) {
                for (int i = needItemNum; i < itemUINum; i++) {
                    listItemUI[i].HideInfo();
                }
            }
            for (int i = 0; i < needItemNum; i++) {
                listItemUI[i].ShowInfo(curAllFormula[i]);
            }

            // Width is 70 per entry plus 10, e.g. 3 entries give 220; the list is then moved back
            // to its start.
            formulaParent.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, needItemNum * 70 + 10);

            formulaParent.localPosition = Vector3.zero;
        }

        /// <summary>
        /// Handles a click on a scroll entry, and also the first call from UpdateInfo.
        /// </summary>
        private void BtnScrowItem(TplFormula _Formula) {
            int idx = -1;
            int count = curAllFormula.Count;
            for (int i = 0; i < count; i++) {
                TplFormula oldFormula = curAllFormula[i];
                if (oldFormula.Equals(_Formula)) {
                    idx = i;
                    break;
                }
            }
            if (idx != -1) {
                // Drops every entry after the clicked one, e.g. 4 entries with the click at index
                // 1 removes 2 and leaves the clicked formula last.
                for (int i = count - idx - 1; 0 < i; i--) {
                    curAllFormula.RemoveAt(curAllFormula.Count - 1);
                }
            }
            else {
                // A formula that is not in the chain starts a new chain with itself as the only
                // entry.
                curAllFormula.Clear();
                curAllFormula.Add(_Formula);
            }

            SelfUpdateInfo(_Formula);
        }

        /// <summary>
        /// Looks up a formula that yields the clicked item and shows it, adding it to the chain
        /// unless it is already there; items with no such formula do nothing.
        /// </summary>
        private void BtnSelectGood(GoodUICtr _Good) {
            JsonItemModel model = _Good.info as JsonItemModel;
            if (model != null) {
                TplListCtr<TplFormula> formulaALl = MonoSingleton<TplTool>.Instance.GetTplList(eTplType.Formula) as TplListCtr<TplFormula>;
                TplFormula needFormula = formulaALl.GetCanFormula(model.Tid);
                if (needFormula != null) {
                    if (!curAllFormula.Contains(needFormula)) {
                        curAllFormula.Add(needFormula);
                    }
                    SelfUpdateInfo(needFormula);
                }
            }
        }

        private void BtnAddClick() {
            wangNum += 1;
            UpdateNum();
        }

        private void BtnCutClick() {
            wangNum -= 1;
            if (wangNum <= 1) {
                wangNum = 1;
            }
            UpdateNum();
        }

        /// <summary>
        /// Sends the formula id and, for each material, [item id, per-craft count × wangNum]; the
        /// wait overlay stays up until ResTransmute hides it.
        /// </summary>
        private void BtnSureClick() {
            Singleton<QWaitSerUIMng>.Instance.Show();
            int length = listGood.Count;
            int[][] addGood = new int[length][];
            for (int i = 0; i < length; i++) {
                JsonItemModel cur = listGood[i];
                addGood[i] = new int[2];
                addGood[i][0] = cur.Tid;
                addGood[i][1] = curFormula.GetMaterialNum(i) * wangNum;
            }
            var formula = new { FormulaId = curFormula.id, Material1 = addGood, Material2 = new int[0] };
            MonoSingleton<QNetMng>.Instance.RequreInfo(QNetName.Requre.TransmuteReq, formula);
        }

        private void BtnMeridianClick() {
            // Hands control back to the owning panel, whose UpdateMeridian shows the meridian view
            // again.
            delBack();
        }

        /// <summary>
        /// Places the slots around pos, the middle slot's original position. Example with pos.x 0
        /// and offest 100: one material sits at 0, two sit at -70 and 70, and three sit at -100, 0
        /// and 100. Any count other than 1 or 2 uses the three-slot layout.
        /// </summary>
        private void UpdateGoodUIPos(int _Count) {
            if (_Count == 1) {
                materialGood[0].transform.localPosition = pos;
                materialGood[1].ShowHide(false);
                materialGood[2].ShowHide(false);
            }
            else if (_Count == 2) {
                Vector3 tarPos = pos - Vector3.right * offest * 0.7f;
                materialGood[0].transform.localPosition = tarPos;
                tarPos = pos + Vector3.right * offest * 0.7f;
                materialGood[1].transform.localPosition = tarPos;

                materialGood[1].ShowHide(true);
                materialGood[2].ShowHide(false);
            }
            else {
                for (int i = 0; i < 3; i++) {
                    materialGood[i].ShowHide(true);
                }
                Vector3 tarPos = pos - Vector3.right * offest;
                materialGood[0].transform.localPosition = tarPos;
                materialGood[1].transform.localPosition = pos;
                tarPos = pos + Vector3.right * offest;
                materialGood[2].transform.localPosition = tarPos;
            }

            // Exactly one count marker is shown for counts 1 to 3; any other count hides all
            // three.
            goCount1.SetActive(_Count == 1);
            goCount2.SetActive(_Count == 2);
            goCount3.SetActive(_Count == 3);

            // Each name is moved in world space to its slot's x and is shown only for slots in
            // use.
            for (int i = 0; i < names.Length; i++) {
                Vector3 pos = names[i].transform.position;
                pos.x = materialGood[i].transform.position.x;
                names[i].transform.position = pos;
                if (i < _Count) {
                    names[i].gameObject.SetActive(true);
                }
                else {
                    names[i].gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Walks from the last chain entry back to the target formula, multiplying at each step by
        /// the earlier formula's need for the later formula's product. Example: for chain [target,
        /// B, C], where the target needs 3 of B's product and B needs 2 of C's product, the result
        /// is 6. The chain must be non-empty; with the target last, the result is 1.
        /// </summary>
        private int GetWantNum() {
            int res = 1;
            int idx = curAllFormula.Count - 1;
            TplFormula t;
            TplFormula cur = null;
            t = curAllFormula[idx];
            
            int idxLength = 0;//避免极端错误
            while (t.id != tarFormulaId || 10 < idxLength) {
                idxLength++;
                idx--;
                cur = curAllFormula[idx];
                res *= cur.GetNumByMaterialId(t.GetProductId());
                t = cur;
            }
            // A walk of more than 10 steps resets the multiplier to 1.
            if(10 < idxLength) {
                res = 1;
            }

            return res;
        }
    }
}
