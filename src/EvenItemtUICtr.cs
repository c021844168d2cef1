/*
 * One row in the dreamland event list. Init caches its two texts, UpdateInfo turns the row on and
 * fills in the event's points and a description based on progress, and HideInfo turns it off so
 * the row can be reused.
 */
namespace JiangHu
{
    using UnityEngine.UI;

    public class EvenItemtUICtr : QUIBase
    {
        private Text texName;
        private Text texPoint;

        /// <summary>
        /// Must run before UpdateInfo, because the texts are only found here.
        /// </summary>
        public void Init()
        {
            texName = GetTex("texName");
            texPoint = GetTex("texPoint");
        }

        public void UpdateInfo(TplDreamlandEvent _Event)
        {
            // The row is turned on again here, because it may have been hidden by a shorter list
            // before.
            gameObject.SetActive(true);
            texPoint.text = _Event.point.ToString();
            int value = Singleton<GamePlayerMng>.Instance.GetDreamlandEventInfoByEvent(_Event);
            texName.text = _Event.GetDesc(value, true);
        }

        public void HideInfo()
        {
            gameObject.SetActive(false);
        }
    }
}
