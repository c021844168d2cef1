/*
 * Copies an equipment model's suit, slot, level and stats into a plain snapshot, and later matches
 * a model against that snapshot.
 */
namespace JiangHu
{
  public class CacheMapEquip
  {
    public int suit { get; set; }

    public eEquipPos pos { get; set; }

    public int level { get; set; }

    public int hp { get; set; }

    public int atk { get; set; }

    public int ap { get; set; }

    public int def { get; set; }

    public CacheMapEquip()
    {
    }

    public CacheMapEquip(EquipModel _Model)
    {
      this.suit = _Model.suit;
      this.pos = _Model.GetPosType();
      this.level = _Model.GetLevel();
      this.hp = _Model.hp;
      this.def = _Model.def;
      this.atk = _Model.atk;
      this.ap = _Model.GetAp();
    }

    /// <summary>
    /// Only suit, pos and level are compared, so models whose hp, atk, def or ap differ still count
    /// as the same.
    /// </summary>
    public bool Same(EquipModel _Model)
    {
      return this.suit == _Model.suit && this.pos == _Model.pos && this.level == _Model.level;
    }
  }
}
