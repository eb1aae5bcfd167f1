/*
 * Reads and writes parking-space status rows in Cat_BerthStatus through DBAccessor. Each method
 * first sizes or clears the accessor's parameter list, then fills it by index, then runs a query
 * or non-query, and those steps must stay together in that order. Queries pass this object as the
 * row processor, so ProcessResultSet turns each returned DataRow into a ParkLotStatusModel. Single
 * lookups return the first match or null. Writes return whatever ExecuteNonQuery reports.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using tordenia.os.Park.BerthStatus;
using tordenia.os.Util;

namespace tordenia.os.CATone.Berth
{
  public class BerthStatusDaoSqlServer : DaoBase, BerthStatusDao, DBResultSetProcessor
  {
    /// <summary>
    /// Base SELECT with no condition; every query method appends its own WHERE clause to it.
    /// </summary>
    private const string SQL_GET = "SELECT AreaID,ParkLotNo,Status,LicensePlate,InDate FROM Cat_BerthStatus";

    private const string SQL_INSERT = "INSERT INTO Cat_BerthStatus(AreaID,ParkLotNo,Status,LicensePlate,InDate) VALUES(@AreaID,@ParkLotNo,@Status,@LicensePlate,@InDate);";

    private const string SQL_UPDATE = "UPDATE Cat_BerthStatus SET Status=@Status,LicensePlate=@LicensePlate,InDate=@InDate WHERE AreaID=@AreaID AND ParkLotNo=@ParkLotNo";

    /// <summary>
    /// Matches on plate alone with no AreaID condition, so it clears that plate from every row in
    /// every area. The empty plate is written as a literal, not a parameter.
    /// </summary>
    private const string SQL_RESET_BY_LP = "UPDATE Cat_BerthStatus SET Status=@Status,LicensePlate='',InDate=@InDate WHERE LicensePlate=@LicensePlate";

    #region "DAO操作"

    #region "ProcessResultSet"

    /// <summary>
    /// Called by Query once per result row. InDate is copied only when the column is not NULL;
    /// otherwise the model keeps its default value.
    /// </summary>
    public object ProcessResultSet(DataRow row)
    {
      ParkLotStatusModel model = new ParkLotStatusModel();
      model.AreaID = Convert.ToInt32(row["AreaID"]);
      model.ParkLotNo = Convert.ToString(row["ParkLotNo"]);
      model.Status = Convert.ToInt32(row["Status"]);
      model.LicensePlate = Convert.ToString(row["LicensePlate"]);

      if (row["InDate"] != DBNull.Value)
      {
        model.InDate = Convert.ToDateTime(row["InDate"]);
      }

      return model;
    }

    #endregion

   
    public ParkLotStatusModel GetBerthStatus(int areaID, string parkLotNo)
    {
      DBAccessor.CreateParameters(1);
      DBAccessor.AddParameters(0, "@ParkLotNo", parkLotNo);
      // The int areaID is formatted straight into the SQL text, while the space number goes in as
      // a parameter. When several rows match, only the first is returned.
      List<ParkLotStatusModel> modelList = DBAccessor.Query<ParkLotStatusModel>(string.Format(@"{0} WHERE AreaID={1} AND ParkLotNo=@ParkLotNo", SQL_GET, areaID), this, 0);
      return (modelList == null || modelList.Count == 0)
        ? null : modelList[0];
    }


    public ParkLotStatusModel GetBerthStatusByLP(int areaID, string licensePlate)
    {
      DBAccessor.CreateParameters(1);
      DBAccessor.AddParameters(0, "@LicensePlate", licensePlate);

      List<ParkLotStatusModel> modelList = DBAccessor.Query<ParkLotStatusModel>(string.Format(@"{0} WHERE AreaID={1} AND LicensePlate=@LicensePlate", SQL_GET, areaID), this, 0);
      return (modelList == null || modelList.Count == 0)
        ? null : modelList[0];
    }

    /// <summary>
    /// Uses no parameters, so the list is cleared first to drop any left from an earlier call.
    /// </summary>
    public List<ParkLotStatusModel> GetBerthStatusList(int areaID)
    {
      DBAccessor.ClearParameters();
      return DBAccessor.Query<ParkLotStatusModel>(string.Format(@"{0} WHERE AreaID={1}", SQL_GET, areaID), this, 0);
    }


    public int AddBerthStatus(ParkLotStatusModel berthStatus)
    {
      // The five indices 0 to 4 must stay within the count passed to CreateParameters.
      DBAccessor.CreateParameters(5);
      DBAccessor.AddParameters(0, "@AreaID", berthStatus.AreaID);
      DBAccessor.AddParameters(1, "@ParkLotNo", berthStatus.ParkLotNo);
      DBAccessor.AddParameters(2, "@Status", berthStatus.Status);
      DBAccessor.AddParameters(3, "@LicensePlate", berthStatus.LicensePlate);
      DBAccessor.AddParameters(4, "@InDate", berthStatus.InDate);

      return DBAccessor.ExecuteNonQuery(SQL_INSERT);
    }


    /// <summary>
    /// Updates the row keyed by AreaID and ParkLotNo. A space that has no row is not created here;
    /// AddBerthStatus does that.
    /// </summary>
    public int UpdateBerthStatus(ParkLotStatusModel berthStatus)
    {
      DBAccessor.CreateParameters(5);
      DBAccessor.AddParameters(0, "@AreaID", berthStatus.AreaID);
      DBAccessor.AddParameters(1, "@ParkLotNo", berthStatus.ParkLotNo);
      DBAccessor.AddParameters(2, "@Status", berthStatus.Status);
      DBAccessor.AddParameters(3, "@LicensePlate", berthStatus.LicensePlate);
      DBAccessor.AddParameters(4, "@InDate", berthStatus.InDate);

      return DBAccessor.ExecuteNonQuery(SQL_UPDATE);
    }


    /// <summary>
    /// Reuses SQL_UPDATE with status 0, an empty plate and InDate set to the current local time.
    /// </summary>
    public int ResetBerthStatus(int areaID, string parkLotNo)
    {
      DBAccessor.CreateParameters(5);
      DBAccessor.AddParameters(0, "@AreaID", areaID);
      DBAccessor.AddParameters(1, "@ParkLotNo", parkLotNo);
      DBAccessor.AddParameters(2, "@Status", 0);
      DBAccessor.AddParameters(3, "@LicensePlate", string.Empty);
      DBAccessor.AddParameters(4, "@InDate", DateTime.Now);

      return DBAccessor.ExecuteNonQuery(SQL_UPDATE);
    }

    public int ResetBerthStatusByLP(string licensePlate)
    {
      // Three parameters only, since SQL_RESET_BY_LP takes no AreaID or ParkLotNo.
      DBAccessor.CreateParameters(3);
      DBAccessor.AddParameters(0, "@Status", 0);
      DBAccessor.AddParameters(1, "@LicensePlate", licensePlate);
      DBAccessor.AddParameters(2, "@InDate", DateTime.Now);

      return DBAccessor.ExecuteNonQuery(SQL_RESET_BY_LP);
    }
    #endregion

  }
}
