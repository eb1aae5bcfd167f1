/*
 * Business rules for terminals and their links to map positions. Single-record reads and list
 * queries go straight to an IPLS_Terminal data object, while Add, Update and Delete keep the
 * terminal row and its map link in step. A map-link change is attempted only after the terminal
 * write reports success, and the return value reflects the terminal write alone. The
 * Hashtable-returning list turns a caller's sort field and direction into an order-by clause, and
 * it admits the field only when every character passes IsSortField.
 */
using System;
using System.Data.SqlClient;
using TordeNia.ParkLotSystem.Interface;
using TordeNia.ParkLotSystem.Factory;
using System.Collections.Generic;
using System.Collections;
namespace TordeNia.ParkLotSystem.BLL
{
	/// <summary>
	/// PLS_Terminal
	/// </summary>
	public class PLS_Terminal
	{
		/// <summary>
		/// Each call builds a new instance with its own data-access object.
		/// </summary>
		public static PLS_Terminal Instance()
		{
            return new PLS_Terminal();
		}
		private readonly IPLS_Terminal dal= DataAccess.CreatePLS_Terminal();
		public PLS_Terminal()
		{}

        /// <summary>
        /// 是否存在
        /// </summary>
        /// <param name="terminalNo"></param>
        /// <param name="fullName"></param>
        /// <param name="mapNo"></param>
        /// <returns></returns>
        public bool Exists(string terminalNo, string fullName, string mapNo)
        {
            return dal.Exists(terminalNo, fullName, mapNo);
        }
        /// <summary>
        /// 是否存在坐标对应
        /// </summary>
        /// <param name="terminalNo">终端编号</param>
        /// <returns></returns>
        public bool ExistsMapTerminal(string terminalNo)
        {
            return dal.ExistsMapTerminal(terminalNo);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(Entity.PLS_Terminal model)
        {
            bool result = dal.Add(model);
            // The map link is written only if the terminal insert succeeded, and the link insert's
            // own result is not reported to the caller.
            if (result)
            {
                dal.AddMapTerminal(model);
            }
            return result;
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool AddMapTerminal(Entity.PLS_Terminal model)
        {
            return dal.AddMapTerminal(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Entity.PLS_Terminal model)
        {
            bool result = dal.Update(model);
            if (result)
            {
                // Updates the existing link for this terminal and the model's MapNo, or creates
                // one when no link exists yet, so after a successful update a link for that map is
                // always attempted.
                if (dal.ExistsMapTerminal(model.TerminalNo, model.MapNo))
                {
                    dal.UpdateMapTerminal(model);
                }
                else
                {
                    dal.AddMapTerminal(model);
                }
            }
            return result;
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(string terminalNo)
        {
            bool result=dal.Delete(terminalNo);
            // The map links are removed only after the terminal row was deleted, using the
            // overload that takes no map number.
            if (result)
            {
                dal.DeleteMapTerminal(terminalNo);
            }
            return result;
        }

        /// <summary>
        /// 删除一条坐标对应数据
        /// </summary>
        public bool DeleteMapTerminal(string terminalNo, string mapNo)
        {
            return dal.DeleteMapTerminal(terminalNo, mapNo);
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Entity.PLS_Terminal GetModel(string terminalNo)
        {
            return dal.GetModel(terminalNo);
        }


        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<Entity.PLS_Terminal> GetList()
        {
            return dal.GetList();
        }
        /// <summary>
        /// 得到未关联该位置的终端列表
        /// </summary>
        public IList<Entity.PLS_Terminal> GetListOutMap(string mapNo)
        {
            return dal.GetListOutMap(mapNo);
        }
        /// <summary>
        /// 得到已关联该位置的终端列表
        /// </summary>
        public IList<Entity.PLS_Terminal> GetListInMap(string mapNo)
        {
            return dal.GetListInMap(mapNo);
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public IList<Entity.PLS_Terminal> GetList(int PageSize,int PageIndex,string Where,string OrderBy, ref int RecordCount)
        {
            return dal.GetList(PageSize,PageIndex, Where, OrderBy, ref RecordCount);
        }

        public IList<Entity.PLS_Terminal> GetListByMapNo(string MapNo)
        {
            int count = 0;
            // A null MapNo is treated as empty, and single quotes are doubled to keep the value
            // inside the quoted literal. A page size of int.MaxValue returns every match on one
            // page, and the count is discarded.
            string safeMapNo = (MapNo ?? string.Empty).Replace("'", "''");
            return dal.GetList(int.MaxValue, 1, $" where MapNo='{safeMapNo}' ", "", ref count);
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public Hashtable GetList(int PageSize, int PageIndex, string Where,  string sortField, string sortOrder)
        {
            int count = 0;
         
            Hashtable hash = new Hashtable();
            // The sort field is used only if it is non-blank and, after trimming, passes the
            // character check. Otherwise an empty order string is sent and the data layer's
            // default ordering applies.
            if (!string.IsNullOrWhiteSpace(sortField) && IsSortField(sortField.Trim()))
            {
                // The direction is normalized case-insensitively: "DESC" becomes "desc", "Asc"
                // becomes "asc", and anything else, including null, is dropped. For example, field
                // " TerminalNo " with "DESC" gives " order by TerminalNo desc".
                string direction = (sortOrder ?? string.Empty).Trim();
                if (direction.Equals("desc", StringComparison.OrdinalIgnoreCase))
                {
                    direction = "desc";
                }
                else if (direction.Equals("asc", StringComparison.OrdinalIgnoreCase))
                {
                    direction = "asc";
                }
                else
                {
                    direction = "";
                }
                sortOrder = " order by " + sortField.Trim() + " " + direction;
            }
            else
            {
                sortOrder = "";
            }
            var data=dal.GetList(PageSize, PageIndex, Where, sortOrder, ref count);
            hash.Add("data", data);
            // The "total" key is added only when the data layer returned a list, so callers must
            // expect it to be absent when "data" is null.
            if (data != null)
            {
                hash.Add("total", count);
            }
            return hash;
        }

        /// <summary>
        /// Accepts only letters, digits, underscore, dot and square brackets. So "dbo.[TerminalNo]"
        /// passes, while "Name desc" fails on the space and "a;b" fails on the semicolon.
        /// </summary>
        private static bool IsSortField(string field)
        {
            foreach (char c in field)
            {
                if (!char.IsLetterOrDigit(c) && c != '_' && c != '.' && c != '[' && c != ']')
                {
                    return false;
                }
            }
            return true;
        }
	}
}
