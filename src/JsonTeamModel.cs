/*
 * Serializable team record that pairs a team index with a list of hero ids. The index constructor
 * starts the list with three zero entries.
 */
using System;
using System.Collections.Generic;

namespace JiangHu
{
    [Serializable]
    public class JsonTeamModel
    {
        public static int MaxTeamLength = 4;
        /// <summary>
        /// With this constructor, HeroIds stays null until it is set.
        /// </summary>
        public JsonTeamModel()
        {
        }

        public JsonTeamModel(int _Index)
        {
            this.Index = _Index;
            this.HeroIds = new List<int>() { 0,0,0};
        }

        public int Index { get; set; }
        public List<int> HeroIds { get; set; }

        public void SetInfo(int _Index, List<int> _Heros)
        {
            this.Index = _Index;
            // Keeps the caller's list object itself, so later edits to that list show up in this
            // team.
            this.HeroIds = _Heros;
        }
    }
}
