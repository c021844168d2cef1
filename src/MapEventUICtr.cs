/*
 * Base panel for map events. Init looks up the shared widgets, starts looping tweens, and records
 * the original alpha of the info graphics and the start position of the moving object. UpdateInfo
 * stores the tile's data, seeds a random from floor seed and tile position, and fills the
 * description. WriteEffectAnim types the description out and then fades the options back in.
 * Subclasses pick a template through GetCurTpl, create option slots with SetSelectItemCount, and
 * fill them with UpdateSelectItem. Slot clicks are routed to the overridable SelectClick.
 */
namespace JiangHu {
    using System;
    using DG.Tweening;
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.UI;

    public class MapEventUICtr : QUIPanel {
        
        protected MapItemData data;
        
        protected MapEventData eventData;
        
        protected Text texDesc;
        
        private Image imgAnim;
        
        protected RectTransform traAllItem;
        
        protected TplMapEvent map;
        
        protected System.Random random;
        
        /// <summary>
        /// Parallel to itemsFadeAlpha: entry i holds the original alpha of graphic i, so that
        /// ItemsFadeAnim can fade it back to that alpha.
        /// </summary>
        private List<UnityEngine.UI.Graphic> itemsFades;
        
        private List<float> itemsFadeAlpha;
        
        protected Button btnExtraEquip;
        
        protected Button btnExtraCard;
        
        private Image imgUp;
        
        /// <summary>
        /// Local position of GetMoveGo captured in Init. ItemsFadeAnim returns the object to this y
        /// before sliding it up again.
        /// </summary>
        private Vector3 moveLocalPos = Vector3.zero;
        
        protected GameObject goImg;
        
        private TypeWriterEffect writerEffect;
        
        /// <summary>
        /// X position of the option row, indexed by visible option count minus one. One option sits
        /// at 320, two at 230, three at 120 and four at 17.
        /// </summary>
        private int[] posOffest = new int[] {
                320,
                230,
                120,
                17};
        
        private int maxLength = 4;
        
        /// <summary>
        /// Number of slots actually created, capped at maxLength. The loops in UpdateSelectItem and
        /// SetSelectItemCount stay below this bound.
        /// </summary>
        protected int uilength;
        
        protected List<MapSelectItemUICtr> arrayUICtr;
        
        /// <summary>
        /// Holds the row's position captured after slots are created. Only x is rewritten by
        /// UpdateItemPos, so y and z are kept.
        /// </summary>
        private Vector3 oldPos = Vector3.zero;
        
