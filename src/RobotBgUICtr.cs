/*
 * Animates a background made of a cloud and two alternating sets of five images. Each
 * robotStartRotate event swings the cloud and the image parent to the opposite side. When the
 * swing ends, the set left behind scales up and a random subset of the other set is shown. isLeft
 * chooses both the rotation targets and which set is current. Init sets the starting state and
 * subscribes to the event, and End unsubscribes.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace JiangHu
{
    public class RobotBgUICtr : QUIPanel
    {
        public static float angleDao = 35f;
        public static float rotateTimer = 0.5f;
        public static float scaleTimer = 0.2f;

        Transform traYun;
        Transform traDao;
        Image traDao1_0;
        Image traDao2_0;
        Image traDao3_0;
        Image traDao4_0;
        Image traDao5_0;
        Image traDao1_1;
        Image traDao2_1;
        Image traDao3_1;
        Image traDao4_1;
        Image traDao5_1;

        bool isLeft;
        float angleYun = 13f;
        float maxScale = 1.2f;

        List<int> nowIndex = new List<int>();
        private List<int> allIndex = new List<int> { 0, 1, 2, 3, 4 };

        #region Unity fun

        public override void Init()
        {
            base.Init();
            traYun = GetTra("traYun");
            traDao = GetTra("traDaoParent1");

            traDao1_0 = GetImg("dao01");
            traDao2_0 = GetImg("dao02");
            traDao3_0 = GetImg("dao03");
            traDao4_0 = GetImg("dao04");
            traDao5_0 = GetImg("dao05");

            traDao1_1 = GetImg("dao11");
            traDao2_1 = GetImg("dao12");
            traDao3_1 = GetImg("dao13");
            traDao4_1 = GetImg("dao14");
            traDao5_1 = GetImg("dao15");
            InitState();
            MonoSingleton<QEventSingleton>.Instance.AddEvent(QEventName.robotStartRotate, robotStartRotate);
        }

        protected override void End()
        {
            base.End();
            MonoSingleton<QEventSingleton>.Instance.RemoveEvent(QEventName.robotStartRotate, robotStartRotate);
        }

        void robotStartRotate()
        {
            DoRotate();
            // The flip happens after DoRotate has captured its targets but before OnComplete fires
            // 0.5 s later. Starting from false, the cloud turns to -13 and the parent to -35; the
            // callback then scales up the _1 set and picks new images from the _0 set.
            isLeft = !isLeft;
        }

        void DoRotate()
        {
            float yunRotate = isLeft ? angleYun : -angleYun;
            // Targets are absolute local angles, so successive events alternate the cloud between
            // -13 and +13 degrees and the parent between -35 and 0.
            float daoRotate = isLeft ? 0 : -angleDao;
            traYun.DOLocalRotate(Vector3.forward * yunRotate, rotateTimer).SetEase(Ease.Linear);
            traDao.DOLocalRotate(Vector3.forward * daoRotate, rotateTimer).SetEase(Ease.Linear).OnComplete(() =>
            {
                DaoFade();
                RangeDao();
            });
        }

        void RangeDao()
        {
            nowIndex.Clear();
            // Integer Range excludes the upper bound, so 2 to 5 images are shown. All five in the
            // set are then switched on or off and reset to scale 1, which undoes an earlier
            // DaoFade on this set.
            int count = UnityEngine.Random.Range(2, 6);
            List<int> indexs = QTool.RangeIntMore(allIndex.Count, count);
            for(int i = 0; i < indexs.Count; i++)
            {
                nowIndex.Add(allIndex[indexs[i]]);
            }
            for (int i = 0; i < 5; i++)
            {
                int index = allIndex[i];
                bool show = nowIndex.Contains(index);
                Image img = GetDaoByIndex(isLeft, index);
                img.gameObject.SetActive(show);
                img.transform.localScale = Vector3.one;
            }
        }

        void DaoFade()
        {
            for(int i = 0; i < 5; i++)
            {
                // Uses !isLeft, the set being left behind; those images stay active at 1.5 scale
                // until a later RangeDao on that set hides or resets them.
                Image img = GetDaoByIndex(!isLeft, i);
                    img.transform.DOScale(GetTargetScale(i), scaleTimer).SetEase(Ease.Linear);
            }
        }

        float GetTargetScale(int _Index)
        {
            return 1.5f;
        }

        Image GetDaoByIndex(bool _Left, int _Index)
        {
            Image[] imgs = new Image[2];
            switch (_Index)
            {
                case 0:
                    imgs[0] = traDao1_0;
                    imgs[1] = traDao1_1;
                    break;
                case 1:
                    imgs[0] = traDao2_0;
                    imgs[1] = traDao2_1;
                    break;
                case 2:
                    imgs[0] = traDao3_0;
                    imgs[1] = traDao3_1;
                    break;
                case 3:
                    imgs[0] = traDao4_0;
                    imgs[1] = traDao4_1;
                    break;
                case 4:
                    imgs[0] = traDao5_0;
                    imgs[1] = traDao5_1;
                    break;
            }
            // An index outside 0 to 4 leaves both entries null, so null is returned.
            return _Left ? imgs[0] : imgs[1];
        }

        void InitState()
        {
            isLeft = false;
            // The cloud starts at +13, the opposite of the -13 that the first rotation targets.
            traYun.eulerAngles = Vector3.forward * angleYun;
            RangeDao();
        }

        #endregion




    }
}
