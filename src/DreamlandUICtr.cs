/*
 * Stages a scene in which figures enter from the right while the map behind them moves. Init
 * caches fixed anchor transforms and must run first; InitMapInfo loads the map prefab only when
 * the template's prefab name changes, destroying the previous map. The SetGoSprite overloads
 * switch between one plain animation and a list of spine figures, placing them at start points
 * offset to the right. StartMove tweens them to their end points over a fixed time while the map
 * moves, then calls the finish callback and ends the map move; FinshMapEvent tears the figures
 * down. All positions come from GetPosPoint, which reuses traEndPoint as a scratch transform.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
namespace JiangHu
{
    public class DreamlandUICtr : QUIPanel
    {
        
        Transform LeftPeople1;
        Transform LeftPeople2;
        Transform LeftPeople3;
        Transform leftBB1;
        Transform leftBB2;
        Transform leftBB3;
        Transform rightBB1;
        Transform rightBB2;
        Transform rightBB3;

        List<QSpinePeopleCtr> spineAnim;
        QSpineNormalCtr normalAnim;
        /// <summary>
        /// Scratch transform: GetPosPoint moves it to turn a local offset into a world position, so
        /// it is left at the last computed point; posOld keeps its starting local position.
        /// </summary>
        Transform traEndPoint;
        /// <summary>
        /// Horizontal distance, in local units, between a figure's start point and its end point.
        /// </summary>
        int lengh = 1115;
        Vector3 posOld = Vector3.zero;
        DreamConMapUICtr mapCtr;

        string preName = string.Empty;
        /// <summary>
        /// Duration in seconds of the entry tween, and also of the wait before spine figures are
        /// snapped into place.
        /// </summary>
        float timer = 1f;

        /// <summary>
        /// Passed to mapCtr.StartMove; the setters copy _IsRight into it, and SetIsFighting can
        /// override it afterwards.
        /// </summary>
        bool isFighting;

        public override void Init()
        {
            base.Init();
            LeftPeople1 = GetGo("Left1").transform;
            LeftPeople2 = GetGo("Left2").transform;
            LeftPeople3 = GetGo("Left3").transform;
            leftBB1 = GetGo("BBLeft1").transform;
            leftBB2 = GetGo("BBLeft2").transform;
            leftBB3 = GetGo("BBLeft3").transform;
            rightBB1 = GetGo("BBRight1").transform;
            rightBB2 = GetGo("BBRight2").transform;
            rightBB3 = GetGo("BBRight3").transform;
            traEndPoint = GetTra("endMove");
            posOld = traEndPoint.localPosition;
            spineAnim = new List<QSpinePeopleCtr>();
        }

        public void InitMapInfo(TplDreamland _Tpl)
        {
            var curName = _Tpl.GetPrefabName();
            // An empty preName on the first call forces a load; a name equal to the last one
            // reuses the existing map instance.
            if (string.IsNullOrEmpty(preName) || preName != curName)
            {
                if (mapCtr != null)
                {
                    UnityEngine.Object.DestroyObject(mapCtr.gameObject);
                }
                preName = curName;
                GameObject  go = QLoad.LoadGo(_Tpl.GetAssetBundleName(), curName);
                go = UnityEngine.Object.Instantiate(go, this.transform);
                go.transform.localScale = Vector3.one;
                go.transform.localPosition = Vector3.zero;
                mapCtr = go.GetComponent<DreamConMapUICtr>();
                mapCtr.Init();
            }
            // Runs for both a reused map and a freshly built one.
            mapCtr.SetParent(false);
        }
        public void SetGoSprite(QSpinePeopleCtr _Anim, bool _IsRight)
        {
            var tem = new List<QSpinePeopleCtr>();
            tem.Add(_Anim);
            SetGoSprites(tem, _IsRight);
        }

        public void SetGoSprites(List<QSpinePeopleCtr> _Anims, bool _IsRight)
        {
            isFighting = _IsRight;

            spineAnim.Clear();
            spineAnim.AddRange(_Anims);
            // Only one figure mode is active at a time; StartMove checks normalAnim before the
            // spine list.
            normalAnim = null;

            //归零
            traEndPoint.localPosition = posOld;
            for (int i = 0; i < spineAnim.Count; i++)
            {
                var cur  = spineAnim[i];
                cur.SetParent(this.transform);
                cur.SetPos(GetPosPoint(i, true));
                cur.SetDir(_IsRight);
            }
        }
        /// <summary>
        /// Each slot sits 200 units left of the previous one, and the start point adds lengh to the
        /// right; with posOld x 0, index 1 starts at local x 915 and ends at -200. The local result
        /// is turned into a world position by moving traEndPoint there.
        /// </summary>
        Vector3 GetPosPoint(int _Index, bool _Start)
        {
            Vector3 tem = posOld + _Index * Vector3.left * 200;

            if (_Start)
            {
                tem+= Vector3.right * lengh;
            }
            
            traEndPoint.localPosition = tem;

            return traEndPoint.position;
        }

        public void SetGoSprite(QSpineNormalCtr _Anim, bool _IsRight)
        {
            isFighting = _IsRight;

            spineAnim.Clear();
            normalAnim = _Anim;
            (normalAnim.transform as RectTransform).pivot = new Vector2(0.5f, 0);
            normalAnim.SetParent(this.transform, false);
            normalAnim.SetPos(GetPosPoint(0, true));
            normalAnim.SetDir(_IsRight);
        }
        public void SetIsFighting(bool _Fighting)
        {
            isFighting = _Fighting;
        }

        public void StartMove(Action _DelFinsh)
        {
            mapCtr.StartMove(isFighting);
            if (normalAnim != null)
            {
                var tra = normalAnim.transform;
                var posOne = GetPosPoint( 0,false);
                // Only x is tweened, linearly. On completion the figure snaps to the exact end
                // point if its transform still exists, then finish is called before the map move
                // ends.
                tra.DOMoveX(posOne.x, timer).SetEase(Ease.Linear).OnComplete(() => {
                    if (tra != null)
                    {
                        tra.position = posOne;
                    }
                    _DelFinsh();
                    mapCtr.EndMove();
                });
            }
            else if (0 < spineAnim.Count)
            {
                
                for (int i = 0; i < spineAnim.Count; i++)
                {
                    var tran = spineAnim[i].transform;
                    var pos = GetPosPoint(i, false);
                    tran.DOMoveX(pos.x, timer).SetEase(Ease.Linear);
                }
                // The spine tweens have no completion hook, so a timer of the same length snaps
                // each figure still in the list to its end point and then finishes.
                QTool.WaitTime(timer,()=> {
                    for (int i = 0; i < spineAnim.Count; i++)
                    {
                        spineAnim[i].transform.position = GetPosPoint(i, false);
                    }
                    _DelFinsh();
                    mapCtr.EndMove();
                });
            }
           
        }

        /// <summary>
        /// Returns the live list rather than a copy; later SetGoSprites or FinshMapEvent calls
        /// clear what the caller holds.
        /// </summary>
        public List<QSpinePeopleCtr> GetRightSpineCtr()
        {
            return spineAnim;
        }

        public void FinshMapEvent()
        {
            // Spine figures are ended and forgotten, while the plain animation's object is
            // destroyed outright; the map is told to finish afterwards.
            if (spineAnim.Count > 0)
            {
                for (int i = 0; i < spineAnim.Count; i++)
                {
                    spineAnim[i].End();
                }
                spineAnim.Clear();
            }
            if (normalAnim != null)
            {
                UnityEngine.Object.DestroyObject(normalAnim.gameObject);
                normalAnim = null;
            }
            mapCtr.FinshMapEvent();
            
        }

        public Transform GetSpineParent()
        {
            return this.transform;
        }

        /// <summary>
        /// For left-side people, a single member uses the middle anchor; two members use Left2 and
        /// Left3; larger groups map indices 0 to 2 onto Left1 to Left3, and any other index falls
        /// back to Left1. For example, _MaxCount 2 with _Index 1 gives Left3.
        /// </summary>
        public Vector3 GetPos(ePointType _Type, int _Index, int _MaxCount = 1, bool _IsLeft = true)
        {
            Vector3 result = Vector3.zero;
            if (_Type== ePointType.People)
            {
                if (_IsLeft)
                {
                    if (_MaxCount == 1)
                    {
                        result = LeftPeople2.position;
                    }
                    else if (_MaxCount == 2)
                    {
                        if (_Index == 0)
                        {
                            result = LeftPeople2.position;
                        }
                        else if (_Index == 1)
                        {
                            result = LeftPeople3.position;
                        }
                    }
                    else
                    {
                        if (_Index == 0)
                            result = LeftPeople1.position;
                        else if (_Index == 1)
                            result = LeftPeople2.position;
                        else if (_Index == 2)
                            result = LeftPeople3.position;
                        else
                            result = LeftPeople1.position;
                    }
                }
                else
                {
                    // Right-side people ignore the index and get the first end point; this call
                    // also moves traEndPoint.
                    result = GetPosPoint(0, false);
                }
            }
            else
            { 
                // Other point types choose the BB anchors by side; an index outside 0 to 2 falls
                // back to the first anchor.
                if (_IsLeft)
                {
                    if (_Index == 0)
                        result = leftBB1.position;
                    else if (_Index == 1)
                        result = leftBB2.position;
                    else if (_Index == 2)
                        result = leftBB3.position;
                    else
                        result = leftBB1.position;
                }
                else
                {
                    if (_Index == 0)
                        result = rightBB1.position;
                    else if (_Index == 1)
                        result = rightBB2.position;
                    else if (_Index == 2)
                        result = rightBB3.position;
                    else
                        result = rightBB1.position;
                }
            }
           
            return result;
        }
    }
}
