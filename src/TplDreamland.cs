/*
 * Holds one dreamland template row and turns its fields into asset paths and progress rewards.
 * GetTpl looks a row up by id through TplTool. SetInfo copies map content from another row. The
 * asset-bundle and prefab names are both built from prefabName, so calling SetInfo changes what
 * they return.
 */
namespace JiangHu
{
    using System.Collections.Generic;

    public class TplDreamland : TplData
    {
        public string name { get; set; }
        public string source { get; set; }
        public List<int> suits { get; set; }
        public List<int> heroes { get; set; }
        public List<int> cards { get; set; }
        public int[][] randHeroes { get; set; }
        public int[][] minions { get; set; }
        public string prefabName { get; set; }
        public int[] progress1 { get; set; }
        public int[] progress2 { get; set; }
        public int[] progress3 { get; set; }
        public int[] progress4 { get; set; }
        public int[] progress5 { get; set; }
        public int[] progress6 { get; set; }
        public int[] progress7 { get; set; }
        public int[] progress8 { get; set; }
        public const int ShaoLin = 1;
        public const int HuaShan = 2;
        public const int DaMo = 3;
        public const int GuMu = 4;
        /// <summary>
        /// These limits are static fields rather than constants, so they can change at run time and
        /// every instance reads the same value.
        /// </summary>
        public static int MaxFloor = 5;
        public static int MaxStar = 5;
        public static int MaxDreamlandId = 6;
        public static int NowOpenId = 4;

        public override string GetTplName()
        {
            return "dreamland";
        }

        public string GetAssetBundleName()
        {
            // For a prefabName of "Forest" this gives "dream/map/Forest", while GetPrefabName
            // gives "ForestMap".
            return ("dream/map/" + this.prefabName);
        }

        public string GetPrefabName()
        {
            return (this.prefabName + "Map");
        }

        public void SetInfo(TplDreamland _Land)
        {
            // These assign references rather than copying, so both rows then share the same lists
            // and arrays; name, source, suits and the progress arrays are left unchanged.
            this.heroes = _Land.heroes;
            this.cards = _Land.cards;
            this.randHeroes = _Land.randHeroes;
            this.minions = _Land.minions;
            this.prefabName = _Land.prefabName;
        }

        public int[] GetProgressReward(int _Index, bool _Diff)
        {
            // This stays null for any index outside the handled cases, so callers get null rather
            // than an exception.
            int[] numArray = null;
            // With _Diff, indexes 1 to 5 map to progress4 through progress8; without it, 1 to 4
            // map to progress1 through progress4, so progress4 is reachable in both modes.
            if (_Diff)
            {
                switch (_Index)
                {
                    case 1:
                        numArray = this.progress4;
                        break;

                    case 2:
                        numArray = this.progress5;
                        break;

                    case 3:
                        numArray = this.progress6;
                        break;

                    case 4:
                        numArray = this.progress7;
                        break;

                    case 5:
                        numArray = this.progress8;
                        break;
                }
            }
            else
            {
                switch (_Index)
                {
                    case 1:
                        numArray = this.progress1;
                        break;

                    case 2:
                        numArray = this.progress2;
                        break;

                    case 3:
                        numArray = this.progress3;
                        break;

                    case 4:
                        numArray = this.progress4;
                        break;
                }
            }
            return numArray;
        }

        public static TplDreamland GetTpl(int _Id)
        {
            // The as cast returns null if the stored entry is not a TplDreamland.
            return (MonoSingleton<TplTool>.Instance.GetTplData(eTplType.Dreamland, _Id) as TplDreamland);
        }
    }
}
