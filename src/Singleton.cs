/*
 * Creates one T per closed generic type on the first read of Instance. It calls Activator with
 * nonPublic set to true, so T may have a private constructor.
 */
using System;

namespace JiangHu
{
    /// <summary>
    /// 普通单例: 首次使用时创建, 可用私有构造函数
    /// </summary>
    public class Singleton<T> where T : class
    {
        private static T instance;

        protected Singleton()
        {
        }

        public static T Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = (T)Activator.CreateInstance(typeof(T), true);
                }
                return instance;
            }
        }
    }
}
