/*
 * Runs the level-up panel. Entering it raises the player's level, adds max HP, changes current HP,
 * rolls two or three reward options and animates them in. Enter restarts IeAnim, which waits one
 * frame, calls UpgradeDeal to apply the numbers and fill the option items, then slides the
 * background in and scales the options and the two HP labels up. Clicking an option calls
 * SureInfo, which closes the panel and applies that option's effect.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace JiangHu
{

    /// <summary>
    /// 升级时候的界面
    /// </summary>
    public class UpgradeUICtr :QUIPanel
    {
        /// <summary>
        /// 底板
        /// </summary>
        GameObject goBg;

        /// <summary>
        /// 当前血量
        /// </summary>
        Text texCurHp;

        /// <summary>
        /// 总血量
        /// </summary>
        Text texMaxHp;

        Text texDesc;

        GameObject hpItem1;

        GameObject hpItem2;

        List<MapSelectItemUICtr> listUICtr;

        List<MapEventSelectData> listInfo;

        List<Vector3> pos;

        float localScale;

        int dataLength;

        Coroutine cor;

        List<string> infos;

        #region 界面真正逻辑部分
        /// <summary>
        /// Fixed slots and scale for the three option items; infos holds the lines GetDesc picks
        /// from.
        /// </summary>
        public UpgradeUICtr()
        {
            listUICtr = new List<MapSelectItemUICtr>();

            pos = new List<Vector3>
            {
                new Vector3(-163,16,0),
                new Vector3(-2.6f,9.2f,0),
                new Vector3(156,0,0),
            };

            localScale = 0.6f;

            infos = new List<string>()
            {
                "若干次战斗之后，少年猛觉内息汹涌澎湃，在冲破了五六处穴位之后，只觉全身舒畅。",
                "少年缓缓坐下，体内真气鼓荡，难以忍受。丹田内冲出的真气在体内横冲直闯，九九八十一息之后终于平复下来。",
                "战斗之后少年仍闭眼站得笔直，突然间眼前似见一片光明，奇经八脉处处是气，口中不自禁发出一阵呼声，远远传开。",
            };
        }

        public override void Init()
        {
            base.Init();
            goBg = GetGo("goBg");

            InitSomeInfo();

            // Order matters: UpgradeDeal picks indices into this list, and index 1, the Lan
            // effect, is the one forced while the tutorial is unfinished.
            listInfo = new List<MapEventSelectData>()
            {
                
                new MapEventSelectData().SetEffectType(eMapEventEffectType.find3Card),
                new MapEventSelectData().SetEffectType(eMapEventEffectType.Lan, 1),
                new MapEventSelectData().SetEffectType(eMapEventEffectType.HeroDef, 1),
                new MapEventSelectData().SetEffectType(eMapEventEffectType.UpgradeCardInfo, 1),
                new MapEventSelectData().SetEffectType(eMapEventEffectType.DisCardInfo, 1),
                new MapEventSelectData().SetEffectType(eMapEventEffectType.MaxHp, 10),
                new MapEventSelectData().SetEffectType(eMapEventEffectType.HeroAtk, 1),
                new MapEventSelectData().SetEffectType(eMapEventEffectType.Gold, 30),
            };
        }
        public override void Enter(params object[] _Arg)
        {
            base.Enter(_Arg);
            // A new entry stops an animation still in progress. Once the options have appeared,
            // cor is already null, so the closing HP-label tweens are not stopped.
            if (cor != null)
            {
                StopCoroutine(cor);
            }

            cor = StartCoroutine(IeAnim());
        }

        /// <summary>
        /// 处理一下升级逻辑
        /// </summary>
        private void UpgradeDeal()
        {
            var _playMng = Singleton<DreamPlayerMng>.Instance;

            _playMng.UpgradeLevel();

            int curLvel = _playMng.GetLevel();

            // The max-HP gain rate is 0.1 plus the ShenHuo weapon's float value when that weapon
            // is held. For example, start HP 200 with no weapon gives 200 × 0.1 = 20, which is
            // passed to QTool.FloatCelling.
            float rangeValue= 0.1f;

            var _weaponModel = Singleton<DreamPlayerMng>.Instance
                                                     .GetWeapon(eWeaponType.ShenHuo);

            if (_weaponModel != null)
            {
                rangeValue += _weaponModel.GetWeaponValueFloat();
            }

            int addMaxHp = QTool.FloatCelling(_playMng.GetStartHp() * rangeValue);
            _playMng.OpUserHp(addMaxHp);
            texMaxHp.text = "+"+addMaxHp.ToString();

            var _WpModel2 = _playMng.GetWeapon(eWeaponType.ShenHuo);

            if (_WpModel2 !=null)
            {
                // With the weapon, the rate is scaled by 1 plus its current value: rate 0.15 and
                // value 0.2 give 0.18. This uses the max HP read after OpUserHp, and the negated
                // amount is what OpCurHp receives.
                rangeValue = (1 + _WpModel2.GetCurValue()) * rangeValue;
            }

            int addCurHp = QTool.FloatCelling(rangeValue * _playMng.GetMaxHp());
            texCurHp.text = "+"+addCurHp.ToString();
            _playMng.OpCurHp(-addCurHp);

            // A roll of 0–99 below range1 × 100 adds a third option; range1 0.25 gives three
            // options on rolls 0 to 24. The random source comes from the map info for the new
            // level.
            int randomCount = 2;

            var random = MonoSingleton<DreamMapMng>.Instance.Info.GetFloorRandom(curLvel);
            int randomtemp = random.Next(0, 100);

            float range1 = Singleton<GamePlayerMng>.Instance
                              .GetEventAddOneRange(eMapEventType.UserUpgrade);

            if (randomtemp < range1 * 100)
            {
                randomCount++;
            }

            List<int> listTemp = QTool.RangeIntMore(listInfo.Count,randomCount,random);

            bool flag = MonoSingleton<QGuideManager>.Instance.GetIsFinshed(eTplType.Tutorial);

            if (!flag)
            {
                listTemp[0] = 1;
            }

            dataLength = listTemp.Count;
            int itemCount = listUICtr.Count;

            // randomCount is at most three, matching the three items built in InitSomeInfo; items
            // past dataLength are hidden.
            for (int i = 0; i < dataLength; i++)
            {
                randomtemp = listTemp[i];
                listUICtr[i].ShowInfo(randomtemp, listInfo[randomtemp],null);
            }

            if(dataLength < itemCount)
            {
                for (int i = dataLength; i < itemCount; i++)
                {
                    listUICtr[i].HideInfo();
                }
            }


            texDesc.text = GetDesc();
        }
        #endregion

        /// <summary>
        /// 初始化一些信息
        /// </summary>
        void InitSomeInfo()
        {
            texDesc = GetTex("TexDesc");

            texCurHp = GetTex("TexCurHpNum");
            texMaxHp = GetTex("TexMaxHpNum");
            hpItem1 = GetGo("Item");
            hpItem2 = GetGo("ItemCurHp");


            Transform _Tra = GetGo("Select").transform;
            GameObject _Go =QLoad.LoadGo(eABType.DreamPrefab, "MapSelectItemUICtr");

            // Three option items are placed by pos and scaled by localScale, and each reports
            // clicks to SureInfo.
            for (int i = 0; i < 3; i++)
            {
                MapSelectItemUICtr _ctr = Instantiate(_Go, _Tra).GetComponent<MapSelectItemUICtr>();
                _ctr.transform.localScale = Vector3.one * localScale;
                _ctr.transform.localPosition = pos[i];

                _ctr.Init();

                _ctr.SetBottomClickinfoNormal(SureInfo);


                listUICtr.Add(_ctr);
            }
        }

        
        private void SureInfo(MapEventSelectData _Data)
        {
            CloseSelf();

            // The panel closes before the effect is applied. In the callback, a Lan choice also
            // saves the player data, and every choice shows its result string.
            MonoSingleton<MapEventDealMng>.Instance.DealEventEffect(_Data, (string _Str) =>
            {
                if(_Data.EffectType == eMapEventEffectType.Lan)
                {
                    Singleton<DreamPlayerMng>.Instance.SaveDreamlandPlayerJson();
                }
                MonoSingleton<QMoveInfoMng>.Instance.ShowInfo(_Data, _Str);
            }, null);
        }

        IEnumerator IeAnim()
        {
            yield return 0;

            //先处理数值变化
            UpgradeDeal();

            for (int i = 0; i < listUICtr.Count; i++)
            {
                listUICtr[i].transform.localScale = Vector3.zero;
            }

            hpItem1.transform.localScale = Vector3.zero;
            hpItem2.transform.localScale = Vector3.zero;

            Vector3 curPos = goBg.transform.localPosition;
            // The background starts off-screen to the right and slides to x = 0 in 0.1 seconds,
            // while options and HP labels wait at zero scale.
            curPos.x = Screen.width + 100;
            goBg.transform.localPosition = curPos;

            goBg.transform.DOLocalMoveX(0, 0.1f).SetEase(Ease.Linear);
            yield return new WaitForSeconds(0.1f);

            //下面先播放相关动画逻辑
            Transform _Tra;
            // Only the shown options pop in, one every 0.15 seconds, so three options take 0.45
            // seconds.
            for (int i = 0; i < dataLength; i++)
            {
                _Tra = listUICtr[i].transform;
                _Tra.DOScale(localScale,0.15f)
                    .SetEase(Ease.Linear);
                yield return new WaitForSeconds(0.15f);
            }

            cor = null;

            // The max-HP label then pulses to 1.5 and back, and 0.2 seconds later the current-HP
            // label does the same.
            yield return new WaitForSeconds(0.2f);

            //播放数值变化动画上
            DOTween.Sequence().Append(hpItem1.transform.DOScale(1.5f, 0.1f).SetEase(Ease.OutQuint))
                       .Append(hpItem1.transform.DOScale(1, 0.1f));

            yield return new WaitForSeconds(0.2f);

            //播放数值变化动画下
            DOTween.Sequence().Append(hpItem2.transform.DOScale(1.5f, 0.1f).SetEase(Ease.OutQuint))
                                  .Append(hpItem2.transform.DOScale(1, 0.1f));

        }

        string GetDesc()
        {
            // Picks one of the lines in infos at random through QTool.RangeInt.
            string _str = infos[QTool.RangeInt(infos.Count)];
            return _str;
        }
    }
}
