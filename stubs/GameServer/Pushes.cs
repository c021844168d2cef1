// Stands in for the JiangHu game server: the pushes GameMng.RegisterServerEvent reads, sent with the change they carry.
using Newtonsoft.Json.Linq;

namespace JiangHuServer
{
    public partial class GameServer
    {
        JObject tables;

        /// <summary>All rows of a template table (tpl_x), in table order, read from the game's own bundle unlesslogin/tpl.</summary>
        JArray TplTable(string _Table)
        {
            if (tables == null)
            {
                string path = System.IO.Path.Combine(RepoRoot, "Assets", "StreamingAssets", "unlesslogin", "tpl");
                tables = JObject.Parse(System.IO.File.ReadAllText(path));
            }
            return (JArray)tables["tpl_" + _Table];
        }

        /// <summary>A row of a template table (tpl_x); null if none.</summary>
        JObject Tpl(string _Table, int _Id)
        {
            foreach (JToken row in TplTable(_Table))
            {
                if ((int)row["id"] == _Id)
                {
                    return (JObject)row;
                }
            }
            return null;
        }

        /// <summary>Adds to the gold (negative spends) and pushes ChangeGoldRes {Gold: the change}.</summary>
        void ChangeGold(int _Delta)
        {
            Player["Gold"] = (int)Player["Gold"] + _Delta;
            Reply("ChangeGoldRes", new JObject { ["Gold"] = _Delta });
        }

        /// <summary>Adds to the diamonds (negative spends) and pushes ChangeDiamondRes {Diamond: the change}.</summary>
        void ChangeDiamond(int _Delta)
        {
            Player["Diamond"] = (int)Player["Diamond"] + _Delta;
            Reply("ChangeDiamondRes", new JObject { ["Diamond"] = _Delta });
        }

        /// <summary>Pushes ChangeAPRes {AP: the player's Ap}.</summary>
        void PushAp()
        {
            Reply("ChangeAPRes", new JObject { ["AP"] = Player["Ap"].DeepClone() });
        }

        /// <summary>Pushes ChangeEnergyRes {Energy: the player's 黑火}.</summary>
        void PushEnergy()
        {
            Reply("ChangeEnergyRes", new JObject { ["Energy"] = Player["Energy"].DeepClone() });
        }

        int ItemNum(int _Tid)
        {
            JToken item = Player["Items"][_Tid.ToString()];
            return item == null ? 0 : (int)item["Num"];
        }

        /// <summary>Adds items and pushes AddItemsRes {Items: [{Tid, Num}] added}.</summary>
        void AddItem(int _Tid, int _Num)
        {
            JObject items = (JObject)Player["Items"];
            string key = _Tid.ToString();
            if (items[key] == null)
            {
                items[key] = new JObject { ["Tid"] = _Tid, ["Num"] = 0 };
            }
            items[key]["Num"] = (int)items[key]["Num"] + _Num;
            Reply("AddItemsRes", new JObject { ["Items"] = new JArray(new JObject { ["Tid"] = _Tid, ["Num"] = _Num }) });
        }

        /// <summary>Takes items if the player has enough, pushing RemoveItemsRes {Items: [{Tid, Num}] removed}; false if not.</summary>
        bool RemoveItem(int _Tid, int _Num)
        {
            if (ItemNum(_Tid) < _Num)
            {
                return false;
            }
            if (_Num <= 0)
            {
                return true;
            }
            JObject items = (JObject)Player["Items"];
            string key = _Tid.ToString();
            items[key]["Num"] = (int)items[key]["Num"] - _Num;
            if ((int)items[key]["Num"] <= 0)
            {
                items.Remove(key);
            }
            Reply("RemoveItemsRes", new JObject { ["Items"] = new JArray(new JObject { ["Tid"] = _Tid, ["Num"] = _Num }) });
            return true;
        }

        /// <summary>Pushes GetAwardRes, the reward window's list {ItemGroup, MapGroup, EquipGroup}.</summary>
        void ShowAward(JArray _Items)
        {
            Reply("GetAwardRes", new JObject { ["ItemGroup"] = _Items, ["MapGroup"] = new JArray(), ["EquipGroup"] = new JArray() });
        }
    }
}
