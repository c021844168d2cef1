/*
 * Wraps a RobotPageLeftUICtr on the same object: Init fetches and initializes it, ShowInfo hands
 * it equipment, and ShowOrHide toggles the whole object.
 */
namespace JiangHu
{
    public class EquipSevenUICtr : QUIBase
    {
        RobotPageLeftUICtr left;

        public void Init()
        {
            left = GetComponent<RobotPageLeftUICtr>();
            left.Init();
        }

        public void ShowOrHide(bool _Value)
        {
            gameObject.SetActive(_Value);
        }

        public void ShowInfo(JsonEquipModel _Equip)
        {
            left.Show(_Equip);
        }

    }

}
