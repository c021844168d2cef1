/*
 * Displays a single item. Init wires one GoodUICtr child, and Enter shows the JsonItemModel passed
 * as its first argument, with its name visible.
 */
namespace JiangHu
{
    public class GoodShowUICtr : QUIPanel
    {
        #region ========== 变量 ==========
        GoodUICtr normal;
        #endregion

        #region ========== 函数 ==========
        public GoodShowUICtr()
        {

        }

        public override void Init()
        {
            base.Init();

            normal = GetGo<GoodUICtr>("GoodUICtr");
            normal.Init(GoodUICtr.NormalShowInfo);
        }

        public override void Enter(params object[] _Arg)
        {
            base.Enter(_Arg);

            // An argument that is not a JsonItemModel becomes null here.
            JsonItemModel _I = _Arg[0] as JsonItemModel;
            normal.ShowInfo(_I);

            normal.ShowGoodName(true);
        }
        #endregion
    }
}
