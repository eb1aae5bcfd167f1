/*
 * Reads and writes berth map rows in Cat_BerthMapInfo, keyed by area ID plus map number. The two
 * read methods add a WHERE clause to SQL_GET and pass this object to DBAccessor.Query as the row
 * processor, so ProcessResultSet turns each returned DataRow into a BerthMapInfo. Insert and
 * update instead bind five named parameters on DBAccessor, run the statement, clear the parameters
 * and return the count that ExecuteNonQuery reports.
 */
using System;
using System.Collections.Generic;
using System.Data;
using tordenia.os.Park.Berth;
using tordenia.os.Util;

namespace tordenia.os.CATone.Berth
{
    public class BerthMapDaoSqlServer : DaoBase, BerthMapDao, DBResultSetProcessor
    {
        /// <summary>
        /// 获取图片信息SQL。
        /// </summary>
        private const string SQL_GET = "SELECT AreaID,MapNo,MapPath,MapName,ImgData FROM Cat_BerthMapInfo";
        /// <summary>
        /// 插入图片信息SQL。
        /// </summary>
        private const string SQL_INSERT = "INSERT INTO Cat_BerthMapInfo(AreaID,MapNo,MapPath,MapName,ImgData) VALUES(@AreaID,@MapNo,@MapPath,@MapName,@ImgData);";
        /// <summary>
        /// 更新图片信息SQL。。
        /// </summary>
        private const string SQL_UPDATE = "UPDATE Cat_BerthMapInfo SET MapPath=@MapPath,MapName=@MapName,ImgData=@ImgData WHERE AreaID=@AreaID AND MapNo=@MapNo";

        /// <summary>
        /// Column names must match those selected by SQL_GET. Convert.ToInt32 throws on a DBNull
        /// AreaID, while Convert.ToString turns a DBNull text column into an empty string rather
        /// than null.
        /// </summary>
        public object ProcessResultSet(DataRow row)
        {
            BerthMapInfo model = new BerthMapInfo();

            model.AreaID = Convert.ToInt32(row["AreaID"]);
            model.MapNo = Convert.ToString(row["MapNo"]);
            model.MapPath = Convert.ToString(row["MapPath"]);
            model.MapName = Convert.ToString(row["MapName"]);
            // The image column may be NULL, and a direct cast of DBNull to byte[] would throw, so
            // ImgData is then left unset.
            if (row["ImgData"] != DBNull.Value)
            {
                model.ImgData = (byte[])row["ImgData"];
            }
            return model;
        }

        /// <summary>
        /// 得到单个图片信息
        /// </summary>
        /// <param name="areaID"></param>
        /// <param name="mapNo"></param>
        /// <returns></returns>
        public tordenia.os.Park.Berth.BerthMapInfo GetBerthMapInfo(int areaID, string mapNo)
        {

            // areaID is written as a bare integer, while mapNo passes through GetFieldValueSql and
            // is placed inside single quotes.
            string sql = string.Format("{0} WHERE areaID = {1} AND MapNo = '{2}'", SQL_GET, areaID, GetFieldValueSql(mapNo));

            List<BerthMapInfo> berthMapInfoCollection = DBAccessor.Query<BerthMapInfo>(sql, this, 0);
            // A null or empty result means no map has that key. Otherwise the first row is
            // returned, even when the key matches several rows.
            if (berthMapInfoCollection == null || berthMapInfoCollection.Count == 0)
            {
                return null;
            }
            else
            {
                return berthMapInfoCollection[0];
            }

        }


        /// <summary>
        /// Unlike GetBerthMapInfo, this returns whatever DBAccessor.Query gives back, including
        /// null, without checking it.
        /// </summary>
        public List<tordenia.os.Park.Berth.BerthMapInfo> GetBerthMapInfoList(int areaID)
        {
            string sql = string.Format("{0} WHERE areaID = {1}", SQL_GET, areaID);
            return DBAccessor.Query<BerthMapInfo>(sql, this, 0);

        }

        /// <summary>
        /// 插入信息
        /// </summary>
        /// <param name="berthMapInfo"></param>
        /// <returns></returns>
        public int InsertBerthMapInfo(BerthMapInfo berthMapInfo)
        {
            // The slot indexes 0 to 4 must stay within the count given to CreateParameters, and
            // each name must match a placeholder in SQL_INSERT.
            DBAccessor.CreateParameters(5);
            DBAccessor.AddParameters(0, "@AreaID", berthMapInfo.AreaID);
            DBAccessor.AddParameters(1, "@MapNo", berthMapInfo.MapNo);
            DBAccessor.AddParameters(2, "@MapPath", berthMapInfo.MapPath);
            DBAccessor.AddParameters(3, "@MapName", berthMapInfo.MapName);
            DBAccessor.AddParameters(4, "@ImgData", berthMapInfo.ImgData);
            int result = DBAccessor.ExecuteNonQuery(SQL_INSERT);
            // Clearing after the statement keeps these bindings from carrying over to the next
            // statement run through DBAccessor.
            DBAccessor.ClearParameters();
            return result;
        }

        /// <summary>
        /// 更新信息
        /// </summary>
        /// <param name="berthMapInfo"></param>
        /// <returns></returns>
        public int UpdateBerthMapInfo(BerthMapInfo berthMapInfo)
        {
            // This uses the same binding as the insert, but AreaID and MapNo appear only in the
            // WHERE clause of SQL_UPDATE, so this method cannot change a row's key.
            DBAccessor.CreateParameters(5);
            DBAccessor.AddParameters(0, "@AreaID", berthMapInfo.AreaID);
            DBAccessor.AddParameters(1, "@MapNo", berthMapInfo.MapNo);
            DBAccessor.AddParameters(2, "@MapPath", berthMapInfo.MapPath);
            DBAccessor.AddParameters(3, "@MapName", berthMapInfo.MapName);
            DBAccessor.AddParameters(4, "@ImgData", berthMapInfo.ImgData);
            int result = DBAccessor.ExecuteNonQuery(SQL_UPDATE);
            DBAccessor.ClearParameters();
            return result;
        }
    }
}
