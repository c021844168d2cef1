/*
 * An empty `DealCardPower` subclass that adds no behavior of its own.
 */
namespace JiangHu {
    public class DealCardPower0 : DealCardPower {


    }
}
