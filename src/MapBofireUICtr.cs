/*
 * Runs a one-button map event: the click calls OpBofire(true) on the dream player manager, marks
 * the event finished and hands control back to the map through a black-screen transition.
 */
namespace JiangHu {
    using UnityEngine;

    public class MapBofireUICtr : MapEventUICtr {
        
        protected override TplMapEvent GetCurTpl() {
            return TplMapEvent.GetTpl(5);
        }
        
        public override void Init() {
            base.Init();
            this.InitBtnHaveSound("btnOne", this.BtnOneClick);
        }
        
        private void BtnOneClick() {
            Singleton<DreamPlayerMng>.Instance.OpBofire(true);
            eventData.SetState(eMapEventState.FinshSusNoClick);
            // FinshMapEvent is passed as the Hide callback rather than called directly, so the map
            // event is closed through the black overlay's hide call.
            MonoSingleton<BlackMng>.Instance.Show(false);
            MonoSingleton<BlackMng>.Instance.Hide(MonoSingleton<DreamMapMng>.Instance.FinshMapEvent);
        }
    }
}
