/*
 * Opens the arena sports popup when the arena system is entered. If the data's record flag was set
 * through SetLookRecord, it also shows the record view on that entry.
 */
using JiangHu;
using Newtonsoft.Json.Linq;

namespace JiangHu
{
	public class ArenaMng : Singleton<ArenaMng>, IRobotSys
	{
		private ArenaData data;

		private ArenaMng()
		{
		}

		public void SysEnter(IRobotSysData _Data)
		{
			data = (_Data as ArenaData);
			MonoSingleton<QUISingleton>.Instance.OpenPopupNormal(eABType.Script, QUIName_Robot.RobotSportsUICtr.ToString(), new object[0]);
			// The flag is cleared right after the record view is shown, so a later entry opens
			// only the main popup.
			if (data.isLookRecord)
			{
                RobotRecordUICtr.Show();
				data.SetLookRecord(false);
			}
		}

		public void SysExit()
		{
		}

		public void SetLookRecord()
		{
			data.SetLookRecord(true);
		}

		public ArenaData GetData()
		{
			if (data == null)
			{
				data = new ArenaData();
			}
			return data;
		}
	}
}
