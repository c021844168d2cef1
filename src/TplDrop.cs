/*
 * Holds one template row that reports the name "drop". It has four integer values, each kept in a
 * private field behind a public get/set property, and it overrides the name method that TplData
 * declares.
 */
using System.Diagnostics;
namespace JiangHu
{
  public class TplDrop : TplData
  {
    /// <summary>
    /// These backing fields are hidden from the debugger, so only the properties show when you
    /// inspect an instance.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int _level;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int _exp;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int _minGold;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int _maxGold;

    public TplDrop()
    {
    }

    public int level
    {
      get
      {
        return this._level;
      }
      set
      {
        this._level = value;
      }
    }

    public int exp
    {
      get
      {
        return this._exp;
      }
      set
      {
        this._exp = value;
      }
    }

    public int minGold
    {
      get
      {
        return this._minGold;
      }
      set
      {
        this._minGold = value;
      }
    }

    public int maxGold
    {
      get
      {
        return this._maxGold;
      }
      set
      {
        this._maxGold = value;
      }
    }

    public override string GetTplName()
    {
      return "drop";
    }
  }
}
