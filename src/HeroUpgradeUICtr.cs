/*
 * Star-upgrade popup opened with the hero id, current count and required count. It shows a
 * progress bar, the text "now/nex" and the matching item. Confirming sends an upgrade request and
 * closes the popup only when the hero is owned and the count is enough; otherwise it shows a
 * message.
 */
namespace JiangHu
{
	using UnityEngine;
	using UnityEngine.UI;

	public class HeroUpgradeUICtr : QUIPanel
	{
		private int heroId;
		private int now;
		private int nex;
		private GoodUICtr uiCtr;
		private Image imgProgress;
		private Text texProgress;

		public override void Init()
		{
			base.Init();
			uiCtr = GetGo<GoodUICtr>("GoodUICtr");
			imgProgress = GetImg("imgProgress");
			texProgress = GetTex("texSliderInfo");
			InitBtnHaveSound("btnUpgrade", BtnSureClick);
			if (null != uiCtr)
			{
				uiCtr.Init(null);
			}
		}

		public override void Enter(params object[] _Arg)
		{
			base.Enter(_Arg);
			// Needs at least three arguments; with fewer, the values from the previous Enter stay.
			if (2 < _Arg.Length)
			{
				heroId = QTool.TranToInt(_Arg[0]);
				now = QTool.TranToInt(_Arg[1]);
				nex = QTool.TranToInt(_Arg[2]);
				imgProgress.fillAmount = (float)now / (float)nex;
				texProgress.text = now + "/" + nex;
				// The item id is the hero id offset by TplHero.HeroItemAdd, with the current count
				// as its amount.
				JsonItemModel _Model = new JsonItemModel(heroId + TplHero.HeroItemAdd, now);
				uiCtr.ShowInfo(_Model);
			}
		}

		private void BtnSureClick()
		{
			if (Singleton<GamePlayerMng>.Instance.HaveHero(heroId))
			{
				// For example, now 10 with nex 10 allows the request, while now 9 shows the
				// not-enough message.
				if (nex <= now)
				{
					var _Req = new { HeroId = heroId };
					MonoSingleton<QNetMng>.Instance.RequreInfo(QNetName.Requre.UpgradeHeroStarReq, _Req);
					CloseSelf();
				}
				else
				{
					MonoSingleton<QMoveInfoMng>.Instance.ShowInfo(QLangeage.GetStr(QLangeage.Hero_ItemNoEnough));
				}
			}
			else
			{
				MonoSingleton<QMoveInfoMng>.Instance.ShowInfo(QLangeage.GetStr(QLangeage.Hero_NoHero));
			}
		}
	}
}
