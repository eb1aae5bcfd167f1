/*
 * Forwards create, read, update, delete and paged queries for examine-company records to a
 * data-access object that the factory creates once for each instance of this class. Instance()
 * returns a new object on every call, so each caller gets its own data-access object. The
 * Hashtable overload of GetList turns a sort field and direction into an ORDER BY clause and runs
 * the paged query. It then fills each record's RoomIDS with a name path looked up in the full
 * structure list from Pub_UptownStruct, and packs the records and the total count into the table.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using MELTERIA.Factory;
using MELTERIA.Interface;
using MELTERIA.Entity;

namespace MELTERIA.BLL
{
    /// <summary>
    /// Pub_ExamineCompany 业务处理类
    /// </summary>		
    public class Pub_ExamineCompany
    {
        /// <summary>
        /// 获取实例
        /// </summary>
        public static Pub_ExamineCompany Instance()
        {
            return new Pub_ExamineCompany();
        }
        /// <summary>
        /// 创建对象
        /// </summary>
        private readonly IPub_ExamineCompany dal = DataAccess.CreatePub_ExamineCompany();
        #region 判断是否存在该记录
        /// <summary>
        /// 判断是否存在该记录
        /// </summary>	
        public bool Exists(int AutoID, string FullName)
        {
            return dal.Exists(AutoID, FullName);
        }
        #endregion

        #region 增加一条数据
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(MELTERIA.Entity.Pub_ExamineCompany model)
        {
            return dal.Add(model);
        }
        #endregion

        #region 更新一条数据
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(MELTERIA.Entity.Pub_ExamineCompany model)
        {
            return dal.Update(model);
        }
        #endregion

        #region 删除一条数据
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int AutoID)
        {
            return dal.Delete(AutoID);
        }
        #endregion

        #region 获得数据实体
        /// <summary>
        /// 获得对象实体
        /// </summary>
        public MELTERIA.Entity.Pub_ExamineCompany GetModel(int AutoID)
        {
            return dal.GetModel(AutoID);
        }
        #endregion

        #region 获取数据列表
        /// <summary>
        /// 获取数据列表
        /// </summary>
        public IList<MELTERIA.Entity.Pub_ExamineCompany> GetList()
        {
            return dal.GetList();
        }
        #endregion

        #region 分页获取数据列表
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public IList<MELTERIA.Entity.Pub_ExamineCompany> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public Hashtable GetList(int PageSize, int PageIndex, string Where, string sortField, string sortOrder)
        {
            // The data-access call fills this through ref; it starts at 0 and is returned as
            // "total" only when a list comes back.
            int RecordCount = 0;
            Hashtable ht = new Hashtable();
            // The ORDER BY clause is built only when the sort field has just letters, digits,
            // underscores and dots. Any other field, or a blank one, sends an empty ordering to
            // the data-access layer.
            if (!string.IsNullOrWhiteSpace(sortField) && Regex.IsMatch(sortField, @"^[A-Za-z0-9_\.]+$"))
            {
                // The direction is trimmed and kept only if it is asc or desc in any case, and its
                // casing is left as given. For example, field "Name" with " DESC " gives " order
                // by Name DESC", while field "Name" with "down" gives " order by Name " with no
                // direction.
                string order = (sortOrder ?? "").Trim();
                if (!order.Equals("asc", StringComparison.OrdinalIgnoreCase) && !order.Equals("desc", StringComparison.OrdinalIgnoreCase))
                {
                    order = "";
                }
                sortOrder = string.Format(" order by {0} {1}", sortField, order);
            }
            else
            {
                sortOrder = "";
            }
            IList<MELTERIA.Entity.Pub_ExamineCompany> List = dal.GetList(PageSize, PageIndex, Where, sortOrder, ref RecordCount);

            // The whole structure table is read once here, so each record's path below is looked
            // up in memory rather than by a query per record.
            var RoomList = Pub_UptownStruct.List();
            // A null list from the data access layer is treated as empty by this loop; the null
            // check below still decides whether "total" is added.
            foreach (var data in List ?? new List<MELTERIA.Entity.Pub_ExamineCompany>())
            {
                // RoomIDS is set to text such as "A->B->Room" built from the room's ancestors, or
                // to an empty string when RoomID is not found in the list.
                data.RoomIDS = Pub_UptownStruct.GetFullRoom(RoomList, data.RoomID);
            }
            // The "data" key is always present, even when its value is null.
            ht.Add("data", List);
            if (List != null)
            {
                ht.Add("total", RecordCount);
            }
            return ht;
        }
        #endregion
    }
}
