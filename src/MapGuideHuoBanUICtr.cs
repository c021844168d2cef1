/*
 * Companion guide event popup: while the companion tutorial step is active, the image and info
 * areas are hidden and no event info is drawn; otherwise it shows fixed text and one button that
 * finishes the companion step.
 */
using UnityEngine;
using UnityEngine.UI;

namespace JiangHu
{
    /// <summary>
    /// 新手引导
    /// </summary>
    public class MapGuideHuoBanUICtr : MapEventUICtr
    {
        private Text texOneDesc;
        public MapGuideHuoBanUICtr() : base()
        {
        }
        public override void Init()
        {
            base.Init();

            texOneDesc = GetTex("tex1");
            InitBtnHaveSound("btnOne", BtnOneClick);
        }

        protected override TplMapEvent GetCurTpl()
        {
            eMapEventType _Type = eMapEventType.HuoBanTalk;
            // The template is built on the spot from the HuoBanTalk enum value instead of being
            // loaded by id.
            return new TplMapEvent((int)_Type, _Type.ToString(), _Type);
        }

        protected override void UpdateDescInfo()
        {
            texDesc.text = "少年刚进入幻境便被人拦住，“你又来了，一起努力吧？”对方如是说。";
        }

        public override void UpdateInfo(MapItemData _Data)
        {
            // The same tutorial check is repeated in WriteEffectAnim, so the hidden state is
            // applied again when the text effect plays.
            bool _Need = QGuideManager.Instance.Guiding(QGuideManager.guideXiaoHuoBan, eTplType.Tutorial);
            UpdateState(_Need);
            if (!_Need)
            {
                base.UpdateInfo(_Data);

                texOneDesc.text = "欣然同行";
            }
        }

        public override void WriteEffectAnim()
        {
            bool _Need = QGuideManager.Instance.Guiding(QGuideManager.guideXiaoHuoBan, eTplType.Tutorial);

            UpdateState(_Need);

            if (!_Need)
            {
                base.WriteEffectAnim();
            }
           
        }

        void UpdateState(bool _Need)
        {
            // The image and info objects are shown only when no guide step is running.
            goImg.SetActive(!_Need);
            GetGoInfo().SetActive(!_Need);
        }

        void BtnOneClick()
        {
            DreamMapMng.Instance.FinshHuoBan();
        }
    }
}
