using System;

namespace JiangHu
{
    /// <summary>
    /// 普通单例: created on first use, private constructors allowed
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
