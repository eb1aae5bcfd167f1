/*
 * Stores and fetches companies in Pub_ExamineCompany, pairing a duplicate-name check with
 * Pub_ExamineCompany_* stored procedures for add, update, delete and reads. Each method builds its
 * own SqlParameter array, fills it by index and runs it through DbHelperMSSQL. Reader rows or a
 * DataTable are then mapped to the entity. Add returns the new key from an output parameter, while
 * Update and Delete report true only when the out count is positive. The paged read shares the
 * Pageation procedure with the other data classes, passing this table's name and AutoID as the
 * key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.Data;
using System.Data.SqlClient;
using MELTERIA.Entity;
using MELTERIA.Interface;
using TordeNia.CardSystem.Function;
namespace MELTERIA.DAL
{
    /// <summary>
    /// 数据访问类:Pub_ExamineCompany
    /// </summary>
    public class Pub_ExamineCompany : IPub_ExamineCompany
    {
        #region BasicMethod

        /// <summary>
        /// Checks whether FullName is already taken. Pass an AutoID of 0 or less when creating, so
        /// every row is tested. When editing, pass the row's own AutoID so that row is not counted
        /// against itself; for example, AutoID 7 and FullName "X" count rows named "X" whose AutoID
        /// is not 7.
        /// </summary>
        public bool Exists(int AutoID, string FullName)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Pub_ExamineCompany");
            strSql.Append(" where ");
            strSql.Append(" FullName = @FullName  ");
            if (AutoID > 0)
            {
                // AutoID is an int, so it is appended to the text as plain digits rather than
                // bound as a parameter; the branch runs only for positive values.
                strSql.Append(" and AutoID<>" + AutoID);
            }
            SqlParameter[] parameters = {
					new SqlParameter("@FullName", SqlDbType.NVarChar,64)			};
            // FullName is bound as NVarChar(64), so the name text is sent as data and the database
            // does the comparison.
            parameters[0].Value = FullName;

            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(MELTERIA.Entity.Pub_ExamineCompany model)
        {
            int iResult = 0;
            // Sixteen parameters whose positions must match the index assignments below; the
            // trailing comments label each field. Index 0 is the unit ID the procedure hands back.
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)//单位ID
					,new SqlParameter("@FullName", SqlDbType.NVarChar,64)//单位全称
					,new SqlParameter("@RoomID", SqlDbType.SmallInt,2)//住所地
					,new SqlParameter("@AbbrCode", SqlDbType.NVarChar,10)//简称
					,new SqlParameter("@ContactPerson", SqlDbType.NVarChar,10)//联系人
					,new SqlParameter("@PhoneNo", SqlDbType.NVarChar,20)//联系电话
					,new SqlParameter("@EcoType", SqlDbType.NVarChar,10)//经济类型
					,new SqlParameter("@RegisteredMoney", SqlDbType.NVarChar,20)//注册资本
					,new SqlParameter("@RegisteredCounty", SqlDbType.NVarChar,50)//注册地
					,new SqlParameter("@LegalRepresentative", SqlDbType.NVarChar,50)//法人代表
					,new SqlParameter("@CompanyOwner", SqlDbType.NVarChar,50)//公司业主
					,new SqlParameter("@Insway", SqlDbType.NVarChar,10)//隶属关系
					,new SqlParameter("@TradeType", SqlDbType.NVarChar,20)//所属行业
					,new SqlParameter("@UnitNumber", SqlDbType.NVarChar,20)//组织机构代码
			        ,new SqlParameter("@CompanyLicence", SqlDbType.NVarChar,10)//证件类型
					,new SqlParameter("@OtherID", SqlDbType.NVarChar,50)};//证件编号

            // AutoID is output-only on insert: the procedure chooses the key, and the method
            // returns it from this slot after the call.
            parameters[0].Direction = ParameterDirection.Output;
            parameters[1].Value = model.FullName;
            parameters[2].Value = model.RoomID;
            parameters[3].Value = model.AbbrCode;
            parameters[4].Value = model.ContactPerson;
            parameters[5].Value = model.PhoneNo;
            parameters[6].Value = model.EcoType;
            parameters[7].Value = model.RegisteredMoney;
            parameters[8].Value = model.RegisteredCounty;
            parameters[9].Value = model.LegalRepresentative;
            parameters[10].Value = model.CompanyOwner;
            parameters[11].Value = model.Insway;
            parameters[12].Value = model.TradeType;
            parameters[13].Value = model.UnitNumber;
            parameters[14].Value = model.CompanyLicence;
            parameters[15].Value = model.OtherID;

            DbHelperMSSQL.RunProcedure("Pub_ExamineCompany_ADD", parameters, out iResult);
            // The returned value is whatever Pub_ExamineCompany_ADD wrote into the output
            // parameter.
            return Convert.ToInt32(parameters[0].Value.ToString());
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(MELTERIA.Entity.Pub_ExamineCompany model)
        {
            int iResult = 0;
            // Same layout as Add, but index 0 now carries the existing key as input, which picks
            // the row to change.
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)//单位ID
					,new SqlParameter("@FullName", SqlDbType.NVarChar,64)//单位全称
					,new SqlParameter("@RoomID", SqlDbType.SmallInt,2)//住所地
					,new SqlParameter("@AbbrCode", SqlDbType.NVarChar,10)//简称
					,new SqlParameter("@ContactPerson", SqlDbType.NVarChar,10)//联系人
					,new SqlParameter("@PhoneNo", SqlDbType.NVarChar,20)//联系电话
					,new SqlParameter("@EcoType", SqlDbType.NVarChar,10)//经济类型
					,new SqlParameter("@RegisteredMoney", SqlDbType.NVarChar,20)//注册资本
					,new SqlParameter("@RegisteredCounty", SqlDbType.NVarChar,50)//注册地
					,new SqlParameter("@LegalRepresentative", SqlDbType.NVarChar,50)//法人代表
					,new SqlParameter("@CompanyOwner", SqlDbType.NVarChar,50)//公司业主
					,new SqlParameter("@Insway", SqlDbType.NVarChar,10)//隶属关系
					,new SqlParameter("@TradeType", SqlDbType.NVarChar,20)//所属行业
					,new SqlParameter("@UnitNumber", SqlDbType.NVarChar,20)//组织机构代码
			        ,new SqlParameter("@CompanyLicence", SqlDbType.NVarChar,10)//证件类型
					,new SqlParameter("@OtherID", SqlDbType.NVarChar,50)};//证件编号

            // Every field is sent, so any property left unset on the model is written as it
            // stands.
            parameters[0].Value = model.AutoID;
            parameters[1].Value = model.FullName;
            parameters[2].Value = model.RoomID;
            parameters[3].Value = model.AbbrCode;
            parameters[4].Value = model.ContactPerson;
            parameters[5].Value = model.PhoneNo;
            parameters[6].Value = model.EcoType;
            parameters[7].Value = model.RegisteredMoney;
            parameters[8].Value = model.RegisteredCounty;
            parameters[9].Value = model.LegalRepresentative;
            parameters[10].Value = model.CompanyOwner;
            parameters[11].Value = model.Insway;
            parameters[12].Value = model.TradeType;
            parameters[13].Value = model.UnitNumber;
            parameters[14].Value = model.CompanyLicence;
            parameters[15].Value = model.OtherID;

            DbHelperMSSQL.RunProcedure("Pub_ExamineCompany_Update", parameters, out iResult);
            // The outcome is true only when RunProcedure reports a positive count through iResult;
            // zero or a negative value gives false.
            if (iResult > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int AutoID)
        {

            int iResult = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
            parameters[0].Value = AutoID;

            // Deletion by key alone; the positive-count rule decides the return value, as in
            // Update.
            DbHelperMSSQL.RunProcedure("Pub_ExamineCompany_Delete", parameters, out iResult);
            if (iResult > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }



        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public MELTERIA.Entity.Pub_ExamineCompany GetModel(int AutoID)
        {

            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
            parameters[0].Value = AutoID;
            // The reader is disposed by using even when the first row is returned early; with no
            // row, the method returns null.
            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Pub_ExamineCompany_GetModel", parameters))
            {
                if (dr.Read())
                {
                    return new MELTERIA.Entity.Pub_ExamineCompany(dr);
                }
            }
            return null;
        }
         
        /// <summary>
        /// 得到对象实体列表
        /// </summary>
        /// <returns>IList</returns>
        public IList<MELTERIA.Entity.Pub_ExamineCompany> GetList()
        {
            SqlParameter[] parameters = { };

            IList<MELTERIA.Entity.Pub_ExamineCompany> ls = new List<MELTERIA.Entity.Pub_ExamineCompany>();
            // Every row from the procedure becomes an entity, so an empty result gives an empty
            // list, never null.
            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Pub_ExamineCompany_GetList", parameters))
            {
                while (dr.Read())
                {
                    ls.Add(new MELTERIA.Entity.Pub_ExamineCompany(dr));
                }
            }
            return ls;
        }

        /// <summary>
        /// 得到一个对象实体列表
        /// </summary>
        /// <returns>IList</returns>
        public IList<MELTERIA.Entity.Pub_ExamineCompany> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // A blank or whitespace Where is swapped for an always-true clause, so every row can
            // be paged; otherwise the text goes to Pageation as raw SQL.
            if (string.IsNullOrWhiteSpace(Where))
            {
                Where = " where 2>1 ";
            }
            SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int, 4),
					new SqlParameter("@PageIndex", SqlDbType.Int, 4),
					new SqlParameter("@Condition", SqlDbType.VarChar, 8000),
					new SqlParameter("@TheTable", SqlDbType.VarChar, 8000),
					new SqlParameter("@SelectField", SqlDbType.VarChar, 8000),
					new SqlParameter("@OrderBy", SqlDbType.VarChar, 8000),
					new SqlParameter("@TableID", SqlDbType.VarChar, 8000)};
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            // The table name, "*" for all columns and the AutoID key column steer the shared
            // Pageation procedure to this table.
            parameters[3].Value = "Pub_ExamineCompany";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;//排序
            parameters[6].Value = "AutoID";
             
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<MELTERIA.Entity.Pub_ExamineCompany> items = new List<MELTERIA.Entity.Pub_ExamineCompany>();
            if (ds != null)
            {
                if (ds.Tables[0]!=null)
                {
                    items = MELTERIA.Entity.Pub_ExamineCompany.GetList(ds.Tables[0]);
                }
                // The total match count sits in the first cell of the second result table and is
                // passed back through ref; a null DataSet leaves it untouched.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return items;

        }

        #endregion  BasicMethod
    }
}
