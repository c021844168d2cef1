/*
 * Holds one template row that reports the name "equip_props". It has integer hp and price plus
 * float atk, ap and def, each stored in a hidden private field and exposed by a plain get/set
 * property.
 */
using System.Diagnostics;
namespace JiangHu
{
  public class TplEquipProp : TplData
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int _hp;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private float _atk;
    /// <summary>
    /// Three of the five values are float rather than int, so fractional amounts are kept exactly
    /// as they are assigned.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private float _ap;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private float _def;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int _price;

    public TplEquipProp()
    {
    }

    public int hp
    {
      get
      {
        return this._hp;
      }
      // Each setter stores the value as given, with no range check.
      set
      {
        this._hp = value;
      }
    }

    public float atk
    {
      get
      {
        return this._atk;
      }
      set
      {
        this._atk = value;
      }
    }

    public float ap
    {
      get
      {
        return this._ap;
      }
      set
      {
        this._ap = value;
      }
    }

    public float def
    {
      get
      {
        return this._def;
      }
      set
      {
        this._def = value;
      }
    }

    public int price
    {
      get
      {
        return this._price;
      }
      set
      {
        this._price = value;
      }
    }

    public override string GetTplName()
    {
      return "equip_props";
    }
  }
}
