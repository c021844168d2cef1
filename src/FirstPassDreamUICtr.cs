/*
 * Shows a popup that presents one item under an endlessly spinning glow, and hands back a finish
 * callback when it closes. Show packs the item and callback into the open request, Enter reads
 * them back and fills the item view built in Init, and Exit runs the callback only while
 * DreamMapMng reports that a dream is in progress.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace JiangHu
{
	public class FirstPassDreamUICtr : QUIPanel
	{
		public FirstPassDreamUICtr()
		{
		}

		public override void Init()
		{
			base.Init();
			this.imgGuang = this.GetImg("imgGuang");
			this.imgGuang.material = MaterialTool.GetMaterial(eCustomMaterial.Addtive);
			// The loop count of -1 repeats the 359-degree, 3-second linear turn forever, so the
			// glow spins for as long as the panel exists.
			Tween tween = this.imgGuang.transform.DOLocalRotate(Vector3.forward * 359f, 3f, RotateMode.FastBeyond360).SetEase(Ease.Linear).SetLoops(-1);
			GameObject gameObject = QLoad.LoadGo(eABType.UnlessLoginPrefab, "GoodUICtr");
			this.goodui = UnityEngine.Object.Instantiate<GameObject>(gameObject, base.transform).GetComponent<GoodUICtr>();
			this.goodui.Init(new Action<GoodUICtr>(GoodUICtr.NormalShowInfo));
			// The item view sits 30 units below the panel centre.
			this.goodui.transform.localPosition = new Vector3(0f, -30f, 0f);
		}

		public override void Enter(params object[] _Arg)
		{
			base.Enter(_Arg);
			if (0 < _Arg.Length)
			{
				// Arguments arrive in the order Show packs them: the item first, then the finish
				// callback.
				JsonItemModel jsonItemModel = _Arg[0] as JsonItemModel;
				this.delFinsh = (_Arg[1] as Action);
				if (jsonItemModel != null)
				{
					this.goodui.ShowGoodName(false);
					this.goodui.ShowInfo(jsonItemModel, -1);
				}
			}
		}

		public override void Exit()
		{
			base.Exit();
			if (MonoSingleton<DreamMapMng>.Instance.OnDreaming() && this.delFinsh != null)
			{
				this.delFinsh();
			}
		}

		public static void Show(JsonItemModel _Item, Action _Finsh)
		{
			MonoSingleton<QUISingleton>.Instance.OpenPopupNormal(eABType.UnlessLoginPrefab, QUIName_Dream.FirstPassDreamUICtr.ToString(), new object[]
			{
				_Item,
				_Finsh
			});
		}

		private Image imgGuang;

		private GoodUICtr goodui;

		private Action delFinsh;
	}
}
