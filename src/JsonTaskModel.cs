/*
 * Holds a task list with its refresh time, plus per-task records whose template is looked up by
 * TaskId on first access and then cached.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;

namespace JiangHu
{
    public class JsonTaskModel
    {
        public JsonTaskModel()
        {
            
        }

        public List<JsonMissonModel> Task { get; set; }

        public long RefreshTime { get; set; }
    }

    public class JsonMissonModel
    {
        private TplTask tpl;

        public JsonMissonModel()
        {
            
        }

        public int TaskId { get; set; }

        public int Type { get; set; }

        public int Progress { get; set; }

        public int Status { get; set; }

        public int RefreshNum { get; set; }

        public TplTask Tpl
        {
            get
            {
                if (tpl == null)
                {
                    // If the lookup fails the as-cast leaves tpl null, so the lookup is attempted
                    // again on the next read.
                    tpl = MonoSingleton<TplTool>.Instance.GetTplData(eTplType.Task, TaskId) as TplTask;
                }
                return tpl;
            }
        }
    }
}
