/*
 * One meridian point on the board, made of a background, a rotating ring, a finished image, a name
 * and a click area. Init stores the type, index, sprite list and click callback, and assigns the
 * sprites from list slots 0 to 2. UpdateInfo then sets which images are visible and starts or
 * stops the ring's endless spin. A click reports the stored opened flag, type and index to the
 * callback, and AnimFinsh resets the finished image after the board's frame animation.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace JiangHu
{
    public class MaiItemUICtr : QUIBase
    {
        /// <summary>
        /// 名称
        /// </summary>
        private Text texName;
        /// <summary>
        /// 背景
        /// </summary>
        private Image imgBg;
        /// <summary>
        /// 旋转
        /// </summary>
        private Image imgRotate;
        /// <summary>
        /// 完成
        /// </summary>
        private Image imgFinsh;
        /// <summary>
        /// 状态列表
        /// </summary>
        private List<Sprite> sprState;
        /// <summary>
        /// 经脉类型
        /// </summary>
        private eHeroMaiType type;
        /// <summary>
        /// 列表索引
        /// </summary>
        private int index;
        /// <summary>
        /// 回调
        /// </summary>
        private Action<bool, eHeroMaiType, int> del;
        /// <summary>
        /// 是否开启
        /// </summary>
        private bool isOpen;
        /// <summary>
        /// dotween
        /// </summary>
        private Tweener twen;

        public MaiItemUICtr()
        {
            // The type stays None until Init assigns the real one.
            type = eHeroMaiType.None;
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="_Type">经脉类型</param>
        /// <param name="_Index">列表索引</param>
        /// <param name="_Sprs">状态列表</param>
        /// <param name="_Del">回调</param>
        public void Init(eHeroMaiType _Type, int _Index, List<Sprite> _Sprs, Action<bool, eHeroMaiType, int> _Del = null)
        {
            del = _Del;
            type = _Type;
            index = _Index;
            sprState = _Sprs;
            InitBtnHaveSound("imgClick", BtnInfoClick);
            texName = GetTex("texName");
            imgBg = GetImg("imgBg");
            imgRotate = GetImg("imgRotate");
            imgFinsh = GetImg("imgFinsh");
            texName.text = QLangeage.GetMaiStr(_Type, _Index);
            // The list must hold at least three sprites, in background, ring and finished order.
            imgBg.sprite = sprState[0];
            imgRotate.sprite = sprState[1];
            imgFinsh.sprite = sprState[2];
            imgRotate.material = MaterialTool.GetMaterial(eCustomMaterial.Addtive);
        }

        /// <summary>
        /// 更新信息
        /// </summary>
        /// <param name="_IsOpen">是否开启</param>
        /// <param name="_CanOpen">是否可以开启</param>
        public void UpdateInfo(bool _IsOpen, bool _CanOpen)
        {
            isOpen = _IsOpen;
            // An opened point shows only the finished image. A closed, openable point shows the
            // background and the spinning ring. A closed point that cannot be opened shows only
            // the background.
            imgRotate.gameObject.SetActive(!isOpen && _CanOpen);
            imgBg.gameObject.SetActive(!isOpen);
            imgFinsh.enabled = isOpen;
            if (isOpen)
                AnimFinsh();
            // Any earlier spin is killed first, so repeated UpdateInfo calls keep at most one spin
            // running.
            if (twen != null)
                twen.Kill();
            twen = null;
            if(_CanOpen && !isOpen)
            {
                imgRotate.transform.localEulerAngles = Vector3.zero;
                // The ring is reset to 0 degrees and turns a full 360 degrees around z every 2
                // seconds at constant speed, looping without end (-1 loops).
                twen = imgRotate.transform.DOLocalRotate(Vector3.forward * 360, 2f, RotateMode.FastBeyond360).SetEase(Ease.Linear).SetLoops(-1);
            }
        }

        /// <summary>
        /// 点击
        /// </summary>
        private void BtnInfoClick()
        {
            if (del != null)
                del(isOpen, type, index);
        }

        public void AnimFinsh()
        {
            // The board's frame animation runs on this same image (see GetImgFinsh), so AnimFinsh
            // puts back slot 2, re-enables the image and resets its size and scale. UpdateInfo
            // also calls it for opened points.
            imgFinsh.sprite = sprState[2];
            imgFinsh.enabled = true;
            imgFinsh.SetNativeSize();
            imgFinsh.transform.localScale = Vector3.one;
        }

        public Image GetImgFinsh()
        {
            return imgFinsh;
        }
    }
}
