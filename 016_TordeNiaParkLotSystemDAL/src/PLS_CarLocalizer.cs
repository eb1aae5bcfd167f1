/*
 * Reads and writes rows of the PLS_CarLocalizer table for the parking lot system. Each method
 * builds one parameterized SQL statement or stored-procedure call and hands it to DbHelperSQL.
 * Rows come back as entity objects built from a data reader or, for paging, from a DataTable, so
 * column-to-field mapping lives in the entity rather than here. Exists is meant to run before Add
 * or Update to catch a clash on the workstation-and-area pair or on the localizer number; when
 * editing, the caller passes the record's own AutoId. GetModel and GetLastModel both pick the
 * "latest" record by the largest Address. The class keeps no state between calls.
 */
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;
using System.Data.SqlClient;
using TordeNia.ParkLotSystem.Interface;
using TordeNia.ParkLotSystem.Entity;

namespace TordeNia.ParkLotSystem.DAL
{
	/// <summary>
	/// 数据访问类:PLS_CarLocalizer
	/// </summary>
	public class PLS_CarLocalizer : IPLS_CarLocalizer
	{
		/// <summary>
		/// Holds no fields, so one instance can serve any number of calls in any order.
		/// </summary>
		public PLS_CarLocalizer()
		{}
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(String WorkStationNo, string AreaName, string LocalizerNo, int AutoId)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from PLS_CarLocalizer");
            // The parentheses make a row clash when its workstation and area both equal the
            // inputs, or when its localizer number alone equals the input; either match is enough
            // for true.
            strSql.Append(" where (( WorkStationNo=@WorkStationNo and AreaName=@AreaName ) or LocalizerNo=@LocalizerNo)");
            // An AutoId above zero names the record being edited, so that record is excluded and
            // never clashes with itself. Passing 0 for a new record checks every row. Example:
            // AutoId 7 appends "and AutoId!=7", which applies to the whole parenthesized
            // condition.
            if (AutoId > 0)
            {
                strSql.Append(" and AutoId!=" + AutoId);
            }
            SqlParameter[] parameters = {
					new SqlParameter("@LocalizerNo", SqlDbType.VarChar,20),
					new SqlParameter("@WorkStationNo", SqlDbType.VarChar,20),
                    new SqlParameter("@AreaName", SqlDbType.VarChar,100)
                                       };
            // Values are set by array index, so each index must match the parameter's position in
            // the array above, not the order the names appear in the SQL.
            parameters[0].Value = LocalizerNo;
            parameters[1].Value = WorkStationNo;
            parameters[2].Value = AreaName;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(TordeNia.ParkLotSystem.Entity.PLS_CarLocalizer model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into PLS_CarLocalizer(");
            // The column list, the value list and the parameter array must keep the same order and
            // length. AutoId is not inserted; the key comes back through the select @@IDENTITY
            // that follows.
            strSql.Append("Orientation,AreaName,Remark,COperID,CDateTime,LMOperID,LMDateTime,IsPC,PCName,PCHintInfo,LocalizerNo,PCComPort,PCDescribe,Place,ReadinType,WorkStationNo,DeviceId,Address,LedInfo,FloorNo,XPos,YPos");
            strSql.Append(") values (");
            strSql.Append("@Orientation,@AreaName,@Remark,@COperID,@CDateTime,@LMOperID,@LMDateTime,@IsPC,@PCName,@PCHintInfo,@LocalizerNo,@PCComPort,@PCDescribe,@Place,@ReadinType,@WorkStationNo,@DeviceId,@Address,@LedInfo,@FloorNo,@XPos,@YPos");
            strSql.Append(") ");
            // @@IDENTITY returns the last identity value produced in the session, which GetSingle
            // reads back as the new key.
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@Orientation", SqlDbType.SmallInt,2),
					new SqlParameter("@AreaName", SqlDbType.VarChar,100),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),
					new SqlParameter("@IsPC", SqlDbType.Bit,1),
					new SqlParameter("@PCName", SqlDbType.VarChar,50),
					new SqlParameter("@PCHintInfo", SqlDbType.VarChar,200),
					new SqlParameter("@LocalizerNo", SqlDbType.VarChar,20),
					new SqlParameter("@PCComPort", SqlDbType.SmallInt,2),
					new SqlParameter("@PCDescribe", SqlDbType.VarChar,100),
					new SqlParameter("@Place", SqlDbType.VarChar,100),
					new SqlParameter("@ReadinType", SqlDbType.Int,4),
					new SqlParameter("@WorkStationNo", SqlDbType.VarChar,20),
					new SqlParameter("@DeviceId", SqlDbType.Int,4),
					new SqlParameter("@Address", SqlDbType.BigInt,8),
					new SqlParameter("@LedInfo", SqlDbType.VarChar,64),
					new SqlParameter("@FloorNo", SqlDbType.SmallInt,2),
					new SqlParameter("@XPos", SqlDbType.SmallInt,2),
					new SqlParameter("@YPos", SqlDbType.SmallInt,2)};
            parameters[0].Value = model.Orientation;
            parameters[1].Value = model.AreaName;
            parameters[2].Value = model.Remark;
            parameters[3].Value = model.COperID;
            parameters[4].Value = model.CDateTime;
            parameters[5].Value = model.LMOperID;
            parameters[6].Value = model.LMDateTime;
            parameters[7].Value = model.IsPC;
            parameters[8].Value = model.PCName;
            parameters[9].Value = model.PCHintInfo;
            parameters[10].Value = model.LocalizerNo;
            parameters[11].Value = model.PCComPort;
            parameters[12].Value = model.PCDescribe;
            parameters[13].Value = model.Place;
            parameters[14].Value = model.ReadinType;
            parameters[15].Value = model.WorkStationNo;
            parameters[16].Value = model.DeviceId;
            parameters[17].Value = model.Address;
            parameters[18].Value = model.LedInfo;
            parameters[19].Value = model.FloorNo;
            parameters[20].Value = model.XPos;
            parameters[21].Value = model.YPos;

