/*
 * Reads and writes blacklisted-vehicle records in SQL Server through the inherited DBAccessor.
 * Inserts bind every value as a named parameter. The active-entry check, the delete and the plate
 * lookup instead build SQL text, passing each string value through SqlUtil.GetValue4SqlServer
 * first. ProcessResultSet is the row mapper: GetBlackModelByLicensePlate hands this object to
 * DBAccessor.Query, which uses it to turn each DataRow into a BlackListModel. The active-entry
 * check reads the VW_Park_InOutBlackList view and compares it with the local clock, rather than
 * reading Park_BlackList.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using tordenia.os.Util;
using log4net;

namespace tordenia.os.Park.BlackList
{
    /// <summary>
    /// 黑名单 对象数据库操作
    /// </summary>
    public class BlackListDaoSqlServer : DaoBase, BlackListDao, DBResultSetProcessor
    {
        /// <summary>
        /// 插入 SQL
        /// </summary>
        private const string SQL_INSERT = "INSERT INTO  Park_BlackList\r\n"
                                          + "                                          (\r\n"
                                          + "                                            \tcarNo,\r\n"
                                          + "                                             \tCustCode,\r\n"
                                          + "                                            \tpropertyCode,\r\n"
                                          + "                                             \tblackDescription,\r\n"
                                          + "                                            \tisAllowEnter,\r\n"
                                          + "                                             \tcarType,\r\n"
                                          + "                                            \tcarNoColor,\r\n"
                                          + "                                            \tcarColor,\r\n"
                                          + "                                            \tcarMaker,\r\n"
                                          + "                                             \tcarMakerType,\r\n"
                                          + "                                            \tcertificateId\r\n"
                                          + "                                           )\r\n"
                                          + "                                               VALUES\r\n"
                                          + "                                               (\r\n"
                                          + "                                             \t@carNo,\r\n"
                                          + "                                             \t@CustCode,\r\n"
                                          + "                                            \t@propertyCode,\r\n"
                                          + "                                                @blackDescription,\r\n"
                                          + "                                            \t @isAllowEnter,\r\n"
                                          + "                                            \t @carType,\r\n"
                                          + "                                            \t @carNoColor,\r\n"
                                          + "                                            \t @carColor,\r\n"
                                          + "                                            \t @carMaker,\r\n"
                                          + "                                            \t @carMakerType ,\r\n"
                                          + "                                             \t @certificateId \r\n"
                                          + "                                               )";

        /// <summary>
        /// 按条件查询 SQL
        /// </summary>
        private const string SQL_GET = @"SELECT CarNo,CustCode,PropertyCode,BlackDescription,IsAllowEnter,CarType,CarNoColor
      ,CarColor,CarMaker,CarMakerType,CertificateId FROM dbo.Park_BlackList";

        /// <summary>
        /// 根据查询结果生成实体对象并返回
        /// </summary>
        /// <param name="row">查询结果</param>
        /// <returns>对象</returns>
        public object ProcessResultSet(DataRow row)
        {
            // The four nullable int columns map DBNull to null. String columns become empty
            // strings through Convert.ToString. isAllowEnter has no DBNull guard, so that column
            // must hold a value: Convert.ToInt32 on DBNull.Value throws. The lower-case names such
            // as "carNo" still find the CarNo column, because DataRow name lookup falls back to a
            // case-insensitive match.
            BlackListModel model = new BlackListModel
            {
                carNo=Convert.ToString(row["carNo"]),  
                custCode=Convert.ToString(row["CustCode"]),
                propertyCode=Convert.ToString(row["propertyCode"]), 
                blackDescription=Convert.ToString(row["blackDescription"]),  
                isAllowEnter=Convert.ToInt32(row["isAllowEnter"]),
                carType=row["carType"] == DBNull.Value ? (int?)null : Convert.ToInt32(row["carType"]) , 
                carNoColor=row["carNoColor"] == DBNull.Value ? (int?)null : Convert.ToInt32(row["carNoColor"]),  
                carColor=row["carColor"] == DBNull.Value ? (int?)null : Convert.ToInt32(row["carColor"]), 
                carMaker=row["carMaker"] == DBNull.Value ? (int?)null : Convert.ToInt32(row["carMaker"]),  
                carMakerType=Convert.ToString(row["carMakerType"]),  
                certificateId=Convert.ToString(row["certificateId"])
            };
            return model;
        }

        /// <summary>
        /// 判断车牌是否在黑名单有效期内
        /// </summary>
        /// <param name="plateNo"></param>
        /// <returns></returns>
        public bool IsBlackList(string plateNo)
        {
            // One DateTime.Now value fills both {1} placeholders as default DateTime text. A plate
            // therefore counts only when now lies between StartDateTime and EndDateTime, with both
            // ends included.
            string sql = string.Format("select 1 from VW_Park_InOutBlackList \r\nwhere PlateNo='{0}' and StartDateTime<='{1}' and EndDateTime>='{1}'",
                SqlUtil.GetValue4SqlServer(plateNo), System.DateTime.Now);
            object result = DBAccessor.ExecuteScalar(sql);
            // The query selects the constant 1, so the answer rests only on whether a row came
            // back. A null scalar means there is no active entry.
            return result != null;
        }

        /// <summary>
        /// 增加黑名单信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int AddBlackList(BlackListModel model)
        {
            // Eleven parameter slots are created and filled by index 0 to 10. The count, the
            // indexes and the @names must stay in step with the placeholders in SQL_INSERT.
            DBAccessor.CreateParameters(11);
            DBAccessor.AddParameters(0,"@carNo",model.carNo);
            DBAccessor.AddParameters(1,"@CustCode",model.custCode);
            DBAccessor.AddParameters(2, "@propertyCode", model.propertyCode);
            DBAccessor.AddParameters(3, "@blackDescription", model.blackDescription);
            DBAccessor.AddParameters(4, "@isAllowEnter", model.isAllowEnter);
            // The nullable ints from the model go into the parameters as they stand.
            DBAccessor.AddParameters(5, "@carType", model.carType);
            DBAccessor.AddParameters(6, "@carNoColor", model.carNoColor);
            DBAccessor.AddParameters(7, "@carColor", model.carColor);
            DBAccessor.AddParameters(8, "@carMaker", model.carMaker);
            DBAccessor.AddParameters(9, "@carMakerType", model.carMakerType);
            DBAccessor.AddParameters(10, "@certificateId", model.certificateId);
            // The value from ExecuteNonQuery is passed back to the caller unchanged.
            int result = DBAccessor.ExecuteNonQuery(SQL_INSERT);
            // The parameters are cleared after the insert so they do not carry over to the next
            // command on the shared accessor.
            DBAccessor.ClearParameters();
            return result;
        }

        /// <summary>
        /// 删除黑名单
        /// </summary>
        /// <param name="carNo"></param>
        /// <returns></returns>
        public int DeleteBlackList(string carNo)
        {
            // Removes every row with this carNo, so duplicates all go at once. The returned number
            // comes straight from ExecuteNonQuery.
            return DBAccessor.ExecuteNonQuery(string.Format(" DELETE FROM Park_BlackList WHERE carNo='{0}' ", SqlUtil.GetValue4SqlServer(carNo)));
        }
        public List<BlackListModel> GetBlackModelByLicensePlate(string licensePlate)
        {
            // Exact match on CarNo, so the list may be empty or hold several entries for one
            // plate.
            string sql = string.Format("{0} WHERE CarNo='{1}'", SQL_GET, SqlUtil.GetValue4SqlServer(licensePlate));
            
            // Each returned row is turned into a BlackListModel by ProcessResultSet above.
            return DBAccessor.Query<BlackListModel>(sql, this);
        }
    }
}
