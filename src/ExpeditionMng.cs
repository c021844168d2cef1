/*
 * Runs the expedition screen. Entering closes the current popup, opens ExpeditionUICtr, and either
 * draws the player's cached expedition model or asks the server for it. Two network callbacks are
 * registered once, when the singleton is built. Each stores the returned Expedition model on the
 * player and redraws the same UI controller. The handlers draw through uiCtr, which only SysEnter
 * sets.
 */
using JiangHu;
using Newtonsoft.Json.Linq;

namespace JiangHu
{
	public class ExpeditionMng : Singleton<ExpeditionMng>, IRobotSys
	{
		private ExpeditionUICtr uiCtr;

		private ExpeditionData data;

		private ExpeditionMng()
		{
			MonoSingleton<QNetMng>.Instance.AddEvent(QNetName.CallBack.GetExpeditionRes, GetExpeditionRes);
			MonoSingleton<QNetMng>.Instance.AddEvent(QNetName.CallBack.ExpeditionBattleRes, ExpeditionBattleRes);
		}

		public void SysEnter(IRobotSysData _Data)
		{
			data = (_Data as ExpeditionData);
			MonoSingleton<QUISingleton>.Instance.ClosePopupPanel(false);
			uiCtr = (MonoSingleton<QUISingleton>.Instance.OpenPopupNoMask(eABType.Script, QUIName_Robot.ExpeditionUICtr.ToString(), new object[0]) as ExpeditionUICtr);
			JsonExpeditionModel expedition = Singleton<GamePlayerMng>.Instance.model.Expedition;
			// A RefreshTime of zero or less means no model has been received yet, so the request
			// is sent and GetExpeditionRes draws the result when it arrives.
			if (expedition.RefreshTime <= 0)
			{
				MonoSingleton<QNetMng>.Instance.RequreInfo(QNetName.Requre.GetExpeditionReq);
			}
			else
			{
				uiCtr.UpdateInfo(expedition);
			}
		}

		public void SysExit()
		{
		}

		public ExpeditionData GetData()
		{
			if (data == null)
			{
				data = new ExpeditionData();
			}
			return data;
		}

		private void GetExpeditionRes(JToken _Token)
		{
			JsonExpeditionModel expedition = _Token["Expedition"].ToObject<JsonExpeditionModel>();
			Singleton<GamePlayerMng>.Instance.model.Expedition = expedition;
			uiCtr.UpdateInfo(expedition);
		}

		private void ExpeditionBattleRes(JToken _Token)
		{
			JsonExpeditionModel expedition = _Token["Expedition"].ToObject<JsonExpeditionModel>();
			Singleton<GamePlayerMng>.Instance.model.Expedition = expedition;
			uiCtr.UpdateInfo(expedition);
		}
	}
}
