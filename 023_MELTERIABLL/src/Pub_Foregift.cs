/*
 * Business layer for deposit records with no single key: Exists, Delete and GetModel each take the
 * full set of ten column values, CardNo through CardID, and hand them to the data-access object.
 * The remaining methods forward unchanged, apart from the Hashtable GetList. That method builds an
 * order clause limited to the entity's properties and packages the page with its count.
 */
using MELTERIA.Factory;
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace MELTERIA.BLL
{
    /// <summary>
    /// Pub_Foregift
    /// </summary>
    public class Pub_Foregift
    {
        /// <summary>
        /// 静态工厂方法
        /// </summary>
        public static Pub_Foregift Instance()
        {
            return new Pub_Foregift();
        }
        /// <summary>
        /// One data-access object per instance, created by the DataAccess factory; every method
        /// below goes through it.
        /// </summary>
        private readonly Interface.IPub_Foregift dal = DataAccess.CreatePub_Foregift();
        public Pub_Foregift()
        { }

        /// <summary>
        /// The sort column must name a public property of the entity, ignoring case, and is written
        /// with the property's own spelling. Blank or unknown names give an empty clause, and any
        /// direction other than desc becomes asc.
        /// </summary>
        private static string GetOrderBy(Type entityType, string sortField, string sortOrder)
        {
            if (string.IsNullOrWhiteSpace(sortField)) return "";
            var prop = entityType.GetProperty(sortField.Trim(), BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
            if (prop == null) return "";
            var direction = string.Equals((sortOrder ?? "").Trim(), "desc", StringComparison.OrdinalIgnoreCase) ? "desc" : "asc";
            return " order by " + prop.Name + " " + direction;
        }

        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string CardNo, DateTime PayDateTime, int TollOperID, decimal Foregift, DateTime RefundDateTime, int BackOperID, decimal RefundAmount, int CurrencyID, string Remark, string CardID)
        {
            return dal.Exists(CardNo, PayDateTime, TollOperID, Foregift, RefundDateTime, BackOperID, RefundAmount, CurrencyID, Remark, CardID);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public void Add(MELTERIA.Entity.Pub_Foregift model)
        {
            // Add returns nothing, unlike the other classes' Add, so callers get no generated id
            // from this method.
            dal.Add(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(MELTERIA.Entity.Pub_Foregift model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(string CardNo, DateTime PayDateTime, int TollOperID, decimal Foregift, DateTime RefundDateTime, int BackOperID, decimal RefundAmount, int CurrencyID, string Remark, string CardID)
        {

            return dal.Delete(CardNo, PayDateTime, TollOperID, Foregift, RefundDateTime, BackOperID, RefundAmount, CurrencyID, Remark, CardID);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public MELTERIA.Entity.Pub_Foregift GetModel(string CardNo, DateTime PayDateTime, int TollOperID, decimal Foregift, DateTime RefundDateTime, int BackOperID, decimal RefundAmount, int CurrencyID, string Remark, string CardID)
        {

            return dal.GetModel(CardNo, PayDateTime, TollOperID, Foregift, RefundDateTime, BackOperID, RefundAmount, CurrencyID, Remark, CardID);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<MELTERIA.Entity.Pub_Foregift> GetList()
        {
            return dal.GetList();
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<MELTERIA.Entity.Pub_Foregift> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }
        /// <summary>
        /// 获取分页列表
        /// </summary>
        public Hashtable GetList(int PageSize, int PageIndex, string Where, string sortField, string sortOrder)
        {
            int RecordCount = 0;
            var ht = new Hashtable();
            // The validated clause replaces sortOrder before the data call.
            sortOrder = GetOrderBy(typeof(MELTERIA.Entity.Pub_Foregift), sortField, sortOrder);
            var list = dal.GetList(PageSize, PageIndex, Where, sortOrder, ref RecordCount);
            // "data" is stored even when the list is null, while "total" is stored only alongside
            // a non-null list.
            ht.Add("data", list);
            if (list != null)
            {
                ht.Add("total", RecordCount);
            }
            return ht;
        }

        #endregion  BasicMethod
    }
}
