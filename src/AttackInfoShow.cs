/*
 * Shows one row describing an enemy's upcoming action. Init caches the icon and two text fields
 * and must run before ShowInfo. ShowInfo activates the row, loads an icon for the action code,
 * picks a fixed description for codes 1 to 7, and shows the numeric value only for codes 1 and 6.
 * Hide deactivates the row so it can be reused.
 */
using UnityEngine.UI;

namespace JiangHu
{
    public class AttackInfoShow : QUIBase
    {
        private Image imgInfo;

        private Text texInfo;

        private Text texNum;

        public void Init()
        {
            imgInfo = GetImg("imgAtk");
            texInfo = GetTex("texInfo");
            texNum = GetTex("texNum");
        }

        public void ShowInfo(int _Info, int _Value)
        {
            base.gameObject.SetActive(true);
            // The sprite name is the prefix plus the code, so code 3 loads "npcActionState3".
            // SetNativeSize then sizes the image to that sprite.
            imgInfo.sprite = QLoad.LoadSprite(eABType.DreamSprite, "npcActionState" + _Info);
            imgInfo.SetNativeSize();
            string text = string.Empty;
            // Codes outside 1 to 7 match no case and leave the description empty.
            switch (_Info)
            {
                case 1:
                    text = "敌人将对你造成伤害";
                    break;
                case 2:
                    text = "敌人将获得护甲";
                    break;
                case 3:
                    text = "敌人将恢复气血";
                    break;
                case 4:
                    text = "敌人将施放增益效果";
                    break;
                case 5:
                    text = "敌人将施放减益效果";
                    break;
                case 6:
                    text = "在计数结束后，敌人将有特殊行动";
                    break;
                case 7:
                    text = "敌人的行为未知";
                    break;
            }
            texInfo.text = text;
            texNum.text = _Value.ToString();
            // The value text is always written but is visible only for codes 1 and 6. For example,
            // code 2 with value 5 sets "5" and hides it.
            texNum.enabled = (_Info == 1 || _Info == 6);
        }

        public void Hide()
        {
            base.gameObject.SetActive(false);
        }
    }
}
