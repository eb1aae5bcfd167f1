/*
 * Business layer for time-section detail records: pass-through CRUD and paging to a factory-made
 * data-access object. It adds a lookup by group and week number, a read of a group's stage list,
 * and an update of one stage by sequence number. Sort arguments are reduced to a checked order-by
 * clause before any paged read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using ALROREN.AM.Entity;

namespace ALROREN.AM.BLL {
	/// <summary>
	/// 数据访问类:Acss_TimeSectD
	/// </summary>
	public class Acss_TimeSectD {
		public static Acss_TimeSectD Instance() {
			return new Acss_TimeSectD();
		}
		private readonly ALROREN.AM.Interface.IAcss_TimeSectD dal=ALROREN.AM.Factory.DataAccess.CreateAcss_TimeSectD();
		public Acss_TimeSectD() { }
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
		public int Add(ALROREN.AM.Entity.Acss_TimeSectD model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(ALROREN.AM.Entity.Acss_TimeSectD model)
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
		public ALROREN.AM.Entity.Acss_TimeSectD GetModel(int AutoID)
		{
			
			return dal.GetModel(AutoID);
		}

        /// <summary>
        /// 按组及星期查询实体
        /// </summary>
        /// <param name="GroupID"></param>
        /// <param name="WeekNo"></param>
        /// <returns></returns>
        public ALROREN.AM.Entity.Acss_TimeSectD GetModel(int GroupID,int WeekNo)
        {
            // Looks up by group and week number together rather than by AutoID; both values go to
            // the data layer unchanged.
            return dal.GetModel(GroupID,WeekNo); 
        }

        /// <summary>
		/// 获得数据列表
		/// </summary>
		public IList<ALROREN.AM.Entity.Acss_TimeSectD> GetList()
		{
			return dal.GetList();
		}
        
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public IList<ALROREN.AM.Entity.Acss_TimeSectD> GetList(int PageSize,int PageIndex,string Where,string OrderBy,ref int RecordCount)
		{
			return dal.GetList(PageSize,PageIndex,Where,OrderBy,ref RecordCount);
		}
		/// <summary>
		/// 获取记录条数
		/// </summary>
		public Hashtable GetList(int PageSize,int PageIndex,string Where,string sortField,string sortOrder)
		{
            int RecordCount = 0;
            Hashtable ht = new Hashtable();
            // sortField "WeekNo" with sortOrder "desc" produces " order by WeekNo desc", which
            // replaces sortOrder.
            sortOrder = BuildOrderBy(sortField, sortOrder);
            IList<ALROREN.AM.Entity.Acss_TimeSectD> cb = dal.GetList(PageSize, PageIndex, Where, sortOrder, ref RecordCount);
            // data is set even when the list is null; total appears only alongside a real list.
            ht.Add("data", cb);
            if (cb != null) 
            {
                ht.Add("total", RecordCount);
            }
            return ht;
		}

		/// <summary>
		/// Only one word or word.word passes as a field; anything else returns "". A direction
		/// other than asc or desc leaves the clause without one.
		/// </summary>
		private static string BuildOrderBy(string sortField, string sortOrder)
		{
            if (string.IsNullOrWhiteSpace(sortField) || !Regex.IsMatch(sortField.Trim(), @"^\w+(\.\w+)?$"))
            {
                return "";
            }
            string direction = sortOrder == null ? "" : sortOrder.Trim().ToLowerInvariant();
            if (direction != "asc" && direction != "desc")
            {
                direction = "";
            }
            return " order by " + sortField.Trim() + " " + direction;
		}
		#endregion  BasicMethod

        /// <summary>
        /// 查询指定时间段组的详细情况
        /// </summary>
        /// <param name="groupId"></param>
        /// <returns></returns>
        public IList<ALROREN.AM.Entity.Acss_TimeSectStages> GetSectTime(int groupId)
        {
            // Returns the stage entities for one group id as the data layer builds them.
            return dal.GetSectTime(groupId);
        }
        /// <summary>
        /// 按序号更新时间段中的布防撤防码信息
        /// </summary>
        /// <param name="segNo"></param>
        /// <param name="sectTime"></param>
        public void UpdateSegNo(Int32 segNo, Acss_TimeSectStages sectTime)
        {
            // Passes the sequence number and stage object to the data layer; nothing is returned,
            // so a failure can only surface as an exception.
            dal.UpdateSegNo(segNo,sectTime);
        }
	}
}
