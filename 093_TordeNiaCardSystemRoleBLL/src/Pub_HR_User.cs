/*
 * Resident records over a factory-built data-access object: existence checks by number, name and
 * id or by an id string, card-clearing status checks, insert with or without logical delete,
 * update, delete, lookups by id, user number or fingerprint enrollment number, and table, view and
 * report listings. Nearly every method forwards straight to the data layer. The Hashtable GetList
 * adds sort-clause building over the view listing, and the ByCache methods just call the plain
 * reads.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using TordeNia.CardSystem.Role.Entity;
using TordeNia.CardSystem.Role.Factory;
using TordeNia.CardSystem.Role.Interface;
using TordeNia.CardSystem.Function;


namespace TordeNia.CardSystem.Role.BLL
{	
	/// <summary>
	/// 住户信息
	/// </summary>
	public class Pub_HR_User
    {
        /// <summary>
        /// New instance per call, each with its own data-access object.
        /// </summary>
        public static Pub_HR_User Instance()
        {
            return new Pub_HR_User();
        }

        private readonly IPub_HR_User dal = DataAccess.CreatePub_HR_User();
        /// <summary>
        /// 构造函数
        /// </summary>
        public Pub_HR_User()
        { }

        #region BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string UserNo, string FstName, int AutoID)
        {
            return dal.Exists(UserNo, FstName, AutoID);
        }

        /// <summary>
        /// ids is passed through as one string; its format is set by the data layer.
        /// </summary>
        public bool Exists(string ids)
        {
            return dal.Exists(ids);
        }

        public bool IsAllClearCard(string ids)
        {
            return dal.IsAllClearCard(ids);
        }

        public bool IsDelUserClearCard()
        {
            return dal.IsDelUserClearCard();
        }

        public bool ExistsUserNo(string userNo)
        {
            return dal.ExistsUserNo(userNo);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(Entity.Pub_HR_User model, bool logicalDelete)
        {
            return dal.Add(model, logicalDelete);
        }

        /// <summary>
        /// Same as Add(model, false): the single-argument form always sends logicalDelete as false.
        /// </summary>
        public int Add(Entity.Pub_HR_User model)
        {
            return dal.Add(model, false);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Entity.Pub_HR_User model)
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
        public Entity.Pub_HR_User GetModel(int AutoID)
        {

            return dal.GetModel(AutoID);
        }

        public Entity.Pub_HR_User GetModel(string UserNo)
        {

            return dal.GetModel(UserNo);
        }
        public Entity.Pub_HR_User GetModelByFingerEnrollNo(string fingerEnrollNo)
        {

            return dal.GetModelByFingerEnrollNo(fingerEnrollNo);
        }
        /// <summary>
        /// 得到一个对象列表
        /// </summary>
        public IList<Entity.Pub_HR_User> GetList()
        {
            return dal.GetList();
        }
        public string GetMaxUserNo()
        {
            return dal.GetMaxUserNo();
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public IList<Entity.Pub_HR_User> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref  RecordCount);
        }

        //住户信息转二维表
        public IList<Pub_HR_User_Report> GetReportList(string where)
        {
            return dal.GetReportList(where);
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public IList<vw_Pub_HR_User> GetListVW(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            return dal.GetListVW(PageSize, PageIndex, Where, OrderBy, ref  RecordCount);
        }

        /// <summary>
        /// Reads the view listing through GetListVW, so "data" holds vw_Pub_HR_User rows, not
        /// Pub_HR_User entities; "total" is added only when that page is non-null.
        /// </summary>
        public Hashtable GetList(int PageSize, int PageIndex, string Where, string sortField, string sortOrder)
        {
            int recordCount = 0;
            Hashtable ht = new Hashtable();
            // Blank sort fields, or ones with characters other than letters, digits, underscore,
            // dot or square brackets, yield an empty order clause.
            if (!string.IsNullOrWhiteSpace(sortField) && Regex.IsMatch(sortField, @"^[\w\.\[\]]+$"))
            {
                // Example: ("UserNo", "Desc") becomes " order by UserNo desc"; ("UserNo", "down")
                // becomes " order by UserNo asc".
                sortOrder = " order by " + sortField + " " + ("desc".Equals((sortOrder ?? "").Trim(), StringComparison.OrdinalIgnoreCase) ? "desc" : "asc");
            }
            else
            {
                sortOrder = "";
            }

            var list = dal.GetListVW(PageSize, PageIndex, Where, sortOrder, ref recordCount);

            ht.Add("data", list);
            if (list != null)
            {
                ht.Add("total", recordCount);
            }
            return ht;
        }

        /// <summary>
        /// 得到一个对象列表
        /// </summary>
        public IList<Entity.Pub_HR_User> GetListByCache()
        {
            // Nothing is cached here: each call reads the whole list through GetList and the data
            // layer.
            IList<Entity.Pub_HR_User> list = GetList();
            return list;
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Entity.Pub_HR_User GetModelByCache(int AutoID)
        {
            // Same as GetModel(AutoID); no cache is consulted.
            return GetModel(AutoID);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Entity.Pub_HR_User GetModelByCache(string UserNo)
        {
            // Same as GetModel(UserNo); no cache is consulted.
            return GetModel(UserNo);
        }

        #endregion  BasicMethod
    }
}
