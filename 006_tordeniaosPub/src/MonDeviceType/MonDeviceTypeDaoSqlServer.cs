/*
 * Loads every row of Pub_MonDeviceTypeInfo into MonDeviceTypeModel objects, using this class
 * itself as the row mapper for DBAccessor.Query.
 */
using tordenia.os.Util;
using System;
using System.Collections.Generic;
using System.Data;

namespace tordenia.os.Pub.MonDeviceType
{
    public class MonDeviceTypeDaoSqlServer : DaoBase, MonDeviceTypeDao, DBResultSetProcessor
    {
        /// <summary>
        /// ImgData is selected as a constant NULL, so image bytes are never fetched.
        /// ProcessResultSet does not read that column.
        /// </summary>
        private const string SQL_GET = "SELECT AutoID,TypeID,TypeName,ModuleIDS,NULL AS ImgData,ImgPath,PID FROM Pub_MonDeviceTypeInfo";

        /// <summary>
        /// 处理结果集
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public new object ProcessResultSet(DataRow row)
        {
            MonDeviceTypeModel model = new MonDeviceTypeModel();
            model.AutoID = Convert.ToInt32(row["AutoID"]);
            model.TypeID = Convert.ToInt32(row["TypeID"]);
            model.TypeName = Convert.ToString(row["TypeName"]);
            model.ModuleIDS = Convert.ToString(row["ModuleIDS"]);
            model.ImgPath = Convert.ToString(row["ImgPath"]);
            if (DBNull.Value != row["PID"])
            {
                model.PID = Convert.ToInt32(row["PID"]);
            }
            return model;
        }

        public List<MonDeviceTypeModel> GetMonDeviceTypeList()
        {
            return DBAccessor.Query<MonDeviceTypeModel>(SQL_GET, this, 0);
        }
    }
}
