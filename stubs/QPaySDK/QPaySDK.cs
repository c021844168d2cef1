// Stand-in for the payment SDK behind QSDKManager (a billing service): it answers unpaid; only a test may set paid.
namespace JiangHu
{
    /// <summary>
    /// 支付SDK
    /// </summary>
    public static class QPaySDK
    {
        /// <summary>
        /// 是否支付成功; nothing in the game or the host sets it, only a test's own call
        /// </summary>
        public static bool paid = false;

        /// <summary>
        /// 支付, true if the money was paid
        /// </summary>
        public static bool Pay(int _Fee, int _Diamond)
        {
            return paid;
        }
    }
}
