// QSDKManager 所用支付SDK的替身: 总是未支付, 只有测试能设为已支付
namespace JiangHu
{
    /// <summary>
    /// 支付SDK
    /// </summary>
    public static class QPaySDK
    {
        /// <summary>
        /// 是否支付成功; 只有测试会设置
        /// </summary>
        public static bool paid = false;

        /// <summary>
        /// 支付, 返回是否已支付
        /// </summary>
        public static bool Pay(int _Fee, int _Diamond)
        {
            return paid;
        }
    }
}
