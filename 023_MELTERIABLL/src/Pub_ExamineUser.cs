/*
 * Business layer for visitor records, where most methods forward to the data-access object. The
 * two GetModelBy overloads build a where clause from the identity number, fetch one row through
 * the paged GetList and return it or null. The Hashtable GetList turns a sort field into an order
 * clause limited to the entity's properties.
 */
using MELTERIA.Factory;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace MELTERIA.BLL
{
    /// <summary>
    /// 审核参观人员信息
    /// </summary>
    public class Pub_ExamineUser
    {
        /// <summary>
        /// 静态工厂方法
        /// </summary>
        public static Pub_ExamineUser Instance()
        {
            return new Pub_ExamineUser();
        }

        private readonly Interface.IPub_ExamineUser dal = DataAccess.CreatePub_ExamineUser();

        public Pub_ExamineUser()
        { }

        /// <summary>
        /// A blank or unknown sort field gives an empty clause, so such pages keep the data layer's
        /// default order; any direction other than desc becomes asc.
        /// </summary>
        private static string GetOrderBy(Type entityType, string sortField, string sortOrder)
        {
            if (string.IsNullOrWhiteSpace(sortField)) return "";
            var prop = entityType.GetProperty(sortField.Trim(), BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
            if (prop == null) return "";
            var direction = string.Equals((sortOrder ?? "").Trim(), "desc", StringComparison.OrdinalIgnoreCase) ? "desc" : "asc";
            return " order by " + prop.Name + " " + direction;
        }
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        /// <param name="AutoID">自增ID</param>
        /// <param name="IdentityType">0:其他 1:身份证 2:护照</param>
        /// <param name="IdentityNo">证件号码</param>
        public bool Exists(int AutoID, int IdentityType, string IdentityNo)
        {
            return dal.Exists(AutoID, IdentityType, IdentityNo);
        }

        /// <summary>
        /// 根据证件号 判断是否存在
        /// </summary>
        public bool ExistsByIDPNo(string IDPNo, DateTime dt = default(DateTime))
        {
            // dt defaults to DateTime.MinValue and is passed on unchanged, so the data layer alone
            // decides what that value means for the check.
            bool readExist = false;
            readExist = dal.ExistsByIDPNo(IDPNo, dt);
            return readExist;
        }

        /// <summary>
        /// 校验访客预约记录信息是否合法
        /// </summary>
        /// <param name="identityType">证件类型</param>
        /// <param name="identityNo">证件号</param>
        /// <param name="mobile">手机号</param>
        public bool ValidateExamineUser(int identityType, string identityNo, string mobile)
        {
            return dal.ValidateExamineUser(identityType, identityNo, mobile);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(MELTERIA.Entity.Pub_ExamineUser model)
        {
            return dal.Add(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(MELTERIA.Entity.Pub_ExamineUser model)
        {
            return dal.Update(model);
        }
        /// <summary>
        ///更新数据
        /// </summary>
        public bool Update(int AutoID, int IsEnable)
        {
            return dal.Update(AutoID, IsEnable);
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
        public MELTERIA.Entity.Pub_ExamineUser GetModel(int AutoID)
        {

            return dal.GetModel(AutoID);
        }

        /// <summary>
        ///根据参观人员证件号码获取参观人员对象
        /// </summary>
        public MELTERIA.Entity.Pub_ExamineUser GetModelBy(string IdentityNo)
        {
            // Single quotes are doubled before the number goes into the clause text, so AB'12
            // becomes AB''12. A null number formats as an empty string, giving IdentityNo=''.
            string safeIdentityNo = IdentityNo == null ? null : IdentityNo.Replace("'", "''");
            string Where = string.Format(" where  IdentityNo='{0}' ", safeIdentityNo);
            int total = 0;
            // Page size and index 1 with an empty order clause fetch at most one row. total is the
            // full match count, so a duplicated number still returns only the first row the data
            // layer gives.
            var list = Instance().GetList(1, 1, Where, "", ref total);
            if (total > 0)
            {
                return list[0];
            }
            return null;
        }
        /// <summary>
        /// 根据参观人员的证件类型和证件号码获取参观人员对象
        /// </summary>
        /// <param name="identityType">0:其他 1:身份证 2:护照</param>
        /// <param name="identityNo">证件号码</param>
        public MELTERIA.Entity.Pub_ExamineUser GetModelBy(int identityType, string identityNo)
        {
            string safeIdentityNo = identityNo == null ? null : identityNo.Replace("'", "''");
            // identityType is formatted as a number, so only the identity number needs quote
            // doubling. For example, type 1 and number X'1 give where IdentityType=1 and
            // IdentityNo='X''1'.
            string Where = string.Format(" where IdentityType={0} and IdentityNo='{1}' ", identityType, safeIdentityNo);
            int total = 0;
            var list = Instance().GetList(1, 1, Where, "", ref total);
            if (total > 0)
            {
                return list[0];
            }
            return null;
        }


        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<MELTERIA.Entity.Pub_ExamineUser> GetList()
        {
            return dal.GetList();
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<MELTERIA.Entity.Pub_ExamineUser> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }
        /// <summary>
        /// 获取分页列表
        /// </summary>
        public Hashtable GetList(int PageSize, int PageIndex, string Where, string sortField, string sortOrder)
        {
            int RecordCount = 0;
            var ht = new Hashtable();
            // The order clause is limited to Pub_ExamineUser properties; "data" is always stored,
            // while "total" is stored only for a non-null list.
            sortOrder = GetOrderBy(typeof(MELTERIA.Entity.Pub_ExamineUser), sortField, sortOrder);
            var list = dal.GetList(PageSize, PageIndex, Where, sortOrder, ref RecordCount);
            ht.Add("data", list);
            if (list != null)
            {
                ht.Add("total", RecordCount);
            }
            return ht;
        }

        #endregion  BasicMethod
    }
}
