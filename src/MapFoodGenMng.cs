/*
 * Keeps a fixed table of three foods (ids 7, 8 and 9 with powers 2, 5 and 10), picks a random food
 * id with a given generator and returns the Food for an id. Init must run before either lookup.
 * Each Food wraps an item model for its name and prices itself from its power.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace JiangHu
{
    /// <summary>
    /// 地图食物管理器
    /// </summary>
    public class MapFoodGenMng : Singleton<MapFoodGenMng>
    {
        //所有食物Id
        List<int> _listAllId;
        //所有食物字典<Id,Model>
        Dictionary<int, Food> _dicAllFod;
        private MapFoodGenMng()
        {

        }
        /// <summary>
        /// 食物初始化
        /// </summary>
        public void Init()
        {
            _listAllId = new List<int>();
            _dicAllFod = new Dictionary<int, Food>
            {
                { 7, new Food(7,2) },
                { 8 , new Food(8,5)},
                { 9 , new Food(9,10)}
            };
            // The id list is built from the dictionary keys, so any food added to the table above
            // becomes drawable with no other change.
            _listAllId = _dicAllFod.Keys.ToList();
        }
        /// <summary>
        /// 随机一个食物Id
        /// </summary>
        /// <param name="_Random">随机数生成器</param>
        /// <returns></returns>
        public int RangeFood(System.Random _Random)
        {
            int index = QTool.RandomNext(_Random, 0, _listAllId.Count);
            return _listAllId[index];
        }
        /// <summary>
        /// 获取食物模型
        /// </summary>
        /// <param name="_Id"></param>
        /// <returns></returns>
        public Food GetFood(int _Id)
        {
            if (_dicAllFod.ContainsKey(_Id))
            {
                return _dicAllFod[_Id];
            }
            // An unknown id logs an error and returns null.
            Debug.LogError("没有id为: " + _Id + "的食物");
            return null;
        }
    }
    public class Food
    {
        public int Id;
        public int Power;

        public JsonItemModel model;
        public Food(int _Id, int _Power)
        {
            Id = _Id;
            Power = _Power;
            // The item model is created with a count of 1 and supplies the display name.
            model = new JsonItemModel(_Id, 1);
        }
        public string GetName()
        {
            return model.GetGoodName();
        }
        public int GetPrice()
        {
            // Price is ten times power, so the power-5 food costs 50.
            return Power * 10;
        }
    }
}
