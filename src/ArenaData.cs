/*
 * Holds arena entry state: a flag asking for the record view, plus a link back to ArenaMng.
 */
namespace JiangHu
{
	public class ArenaData : IRobotSysData
	{
		public bool isLookRecord;

		public ArenaData()
		{
			isLookRecord = false;
		}

		public void SetLookRecord(bool _Value)
		{
			isLookRecord = _Value;
		}

		public IRobotSys GetSys()
		{
			return Singleton<ArenaMng>.Instance;
		}
	}
}
