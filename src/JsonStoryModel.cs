/*
 * Story progress record; GetStatus folds the target and finish counters and the fetch flag into
 * one status code.
 */
using Newtonsoft.Json;

namespace JiangHu
{
	public class JsonStoryModel
	{  
	  private int open;
	  private int targetNum;
	  private int finishNum;
	  private int currentHero;
	  private int fetch;
	  public int Open
	  {
		 get { return open; }
		 set { open = value; }
	  }
	  public int TargetNum
	  {
		 get { return targetNum; }
		 set { targetNum = value; }
	  }
	  public int FinishNum
	  {
		 get { return finishNum; }
		 set { finishNum = value; }
	  }
	  public int CurrentHero
	  {
		 get { return currentHero; }
		 set { currentHero = value; }
	  }
	  public int Fetch
	  {
		 get { return fetch; }
		 set { fetch = value; }
	  }
	  /// <summary>
	  /// Fetch == 1 overrides the counters. For example, TargetNum 5 with FinishNum 5 gives 1 when
	  /// Fetch is 0 and 2 when Fetch is 1, while FinishNum 3 with Fetch 0 gives 0.
	  /// </summary>
	  public int GetStatus()
	  {
		  var status = 0;
		  if (TargetNum <= FinishNum)
		  {
			  status = 1;
		  }
		  if (Fetch == 1)
		  {
			  status = 2;
		  }
		  return status;
	  }
	}
}
