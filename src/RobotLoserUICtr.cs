/*
 * Shows the defeat popup. Init gathers every Graphic under the panel, and Enter makes them
 * transparent, fades them in over one second and fills the text with one of three preset lines.
 * The confirm button hands control back through RobotMng.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace JiangHu
{
    /// <summary>
    /// 战斗失败界面
    /// </summary>
    public class RobotLoserUICtr : QUIPanel
    {
        /// <summary>
        /// 描述文本
        /// </summary>
        private Text texDesc;
        /// <summary>
        /// 需要渐变的图片
        /// </summary>
        private List<Graphic> info;
        /// <summary>
        /// 描述语句数组
        /// </summary>
        private List<string> infos = new List<string>()
        {
            "在敌人身边连续翻滚了数次后，少年体力不支，中招倒地。", 
            "“哦，糟了！”敌人的示弱声试图骗过少年。少年快步追上前去，结果露出了破绽。", 
            "只见敌人身法如电如风，刹那闪到少年身前，以浑厚内力拍下一掌。一道金光冲天而起，少年的武器落到了地上。"
        };

        /// <summary>
        /// 初始化
        /// </summary>
        public override void Init()
        {
            base.Init();
            InitBtnHaveSound("BtnSure", BtnSureClick);
            texDesc = GetTex("TexDesc");
            info = new List<Graphic>();
            // The list is filled once here and reused on every Enter.
            QExtend.GetCom<Graphic>(transform, info);
        }

        /// <summary>
        /// 打开
        /// </summary>
        /// <param name="_Arg">参数串</param>
        public override void Enter(params object[] _Arg)
        {
            base.Enter(_Arg);

            // Alpha is zeroed first because DOFade tweens from the current value; without this the
            // fade would start from whatever alpha the graphics already had.
            for (int i = 0; i < info.Count; i++)
            {
                Color color = info[i].color; color.a = 0;
                info[i].color = color;
            }

            for (int i = 0; i < info.Count; i++)
            {
                info[i].DOFade(1, 1).SetEase(Ease.Linear);
            }

            texDesc.text = GetDesc();
        }

        /// <summary>
        /// 确认按钮
        /// </summary>
        private void BtnSureClick()
        {
            // Control passes to RobotMng with eRobotSys.None; the panel itself does not close
            // here.
            MonoSingleton<RobotMng>.Instance.OpenSys(eRobotSys.None);
        }

        /// <summary>
        /// 打开UI
        /// </summary>
        public static void Open()
        {
            MonoSingleton<QUISingleton>.Instance.OpenPopupNormal(eABType.uiprefab_robot, QUIName_Robot.RobotLoserUICtr.ToString());
        }

        /// <summary>
        /// 获取随机描述语句
        /// </summary>
        /// <returns>描述语句</returns>
        private string GetDesc()
        {
            // The index comes from QTool.RangeInt given the list count, and the list holds three
            // lines.
            string desc = infos[QTool.RangeInt(infos.Count)];
            return desc;
        }
    }
}
