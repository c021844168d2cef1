/*
 * Wraps one SkeletonGraphic so that UI code can play, hide, tint, fade and position a Spine
 * animation. Init must run first: it adds the graphic if absent, assigns the data asset, caches
 * the AnimationState, subscribes to its Event and Complete, applies the Spine material and leaves
 * the graphic disabled. PlayAnim enables the graphic and plays on track 0, falling back to a
 * looping "standby" animation when the name is unknown. Listeners set through SetCustonEvent and
 * SetCompleteFinsh receive those state events together with this controller. Transform setters
 * return this so calls can be chained.
 */
using UnityEngine;
using System;
using Spine.Unity;

using DG.Tweening;
using UnityEngine.UI;
using Spine;
using System.Collections.Generic;
using AnimationState = Spine.AnimationState;
using Event = Spine.Event;

namespace JiangHu
{
    /// <summary>
    /// Spine通用动画控制
    /// </summary>
    public class QSpineNormalCtr : MonoBehaviour
    {
        /// <summary>
        /// Created or reused by Init; every member except GetBone assumes Init has already run.
        /// </summary>
        private SkeletonGraphic anim = null;

        /// <summary>
        /// AnimationState of anim, cached in Init; playback and queries here use track 0.
        /// </summary>
        private AnimationState curState = null;

        /// <summary>
        /// Optional listeners; when they are null the matching Spine event is ignored.
        /// </summary>
        private Action<QSpineNormalCtr, TrackEntry> delFinsh = null;
        private Action<QSpineNormalCtr, TrackEntry, Event> delCustom = null;

        /// <summary>
        /// Name-to-bone cache filled by GetBone. It also keeps null results for names the skeleton
        /// lacks.
        /// </summary>
        private Dictionary<string, Bone> dic=new Dictionary<string, Bone>();

        /// <summary>
        /// 创建
        /// </summary>
        /// <param name="_Asset">Asset.</param>
        /// <param name="_DefultAnim">Defult animate.</param>
        /// <param name="_IsLoop">If set to <c>true</c> is loop.</param>
        public void Init(SkeletonDataAsset _Asset, string _DefultAnim = "", bool _IsLoop = true)
        {
            // An existing SkeletonGraphic is reused when Init is called again on the same object.
            if (anim == null)
            {
                anim = gameObject.AddComponent<SkeletonGraphic>();
            }
            anim.skeletonDataAsset = _Asset;
            // Initialize(true) rebuilds the skeleton and state from the new asset, so curState
            // must be read after this call.
            anim.Initialize(true);
            curState = anim.AnimationState;
            anim.startingAnimation = _DefultAnim;
            anim.startingLoop = _IsLoop;
            anim.material = MaterialTool.GetMaterial(eCustomMaterial.SpineMaterial);
            curState.Event += CustomEvent;
            curState.Complete += EventFinsh;
            // With raycastTarget off, the graphic is ignored by UI raycasts and does not block
            // clicks on elements beneath it.
            anim.raycastTarget = false;
            // The graphic stays hidden until PlayAnim enables it.
            ShowOrHide(false);
        }

        /// <summary>
        /// 弃用
        /// </summary>
        public void End()
        {
        }

        /// <summary>
        /// 设置动画播放速率
        /// </summary>
        /// <param name="_Timer">Timer.</param>
        public void SetTimeScale(float _Timer)
        {
            // Acts as a speed multiplier: 2 plays twice as fast and 0 freezes the animation.
            anim.timeScale = _Timer;
        }

        /// <summary>
        /// 设置动画监听
        /// </summary>
        /// <param name="_Del">Del.</param>
        public void SetCustonEvent(Action<QSpineNormalCtr, TrackEntry, Event> _Del)
        {
            delCustom = _Del;
        }

        /// <summary>
        /// 设置完成事件
        /// </summary>
        /// <param name="_DelFinsh">Del finsh.</param>
        public void SetCompleteFinsh(Action<QSpineNormalCtr, TrackEntry> _DelFinsh)
        {
            delFinsh = _DelFinsh;
        }

