/*
 * Wraps Pub_ExamineRole records by passing the existence check on AutoID and FullName, insert,
 * update, delete, single fetch and list queries straight to a data-access object that the factory
 * creates for each instance. The Hashtable list method builds an order-by clause from a sort field
 * and direction, then returns the rows under "data" and the count under "total".
 */
using System;
using System.Collections;

using System.Text.RegularExpressions;
using MELTERIA.Entity;
using MELTERIA.Interface;
using MELTERIA.Factory;
using System.Collections.Generic;

namespace MELTERIA.BLL
{
    public class Pub_ExamineRole
    {
        /// <summary>
        /// Each call builds a new instance with its own data-access object, so nothing is shared
        /// between callers.
        /// </summary>
        public static Pub_ExamineRole Instance()
        {
            return new Pub_ExamineRole();
        }

        private readonly MELTERIA.Interface.IPub_ExamineRole dal = MELTERIA.Factory.DataAccess.CreatePub_ExamineRole();
        public Pub_ExamineRole()
        { }

        public bool Exists(int AutoID, string FullName)
        {
            return dal.Exists(AutoID, FullName);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(MELTERIA.Entity.Pub_ExamineRole model)
        {
            return dal.Add(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(MELTERIA.Entity.Pub_ExamineRole model)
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
        public MELTERIA.Entity.Pub_ExamineRole GetModel(int AutoID)
        {

            return dal.GetModel(AutoID);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<MELTERIA.Entity.Pub_ExamineRole> GetList()
        {
            return dal.GetList();
        }
       
        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public IList<MELTERIA.Entity.Pub_ExamineRole> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }

        public Hashtable GetList(int PageSize, int PageIndex, string Where, string sortField, string sortOrder)
        {
            int count = 0;
            Hashtable result = new Hashtable();
            // The sortOrder parameter is reused to hold the whole clause. A field matching the
            // identifier pattern, such as "FullName" with "desc", gives " order by FullName desc".
            // A blank or non-matching field gives an empty string.
            if (!string.IsNullOrWhiteSpace(sortField) && Regex.IsMatch(sortField, @"^[A-Za-z_][A-Za-z0-9_\.]*$"))
            {
                sortOrder = " order by " + sortField + " " + (string.Equals((sortOrder ?? "").Trim(), "desc", StringComparison.OrdinalIgnoreCase) ? "desc" : "asc");
            }
            else
            {
                sortOrder = "";
            }
            IList<MELTERIA.Entity.Pub_ExamineRole> list = dal.GetList(PageSize, PageIndex, Where, sortOrder, ref count);
            result.Add("data", list);
            // "total" is added only when the list is not null, while "data" is always present.
            if (list != null)
                result.Add("total", count);
            return result;
        }
       
    }
}
