/*
 * Pops up a detail panel beside one battling character. Enter expects _Arg[0] to be the
 * character's QSpinePeopleCtr and _Arg[1] to be a bool side flag. It looks up that side's actor
 * and anchors the panel at the character's middle point. It then runs UpdateOne, which fills in
 * the name, faction icon and skill text and returns the skill box height, followed by UpdateTwo,
 * which uses that height to place a second box below. On the left side the second box lists set
 * bonuses; on the right it lists the enemy's upcoming action types using pooled AttackInfoShow
 * rows.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace JiangHu
{
    public class BattlingPeopleUICtr : QUIPanel
    {
        private Image imgFaction;

        private Text texName;

        private RectTransform parent;

        private RectTransform traSkillDesc;

        private RectTransform traSuitDesc;

        private Image skillBg;

        private Image suitBg;

        private Image imgSuit;

        private Text texSkill;

        private Text texSuit;

        private RectTransform traAction;

        /// <summary>
        /// Pool of action rows that only grows; rows beyond the current need are hidden, not
        /// destroyed.
        /// </summary>
        private List<AttackInfoShow> shows;

        /// <summary>
        /// Chooses both which side's actor is shown and which content the second box gets.
        /// </summary>
        private bool isLeft;

        private QSpinePeopleCtr Anim;

        private BattleActorCtr actor;

        public override void Init()
        {
            base.Init();
            imgFaction = GetImg("imgFaction");
            texName = GetTex("texName");
            parent = (GetGo("parent").transform as RectTransform);
            traSkillDesc = (GetGo("skillDesc").transform as RectTransform);
            skillBg = GetImg("imgSkillBg");
            suitBg = GetImg("imgSuitBg");
            imgSuit = GetImg("imgSuitIcon");
            traSuitDesc = (GetGo("suitDesc").transform as RectTransform);
            texSkill = GetTex("texSkillDesc");
            texSuit = GetTex("texSuitDesc");
            traAction = (GetTra("traAction") as RectTransform);
            shows = new List<AttackInfoShow>();
        }

        public override void Enter(params object[] _Arg)
        {
            base.Enter(_Arg);
            Anim = (_Arg[0] as QSpinePeopleCtr);
            isLeft = (bool)_Arg[1];
            actor = MonoSingleton<DreamBattleMng>.Instance.GetActor(isLeft);
            // The world position must be set before UpdateOne, because UpdateOne adds its offsets
            // to the resulting local position.
            parent.transform.position = Anim.GetMiddlePos();
            float skillHeigth = UpdateOne();
            // UpdateTwo must run after UpdateOne, since the second box is placed below a box of
            // the returned height.
            UpdateTwo(skillHeigth);
            string portrait = isLeft ? "peopletaozhuang" : "peoplexingdong";
            imgSuit.sprite = QLoad.LoadSprite(eABType.DreamSprite, portrait);
            // Rebuilds the layout now so the sizes and texts set this call take effect in the same
            // frame.
            parent.ForceRebuildLayoutImmediate();
        }

        private float UpdateOne()
        {
            // Raises the panel by 30 units; for the right-side actor it is also moved 430 units to
            // the left.
            parent.localPosition += Vector3.up * 30f;
            if (!isLeft)
            {
                parent.localPosition -= Vector3.right * 430f;
            }
            eHeroFaction faction = actor.Model.faction;
            texName.text = Anim.Model.GetName();
            // The faction sprite is looked up by the enum's name; if it is not found, the previous
            // sprite and size are kept.
            Sprite sprite = QLoad.LoadSprite(eABType.DreamSprite, faction.ToString());
            if (sprite != null)
            {
                imgFaction.sprite = sprite;
                imgFaction.SetNativeSize();
            }
            float result = 0f;
            SkillModel skill = Anim.GetSkill();
            // With no skill, the skill box is hidden and 0 is returned, so UpdateTwo places the
            // second box just 30 units down.
            if (skill != null)
            {
                string text = string.Empty;
                // The player's side uses the normal description with cooldown and colour. The
                // other side is treated as a RightBAC, uses that actor's own skill, and builds the
                // text from the timing description followed by its power descriptions.
                if (actor.IsUser())
                {
                    text += skill.GetNormalSkillDescHaveCd(_HaveColor: true);
                }
                else
                {
                    RightBAC rightBAC = actor as RightBAC;
                    skill = rightBAC.GetSkill();
                    text = skill.TplGen.GetTimingDesc() + "时:";
                    text += DealCardPowerFactroy.GetDescInfoByPowers(rightBAC.GetSkill().ListPower, rightBAC);
                    if (text.Contains("敌方"))
                    {
                        // Swaps one wording for another throughout the enemy's description.
                        text = text.Replace("敌方", "少年");
                    }
                    // The NoSkill special effect replaces the whole description with a single
                    // placeholder.
                    if (rightBAC.HaveSpeicalEffect(eBattleSpecialType.NoSkill))
                    {
                        text = "无";
                    }
                }
                texSkill.text = text;
                // The height is the text's preferred height plus 50 padding; for example, 80 gives
                // 130, which sizes the background and is returned.
                result = texSkill.preferredHeight + 50f;
                traSkillDesc.gameObject.SetActive(true);
                skillBg.rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, result);
            }
            else
            {
                traSkillDesc.gameObject.SetActive(false);
            }
            return result;
        }

        private void UpdateTwo(float _SkillHeigth)
        {
            traSuitDesc.gameObject.SetActive(true);
            // The box sits below by the skill height plus a 30-unit gap; a skill height of 130
            // puts it at y = -160.
            traSuitDesc.anchoredPosition = Vector2.down * (_SkillHeigth + 30f);
            traAction.gameObject.SetActive(false);
            // Both the action container and the suit text are reset before a side is chosen, so
            // stale content from an earlier Enter is not shown.
            texSuit.text = string.Empty;
            float result = 0f;
            if (isLeft)
            {
                string suits = actor.GetSuits(Anim.GetIndex());
                // An empty set-bonus string hides the box and leaves the height at 0.
                if (!string.IsNullOrEmpty(suits))
                {
                    texSuit.text = suits;
                    result = texSuit.preferredHeight + 50f;
                }
                else
                {
                    traSuitDesc.gameObject.SetActive(false);
                }
            }
            else
            {
                RightBAC rightBAC = actor as RightBAC;
                traAction.gameObject.SetActive(true);
                List<int[]> listAtk = AITopAttackInfoUICtr.GetListAtk(null, rightBAC);
                Dictionary<int, int> types = new Dictionary<int, int>();
                // Each entry holds a type at [0] and a value at [1]. Duplicates keep only the
                // first value, so [[1,12],[2,5],[1,8]] becomes {1:12, 2:5}.
                for (int i = 0; i < listAtk.Count; i++)
                {
                    int num = listAtk[i][0];
                    if (!types.ContainsKey(num))
                    {
                        types.Add(num, listAtk[i][1]);
                    }
                }
                // The height is 50 per distinct type plus 50; two types give 150.
                result = (float)(types.Count * 50 + 50);
                InsAttackInfoShow(types);
            }
            // Applies the chosen height; it is 0 when the set-bonus box was hidden.
            suitBg.rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, result);
        }

        private void InsAttackInfoShow(Dictionary<int, int> types)
        {
            int count = types.Count;
            int count2 = shows.Count;
            // The prefab is loaded once and only the missing rows are created and initialised.
            // Otherwise surplus rows are hidden; when the counts match, nothing is created or
            // hidden.
            if (count2 < count)
            {
                GameObject original = QLoad.LoadGo(eABType.DreamPrefab, "AttackInfoShow");
                for (int i = count2; i < count; i++)
                {
                    GameObject gameObject = Object.Instantiate(original, traAction);
                    AttackInfoShow component = gameObject.GetComponent<AttackInfoShow>();
                    component.Init();
                    shows.Add(component);
                }
            }
            else if (count < count2)
            {
                for (int j = count; j < count2; j++)
                {
                    shows[j].Hide();
                }
            }
            int num = 0;
            // Rows are filled in dictionary enumeration order. ShowInfo reactivates any row that
            // an earlier call had hidden.
            foreach (KeyValuePair<int, int> item in types)
            {
                shows[num].ShowInfo(item.Key, item.Value);
                num++;
            }
            traAction.ForceRebuildLayoutImmediate();
        }
    }
}
