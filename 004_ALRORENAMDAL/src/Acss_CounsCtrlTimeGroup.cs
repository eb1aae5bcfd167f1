/*
 * Reads and writes rows of the Acss_CounsCtrlTimeGroup table for the IAcss_CounsCtrlTimeGroup
 * contract. Each request becomes a parameter array for DbHelperMSSQL, and each returned row
 * becomes an Acss_CounsCtrlTimeGroup entity, built from the reader or, for paging, from a
 * DataTable. Writes, reads by key and full listings call named stored procedures. The two Exists
 * checks build count queries as text, and the paged list goes through the shared Pageation
 * procedure. The class holds no state, so each call stands alone and the methods can be called in
 * any order.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Collections.Generic;
using ALROREN.AM.Entity;
using ALROREN.AM.Interface;
using TordeNia.CardSystem.Function;

namespace ALROREN.AM.DAL
{
    //Acss_CounsCtrlTimeGroup
    public class Acss_CounsCtrlTimeGroup : IAcss_CounsCtrlTimeGroup
    {

        #region  BasicMethod

        /// <summary>
        /// Counts rows for one controller number. With the default groupId of 0, or any value below
        /// 1, the group filter is left off, so the check covers every group of that controller.
        /// </summary>
        public bool Exists(string controllerNo, int groupId = 0)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Acss_CounsCtrlTimeGroup");
            strSql.Append(" where ");
            strSql.Append("( ControllerNo = @ControllerNo )");
            // The group number is joined into the text as a plain integer. For controller C1 and
            // group 3 the query reads select count(1) from Acss_CounsCtrlTimeGroup where (
            // ControllerNo = @ControllerNo ) and GroupID=3.
            if (groupId > 0)
            {
                strSql.Append(" and GroupID=" + groupId);
            }
            SqlParameter[] parameters = {
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,20)			};
            parameters[0].Value = controllerNo;

            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }


        /// <summary>
        /// Checks by group alone and sends no parameters. Unlike the overload above, a groupId of 0
        /// is still put into the where clause here, as GroupID=0.
        /// </summary>
        public bool Exists(int groupId)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Acss_CounsCtrlTimeGroup");
            strSql.Append(" where");
            strSql.Append(" GroupID=" + groupId);
            return DbHelperMSSQL.Exists(strSql.ToString());
        }

        /// <summary>
        /// Inserts one row and returns the AutoID handed back through the output parameter. The
        /// model's own AutoID is never sent.
        /// </summary>
        public int Add(ALROREN.AM.Entity.Acss_CounsCtrlTimeGroup model)
        {
            int iRecordCount = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4),
					new SqlParameter("@GroupID", SqlDbType.Int,4),
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,20),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime)};
            // The new key comes back in slot 0 only because this slot is marked as Output. The
            // indexes below must keep to the order of the declarations above.
            parameters[0].Direction = ParameterDirection.Output;
            parameters[1].Value = model.GroupID;
            parameters[2].Value = model.ControllerNo;
            parameters[3].Value = model.COperID;
            parameters[4].Value = model.CDateTime;
            parameters[5].Value = model.LMOperID;
            parameters[6].Value = model.LMDateTime;

            // The row count is filled in but not used, so the result rests on the output value
            // alone.
            DbHelperMSSQL.RunProcedure("Acss_CounsCtrlTimeGroup_ADD", parameters, out iRecordCount);
            return Convert.ToInt32(parameters[0].Value.ToString());
        }
        /// <summary>
        /// Sends every column, with AutoID as the key. Returns true when the call reports at least
        /// one affected row, and false for a count of zero or less.
        /// </summary>
        public bool Update(ALROREN.AM.Entity.Acss_CounsCtrlTimeGroup model)
        {
            int iRecordCount = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4),
					new SqlParameter("@GroupID", SqlDbType.Int,4),
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,20),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime)};
            parameters[0].Value = model.AutoID;
            parameters[1].Value = model.GroupID;
            parameters[2].Value = model.ControllerNo;
            parameters[3].Value = model.COperID;
            parameters[4].Value = model.CDateTime;
            parameters[5].Value = model.LMOperID;
            parameters[6].Value = model.LMDateTime;
            DbHelperMSSQL.RunProcedure("Acss_CounsCtrlTimeGroup_Update", parameters, out iRecordCount);
            if (iRecordCount > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Removes the row with the given AutoID. False means the call reported no row touched, for
        /// example when that AutoID is not present.
        /// </summary>
        public bool Delete(int autoID)
        {
            int iRecordCount = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int)			};
            parameters[0].Value = autoID;

            DbHelperMSSQL.RunProcedure("Acss_CounsCtrlTimeGroup_Delete", parameters, out iRecordCount);
            if (iRecordCount > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// Only the first reader row is used. An empty result gives null, so callers must check
        /// before use.
        /// </summary>
        public ALROREN.AM.Entity.Acss_CounsCtrlTimeGroup GetModel(int autoID)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int)			};
            parameters[0].Value = autoID;

            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Acss_CounsCtrlTimeGroup_GetModel", parameters))
            {
                if (dr.Read())
                {
                    return new ALROREN.AM.Entity.Acss_CounsCtrlTimeGroup(dr);
                }
            }
            return null;
        }


        /// <summary>
        /// Looks a row up by controller number and group. groupID is always sent, 0 included, and
        /// what 0 selects is left to the procedure.
        /// </summary>
        public ALROREN.AM.Entity.Acss_CounsCtrlTimeGroup GetModel(string controllerNo, int groupID = 0)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,20),
                    new SqlParameter("@GroupID",SqlDbType.Int)
                    };
            parameters[0].Value = controllerNo;
            parameters[1].Value = groupID;

            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Acss_CounsCtrlTimeGroup_GetModelByController", parameters))
            {
                if (dr.Read())
                {
                    return new ALROREN.AM.Entity.Acss_CounsCtrlTimeGroup(dr);
                }
            }
            return null;
        }

        /// <summary>
        /// Loads every row with an empty parameter array. The list gains one entity per reader row
        /// and is empty, not null, when there are none.
        /// </summary>
        public IList<ALROREN.AM.Entity.Acss_CounsCtrlTimeGroup> GetList()
        {
            SqlParameter[] parameters = { };
            IList<ALROREN.AM.Entity.Acss_CounsCtrlTimeGroup> systemSettings = new List<ALROREN.AM.Entity.Acss_CounsCtrlTimeGroup>();
            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Acss_CounsCtrlTimeGroup_GetList", parameters))
            {
                while (dr.Read())
                {
                    systemSettings.Add(new ALROREN.AM.Entity.Acss_CounsCtrlTimeGroup(dr));
                }
            }
            return systemSettings;
        }


        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public IList<ALROREN.AM.Entity.Acss_CounsCtrlTimeGroup> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // An empty or blank filter becomes the always-true condition 2>1. That condition
            // carries its own where keyword, so @Condition always holds a full where clause in
            // this case.
            if (string.IsNullOrWhiteSpace(Where))
                Where = " where 2>1 ";
            SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int, 4),
					new SqlParameter("@PageIndex", SqlDbType.Int, 4),
					new SqlParameter("@Condition", SqlDbType.VarChar, 8000),
					new SqlParameter("@TheTable", SqlDbType.VarChar, 8000),
                    new SqlParameter("@SelectField", SqlDbType.VarChar, 8000),
					new SqlParameter("@OrderBy", SqlDbType.VarChar, 8000),
                    new SqlParameter("@TableID", SqlDbType.VarChar, 8000)
					};
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            // The table name, the column list and the key column GroupID are fixed here. Only page
            // size, page index, filter and order come from the caller.
            parameters[3].Value = "Acss_CounsCtrlTimeGroup";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "GroupID";
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");

            IList<ALROREN.AM.Entity.Acss_CounsCtrlTimeGroup> acss_CounsCtrlTimeGroup = new List<ALROREN.AM.Entity.Acss_CounsCtrlTimeGroup>();
            if (ds != null)
            {
                // Table 0 holds the page of rows, which the entity's own static GetList turns into
                // entities.
                if (ds.Tables[0] != null)
                    acss_CounsCtrlTimeGroup = ALROREN.AM.Entity.Acss_CounsCtrlTimeGroup.GetList(ds.Tables[0]);

                // Table 1 must hold the total count in its first cell. When ds is null this line
                // is skipped, and RecordCount keeps the value the caller passed in.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return acss_CounsCtrlTimeGroup;
        }

        #endregion  BasicMethod


    }
}
