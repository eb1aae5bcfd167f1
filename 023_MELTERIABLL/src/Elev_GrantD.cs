/*
 * Wraps Elev_GrantD records by forwarding existence checks, insert, update, delete, single fetch
 * and list queries to a data-access object that the factory creates when the instance is built.
 * Most methods return the data layer's result unchanged. The one method with its own logic turns a
 * sort field and direction into an order-by clause, then packs the page of rows and the row count
 * into a Hashtable under "data" and "total".
 */
using System;

using System.Collections;
using System.Collections.Generic;

using System.Text.RegularExpressions;
using MELTERIA.Entity;
using MELTERIA.Interface;
using MELTERIA.Factory;

namespace MELTERIA.BLL
{
    /// <summary>
    /// Elev_GrantD
    /// </summary>
    public class Elev_GrantD
    {
        /// <summary>
        /// Returns a fresh instance on every call, so each caller gets its own data-access object
        /// and nothing is cached or shared.
        /// </summary>
        public static Elev_GrantD Instance()
        {
            return new Elev_GrantD();
        }

        private readonly MELTERIA.Interface.IElev_GrantD dal = MELTERIA.Factory.DataAccess.CreateElev_GrantD();
        public Elev_GrantD()
        { }
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists()
        {
            return dal.Exists();
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add( MELTERIA.Entity.Elev_GrantD model)
        {
            return dal.Add(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update( MELTERIA.Entity.Elev_GrantD model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int AutoID)
        {

            return dal.Delete(AutoID);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public  MELTERIA.Entity.Elev_GrantD GetModel(int AutoID)
        {

            return dal.GetModel(AutoID);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<MELTERIA.Entity.Elev_GrantD> GetList()
        {
            return dal.GetList();
        }

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public IList<MELTERIA.Entity.Elev_GrantD> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }

        public Hashtable GetList(int PageSize, int PageIndex, string Where, string sortField, string sortOrder)
        {
            int count = 0;
            Hashtable result = new Hashtable();
            // Only a non-blank sort field made of letters, digits, underscores and dots, and not
            // starting with a digit or dot, goes into the clause. For example, "Name" with
            // sortOrder " DESC " gives " order by Name desc", and any other direction gives asc. A
            // field such as "Name desc" fails the pattern and yields an empty clause.
            if (!string.IsNullOrWhiteSpace(sortField) && Regex.IsMatch(sortField, @"^[A-Za-z_][A-Za-z0-9_\.]*$"))
            {
                sortOrder = " order by " + sortField + " " + (string.Equals((sortOrder ?? "").Trim(), "desc", StringComparison.OrdinalIgnoreCase) ? "desc" : "asc");
            }
            else
            {
                sortOrder = "";
            }
            IList<MELTERIA.Entity.Elev_GrantD> list = dal.GetList(PageSize, PageIndex, Where, sortOrder, ref count);
            result.Add("data", list);
            // "data" is always added, possibly as null, while "total" is added only when the list
            // is not null, so callers must handle a missing key.
            if (list != null)
                result.Add("total", count);
            return result;
        }
        #endregion
    }
}
