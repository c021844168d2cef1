/*
 * Skill detail popup. Enter reads the skill id from the first argument and loads its icon by the
 * id's text. It then fills name, type, energy cost, trigger timing and description from the skill
 * template.
 */
using UnityEngine;
using UnityEngine.UI;

namespace JiangHu
{
    /// <summary>
    /// 技能界面
    /// </summary>
    public class RobotSkillUICtr : QUIPanel
    {
        /// <summary>
        /// 技能图标
        /// </summary>
        private Image imgSkill;
        /// <summary>
        /// 技能名
        /// </summary>
        private Text texName;
        /// <summary>
        /// 技能类型
        /// </summary>
        private Text texType;
        /// <summary>
        /// 能量消耗
        /// </summary>
        private Text texUse;
        /// <summary>
        /// 技能发动时机
        /// </summary>
        private Text texTimer;
        /// <summary>
        /// 技能描述
        /// </summary>
        private Text texDesc;

        /// <summary>
        /// 初始化
        /// </summary>
        public override void Init()
        {
            base.Init();
            imgSkill = GetImg("imgSkillInfo");
            texName = GetTex("texName");
            texType = GetTex("texType");
            texUse = GetTex("texUse");
            texTimer = GetTex("texTime");
            texDesc = GetTex("texDesc");
        }

        /// <summary>
        /// 打开
        /// </summary>
        /// <param name="_Arg">参数串</param>
        public override void Enter(params object[] _Arg)
        {
            base.Enter(_Arg);
            // _Arg[0] must be a boxed int, like the one RobotSkillItem passes; any other boxed
            // type throws InvalidCastException at this cast.
            int skillId = (int)_Arg[0];
            imgSkill.sprite = QLoad.LoadSprite(eABType.RobotSpriteSkill, skillId.ToString());
            TplRobotSkill tpl = TplRobotSkill.GetTpl(skillId);
            // The level suffix is always Lv.1, whatever the skill.
            texName.text = tpl.GetName() + "Lv.1";
            texType.text = "技能类型:" + tpl.GetSkillType();
            texUse.text = "能量消耗:" + tpl.GetUse();
            texTimer.text = "发动时机:" + tpl.GetTimer();
            texDesc.text = "技能效果:" + tpl.GetDesc();
        }
    }
}
