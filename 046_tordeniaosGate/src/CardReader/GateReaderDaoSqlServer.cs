/*
 * Loads every reader row from Gat2_Reader and maps each one to a GateReaderModel, passing itself
 * to DBAccessor.Query as the row processor. Any NULL column keeps the model's default value.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using tordenia.os.Util;


namespace tordenia.os.Gate.CardReader
{
    public class GateReaderDaoSqlServer : DaoBase ,GateReaderDao,DBResultSetProcessor
    {

        /// <summary>
        /// There is no WHERE clause and no ORDER BY, so GetGateReaderRecord returns all readers in
        /// whatever order SQL Server produces.
        /// </summary>
        private  const string SQL_GET = " SELECT AutoID,ControllerNo,ReaderNo,CardNoReverse,Usage from Gat2_Reader ";


        /// <summary>
        /// 处理检索结果集,子类实现方法体
        /// </summary>
        /// <param name="row">检索结果集</param>
        /// <returns>GateReaderModel</returns>
        public object ProcessResultSet(DataRow row)
        {
            GateReaderModel gateReader = new GateReaderModel();

            Object obj = row["AutoID"];
            if ( DBNull.Value != obj )
            {
                gateReader.AutoID = Convert.ToInt32(obj);
            }

            obj = row["ControllerNo"];
            if ( DBNull.Value != obj )
            {
                gateReader.ControllerNo = Convert.ToString(obj);
            }

            obj = row["ReaderNo"];
            if ( DBNull.Value != obj )
            {
                gateReader.ReaderNo = Convert.ToInt32(obj);
            }

            obj = row["CardNoReverse"];
            if ( DBNull.Value != obj )
            {
                // Convert.ToByte throws OverflowException for a stored value outside 0 to 255.
                gateReader.CardNoReverse = Convert.ToByte(obj);
            }

            obj = row["Usage"];
            if ( DBNull.Value != obj )
            {
                gateReader.Usage = Convert.ToInt32(obj);
            }

            return gateReader;
        }

        public List<GateReaderModel> GetGateReaderRecord()
        {
            return DBAccessor.Query<GateReaderModel>(SQL_GET, this, 0);
        }
    }
}
