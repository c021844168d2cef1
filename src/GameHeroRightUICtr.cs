/*
 * Hosts four right-hand sub-panels (info, card, mai and story) and shows one at a time for a hero.
 * Init looks each one up by child name and initialises it, and End calls End on all four. ShowInfo
 * exits the previously shown panel before entering the chosen one.
 */
namespace JiangHu
{
	using System;
	using UnityEngine;

	public class GameHeroRightUICtr : QUIBase
	{
		private GameHeroRightInfoUICtr infoUICtr;
		private GameHeroRightMaiUICtr maiUICtr;
		private GameHeroRightStoryUICtr stroyUICtr;
		private GameHeroRightCardUICtr cardUICtr;
		private GameHeroRightCommonUICtr preUICtr;

		public void Init(Action<int> _Del)
		{
			InitSomeInfo();
		}

		public void End()
		{
			infoUICtr.End();
			maiUICtr.End();
			stroyUICtr.End();
			cardUICtr.End();
		}

		public void ShowInfo(GameHeroInfoUICtr.eBagType _Type, int _HeroId)
		{
			if (null != preUICtr)
			{
				preUICtr.Exit();
			}
			// Any type not matched below falls back to the info panel.
			GameHeroRightCommonUICtr _Temp = infoUICtr;
			switch (_Type)
			{
				case GameHeroInfoUICtr.eBagType.Info:
					_Temp = infoUICtr;
					break;
				case GameHeroInfoUICtr.eBagType.Card:
					_Temp = cardUICtr;
					break;
				case GameHeroInfoUICtr.eBagType.Mai:
					_Temp = maiUICtr;
					break;
				case GameHeroInfoUICtr.eBagType.Story:
					_Temp = stroyUICtr;
					break;
			}
			_Temp.Enter(_HeroId);
			preUICtr = _Temp;
		}

		private void InitSomeInfo()
		{
			infoUICtr = GetGo<GameHeroRightInfoUICtr>("Info");
			infoUICtr.Init();
			maiUICtr = GetGo<GameHeroRightMaiUICtr>("Mai");
			maiUICtr.Init();
			stroyUICtr = GetGo<GameHeroRightStoryUICtr>("Stroy");
			stroyUICtr.Init();
			cardUICtr = GetGo<GameHeroRightCardUICtr>("Card");
			cardUICtr.Init();
		}
	}
}
