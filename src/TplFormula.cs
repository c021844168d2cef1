/*
 * Describes a crafting formula: one product plus up to three material slots. Each slot is read by
 * index 0 to 2 through GetMaterialType and GetMaterialInfo, and the counting, naming and matching
 * methods all go through that pair. The display methods turn the product array into an icon, a
 * background index and a name.
 */
using UnityEngine;

namespace JiangHu
{
	public class TplFormula : TplData, IGoodUI
	{
		public string name { get; set; }
		public int type { get; set; }
		public int productType { get; set; }
		public int[] product { get; set; }
		public int materialType1 { get; set; }
		public int[] material1 { get; set; }
		public int materialType2 { get; set; }
		public int[] material2 { get; set; }
		public int materialType2_1 { get; set; }
		public int[] material3 { get; set; }

		/// <summary>
		/// Returns false as soon as any of the three slot types is above 1, so it stays true only
		/// when every slot is empty or type 1.
		/// </summary>
		public bool IsSure()
		{
			bool result = true;
			for (int i = 0; i < 3; i++)
			{
				int materialType = GetMaterialType(i);
				if (0 < materialType && materialType != 1)
				{
					result = false;

					break;
				}
			}

			return result;
		}

		/// <summary>
		/// Slot 0 is always counted. Each nonzero type in slots 1 and 2 adds one, so the result
		/// ranges from 1 to 3.
		/// </summary>
		public int GetMaterialNum()
		{
			int result = 1;
			if (materialType2 != 0)
			{
				result++;
			}
			if (materialType2_1 != 0)
			{
				result++;
			}
			return result;
		}

		/// <summary>
		/// The last element of a slot's array holds its quantity. A null slot gives 0.
		/// </summary>
		public int GetMaterialNum(int _Index)
		{
			int[] materialInfo = this.GetMaterialInfo(_Index);
			if (materialInfo != null)
			{
				return materialInfo[materialInfo.Length - 1];
			}
			return 0;
		}

		/// <summary>
		/// Any index other than 0 or 1, including negative ones, falls through to the third slot.
		/// </summary>
		public int GetMaterialType(int _Index)
		{
			int result = 0;
			if (_Index == 0)
			{
				result = this.materialType1;
			}
			else if (_Index == 1)
			{
				result = this.materialType2;
			}
			else
			{
				result = this.materialType2_1;
			}
			return result;
		}

		public int[] GetMaterialInfo(int _Index)
		{
			int[] result = null;
			if (_Index == 0)
			{
				result = this.material1;
			}
			else if (_Index == 1)
			{
				result = this.material2;
			}
			else
			{
				result = this.material3;
			}
			return result;
		}

		/// <summary>
		/// For type 1, element 0 is an item id. For type 2, the elements are good type and quality.
		/// For other nonzero types, they are good type, star count and quality. For example, {t, 3,
		/// q} yields "3星", then the quality name, then the type name.
		/// </summary>
		public string GetMaterialStr(int _Index)
		{
			string text = string.Empty;
			int materialType = this.GetMaterialType(_Index);
			int[] materialInfo = this.GetMaterialInfo(_Index);
			if (materialType == 1)
			{
				int id = materialInfo[0];
				TplItem tplItem = MonoSingleton<TplTool>.Instance.GetTplData(eTplType.Item, id) as TplItem;
				text = tplItem.GetName();
			}
			else if (materialType == 2)
			{
				text = this.GetQuaName(materialInfo[1]) + QLangeage.TranGoodTypeToStr((eGoodType)materialInfo[0]);
			}
			else if (materialType != 0)
			{
				int num = materialInfo[1];
				int num2 = materialInfo[2];
				if (0 < num)
				{
					text = num + "星";
				}
				text += this.GetQuaName(num2);
				text += QLangeage.TranGoodTypeToStr((eGoodType)materialInfo[0]);
			}
			return text;
		}

		/// <summary>
		/// A quality of zero or below adds no text.
		/// </summary>
		private string GetQuaName(int _Qua)
		{
			string text = string.Empty;
			if (0 < _Qua)
			{
				text += QLangeage.TranInfoToStr((eFiveQuationType)_Qua);
			}
			return text;
		}

		public Sprite GetHeroIcon()
		{
			Sprite result = null;
			string empty = string.Empty;
			// Under product type 2, any product id other than 7 to 11 leaves the result null.
			switch (productType)
			{
			case 1:
				result = SpriteGetTool.GetItemSpr(this.product[0]);
				break;
			case 2:
				switch (this.product[0])
				{
				case 7:
				case 8:
					empty = "FormulaHero";
					break;
				case 9:
				case 10:
					empty = "FormulaCard";
					break;
				case 11:
					empty = "FormulaMap";
					break;
				}
				break;
			case 3:
				empty = "FormulaMap";
				break;
			}
			if (!string.IsNullOrEmpty(empty))
			{
				result = QLoad.LoadSprite(eABType.GameSprite, empty);
			}
			return result;
		}

		public int GetBgIndex()
		{
			int num = 1;
			if (this.productType == 1)
			{
				JsonItemModel itemModel = GetItemModel(this.product[0]);
				num = itemModel.GetBgIndex();
			}
			else
			{
				// The second-to-last product element minus one, with a floor of 1. For example, 4
				// gives 3, and 1 gives 0, which is raised to 1.
				num = this.product[this.product.Length - 2] - 1;
				if (num < 1)
				{
					num = 1;
				}
			}
			return num;
		}

		public string GetGoodNum()
		{
			return this.name;
		}

        public int GetProductId()
        {
			return product[0];
        }

        public int GetNumByMaterialId(int _Id)
        {
            int num = 0;
            // Only types 4 and 5 search the slots. Otherwise, or when no slot matches, num stays 0
            // and slot 0's quantity is returned.
            if (type == 4 || type == 5)
            {
                for (int i = 0; i < 3; i++)
                {
                    if (GetMaterialInfo(i) != null && GetMaterialInfo(i)[0] == _Id)
                    {
                        num = i;
                        break;
                    }
                }
            }
            int materialNum = GetMaterialNum(num);
            return materialNum;
        }

		public JsonItemModel GetItemModel(int _Id)
		{
			return new JsonItemModel(_Id, 1);
		}

        public string GetGoodName()
        {
			return name;
        }
    }
}
