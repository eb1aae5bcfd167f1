/*
 * Serializable data-contract models describing a camera channel and a parking station, with every
 * member emitted even when it holds a default value. The constructors fill each member, so a
 * freshly built object serializes with empty strings and "0" IDs rather than nulls.
 */
using System;
using System.Web;
using Newtonsoft.Json;
using tordenia.os.Pub.Guest;
using System.Runtime.Serialization;
namespace tordenia.os.Custom.PELDEDEX
{
    /// <summary>
    /// 摄像机信息
    /// </summary>
  [Serializable]
  [DataContract]
  public class DataChannelInfo
  {
      public DataChannelInfo()
      {
         changeDirection = "";
         changeId = "0";
         changeName = "";
         remark = "";
         state = 0;
         // updateTime is stamped at construction with the current local time, formatted by
         // SELSAREXConfig.GetDateTimeFormat. It therefore records when the object was created
         // unless it is reassigned.
         updateTime = SELSAREXConfig.GetDateTimeFormat(DateTime.Now);
      }

      [DataMember(Name = "changeId", IsRequired = true, EmitDefaultValue = true)]
      public string changeId { get; set; }

      [DataMember(Name = "changeName", IsRequired = true, EmitDefaultValue = true)]
      public string changeName { get; set; }

      [DataMember(Name = "changeDirection", IsRequired = true, EmitDefaultValue = true)]
      public string changeDirection { get; set; }

      [DataMember(Name = "updateTime", IsRequired = true, EmitDefaultValue = true)]
      public string updateTime { get; set; }

      /// <summary>
      /// state and remark are the only channel members not marked required, so an incoming payload
      /// may omit them.
      /// </summary>
      [DataMember(Name = "state", IsRequired = false, EmitDefaultValue = true)]
      public int state { get; set; }

      [DataMember(Name = "remark", IsRequired = false, EmitDefaultValue = true)]
      public string remark { get; set; }

  }

  /// <summary>
  /// 车场信息
  /// </summary>
  [Serializable]
  [DataContract]
  public class DataStationInfo
  {
      public DataStationInfo()
      {
         remark = "";
         stationId = "0";
         stationName = "";
         // A new station defaults to version "1.0".
         stationVersion = "1.0";
      }

      [DataMember(Name = "stationId",IsRequired = true,EmitDefaultValue=true)]
      public string stationId { get; set; }

      [DataMember(Name = "stationName", IsRequired = true, EmitDefaultValue = true)]
      public string stationName { get; set; }

      [DataMember(Name = "stationVersion", IsRequired = true, EmitDefaultValue = true)]
      public string stationVersion { get; set; }

      [DataMember(Name = "remark", IsRequired = false,EmitDefaultValue = true)]
      public string remark { get; set; }

  }


}
