/*
 * Maps one row of the elevator workstation table to an object, both for LINQ to SQL through the
 * Table and Column attributes and for ADO.NET code through the constructors. Each non-default
 * constructor passes its source to the private ToEntity method, which reads every field by column
 * name through a dynamic indexer. An IDataReader's current row is first copied into a Hashtable,
 * while a DataRow or Hashtable is read directly. ToEntity turns database nulls into per-field
 * defaults and rethrows any failure as ConvertToEntityException.
 */
using System;
using System.Collections;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data.SqlTypes;
using System.Linq.Expressions;
using BELRANOR.Util.Exceptions;


namespace BELRANOR.Entity
{
    /// <summary>
    /// With no Name given, LINQ to SQL takes the class name as the table name.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute]
    public class ElevCar_WorkStation
    {

        #region  类构造子
        /// <summary>  
        /// 默认类构造子  
        /// </summary>  
        public ElevCar_WorkStation()
        {
        }
        /// <summary>  
        /// 数据参照类构造子  
        /// </summary>  
        /// <param name="dr">数据参照</param>  
        public ElevCar_WorkStation(IDataReader dr)
        {
            // Only the reader's current row is copied, so the caller must already have called Read
            // and positioned the reader on a row.
            Hashtable ht = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                // Hashtable.Add throws on a repeated key, so a result set with two columns of the
                // same name fails here, outside ToEntity's try block, and is not wrapped in
                // ConvertToEntityException.
                ht.Add(dr.GetName(i), dr[i]);
            }
            // Hashtable keys are case-sensitive by default, so column names must match the exact
            // spellings ToEntity asks for.
            ToEntity(ht);
        }
        public ElevCar_WorkStation(DataRow dr)
        {
            // A DataRow throws when a requested column is absent, so the row's table must contain
            // every column that ToEntity reads.
            ToEntity(dr);
        }
        public ElevCar_WorkStation(Hashtable ht)
        {
            ToEntity(ht);
        }

