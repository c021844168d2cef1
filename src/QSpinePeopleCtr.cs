/*
 * Drives one hero's Spine display in a UI battle view. Init loads the hero's skeleton assets from
 * an asset bundle, either at once on the simple platform or through a QSpineMng load callback, and
 * LoadPeople then builds controllers for the body, an optional effect layer, an optional extra
 * layer and optional buff layers. PlayAnim maps an eAnimState to a name through animArray, stores
 * per-state finish and event callbacks, and plays that name on every layer that is present. Spine
 * completion and event callbacks come back through getFinshState to those stored callbacks, and
 * non-looping states then fall back to Stun or Standby. Members that use the controllers, skill
 * button or images created in LoadPeople need Init's load to have finished, and PlayAttackedEffect
 * needs SetAttackedEffect first.
 */
using System;
using System.Collections.Generic;
using Spine;
using Spine.Unity;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace JiangHu
{
    /// <summary>
    /// A UI component for one battle hero that also receives pointer press and release events,
    /// which it forwards to the callback set by SetClick.
    /// </summary>
    public class QSpinePeopleCtr : QUIBase, IPointerDownHandler, IPointerUpHandler
    {
        /// <summary>
        /// spine的动画名字索引
        /// </summary>
        static string[] animArray = new string[]{
            "standby","attack","attacked","skill","skill1","move","dead","stun","buff","ganbadai"
    };
        /// <summary>
        /// 主动技能骨骼位置
        /// </summary>
        public static string strSkillBone = "ji";
        /// <summary>
        /// Controller for the hero body skeleton. Its completion callback drives the return to
        /// idle, and it supplies the bones, size and colour used elsewhere.
        /// </summary>
        private QSpineNormalCtr peopleCtr;
        /// <summary>
        /// Created only when the bundle returns an effect asset. It plays the same animation name
        /// as the body and supplies width and height when the body reports zero.
        /// </summary>
        private QSpineNormalCtr effectCtr;
        /// <summary>
        /// The three buff controllers exist only when Init was called with _NeedBuff true. buffCtr1
        /// plays most buff types by enum name, buffCtr2 adds the jiadun layer for hujia, and
        /// buffCtr3 plays pojia.
        /// </summary>
        private QSpineNormalCtr buffCtr1;
        private QSpineNormalCtr buffCtr2;
        private QSpineNormalCtr buffCtr3;
        /// <summary>
        /// Present only when the model names an extra animation asset. When it exists, completion
        /// of SkillNext on this layer, not on the body, fires that state's finish callback and the
        /// return to idle.
        /// </summary>
        private QSpineNormalCtr otherCtr;
        /// <summary>
        /// 站立点的位置
        /// </summary>
        public Vector3 standPos = UnityEngine.Vector3.zero;
        /// <summary>
        /// 武将数据模型
        /// </summary>
        public TplHero Model;
        /// <summary>
        /// 容器
        /// </summary>
        private RectTransform tra;
        /// <summary>
        /// 等待动作的pso播放速度
        /// </summary>
        private float standbySpeed = 0.7f;
        /// <summary>
        /// 攻击动作的打击时间点，在攻击动作里的名字
        /// </summary>
        private string strHit = "hit";
        /// <summary>
        /// 攻击动作的发射时间点，在攻击动作里的名字
        /// </summary>
        private string strShoot = "shoot";
        /// <summary>
        /// Marker in animation and event names; the text left after removing it is parsed as a hit
        /// count, so "combo3" gives 3.
        /// </summary>
        private string strComob = "combo";
        /// <summary>
        /// Event name that marks a single skill hit, reported with count 1.
        /// </summary>
        private string strSkill = "skill";
        /// <summary>
        /// Substring a Buff-state event name must contain for the Buff callback to receive it.
        /// </summary>
        private string strBuff = "buff";
        /// <summary>
        /// 点击动作
        /// </summary>
        private Action<QSpinePeopleCtr, bool> delClick;
        /// <summary>
        /// 动画结束回调
        /// </summary>
        private Dictionary<eAnimState, Action> dicFinsh;
        /// <summary>
        /// 自定义动画回调
        /// </summary>
        private Dictionary<eAnimState, Action<int>> dicCustom;
        /// <summary>
        /// 包的名字
        /// </summary>
        private string bundleName = string.Empty;
        /// <summary>
        /// 武将角色
        /// </summary>
        private SkeletonDataAsset people;
        /// <summary>
        /// 特效的
        /// </summary>
        private SkeletonDataAsset effect;
        /// <summary>
        /// 马或者翅膀
        /// </summary>
        private SkeletonDataAsset other;

        /// <summary>
        /// 目前播放的动画类型
        /// </summary>
        private eAnimState animState = eAnimState.None;
        /// <summary>
        /// 大招按钮
        /// </summary>
        private Button btnSkill;
        /// <summary>
        /// 出招特效
        /// </summary>
        private Image imgShader;
        /// <summary>
        /// 索引
        /// </summary>
        private int index;
        /// <summary>
        /// 大招数据
        /// </summary>
        private SkillModel skill;
        /// <summary>
        /// 技能释放按钮图片
        /// </summary>
        private QTexsCtr texDamgeedCtr;
        /// <summary>
        /// 按钮播放
        /// </summary>
        private QTexsCtr texBtnAnimCtr;
        /// <summary>
        /// 受击的动画集合
        /// </summary>
        private Dictionary<eHeroSubFaction, List<Sprite>> dicEffectsDamaged;
        /// <summary>
        /// 是否需要黑色的方块特效
        /// </summary>
        private bool needShader = true;
        /// <summary>
        /// 是否需要buff
        /// </summary>
        private bool needLoadBuff;
        /// <summary>
        /// 释放动画的trans
        /// </summary>
        private Transform traPeople;
        /// <summary>
        /// 是否需要加载其他资源
        /// </summary>
        private bool needLoadHaMa;
        /// <summary>
        /// 技能音频
        /// </summary>
        private AudioClip skillAudio;
        /// <summary>
        /// 连击的数量
        /// </summary>
        private Dictionary<eAnimState, int> dicCombCount = new Dictionary<eAnimState, int>();
        /// <summary>
        /// 动画速度
        /// </summary>
        public float speed = 0.06f;
        /// <summary>
        /// 是否昏迷
        /// </summary>
        private bool isStun;
        /// <summary>
        /// 技巧改变了
        /// </summary>
        private QTexsCtr ctrChangeState;
        /// <summary>
        /// 默认动画名字
        /// </summary>
        private string defaultAnimName = string.Empty;
        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="_Hero"></param>
        /// <param name="_NeedShader"></param>
        /// <param name="_NeedBuff"></param>
        /// <param name="_Finsh"></param>
        public void Init(TplHero _Hero, bool _NeedShader, bool _NeedBuff, Action _Finsh)
        {
            Model = _Hero;
            needShader = _NeedShader;
            needLoadBuff = _NeedBuff;
            // One bundle holds the body, effect, extra skeleton and skill audio; End unloads this
            // same bundle.
            bundleName = Model.GetABName();
            string assetName1 = Model.GetAsset1Name();
            string assetName2 = Model.GetAsset2Name();
            string assetName3 = Model.GetOtherAnim();
            string skillName = Model.GetSkillAudio();
            // Same test as assetName3 being non-empty; it decides both whether the extra skeleton
            // is fetched and, through other, whether its layer is built.
            needLoadHaMa = !string.IsNullOrEmpty(Model.GetOtherAnim());
            // On the simple platform everything runs before Init returns. Otherwise the fields are
            // filled, LoadPeople runs and _Finsh is called only inside the QSpineMng callback, so
            // callers must wait for _Finsh before using the hero.
            if (QPlatform.IsSimple())
            {
                people = QLoad.LoadSDA(bundleName, assetName1);
                effect = QLoad.LoadSDA(bundleName, assetName2);
                skillAudio = QLoad.LoadAudioClicp(bundleName, skillName);
                if (needLoadHaMa)
                {
                    other = QLoad.LoadSDA(bundleName, assetName3);
                }
                // LoadPeople must run after the assets are assigned, because it checks effect and
                // other for null and builds each controller from them; _Finsh follows so the
                // caller sees a ready object.
                LoadPeople();
                _Finsh();
            }
            else
            {
                MonoSingleton<QSpineMng>.Instance.LoadAb(bundleName, (SpineLoadedAssetBundle _Ab) =>
                {
                    people = _Ab.GetAsset<SkeletonDataAsset>(assetName1);
                    effect = _Ab.GetAsset<SkeletonDataAsset>(assetName2);
                    skillAudio = _Ab.GetAsset<AudioClip>(skillName);
                    if (needLoadHaMa)
                    {
                        other = _Ab.GetAsset<SkeletonDataAsset>(assetName3);
                    }
                    LoadPeople();
                    _Finsh();
                });
            }
        }
        /// <summary>
        /// 结束了，释放资源
        /// </summary>
        public void End()
        {
            // The skill button animation object is created in LoadPeople without a parent and
            // later moved beside the container, so destroying this object alone would not remove
            // it.
            GameObject.DestroyObject(gameObject);
            if (texBtnAnimCtr != null)
            {
                GameObject.DestroyObject(texBtnAnimCtr.gameObject);
            }
            // Releases the bundle loaded by Init once this hero is torn down.
            MonoSingleton<QSpineMng>.Instance.Unload(bundleName);
        }
        /// <summary>
        /// 播放buff
        /// </summary>
        /// <param name="_Type"></param>
        public void PlayBuff(eBuffType _Type)
        {
            // The buff sound plays even when no buff layers were loaded; the return below only
            // skips the visuals.
            MonoSingleton<QAudioSingleton>.Instance.PlayBuff(_Type);
            if (buffCtr1 == null)
            {
                return;
            }
            // pojia goes to its own layer; every other type is played on buffCtr1 under its enum
            // name.
            if (_Type == eBuffType.pojia)
            {
                buffCtr3.PlayAnim("pojia");
            }
            else
            {
                buffCtr1.PlayAnim(_Type.ToString());
            }
            // hujia plays on two layers together: its own name on buffCtr1 and jiadun on buffCtr2.
            if (_Type == eBuffType.hujia)
            {
                buffCtr2.PlayAnim("jiadun");
            }
        }
        /// <summary>
        /// 获得动作的连击数量
        /// </summary>
        /// <returns></returns>
        public int GetComboCount()
        {
            // The count is computed once per animation state and cached for the life of the
            // object, so a later call for the same state returns the first result.
            if (!dicCombCount.ContainsKey(animState))
            {
                int count = 1;

                // Scans the names of the body's current animations for the combo marker and keeps
                // the largest number, starting from 1. For names "combo2" and "combo3" the result
                // is 3.
                List<string> curAnims = peopleCtr.GetCurState().GetCurAnims();
                string str = string.Empty;
                if (curAnims != null)
                {
                    for (int i = 0; i < curAnims.Count; i++)
                    {
                        if (curAnims[i].Contains(strComob))
                        {
                            int temp = 1;
                            str = curAnims[i];
                            str = str.Replace(strComob, string.Empty);
                            // On failure TryParse sets temp to 0, which never beats the starting
                            // count of 1, so a name like "combo" alone leaves the count unchanged.
                            int.TryParse(str, out temp);
                            if (count < temp)
                            {
                                count = temp;
                            }
                        }
                    }
                }
                dicCombCount.Add(animState, count);
            }
            return dicCombCount[animState];
        }
        /// <summary>
        /// 获得释放动画的transform
        /// </summary>
        /// <returns></returns>
        public Transform GetPeopleTra()
        {
            // The "People" child is looked up once and cached; the body skeleton, skill button and
            // button animation are all placed under it.
            if (traPeople == null)
            {
                traPeople = GetTra("People");
            }
            return traPeople;
        }
        /// <summary>
        /// 设置受击的特效
        /// </summary>
        /// <param name="_Sprs"></param>
        public void SetAttackedEffect(Dictionary<eHeroSubFaction, List<Sprite>> _Sprs)
        {
            // Stores the per-faction sprite lists read by GetEffectSprite and creates the
            // hit-effect player on the first call.
            dicEffectsDamaged = _Sprs;
            InitEffectTex();
        }
        /// <summary>
        /// 方块跟随到骨骼的位置
        /// </summary>
        void Update()
        {
            // Each frame while the shader image is shown and the body has a bone named "bone", the
            // image's x follows that bone's position relative to the container; its y is left as
            // it is.
            if (GetBone("bone") != null && imgShader != null && imgShader.gameObject.activeInHierarchy)
            {
                Vector3 pos = imgShader.transform.localPosition;
                Vector3 temp = GetBonePos("bone");
                pos.x = temp.x;
                imgShader.transform.localPosition = pos;
            }
        }
        /// <summary>
        /// 获得释放大招槽位
        /// </summary>
        /// <returns></returns>
        public int GetIndex()
        {
            return index;
        }
        /// <summary>
        /// 获得释放大招
        /// </summary>
        /// <returns></returns>
        public SkillModel GetSkill()
        {
            return skill;
        }
        /// <summary>
        /// 更新技能的信息
        /// </summary>
        /// <param name="_Index"></param>
        /// <param name="_Skill"></param>
        public void UpdateSkilInfo(int _Index, SkillModel _Skill)
        {
            index = _Index;
            skill = _Skill;
            // The button is shown only when the skill can be used and the second-skill guide is
            // not running. With a null skill its visibility is left unchanged.
            bool notGuiding = !MonoSingleton<QGuideManager>.Instance.Guiding(QGuideManager.guideSecondSkill, eTplType.Tutorial);
            if (skill != null)
            {
                ShowOrHideSkill(skill.GetCanUse() && notGuiding);
            }

            // The button is renamed by slot, placed at the skill position and moved to the
            // container's parent as the last sibling, so it draws after the other children there.
            RectTransform tra = btnSkill.transform as RectTransform;
            tra.gameObject.name = "btnSkill" + index;
            Vector3 pos = GetSkillPos();
            tra.anchoredPosition = pos;
            tra.SetParent(this.tra.parent);
            tra.SetAsLastSibling();
            // The button animation passes through the button before ending under the container's
            // parent, so it ends as a sibling of the button and the container, not a child of
            // either.
            texBtnAnimCtr.SetParent(tra, true);
            texBtnAnimCtr.SetParent(this.tra.parent,false);
        }
        /// <summary>
        /// 获得技能的位置
        /// </summary>
        /// <returns></returns>
        public Vector3 GetSkillPos()
        {
            Vector3 pos = Vector3.zero;
            // Uses the body's skill bone when it has one; otherwise the button sits 30 units above
            // the container and 10 to the left. For a container 200 high this gives (-10, 230, 0).
            if (GetBone(strSkillBone) != null)
            {
                pos = GetBonePos(strSkillBone);
            }
            else
            {
                pos = Vector2.up * (tra.sizeDelta.y + 30) + Vector2.left * 10;
            }
            return pos;
        }
        /// <summary>
        /// 获得按钮
        /// </summary>
        /// <returns></returns>
        public Transform GetBtnSkill()
        {
            return btnSkill.transform;
        }


        #region 大招


        /// <summary>
        /// 大招的显示和隐藏
        /// </summary>
        /// <param name="_Value"></param>
        public void ShowOrHideSkill(bool _Value)
        {
            btnSkill.gameObject.SetActive(_Value);
        }
        /// <summary>
        /// 播放昏迷的动画
        /// </summary>
        public void PlayeStunAnim()
        {
            // isStun is read by the completion handlers, so while it is set, non-looping
            // animations return to Stun instead of Standby.
            isStun = true;
            // Loops the stun sprite sequence on the button animation object at the speed field's
            // interval and scale 1.
            PlaySprAnim(MonoSingleton<DreamMapMng>.Instance.LoadTurnAnim(), true, speed, 1);
            PlayAnim(eAnimState.Stun);
        }
        /// <summary>
        /// 停止昏迷动画
        /// </summary>
        public void StopStunAnim()
        {
            isStun = false;
            // Hides the stun sprite sequence before returning the body to Standby.
            ShowOrHideSkillAnim(false);
            PlayAnim(eAnimState.Standby);
        }

        /// <summary>
        /// Shows the shared button animation object and sets loop, interval and size before
        /// starting the sprite list, so the new settings apply to this playback.
        /// </summary>
        private void PlaySprAnim(List<Sprite> _Sprs, bool _Loop, float _Speed, int _Scale)
        {
            ShowOrHideSkillAnim(true);
            texBtnAnimCtr.SetLoop(_Loop);
            texBtnAnimCtr.SetTimer(_Speed);
            texBtnAnimCtr.SetNoNativeSize(_Scale);
            texBtnAnimCtr.PlayAnim(_Sprs);
        }
        /// <summary>
        /// Null-checked so it can be called whether or not LoadPeople has created the object.
        /// </summary>
        private void ShowOrHideSkillAnim(bool _Value)
        {
            if (texBtnAnimCtr != null)
            {
                texBtnAnimCtr.ShowOrHide(_Value);
            }
        }
        /// <summary>
        /// 技能按钮的点击事件
        /// </summary>
        private void BtnSkillClick()
        {
            // Clicks do anything only while the left side is in control. A usable skill is used,
            // played through the battle manager for the left actor at this slot, and marked by a
            // one-shot button effect at interval 0.02 and scale 2 with a sound.
            if (MonoSingleton<DreamBattleMng>.Instance.IsLeftCtr)
            {
                if (skill != null)
                {
                    if (skill.GetCanUse())
                    {
                        BattleActorCtr ctr = MonoSingleton<DreamBattleMng>.Instance.Left;
                        skill.Use();
                        MonoSingleton<DreamBattleMng>.Instance.PlaySkillHaveAnim(ctr, skill, false, index, true);
                        PlaySprAnim(MonoSingleton<DreamMapMng>.Instance.LoadSkillBtn(), false, 0.02f, 2);
                        MonoSingleton<QAudioSingleton>.Instance.PlayEffectAudioByIndex(QAudioName.dream_btnskilleffect);
                    }
                }
                // The button hides after any click while the left side is in control, including
                // when the skill is null or cannot be used.
                ShowOrHideSkill(false);
            }
        }
        #endregion


        private void LoadPeople()
        {
            // PlayAnim writes into these dictionaries, so they are created before the first
            // PlayAnim call below.
            dicFinsh = new Dictionary<eAnimState, Action>();
            dicCustom = new Dictionary<eAnimState, Action<int>>();

            // The "Effect" child is expected to exist; it is hidden when the bundle had no effect
            // asset.
            GameObject obj = transform.Find("Effect").gameObject;
            if (effect != null)
            {
                effectCtr = MonoSingleton<QSpineMng>.Instance.GetNormalAnimObj(effect, obj.transform);
            }
            obj.SetActive(effect != null);

            // The extra layer reports completions to OtherPlayFinsh but shares CustomEvent with
            // the body, so its events are filtered the same way.
            obj = transform.Find("other").gameObject;
            obj.SetActive(other != null);

            if (other != null)
            {
                otherCtr = MonoSingleton<QSpineMng>.Instance.GetNormalAnimObj(other, obj.transform);
                otherCtr.SetCompleteFinsh(OtherPlayFinsh);
                otherCtr.SetCustonEvent(CustomEvent);
            }

            peopleCtr = MonoSingleton<QSpineMng>.Instance.GetNormalAnimObj(people, GetPeopleTra());
            peopleCtr.SetCustonEvent(CustomEvent);
            peopleCtr.SetCompleteFinsh(animPlayFinsh);
            // Replays what was asked for before loading finished. PlayAnim stores animState and
            // playAnim stores defaultAnimName even when people is null, so a pending state wins,
            // then a pending name, else Standby.
            if (animState != eAnimState.None)
            {
                PlayAnim(animState);
            }
            else if (!string.IsNullOrEmpty(defaultAnimName))
            {
                playAnim(defaultAnimName);
            }
            else
            {
                PlayAnim(eAnimState.Standby);
            }

            // The container is sized from the skeleton only after the body controller exists,
            // since GetWidth and GetHeigth read it.
            tra = transform as RectTransform;
            tra.sizeDelta = new Vector2(GetWidth(), GetHeigth());

            // The skill button starts hidden; UpdateSkilInfo later decides whether to show it.
            btnSkill = InitBtnNoSound("btnSkill", BtnSkillClick);
            imgShader = GetImg("imgShader");
            imgShader.gameObject.SetActive(needShader);
            ShowOrHideSkill(false);

            // Buff skeletons come from the DreamSpine bundle and are placed under the "Buff"
            // child.
            if (needLoadBuff)
            {
                Transform trab = tra.Find("Buff");
                buffCtr1 = MonoSingleton<QSpineMng>.Instance.GetNormalAnimObj(eABType.DreamSpine, "buff_SkeletonData", trab);
                buffCtr2 = MonoSingleton<QSpineMng>.Instance.GetNormalAnimObj(eABType.DreamSpine, "jiadun_SkeletonData", trab);
                buffCtr3 = MonoSingleton<QSpineMng>.Instance.GetNormalAnimObj(eABType.DreamSpine, "podun_SkeletonData", trab);
            }

            // Created without a parent; SetParent and UpdateSkilInfo place it later next to the
            // skill button.
            GameObject btnTra = new GameObject("skillBtnAnim");
            texBtnAnimCtr = btnTra.AddComponent<QTexsCtr>() as QTexsCtr;
            texBtnAnimCtr.SetSave().SetMaterial(eCustomMaterial.Addtive);
        }
        /// <summary>
        /// 获得骨骼
        /// </summary>
        /// <param name="_Str"></param>
        /// <returns></returns>
        public Bone GetBone(string _Str)
        {
            // Returns null until LoadPeople has built the body controller.
            if (peopleCtr != null)
            {
                return peopleCtr.GetBone(_Str);
            }
            return null;
        }
        /// <summary>
        /// 骨骼位置相对于容器
        /// </summary>
        /// <param name="_Str"></param>
        /// <returns></returns>
        public Vector3 GetBonePos(string _Str)
        {
            Bone bone = GetBone(_Str);
            if (bone == null)
            {
                return Vector3.zero;
            }
            // Uses the bone's setup X and Y scaled by its world scale, then by the global UI
            // scale. With X 50 and WorldScaleX 2 the x is 100 before the global factor; a missing
            // bone gives zero.
            Vector2 pos = new Vector2(bone.Data.X * bone.WorldScaleX, bone.data.Y * bone.WorldScaleY);
            pos *= QTool.GetScaleInfo();
            return pos;
        }
        /// <summary>
        /// 设置节点名字
        /// </summary>
        /// <param name="_Index"></param>
        public void SetGameName(int _Index)
        {
            string name = "spineAnim_" + _Index;
            gameObject.name = name;
        }
        /// <summary>
        /// 设置朝向
        /// </summary>
        /// <param name="_IsRight"></param>
        public void SetDir(bool _IsRight)
        {
            Vector3 scala = transform.localScale;
            // Taking the absolute value first makes repeated calls stable: facing right always
            // gives a negative x scale and left a positive one, so -1.5 stays -1.5 for right and
            // becomes 1.5 for left.
            scala.x = Math.Abs(scala.x);
            if (_IsRight)
            {
                scala.x = -scala.x;
                transform.localScale = scala;
            }
            else
            {
                transform.localScale = scala;
            }
        }
        /// <summary>
        /// 设置父节点
        /// </summary>
        /// <param name="_Parent"></param>
        public void SetParent(Transform _Parent)
        {
            // Moves the container, then returns the skill button and its animation under the
            // People transform, undoing the move to the container's parent made in UpdateSkilInfo.
            transform.SetParent(_Parent);
            if (btnSkill != null)
            {
                btnSkill.transform.SetParent(GetPeopleTra());
            }
            if (texBtnAnimCtr != null)
            {
                texBtnAnimCtr.SetParent(GetPeopleTra(), false);
            }
        }
        /// <summary>
        /// 设置位置
        /// </summary>
        /// <param name="_Pos"></param>
        /// <param name="_Space"></param>
        public void SetPos(Vector3 _Pos, UnityEngine.Space _Space = UnityEngine.Space.World)
        {
            // Defaults to world space, while GetSpinePos defaults to local space.
            if (_Space == UnityEngine.Space.World)
            {
                transform.position = _Pos;
            }
            else
            {
                transform.localPosition = _Pos;
            }
        }
        /// <summary>
        /// 设置颜色
        /// </summary>
        /// <param name="_Color"></param>
        public void SetColor(Color _Color)
        {
            peopleCtr.SetColor(_Color);
        }
        public void SetStandOldPos(Vector3 _Pos)
        {
            standPos = _Pos;
        }
        /// <summary>
        /// 设置点击事件回调
        /// </summary>
        /// <param name="_Del"></param>
        public void SetClick(Action<QSpinePeopleCtr, bool> _Del)
        {
            delClick = _Del;
        }
        /// <summary>
        /// 获得spine的位置
        /// </summary>
        /// <param name="_Space"></param>
        /// <returns></returns>
        public Vector3 GetSpinePos(UnityEngine.Space _Space = UnityEngine.Space.Self)
        {
            if (_Space == UnityEngine.Space.Self)
            {
                return transform.localPosition;
            }
            else
            {
                return transform.position;
            }
        }
        /// <summary>
        /// 获得中心位置
        /// </summary>
        /// <returns></returns>
        public Vector3 GetMiddlePos()
        {
            // Uses the hit-effect player, which SetAttackedEffect creates at the container's local
            // origin.
            return GetTexCtr().transform.position;
        }
        /// <summary>
        /// 获得spine宽度
        /// </summary>
        /// <returns></returns>
        public float GetWidth()
        {
            // Falls back to the effect layer's width when the body reports zero; GetHeigth does
            // the same for height.
            float width = peopleCtr.GetWidth();
            if (width == 0 && effectCtr != null)
            {
                width = effectCtr.GetWidth();
            }
            return width;
        }
        /// <summary>
        /// 获得spine高度
        /// </summary>
        /// <returns></returns>
        public float GetHeigth()
        {
            float heigth = peopleCtr.GetHeigth();
            if (heigth == 0 && effectCtr != null)
            {
                heigth = effectCtr.GetHeigth();
            }
            return heigth;
        }
        /// <summary>
        /// 重置动作状态
        /// </summary>
        public void ResetAnimState()
        {
            // This is the only way out of Dead, which otherwise makes PlayAnim ignore every
            // request.
            animState = eAnimState.None;
        }
        /// <summary>
        /// 播放动画
        /// </summary>
        /// <param name="_State"></param>
        /// <param name="_DelEvent"></param>
        /// <param name="_DelFinsh"></param>
        public void PlayAnim(eAnimState _State, Action<int> _DelEvent = null, Action _DelFinsh = null)
        {
            // Once the hero is Dead, further requests are dropped until ResetAnimState.
            if (animState != eAnimState.Dead)
            {
                // The state is recorded before the asset check, so a request made before loading
                // is replayed by LoadPeople.
                animState = _State;
                if (people == null)
                {
                    return;
                }
                if (!dicFinsh.ContainsKey(_State))
                {
                    dicFinsh.Add(_State, null);
                }
                // A new request for the same state replaces its stored finish and event callbacks,
                // and passing null clears them.
                dicFinsh[_State] = _DelFinsh;
                if (!dicCustom.ContainsKey(_State))
                {
                    dicCustom.Add(_State, null);
                }
                dicCustom[_State] = _DelEvent;
                // Standby plays at 0.7 time scale and every other state at 1; only Standby, Move
                // and Stun loop.
                float speed = _State == eAnimState.Standby ? standbySpeed : 1f;
                playAnim(TranInfo(_State), GetLoop(_State), speed);
                // The skill sound plays only for SkillNormal, not for SkillNext.
                if (_State == eAnimState.SkillNormal)
                {
                    MonoSingleton<QAudioSingleton>.Instance.PlayEffectAudio(skillAudio);
                }
            }
        }
        /// <summary>
        /// 播放受击
        /// </summary>
        /// <param name="_Fac"></param>
        public void PlayAttackedEffect(eHeroSubFaction _Fac)
        {
            texDamgeedCtr.PlayAnim(GetEffectSprite(_Fac)).SetSave();
        }
        /// <summary>
        /// 转化动画
        /// </summary>
        /// <returns></returns>
        public static string TranInfo(eAnimState _State)
        {
            // The enum's integer value is used directly as the index, so it must lie within
            // animArray.
            return animArray[(int)_State];
        }

        /// <summary>
        /// An unknown name maps to Standby.
        /// </summary>
        public static eAnimState TranInfo(string _Name)
        {
            eAnimState state = eAnimState.Standby;
            for (int i = 0; i < animArray.Length; i++)
            {
                if (animArray[i] == _Name)
                {
                    state = (eAnimState)i;
                    break;
                }
            }
            return state;
        }
        private void InitEffectTex()
        {
            // The hit-effect player is created once, at the container's origin, mirrored
            // horizontally and doubled in size by the (-2, 2, 2) scale.
            if (texDamgeedCtr == null)
            {
                GameObject texTra = new GameObject("effectImg");
                texTra.transform.SetParent(transform);
                texTra.transform.localPosition = Vector3.zero;
                texTra.transform.localScale = Vector3.one;
                texDamgeedCtr = texTra.AddComponent<QTexsCtr>();
                texDamgeedCtr.AddImgae(null);

                Vector3 scale = new Vector3(-1, 1, 1) * 2;
                texDamgeedCtr.transform.localScale = scale;
            }
        }
        /// <summary>
        /// 显示hud
        /// </summary>
        /// <param name="_Str"></param>
        public void ShowHud(string _Str, Vector3 _Off)
        {
            // Shows fading text in a fixed colour over this container, shifted by _Off.
            MonoSingleton<QHudTextMng>.Instance.ShowWordInfo(eHudType.Fade, _Str, "#00E5B4FF", transform as RectTransform, false, _Off);
        }
        /// <summary>
        /// 改变姿势
        /// </summary>
        public void PlayChangeStateAnim()
        {
            // Created once; it sits at the first buff layer's position when buff layers were
            // loaded, otherwise at the container's origin.
            if (ctrChangeState == null)
            {
                GameObject obj = new GameObject("changeStateTra");
                obj.transform.SetParent(transform);
                obj.transform.localScale = Vector3.one;
                obj.transform.localRotation = Quaternion.identity;
                Vector3 pos = Vector3.zero;
                if (buffCtr1 != null)
                {
                    pos = buffCtr1.transform.localPosition;
                }
                obj.transform.localPosition = pos;
                ctrChangeState = obj.AddComponent<QTexsCtr>() as QTexsCtr;
                ctrChangeState.SetSave();
            }
            // The body plays the Buff state while the boss sprite sequence plays at scale 2 on the
            // separate object.
            PlayAnim(eAnimState.Buff);
            ctrChangeState.SetNoNativeSize(2);
            ctrChangeState.PlayAnim(MonoSingleton<DreamMapMng>.Instance.LoadBossAnim());
        }

        private QTexsCtr GetTexCtr()
        {
            return texDamgeedCtr;
        }
        /// <summary>
        /// 动画播放完毕回调
        /// </summary>
        /// <param name="_Ctr"></param>
        /// <param name="_TrackEntry"></param>
        private void animPlayFinsh(QSpineNormalCtr _Ctr, TrackEntry _TrackEntry)
        {
            // Maps the finished animation's name back to a state. The finish callback fires here,
            // except for SkillNext when the extra layer exists, where OtherPlayFinsh fires it
            // instead.
            eAnimState state = getFinshState(_TrackEntry.animation.Name);
            if (state != eAnimState.SkillNext || otherCtr == null)
            {
                animPlayFinsh(state);
            }

            // Returns to idle only when the finished entry is still the body's current one and the
            // extra layer is not playing SkillNext, the state does not loop and is not Dead; Stun
            // is chosen while stunned.
            if (PlayingAnim(_TrackEntry))
            {
                if (!GetLoop(state))
                {
                    if (state != eAnimState.Dead)
                    {
                        if (isStun)
                        {
                            PlayAnim(eAnimState.Stun);
                        }
                        else
                        {
                            PlayAnim(eAnimState.Standby);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 另外一个物体的动画播放完成
        /// </summary>
        /// <param name="_Ctr"></param>
        /// <param name="_TrackEntry"></param>
        private void OtherPlayFinsh(QSpineNormalCtr _Ctr, TrackEntry _TrackEntry)
        {
            // Only a finished SkillNext on the extra layer matters here. It fires the callback and
            // returns to Stun or Standby, which PlayAnim still ignores once the hero is Dead.
            eAnimState state = getFinshState(_TrackEntry.animation.Name);
            if (state == eAnimState.SkillNext)
            {
                animPlayFinsh(state);
                if (isStun)
                {
                    PlayAnim(eAnimState.Stun);
                }
                else
                {
                    PlayAnim(eAnimState.Standby);
                }
            }
        }
        /// <summary>
        /// 播放中的动作
        /// </summary>
        /// <param name="_Name"></param>
        /// <returns></returns>
        private bool PlayingAnim(TrackEntry _Name)
        {
            TrackEntry cur = peopleCtr.GetCurrent();
            if (cur != null)
            {
                // The entries are matched by GetHashCode. With no current body entry the method
                // returns true.
                bool result = _Name.GetHashCode() == cur.GetHashCode();

                if (result && otherCtr != null)
                {
                    cur = otherCtr.GetCurrent();
                    if (cur != null && cur.animation.Name == TranInfo(eAnimState.SkillNext))
                    {
                        result = false;
                    }
                }

                return result;
            }
            return true;
        }
        /// <summary>
        /// 获得是否循环
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        private bool GetLoop(eAnimState state)
        {
            return state == eAnimState.Standby || state == eAnimState.Move || state == eAnimState.Stun;
        }
        /// <summary>
        /// 动画播放完成后
        /// </summary>
        /// <param name="_State"></param>
        private void animPlayFinsh(eAnimState _State)
        {
            // The callback stays stored after firing, so it fires again on the next completion of
            // the same state until PlayAnim replaces it.
            if (dicFinsh.ContainsKey(_State) && dicFinsh[_State] != null)
            {
                dicFinsh[_State]();
            }
        }
        /// <summary>
        /// 动画中间事件的回调
        /// </summary>
        void CustomEvent(QSpineNormalCtr _Ctr, TrackEntry _TrackEntry, Spine.Event _Event)
        {
            // The state comes from the animation name and the event name filters it. Events that
            // do not match are routed to the None key and reach a callback only if one was stored
            // for None.
            eAnimState state = getFinshState(_TrackEntry.animation.Name);

            string str = _Event.data.name;
            int comboCount = 1;
            if (state == eAnimState.Attack)
            {
                if (str.Contains(strComob))
                {
                    state = eAnimState.Attack;
                    string stSTemp = str.Replace(strComob, string.Empty);
                    // For "combo2" the count is 2; for a bare "combo" TryParse fails and sets the
                    // count to 0.
                    int.TryParse(stSTemp, out comboCount);
                }
                else if (str == strHit)
                {
                    state = eAnimState.Attack;
                }
                else if (str == strShoot)
                {
                    state = eAnimState.Attack;
                }
                else
                {
                    state = eAnimState.None;
                }
            }
            else if (state == eAnimState.SkillNormal || state == eAnimState.SkillNext)
            {
                if (str.Contains(strComob))
                {
                    string stSTemp = str.Replace(strComob, string.Empty);
                    int.TryParse(stSTemp, out comboCount);
                }
                else if (str == strSkill)
                {
                    comboCount = 1;
                }
                else
                {
                    state = eAnimState.None;
                }
            }
            else if (state == eAnimState.Buff)
            {
                if (str.Contains(strBuff))
                {
                    state = eAnimState.Buff;
                }
                else
                {
                    state = eAnimState.None;
                }
            }
            else
            {
                state = eAnimState.None;
            }
            if (dicCustom.ContainsKey(state) && dicCustom[state] != null)
            {
                dicCustom[state](comboCount);
            }
        }
        /// <summary>
        /// 获得播放完成的动画
        /// </summary>
        /// <param name="_Name"></param>
        /// <returns></returns>
        private eAnimState getFinshState(string _Name)
        {
            int type = 0;
            for (int i = 0; i < animArray.Length; i++)
            {
                if (_Name == animArray[i])
                {
                    type = i;
                    break;
                }
            }
            eAnimState result = (eAnimState)type;
            return result;
        }
        /// <summary>
        /// 播放动画
        /// </summary>
        /// <param name="_Name"></param>
        /// <param name="_IsLoop"></param>
        /// <param name="_Speed"></param>
        public void playAnim(string _Name, bool _IsLoop = true, float _Speed = 1)
        {
            // The name is stored before the asset check, so LoadPeople can replay it once the
            // assets arrive.
            defaultAnimName = _Name;

            if (people == null)
            {
                return;
            }
            // Every present layer gets the same name, loop flag and time scale, in the order
            // effect, extra, body; ClearPosInfo is skipped on each layer only for "skill1".
            if (effectCtr != null)
            {
                effectCtr.SetTimeScale(_Speed);
                if (_Name != "skill1")
                {
                    effectCtr.ClearPosInfo();
                }
                effectCtr.PlayAnim(_Name, _IsLoop, false);
            }
            if (otherCtr != null)
            {
                otherCtr.SetTimeScale(_Speed);
                if (_Name != "skill1")
                {
                    otherCtr.ClearPosInfo();
                }
                otherCtr.PlayAnim(_Name, _IsLoop, false);
            }
            if (peopleCtr != null)
            {
                peopleCtr.SetTimeScale(_Speed);
                if (_Name != "skill1")
                {
                    peopleCtr.ClearPosInfo();
                }
                peopleCtr.PlayAnim(_Name, _IsLoop, false);
            }
        }

        /// <summary>
        /// Press passes true and release passes false to the SetClick callback; nothing happens
        /// when none is set.
        /// </summary>
        public void OnPointerDown(PointerEventData eventData)
        {
            if (delClick != null)
            {
                delClick(this, true);
            }
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            if (delClick != null)
            {
                delClick(this, false);
            }
        }

        private List<Sprite> GetEffectSprite(eHeroSubFaction _Fac)
        {
            // GunBang uses the QuanZang sprites, ZhenQi uses Bing and None uses DaoJian; a faction
            // with no entry yields null.
            if (_Fac == eHeroSubFaction.GunBang)
            {
                _Fac = eHeroSubFaction.QuanZang;
            }
            if (_Fac == eHeroSubFaction.ZhenQi)
            {
                _Fac = eHeroSubFaction.Bing;
            }
            if (_Fac == eHeroSubFaction.None)
            {
                _Fac = eHeroSubFaction.DaoJian;
            }
            if (dicEffectsDamaged.ContainsKey(_Fac))
            {
                return dicEffectsDamaged[_Fac];
            }
            return null;
        }
    }
}
