/*
 * Holds one template row that reports the name "floor". It has a floor number, three level/num
 * pairs and a bossLevel, all integers kept in private fields hidden from the debugger and exposed
 * through plain get/set properties with no checks.
 */
using System.Diagnostics;

namespace JiangHu
{
  public class TplFloor : TplData
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int _floor;
    /// <summary>
    /// The pairs level1/num1, level2/num2 and level3/num3 share one layout, and each level field is
    /// declared directly before its matching num field.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int _level1;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int _num1;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int _level2;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int _num2;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int _level3;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int _num3;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int _bossLevel;

    public TplFloor()
    {
    }

    public int floor
    {
      get
      {
        return this._floor;
      }
      set
      {
        this._floor = value;
      }
    }

    public int level1
    {
      get
      {
        return this._level1;
      }
      set
      {
        this._level1 = value;
      }
    }

    public int num1
    {
      get
      {
        return this._num1;
      }
      set
      {
        this._num1 = value;
      }
    }

    public int level2
    {
      get
      {
        return this._level2;
      }
      set
      {
        this._level2 = value;
      }
    }

    public int num2
    {
      get
      {
        return this._num2;
      }
      set
      {
        this._num2 = value;
      }
    }

    public int level3
    {
      get
      {
        return this._level3;
      }
      set
      {
        this._level3 = value;
      }
    }

    public int num3
    {
      get
      {
        return this._num3;
      }
      set
      {
        this._num3 = value;
      }
    }

    /// <summary>
    /// bossLevel stands alone and has no matching num field.
    /// </summary>
    public int bossLevel
    {
      get
      {
        return this._bossLevel;
      }
      set
      {
        this._bossLevel = value;
      }
    }

    /// <summary>
    /// Overrides TplData to return the fixed literal "floor", so editing this string changes the
    /// name this type reports.
    /// </summary>
    public override string GetTplName()
    {
      return "floor";
    }
  }
}
