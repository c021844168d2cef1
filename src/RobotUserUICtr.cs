/*
 * Drives one side's stat panel in battle. UpdateInfo keeps the property list and takes its Hp and
 * Mp as maxima, and UpdateChange adds deltas into that list, clamps them and shows floating
 * numbers over the bound spine controller. ShowInfo then redraws every bar and label from the
 * list. Init must run first to bind widgets and slots, and SetCtr must bind a controller before
 * UpdateChange uses it for text and the dead animation.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Spine;

namespace JiangHu
{
    /// <summary>
    /// 战斗角色脚本
    /// </summary>
    public class RobotUserUICtr : QUIBase
    {
        /// <summary>
        /// 攻击图片
        /// </summary>
        private Image imgHp;
        /// <summary>
        /// 头部图片
        /// </summary>
        private Image imgHead;
        /// <summary>
        /// 能量图片
        /// </summary>
        private Image imgPower;
        /// <summary>
        /// 额外血量图片
        /// </summary>
        private Image imgExtraHp;
        /// <summary>
        /// 能量
        /// </summary>
        private Text texPower;
        /// <summary>
        /// 攻击
        /// </summary>
        private Text texHp;
        /// <summary>
        /// 角色名
        /// </summary>
        private Text texName;
        /// <summary>
        /// 额外血量
        /// </summary>
        private Text texExtraHp;
        /// <summary>
        /// 攻击范围
        /// </summary>
        private Text texAtk;
        /// <summary>
        /// 命中
        /// </summary>
        private Text texHit;
        /// <summary>
        /// 暴击
        /// </summary>
        private Text texCrit;
        /// <summary>
        /// 防御
        /// </summary>
        private Text texDef;
        /// <summary>
        /// 速度
        /// </summary>
        private Text texSpeed;
        /// <summary>
        /// 闪避
        /// </summary>
        private Text texDodge;
        /// <summary>
        /// 韧性
        /// </summary>
        private Text texResi;
        /// <summary>
        /// 破防
        /// </summary>
        private Text texPtr;
        /// <summary>
        /// 技能栏列表
        /// </summary>
        private RobotSkillItem[] skills;
        /// <summary>
        /// 最大血量
        /// </summary>
        private int maxHp = 0;
        /// <summary>
        /// 最大能量
        /// </summary>
        private int maxMp = 0;
        /// <summary>
        /// 属性数值
        /// </summary>
        private List<int> prop;
        /// <summary>
        /// spine控制脚本
        /// </summary>
        private QSpineNormalCtr spineCtr;

        /// <summary>
        /// 初始化
        /// </summary>
        public void Init()
        {
            imgHp = GetImg("imgHp");
            imgHead = GetImg("imgHead");
            imgPower = GetImg("imgPower");
            imgExtraHp = GetImg("imgExtraHp");
            texPower = GetTex("texPower");
            texHp = GetTex("texHp");
            texName = GetTex("texName");
            texExtraHp = GetTex("texExtraHp");
            texAtk = GetTex("texAtk");
            texHit = GetTex("texHit");
            texCrit = GetTex("texCrit");
            texDef = GetTex("texDef");
            texSpeed = GetTex("texSpeed");
            texDodge = GetTex("texDodge");
            texResi = GetTex("texResi");
            texPtr = GetTex("texPtr");
            Transform skill = GetTra("skills");
            // The slots are found under "skills" in hierarchy order, and that order decides which
            // slot shows which skill index.
            skills = skill.GetComponentsInChildren<RobotSkillItem>();
            for (int i = 0; i < skills.Length; i++)
            {
                skills[i].Init();
            }
        }

        /// <summary>
        /// 设置模型
        /// </summary>
        /// <param name="_Ctr">动画脚本</param>
        /// <param name="_Skills">技能</param>
        public void SetCtr(QSpineNormalCtr _Ctr, List<int> _Skills)
        {
            spineCtr = _Ctr;
            // A null skill list counts as 0, so every slot hides, and at most six skills are
            // shown. Example: four skills fill slots 0 to 3 and the rest hide.
            int count = _Skills?.Count ?? 0;
            count = Math.Min(count, 6);
            for (int i = 0; i < count; i++)
            {
                skills[i].Show(_Skills[i]);
            }
            for (int i = count; i < skills.Length; i++)
            {
                skills[i].Hide();
            }
        }

        /// <summary>
        /// 更新血量
        /// </summary>
        /// <param name="_CurHp">战斗当前血量</param>
        /// <param name="_MaxHp">角色最大血量</param>
        public void UpdateHp(int _CurHp, int _MaxHp)
        {
            texHp.text = _CurHp + "/" + _MaxHp;
            // Float division makes 45 of 100 fill 0.45 instead of the integer result 0.
            var fill = (float)_CurHp / _MaxHp;
            imgHp.fillAmount = fill;
        }

        /// <summary>
        /// 更新角色头部
        /// </summary>
        /// <param name="_Spr">图标</param>
        public void UpdateHead(Sprite _Spr)
        {
            imgHead.sprite = _Spr;
            // SetNativeSize resizes the head image to match each new sprite.
            imgHead.SetNativeSize();
        }

        /// <summary>
        /// 更新名字
        /// </summary>
        /// <param name="_Str">名字</param>
        public void UpdateName(string _Str)
        {
            texName.text = _Str;
        }

        /// <summary>
        /// 更新能量值
        /// </summary>
        /// <param name="_CurPower">战斗当前能量值</param>
        /// <param name="_MaxPower">角色最大能量值</param>
        public void UpdatePower(int _CurPower, int _MaxPower)
        {
            texPower.text = _CurPower + "/" + _MaxPower;
            // Casting before dividing gives a fractional fill; for example, 30 of 120 gives 0.25.
            imgPower.fillAmount = (float)_CurPower / _MaxPower;
        }

        /// <summary>
        /// 更新属性
        /// </summary>
        /// <param name="_Prop">属性</param>
        public void UpdateInfo(List<int> _Prop)
        {
            // A null or empty list is ignored, leaving the previous values and maxima in place.
            if ((null == _Prop) || (_Prop.Count < 1)) { return; }
            // The list is kept by reference, so SetRobotPer writes into the caller's list.
            prop = _Prop;
            // The maxima are taken once, when the list is bound, and every later clamp uses them.
            maxHp = prop[(int)eRobotProperty.Hp];
            maxMp = prop[(int)eRobotProperty.Mp];
            ShowInfo();
        }

        /// <summary>
        /// 更新属性调整
        /// </summary>
        /// <param name="_Info">调整参数</param>
        public void UpdateChange(List<int> _Info)
        {
            if (null != _Info)
            {
                // The count gates each block: one entry allows the hp change, two add the mp
                // change and three add the extra hp change.
                int count = _Info.Count;
                // 血量调整
                if (0 < count)
                {
                    int hp = _Info[(int)eRobotProperty.Hp];
                    // The delta is added before clamping. Example: max 100, current 90 and delta
                    // +20 give 110; the HUD shows "+20" and the value is clamped to 100.
                    SetRobotPer(eRobotProperty.Hp, hp, false);
                    // A zero delta leaves the text empty, and the empty text is still passed to
                    // the HUD.
                    string damage = string.Empty;
                    if (0 < hp)
                    {
                        damage = "+" + hp.ToString();
                    }
                    else if (hp < 0)
                    {
                        damage = hp.ToString();
                    }
                    ShowHudInfo(spineCtr, damage, true, "#DF9C1BFF");
                    if (maxHp < GetRobotPer(eRobotProperty.Hp))
                    {
                        SetRobotPer(eRobotProperty.Hp, maxHp, true);
                    }
                    // Zero or below pins hp at 0 and plays dead, and that animation's completion
                    // ends the action in RobotBattlingUICtr. Example: 90 with -95 gives -5, which
                    // is set to 0.
                    if (GetRobotPer(eRobotProperty.Hp) <= 0)
                    {
                        SetRobotPer(eRobotProperty.Hp, 0, true);
                        spineCtr.PlayAnim(RobotAnimName.dead, false);
                    }
                }
                // 能量调整
                if (1 < count)
                {
                    int mp = _Info[(int)eRobotProperty.Mp];
                    SetRobotPer(eRobotProperty.Mp, mp, false);
                    string damage = string.Empty;
                    if (0 < mp)
                    {
                        damage = "+" + mp.ToString();
                    }
                    else if (mp < 0)
                    {
                        damage = mp.ToString();
                    }
                    ShowHudInfo(spineCtr, damage, true, "#40ABE5FF");
                    // Energy gets the same upper clamp; below zero it is only raised to 0, with no
                    // animation.
                    if (maxMp < GetRobotPer(eRobotProperty.Mp))
                    {
                        SetRobotPer(eRobotProperty.Mp, maxMp, true);
                    }
                    if (GetRobotPer(eRobotProperty.Mp) < 0)
                    {
                        SetRobotPer(eRobotProperty.Mp, 0, true);
                    }
                }
                // 额外血量调整
                if (2 < count)
                {
                    // Extra hp has a floor of 0 and no upper bound.
                    SetRobotPer(eRobotProperty.ExtraHp, _Info[(int)eRobotProperty.ExtraHp], false);
                    if (GetRobotPer(eRobotProperty.ExtraHp) < 0)
                    {
                        SetRobotPer(eRobotProperty.ExtraHp, 0, true);
                    }
                }
                // 更新界面属性数值
                ShowInfo();
            }
        }

        /// <summary>
        /// 播放伤害飘字
        /// </summary>
        /// <param name="_Ctr">角色动画脚本</param>
        /// <param name="_Info">伤害数字</param>
        /// <param name="_IsNum">是否是数字</param>
        /// <param name="_Color">字体颜色</param>
        public static void ShowHudInfo(QSpineNormalCtr _Ctr, string _Info, bool _IsNum, string _Color)
        {
            // The text is anchored to the controller's transform and raised by half the
            // controller's reported height.
            MonoSingleton<QHudTextMng>.Instance.ShowWordInfo(eHudType.MoveBig, _Info, _Color, _Ctr.transform as RectTransform, _IsNum, Vector3.up * _Ctr.GetHeigth() / 2);
        }

        /// <summary>
        /// 更新属性
        /// </summary>
        private void ShowInfo()
        {
            // 更新血量
            UpdateHp(GetRobotPer(eRobotProperty.Hp), maxHp);
            // 更新能量
            UpdatePower(GetRobotPer(eRobotProperty.Mp), maxMp);
            // 额外血量
            int extraHp = GetRobotPer(eRobotProperty.ExtraHp);
            // The extra hp widgets appear only above zero, but the number is written even while
            // they are hidden.
            imgExtraHp.gameObject.SetActive(0 < extraHp);
            texExtraHp.gameObject.SetActive(0 < extraHp);
            texExtraHp.text = extraHp.ToString();
            // 攻击
            texAtk.text = "攻击:" + GetRobotPer(eRobotProperty.MinAtk) + "-" + GetRobotPer(eRobotProperty.MaxAtk);
            // 命中
            texHit.text = "命中:" + GetRobotPer(eRobotProperty.Hit);
            // 暴击
            texCrit.text = "暴击:" + GetRobotPer(eRobotProperty.Crit);
            // 防御
            texDef.text = "防御:" + GetRobotPer(eRobotProperty.Def);
            // 速度
            texSpeed.text = "速度:" + GetRobotPer(eRobotProperty.Speed);
            // 闪避
            texDodge.text = "闪避:" + GetRobotPer(eRobotProperty.Dodge);
            // 韧性
            texResi.text = "韧性:" + GetRobotPer(eRobotProperty.Resi);
            // 破防
            texPtr.text = "破防:" + GetRobotPer(eRobotProperty.Ptr);
        }

        /// <summary>
        /// 获取对应属性值
        /// </summary>
        /// <param name="_Pro">属性</param>
        /// <returns>属性值</returns>
        private int GetRobotPer(eRobotProperty _Pro)
        {
            // Reads straight from the stored list, so UpdateInfo must have bound a non-empty list
            // before any read.
            return prop[(int)_Pro];
        }

        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="_Pro">属性类型</param>
        /// <param name="_Info">增减数值</param>
        /// <param name="_Set">True: 直接设置  False: 计算后设置</param>
        private void SetRobotPer(eRobotProperty _Pro, int _Info, bool _Set)
        {
            // True overwrites the value and is used for clamps; false adds a signed delta and is
            // used for changes.
            if (_Set)
            {
                prop[(int)_Pro] = _Info;
            }
            else
            {
                prop[(int)_Pro] = prop[(int)_Pro] + _Info;
            }
        }
    }
}
