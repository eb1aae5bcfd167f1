/*
 * Maps rows of the Park_VideoSet table to entity objects and back, using parameterized SQL run
 * through DbHelperMSSQL. Add inserts a row and returns its new identity. Update and Delete target
 * one row by AutoID and report whether any row was affected. GetModel and GetList build entities
 * from a data reader. The paged GetList passes table, field, key, filter and order strings to the
 * "Pageation" stored procedure, then reads the rows from its first result table and the total
 * count from its second. No state is kept between calls, so the methods can be called in any
 * order.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using PELVOTO.Entity;
using System.Collections.Generic;
using PELVOTO.Interface;
using TordeNia.CardSystem.Function;

namespace PELVOTO.DAL
{
	public class Park_VideoSet:IPark_VideoSet
	{
        public bool Exists()
        {
            return true;
        }

        public int Add(PELVOTO.Entity.Park_VideoSet model)
        {
            StringBuilder strSql=new StringBuilder();
            strSql.Append("insert into Park_VideoSet(");
            strSql.Append("WorkStationNo,VideoNo,Usage,DisplayPos,Remark,COperID,CDateTime,LMOperID,LMDateTime,CtrlVideoGroup,ControllerNo1,ControllerNo2,NetCam,NetCamIp,NetCamPort");
            strSql.Append(") values (");
            strSql.Append("@WorkStationNo,@VideoNo,@Usage,@DisplayPos,@Remark,@COperID,@CDateTime,@LMOperID,@LMDateTime,@CtrlVideoGroup,@ControllerNo1,@ControllerNo2,@NetCam,@NetCamIp,@NetCamPort");
            strSql.Append(") ");
			// Appending the identity query to the same batch makes GetSingle return the new row's
			// identity value instead of an affected-row count.
			strSql.Append(";select @@IDENTITY");
            // The array order is the contract for the index assignments below: index 0 is
            // WorkStationNo, through to index 14 for NetCamPort. Adding a column means changing
            // the column list, the value list, this array and the indexes together.
            SqlParameter[] parameters = {
					new SqlParameter("@WorkStationNo", SqlDbType.VarChar,20),
					new SqlParameter("@VideoNo", SqlDbType.TinyInt,1),
					new SqlParameter("@Usage", SqlDbType.SmallInt,2),
					new SqlParameter("@DisplayPos", SqlDbType.SmallInt,2),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),
					new SqlParameter("@CtrlVideoGroup", SqlDbType.SmallInt,2),
					new SqlParameter("@ControllerNo1", SqlDbType.VarChar,20),
					new SqlParameter("@ControllerNo2", SqlDbType.VarChar,20),
                    new SqlParameter("@NetCam", SqlDbType.Bit,1),
					new SqlParameter("@NetCamIp", SqlDbType.VarChar,50),
					new SqlParameter("@NetCamPort", SqlDbType.Int,4)};
            parameters[0].Value = model.WorkStationNo;
            parameters[1].Value = model.VideoNo;
            parameters[2].Value = model.Usage;
            parameters[3].Value = model.DisplayPos;
            parameters[4].Value = model.Remark;
            parameters[5].Value = model.COperID;
            parameters[6].Value = model.CDateTime;
            parameters[7].Value = model.LMOperID;
            parameters[8].Value = model.LMDateTime;
            parameters[9].Value = model.CtrlVideoGroup;
            parameters[10].Value = model.ControllerNo1;
            parameters[11].Value = model.ControllerNo2;
            parameters[12].Value = model.NetCam;
            parameters[13].Value = model.NetCamIp;
            parameters[14].Value = model.NetCamPort;

            object newId = DbHelperMSSQL.GetSingle(strSql.ToString(), parameters);
            // A null result is reported as 0, so callers can read 0 as "no id returned".
            if (newId == null)
            {
                return 0;
            }
            else
            {
                // Convert.ToInt32 is needed because @@IDENTITY comes back as a numeric value
                // rather than an int, and a direct cast would fail.
                return Convert.ToInt32(newId);
            }
        }
        public bool Update(PELVOTO.Entity.Park_VideoSet model)
        {
            StringBuilder strSql=new StringBuilder();
            strSql.Append("update Park_VideoSet set ");
            strSql.Append("WorkStationNo = @WorkStationNo , ");
            strSql.Append("VideoNo = @VideoNo , ");
            strSql.Append("Usage = @Usage , ");
            strSql.Append("DisplayPos = @DisplayPos , ");
            strSql.Append("Remark = @Remark , ");
            strSql.Append("COperID = @COperID , ");
            strSql.Append("CDateTime = @CDateTime , ");
            strSql.Append("LMOperID = @LMOperID , ");
            strSql.Append("LMDateTime = @LMDateTime , ");
            strSql.Append("CtrlVideoGroup = @CtrlVideoGroup , ");
            strSql.Append("ControllerNo1 = @ControllerNo1 , ");
            strSql.Append("ControllerNo2 = @ControllerNo2 , ");
            strSql.Append("NetCam = @NetCam , ");
            strSql.Append("NetCamIp = @NetCamIp , ");
            strSql.Append("NetCamPort = @NetCamPort  ");
            // Every column except AutoID is overwritten, including the creation operator and time.
            // The model must therefore carry all current values, or fields it leaves at defaults
            // replace what is stored.
            strSql.Append(" where AutoID=@AutoID ");
            // Unlike Add, AutoID sits at index 0 here, so every other index is one higher than in
            // Add (WorkStationNo is 1, NetCamPort is 15).
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4),
					new SqlParameter("@WorkStationNo", SqlDbType.VarChar,20),
					new SqlParameter("@VideoNo", SqlDbType.TinyInt,1),
					new SqlParameter("@Usage", SqlDbType.SmallInt,2),
					new SqlParameter("@DisplayPos", SqlDbType.SmallInt,2),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),
					new SqlParameter("@CtrlVideoGroup", SqlDbType.SmallInt,2),
					new SqlParameter("@ControllerNo1", SqlDbType.VarChar,20),
					new SqlParameter("@ControllerNo2", SqlDbType.VarChar,20),
                    new SqlParameter("@NetCam", SqlDbType.Bit,1),
					new SqlParameter("@NetCamIp", SqlDbType.VarChar,50),
					new SqlParameter("@NetCamPort", SqlDbType.Int,4)};
            parameters[0].Value = model.AutoID;
            parameters[1].Value = model.WorkStationNo;
            parameters[2].Value = model.VideoNo;
            parameters[3].Value = model.Usage;
            parameters[4].Value = model.DisplayPos;
            parameters[5].Value = model.Remark;
            parameters[6].Value = model.COperID;
            parameters[7].Value = model.CDateTime;
            parameters[8].Value = model.LMOperID;
            parameters[9].Value = model.LMDateTime;
            parameters[10].Value = model.CtrlVideoGroup;
            parameters[11].Value = model.ControllerNo1;
            parameters[12].Value = model.ControllerNo2;
            parameters[13].Value = model.NetCam;
            parameters[14].Value = model.NetCamIp;
            parameters[15].Value = model.NetCamPort;

            int rows=DbHelperMSSQL.ExecuteSql(strSql.ToString(),parameters);
            // Zero rows means no row had that AutoID, and the caller gets false rather than an
            // exception.
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        public bool Delete(int AutoID)
        {
			
            StringBuilder strSql=new StringBuilder();
            strSql.Append("delete from Park_VideoSet ");
            strSql.Append(" where AutoID=@AutoID");
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)
			};
            parameters[0].Value = AutoID;

            // Returns false when no row matches, for example when the same AutoID is deleted
            // twice.
            int rows=DbHelperMSSQL.ExecuteSql(strSql.ToString(),parameters);
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        public PELVOTO.Entity.Park_VideoSet GetModel(int AutoID)
        {
			
            StringBuilder strSql=new StringBuilder();
            strSql.Append("select AutoID, WorkStationNo, VideoNo, Usage, DisplayPos, Remark, COperID, CDateTime, LMOperID, LMDateTime, CtrlVideoGroup, ControllerNo1, ControllerNo2, NetCam, NetCamIp, NetCamPort  ");
            strSql.Append("  from Park_VideoSet ");
            strSql.Append(" where AutoID=@AutoID");
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)
			};
            parameters[0].Value = AutoID;

            
            // The using block disposes the reader even on the early return inside it.
            using(IDataReader dr=DbHelperMSSQL.ExecuteReader(strSql.ToString(),parameters))
            {
                // At most one row is read, so if several rows shared an AutoID, only the first
                // returned would be used.
                if(dr.Read())
                {
                    return   new PELVOTO.Entity.Park_VideoSet(dr) ;
                }
            }
            // Reached only when the query returned no row, so null means "not found".
            return null;
        }
        public IList<PELVOTO.Entity.Park_VideoSet> GetList()
        {
            StringBuilder strSql=new StringBuilder();
            // Selects every column and leaves the mapping to the entity constructor that takes a
            // reader.
            strSql.Append("select  * from  Park_VideoSet ");
            IList<PELVOTO.Entity.Park_VideoSet> list = new List<PELVOTO.Entity.Park_VideoSet>();
            // The cast gives the null argument a type so the call resolves to the overload taking
            // a SqlParameter array.
            using (IDataReader dr = DbHelperMSSQL.ExecuteReader(strSql.ToString(), (SqlParameter[])null))
            {
                while(dr.Read())
                {
                    list.Add(new PELVOTO.Entity.Park_VideoSet(dr));
                }
            }
            return list;
        }
       
        /// <summary>
        /// RecordCount is passed by ref so the total number of matching rows comes back alongside
        /// one page of entities. For example, 45 matching rows with PageSize 20 gives a list of at
        /// most 20 entries and RecordCount 45.
        /// </summary>
        public IList<PELVOTO.Entity.Park_VideoSet> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount) {
            // Where must include the "where" keyword itself. When it is empty or blank, an
            // always-true condition is used so the procedure still receives a valid filter.
            if (string.IsNullOrWhiteSpace(Where))
            {
                // Where and OrderBy are passed to the procedure as raw text, so callers build them
                // as SQL fragments.
                Where = " where 2>1 ";
            }
            // Parameter names must match the Pageation procedure's own parameter names, because
            // RunProcedure binds them by name.
            SqlParameter[] parameters = {
                                   new SqlParameter("@PageSize", SqlDbType.Int, 4),
                                   new SqlParameter("@PageIndex", SqlDbType.Int, 4),
                                   new SqlParameter("@Condition", SqlDbType.VarChar,8000),
                                   new SqlParameter("@TheTable", SqlDbType.VarChar,8000),
                                   new SqlParameter("@SelectField", SqlDbType.VarChar,8000),
                                   new SqlParameter("@OrderBy", SqlDbType.VarChar,8000),
                                   new SqlParameter("@TableID", SqlDbType.VarChar,8000)};


            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            // Table name, select list and key column are fixed, so only the page, filter and order
            // vary per call.
            parameters[3].Value = "Park_VideoSet";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "AutoID";

            // The resulting DataSet is expected to hold two tables: the page rows first and a
            // one-cell total count second.
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<PELVOTO.Entity.Park_VideoSet> list = new List<PELVOTO.Entity.Park_VideoSet>();
            if (ds != null && ds.Tables[0] != null)
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    // Each DataRow is mapped by the entity constructor that takes a row, not the
                    // one that takes a reader.
                    list.Add(new PELVOTO.Entity.Park_VideoSet(ds.Tables[0].Rows[i]));
                }
                // The count is read from the first cell of the second table. If ds is null,
                // RecordCount keeps whatever value the caller passed in.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());

            }

            // An empty list, not null, is returned when no rows come back.
            return list;
        }
	}
}
