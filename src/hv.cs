namespace JiangHu
{
    /// <summary>
    /// TransmuteReq 请求: 配方, 材料([tid, num])
    /// </summary>
    public class hv<T1, T2, T3>
    {
        public hv(T1 _FormulaId, T2 _Material1, T3 _Material2)
        {
            FormulaId = _FormulaId;
            Material1 = _Material1;
            Material2 = _Material2;
        }

        public T1 FormulaId { get; }
        public T2 Material1 { get; }
        public T3 Material2 { get; }
    }
}
