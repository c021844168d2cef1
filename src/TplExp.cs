/*
 * Holds one experience template row and a static lookup. The lookup clamps the requested id to
 * MaxLevel, then fetches the Exp entry from the TplTool singleton.
 */
using System.Diagnostics;

namespace JiangHu
{
  public class TplExp : TplData
  {
    public static int MaxLevel = 10;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int _level;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int _exp;

    public TplExp()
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

    public static TplExp GetTpl(int _Id)
    {
      // With MaxLevel at 10, an id of 15 looks up 10, while smaller ids pass through unchanged.
      if (JiangHu.TplExp.MaxLevel < _Id)
        _Id = JiangHu.TplExp.MaxLevel;
      return MonoSingleton<TplTool>.Instance.GetTplData(eTplType.Exp, _Id) as TplExp;
    }
  }
}
