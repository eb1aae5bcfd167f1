/*
 * Stores and looks up vehicle whitelist entries in Park_WhiteList on SQL Server. AddWhiteList
 * inserts one entry, DeleteWhiteList removes entries by plate, and GetWhiteListModelByLicensePlate
 * reads entries for a plate. Each returned row is mapped to a WhiteListModel by ProcessResultSet,
 * which the accessor calls back because this class is passed in as the row processor. Writes use
 * the inherited DBAccessor in the order: create parameters, add by index, execute, clear.
 */
using System;
using System.Collections.Generic;
using System.Data;
using tordenia.os.Util;

namespace tordenia.os.Park.WhiteList
{
    public class WhiteListDaoSqlServer : DaoBase, WhiteListDao, DBResultSetProcessor
    {
        #region SQL语句

        private const string SQL_INSERT = @"INSERT INTO Park_WhiteList
                                             (
                                                	carNo,
                                                	whiteDescription,
                                                	visitor,
                                                	visitTypeId,
                                                	startTime,
                                                   	endTime,
                                                   	isFree,
                                                 	carType,
                                                 	carNoColor,
                                                	carColor,
                                                	carMaker,
                                                	carMakerType,
                                                	certificateId
                                              )
                                               VALUES
                                                 (
	                                                @carNo,
                                                	@whiteDescription,
                                                	@visitor,
                                                  	@visitTypeId,
                                                	@startTime,
                                                	@endTime,
                                                   	@isFree,
                                                	@carType,
                                                	@carNoColor,
                                                 	@carColor,
                                                   	@carMaker,
                                                	@carMakerType,
                                                	@certificateId
                                                   )";

        /// <summary>
        /// Selects exactly the columns ProcessResultSet reads, with no filter. The plate lookup
        /// below appends its own WHERE clause, and any column added to the mapping must also be
        /// added here.
        /// </summary>
        private const string SQL_GET = @"SELECT carNo,whiteDescription,visitor,visitTypeId,startTime,endTime,isFree,carType,carNoColor,carColor,carMaker,carMakerType,certificateId FROM dbo.Park_WhiteList";

        #endregion
        
        /// <summary>
        /// 重写数据处理
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public object ProcessResultSet(DataRow row)
        {
            // A NULL in visitTypeId, startTime, endTime or isFree is passed to Convert as null, so it
            // reads as zero; a NULL in carType, carNoColor, carColor or carMaker stays null.
            return new WhiteListModel()
            {
                carNo = Convert.ToString(row["carNo"]),
                whiteDescription = Convert.ToString(row["whiteDescription"]),
                visitor = Convert.ToString(row["visitor"]),
                visitTypeId = Convert.ToInt32(DbValue(row["visitTypeId"])),
                startTime = Convert.ToInt64(DbValue(row["startTime"])),
                endTime = Convert.ToInt64(DbValue(row["endTime"])),
                isFree = Convert.ToInt32(DbValue(row["isFree"]))
                ,carType = row["carType"] == DBNull.Value ? (int?)null : Convert.ToInt32(row["carType"])
                ,carNoColor = row["carNoColor"] == DBNull.Value ? (int?)null : Convert.ToInt32(row["carNoColor"])
                ,carColor = row["carColor"] == DBNull.Value ? (int?)null : Convert.ToInt32(row["carColor"])
                ,carMaker = row["carMaker"] == DBNull.Value ? (int?)null : Convert.ToInt32(row["carMaker"])
                ,carMakerType = Convert.ToString(row["carMakerType"])
                ,certificateId = Convert.ToString(row["certificateId"])
            };
        }

        /// <summary>
        /// Turns DBNull into a plain null, because Convert.ToInt32 and Convert.ToInt64 throw on
        /// DBNull.Value but return 0 for null.
        /// </summary>
        private static object DbValue(object value)
        {
            return value == DBNull.Value ? null : value;
        }

        /// <summary>
        /// 添加白名单
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int AddWhiteList(WhiteListModel model)
        {
            // Thirteen slots, indexes 0 to 12, one per placeholder in SQL_INSERT. The slot count
            // and the highest index must be kept in step when a column is added.
            DBAccessor.CreateParameters(13);
            DBAccessor.AddParameters(0, "@carNo", model.carNo);
            DBAccessor.AddParameters(1, "@whiteDescription", model.whiteDescription);
            DBAccessor.AddParameters(2, "@visitor", model.visitor);
            DBAccessor.AddParameters(3, "@visitTypeId", model.visitTypeId);
            DBAccessor.AddParameters(4, "@startTime", model.startTime);
            DBAccessor.AddParameters(5, "@endTime", model.endTime);
            DBAccessor.AddParameters(6, "@isFree", model.isFree);
            DBAccessor.AddParameters(7, "@carType", model.carType);
            DBAccessor.AddParameters(8, "@carNoColor", model.carNoColor);
            DBAccessor.AddParameters(9, "@carColor", model.carColor);
            DBAccessor.AddParameters(10, "@carMaker", model.carMaker);
            DBAccessor.AddParameters(11, "@carMakerType", model.carMakerType);
            DBAccessor.AddParameters(12, "@certificateId", model.certificateId);

            // The affected-row count is returned as is, so a successful insert yields 1.
            int result = DBAccessor.ExecuteNonQuery(SQL_INSERT);

            DBAccessor.ClearParameters();
            return result;
        }

        /// <summary>
        /// 删除白名单
        /// </summary>
        /// <param name="carNo"></param>
        /// <returns></returns>
        public int DeleteWhiteList(String carNo)
        {
            // A null plate is bound as an empty string, so the delete then only touches entries
            // with an empty carNo.
            DBAccessor.CreateParameters(1);
            DBAccessor.AddParameters(0, "@carNo", carNo ?? string.Empty);
            // Every entry with this plate is removed, duplicates included, and the number removed
            // is returned. A result of 0 means no entry matched.
            int result = DBAccessor.ExecuteNonQuery(" DELETE FROM Park_WhiteList WHERE carNo=@carNo");
            DBAccessor.ClearParameters();
            return result;
        }

        public List<WhiteListModel> GetWhiteListModelByLicensePlate(String licensePlate)
        {
            // The plate is embedded as a quoted literal rather than a parameter, so each single
            // quote is doubled to keep it inside the string. For example, a value of AB'1 becomes
            // WHERE carNo='AB''1'. A null plate searches for an empty carNo.
            string _select = string.Format("{0} WHERE carNo='{1}'", SQL_GET, (licensePlate ?? string.Empty).Replace("'", "''"));

            // Passing this as the processor makes the accessor hand each returned row to
            // ProcessResultSet, so every list element is built by that mapping.
            return DBAccessor.Query<WhiteListModel>(_select, this, 0);
        }
    }
}
