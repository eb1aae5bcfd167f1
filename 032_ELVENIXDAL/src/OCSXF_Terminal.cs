/*
 * Maps the terminal entity to SQL Server stored procedures: Add, Update and Delete send column
 * values as typed parameters, GetModel and GetList fetch rows and turn each one into an entity
 * through DataRowToModel, and GetServerTime reads the database clock. The class holds no fields,
 * so each call builds its own parameter array and goes through the static DbHelperMSSQL helper,
 * and no call order is needed between methods. Parameter arrays are positional: each value is
 * assigned by index, so the declaration list and the assignment list have to stay in the same
 * order.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Data;
using System.Data.SqlClient;
using ELVENIX.Interface;
using ELVENIX.Entity;
using TordeNia.CardSystem.Function;

using System.Collections;


namespace ELVENIX.DAL
{
    /// <summary>
    /// 数据接口实现
    /// </summary>
    public class OCSXF_Terminal : IOCSXF_Terminal, BaseClass<Entity.OCSXF_Terminal>
    {
        /// <summary>
        /// Has nothing to set up; every method works only from its arguments and the database.
        /// </summary>
        public OCSXF_Terminal()
		{}
		
		
        /// <summary>
        /// 根据实体表OCSXF_Terminal类添加一条记录
        /// </summary>
		public long Add(Entity.OCSXF_Terminal model)
		{
            // rtn receives the count that RunProcedure reports, but Add ignores it and returns the
            // new key instead.
            int rtn;
            // The 52 parameters follow the entity's columns, with the key at index 0 and the rest
            // filled one to one from the model below, so adding a column means changing both this
            // list and the assignments at the same index.
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt,2),
					new SqlParameter("@TerMac", SqlDbType.Int,4),
					new SqlParameter("@TerName", SqlDbType.VarChar,50),
					new SqlParameter("@GroupID", SqlDbType.VarChar,50),
					new SqlParameter("@GroupName", SqlDbType.VarChar,50),
					new SqlParameter("@Contractor", SqlDbType.VarChar,50),
					new SqlParameter("@TerType", SqlDbType.VarChar,50),
					new SqlParameter("@TerModel", SqlDbType.VarChar,50),
					new SqlParameter("@xfgroup", SqlDbType.BigInt,8),
					new SqlParameter("@xflimite", SqlDbType.SmallInt,2),
					new SqlParameter("@ComputerName", SqlDbType.VarChar,100),
					new SqlParameter("@ComPort", SqlDbType.TinyInt,1),
					new SqlParameter("@ComBit", SqlDbType.Int,4),
					new SqlParameter("@TerIP", SqlDbType.VarChar,50),
					new SqlParameter("@TerPort", SqlDbType.Int,4),
					new SqlParameter("@MJArea", SqlDbType.VarChar,50),
					new SqlParameter("@TerUse", SqlDbType.TinyInt,1),
					new SqlParameter("@TerState", SqlDbType.Int,4),
					new SqlParameter("@StateComm", SqlDbType.VarChar,500),
					new SqlParameter("@Describe", SqlDbType.VarChar,200),
					new SqlParameter("@LastConn", SqlDbType.DateTime),
					new SqlParameter("@socknum", SqlDbType.Int,4),
					new SqlParameter("@PRTTimes", SqlDbType.TinyInt,1),
					new SqlParameter("@PRTRelay", SqlDbType.Int,4),
					new SqlParameter("@Tertr", SqlDbType.TinyInt,1),
					new SqlParameter("@ACWorkMode", SqlDbType.TinyInt,1),
					new SqlParameter("@ACLockMode", SqlDbType.TinyInt,1),
					new SqlParameter("@ACLockDelay", SqlDbType.Int,4),
					new SqlParameter("@ACAlarmDelay", SqlDbType.Int,4),
					new SqlParameter("@ACSysCard", SqlDbType.VarChar,20),
					new SqlParameter("@ACBossPwd", SqlDbType.VarChar,20),
					new SqlParameter("@ACPerEnabled", SqlDbType.TinyInt,1),
					new SqlParameter("@ACConfigFlag", SqlDbType.TinyInt,1),
					new SqlParameter("@ACDoorState", SqlDbType.Int,4),
					new SqlParameter("@flag", SqlDbType.TinyInt,1),
					new SqlParameter("@str01", SqlDbType.VarChar,100),
					new SqlParameter("@str02", SqlDbType.VarChar,100),
					new SqlParameter("@str03", SqlDbType.VarChar,100),
					new SqlParameter("@str04", SqlDbType.VarChar,100),
					new SqlParameter("@str05", SqlDbType.VarChar,100),
					new SqlParameter("@int01", SqlDbType.Int,4),
					new SqlParameter("@int02", SqlDbType.Int,4),
					new SqlParameter("@int03", SqlDbType.Int,4),
					new SqlParameter("@int04", SqlDbType.Int,4),
					new SqlParameter("@int05", SqlDbType.Int,4),
					new SqlParameter("@dec01", SqlDbType.Decimal,9),
					new SqlParameter("@dec02", SqlDbType.Decimal,9),
					new SqlParameter("@dec03", SqlDbType.Decimal,9),
					new SqlParameter("@dec04", SqlDbType.Decimal,9),
					new SqlParameter("@dec05", SqlDbType.Decimal,9),
					new SqlParameter("@date01", SqlDbType.Date),
					new SqlParameter("@date02", SqlDbType.Date)};
            // AutoID is not sent in; it is marked as output so the procedure can hand back the key
            // of the new row, which is read after the call.
            parameters[0].Direction = ParameterDirection.Output;

			// Each index must match the position of the same-named parameter declared above; for
			// example, index 13 is @TerIP and takes model.TerIP.
			parameters[1].Value = model.TerMac;
			parameters[2].Value = model.TerName;
			parameters[3].Value = model.GroupID;
			parameters[4].Value = model.GroupName;
			parameters[5].Value = model.Contractor;
			parameters[6].Value = model.TerType;
			parameters[7].Value = model.TerModel;
			parameters[8].Value = model.xfgroup;
			parameters[9].Value = model.xflimite;
			parameters[10].Value = model.ComputerName;
			parameters[11].Value = model.ComPort;
			parameters[12].Value = model.ComBit;
			parameters[13].Value = model.TerIP;
			parameters[14].Value = model.TerPort;
			parameters[15].Value = model.MJArea;
			parameters[16].Value = model.TerUse;
			parameters[17].Value = model.TerState;
			parameters[18].Value = model.StateComm;
			parameters[19].Value = model.Describe;
			parameters[20].Value = model.LastConn;
			parameters[21].Value = model.socknum;
			parameters[22].Value = model.PRTTimes;
			parameters[23].Value = model.PRTRelay;
			parameters[24].Value = model.Tertr;
			parameters[25].Value = model.ACWorkMode;
			parameters[26].Value = model.ACLockMode;
			parameters[27].Value = model.ACLockDelay;
			parameters[28].Value = model.ACAlarmDelay;
			parameters[29].Value = model.ACSysCard;
			parameters[30].Value = model.ACBossPwd;
			parameters[31].Value = model.ACPerEnabled;
			parameters[32].Value = model.ACConfigFlag;
			parameters[33].Value = model.ACDoorState;
			parameters[34].Value = model.flag;
			parameters[35].Value = model.str01;
			parameters[36].Value = model.str02;
			parameters[37].Value = model.str03;
			parameters[38].Value = model.str04;
			parameters[39].Value = model.str05;
			parameters[40].Value = model.int01;
			parameters[41].Value = model.int02;
			parameters[42].Value = model.int03;
			parameters[43].Value = model.int04;
			parameters[44].Value = model.int05;
			parameters[45].Value = model.dec01;
			parameters[46].Value = model.dec02;
			parameters[47].Value = model.dec03;
			parameters[48].Value = model.dec04;
			parameters[49].Value = model.dec05;
			parameters[50].Value = model.date01;
			parameters[51].Value = model.date02;

            // The output value of parameters[0] is filled only once the procedure has run, so the
            // read on the next line must stay after this call.
            DbHelperMSSQL.RunProcedure("OCSXF_Terminal_ADD", parameters, out rtn);
            // Convert.ToInt64 widens the returned key to long; for example, a key of 17 comes back
            // as 17L.
            return Convert.ToInt64(parameters[0].Value);
		}
		
        /// <summary>
        /// 更新一条数据
        /// </summary>
		public bool Update(Entity.OCSXF_Terminal model)
		{
            int rtn = 0;
            // These are the same 52 parameters as in Add, but here AutoID is an input that
            // identifies the row to change.
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt,2),
					new SqlParameter("@TerMac", SqlDbType.Int,4),
					new SqlParameter("@TerName", SqlDbType.VarChar,50),
					new SqlParameter("@GroupID", SqlDbType.VarChar,50),
					new SqlParameter("@GroupName", SqlDbType.VarChar,50),
					new SqlParameter("@Contractor", SqlDbType.VarChar,50),
					new SqlParameter("@TerType", SqlDbType.VarChar,50),
					new SqlParameter("@TerModel", SqlDbType.VarChar,50),
					new SqlParameter("@xfgroup", SqlDbType.BigInt,8),
					new SqlParameter("@xflimite", SqlDbType.SmallInt,2),
					new SqlParameter("@ComputerName", SqlDbType.VarChar,100),
					new SqlParameter("@ComPort", SqlDbType.TinyInt,1),
					new SqlParameter("@ComBit", SqlDbType.Int,4),
					new SqlParameter("@TerIP", SqlDbType.VarChar,50),
					new SqlParameter("@TerPort", SqlDbType.Int,4),
					new SqlParameter("@MJArea", SqlDbType.VarChar,50),
					new SqlParameter("@TerUse", SqlDbType.TinyInt,1),
					new SqlParameter("@TerState", SqlDbType.Int,4),
					new SqlParameter("@StateComm", SqlDbType.VarChar,500),
					new SqlParameter("@Describe", SqlDbType.VarChar,200),
					new SqlParameter("@LastConn", SqlDbType.DateTime),
					new SqlParameter("@socknum", SqlDbType.Int,4),
					new SqlParameter("@PRTTimes", SqlDbType.TinyInt,1),
					new SqlParameter("@PRTRelay", SqlDbType.Int,4),
					new SqlParameter("@Tertr", SqlDbType.TinyInt,1),
					new SqlParameter("@ACWorkMode", SqlDbType.TinyInt,1),
					new SqlParameter("@ACLockMode", SqlDbType.TinyInt,1),
					new SqlParameter("@ACLockDelay", SqlDbType.Int,4),
					new SqlParameter("@ACAlarmDelay", SqlDbType.Int,4),
					new SqlParameter("@ACSysCard", SqlDbType.VarChar,20),
					new SqlParameter("@ACBossPwd", SqlDbType.VarChar,20),
					new SqlParameter("@ACPerEnabled", SqlDbType.TinyInt,1),
					new SqlParameter("@ACConfigFlag", SqlDbType.TinyInt,1),
					new SqlParameter("@ACDoorState", SqlDbType.Int,4),
					new SqlParameter("@flag", SqlDbType.TinyInt,1),
					new SqlParameter("@str01", SqlDbType.VarChar,100),
					new SqlParameter("@str02", SqlDbType.VarChar,100),
					new SqlParameter("@str03", SqlDbType.VarChar,100),
					new SqlParameter("@str04", SqlDbType.VarChar,100),
					new SqlParameter("@str05", SqlDbType.VarChar,100),
					new SqlParameter("@int01", SqlDbType.Int,4),
					new SqlParameter("@int02", SqlDbType.Int,4),
					new SqlParameter("@int03", SqlDbType.Int,4),
					new SqlParameter("@int04", SqlDbType.Int,4),
					new SqlParameter("@int05", SqlDbType.Int,4),
					new SqlParameter("@dec01", SqlDbType.Decimal,9),
					new SqlParameter("@dec02", SqlDbType.Decimal,9),
					new SqlParameter("@dec03", SqlDbType.Decimal,9),
					new SqlParameter("@dec04", SqlDbType.Decimal,9),
					new SqlParameter("@dec05", SqlDbType.Decimal,9),
					new SqlParameter("@date01", SqlDbType.DateTime),
					new SqlParameter("@date02", SqlDbType.DateTime)};
			// Unlike Add, the key comes from the model, so the model must already carry the AutoID
			// of the row to update.
			parameters[0].Value = model.AutoID;
			parameters[1].Value = model.TerMac;
			parameters[2].Value = model.TerName;
			parameters[3].Value = model.GroupID;
			parameters[4].Value = model.GroupName;
			parameters[5].Value = model.Contractor;
			parameters[6].Value = model.TerType;
			parameters[7].Value = model.TerModel;
			parameters[8].Value = model.xfgroup;
			parameters[9].Value = model.xflimite;
			parameters[10].Value = model.ComputerName;
			parameters[11].Value = model.ComPort;
			parameters[12].Value = model.ComBit;
			parameters[13].Value = model.TerIP;
			parameters[14].Value = model.TerPort;
			parameters[15].Value = model.MJArea;
			parameters[16].Value = model.TerUse;
			parameters[17].Value = model.TerState;
			parameters[18].Value = model.StateComm;
			parameters[19].Value = model.Describe;
			parameters[20].Value = model.LastConn;
			parameters[21].Value = model.socknum;
			parameters[22].Value = model.PRTTimes;
			parameters[23].Value = model.PRTRelay;
			parameters[24].Value = model.Tertr;
			parameters[25].Value = model.ACWorkMode;
			parameters[26].Value = model.ACLockMode;
			parameters[27].Value = model.ACLockDelay;
			parameters[28].Value = model.ACAlarmDelay;
			parameters[29].Value = model.ACSysCard;
			parameters[30].Value = model.ACBossPwd;
			parameters[31].Value = model.ACPerEnabled;
			parameters[32].Value = model.ACConfigFlag;
			parameters[33].Value = model.ACDoorState;
			parameters[34].Value = model.flag;
			parameters[35].Value = model.str01;
			parameters[36].Value = model.str02;
			parameters[37].Value = model.str03;
			parameters[38].Value = model.str04;
			parameters[39].Value = model.str05;
			parameters[40].Value = model.int01;
			parameters[41].Value = model.int02;
			parameters[42].Value = model.int03;
			parameters[43].Value = model.int04;
			parameters[44].Value = model.int05;
			parameters[45].Value = model.dec01;
			parameters[46].Value = model.dec02;
			parameters[47].Value = model.dec03;
			parameters[48].Value = model.dec04;
			parameters[49].Value = model.dec05;
			parameters[50].Value = model.date01;
			parameters[51].Value = model.date02;
            DbHelperMSSQL.RunProcedure("OCSXF_Terminal_Update", parameters, out rtn);
            // Only a positive count from RunProcedure counts as success; zero or a negative value
            // gives false.
            if (rtn > 0)
            { return true; }
            return false;
		}
		
		/// <summary>
		/// 根据主键删除一条数据
		/// </summary>
        public bool Delete(Int64 AutoID)
		{
            int rtn = 0;
            // The key is declared as BigInt so that the full Int64 argument can be sent.
            SqlParameter[] parameters = {new SqlParameter("@AutoID", SqlDbType.BigInt)};
			parameters[0].Value = AutoID;
            DbHelperMSSQL.RunProcedure("OCSXF_Terminal_Delete", parameters, out rtn);
            // Returns true only when RunProcedure reports a positive count through rtn; otherwise
            // it returns false.
            if (rtn > 0)
            { return true; }
            return false;
		}
		
		
		/// <summary>
		/// 返回一个实体类OCSXF_Terminal
		/// </summary>
		public Entity.OCSXF_Terminal GetModel(Int64 AutoID)
		{
            SqlParameter[] parameters = {new SqlParameter("@AutoID", SqlDbType.BigInt)};
			parameters[0].Value = AutoID;
			
            Entity.OCSXF_Terminal model = new Entity.OCSXF_Terminal();
            // Only the first table and its first row are used; any further rows are ignored.
            DataSet ds =DbHelperMSSQL. RunProcedure("OCSXF_Terminal_GetModel", parameters, "ds");
			if(ds.Tables[0].Rows.Count>0)
			{
				// The row is mapped through DataRowToModel, so GetModel fills the same properties
				// as GetList does.
				return DataRowToModel(ds.Tables[0].Rows[0]);
			}
			else
			{
				// A null result, not an empty entity, signals that no row came back, so callers
				// must check for it.
				return null;
			}
		}
		
		
		/// <summary>
		/// 由数据行返回一个实体类OCSXF_Terminal
		/// </summary>
		public Entity.OCSXF_Terminal DataRowToModel(DataRow row)
		{
			// A new entity is returned even when row is null, with every property left at its
			// default value.
			Entity.OCSXF_Terminal model=new Entity.OCSXF_Terminal();
			if (row != null)
			{
                // Each public property is filled from the column with exactly the same name, so
                // the mapping follows the entity's property names rather than a fixed column list.
                foreach (PropertyInfo oInfo in model.GetType ().GetProperties())
                {
                    // A missing column, or a value that cannot be converted, throws here and the
                    // exception is swallowed. That property keeps its default while the remaining
                    // properties are still filled.
                    try
                    {
                        // Convert.ChangeType coerces the cell to the property's type; for example,
                        // a cell holding the int 5 becomes the byte 5 for a byte property.
                        object TypedValue = Convert.ChangeType (row[oInfo.Name], oInfo.PropertyType);
                        oInfo.SetValue (model, TypedValue, null);
                    }
                    catch { }
                }
			}
			return model;
		}
		
		/// <summary>
		/// 分页 存储过程
		/// </summary>
        public IList<Entity.OCSXF_Terminal> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
		{
            // An empty or blank filter becomes a condition that is always true, so every row
            // qualifies. Because the default includes the where keyword, a supplied Where is
            // expected in the same form.
            if (string.IsNullOrWhiteSpace(Where))
            {
                Where = " where 2>1 ";
            }

            // The shared Pageation procedure is told which table, columns, condition, sort order
            // and key column to use for this query.
            SqlParameter[] parameters = {
				new SqlParameter("@PageSize",SqlDbType.Int,4),
				new SqlParameter("@PageIndex",SqlDbType.Int,4),
				new SqlParameter("@Condition",SqlDbType.VarChar,8000),
				new SqlParameter("@TheTable",SqlDbType.VarChar,8000),
				new SqlParameter("@SelectField",SqlDbType.VarChar,8000),
				new SqlParameter("@OrderBy",SqlDbType.VarChar,8000),
				new SqlParameter("@TableID",SqlDbType.VarChar,8000)

				};
			parameters[0].Value = PageSize;
			parameters[1].Value = PageIndex;
			parameters[2].Value = Where;
			// The table, the select list and the key column are fixed here, so callers control
			// only the filter, the sort order and the page position.
			parameters[3].Value = "OCSXF_Terminal";
			parameters[4].Value = "*";
			parameters[5].Value = OrderBy;
			parameters[6].Value = "AutoID";


            // The result is expected to hold two tables: the first with the page's rows and the
            // second with the total count in its first cell.
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<Entity.OCSXF_Terminal> modelList = new List<Entity.OCSXF_Terminal>();
            // If ds is null, the list stays empty and RecordCount keeps the value the caller
            // passed in.
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    // Rows are mapped in the order the procedure returns them, so the list keeps
                    // the sort given by OrderBy.
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        modelList.Add(DataRowToModel(dr));
                    }
                }

                // The total is read from the second table as text and parsed, so this line needs
                // that table to have at least one row. The count reaches the caller through ref,
                // alongside the returned page.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return modelList;
        }


        /// <summary>
        /// Reads the database server's clock with getdate(), so the time comes from SQL Server
        /// rather than the local machine. It returns null only when the query yields no row.
        /// </summary>
        public DateTime? GetServerTime()
        {
            string ss = " select getdate() as sd ";
            // The using block disposes the reader on every path, including the early return inside
            // it.
            using (IDataReader sdrt = DbHelperMSSQL.ExecuteReader(ss))
            {
                if (sdrt.Read())
                {
                    return Convert.ToDateTime(sdrt["sd"]);
                }
            }

            // This is reached only when Read finds no row, which is why the return type is
            // nullable.
            return null;
        }
    }
}
