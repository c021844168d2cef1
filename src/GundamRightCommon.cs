/*
 * Base for the gundam detail panels: Init and End are empty hooks for subclasses, and Show and
 * Hide toggle this object's active state.
 */
using UnityEngine;

namespace JiangHu
{
    public class GundamRightCommon : QUIBase
    {
        public virtual void Init()
        {
        }

        public virtual void End()
        {

        }

        public virtual void Show(int _Id)
        {
            gameObject.SetActive(true);
        }

        public virtual void UpdatePanel()
        {

        }

        public virtual void Hide() {
            gameObject.SetActive(false);
        }
    }
}