        /// <summary>
        /// 是否开启Spine动画
        /// </summary>
        /// <param name="_Value">If set to <c>true</c> value.</param>
        public void ShowOrHide(bool _Value)
        {
            // Disabling the SkeletonGraphic component stops both its updates and its rendering.
            anim.enabled = _Value;
        }

        /// <summary>
        /// 设置图片材质
        /// </summary>
        /// <param name="_Custon">Custon.</param>
        public void SetMaterial(eCustomMaterial _Custon)
        {
            var mater = MaterialTool.GetMaterial(_Custon);
            anim.material = mater;
        }

        /// <summary>
        /// 设置spine颜色
        /// </summary>
        /// <param name="_Color">Color.</param>
        public void SetColor(Color _Color)
        {
            anim.color = _Color;
        }

        /// <summary>
        /// 设置父物体
        /// </summary>
        /// <param name="_Tra">Tra.</param>
        /// <param name="_First">If set to <c>true</c> first.</param>
        public QSpineNormalCtr SetParent(Transform _Tra, bool _First = false)
        {
            // SetParent without a second argument keeps the world position, so the local position
            // may change.
            transform.SetParent(_Tra);
            if (_First)
            {
                transform.SetAsFirstSibling();
            }
            else
            {
                transform.SetAsLastSibling();
            }
            return this;
        }
        /// <summary>
        /// 设置动画位置
        /// </summary>
        /// <param name="_Pos">Position.</param>
        /// <param name="_Space">Space.</param>
        public QSpineNormalCtr SetPos(Vector3 _Pos, Space _Space = Space.Self)
        {
            // Space.Self writes localPosition; any other value writes the world position.
            if (_Space == Space.Self)
            {
                transform.localPosition = _Pos;
            }
            else
            {
                transform.position = _Pos;
            }
            return this;
        }
        /// <summary>
        /// 设置动画旋转
        /// </summary>
        /// <param name="_Angle">Angle.</param>
        /// <param name="_Space">Space.</param>
        public QSpineNormalCtr SetRotate(Vector3 _Angle, Space _Space = Space.Self)
        {
            if (_Space == Space.Self)
            {
                transform.localEulerAngles = _Angle;
            }
            else
            {
                transform.eulerAngles = _Angle;
            }
            return this;
        }
        /// <summary>
        /// 设置动画缩放
        /// </summary>
        /// <param name="_Scale">Scale.</param>
        public QSpineNormalCtr SetScale(Vector3 _Scale)
        {
            transform.localScale = _Scale;
            return this;
        }

        /// <summary>
        /// Reads the same space that SetPos writes.
        /// </summary>
        public Vector3 GetSpinePos(Space _Space = Space.Self)
        {
            if(_Space==Space.Self)
            {
                return transform.localPosition;
            }
            return transform.position;
        }

        /// <summary>
        /// 设置动画方向
        /// </summary>
        /// <param name="_IsRight">If set to <c>true</c> is right.</param>
        public void SetDir(bool _IsRight)
        {
            // Facing is stored in the sign of scale.x, and the magnitude is kept. For example, an
            // x of -2 stays -2 when facing right and becomes 2 when facing left.
            var scale = transform.localScale;
            scale.x = Math.Abs(scale.x);
            if (_IsRight)
            {
                scale.x = -scale.x;
                transform.localScale = scale;
            }
            else
            {
                transform.localScale = scale;
            }
        }

        /// <summary>
        /// 播放动画
        /// </summary>
        /// <param name="_AnimName">Animate name.</param>
        /// <param name="_IsLoop">If set to <c>true</c> is loop.</param>
        /// <param name="_ClearInfo">If set to <c>true</c> clear info.</param>
        public void PlayAnim(string _AnimName, bool _IsLoop = false, bool _ClearInfo = false)
        {
            // A looping request for the animation already on track 0 is ignored so that it does
            // not restart; non-looping requests always restart.
            if (PlayingAnim(_AnimName) && _IsLoop)
            {
                return;
            }
            // _ClearInfo resets the bones to the setup pose and empties every track before the new
            // animation starts.
            if (_ClearInfo)
            {
                anim.Skeleton.SetToSetupPose();
                curState.ClearTracks();
            }
            // The graphic is shown even when neither the requested animation nor "standby" exists.
            ShowOrHide(true);
            // Unknown names fall back to "standby", which always loops; if that is missing too,
            // nothing is set on the track.
            var target = curState.Data.SkeletonData.FindAnimation(_AnimName);
            if (target != null)
            {
                curState.SetAnimation(0, _AnimName, _IsLoop);
            }
            else
            {
                target = curState.Data.SkeletonData.FindAnimation("standby");
                if (target != null)
                {
                    curState.SetAnimation(0, "standby", true);
                }
            }
        }

