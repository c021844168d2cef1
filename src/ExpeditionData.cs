/*
 * Entry data for the expedition system; its only job is to link back to ExpeditionMng.
 */
namespace JiangHu
{
	public class ExpeditionData : IRobotSysData
	{
		public IRobotSys GetSys()
		{
			return Singleton<ExpeditionMng>.Instance;
		}
	}
}
