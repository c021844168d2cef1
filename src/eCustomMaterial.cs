/*
 * Custom materials are numbered 0 to 6 in declared order, so inserting or reordering a member
 * shifts the numbers after it.
 */
namespace JiangHu
{
    /// <summary>
    /// 自定义材质
    /// </summary>
    public enum eCustomMaterial
    {
        Addtive,
        Mat_NoColor,
        Burn,
        MaskMar,
        SpineMaterial,
        SpineDream,
        SpineDreamGrey
    }
}
