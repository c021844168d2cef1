/*
 * Shows one team: hero portraits, the faction icon, and attribute totals. UpdateInfo sums seven
 * player properties over the owned heroes in the list, adds the faction bonus once, passes the
 * list to each head slot and writes the totals through UpdateTexInfo. When the faction is QiZong,
 * the power field reads a different total and shows the mp icon and label. Init looks up the UI
 * and registers the weapon equip and unequip callbacks, which End removes. Each callback refreshes
 * the panel only while it is active and the hero belongs to the current list.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Newtonsoft.Json.Linq;

namespace JiangHu
{
    //队伍子类
    public class ArmyCommon : QUIBase
    {
        #region static
        /// <summary>
        /// Number of head slots UpdateInfo refreshes; headInfo must hold at least this many.
        /// </summary>
        public static int MaxCount = 3;
        #endregion

        #region UI
        private Image imgFaction;//阵营
        private ArmyHeroHeadUICtr[] headInfo;
        #endregion

        public void Init(bool _Can)
        {
            var heroTra = GetGo("Heros").transform;
            headInfo = heroTra.GetComponentsInChildren<ArmyHeroHeadUICtr>();
            for (int i = 0; i < headInfo.Length; i++)
            {
                // _Can is passed to every slot at setup.
                headInfo[i].Init(i, _Can);
            }
            imgFaction = GetImg("imgFaction");

            texHp = GetTex("texHp");
            texAtk = GetTex("texAtk");
            texFood = GetTex("texFood");
            texGold = GetTex("texGold");
            texDef = GetTex("texDef");

            imgPower = GetImg("imgPower");
            texPowerName = GetTex("texPowerName");
            texPower = GetTex("texPower");

            // Shows zeros until a team is given.
            UpdateTexInfo(new int[7]);

            MonoSingleton<QNetMng>.Instance.AddEvent(QNetName.CallBack.EquipWeaponRes, CallBackEquipWeapon);
            MonoSingleton<QNetMng>.Instance.AddEvent(QNetName.CallBack.UnequipWeaponRes, CallBackUnequipWeapon);
        }

        public void End()
        {
            MonoSingleton<QNetMng>.Instance.RemoveEvent(QNetName.CallBack.EquipWeaponRes, CallBackEquipWeapon);
            MonoSingleton<QNetMng>.Instance.RemoveEvent(QNetName.CallBack.UnequipWeaponRes, CallBackUnequipWeapon);
        }

        public void SetChangeHead(System.Action<int, int> _Del)
        {
            for (int i = 0; i < headInfo.Length; i++)
            {
                headInfo[i].SetChangeHead(_Del);
                
            }
        }

        private List<int> heros;
        private eHeroFaction faction;

        //显示信息
        public void UpdateInfo(List<int> _ListHeros)
        {
            heros = _ListHeros;
            // Reset, then set to the faction of the last owned hero in the list; stays None if
            // none is owned.
            faction = eHeroFaction.None;
            var info = new int[7];          
            //显示属性
            var hero = Singleton<GamePlayerMng>.Instance;
            GameHeroModel gameHero = null;
            for (int i = 0; i < _ListHeros.Count; i++)
            {
                var tempId = _ListHeros[i];
                if (hero.HaveHero(tempId))
                {
                    gameHero = hero.GetHero(tempId);
                    faction = gameHero.GetTplHero().faction;

                    // Property j (1 to 7) is added into info[j-1]; e.g. two heroes with 100 and
                    // 120 of property 1 give info[0] = 220.
                    for (int j = 1; j < 8; j++)
                    {
                        info[j - 1] += gameHero.GetPlayerProperty((ePlayerProperty) j);
                    }
                }
            }
            // gameHero is the last owned hero, so the faction bonus is added once using its
            // faction; with no owned hero no bonus is added.
            if (gameHero != null)
            {
                for (int i = 1; i < 8; i++)
                {
                    info[i - 1] += hero.GetPlayerExtraInfo(gameHero.GetTplHero().faction, (ePlayerProperty)i);
                }
            }
              
            //队伍头像
            for (int i = 0; i < MaxCount; i++)
            {
                // Each slot receives the whole list.
                headInfo[i].UpdateInfo(heros);
            }
            UpdateTexInfo(info);
            imgFaction.gameObject.SetActive(true);
            var spr = QLoad.LoadSprite(eABType.DreamAndGameSpriteCommon, faction.ToString());
            imgFaction.sprite = spr;
            imgFaction.SetNativeSize();
            // A missing sprite hides only the image component; the object stays active.
            imgFaction.enabled = spr != null;

            // Any faction other than QiZong, None included, uses the HeroAp sprite and the other
            // label.
            var mpOrAp = (faction == eHeroFaction.QiZong) ? "HeroMp" : "HeroAp";
            spr = QLoad.LoadSprite(eABType.DreamAndGameSpriteCommon, mpOrAp);
            imgPower.sprite = spr;
            texPowerName.text = (faction == eHeroFaction.QiZong) ? "真气" : "怒气";
        }

        /// <summary>
        /// Clears every slot with an empty list, zeroes the totals and hides the faction icon.
        /// </summary>
        public void HidelInfo()
        {
            var info = new int[7];
            //队伍头像
            for (int i = 0; i < headInfo.Length; i++)
            {
                var empList = new List<int>();
                headInfo[i].UpdateInfo(empList);
            }
            //属性
            UpdateTexInfo(info);
            imgFaction.gameObject.SetActive(false);
        }

        /// <summary>
        /// Reads one id from each slot in slot order, not from the stored list.
        /// </summary>
        public List<int> GetHeros()
        {
            var list = new List<int>();
            for (int i = 0; i < headInfo.Length; i++)
            {
                list.Add(headInfo[i].GetHeroId());
            }
            return list;
        }

        //八卦
        #region BaGua
        #region UI
        #region BaGua
        private Text texHp;
        private Text texPower;
        private Text texAtk;
        private Text texDef;
        private Text texFood;
        private Text texGold;
        #endregion
        #region XianFa
        private Image imgPower;
        private Text texPowerName;
        #endregion
        #endregion

        /// <summary>
        /// Index mapping: 0 hp, 2 attack, 4 food, 5 gold, 6 defence; power shows index 1, or index
        /// 3 for QiZong. It reads the current faction, so UpdateInfo sets the faction before
        /// calling it.
        /// </summary>
        private void UpdateTexInfo(int[] _Info)
        {
            texHp.text = _Info[0] + string.Empty;
            texAtk.text = _Info[2] + string.Empty;
            texFood.text = _Info[4] + string.Empty;
            texGold.text = _Info[5] + string.Empty;
            texDef.text = _Info[6] + string.Empty;       
            var powerValue = _Info[1];
            if (faction == eHeroFaction.QiZong) powerValue = _Info[3];
            texPower.text = powerValue + string.Empty;
        }

        private void CallBackEquipWeapon(JToken _Token)
        {
            // While hidden the event is ignored, so the player data is not updated here either.
            if (!gameObject.activeInHierarchy)
            {
                return;
            }
            var data = _Token.ToObject<JsonEquipWeapon>();
            // heros is the list from the last UpdateInfo.
            if (heros.Contains(data.HeroId))
            {
                Singleton<GamePlayerMng>.Instance.HeroEquipWeapon(data.HeroId, data.WeaponId);
                // Re-runs the full sum so the totals include the new weapon.
                UpdateInfo(heros);
            }
        }

        private void CallBackUnequipWeapon(JToken _Token)
        {
            if (!gameObject.activeInHierarchy)
            {
                return;
            }
            var id = (int)_Token["HeroId"];
            if (heros.Contains(id))
            {
                Singleton<GamePlayerMng>.Instance.HeroCancleWeapon(id);
                UpdateInfo(heros);
            }
        }
        #endregion
    }
}
