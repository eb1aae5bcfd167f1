/*
 * Business-layer wrapper for Pub_ExamineOrderDetailCheck records. Each public method forwards to
 * an IPub_ExamineOrderDetailCheck data-access object obtained from
 * DataAccess.CreatePub_ExamineOrderDetailCheck. The only logic of its own is in the grid-style
 * GetList overload, which turns the requested sort field and direction into an order-by clause
 * through BuildOrderBy and packs the page and the total row count into a Hashtable. Instance()
 * builds a new object on every call, so callers share no state through it.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using MELTERIA.Interface;
using MELTERIA.Entity;
using MELTERIA.Unity;
using MELTERIA.Factory;
using System.Collections;


namespace MELTERIA.BLL
{
    public class Pub_ExamineOrderDetailCheck
    {
        public static Pub_ExamineOrderDetailCheck Instance()
        {
            return new Pub_ExamineOrderDetailCheck();
        }
        /// <summary>
        /// Created once per instance when the object is constructed, and every method goes through
        /// it.
        /// </summary>
        private readonly MELTERIA.Interface.IPub_ExamineOrderDetailCheck dal = DataAccess.CreatePub_ExamineOrderDetailCheck();
        /// <summary>
        /// 构造函数
        /// </summary>
        public Pub_ExamineOrderDetailCheck()
        {
        }
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(int AutoID)
        {
            return dal.Exists(AutoID);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(MELTERIA.Entity.Pub_ExamineOrderDetailCheck model)
        {
            return dal.Add(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(MELTERIA.Entity.Pub_ExamineOrderDetailCheck model)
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
        public MELTERIA.Entity.Pub_ExamineOrderDetailCheck GetModel(int AutoID)
        {
            return dal.GetModel(AutoID);
        }
        /// <summary>
        ///  获得数据列表
        /// </summary>
        public IList<MELTERIA.Entity.Pub_ExamineOrderDetailCheck> GetList()
        {
            return dal.GetList();
        }
        /// <summary>
        ///  获得数据列表
        /// </summary>
        public IList<MELTERIA.Entity.Pub_ExamineOrderDetailCheck> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }
        /// <summary>
        ///  获得数据列表
        /// </summary>
        public Hashtable GetList(int PageSize, int PageIndex, string Where, string sortField, string sortOrder)
        {
            int total = 0;
            Hashtable ht = new Hashtable();
            // The converted order-by text replaces sortOrder and is passed to the data layer as
            // its OrderBy argument. An empty string means no sort was requested or the field did
            // not match.
            sortOrder = BuildOrderBy(typeof(MELTERIA.Entity.Pub_ExamineOrderDetailCheck), sortField, sortOrder);
            IList<MELTERIA.Entity.Pub_ExamineOrderDetailCheck> list = dal.GetList(PageSize, PageIndex, Where, sortOrder, ref total);
            ht.Add("data", list);
            // The "total" key is written only when the data layer returned a list, so callers must
            // allow for it being absent. The "data" key is always present but may hold null.
            if (list != null)
            {
                ht.Add("total", total);
            }
            return ht;
        }

        /// <summary>
        /// Accepts a field only if it names a public instance property of entityType, ignoring
        /// case, and emits that property's declared name. For example, sortField " autoid " with
        /// sortOrder "DESC" gives " order by AutoID desc" if the entity declares AutoID. Any
        /// direction other than desc becomes asc.
        /// </summary>
        private static string BuildOrderBy(Type entityType, string sortField, string sortOrder)
        {
            if (string.IsNullOrWhiteSpace(sortField)) return "";
            PropertyInfo prop = entityType.GetProperty(sortField.Trim(), BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
            if (prop == null) return "";
            string direction = string.Equals((sortOrder ?? "").Trim(), "desc", StringComparison.OrdinalIgnoreCase) ? "desc" : "asc";
            return " order by " + prop.Name + " " + direction;
        }
    }
}
