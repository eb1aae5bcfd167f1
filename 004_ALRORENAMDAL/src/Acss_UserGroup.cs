/*
 * Stores and reads user groups in the Acss_UserGroup table through the IAcss_UserGroup interface.
 * The name check is a count query built in the class. Insert, update, delete, single read and full
 * list each call their own stored procedure through DbHelperMSSQL, and paging calls the shared
 * Pageation procedure with this table's name. Add takes the new group's id from an output
 * parameter, so the id comes from the database and not from the model. Entities are built by the
 * entity's reader constructor or its static GetList, and the class keeps no state between calls.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using TordeNia.CardSystem.Function;
using ALROREN.AM.Entity;
using ALROREN.AM.Interface;

namespace ALROREN.AM.DAL
{
    /// <summary>
    /// 数据访问类:Acss_UserGroup
    /// </summary>
    public class Acss_UserGroup: IAcss_UserGroup
    {
        /// <summary>
        /// Has no fields; each call is independent.
        /// </summary>
        public Acss_UserGroup()
        { }
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string GroupName,int GroupID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Acss_UserGroup");
            strSql.Append(" where ");
            strSql.Append(" GroupName = @GroupName  ");

            // The threshold here is greater than 0. A GroupID of 0 or less counts every group with
            // the name, while a positive one skips that group's own row. Example: editing group 3
            // to the name "Night" clashes only if another group is already named "Night".
            if (GroupID > 0)
            {
                strSql.Append(" and GroupID<>@GroupID");//如果是编辑组别信息
            }
            // @GroupID is added in both cases; the query for a new group simply does not use it.
            SqlParameter[] parameters = {
					new SqlParameter("@GroupName", SqlDbType.VarChar,20),
					new SqlParameter("@GroupID", SqlDbType.Int,4)			};
            parameters[0].Value = GroupName;
            parameters[1].Value = GroupID;

            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(ALROREN.AM.Entity.Acss_UserGroup model)
        {
            int result = 0;
            // @GroupID sits at index 0 because that slot is used for output; indexes 1 to 8 must
            // match the assignments below.
            SqlParameter[] parameters = {
					new SqlParameter("@GroupID", SqlDbType.SmallInt,2),
					new SqlParameter("@GroupName", SqlDbType.VarChar,20),
					new SqlParameter("@GroupCount", SqlDbType.TinyInt,1),
					new SqlParameter("@MasterSlave", SqlDbType.Bit,1),
					new SqlParameter("@Remark",SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime)};
            // Setting @GroupID as output lets the procedure write the new group's id into
            // parameters[0].Value. The model's own GroupID is never sent.
            parameters[0].Direction = ParameterDirection.Output;
            parameters[1].Value = model.GroupName;
            parameters[2].Value = model.GroupCount;
            parameters[3].Value = model.MasterSlave;
            parameters[4].Value = model.Remark;
            parameters[5].Value = model.COperID;
            parameters[6].Value = model.CDateTime;
            parameters[7].Value = model.LMOperID;
            parameters[8].Value = model.LMDateTime;
            DbHelperMSSQL.RunProcedure("Acss_UserGroup_ADD", parameters, ref result);
            // The id is read only after the procedure returns. If the output is left as DBNull,
            // its text cannot be parsed as a number and Convert.ToInt32 throws a FormatException.
            return Convert.ToInt32(parameters[0].Value.ToString());
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(ALROREN.AM.Entity.Acss_UserGroup model)
        {
            int result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@GroupID", SqlDbType.SmallInt,2),
					new SqlParameter("@GroupName", SqlDbType.VarChar,20),
					new SqlParameter("@GroupCount", SqlDbType.TinyInt,1),
					new SqlParameter("@MasterSlave", SqlDbType.Bit,1),
					new SqlParameter("@Remark",SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime)};
            // Here GroupID is an input value taken from the model, unlike in Add; the other eight
            // slots match Add.
            parameters[0].Value = model.GroupID;
            parameters[1].Value = model.GroupName;
            parameters[2].Value = model.GroupCount;
            parameters[3].Value = model.MasterSlave;
            parameters[4].Value = model.Remark;
            parameters[5].Value = model.COperID;
            parameters[6].Value = model.CDateTime;
            parameters[7].Value = model.LMOperID;
            parameters[8].Value = model.LMDateTime;
            DbHelperMSSQL.RunProcedure("Acss_UserGroup_Update", parameters, ref result);
            // True only when the procedure reports a positive result through the ref argument.
            if (result > 0)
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
        public bool Delete(int GroupID)
        {
            int result = 0;
            // The SmallInt type fixes the size, so none is given. The group is deleted by id, and
            // the result is true only when the procedure reports a positive value.
            SqlParameter[] parameters = {
					new SqlParameter("@GroupID", SqlDbType.SmallInt)			};
            parameters[0].Value = GroupID;

            DbHelperMSSQL.RunProcedure("Acss_UserGroup_Delete", parameters, ref result);
            if (result > 0)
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
        public ALROREN.AM.Entity.Acss_UserGroup GetModel(int GroupID)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@GroupID", SqlDbType.SmallInt)			};
            parameters[0].Value = GroupID;

            // The using block disposes the reader even on the early return; null means no group
            // has that id.
            using (IDataReader dataReader = DbHelperMSSQL.RunProcedure("Acss_UserGroup_GetModel", parameters))
            {
                if (dataReader.Read())
                {
                    return new ALROREN.AM.Entity.Acss_UserGroup(dataReader);
                }
            }
            return null;
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public System.Collections.Generic.IList<ALROREN.AM.Entity.Acss_UserGroup> GetList()
        {
            SqlParameter[] parameters = { };
            System.Collections.Generic.IList<ALROREN.AM.Entity.Acss_UserGroup> list = new System.Collections.Generic.List<ALROREN.AM.Entity.Acss_UserGroup>();
            // Every returned row becomes an entity in order; no rows gives an empty list.
            using (IDataReader dataReader = DbHelperMSSQL.RunProcedure("Acss_UserGroup_GetList", parameters))
            {
                while (dataReader.Read())
                {
                    list.Add(new ALROREN.AM.Entity.Acss_UserGroup(dataReader));
                }
            }
            return list;
        }
        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public System.Collections.Generic.IList<ALROREN.AM.Entity.Acss_UserGroup> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // A blank filter becomes a clause that is true for every row. A filter that is given
            // must be a full where clause, because it is passed on unchanged as @Condition.
            if (string.IsNullOrWhiteSpace(Where))
            {
                Where = " where 2>1 ";
            }
            SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int,4),
					new SqlParameter("@PageIndex", SqlDbType.Int,4),
					new SqlParameter("@Condition", SqlDbType.VarChar,8000),
					new SqlParameter("@TheTable", SqlDbType.VarChar,8000),
					new SqlParameter("@SelectField", SqlDbType.VarChar,8000),
					new SqlParameter("@OrderBy", SqlDbType.VarChar,8000),
					new SqlParameter("@TableID", SqlDbType.VarChar,8000)			};
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            parameters[3].Value = "Acss_UserGroup";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            // GroupID is sent as @TableID for the paging procedure.
            parameters[6].Value = "GroupID";

            // The DataSet is expected to hold the page rows in table 0 and the total count in the
            // first cell of table 1.
            DataSet set = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            System.Collections.Generic.IList<ALROREN.AM.Entity.Acss_UserGroup> list = new System.Collections.Generic.List<ALROREN.AM.Entity.Acss_UserGroup>();
            if (set != null)
            {
                if (set.Tables[0] != null)
                {
                    list = ALROREN.AM.Entity.Acss_UserGroup.GetList(set.Tables[0]);
                }
                // RecordCount is updated only when a DataSet was returned; otherwise the caller's
                // value is kept.
                RecordCount = Convert.ToInt32(set.Tables[1].Rows[0][0].ToString());
            }
            return list;
        }

        #endregion  BasicMethod
    }
}
