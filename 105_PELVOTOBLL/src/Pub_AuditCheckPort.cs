/*
 * Forwards audit check-port operations to the data object created by the factory. Every key is the
 * string CheckPortNo, and Add returns nothing. The Hashtable GetList overload returns a sorted
 * page with its record count.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using PELVOTO.Common;
namespace PELVOTO.BLL
{
    public class Pub_AuditCheckPort
    {

        public static Pub_AuditCheckPort Instance()
        {
            return new Pub_AuditCheckPort();
        }
        /// <summary>
        /// Assigned once when the wrapper is constructed, and used by all the methods below.
        /// </summary>
        private readonly PELVOTO.Interface.IPub_AuditCheckPort dal = PELVOTO.Factory.DataAccess.CreatePub_AuditCheckPort();
        public Pub_AuditCheckPort()
        { }
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string CheckPortNo)
        {
            // Exists, Delete and GetModel all use CheckPortNo, so the same string identifies a row
            // for checks, removal and lookup.
            return dal.Exists(CheckPortNo);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public void Add(PELVOTO.Entity.Pub_AuditCheckPort model)
        {
            dal.Add(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(PELVOTO.Entity.Pub_AuditCheckPort model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(string CheckPortNo)
        {

            return dal.Delete(CheckPortNo);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public PELVOTO.Entity.Pub_AuditCheckPort GetModel(string CheckPortNo)
        {

            return dal.GetModel(CheckPortNo);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<PELVOTO.Entity.Pub_AuditCheckPort> GetList()
        {
            return dal.GetList();
        }
        public IList<PELVOTO.Entity.Pub_AuditCheckPort> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }
        /// <summary>
        /// 获得动态数据列表
        /// </summary>
        public Hashtable GetList(int PageSize, int PageIndex, string Where, string sortField, string sortOrder)
        {
            Hashtable ht = new Hashtable();
            int recordCount = 0;
            // Sort text is built only for a non-blank field of word characters, dots and brackets;
            // otherwise an empty string is sent.
            if (!string.IsNullOrWhiteSpace(sortField) && System.Text.RegularExpressions.Regex.IsMatch(sortField, @"^[\w\.\[\]]+$"))
            {
                // Field "CheckPortNo" with order "Desc" gives " order by CheckPortNo desc"; order
                // "up" falls back to asc.
                sortOrder = " order by " + sortField + " " + (string.Equals((sortOrder ?? "").Trim(), "desc", StringComparison.OrdinalIgnoreCase) ? "desc" : "asc");
            }
            else
            {
                sortOrder = "";
            }
            IList<PELVOTO.Entity.Pub_AuditCheckPort> ilt = dal.GetList(PageSize, PageIndex, Where, sortOrder, ref recordCount);
            // "total" is present only when the data layer returned a list, while "data" is always
            // set.
            ht.Add("data", ilt); if (ilt != null) ht.Add("total", recordCount);
            return ht;
        }
        #endregion

    }
}