        #endregion
        /// <summary>
        /// 自增编号 (dbType: "int not null")
        /// 
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(IsPrimaryKey = true, IsDbGenerated = true)]
        public int AutoId { get; set; }		
        /// <summary>
        /// 调度工位号 (dbType: "varchar(16) not null")
        /// 
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute]
        public string WorkStationNo { get; set; }		
        /// <summary>
        /// 工位名称 (dbType: "nvarchar(16) not null")
        /// 
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute]
        public string FullName { get; set; }		
        /// <summary>
        /// 转换器编号 (dbType: "smallint not null")
        /// 
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute]
        public System.Int16 DeviceId { get; set; }		
        /// <summary>
        /// 计算机名 (dbType: "varchar(50) not null")
        /// 
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute]
        public string HostName { get; set; }		
        /// <summary>
        /// IP地址 (dbType: "varchar(16) not null")
        /// 
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute]
        public string IPAddress { get; set; }		
        /// <summary>
        /// com连接端口 (dbType: "smallint")
        /// 
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute]
        public System.Nullable<System.Int16> ComNo { get; set; }		
        /// <summary>
        /// 控制权优先值 (dbType: "int not null")
        /// 
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute]
        public int PeakUp { get; set; }		
        /// <summary>
        /// 控制权优先值 (dbType: "int not null")
        /// 
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute]
        public int PeakDown { get; set; }		
        /// <summary>
        /// 是否已控制 (dbType: "tinyint not null")
        /// 
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute]
        public int IsControlled { get; set; }		
        /// <summary>
        /// 忙碌楼层 (dbType: "int not null")
        /// 
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute]
        public int BusyFloor1 { get; set; }		
        /// <summary>
        /// 忙碌楼层 (dbType: "int not null")
        ///  
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute]
        public int BusyFloor2 { get; set; }		
        /// <summary>
        /// (dbType: "int not null")
        /// 
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute]
        public int BusyFloor3 { get; set; }		
        /// <summary>
        /// WebService的端口 (dbType: "int")
        /// 
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute]
        public System.Nullable<int> WebPort { get; set; }		
        /// <summary>
        /// (dbType: "nvarchar(200)")
        /// 
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute]
        public string Remark { get; set; }		
        /// <summary>
        /// (dbType: "smallint")
        /// 
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute]
        public System.Nullable<System.Int16> COperID { get; set; }		
        /// <summary>
        /// (dbType: "datetime")
        /// 
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute]
        public System.Nullable<System.DateTime> CDateTime { get; set; }		
        /// <summary>
        /// (dbType: "smallint")
        /// 
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute]
        public System.Nullable<System.Int16> LMOperID { get; set; }		
        /// <summary>
        /// (dbType: "datetime")
        /// 
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute]
        public System.Nullable<System.DateTime> LMDateTime { get; set; }
        /// <summary>
        /// 调用设备超时时间
        /// </summary>
        public int? CallTimeout { get; set; }
        #region  ToEntity

        /// <summary>
        /// 数据转换成实体
        /// </summary>
        /// <param name="data"></param>
        private void ToEntity(dynamic data)
        {
            // Every listed column, including CallTimeout, must exist in the source. A Hashtable
            // returns null for a missing key, and calling ToString on that null through dynamic
            // throws, which then surfaces as ConvertToEntityException.
            try
            {
                // For string fields, DBNull becomes an empty string rather than null, so callers
                // cannot tell a stored NULL from an empty value.
                this.WorkStationNo = data["WorkStationNo"] is System.DBNull ? "" : data["WorkStationNo"].ToString();
				this.FullName = data["FullName"] is System.DBNull ? "" : data["FullName"].ToString();
                // Each value is turned into text and parsed back, so a tinyint 1 becomes "1" and
                // then 1. A value that does not fit in Int16 makes the parse throw.
                this.DeviceId = data["DeviceId"] is System.DBNull ? (short)0 : Convert.ToInt16(data["DeviceId"].ToString());
				this.HostName = data["HostName"] is System.DBNull ? "" : data["HostName"].ToString();
				this.IPAddress = data["IPAddress"] is System.DBNull ? "" : data["IPAddress"].ToString();
                // For the nullable columns (ComNo, COperID, LMOperID, CDateTime, LMDateTime),
                // DBNull is kept as null instead of being defaulted.
                this.ComNo = data["ComNo"] is System.DBNull ? (short?)null : Convert.ToInt16(data["ComNo"].ToString());
                this.PeakUp = data["PeakUp"] is System.DBNull ? 0 : Convert.ToInt32(data["PeakUp"].ToString());
                this.PeakDown = data["PeakDown"] is System.DBNull ? 0 : Convert.ToInt32(data["PeakDown"].ToString());
                this.IsControlled = data["IsControlled"] is System.DBNull ? 0 : Convert.ToInt32(data["IsControlled"].ToString());
                this.BusyFloor1 = data["BusyFloor1"] is System.DBNull ? 0 : Convert.ToInt32(data["BusyFloor1"].ToString());
                this.BusyFloor2 = data["BusyFloor2"] is System.DBNull ? 0 : Convert.ToInt32(data["BusyFloor2"].ToString());
                this.BusyFloor3 = data["BusyFloor3"] is System.DBNull ? 0 : Convert.ToInt32(data["BusyFloor3"].ToString());
                // CallTimeout has no Column attribute, so LINQ to SQL does not map it, yet it is
                // still read here. Like WebPort, DBNull yields 0 rather than null, even though
                // both properties are nullable.
                this.CallTimeout = data["CallTimeout"] is System.DBNull ? 0 : Convert.ToInt32(data["CallTimeout"].ToString());
                this.WebPort = data["WebPort"] is System.DBNull ? 0 : Convert.ToInt32(data["WebPort"].ToString());
				this.Remark = data["Remark"] is System.DBNull ? "" : data["Remark"].ToString();
                // Two spellings are tried in turn. For example, with a Hashtable whose key is
                // "AutoId", the "AutoID" lookup returns null, Convert.ToInt32(null) gives 0, and
                // the second lookup supplies the real id. A stored id of 0 also leads to the
                // second read.
                this.AutoId = Convert.ToInt32(data["AutoID"]);
				if (this.AutoId == 0)
				{
					this.AutoId = Convert.ToInt32(data["AutoId"]);
				}
                this.COperID = data["COperID"] is System.DBNull ? (short?)null : Convert.ToInt16(data["COperID"].ToString());
                // Dates go through ToString and then Convert.ToDateTime, so the text is formatted
                // and parsed with the current culture.
                this.CDateTime = data["CDateTime"] is System.DBNull ? (DateTime?)null : Convert.ToDateTime(data["CDateTime"].ToString());
                this.LMDateTime = data["LMDateTime"] is System.DBNull ? (DateTime?)null : Convert.ToDateTime(data["LMDateTime"].ToString());
                this.LMOperID = data["LMOperID"] is System.DBNull ? (short?)null : Convert.ToInt16(data["LMOperID"].ToString());

            }
            catch (System.Exception ex)
            {
                // Only the message of the original exception is carried into the new exception.
                throw new ConvertToEntityException(ex.Message);
            }
        }
        #endregion
    }
}
