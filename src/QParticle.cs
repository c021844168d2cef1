/*
 * Spawns pooled particle prefabs and manages each instance's life. A static SpawnParticle loads
 * the prefab, registers it with the pool singleton and takes an instance. It attaches this
 * component the first time that instance is seen, then parents and shows it. The moving overload
 * also stores a payload and callback and tweens the instance to a target. Hide then runs the
 * callback and returns the object to the pool under the name stored by Init.
 */
using DG.Tweening;
using System;
using UnityEngine;
namespace JiangHu
{
    public class QParticle : MonoBehaviour
    {
        public QParticle() { poolName = string.Empty; }
        string poolName;
        object info;
        /// <summary>
        /// Called by Hide with info, then cleared, so a reused pooled instance does not fire an
        /// earlier caller's callback.
        /// </summary>
        Action<object> delFisnh;
        public void Init(string _PoolName)
        {
            poolName = _PoolName;
            // Puts every child renderer on the shared particle sorting order, so the effect draws
            // at one fixed layer.
            SortParticle(transform);
            transform.localPosition = Vector3.zero;
        }

        public void SetInfo(object _Info, Action<object> _DelFinsh)
        {
            info = _Info;
            delFisnh = _DelFinsh;
        }

        public void Show()
        {
            gameObject.SetActive(true);
        }

        public void Hide()
        {
            if (delFisnh != null) delFisnh(info);
            info = null;
            delFisnh = null;
            MonoSingleton<QPoolSingleton>.Instance.DisSpawnGo(poolName, gameObject, false);
        }

        void SortParticle(Transform _Tra)
        {
            Renderer[] renders = _Tra.GetComponentsInChildren<Renderer>();
            for (int i = 0; i < renders.Length; ++i)
            {
                renders[i].sortingOrder = CanvasSortOrder.NormalParticle;
            }
        }

        /// <summary>
        /// 生成动画 目前专用于game
        /// </summary>
        /// <param name="_Name"></param>
        /// <param name="_Tra"></param>
        /// <param name="_Timer"></param>
        public static void SpawnParticle(string _Name, Transform _Tra, float _Timer = -1f)
        {
            GameObject go = QLoad.LoadGo(eABType.DreamAndGamePrefab, _Name);
            // A _Timer of -1 (the default) passes false as the third argument; any other value
            // passes true along with the timer.
            MonoSingleton<QPoolSingleton>.Instance.AddSpawnPool(_Name, go, _Timer == -1f ? false : true, _Timer);
            GameObject pGo = MonoSingleton<QPoolSingleton>.Instance.SpawnGo(_Name);
            QParticle particle = pGo.GetComponent<QParticle>();
            // Pooled instances keep their component, so Init runs only when the component is first
            // added, not on every spawn.
            if(particle==null)
            {
                particle =pGo.AddComponent<QParticle>();
                particle.Init(_Name);
            }
            pGo.transform.SetParent(_Tra);
            pGo.transform.localPosition = Vector3.zero;
            pGo.transform.localScale = Vector3.one;
            particle.Show();
        }

        public static void SpawnParticle(string _Name, Vector3 _StartPos, Vector3 _EndPos, object _Info, Action<object> _DelFinsh)
        {
            GameObject go = QLoad.LoadGo(eABType.DreamAndGamePrefab, _Name);
            MonoSingleton<QPoolSingleton>.Instance.AddSpawnPool(_Name, go);
            GameObject pGo = MonoSingleton<QPoolSingleton>.Instance.SpawnGo(_Name);

            QParticle particle = pGo.GetComponent<QParticle>();
            if(particle==null)
            {
                particle = pGo.AddComponent<QParticle>();
                particle.Init(_Name);
            }
            particle.SetInfo(_Info, _DelFinsh);
            pGo.transform.SetParent(QTool.GetUIParent());
            pGo.transform.localScale = Vector3.one;
            pGo.transform.localPosition = Vector3.zero;
            particle.transform.position = _StartPos;
            particle.Show();
            // After 0.8 s of linear movement, Hide fires the stored callback and returns the
            // instance to the pool.
            particle.transform.DOMove(_EndPos, 0.8f).SetEase(Ease.Linear).OnComplete(() => { particle.Hide(); });
        }
    }
}