        public override void Init() {
            base.Init();
            // Clicking the content background skips the typewriter animation to its end.
            Button btnMask = this.InitBtnHaveSound("imgContentBg", this.BtnEndDescAnim);
            this.goImg = btnMask.gameObject;
            this.btnExtraEquip = this.InitBtnHaveSound("btnExtraEquip", this.BtnEquipClick);
            this.btnExtraCard = this.InitBtnHaveSound("btnExtraCard", this.BtnCardClick);
            texDesc = this.GetTex("TexMainDesc");
            if ((null != texDesc)) {
                texDesc.fontSize = 25;
                texDesc.supportRichText = true;
            }
            // GetCurTpl is virtual, so each subclass's template is loaded here and later used by
            // GetSelectDescInfo.
            map = GetCurTpl();
            imgAnim = this.GetImg("imgAnim");
            if ((null != imgAnim)) {
                imgAnim.material = MaterialTool.GetMaterial(eCustomMaterial.Addtive);
                // An alpha loop to 0.2 over 2 seconds with infinite yoyo gives a steady pulse.
                imgAnim.DOFade(0.2f, 2).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
            }
            imgUp = this.GetImg("imgUp");
            if ((null != imgUp)) {
                Vector3 upPos = imgUp.transform.localPosition;
                float y = upPos.y;
                // Bobs the up arrow 10 units up and back every 0.4 seconds, indefinitely.
                imgUp.transform.DOLocalMoveY((y + 10), 0.4f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
            }
            traAllItem = (this.GetTra("AllItem") as RectTransform);
            if ((null != traAllItem)) {
                this.itemsFades = new List<UnityEngine.UI.Graphic>();
                // Fade targets come from GetGoInfo, which can differ from traAllItem in
                // subclasses. The fade lists are built only when an "AllItem" transform exists.
                RectTransform flag = (this.GetGoInfo().transform as RectTransform);
                flag.GetCom<Graphic>(itemsFades);
                this.itemsFadeAlpha = new List<float>();
                for (int i = 0; (i < itemsFades.Count); i = (i + 1)) {
                    // Alphas are read once here, so later colour changes to these graphics are not
                    // restored by ItemsFadeAnim.
                    itemsFadeAlpha.Add(itemsFades[i].color.a);
                }
            }
            if ((null != GetMoveGo())) {
                moveLocalPos = GetMoveGo().transform.localPosition;
            }
        }
        
        protected virtual GameObject GetGoInfo() {
            if ((null != traAllItem)) {
                return traAllItem.gameObject;
            }
            return null;
        }
        
        protected virtual GameObject GetMoveGo() {
            if ((null != traAllItem)) {
                return traAllItem.gameObject;
            }
            return null;
        }
        
        protected void ShowOrHideAnimInfo(bool _Show) {
            // No null check: subclasses that call this need GetGoInfo to return an object.
            GetGoInfo().gameObject.SetActive(_Show);
        }
        
        protected virtual void WordAnimEnd() {
            if ((null != imgUp)) {
                imgUp.gameObject.SetActive(false);
            }
            this.ItemsFadeAnim(true);
        }
        
        public virtual void UpdateInfo(MapItemData _Data) {
            data = _Data;
            eventData = data.EventData;
            // Seed is floor seed + 3·X + 2·Y. For example, a tile at (2,5) adds 6 + 10 = 16, so
            // reopening the same tile on the same floor gives the same seed.
            long seed = (MonoSingleton<DreamMapMng>.Instance.Info.GetFloorSeed() + ((data.Pos.X * 3) + (data.Pos.Y * 2)));
            random = QTool.GetRandom(seed);
            UpdateDescInfo();
        }
        
        /// <summary>
        /// Fades the options out and hides the info object, then retypes the text already in
        /// texDesc. When typing finishes, the info object is shown again and WordAnimEnd fades the
        /// options back in.
        /// </summary>
        public virtual void WriteEffectAnim() {
            if ((null != imgUp)) {
                imgUp.gameObject.SetActive(true);
            }
            ShowOrHideAnimInfo(false);
            this.ItemsFadeAnim(false);
            // The text must be read before it is cleared, because the typewriter receives it as
            // its target string.
            string value = texDesc.text;
            texDesc.text = string.Empty;
            if ((null != writerEffect)) {
                // A running typewriter is stopped with EndAnim(false) before a new one replaces
                // the reference.
                writerEffect.EndAnim(false);
            }
            writerEffect = TypeWriterEffect.DoText(texDesc, value, () => {
                        this.ShowOrHideAnimInfo(true);
                        this.WordAnimEnd();
                    });
        }
        
        protected virtual void UpdateDescInfo() {
            string desc = string.Empty;
            if ((null != eventData.ListDesc)) {
                // Uses UnityEngine.Random, not the seeded random, so the description may vary
                // between openings of the same tile. The max of Range is exclusive, which keeps
                // the index within the list.
                desc = eventData.ListDesc[UnityEngine.Random.Range(0, eventData.ListDesc.Count)];
            }
            texDesc.text = desc;
        }
        
        public MapSelectItemUICtr GetFirstItem() {
            if ((0 < uilength)) {
                // Returns null when no slots exist.
                return arrayUICtr[0];
            }
            return null;
        }
        
        /// <summary>
        /// Loads the MapSelectItemUICtr prefab and instantiates it under traAllItem once per slot,
        /// up to maxLength. It then records the row position and places the row for the full slot
        /// count.
        /// </summary>
        private void InitSelectItemCount(int _Count) {
            arrayUICtr = new List<MapSelectItemUICtr>();
            uilength = _Count;
            if ((maxLength < uilength)) {
                uilength = maxLength;
            }
            for (int i = 0; (i < uilength); i = (i + 1)) {
                GameObject go = QLoad.LoadGo(eABType.DreamPrefab, "MapSelectItemUICtr");
                go = GameObject.Instantiate(go, traAllItem);
                MapSelectItemUICtr uiCtr = go.GetComponent<MapSelectItemUICtr>();
                uiCtr.Init();
                uiCtr.ShowOrHideBottom(false);
                arrayUICtr.Add(uiCtr);
            }
            oldPos = traAllItem.localPosition;
            this.UpdateItemPos(uilength);
        }
        
        protected void SetSelectItemCount(int _Count, bool _IsShop = false) {
            InitSelectItemCount(_Count);
            for (int i = 0; (i < uilength); i = (i + 1)) {
                if (_IsShop) {
                    // Both branches hand slot clicks to SelectClick(MapEventSelectData), so
                    // subclasses handle the choice there.
                    arrayUICtr[i].SetBottomClickinfoShop(this.SelectClick);
                }
                else {
                    arrayUICtr[i].SetBottomClickinfoNormal(this.SelectClick);
                }
            }
        }
        
        /// <summary>
        /// This overload passes the caller's effect type and price delegate to each slot. It
        /// rebuilds the layout instead of moving the row through UpdateItemPos.
        /// </summary>
        protected void UpdateSelectItem(List<MapEventSelectData> _SelectData, eMapEventEffectType _Type, Func<MapEventSelectData, int> _DelGetPrice) {
            int length = _SelectData.Count;
            if ((uilength < length)) {
                length = uilength;
            }
            for (int i = 0; (i < length); i = (i + 1)) {
                arrayUICtr[i].ShowInfo(_Type, i, _SelectData[i], _DelGetPrice);
            }
            for (int i = length; (i < uilength); i = (i + 1)) {
                arrayUICtr[i].HideInfo();
            }
            traAllItem.ForceRebuildLayoutImmediate();
        }
        
        protected void UpdateSelectItem(List<MapEventSelectData> _SelectData) {
            // Data beyond the slot count is dropped and unused slots are hidden. For example, 2
            // entries with 4 slots show 2, hide 2 and move the row to x = 230.
            int length = _SelectData.Count;
            if ((uilength < length)) {
                length = uilength;
            }
            for (int i = 0; (i < length); i = (i + 1)) {
                arrayUICtr[i].ShowInfo(i, _SelectData[i], this.GetPrice);
            }
            for (int i = length; (i < uilength); i = (i + 1)) {
                arrayUICtr[i].HideInfo();
            }
            this.UpdateItemPos(length);
        }
        
        protected void UpdateItemPos(int _Index) {
            // _Index must be between 1 and maxLength to stay inside posOffest.
            oldPos.x = posOffest[(_Index - 1)];
            traAllItem.localPosition = oldPos;
        }
        
        protected int GetPrice(MapEventSelectData _Data) {
            // Price grows with each finished use: FinshCount · UseAddScale + UseCount. For
            // example, 2 · 10 + 30 = 50.
            int price = ((eventData.FinshCount * _Data.UseAddScale) + _Data.UseCount);
            return price;
        }
        
        protected bool DealSus(MapEventSelectData _Data) {
            int price = this.GetPrice(_Data);
            bool flag = false;
            // Returns true only when the gold or food deduction succeeds. Any other use type
            // leaves flag false.
            switch (_Data.UseType) {
                case eMapEventUseType.Gold:
                    // The cost is sent as a negative amount. A false result shows the resource's
                    // "not enough" message.
                    flag = MonoSingleton<DreamMapMng>.Instance.OpGoldAnim(-price, 2);
                    if ((false == flag)) {
                        MonoSingleton<QMoveInfoMng>.Instance.ShowInfo((QLangeage.GetStr(QLangeage.Common_Gold) + QLangeage.GetStr(QLangeage.Common_NoEnough)));
                    }
                    break;
                case eMapEventUseType.Food:
                    flag = MonoSingleton<DreamMapMng>.Instance.OpFoodAnim(-price, 2);
                    if ((false == flag)) {
                        MonoSingleton<QMoveInfoMng>.Instance.ShowInfo((QLangeage.GetStr(QLangeage.Common_Food) + QLangeage.GetStr(QLangeage.Common_NoEnough)));
                    }
                    break;
            }
            return flag;
        }
        
        protected MapEventSelectData GetSelecData(string _Desc, int[] _Price, int[,] _Resoult, string _BtnDesc) {
            // Only row 0 of _Resoult is read: column 0 is the effect type and column 1 its power.
            // _Price supplies the use type at index 0, and indices 1 and 2 are passed straight to
            // SetUseInfo.
            int resoultInfo = _Resoult[0, 0];
            int resoultPower = _Resoult[0, 1];
            eMapEventEffectType eType = ((eMapEventEffectType)(resoultInfo));
            MapEventSelectData selectData = new MapEventSelectData().SetTexDescInfo(_Desc).SetEffectType(eType, resoultPower).SetUseInfo(((eMapEventUseType)(_Price[0])), _Price[1], _Price[2]).SetBtnDescInfo(_BtnDesc);
            return selectData;
        }
        
        protected virtual TplMapEvent GetCurTpl() {
            return TplMapEvent.GetTpl(1);
        }
        
        /// <summary>
        /// Empty default: panels that ignore option clicks need not override it.
        /// </summary>
        protected virtual void SelectClick(MapEventSelectData _Data) {
        }
        
        protected virtual void SelectClick(eMapEventEffectType _Type, int _Index, MapEventSelectData _Data) {
        }
        
        protected string GetSelectDescInfo(int _Info) {
            // Looks up option text by index in the template chosen by GetCurTpl.
            string soulDesc = MonoSingleton<MapEventDealMng>.Instance.GetEventNormalSelectDesc(map, _Info);
            return soulDesc;
        }
        
        private void BtnEndDescAnim() {
            if ((null != writerEffect)) {
                writerEffect.EndAnim(true);
            }
        }
        
        private void BtnEquipClick() {
            MonoSingleton<QUISingleton>.Instance.OpenPopupNormal(eABType.Dream, QUIName_Dream.MapEquipPageUICtr.ToString());
        }
        
        private void BtnCardClick() {
            MapCardsPageUICtr.Open(eCardPageType.NormalShow, null, 0);
        }
        
        private void ItemsFadeAnim(bool _Show) {
            // Showing fades each graphic back to its stored alpha over 0.4 seconds. Hiding sets
            // alpha to 0 with zero duration, which is why WriteEffectAnim hides the options
            // instantly.
            float opertiyDown = (_Show) ? 0.4f : 0;
            float opertiyUp = 0;
            List<Graphic> temp = this.itemsFades;
            // The null check covers panels without "AllItem", where the fade lists were never
            // built.
            for (int i = 0; ((null != temp)
                        && (i < temp.Count)); i = (i + 1)) {
                opertiyUp = (_Show) ? itemsFadeAlpha[i] : 0;
                temp[i].DOFade(opertiyUp, opertiyDown).SetEase(Ease.Linear);
            }
            if (_Show) {
                GameObject moveGo = this.GetMoveGo();
                if ((null != moveGo)) {
                    Vector3 localPos = moveGo.transform.localPosition;
                    // The y is reset to the Init position first, so repeated shows slide from the
                    // same spot instead of drifting.
                    localPos.y = moveLocalPos.y;
                    moveGo.transform.localPosition = localPos;
                    Vector3 flag = moveGo.transform.localPosition;
                    float flag2 = flag.y;
                    // The object drops 100 units and then eases back up to its rest y over the
                    // same 0.4 seconds as the fade.
                    moveGo.transform.localPosition = (moveGo.transform.localPosition - (Vector3.up * 100));
                    moveGo.transform.DOLocalMoveY(flag2, opertiyDown).SetEase(Ease.OutCubic);
                }
            }
        }
    }
}
