/*
 * Operator accounts: password signing with HMAC-SHA1, insert and update with password handling,
 * last-login updates, clearing data up to a date, lookups by id or name, and table and view
 * listings. Add always gives the record a fresh sign key. Then, depending on
 * PasswordSettings.EnableCipherText, it either validates the plain password or replaces it with
 * its keyed hash before storage. GetModelRoleByName builds an operator with its role and that
 * role's resource relations, reading through the role, relation and resource classes.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TordeNia.CardSystem.Role.Entity;
using TordeNia.CardSystem.Role.Factory;
using TordeNia.CardSystem.Role.Interface;
using TordeNia.CardSystem.Function;

namespace TordeNia.CardSystem.Role.BLL
{
	/// <summary>
	/// 操作员
	/// </summary>
	public class Pub_Operator
	{
        public static Pub_Operator Instance()
        {
            return new Pub_Operator();
        }

        private readonly IPub_Operator dal = DataAccess.CreatePub_Operator();
		/// <summary>
		/// 构造函数
		/// </summary>
        public Pub_Operator()
        { }

        /// <summary>
        /// HMAC-SHA1 keyed with the UTF-8 bytes of signKey over the UTF-8 password; the 20-byte
        /// digest becomes 40 lowercase hex digits once BitConverter's dashes are removed.
        /// </summary>
        public static String Sign1(string password, string signKey)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(signKey);
            HMACSHA1 hmac = new HMACSHA1(bytes);

            byte[] data = Encoding.UTF8.GetBytes(password);
            byte[] hash = hmac.ComputeHash(data);

            return BitConverter.ToString(hash).Replace("-", "").ToLower();
        }

        /// <summary>
        /// Same keyed hash as Sign1 but encoded as Base64, so the 20 bytes become a 28-character
        /// string ending in "="; this is the form Add and Update store.
        /// </summary>
        public static String Sign2(string password, string signKey)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(signKey);
            HMACSHA1 hmac = new HMACSHA1(bytes);

            byte[] data = Encoding.UTF8.GetBytes(password);
            byte[] hash = hmac.ComputeHash(data);

            return Convert.ToBase64String(hash);
        }

        /// <summary>
        /// 清空数据
        /// </summary>
        public bool ClearData(DateTime dt)
        {
            return dal.ClearData(dt);
        }
        #region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(string UserNo,string OperNo, string OperName,int OperID=0)
		{
			return dal.Exists(UserNo, OperNo, OperName, OperID);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Entity.Pub_Operator model)
		{
            // A Guid without dashes is 32 hex characters; a new key is made on every Add, so the
            // hash below uses this record's own key.
            model.SignKey = Guid.NewGuid().ToString().Replace("-", "");
            // Without cipher text the password is only checked against the password settings and
            // stored as given; with it, Psw is overwritten by Sign2 of the password and the new
            // key.
            if (!PasswordSettings.Instance().EnableCipherText)
            {
                PasswordSettings.Instance().Validate(model.Psw);
            }
            else
            {
                model.Psw = Sign2(model.Psw, model.SignKey);
            }
			return dal.Add(model);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Entity.Pub_Operator model)
        {
            // Forwards with needSign false, so this overload never re-signs the password.
            return Update(model, false);
        }

        public bool Update(Entity.Pub_Operator model, bool needSign )
        {
            // Records without a key get one here, so Sign2 below always has a nonempty key.
            if (string.IsNullOrEmpty(model.SignKey))
            {
                model.SignKey = Guid.NewGuid().ToString().Replace("-", "");
            }

            // Plain-text mode validates Psw; cipher mode signs it only when needSign is true,
            // otherwise Psw goes to the data layer unchanged.
            if (!PasswordSettings.Instance().EnableCipherText)
            {
                PasswordSettings.Instance().Validate(model.Psw);
            }
            else if( needSign )
            {
                model.Psw = Sign2(model.Psw, model.SignKey);
            }

            return dal.Update(model);
        }

        /// <summary>
        /// 更新最后登录信息
        /// </summary>
        public bool Update(int OperID ,DateTime LastLoginTime ,string LastLoginIP)
        {
            return dal.Update(OperID, LastLoginTime, LastLoginIP);
        }

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int OperID)
		{
			
			return dal.Delete(OperID);
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
        public Entity.Pub_Operator GetModel(int OperID)
        {
			
			return dal.GetModel(OperID);
		}

        public Entity.Pub_Operator GetModelByName(string Name)
        {
            return dal.GetModelByName(Name);
        }

        /// <summary>
        /// 通过员工姓名获取员工信息（带角色）
        /// </summary>
        public Entity.Pub_Operator GetModelRoleByName(string Name)
        {
            // Returns null when no operator has this name; otherwise the same object comes back
            // with role filled in.
            var m = dal.GetModelByName(Name);
            if (m != null)
            {
                var role = Pub_Role_Info.Instance().GetModel(m.LoginRoleID);
                if (role != null)
                {
                    m.role = role;
                    // Relations are fetched as page 1 of size 10000, filtered by the role's
                    // AutoID, so at most 10000 are loaded; t receives their total count.
                    int t = 0;
                    //权限设置----begin

                    //构造权限
                    m.role.purview = Pub_Role_Resource_Relation.Instance().GetList(10000, 1, " where RoleID=" + m.role.AutoID, " ", ref t);

                    //关联权限表
                    var rs = Pub_Role_Resource.Instance().GetList();
                    // m.role and role are the same object, so this tests the purview just
                    // assigned.
                    if (role.purview != null)
                    {
                        foreach (var temp in role.purview)
                        {
                            // Each relation is linked to the resource whose AutoID equals its
                            // ResourceID; no match leaves null, and more than one match makes
                            // SingleOrDefault throw InvalidOperationException.
                            temp.Role_Resource = rs.SingleOrDefault(s => s.AutoID == temp.ResourceID);
                        }
                    }
                    //权限设置----end
                }
                else
                {
                    // With no role found, an empty role and an empty relation list are attached,
                    // so a found operator always carries a non-null role and purview.
                    m.role = new Entity.Pub_Role_Info();
                    m.role.purview = new List<Entity.Pub_Role_Resource_Relation>();
                }
            }
            return m;
        }

		/// <summary>
		/// 得到一个对象列表
		/// </summary>
        public IList<Entity.Pub_Operator> GetList()
        {
            return dal.GetList();
        }
		/// <summary>
		/// 分页获取数据列表
		/// </summary>
        public IList<Entity.Pub_Operator> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref  RecordCount);
        }

        public Hashtable GetList(int PageSize, int PageIndex, string Where, string sortField, string sortOrder)
        {
            int recordCount = 0;
            Hashtable ht = new Hashtable();
            // Only nonblank fields of word characters, dots and square brackets are sorted on;
            // only "desc", trimmed and in any case, sorts descending.
            if (!string.IsNullOrWhiteSpace(sortField) && Regex.IsMatch(sortField, @"^[\w\.\[\]]+$"))
            {
                sortOrder = " order by " + sortField + " " + ("desc".Equals((sortOrder ?? "").Trim(), StringComparison.OrdinalIgnoreCase) ? "desc" : "asc");
            }else
            {
                sortOrder = "";
            }

            var list = dal.GetList(PageSize, PageIndex, Where, sortOrder, ref recordCount);

            // "total" follows only for a non-null page.
            ht.Add("data", list);
            if (list != null)
            {
                ht.Add("total", recordCount);
            }
            return ht;
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public IList<VW_Operator> GetListVW(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            return dal.GetListVW(PageSize, PageIndex, Where, OrderBy, ref  RecordCount);
        }
        public Hashtable GetListVM(int PageSize, int PageIndex, string Where, string sortField, string sortOrder)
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

            // Same as GetList above but over the view listing, so "data" holds VW_Operator rows.
            var list = dal.GetListVW(PageSize, PageIndex, Where, sortOrder, ref recordCount);

            ht.Add("data", list);
            if (list != null)
            {
                ht.Add("total", recordCount);
            }
            return ht;
        }
		#endregion
	}
}