        /// <summary>
        /// UI图形透明度动画
        /// </summary>
        /// <returns>The fade.</returns>
        /// <param name="_Target">Target.</param>
        /// <param name="_Now">If set to <c>true</c> now.</param>
        public DG.Tweening.Tweener DoFade(float _Target, bool _Now)
        {
            // With _Now the alpha is set at once and null is returned. Otherwise a 0.5-second
            // linear DOTween fade is returned for the caller to chain or kill.
            DG.Tweening.Tweener fade = null;
            if (_Now)
            {
                var tempColor = anim.color;
                tempColor.a = _Target;
                anim.color = tempColor;
            }
            else
            {
                fade = anim.DOFade(_Target, 0.5f).SetEase(Ease.Linear);
            }
            return fade;
        }

        /// <summary>
        /// 获取当前轨道结构
        /// </summary>
        /// <returns>The current.</returns>
        public TrackEntry GetCurrent()
        {
            // Returns the entry on track 0, or null when nothing is playing there.
            TrackEntry entry = curState.GetCurrent(0);
            return entry;
        }

        /// <summary>
        /// 清空动画信息
        /// </summary>
        public void ClearPosInfo()
        {
            anim.Skeleton.SetToSetupPose();
            curState.ClearTracks();
        }

        /// <returns>The width.</returns>
        public float GetWidth()
        {
            // Width and height come from the skeleton data, not from the RectTransform.
            float width = anim.SkeletonData.Width;
            return width;
        }

        /// <returns>The heigth.</returns>
        public float GetHeigth()
        {
            float heigth = anim.SkeletonData.Height;
            return heigth;
        }

        /// <summary>
        /// 获取spine动画控制器
        /// </summary>
        /// <returns>The cur state.</returns>
        public AnimationState GetCurState()
        {
            return curState;
        }
        /// <summary>
        /// 获得一个骨头组件
        /// </summary>
        /// <returns>The bone.</returns>
        /// <param name="_Str">String.</param>
        public Bone GetBone(string _Str)
        {
            // Returns null before Init. The first lookup of a name searches the skeleton, and the
            // result is cached even when it is null.
            if (anim == null || anim.Skeleton == null)
            {
                return null;
            }
            if (!dic.ContainsKey(_Str))
            {
                var bone = anim.Skeleton.FindBone(_Str);
                dic.Add(_Str, bone);
            }
            return dic[_Str];

        }

        /// <summary>
        /// 动画是否再播放
        /// </summary>
        /// <returns><c>true</c>, if anim was playinged, <c>false</c> otherwise.</returns>
        /// <param name="_AnimName">Animate name.</param>
        private bool PlayingAnim(string _AnimName)
        {
            // Compares only the animation in slot 0 of the track list.
            return curState.Tracks != null && 0 < curState.Tracks.Count && curState.Tracks.Items[0].animation.Name == _AnimName;
        }

        /// <summary>
        /// Subscribed to the AnimationState in Init; forwards the event with this controller as the
        /// first argument.
        /// </summary>
        private void CustomEvent(TrackEntry _TrackEntry, Event _Event)
        {
            if (delCustom != null)
            {
                delCustom(this, _TrackEntry, _Event);
            }
        }

        private void EventFinsh(TrackEntry _TrackEntry)
        {
            if (delFinsh != null)
            {
                delFinsh(this, _TrackEntry);
            }
        }
    }
}
