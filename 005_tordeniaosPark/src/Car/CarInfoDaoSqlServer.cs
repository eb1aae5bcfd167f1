/*
 * Reads Park_CarInfo rows from SQL Server. ProcessResultSet turns one DataRow into a CarInfoModel
 * for callers that pass this object as a row mapper. GetCarInfoRecord skips that mapping and
 * returns the raw DataTable. In the mapper, Photo is read as text and turned back into bytes with
 * the system's default encoding. The selected uploaded column is not copied into the model.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using tordenia.os.Common;
using tordenia.os.Util;
using log4net;

namespace tordenia.os.Park.Car
{
    /// <summary>
    /// CarInfo 对象数据库操作
    /// </summary>
    public class CarInfoDaoSqlServer : DaoBase, CarInfoDao, DBResultSetProcessor
    {
        /// <summary>
        /// 按条件查询 SQL
        /// </summary>
        private const string SQL_QUERY = "SELECT CarID,LicensePlateNo,LicensePlateNo2,CarType,BrandID,ColorID,CardNo,GroupID,Description,Photo,"
                                       + "uploaded,COperID,CDateTime,LMOperID,LMDateTime,CarDot,PlateColor,PlateColor2 FROM Park_CarInfo  ";



        /// <summary>
        /// 根据查询结果生成实体对象并返回
        /// </summary>
        /// <param name="row">查询结果</param>
        /// <returns>对象</returns>
        public object ProcessResultSet(DataRow row)
        {
            // The nullable integer and date columns map DBNull to null; string columns
            // become empty instead.
            return new CarInfoModel {
                CarID = Convert.ToInt32(row["CarID"]),
                LicensePlateNo = Convert.ToString(row["LicensePlateNo"]),
                LicensePlateNo2 = Convert.ToString(row["LicensePlateNo2"]),
                CarType = row.IsNull("CarType") ? (int?)null : Convert.ToInt32(row["CarType"]),
                BrandID = row.IsNull("BrandID") ? (int?)null : Convert.ToInt32(row["BrandID"]),
                ColorID = row.IsNull("ColorID") ? (int?)null : Convert.ToInt32(row["ColorID"]),
                CardNo = Convert.ToString(row["CardNo"]),
                GroupID = row.IsNull("GroupID") ? (int?)null : Convert.ToInt32(row["GroupID"]),
                Description = Convert.ToString(row["Description"]),
                Photo = System.Text.Encoding.Default.GetBytes(Convert.ToString(row["Photo"])),
                COperID =  row.IsNull("COperID") ? (int?)null : Convert.ToInt32(row["COperID"]),
                CDateTime = row.IsNull("CDateTime") ? (DateTime?)null : Convert.ToDateTime(row["CDateTime"]),
                LMDateTime = row.IsNull("LMDateTime") ? (DateTime?)null : Convert.ToDateTime(row["LMDateTime"]),
                LMOperID = row.IsNull("LMOperID") ? (int?)null : Convert.ToInt32(row["LMOperID"]),
                CarDot = Convert.ToString(row["CarDot"]),
                PlateColor = Convert.ToString(row["PlateColor"]),
                PlateColor2 = Convert.ToString(row["PlateColor2"])
            };
        }
        /// <summary>
        /// Returns rows as a DataTable with the columns of SQL_QUERY, not as CarInfoModel objects.
        /// </summary>
        public DataTable GetCarInfoRecord()
        {
            // This empty table is replaced by the query result two lines below.
            DataTable resultTable = new DataTable();
            // Keeps only the rows whose uploaded column equals 0.
            string whereSql = string.Format("{0} where uploaded=0 ",SQL_QUERY);
            // Only the first table of the returned DataSet is used.
            resultTable = DBAccessor.ExecuteDataSet(CommandType.Text,whereSql).Tables[0];
            return resultTable;

        }

    }
}
