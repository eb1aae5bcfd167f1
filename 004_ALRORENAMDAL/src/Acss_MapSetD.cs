/*
 * Gives data access to Acss_MapSetD rows, which hold MapID, ControllerNo, DoorNo and XPos/YPos
 * values. It follows the same stored-procedure pattern as the group classes: Acss_MapSetD_*
 * procedures for add, update, delete, single reads and full reads, and the shared Pageation
 * procedure for paged reads. Add hands back the new AutoID from an output parameter, while Update
 * and Delete succeed only when the helper reports affected rows. Exists builds its own SQL text
 * and runs it through DbHelperMSSQL.
 */
using TordeNia.CardSystem.Function;
using ALROREN.AM.Entity;
using ALROREN.AM.Interface;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace ALROREN.AM.DAL
{
	public class Acss_MapSetD:IAcss_MapSetD
	{
		public bool Exists()
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from Acss_MapSetD");
			strSql.Append(" where AutoID=@AutoID ");
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt)			};
			parameters[0].Value = 0;

			return DbHelperMSSQL.Exists(strSql.ToString(),parameters);
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(ALROREN.AM.Entity.Acss_MapSetD model)
		{
			int rows=0; 
			//增加一条数据
			//增加一条数据
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt,2),
					new SqlParameter("@MapID", SqlDbType.SmallInt,2),
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,20),
					new SqlParameter("@DoorNo", SqlDbType.TinyInt,1),
					new SqlParameter("@XPos", SqlDbType.SmallInt,2),
					new SqlParameter("@YPos", SqlDbType.SmallInt,2)
                                        };
            // AutoID is output only; the procedure fills it with the new key, which is returned
            // below.
            parameters[0].Direction = ParameterDirection.Output;
            parameters[1].Value = model.MapID;
            parameters[2].Value = model.ControllerNo;
            // DoorNo is sent as TinyInt and XPos/YPos as SmallInt, so values must fit 0 to 255 and
            // -32768 to 32767 respectively or sending them fails.
            parameters[3].Value = model.DoorNo;
            parameters[4].Value = model.XPos;
            parameters[5].Value = model.YPos;

            DbHelperMSSQL.RunProcedure("Acss_MapSetD_ADD", parameters, out rows);
            // Returns the AutoID written by the procedure; rows is not used for the result.
            return Convert.ToInt32(parameters[0].Value.ToString());
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(ALROREN.AM.Entity.Acss_MapSetD model)
		{
			int rows=0;
			//更新一条数据
            //更新一条数据
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt,2),
					new SqlParameter("@MapID", SqlDbType.SmallInt,2),
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,20),
					new SqlParameter("@DoorNo", SqlDbType.TinyInt,1),
					new SqlParameter("@XPos", SqlDbType.SmallInt,2),
					new SqlParameter("@YPos", SqlDbType.SmallInt,2)
                                        };
            // Here AutoID is an input that picks the row to change; every other column is sent as
            // given.
            parameters[0].Value = model.AutoID;
            parameters[1].Value = model.MapID;
            parameters[2].Value = model.ControllerNo;
            parameters[3].Value = model.DoorNo;
            parameters[4].Value = model.XPos;
            parameters[5].Value = model.YPos;

            DbHelperMSSQL.RunProcedure("Acss_MapSetD_Update", parameters, out rows);
            // rows comes back through the out argument; zero, as when no row has this AutoID,
            // gives false.
            if (rows > 0)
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
			
			//删除一条数据
			
			int rows=0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt)			};
            parameters[0].Value = AutoID;

            // A missing AutoID reports zero rows and yields false rather than an exception.
            DbHelperMSSQL.RunProcedure("Acss_MapSetD_Delete", parameters, out rows);
            if (rows > 0)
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
		public ALROREN.AM.Entity.Acss_MapSetD GetModel(int AutoID)
		{
			
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt)			};
			// AutoID is bound as SmallInt, so only ids from -32768 to 32767 can be sent.
			parameters[0].Value = AutoID;

            // The reader is disposed by using on both paths; only the first row is turned into an
            // entity, and null means no row matched.
            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Acss_MapSetD_GetModel", parameters))
            {
                if (dr.Read())
                {
                    return new ALROREN.AM.Entity.Acss_MapSetD(dr);
                }
            }
            return null;
		}


		/// <summary>
		/// 获得数据列表
		/// </summary>
		public IList<ALROREN.AM.Entity.Acss_MapSetD> GetList()
		{
            // The list procedure takes no arguments, so an empty parameter array is passed.
            SqlParameter[] parameters = new SqlParameter[]{};

            IList<ALROREN.AM.Entity.Acss_MapSetD> list = new List<ALROREN.AM.Entity.Acss_MapSetD>();
            using (IDataReader reader = DbHelperMSSQL.RunProcedure("Acss_MapSetD_GetList", parameters))
            {
                while (reader.Read())
                {
                    list.Add(new ALROREN.AM.Entity.Acss_MapSetD(reader)); 
                }
            }
            return list;
		}

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public IList<ALROREN.AM.Entity.Acss_MapSetD> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
             if(string.IsNullOrWhiteSpace(Where))
            {
            // A blank filter becomes " where 2>1 ", true for every row, so the whole table is
            // paged; any other Where is passed through as written.
            Where = " where 2>1 ";
            }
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
                    parameters[3].Value = "Acss_MapSetD";
                    parameters[4].Value = "*";
                    parameters[5].Value = OrderBy;
                    // AutoID is the key column name Pageation receives as TableID.
                    parameters[6].Value = "AutoID";


            DataSet ds= DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");

            IList<ALROREN.AM.Entity.Acss_MapSetD> list = new List<ALROREN.AM.Entity.Acss_MapSetD>();
            // The first returned table holds the page rows and the second holds the total count in
            // its first cell, written back through RecordCount; a null DataSet leaves RecordCount
            // as the caller passed it and returns an empty list.
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    list = ALROREN.AM.Entity.Acss_MapSetD.GetList(ds.Tables[0]);
                }
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return list;
        }
    }
}
