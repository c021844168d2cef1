/*
 * Plain data shape for a map shop: map entries, integer price and status arrays, and a refresh
 * time stored as a long. It holds no logic beyond its get/set properties.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace JiangHu
{
	public class JsonMapShop
	{  
	  private List<JsonMapModel> info;
	  private int[] price;
	  private int[] status;
	  private long refreshTime;
	  public List<JsonMapModel> Info
	  {
		 get { return info; }
		 set { info = value; }
	  }
	  public int[] Price
	  {
		 get { return price; }
		 set { price = value; }
	  }
	  public int[] Status
	  {
		 get { return status; }
		 set { status = value; }
	  }
	  public long RefreshTime
	  {
		 get { return refreshTime; }
		 set { refreshTime = value; }
	  }
	}
}
