/*
 * Reads and writes Elev_ActiveLayer rows, each tying a CellID and ControllerNo to an ActiveLayer
 * value, a FloorNumber text, a description, a GrantID and an OperatType. Inserts, updates, deletes
 * and lookups all go through named stored procedures run by DbHelperMSSQL, while Exists runs an
 * inline count query. Several GetModel overloads find a row by different key sets: AutoID alone,
 * controller with floor, grant and operation type, or the same plus CellID. Paged listing reuses
 * the shared Pageation procedure, and no state is kept between calls.
 */
using MELTERIA.Entity;
using MELTERIA.Interface;
using TordeNia.CardSystem.Function;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
namespace MELTERIA.DAL
{
    /// <summary>
    /// Stateless data access class behind IElev_ActiveLayer; every method makes its own parameters
    /// and calls the database through DbHelperMSSQL.
    /// </summary>
    public class Elev_ActiveLayer : IElev_ActiveLayer
    {
        /// <summary>
        /// 获取数据连接
        /// </summary>
        /// <returns></returns>
        private static SqlConnection GetConnection()
        {
            // Opens a new connection on the shared connection string; whoever calls this owns the
            // open connection and has to close or dispose it.
            SqlConnection con = new SqlConnection(DbHelperMSSQL.connectionString);
            con.Open();
            return con;
        }

        #region 生成
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(int cellId, string controllerNo)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Elev_ActiveLayer");
            // The same cell and controller pair is both the lookup key and the bound input, so
            // true means at least one row has that pair.
            strSql.Append(" where CellID = @CellID and ControllerNo = @controllerNo");
            SqlParameter[] parameters = {
					new SqlParameter("@CellID", SqlDbType.Int,4),
                    new SqlParameter("@ControllerNo", SqlDbType.VarChar,20)
                  };
            parameters[0].Value = cellId;
            parameters[1].Value = controllerNo;

            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 根据GrantId和ControllerNo 删除
        /// </summary>
        public bool Delete(int grantId, string controllerNo)
        {
            // Removes by grant and controller together, so every row of that controller under the
            // grant can be hit by one call.
            int rows = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@GrantId", SqlDbType.SmallInt,2),
                    new SqlParameter("@ControllerNo", SqlDbType.VarChar,50)
                                       };
            // grantId is sent as SmallInt, so values beyond -32768 to 32767 fail when the command
            // runs.
            parameters[0].Value = grantId;
            parameters[1].Value = controllerNo;
            DbHelperMSSQL.RunProcedure("Elev_ActiveLayer_Delete", parameters, out rows);
            // False when nothing was deleted, including when no row matched.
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
        public MELTERIA.Entity.Elev_ActiveLayer GetModel(string controllerNo, int floorNumber, int grantId, int operatType)
        {
            // Looks up by controller, floor, grant and operation type without a cell; FloorNumber
            // is bound as an int here.
            SqlParameter[] parameters = {
                    new SqlParameter("@ControllerNo", SqlDbType.VarChar, 20),
                    new SqlParameter("@FloorNumber", SqlDbType.Int,4),
                    new SqlParameter("@GrantId", SqlDbType.Int,4),
                    new SqlParameter("@OperatType", SqlDbType.Int,4)    
					};
            parameters[0].Value = controllerNo;
            parameters[1].Value = floorNumber;
            parameters[2].Value = grantId;
            parameters[3].Value = operatType;

            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Elev_ActiveLayer_GetModelByCNo", parameters))
            {
                // Only the first matching row is returned; null means nothing matched.
                if (dr.Read())
                {
                    return new MELTERIA.Entity.Elev_ActiveLayer(dr);
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public MELTERIA.Entity.Elev_ActiveLayer GetModel(int cellId, string controllerNo, int floorNumber, int grantId, int operatType)
        {
            // Same lookup as the overload above but narrowed further by CellID, through a separate
            // procedure.
            SqlParameter[] parameters = {
                    new SqlParameter("@CellID", SqlDbType.Int,4),
                    new SqlParameter("@ControllerNo", SqlDbType.VarChar, 20),
                    new SqlParameter("@FloorNumber", SqlDbType.Int,4),
                    new SqlParameter("@GrantId", SqlDbType.Int,4),
                    new SqlParameter("@OperatType", SqlDbType.Int,4)    
					};
            parameters[0].Value = cellId;
            parameters[1].Value = controllerNo;
            parameters[2].Value = floorNumber;
            parameters[3].Value = grantId;
            parameters[4].Value = operatType;

            // The using block disposes the reader whether a row was found or not.
            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Elev_ActiveLayer_GetModelByCellId", parameters))
            {
                if (dr.Read())
                {
                    return new MELTERIA.Entity.Elev_ActiveLayer(dr);
                }
                else
                {
                    return null;
                }
            }
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(MELTERIA.Entity.Elev_ActiveLayer model)
        {
            int rows = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4),
					new SqlParameter("@CellID", SqlDbType.SmallInt,2),
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,20),
					new SqlParameter("@ActiveLayer", SqlDbType.SmallInt,2),
					new SqlParameter("@FloorNumber", SqlDbType.VarChar,255),
					new SqlParameter("@ActiveLayerDescription", SqlDbType.VarChar,50),
					new SqlParameter("@GrantId", SqlDbType.Int,4),
					new SqlParameter("@OperatType", SqlDbType.Int,4)};
            // AutoID is an output so the procedure can return the identity of the inserted row.
            parameters[0].Direction = ParameterDirection.Output;
            // CellID and ActiveLayer go as SmallInt, so both must fit in -32768 to 32767.
            parameters[1].Value = model.CellID;
            parameters[2].Value = model.ControllerNo;
            parameters[3].Value = model.ActiveLayer;
            // FloorNumber is sent as text of up to 255 characters here, while the GetModel lookups
            // bind it as an int.
            parameters[4].Value = model.FloorNumber;
            parameters[5].Value = model.ActiveLayerDescription;
            parameters[6].Value = model.GrantID;
            parameters[7].Value = model.OperatType;

            // The affected-row count is ignored; the result is the key read back below.
            DbHelperMSSQL.RunProcedure("Elev_ActiveLayer_ADD", parameters, out rows);
            // Converts the output value through its string form to the new row's int key.
            return Convert.ToInt32(parameters[0].Value.ToString());
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(MELTERIA.Entity.Elev_ActiveLayer model)
        {
            int rows = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4),
					new SqlParameter("@CellID", SqlDbType.SmallInt,2),
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,20),
					new SqlParameter("@ActiveLayer", SqlDbType.SmallInt,2),
					new SqlParameter("@FloorNumber", SqlDbType.VarChar,255),
					new SqlParameter("@ActiveLayerDescription", SqlDbType.VarChar,50),
					new SqlParameter("@GrantId", SqlDbType.Int,4),
					new SqlParameter("@OperatType", SqlDbType.Int,4)};
            // AutoID picks the row to change; all other columns are overwritten with the model's
            // values.
            parameters[0].Value = model.AutoID;
            parameters[1].Value = model.CellID;
            parameters[2].Value = model.ControllerNo;
            parameters[3].Value = model.ActiveLayer;
            parameters[4].Value = model.FloorNumber;
            parameters[5].Value = model.ActiveLayerDescription;
            parameters[6].Value = model.GrantID;
            parameters[7].Value = model.OperatType;