            // A null result gives 0, so 0 means no key came back. Otherwise the identity value,
            // which SQL Server returns as a decimal, is converted to int.
            object newId = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (newId == null)
            {
                return 0;
            }
            else
            {
                return Convert.ToInt32(newId);
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(TordeNia.ParkLotSystem.Entity.PLS_CarLocalizer model)
        {
            // Every column is overwritten from the model, including COperID and CDateTime. The
            // caller must carry the stored creation values in the model, or they are replaced.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update PLS_CarLocalizer set ");
            strSql.Append(" Orientation = @Orientation , ");
            strSql.Append(" AreaName = @AreaName , ");
            strSql.Append(" Remark = @Remark , ");
            strSql.Append(" COperID = @COperID , ");
            strSql.Append(" CDateTime = @CDateTime , ");
            strSql.Append(" LMOperID = @LMOperID , ");
            strSql.Append(" LMDateTime = @LMDateTime , ");
            strSql.Append(" IsPC = @IsPC , ");
            strSql.Append(" PCName = @PCName , ");
            strSql.Append(" PCHintInfo = @PCHintInfo , ");
            strSql.Append(" LocalizerNo = @LocalizerNo , ");
            strSql.Append(" PCComPort = @PCComPort , ");
            strSql.Append(" PCDescribe = @PCDescribe , ");
            strSql.Append(" Place = @Place , ");
            strSql.Append(" ReadinType = @ReadinType , ");
            strSql.Append(" WorkStationNo = @WorkStationNo , ");
            strSql.Append(" DeviceId = @DeviceId , ");
            strSql.Append(" Address = @Address , ");
            strSql.Append(" LedInfo = @LedInfo , ");
            strSql.Append(" FloorNo = @FloorNo , ");
            strSql.Append(" XPos = @XPos , ");
            strSql.Append(" YPos = @YPos  ");
            // Only the row with the model's AutoId changes; an AutoId that matches no row affects
            // 0 rows and gives false.
            strSql.Append(" where AutoId=@AutoId ");
            SqlParameter[] parameters = {
					new SqlParameter("@AutoId", SqlDbType.Int,4),
					new SqlParameter("@Orientation", SqlDbType.SmallInt,2),
					new SqlParameter("@AreaName", SqlDbType.VarChar,100),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),
					new SqlParameter("@IsPC", SqlDbType.Bit,1),
					new SqlParameter("@PCName", SqlDbType.VarChar,50),
					new SqlParameter("@PCHintInfo", SqlDbType.VarChar,200),
					new SqlParameter("@LocalizerNo", SqlDbType.VarChar,20),
					new SqlParameter("@PCComPort", SqlDbType.SmallInt,2),
					new SqlParameter("@PCDescribe", SqlDbType.VarChar,100),
					new SqlParameter("@Place", SqlDbType.VarChar,100),
					new SqlParameter("@ReadinType", SqlDbType.Int,4),
					new SqlParameter("@WorkStationNo", SqlDbType.VarChar,20),
					new SqlParameter("@DeviceId", SqlDbType.Int,4),
					new SqlParameter("@Address", SqlDbType.BigInt,8),
					new SqlParameter("@LedInfo", SqlDbType.VarChar,64),
					new SqlParameter("@FloorNo", SqlDbType.SmallInt,2),
					new SqlParameter("@XPos", SqlDbType.SmallInt,2),
					new SqlParameter("@YPos", SqlDbType.SmallInt,2)};
            // AutoId is first in this array, so every other index is one higher than its index in
            // Add.
            parameters[0].Value = model.AutoId;
            parameters[1].Value = model.Orientation;
            parameters[2].Value = model.AreaName;
            parameters[3].Value = model.Remark;
            parameters[4].Value = model.COperID;
            parameters[5].Value = model.CDateTime;
            parameters[6].Value = model.LMOperID;
            parameters[7].Value = model.LMDateTime;
            parameters[8].Value = model.IsPC;
            parameters[9].Value = model.PCName;
            parameters[10].Value = model.PCHintInfo;
            parameters[11].Value = model.LocalizerNo;
            parameters[12].Value = model.PCComPort;
            parameters[13].Value = model.PCDescribe;
            parameters[14].Value = model.Place;
            parameters[15].Value = model.ReadinType;
            parameters[16].Value = model.WorkStationNo;
            parameters[17].Value = model.DeviceId;
            parameters[18].Value = model.Address;
            parameters[19].Value = model.LedInfo;
            parameters[20].Value = model.FloorNo;
            parameters[21].Value = model.XPos;
            parameters[22].Value = model.YPos;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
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
        public bool Delete(int AutoId)
        {

            // Removes at most the one row with this AutoId. True means a row was deleted; false
            // means none matched.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from PLS_CarLocalizer ");
            strSql.Append(" where AutoId=@AutoId");
            SqlParameter[] parameters = {
					new SqlParameter("@AutoId", SqlDbType.Int,4)			};
            parameters[0].Value = AutoId;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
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
        public TordeNia.ParkLotSystem.Entity.PLS_CarLocalizer GetModel(int AutoId)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select *  ");
            strSql.Append("  from PLS_CarLocalizer ");
            strSql.Append(" where AutoId=@AutoId");
            SqlParameter[] parameters = {
					new SqlParameter("@AutoId", SqlDbType.Int,4)			};
            parameters[0].Value = AutoId;

            // An AutoId below 1 switches to a different query: the single record with the largest
            // Address across all workstations. The parameter array is emptied because that query
            // has no placeholders. Example: GetModel(0) returns the highest-Address record, while
            // GetModel(12) returns row 12, or null if it is absent.
            if (AutoId < 1)
            {
                strSql = new StringBuilder();
                strSql.Append("select top 1 *  ");
                strSql.Append("  from PLS_CarLocalizer order by Address desc ");
                parameters = new SqlParameter[0];
            }
            // Only the first row read becomes an entity, and the using block closes the reader
            // whether or not a row was found.
            using (IDataReader dr = DbHelperSQL.ExecuteReader(strSql.ToString(), parameters))
            {
                if (dr.Read())
                {
                    return new TordeNia.ParkLotSystem.Entity.PLS_CarLocalizer(dr);
                }
            }
            return null;
        }

        /// <summary>
        /// 取得工作站中地址最大的一条记录
        /// </summary>
        public TordeNia.ParkLotSystem.Entity.PLS_CarLocalizer GetLastModel(String WorkStationNo)
        {

            // Picks the one row in this workstation with the largest Address, or null when the
            // workstation has no rows. If two rows share that Address, the database decides which
            // is returned.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select top 1 *  ");
            strSql.Append("  from PLS_CarLocalizer where WorkStationNo=@WorkStationNo order by Address desc ");
            SqlParameter[] parameters = {
					new SqlParameter("@WorkStationNo", SqlDbType.VarChar,20)			};
            parameters[0].Value = WorkStationNo;
           
            using (IDataReader dr = DbHelperSQL.ExecuteReader(strSql.ToString(), parameters))
            {
                if (dr.Read())
                {
                    return new TordeNia.ParkLotSystem.Entity.PLS_CarLocalizer(dr);
                }
            }
            return null;
        }
		
		
		
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public IList<TordeNia.ParkLotSystem.Entity.PLS_CarLocalizer> GetList()
		{
			// There is no where or order by clause, so every row comes back in whatever order the
			// database gives; an empty table yields an empty list, never null.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select  * from  PLS_CarLocalizer ");

            IList<TordeNia.ParkLotSystem.Entity.PLS_CarLocalizer> list = new List<TordeNia.ParkLotSystem.Entity.PLS_CarLocalizer>();
            // null is passed for the parameters because the statement has no placeholders.
            using (IDataReader dr = DbHelperSQL.ExecuteReader(strSql.ToString(), null))
            {
                while (dr.Read())
                {
                    list.Add(new TordeNia.ParkLotSystem.Entity.PLS_CarLocalizer(dr));
                }
            }
            return list;
		}

		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public IList<TordeNia.ParkLotSystem.Entity.PLS_CarLocalizer> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
		{
            // A blank filter becomes " where 2>1 ", a condition true for every row, so the
            // procedure always receives a where clause. A caller's filter must likewise begin with
            // the where keyword.
            if (string.IsNullOrWhiteSpace(Where))
            {
                Where = " where 2>1 ";
            }
            // Pageation receives the page size and index, the filter, the table name, the field
            // list, the sort text and the key column AutoId, in this array order.
            SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int,4),
					new SqlParameter("@PageIndex", SqlDbType.Int,4),
					new SqlParameter("@Condition", SqlDbType.VarChar,8000),
					new SqlParameter("@TheTable", SqlDbType.VarChar,8000),
					new SqlParameter("@SelectField", SqlDbType.VarChar,8000),
					new SqlParameter("@OrderBy", SqlDbType.VarChar,8000),
					new SqlParameter("@TableID", SqlDbType.VarChar,8000),};
			parameters[0].Value =  PageSize;
			parameters[1].Value = PageIndex;
			parameters[2].Value = Where;
			parameters[3].Value = "PLS_CarLocalizer";
			parameters[4].Value = "*";
			parameters[5].Value =  OrderBy;
			parameters[6].Value = "AutoId";
			// The first table of the returned DataSet holds the page's rows, and the second holds
			// one cell with the total count.
			DataSet ds = DbHelperSQL.RunProcedure("Pageation", parameters, "ds");
            IList<TordeNia.ParkLotSystem.Entity.PLS_CarLocalizer> list = new List<TordeNia.ParkLotSystem.Entity.PLS_CarLocalizer>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    // The entity's static GetList maps the whole DataTable to entities in one
                    // call.
                    list = TordeNia.ParkLotSystem.Entity.PLS_CarLocalizer.GetList(ds.Tables[0]);
                }
                // RecordCount is the total across all pages for the filter, read from the first
                // cell of the second table. If ds is null, RecordCount keeps the caller's value
                // and the list stays empty.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return list;
		}

		#endregion  BasicMethod
	}
}
