/*
 * Plain data shapes for several shops and for hero draws. Each is a set of private fields exposed
 * through matching get/set properties, with no checks or logic. The card, mysterious and hero
 * shops each carry a long RefreshTime. The hero shop nests a buy item and a use item in each
 * entry.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace JiangHu
{
	public class JsonCardShop
	{  
	  private List<JsonItemModel> cards;
	  private long refreshTime;
	  public List<JsonItemModel> Cards
	  {
		 get { return cards; }
		 set { cards = value; }
	  }
	  public long RefreshTime
	  {
		 get { return refreshTime; }
		 set { refreshTime = value; }
	  }
	}
	/// <summary>
	/// Discount is held as doubles, unlike the integer Price arrays used by the map shop.
	/// </summary>
	public class JsonMysteriousShop
	{  
	  private List<JsonItemModel> info;
	  private double[] discount;
	  private int[] status;
	  private long refreshTime;
	  public List<JsonItemModel> Info
	  {
		 get { return info; }
		 set { info = value; }
	  }
	  public double[] Discount
	  {
		 get { return discount; }
		 set { discount = value; }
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
	/// <summary>
	/// Holds draw state: a list of integer positions and two counters. Unlike the shop models, it
	/// has no refresh time.
	/// </summary>
	public class JsonDrawHeroInfoModel
	{  
	  private List<int> pos;
	  private int count;
	  private int refreshNum;
	  public List<int> Pos
	  {
		 get { return pos; }
		 set { pos = value; }
	  }
	  public int Count
	  {
		 get { return count; }
		 set { count = value; }
	  }
	  public int RefreshNum
	  {
		 get { return refreshNum; }
		 set { refreshNum = value; }
	  }
	}
	public class JsonHeroShopModel
	{  
	  private List<JsonHeroShopItemModel> heros;
	  private long refreshTime;
	  public List<JsonHeroShopItemModel> Heros
	  {
		 get { return heros; }
		 set { heros = value; }
	  }
	  public long RefreshTime
	  {
		 get { return refreshTime; }
		 set { refreshTime = value; }
	  }
	}
	/// <summary>
	/// One hero shop slot pairs the item being bought with the item spent for it, plus an integer
	/// status.
	/// </summary>
	public class JsonHeroShopItemModel
	{  
	  private JsonItemModel buyItem;
	  private JsonItemModel useItem;
	  private int status;
	  public JsonItemModel BuyItem
	  {
		 get { return buyItem; }
		 set { buyItem = value; }
	  }
	  public JsonItemModel UseItem
	  {
		 get { return useItem; }
		 set { useItem = value; }
	  }
	  public int Status
	  {
		 get { return status; }
		 set { status = value; }
	  }
	}
}
