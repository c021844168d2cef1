/*
 * Caches one material per eCustomMaterial value, loading it through QResourceMng from the path
 * Materials/ followed by the enum name.
 */
using System.Collections.Generic;
using UnityEngine;

namespace JiangHu
{
    /// <summary>
    /// 自定义材质: 每个 eCustomMaterial 一个, 从 Resources/Materials 只加载一次
    /// </summary>
    public static class MaterialTool
    {
        static Dictionary<eCustomMaterial, Material> dicMaterial = new Dictionary<eCustomMaterial, Material>();

        public static Material GetMaterial(eCustomMaterial _Type)
        {
            Material mat;
            // A cached entry that is null or destroyed is loaded again, so a failed load is
            // retried on every call.
            if (!dicMaterial.TryGetValue(_Type, out mat) || mat == null)
            {
                mat = MonoSingleton<QResourceMng>.Instance.LoadResource<Material>("Materials/" + _Type.ToString());
                dicMaterial[_Type] = mat;
            }
            return mat;
        }
    }
}
