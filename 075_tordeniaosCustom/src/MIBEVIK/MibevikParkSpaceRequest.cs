/*
 * Builds the request that reports park space counts to MIBEVIK. The constructor stamps Pno and a
 * timestamp, and From turns the realtime stall counts into a one-entry list carrying this park's
 * configured ID and name.
 */
namespace tordenia.os.Custom.MIBEVIK
{
  using System;
  using System.Collections.Generic;
  using System.Web;
  using System.Runtime.Serialization;
  using tordenia.os.Util;
  using tordenia.os.Park.Car;
  using tordenia.os.Park.Area;
  using Newtonsoft.Json;
  using log4net;

  [DataContract]
  public class MibevikParkSpaceRequest : MibevikRequest
  {
    [DataMember(Name = "dataItems")]
    public List<ParkSpaceData> DataItems { get; set; }
    public MibevikParkSpaceRequest()
    {
      Pno = "mibevik_park";
      // The current local time, with milliseconds, is passed to MibevikUtil.CreateTimestamp when
      // the request is built.
      Timestamp = MibevikUtil.CreateTimestamp(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss fff"));
    }

    public static List<ParkSpaceData> From(AreaRealtimeStallInfo model)
    {
      // A null model yields null, not an empty list.
      if (model == null)
        return null;

      List<ParkSpaceData> parkList = new List<ParkSpaceData>();
      ParkSpaceData item = new ParkSpaceData();

      item.ParkCode = Config.Get("system.parkID");
      item.ParkName = Config.ParkName;
            
      item.TotalSpace = model.Total;
      item.RemainSpace = model.Available;
      item.TotalBookSpace = model.TotalBookingNot;
      item.RemainBookSpace = model.BookingNotInPark;
      // ItemId is computed from the four stall counts rather than taken from a stored identifier.
      item.ItemId = Convert.ToString(model.TotalBookingNot + model.Total + model.BookingNotInPark + model.Available);
      item.Attach = "";
      parkList.Add(item);
      return parkList;
    }
  }
}
