/*
 * Manages time groups in Elev_TimeSectM, each identified by a tinyint GroupID and a name. The work
 * goes through stored procedures run by DbHelperMSSQL, plus one inline count query for name
 * checks. Unlike the other tables here, Add takes the GroupID from the model and returns nothing,
 * so the key is chosen by the caller. CopyElevTimeSectM asks the database to duplicate an existing
 * group, passing an operator ID. Update, Delete and Copy report success from the count returned by
 * RunProcedure, and the reads build entities from a data reader or, for paging, from the Pageation
 * DataSet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TordeNia.CardSystem.Function;
using ALROREN.AC.Interface;
using System.Data.SqlClient;
using ALROREN.AC.Entity;
using System.Data;

namespace ALROREN.AC.DAL
{
    public class Elev_TimeSectM : IElev_TimeSectM
    {
        #region  BasicMethod
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string GroupName, int GroupID)
        {
            // The name check skips the group's own row when GroupID is positive, so renaming group
            // 3 to its current name is not a clash; for example Exists(name, 3) appends " and
            // GroupID!=3".
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Elev_TimeSectM");
            strSql.Append(" where GroupName=@GroupName ");
            if (GroupID > 0)
            {
                strSql.Append(" and GroupID!=" + GroupID + "");
            }

            SqlParameter[] parameters = {
					new SqlParameter("@GroupName", SqlDbType.VarChar,20)			};
            parameters[0].Value = GroupName;
            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public void Add(ALROREN.AC.Entity.Elev_TimeSectM model)
        {
            // result is filled but ignored, so Add gives the caller no signal of whether a row was
            // inserted.
            int result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@GroupID", SqlDbType.TinyInt,1),
					new SqlParameter("@GroupName", SqlDbType.VarChar,20),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime)};
            // GroupID is an input, not an output as in the other tables' Add, so the key must
            // already be set on the model, and TinyInt limits it to 0 through 255.
            parameters[0].Value = model.GroupID;
            parameters[1].Value = model.GroupName;
            parameters[2].Value = model.Remark;
            parameters[3].Value = model.COperID;
            parameters[4].Value = model.CDateTime;
            parameters[5].Value = model.LMOperID;
            parameters[6].Value = model.LMDateTime;
            DbHelperMSSQL.RunProcedure("Elev_TimeSectM_ADD", parameters, out result);
        }

        /// <summary>
        /// 复制一个时间组
        /// </summary>
        public bool CopyElevTimeSectM(int id, int OperID)
        {
            // id is the GroupID of the group to copy and OperID is sent as @COperID; returns true
            // only when the procedure reports a positive count.
            int result = 0;
            SqlParameter[] parameters = {
            new SqlParameter("@GroupID", SqlDbType.TinyInt),
                new SqlParameter("@COperID", SqlDbType.SmallInt,2)};
            parameters[0].Value = id;
            parameters[1].Value = OperID;
            TordeNia.CardSystem.Function .DbHelperMSSQL .RunProcedure("Elev_TimeSectM_Copy", parameters, out result);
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
        /// 更新一条数据
        /// </summary>
        public bool Update(ALROREN.AC.Entity.Elev_TimeSectM model)
        {
            int result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@GroupID", SqlDbType.TinyInt,1),
					new SqlParameter("@GroupName", SqlDbType.VarChar,20),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime)};
            // GroupID selects the row, and every other column, including the creation fields, is
            // sent as the model holds it.
            parameters[0].Value = model.GroupID;
            parameters[1].Value = model.GroupName;
            parameters[2].Value = model.Remark;
            parameters[3].Value = model.COperID;
            parameters[4].Value = model.CDateTime;
            parameters[5].Value = model.LMOperID;
            parameters[6].Value = model.LMDateTime;
            DbHelperMSSQL.RunProcedure("Elev_TimeSectM_Update", parameters, out result);
            // Only a positive reported count counts as success.
            if (result > 0)
            { return true; } else
            {
                return false ;
            }
            
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int GroupID)
        {
            // Removes the group by GroupID via Elev_TimeSectM_Delete and returns true only when
            // the reported count is positive.
            int result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@GroupID", SqlDbType.TinyInt,1)			};
            parameters[0].Value = GroupID;
            DbHelperMSSQL.RunProcedure("Elev_TimeSectM_Delete", parameters, out result);
            if (result > 0)
            { return true; } else
            {
                return false;
            }
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public ALROREN.AC.Entity.Elev_TimeSectM GetModel(int GroupID)
        {

            SqlParameter[] parameters = {
					new SqlParameter("@GroupID", SqlDbType.TinyInt,1)			};
            parameters[0].Value = GroupID;

            // The reader is disposed on both paths; null is returned when no row comes back.
            using (var reader = DbHelperMSSQL.RunProcedure("Elev_TimeSectM_GetModel", parameters))
                if (reader.Read())
                {
                    return new ALROREN.AC.Entity.Elev_TimeSectM(reader);
                }
            return null;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<ALROREN.AC.Entity.Elev_TimeSectM> GetList()
        {
            // Returns every group, or an empty list when there are none.
            SqlParameter[] parameters = { };
            IList<ALROREN.AC.Entity.Elev_TimeSectM> models = new List<ALROREN.AC.Entity.Elev_TimeSectM>();
            using (var reader = DbHelperMSSQL.RunProcedure("Elev_TimeSectM_GetList", parameters))
                while (reader.Read())
                {
                    models.Add(new ALROREN.AC.Entity.Elev_TimeSectM(reader));
                }

            return models;
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public IList<ALROREN.AC.Entity.Elev_TimeSectM> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // An empty filter becomes an always-true clause that includes WHERE, so a caller's
            // Where must also start with that keyword.
            if (string.IsNullOrWhiteSpace(Where)) Where = " where 2>1 ";
            SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int,4),
					new SqlParameter("@PageIndex", SqlDbType.Int,4),
					new SqlParameter("@Condition", SqlDbType.VarChar,8000),
					new SqlParameter("@TheTable", SqlDbType.VarChar,8000),
					new SqlParameter("@SelectField", SqlDbType.VarChar,8000),
					new SqlParameter("@OrderBy", SqlDbType.VarChar,8000),
					new SqlParameter("@TableID", SqlDbType.VarChar,8000)
			};

            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            parameters[3].Value = "Elev_TimeSectM";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            // Unlike the other two tables, Pageation is told to page this one by GroupID.
            parameters[6].Value = "GroupID";

            // The first DataSet table holds the page rows, and the second holds the total row
            // count in its first cell.
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<ALROREN.AC.Entity.Elev_TimeSectM> models = new List<ALROREN.AC.Entity.Elev_TimeSectM>();

            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    models = ALROREN.AC.Entity.Elev_TimeSectM.GetList(ds.Tables[0]);
                }
                // RecordCount is written only when a DataSet came back; otherwise it keeps the
                // caller's value.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return models;
        }

        #endregion  BasicMethod
    }
}
