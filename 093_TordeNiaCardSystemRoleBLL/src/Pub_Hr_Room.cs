/*
 * Door-plate room records: existence check, insert, update, delete and reads go straight to a
 * factory-built data-access object. Two Hashtable listings, over the table and over a view, build
 * an order clause from a checked sort field and pack the page with its total. GetModelVM and
 * GetModelVMStr reuse the view listing with a one-row page filtered by RoomID. They return one
 * view row or a space-joined address text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using TordeNia.CardSystem.Role.Entity;
using TordeNia.CardSystem.Role.Factory;
using TordeNia.CardSystem.Role.Interface;


namespace TordeNia.CardSystem.Role.BLL
{	
	/// <summary>
	/// 门牌
	/// </summary>
	public class Pub_Hr_Room
	{
		/// <summary>
		/// Each call builds a new instance and data-access object.
		/// </summary>
		public static Pub_Hr_Room Instance()
		{
			return new Pub_Hr_Room();
		}

        private readonly IPub_Hr_Room dal = DataAccess.CreatePub_Hr_Room();
		/// <summary>
		/// 构造函数
		/// </summary>
        public Pub_Hr_Room()
		{}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int CellID,string Room, int RoomNo,int RoomID)
		{
			return dal.Exists(CellID,Room, RoomNo, RoomID);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Entity.Pub_Hr_Room model)
		{
			return dal.Add(model);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Entity.Pub_Hr_Room model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int RoomID)
		{
			
			return dal.Delete(RoomID);
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Entity.Pub_Hr_Room GetModel(int RoomID)
		{
			
			return dal.GetModel(RoomID);
		}
		/// <summary>
		/// 得到一个对象列表
		/// </summary>
		public IList<Entity.Pub_Hr_Room> GetList()
		{
			return dal.GetList();
		}
		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public IList<Entity.Pub_Hr_Room> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
		{
			return dal.GetList( PageSize,  PageIndex,  Where,  OrderBy, ref  RecordCount);
		}
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public Hashtable GetList(int PageSize, int PageIndex, string Where, string sortField, string sortOrder)
        {
            int recordCount = 0;
            Hashtable ht = new Hashtable();
            // A nonblank field of word characters, dots and brackets only is used, otherwise there
            // is no order clause; a trimmed "desc" in any case is the only descending choice.
            if (!string.IsNullOrWhiteSpace(sortField) && Regex.IsMatch(sortField, @"^[\w\.\[\]]+$"))
            {
                sortOrder = " order by " + sortField + " " + ("desc".Equals((sortOrder ?? "").Trim(), StringComparison.OrdinalIgnoreCase) ? "desc" : "asc");
            }
            else
            {
                sortOrder = "";
            }

            var list = dal.GetList(PageSize, PageIndex, Where, sortOrder, ref recordCount);

            // "total" is added only when the page is non-null, so callers may find only "data".
            ht.Add("data", list);
            if (list != null)
            {
                ht.Add("total", recordCount);
            }
            return ht;
        }

        /// <summary>
        /// 分页获取数据列表(视图)
        /// </summary>
        public Hashtable GetListVW(int PageSize, int PageIndex, string Where, string sortField, string sortOrder)
        {
            int recordCount = 0;
            Hashtable ht = new Hashtable();
            if (!string.IsNullOrWhiteSpace(sortField) && Regex.IsMatch(sortField, @"^[\w\.\[\]]+$"))
            {
                sortOrder = " order by " + sortField + " " + ("desc".Equals((sortOrder ?? "").Trim(), StringComparison.OrdinalIgnoreCase) ? "desc" : "asc");
            }
            else
            {
                sortOrder = "";
            }

            // Same sorting as the table form, but the page comes from GetListVW, so "data" holds
            // view rows.
            var list = dal.GetListVW(PageSize, PageIndex, Where, sortOrder, ref recordCount);

            ht.Add("data", list);
            if (list != null)
            {
                ht.Add("total", recordCount);
            }
            return ht;
        }

        /// <summary>
        /// 根据门牌Id获取实体（带区小区信息的视图实体）
        /// </summary>
        public VW_HR_Room GetModelVM(int RoomID)
        {
            int rc = 0;
            // Page size 1, page 1, a RoomID filter built from the integer and no order clause; rc
            // receives the matching record count from the data layer.
            var list = dal.GetListVW(1, 1, " where RoomID=" + RoomID, "", ref rc);
            // The row is read only when the count is positive; with no match the method returns
            // null.
            if (rc > 0)
            {
                return list[0];
            }
            return null;
        }
        /// <summary>
        /// 根据roomid获取实体（带区小区信息的拼接的字符串）
        /// </summary>
        public static string GetModelVMStr(int RoomID)
        {
            int rc = 0;
            // A static method cannot use the instance field directly, so it builds a throwaway
            // instance to reach its data-access object.
            var list = Instance().dal.GetListVW(1, 1, " where RoomID=" + RoomID, "", ref rc);
            if (rc > 0)
            {
                // Joins UpTown, Building, Cells, Room and DoorPlate with single spaces; with rc 0
                // the empty string is returned instead.
                return list[0].UpTown+" "+list[0].Building+" "+list[0].Cells+" "+list[0].Room+" "+list[0].DoorPlate;
            }
            return "";
        }

		#endregion
	}
}