            DbHelperMSSQL.RunProcedure("Elev_ActiveLayer_Update", parameters, out rows);
            // Success means at least one row changed; a missing AutoID yields false, not an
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
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public MELTERIA.Entity.Elev_ActiveLayer GetModel(int AutoID)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
            parameters[0].Value = AutoID;

            // Reads one row by key and hands the current row to the entity's reader constructor.
            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Elev_ActiveLayer_GetModel", parameters))
            {
                if (dr.Read())
                {
                    return new MELTERIA.Entity.Elev_ActiveLayer(dr);
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<MELTERIA.Entity.Elev_ActiveLayer> GetList()
        {
            // The full-list procedure takes no parameters, so an empty array is passed.
            SqlParameter[] parameters = { };

            IList<MELTERIA.Entity.Elev_ActiveLayer> list = new List<MELTERIA.Entity.Elev_ActiveLayer>();
            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Elev_ActiveLayer_GetList", parameters))
            {
                // Every row the procedure returns becomes one entity, in the order given.
                while (dr.Read())
                {
                    list.Add(new MELTERIA.Entity.Elev_ActiveLayer(dr));
                }
            }
            return list;
        }
        /// <summary>
        /// 获得数据列表(分页)
        /// </summary>
        public IList<MELTERIA.Entity.Elev_ActiveLayer> GetList(Int32 PageSize, Int32 PageIndex, string Where, string OrderBy, ref Int32 RecordCount)
        {
            // A blank filter becomes an always-true clause, so caller filters are expected to
            // carry their own where keyword.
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
					new SqlParameter("@TableID", SqlDbType.VarChar,8000)};
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            // The filter text is passed as-is to Pageation along with this table's name, all
            // columns and AutoID as the key column.
            parameters[2].Value = Where;
            parameters[3].Value = "Elev_ActiveLayer";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "AutoID";
            // The first table of the result holds the page rows and the second holds the total
            // count.
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<MELTERIA.Entity.Elev_ActiveLayer> list = new List<MELTERIA.Entity.Elev_ActiveLayer>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    list = MELTERIA.Entity.Elev_ActiveLayer.GetList(ds.Tables[0]);
                }
                // The total count comes from the first cell of the second table; if ds is null
                // RecordCount keeps the caller's value.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            // An empty list comes back when no dataset is returned.
            return list;
        }
        #endregion
    }
}
