/*
 * Drives a two-button rotating display for exploration events and robot subsystems. ExploreReq or
 * EnterRobotSys sets the mode and starts a DOTween sequence that turns a pivot and grows the
 * incoming button. In exploration mode, ExploreRes later fills that button from the server reply.
 * Clicking either button sends a battle or award request for the stored event, or opens the stored
 * subsystem. When the sequence ends, a negative value stored by APAnim rises and fades as a popup.
 * Init must run before any other call, and End removes the network listener that Init added.
 */
using DG.Tweening;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace JiangHu
{
    public class ExploreUICtr : QUIBase
    {
        #region 参数
        //事件窗口信息
        JsonExploreEventModel model;

        Button btn0Info;
        Button btn1Info;

        //旋转节点
        Transform traRotate;

        //是否向左转
        bool isLeft;

        //是否正在转动
        public bool isAniming;

        /// <summary>
        /// None means exploration mode; any other value makes both buttons open that robot
        /// subsystem instead of sending exploration requests.
        /// </summary>
        private eRobotSys type = eRobotSys.None;

        //改变值
        private int change;

        /// <summary>
        /// Popup root, label and icon, all supplied by Init; AnimFinsh resets and animates them.
        /// </summary>
        private GameObject goApAnim;
        private Text texApAnim;
        private Image imgApAnim;

        /// <summary>
        /// Start position of the popup root, captured in Init, so each popup restarts from the same
        /// place.
        /// </summary>
        private Vector3 pos = Vector3.zero;
        #endregion
        //最小缩放值
        float minScale = 0.5f;

        /// <summary>
        /// Must run first: it binds both buttons to BtnExplore, finds the rotation pivot,
        /// subscribes ExploreRes and records the popup start position.
        /// </summary>
        public void Init(GameObject _Go, Image _Img, Text _TexAp)
        {
            goApAnim = _Go;
            imgApAnim = _Img;
            texApAnim = _TexAp;

            btn0Info = InitBtnHaveSound("btnNowInfo", BtnExplore);
            btn1Info = InitBtnHaveSound("btnLeftInfo", BtnExplore);
            traRotate = GetTra("traRotatePoint");


            MonoSingleton<QNetMng>.Instance.AddEvent(QNetName.CallBack.ExploreRes, ExploreRes);

            pos = goApAnim.transform.localPosition;
            // Comes last because it touches the buttons and the popup assigned just above.
            Hide();
        }



        /// <summary>
        /// Pairs with the AddEvent in Init.
        /// </summary>
        public void End()
        {
            MonoSingleton<QNetMng>.Instance.RemoveEvent(QNetName.CallBack.ExploreRes, ExploreRes);
        }

        /// <summary>
        /// Clears isAniming and hides everything, but does not kill a running sequence, which still
        /// clears the flag and calls AnimFinsh on completion.
        /// </summary>
        public void Hide()
        {
            isAniming = false;

            btn0Info.gameObject.SetActive(false);
            btn1Info.gameObject.SetActive(false);
            goApAnim.SetActive(false);
        }

        /// <summary>
        /// Rotation starts at once, while the target image waits for ExploreRes; resetting type to
        /// None makes clicks use the event logic.
        /// </summary>
        public void ExploreReq()
        {
            MonoSingleton<QNetMng>.Instance.RequreInfo(QNetName.Requre.ExploreReq);

            type = eRobotSys.None;

            DoAnim();
        }


        /// <summary>
        /// Expedition loads the "yuanzheng" sprite and every other subsystem loads "biwu", both
        /// drawn in color on the button DoAnim just selected.
        /// </summary>
        public void EnterRobotSys(eRobotSys _Sys)
        {
            type = _Sys;

            DoAnim();

            string name = type == eRobotSys.Expedition ? "yuanzheng" : "biwu";
            Sprite spr = QLoad.LoadSprite(eABType.RobotSprite, name);
            SetTarGetInfo(spr, true);
        }

        /// <summary>
        /// Only stores the value; AnimFinsh shows it after the next sequence completes and only
        /// when negative, e.g. -5 displays "-5".
        /// </summary>
        public void APAnim(int _Change)
        {
            change = _Change;
        }

        /// <summary>
        /// DoRotate reads isLeft before the flip and SetTarGetInfo after it, with opposite
        /// mappings, so both act on one button: false rotates to -angleDao and scales btn1Info,
        /// then true selects btn1Info.
        /// </summary>
        private void DoAnim()
        {
            isAniming = true;
            DoRotate();
            isLeft = !isLeft;


            MonoSingleton<QEventSingleton>.Instance.RunEvent(QEventName.robotStartRotate);
        }

        private void ExploreRes(JToken _Token)
        {
            // Expects an ExploreInfo object; the local shadows the field, which ShowInfo then
            // sets.
            JsonExploreEventModel model = _Token["ExploreInfo"].ToObject<JsonExploreEventModel>();
            ShowInfo(model);
        }

        private void ShowInfo(JsonExploreEventModel _Model)
        {
            model = _Model;
            Sprite spr = QLoad.LoadSprite(eABType.RobotSprite, GetExploreName(_Model.EventType));
            // EventType 0 gets the no-color material; types 1 to 3 also get named sprites.
            SetTarGetInfo(spr, _Model.EventType != 0);
        }

        private void SetTarGetInfo(Sprite _Spr, bool _HaveColor)
        {
            // A null material puts the Image back on its default material.
            Material mat = _HaveColor?null:MaterialTool.GetMaterial(eCustomMaterial.Mat_NoColor);
            Button btn = isLeft ? btn1Info : btn0Info;
            btn.image.material = mat;
            btn.image.sprite = _Spr;
            btn.image.SetNativeSize();
            // The button stays hidden when the sprite is null.
            btn.gameObject.SetActive(_Spr != null);
        }

        /// <summary>
        /// Event types 1 to 3 map to sprite names; any other value, including 0, returns an empty
        /// string.
        /// </summary>
        private string GetExploreName(int _Type)
        {
            string res = string.Empty;
            switch (_Type)
            {
                case 1:
                    res = "manhuang";
                    break;
                case 2:
                    res = "jijia";
                    break;
                case 3:
                    res = "biwu";
                    break;
            }
            return res;
        }

        /// <summary>
        /// In exploration mode, types 1 and 3 request a battle and type 2 claims an award; with no
        /// event yet, or any other type, nothing happens.
        /// </summary>
        void BtnExplore()
        {
            if (type == eRobotSys.None)
            {
                if (model == null) return;
                switch (model.EventType)
                {
                    case 1:
                    case 3:
                        MonoSingleton<QNetMng>.Instance.RequreInfo(QNetName.Requre.ExploreBattleReq);
                        break;
                    case 2:
                        MonoSingleton<QNetMng>.Instance.RequreInfo(QNetName.Requre.GetExploreAwardReq);
                        break;
                }
            }
            else
            {
                MonoSingleton<RobotMng>.Instance.OpenSys(type);
            }
        }

        /// <summary>
        /// Rotates the pivot linearly to 0 or -angleDao over rotateTimer, then grows the chosen
        /// button from minScale to 1 over scaleTimer; only after both does it clear isAniming and
        /// call AnimFinsh.
        /// </summary>
        private void DoRotate()
        {
            float angle = isLeft ? 0 : -RobotBgUICtr.angleDao;
            Transform tra = isLeft ? btn0Info.transform : btn1Info.transform;
            tra.localScale = Vector3.one * minScale;
            isAniming = true;
            Sequence mySequence = DOTween.Sequence();

            Tweener tweenerRotate = traRotate.DOLocalRotate(Vector3.forward * angle, RobotBgUICtr.rotateTimer).SetEase(Ease.Linear);
            mySequence.Append(tweenerRotate);
            Tweener tweenerScale = tra.DOScale(1, RobotBgUICtr.scaleTimer).SetEase(Ease.Linear);
            mySequence.Append(tweenerScale);

            mySequence.OnComplete(() =>
            {
                isAniming = false;

                AnimFinsh();
            });

        }

        private void AnimFinsh()
        {
            if (change < 0)
            {
                // Colors go back to opaque white because the previous popup faded them to zero
                // alpha.
                goApAnim.SetActive(true);
                goApAnim.transform.localPosition = pos;
                texApAnim.color = Color.white;
                imgApAnim.color = Color.white;
                texApAnim.text = change.ToString();
                // The target local Y is a share of screen height, e.g. a height of 1080 with a
                // topScale of 0.3 gives 324.
                float angle = Screen.height *QMoveInfoMng.topScale;
                
                // After the eased rise, a dummy tween counting from 0 to 10 over showTime only
                // holds the popup; then the icon and text fade together, and the root hides when
                // the text fade ends.
                goApAnim.transform.DOLocalMoveY(angle, QMoveInfoMng.moveTimer).SetEase(Ease.InCubic).OnComplete(()=> {
                    int tempCount = 0;//记慢移动次数
                    DOTween.To(() => tempCount, x => tempCount = x, 10, QMoveInfoMng.showTime).SetEase(Ease.Linear).OnComplete(() =>{

                        imgApAnim.DOFade(0,QMoveInfoMng.disTimer).SetEase(Ease.Linear);
                        texApAnim.DOFade(0, QMoveInfoMng.disTimer).SetEase(Ease.Linear).OnComplete(()=> {

                            goApAnim.SetActive(false);
                        });
                    });
                });
            }
        }
    }
}
