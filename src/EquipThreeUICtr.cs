/*
 * Extends the two-text equipment panel with a level line and suit information. UpdtaeEquipModel
 * fills the icon, the name, the suit and part lines colored by quality, the description, the suit
 * effect and the level. If the equipment has a suit, it also lists the owned count and each suit
 * piece.
 */
using UnityEngine.UI;
using System.Collections.Generic;

namespace JiangHu
{
    public class EquipThreeUICtr:EquipTwoUICtr
    {
        Text texLevel;
        Text texSuitName, texSuitEffect;

        public override void Init()
        {
            base.Init();
            texLevel = GetTex("texLevel");
            texSuitName = GetTex("texFourName");
            texSuitEffect = GetTex("texFive");
        }

        public void UpdtaeEquipModel(EquipModel _Equip)
        {
            string info = "套装:" + _Equip.GetSuitName() +"\r\n";
            // The part line is colored by the equipment's quality, while the suit line above it
            // stays uncolored.
            info += QLangeage.AddQuaColor("部位:" + QLangeage.TranInfoToStr(_Equip.pos), _Equip.GetGoodQuality());
            
            UpdateGoodUI(_Equip);

            UpdateOne(_Equip.GetGoodName()).
            UpdateTwo(info);
            UpdateThree(_Equip.GetDesc());
            texSuitEffect.text = _Equip.GetSuitDesc();
            texLevel.text = "属性 Lv."+_Equip.GetLevel();

            var tplSuit = _Equip.GetSuit();
            // Without a suit, texSuitName and TexFour keep whatever they showed before.
            if (tplSuit != null)
            {
                var count = Singleton<DreamPlayerMng>.Instance.HaveSuitCount(tplSuit.id);
                // Shows owned over effect count, for example "name(2/4)".
                texSuitName.text = tplSuit.name + "(" + count + "/"+ tplSuit.GetEffectCount()+ ")";

                List<int> ids = tplSuit.GetAllId();
                string suit = string.Empty;
                for (int i = 0; i < ids.Count; i++)
                {
                    var tpl = MonoSingleton<TplTool>.Instance.GetTplData(eTplType.Item, ids[i]) as TplItem;
                    var name = tpl.GetName();
                    // Pieces the player owns are colored green; the others keep their default
                    // color.
                    if (Singleton<DreamPlayerMng>.Instance.GetEquip(tpl.id) != null)
                    {
                        name = name.ChangeStrColor( "#59E800FF");
                    }
                    suit += name + "\r\n";
                }
                UpdateFour(suit);
            }
        }

        
    }

}
