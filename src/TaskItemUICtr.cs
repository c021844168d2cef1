/*
 * Shows one card of the task panel: either a task with its name, description, award and progress,
 * or a locked placeholder with a countdown. Init must run first to bind the child components and
 * the owner's callback. ShowInfo and RefreshTimer both reactivate the card and switch between the
 * icon and the not-open object. The claim button invokes the callback only when the task is
 * complete and still unclaimed.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using DG.Tweening;

namespace JiangHu
{
    public class TaskItemUICtr : QUIBase
    {
        #region 界面组件及相关变量声明
        /// <summary>
        /// 名字
        /// </summary>
        Text texName;

        /// <summary>
        /// 描述
        /// </summary>
        Text texDesc;

        /// <summary>
        /// 数目
        /// </summary>
        Text texNum;

        /// <summary>
        /// 按钮文本
        /// </summary>
        Text texBtnInfo;

        /// <summary>
        /// 图片
        /// </summary>
        Image imgIcon;

        /// <summary>
        /// 按钮
        /// </summary>
        Button btnGet;

        /// <summary>
        /// 无开放对象
        /// </summary>
        GameObject goNoOpen;

        #endregion
        /// <summary>
        /// 数据模型
        /// </summary>
        JsonMissonModel model;

        /// <summary>
        /// 回调委托
        /// </summary>
        Action<TaskItemUICtr> del;

        /// <summary>
        /// 协程
        /// </summary>
        Coroutine cor;

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="_Model"></param>
        public void Init(Action<TaskItemUICtr> _Model)
        {
            // BtnGetClick invokes del with this card, and the owner reads Model() to build its
            // request.
            del = _Model;
            texName = GetTex("TexName");
            texDesc = GetTex("TexDesc");
            texNum = GetTex("TexNum");
            texBtnInfo = GetTex("TexBtnInfo");
            imgIcon = GetImg("ImgIcon");
            btnGet = InitBtnHaveSound("btnGet", BtnGetClick);
            goNoOpen = GetGo("goNoOpen");
        }

        /// <summary>
        /// 显示
        /// </summary>
        /// <param name="_Task"></param>
        public void ShowInfo(JsonMissonModel _Task)
        {
            model = _Task;
            gameObject.SetActive(true);
            btnGet.gameObject.SetActive(true);
            TplTask tpl = _Task.Tpl;
            texName.text = tpl.name;

            texDesc.text = tpl.desc;
            texNum.text = tpl.awards.ToString();
            // Every task uses the icon of the item template with id 1, not an icon from the task
            // itself.
            TplItem item = MonoSingleton<TplTool>.Instance.GetTplData(eTplType.Item, 1) as TplItem;
            imgIcon.sprite = SpriteGetTool.GetItemSpr(item.id);
            imgIcon.SetNativeSize();


            // Finished tasks show the claim label, and the others show progress, such as 3/5 for
            // Progress 3 of number 5. The font is chosen by the same finished flag.
            string getStr = GetFinsh() ? "领取" : model.Progress + "/" + model.Tpl.number;
            texBtnInfo.text = getStr;
            texBtnInfo.font = QLoad.LoadFont(!GetFinsh());

            ShowInfo(true);

            // Stopping a running countdown keeps IeAnim from later overwriting the description and
            // hiding the claim button on this reused card.
            if (null != cor)
            {
                StopCoroutine(cor);
            }
        }

        /// <summary>
        /// 刷新计时
        /// </summary>
        /// <param name="_Time"></param>
        public void RefreshTimer(long _Time)
        {
            gameObject.SetActive(true);
            texName.text = "未知悬赏";

            DateTime dt = QTool.TranTime(_Time);
            TimeSpan ts = dt - QApp.GetNowTime(false);
            // Adds 6 hours (21600 s) to the time left. A target one hour ahead gives 3600 + 21600
            // = 25200 seconds.
            int getSeconds = (int)ts.TotalSeconds + 6 * 3600;

            ShowInfo(false);

            if (null != cor)
            {
                StopCoroutine(cor);
            }
            // model is left unchanged, so when the countdown ends IeAnim restores the description
            // of the task this card last showed, if there was one.
            cor = StartCoroutine(IeAnim(getSeconds));
        }

        /// <summary>
        /// 隐藏
        /// </summary>
        public void HideInfo()
        {
            this.gameObject.SetActive(false);
        }

        /// <summary>
        /// model
        /// </summary>
        /// <returns></returns>
        public JsonMissonModel Model()
        {
            return model;
        }

        #region 按钮相关

        /// <summary>
        ///  按钮按下
        /// </summary>
        private void BtnGetClick()
        {
            // Only a complete task with Status 0 reaches the owner; anything else shows a message
            // instead.
            if (GetCan())
            {
                del(this);
            }
            else
            {
                MonoSingleton<QMoveInfoMng>.Instance.ShowInfo("无法领取");
            }
        }

        #endregion

        /// <summary>
        /// 当前任务是否完成
        /// </summary>
        /// <returns></returns>
        bool GetFinsh()
        {
            // A task is complete once progress reaches the target: with number 5, any Progress of
            // 5 or more returns true.
            return model.Tpl.number <= model.Progress;
        }

        /// <summary>
        /// 是否可领取
        /// </summary>
        /// <returns></returns>
        bool GetCan()
        {
            return GetFinsh() && model.Status == 0;
        }
        /// <summary>
        /// 倒计时
        /// </summary>
        /// <param name="_Timer"></param>
        /// <returns></returns>
        IEnumerator IeAnim(int _Timer)
        {
            // If _Timer is zero or negative, the loop is skipped and the button reappears after
            // one frame.
            yield return 0;
            string mustStr = "倒计时\r\n";
            btnGet.gameObject.SetActive(false);
            while (0 < _Timer)
            {
                texDesc.text = mustStr + QTool.TranTimeSpawnToStr(_Timer);
                yield return new WaitForSeconds(1);
                _Timer--;
            }
            if (null != model)
            {
                texDesc.text = model.Tpl.desc;
            }
            btnGet.gameObject.SetActive(true);
            cor = null;
        }

        /// <summary>
        /// 显示或隐藏
        /// </summary>
        /// <param name="_Show"></param>
        void ShowInfo(bool _Show)
        {
            imgIcon.gameObject.SetActive(_Show);
            // The icon and the not-open object are always set as opposites.
            goNoOpen.SetActive(!_Show);
        }


        
    }

}
