/*
 * One skill slot: Show fills the button with the icon named by a positive skill id or hides the
 * slot, and a click opens the skill detail panel with that id.
 */
using UnityEngine;
using UnityEngine.UI;

namespace JiangHu
{
    /// <summary>
    /// 技能栏脚本
    /// </summary>
    public class RobotSkillItem : QUIBase
    {
        /// <summary>
        /// 技能ID
        /// </summary>
        private int skillId;
        /// <summary>
        /// 按钮
        /// </summary>
        private Button btnSkill;

        /// <summary>
        /// 初始化
        /// </summary>
        public void Init()
        {
            btnSkill = InitBtnHaveSound("btnSkill", BtnSkillClick);
        }

        /// <summary>
        /// 显示技能栏
        /// </summary>
        /// <param name="_Id">技能ID</param>
        public void Show(int _Id)
        {
            // Zero or negative ids hide the slot, and skillId then keeps its previous value.
            if (0 < _Id)
            {
                skillId = _Id;
                // The sprite name is the id's decimal text; for example, id 14 loads "14".
                btnSkill.image.sprite = QLoad.LoadSprite(eABType.RobotSpriteSkill, skillId.ToString());
                btnSkill.gameObject.SetActive(true);
            }
            else
            {
                Hide();
            }
        }

        /// <summary>
        /// 隐藏技能栏
        /// </summary>
        public void Hide()
        {
            btnSkill.gameObject.SetActive(false);
        }

        /// <summary>
        /// 技能按钮
        /// </summary>
        private void BtnSkillClick()
        {
            // skillId is passed as a boxed int, which RobotSkillUICtr.Enter reads back with an int
            // cast.
            MonoSingleton<QUISingleton>.Instance.OpenPopupNormal(eABType.uiprefab_robot, QUIName_Robot.RobotSkillUICtr.ToString(), skillId);
        }
    }
}
