/*
 * Maps an integer effect type to a new instance of the matching CardPowerEV subclass. Each call
 * builds a fresh object. The result holds the actor, card and effect model later set by its Init
 * methods, so sharing one instance across cards would let a later Init overwrite an earlier one.
 * The caller still has to run one of those Init methods before asking the result for any value.
 */
namespace JiangHu
{
    public class CardPowerEVFactroy
    {
        /// <summary>
        /// Covers 0 through 24 and 26 through 39. Type 25, negatives and anything above 39 fall to
        /// default and return null, so callers must check the result before use.
        /// </summary>
        public static CardPowerEV CreateEV(int _EffectType)
        {
            // Starting at null lets every unmatched type return null without a separate branch.
            CardPowerEV _EV = null;
            switch (_EffectType)
            {
                // Each case number equals the suffix of the class it builds, e.g. 7 builds
                // CardPowerEV7, so a new effect type needs both a subclass and a case here.
                case 0:
                    _EV = new CardPowerEV0();
                    break;
                case 1:
                    _EV = new CardPowerEV1();
                    break;
                case 2:
                    _EV = new CardPowerEV2();
                    break;
                case 3:
                    _EV = new CardPowerEV3();
                    break;
                case 4:
                    _EV = new CardPowerEV4();
                    break;
                case 5:
                    _EV = new CardPowerEV5();
                    break;
                case 6:
                    _EV = new CardPowerEV6();
                    break;
                case 7:
                    _EV = new CardPowerEV7();
                    break;
                case 8:
                    _EV = new CardPowerEV8();
                    break;
                case 9:
                    _EV = new CardPowerEV9();
                    break;
                case 10:
                    _EV = new CardPowerEV10();
                    break;
                case 11:
                    _EV = new CardPowerEV11();
                    break;
                case 12:
                    _EV = new CardPowerEV12();
                    break;
                case 13:
                    _EV = new CardPowerEV13();
                    break;
                case 14:
                    _EV = new CardPowerEV14();
                    break;
                case 15:
                    _EV = new CardPowerEV15();
                    break;
                case 16:
                    _EV = new CardPowerEV16();
                    break;
                case 17:
                    _EV = new CardPowerEV17();
                    break;
                case 18:
                    _EV = new CardPowerEV18();
                    break;
                case 19:
                    _EV = new CardPowerEV19();
                    break;
                case 20:
                    _EV = new CardPowerEV20();
                    break;
                case 21:
                    _EV = new CardPowerEV21();
                    break;
                case 22:
                    _EV = new CardPowerEV22();
                    break;
                case 23:
                    _EV = new CardPowerEV23();
                    break;
                case 24:
                    _EV = new CardPowerEV24();
                    break;
                // There is no case 25, so that type yields null like any other unlisted value.
                case 26:
                    _EV = new CardPowerEV26();
                    break;
                case 27:
                    _EV = new CardPowerEV27();
                    break;
                case 28:
                    _EV = new CardPowerEV28();
                    break;
                case 29:
                    _EV = new CardPowerEV29();
                    break;
                case 30:
                    _EV = new CardPowerEV30();
                    break;
                case 31:
                    _EV = new CardPowerEV31();
                    break;
                case 32:
                    _EV = new CardPowerEV32();
                    break;
                case 33:
                    _EV = new CardPowerEV33();
                    break;
                case 34:
                    _EV = new CardPowerEV34();
                    break;
                case 35:
                    _EV = new CardPowerEV35();
                    break;
                case 36:
                    _EV = new CardPowerEV36();
                    break;
                case 37:
                    _EV = new CardPowerEV37();
                    break;
                case 38:
                    _EV = new CardPowerEV38();
                    break;
                case 39:
                    _EV = new CardPowerEV39();
                    break;
                default:
                    break;
            }
            return _EV;
        }
    }
}
