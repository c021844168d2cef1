/*
 * Shows a small floating description popup whose size follows its text. It serves weapon skills,
 * dream map effects, random-encounter enemies and plain strings. The static OpenInfo overloads
 * pack their arguments into an object array for OpenPopupNoMask, and Enter unpacks that array by
 * the type of its first element. A string is shown at an optional position, and a WeaponModel adds
 * a cooldown line and a Use button whose callback is kept in del. Any other first element is read
 * as a bool that chooses between the dream-effect and robot texts. UpdatePos then sizes the panel,
 * sets its pivot and position, and shifts it vertically.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace JiangHu
{
    /// <summary>
    /// 武器技能的描述界面
    /// 梦境里的吃草药效果,随机遇怪描述界面的显示
    /// </summary>
    public class SkillInfoDescUICtr : QUIPanel
    {
        private RectTransform parent;
        private Button btnUse;
        private Text texDesc;
        private Action del;
        public override void Init()
        {
            base.Init();
            parent = GetGo("parent").transform as RectTransform;
            texDesc = GetTex("texDesc");
            btnUse = InitBtnHaveSound("btnUse", BtnUseClick);
        }

        public override void Enter(params object[] _Arg)
        {
            base.Enter(_Arg);
            // Clearing del on every Enter keeps a weapon callback from an earlier opening from
            // firing when the panel is reused for another kind of description.
            del = null;
            //武器上面点击出现的描述
            var weapon = _Arg[0] as WeaponModel;
            // The string test runs first, and an argument array from the enum overloads, whose
            // first element is a bool, falls through to the final else.
            var desc = _Arg[0] as string;
            if (!string.IsNullOrEmpty(desc))
            {
                UpdateDescInfo(desc);
                // The string OpenInfo always passes a Vector3, so this second layout overrides the
                // centred one from the call above.
                if(1<_Arg.Length && _Arg[1] is Vector3)
                {
                    UpdateDescInfo(desc,(Vector3)_Arg[1]);
                }
            }
            else if (weapon != null)
            {
                UpdateWeaponInfo(_Arg);
            }
            else
            {
                // The array here is [bool, enum, Vector3] and is passed unchanged as the params
                // array.
                UpdateDescInfo(_Arg);
            }
        }
        //描述上面按钮响应
        private void BtnUseClick()
        {
            // The button does nothing without a callback, and it is only made visible for a weapon
            // that CanUse.
            if (del != null)
            {
                // The popup is closed before the callback runs.
                MonoSingleton<QUISingleton>.Instance.ClosePopupPanel(
                    eABType.layout, QUIName_UnLessLogin.SkillInfoDescUICtr.ToString(), false);
                del();
            }
        }

        private void UpdateDescInfo(params object[] _Arg)
        {
            // True selects a dream effect and false selects a robot, matching the flags set by the
            // OpenInfo overloads.
            var type = (bool)_Arg[0];
            if (type)
            {
                UpdateDream((eMapEventEffectType)_Arg[1], (Vector3)_Arg[2]);
            }
            else
            {
                UpdateRobot((eRobotMain)_Arg[1], (Vector3)_Arg[2]);
            }
        }
        //描述梦境界面内容
        private void UpdateDream(eMapEventEffectType type, Vector3 pos)
        {
            // In UpdatePos, a positive offset lifts the panel and a negative one lowers it.
            int upDis = 30;
            showDescInfo(QLangeage.TranDreamDescStr(type));
            // Vector2.right * 0.5f is the pivot (0.5, 0), bottom centre, with the panel raised 30.
            // OpFoodPower and Gold use top centre and drop 30. Other types only set the text, so
            // size and position stay as they were last laid out.
            switch (type)
            {
                case eMapEventEffectType.CurHp:
                case eMapEventEffectType.HeroAtk:
                    UpdatePos(Vector2.right * 0.5f, pos, upDis, false);
                    break;
                case eMapEventEffectType.OpFoodPower:
                case eMapEventEffectType.Gold:
                    var pivot = new Vector2(0.5f, 1);
                    UpdatePos(pivot, pos, -upDis, false);
                    break;
                case eMapEventEffectType.Lan:
                case eMapEventEffectType.HeroDef:
                    UpdatePos(Vector2.right * 0.5f, pos, upDis, false);
                    break;
            }
        }
        //描述随机遇怪界面内容
        private void UpdateRobot(eRobotMain _Type, Vector3 _Pos)
        {
            int upDis = 30;
            showDescInfo(QLangeage.TreamRobotDescStr(_Type));
            var pivot = new Vector2(0.5f, 1);
            UpdatePos(pivot, _Pos, -upDis, false);
        }
        //更改描述内容
        private void UpdateDescInfo(string _Desc, Vector3 _Pos)
        {
            showDescInfo(_Desc);
            UpdatePos(new Vector2(0.5f, 1), _Pos, -30, false);
        }

        private void UpdateDescInfo(string _Desc)
        {
            showDescInfo(_Desc);
            UpdatePos(Vector2.one * 0.5f, transform.position, 0, false);
        }
        //描述武器脸谱界面
        private void UpdateWeaponInfo(params object[] _Arg)
        {
            var _Weapon = _Arg[0] as WeaponModel;
            var _Pos = (Vector3)_Arg[1];
            // The array is [weapon, position, callback], as built by the weapon OpenInfo overload.
            del = _Arg[2] as Action;
            var desc = _Weapon.GetBattingDesc();
            if (0<_Weapon.curCdCool)
            {
                // For example, a cooldown of 2 appends a new line reading 冷却时间:2场战斗.
                desc += "\r\n冷却时间:"+_Weapon.curCdCool+"场战斗";
            }
            showDescInfo(desc);
            var canUse = _Weapon.CanUse();
            // A usable weapon shows the Use button, and the panel is lifted 70 instead of 10.
            int upDis = canUse ? 70 : 10;
            UpdatePos(Vector2.right * 0.5f, _Pos, upDis, canUse);
        }
        //更改界面位置
        private void UpdatePos(Vector2 _Pivot, Vector3 _Pos, float _UpDis, bool _Use)
        {
            // The height is the text's preferred height plus 48 of padding. The width is capped at
            // 340, so a 200-wide text gives 240 centred, while longer text keeps 340 and wraps
            // left-aligned.
            var height = texDesc.preferredHeight + 48;
            var width = 340f;
            var textWidth = texDesc.preferredWidth;
            if (textWidth < width)
            {
                width = textWidth + 40;
                texDesc.alignment = TextAnchor.UpperCenter;
            }
            else
            {
                texDesc.alignment = TextAnchor.UpperLeft;
            }
            // The pivot is set before the size and position, so the panel grows from that point
            // and that point lands on _Pos.
            parent.pivot = _Pivot;
            parent.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, height);
            parent.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, width);
            parent.position = _Pos;
            btnUse.gameObject.SetActive(_Use);
            // Places the button height/2 + 30 below its parent's local origin.
            btnUse.image.rectTransform.localPosition = Vector3.down * (height / 2 + 30);
            // The vertical offset is applied in local space after the world position has been set.
            _Pos = parent.localPosition;
            _Pos.y += _UpDis;
            parent.localPosition = _Pos;
        }
        
        private void showDescInfo(string _Desc)
        {
            texDesc.text = _Desc;
        }
        
        public static void OpenInfo(WeaponModel _Weapon, Vector3 _Pos, Action _Del)
        {
            OpInfo(_Weapon,_Pos,_Del);
        }
        public static void OpenInfo(eMapEventEffectType _Type, Vector3 _Pos)
        {
            OpInfo(true, _Type, _Pos);
        }
        public static void OpenInfo(eRobotMain _Type, Vector3 _Pos)
        {
            OpInfo(false, _Type, _Pos);
        }
        public static void OpenInfo(string _Str, Vector3 _Pos)
        {
            OpInfo(_Str, _Pos);
        }
        /// <summary>
        /// Each overload's arguments become the object array that Enter receives as _Arg.
        /// </summary>
        private static void OpInfo(params object[] _Arg)
        {
            MonoSingleton<QUISingleton>.Instance.OpenPopupNoMask(
                eABType.layout, QUIName_UnLessLogin.SkillInfoDescUICtr.ToString(), _Arg);
        }
    }
}
