/*
 * Maintains floor rows in Pub_Hr_FloorSet, each belonging to a cell, through DbHelperMSSQL, as the
 * IPub_Hr_FloorSet implementation. The duplicate check runs inline SQL scoped to one cell, and all
 * writes and reads use the Pub_Hr_FloorSet_* procedures or the shared Pageation procedure. Unlike
 * the department and duty classes, writes call the RunProcedure overload that takes result by ref.
 * Rows map to Entity.Pub_Hr_FloorSet, and no state is kept between calls.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Text;
using TordeNia.CardSystem.Role.Interface;
using TordeNia.CardSystem.Role.Entity;
using TordeNia.CardSystem.Function;
namespace TordeNia.CardSystem.Role.DAL
{
    public class Pub_Hr_FloorSet : IPub_Hr_FloorSet
    {
        /// <summary>
        /// Tells whether a floor name is already used within the same cell; the same name in a
        /// different CellID is not a clash.
        /// </summary>
        public bool Exists(int FloorID, int CellID, string FloorName)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Pub_Hr_FloorSet");
            strSql.Append(" where CellID=@CellID and FloorName=@FloorName ");
            if (FloorID > 0)
            {
                // A positive FloorID leaves out the floor being edited, so re-saving its own name
                // returns false.
                strSql.Append(" and FloorID<>" + FloorID.ToString());
            }
            SqlParameter[] parameters = {
					new SqlParameter("@CellID", SqlDbType.SmallInt),			
					new SqlParameter("@FloorName", SqlDbType.VarChar,20)};
            parameters[0].Value = CellID;
            parameters[1].Value = FloorName;

            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }


        /// <summary>
        /// Inserts cell, floor number and name through Pub_Hr_FloorSet_ADD and returns the FloorID
        /// that the procedure writes to the output parameter.
        /// </summary>
        public int Add(Entity.Pub_Hr_FloorSet model)
        {
            int result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@FloorID", SqlDbType.SmallInt,2),
					new SqlParameter("@CellID", SqlDbType.SmallInt,2),
					new SqlParameter("@FloorNo", SqlDbType.SmallInt,2),
					new SqlParameter("@FloorName", SqlDbType.VarChar,20)};
            parameters[0].Direction = ParameterDirection.Output;
            parameters[1].Value = model.CellID;
            parameters[2].Value = model.FloorNo;
            parameters[3].Value = model.FloorName;

            // result starts at 0 and is passed by ref; Add does not use it afterwards.
            DbHelperMSSQL.RunProcedure("Pub_Hr_FloorSet_ADD", parameters, ref result);

            // Throws a FormatException if the output comes back empty, since its string form is
            // parsed.
            return Convert.ToInt32(parameters[0].Value.ToString());
        }
        /// <summary>
        /// Writes all four columns to Pub_Hr_FloorSet_Update, keyed by FloorID.
        /// </summary>
        public bool Update(Entity.Pub_Hr_FloorSet model)
        {
            int result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@FloorID", SqlDbType.SmallInt,2),
					new SqlParameter("@CellID", SqlDbType.SmallInt,2),
					new SqlParameter("@FloorNo", SqlDbType.SmallInt,2),
					new SqlParameter("@FloorName", SqlDbType.VarChar,20)};
            parameters[0].Value = model.FloorID;
            parameters[1].Value = model.CellID;
            parameters[2].Value = model.FloorNo;
            parameters[3].Value = model.FloorName;

            DbHelperMSSQL.RunProcedure("Pub_Hr_FloorSet_Update", parameters, ref result);
            // Success means the helper left result above zero; since it starts at 0, a result the
            // helper never sets gives false.
            if (result > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public bool Delete(int FloorID)
        {
            int result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@FloorID", SqlDbType.SmallInt)			};
            parameters[0].Value = FloorID;

            DbHelperMSSQL.RunProcedure("Pub_Hr_FloorSet_Delete", parameters, ref result);
            // The same rule as Update: result must end above zero for true.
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
        /// Returns the first row from Pub_Hr_FloorSet_GetModel as an entity, or null when there is
        /// no row.
        /// </summary>
        public Entity.Pub_Hr_FloorSet GetModel(int FloorID)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@FloorID", SqlDbType.SmallInt)			};
            parameters[0].Value = FloorID;

            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Pub_Hr_FloorSet_GetModel", parameters))
            {

                if (dr.Read())
                {
                    return new Entity.Pub_Hr_FloorSet(dr);
                }
            }
            return null;
        }


        /// <summary>
        /// Reads all rows from Pub_Hr_FloorSet_GetList into a new list; with no rows, an empty list
        /// is returned.
        /// </summary>
        public IList<Entity.Pub_Hr_FloorSet> GetList()
        {
            SqlParameter[] parameters = { };
            IList<Entity.Pub_Hr_FloorSet> list = new List<Entity.Pub_Hr_FloorSet>();
            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Pub_Hr_FloorSet_GetList", parameters))
            {
                while (dr.Read())
                {
                    list.Add(new Entity.Pub_Hr_FloorSet(dr));
                }
            }
            return list;
        }

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public IList<Entity.Pub_Hr_FloorSet> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // A blank filter becomes an always-true WHERE clause, because Pageation is given the
            // clause text as is.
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
					new SqlParameter("@TableID", SqlDbType.VarChar,8000)
					};
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;

            // Fixed table, all columns and FloorID as key, so only filter, order and page come
            // from the caller.
            parameters[3].Value = "Pub_Hr_FloorSet";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "FloorID";
            DataSet ds;
            IList<Entity.Pub_Hr_FloorSet> list = new List<Entity.Pub_Hr_FloorSet>();
            ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    list = Entity.Pub_Hr_FloorSet.GetList(ds.Tables[0]);
                }

                // Reads the total from the first cell of the second table; if no DataSet comes
                // back, RecordCount is left unchanged and the empty list is returned.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return list;
        }






    }
}
