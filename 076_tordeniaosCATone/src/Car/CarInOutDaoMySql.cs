/*
 * Stores and moves vehicle entry/exit records for MySQL. It reuses the SQL Server DAO it derives
 * from and overrides only the members whose SQL differs. Every method runs the same DBAccessor
 * sequence: CreateParameters with the count, AddParameters by index, then one or more statements
 * that share those parameters, and finally ClearParameters. An exit moves a live Cat_ParkInOut row
 * into Cat_ParkInOutHistory with the exit time, and paging uses MySQL's LIMIT offset, count form.
 */
using tordenia.os.Util;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Text;

namespace tordenia.os.CATone.Car
{
    /// <summary>
    /// CarInOutDaoMySql
    /// </summary>
    public class CarInOutDaoMySql : CarInOutDaoSqlServer
    {
        #region Sql 模板

        /// <summary>
        /// {0} takes the filter text placed right after the alias a, {1} the row offset and {2} the
        /// page size; the newest entries by InDate come first.
        /// </summary>
        private const string SQL_GET_Page = @"
             SELECT AreaID,CardInId,CardNo,CardType,LicensePlate,InDate,OutDate,Status,UserID
              FROM Cat_ParkInOut a {0}
              order by InDate desc limit {1} ,{2}";
        #endregion

        public override int DeleteOutPark(int areaId, int cardInId)
        {
            DBAccessor.CreateParameters(2);
            DBAccessor.AddParameters(0, "@AreaID", areaId);  //车场编号
            DBAccessor.AddParameters(1, "@CardInId", cardInId); // 出场卡号
            // The count returned is the sum over both tables, so removing one live row and one
            // history row for the same key returns 2.
            int records = DBAccessor.ExecuteNonQuery(
                "delete from Cat_ParkInOut where AreaID=@AreaID and CardInId=@CardInId");
            records += DBAccessor.ExecuteNonQuery(
                "delete from Cat_ParkInOutHistory where AreaID=@AreaID and CardInId=@CardInId");
            DBAccessor.ClearParameters();
            return records;
        }
        public override int OutPark(int areaId, long cardInId, DateTime outDate)
        {
            DBAccessor.CreateParameters(3);
            DBAccessor.AddParameters(0, "@AreaID"  , areaId);  //车场编号
            DBAccessor.AddParameters(1, "@CardInId", cardInId); // 出场卡号
            DBAccessor.AddParameters(2, "@OutDate" , outDate);  // 出场时间
            // Any earlier history row for this entry is cleared first, while the live row still
            // exists, so that the insert below cannot create a duplicate history entry.
            DBAccessor.ExecuteNonQuery(@"
                DELETE FROM Cat_ParkInOutHistory
                      WHERE AreaID=@AreaID AND CardInId=@CardInId
                        AND EXISTS (SELECT * FROM Cat_ParkInOut a WHERE a.AreaID=@AreaID AND a.CardInId=@CardInId)");
            // Copies the live row into history, putting @OutDate in place of its stored OutDate.
            // It must run before the delete below, which removes the source row, and only this
            // insert's row count is returned.
            int records = DBAccessor.ExecuteNonQuery(@"
                INSERT INTO Cat_ParkInOutHistory(AreaID,CardInId,CardNo,CardType,LicensePlate,InDate,OutDate,Status,UserID)
                     SELECT AreaID,CardInId,CardNo,CardType,LicensePlate,InDate,@OutDate,Status,UserID
                       FROM Cat_ParkInOut a
                      WHERE AreaID=@AreaID AND CardInId=@CardInId");
            DBAccessor.ExecuteNonQuery(@"
                DELETE FROM Cat_ParkInOut
                      WHERE AreaID=@AreaID AND CardInId=@CardInId;");
            DBAccessor.ClearParameters();
            return records;
        }

        public override int OutPark(string licensePlate, DateTime outDate)
        {
            DBAccessor.CreateParameters(2);
            DBAccessor.AddParameters(0, "@LicensePlate", licensePlate);//车牌
            DBAccessor.AddParameters(1, "@OutDate", outDate);//出场时间
            // Copies every live row with this plate, except rows whose AreaID and CardInId are
            // already in history; the return value counts only these new copies.
            int records = DBAccessor.ExecuteNonQuery(@"
                INSERT INTO Cat_ParkInOutHistory(AreaID,CardInId,CardNo,CardType,LicensePlate,InDate,OutDate,Status,UserID)
                     SELECT AreaID,CardInId,CardNo,CardType,LicensePlate,InDate,@OutDate,Status,UserID
                       FROM Cat_ParkInOut a
                      WHERE LicensePlate=@LicensePlate
                        AND NOT EXISTS (SELECT * FROM Cat_ParkInOutHistory b WHERE a.AreaID=b.AreaID AND a.CardInId=b.CardInId)");
            // Removes all live rows with the plate, including those skipped above because history
            // already held them.
            DBAccessor.ExecuteNonQuery(@"
                DELETE FROM Cat_ParkInOut
                      WHERE LicensePlate=@LicensePlate");
            DBAccessor.ClearParameters();
            return records;
        }

        public override List<CarInOutModel> GetCurrCarInOutList(CarInOutModel condition, int rowCount, int pageNo)
        {
            string where=GetWhere(condition);
            StringBuilder sql=new StringBuilder();
            // The offset is (pageNo - 1) * rowCount, so pageNo 3 with rowCount 20 gives LIMIT 40
            // ,20, which is the 41st to 60th rows.
            sql.AppendFormat(SQL_GET_Page, where, (pageNo - 1) * rowCount, rowCount);
            return DBAccessor.Query<CarInOutModel>(sql.ToString(), this);
        }
    }
}
