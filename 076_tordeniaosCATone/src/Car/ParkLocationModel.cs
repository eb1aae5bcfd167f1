/*
 * Data-contract record of where a car is parked: the user, the area, the plate, the space number
 * and name, and the floor, region and exact site. Besides its own InDate and OutDate, it carries
 * nullable start/end pairs for both dates that serve as range bounds. CreateTime is the only
 * non-nullable date, so when it is never set it serializes as DateTime.MinValue.
 */
using System;
using System.Runtime.Serialization;

using tordenia.os.Util;

namespace tordenia.os.CATone.Car
{
  [DataContract]
  public class ParkLocationModel : ResultData
  {
    /// <summary>
    /// A long id, wider than the int AreaID.
    /// </summary>
    private long autoId;
    /// <summary>
    /// 自增ID
    /// </summary>
    [DataMember]
    public long AutoId
    {
      get { return autoId; }
      set { autoId = value; }
    }

    /// <summary>
    /// A string user id, while other models here use an int for user ids.
    /// </summary>
    private string userID;
    /// <summary>
    /// 用户ID
    /// </summary>
    [DataMember]
    public string UserID
    {
      get { return userID; }
      set { userID = value; }
    }

    private int areaID;
    /// <summary>
    /// 车场ID
    /// </summary>
    [DataMember]
    public int AreaID
    {
      get { return areaID; }
      set { areaID = value; }
    }

    private string licensePlate;
    /// <summary>
    /// 车牌
    /// </summary>
    [DataMember]
    public string LicensePlate
    {
      get { return licensePlate; }
      set { licensePlate = value; }
    }

    /// <summary>
    /// Its comment marks it as non-empty, but the setter does no check, so whoever fills the model
    /// must keep that rule.
    /// </summary>
    private string parkLotNo;
    /// <summary>
    /// 车位号，非空
    /// </summary>
    [DataMember]
    public string ParkLotNo
    {
      get { return parkLotNo; }
      set { parkLotNo = value; }
    }

    /// <summary>
    /// Same rule as ParkLotNo: nothing here rejects null or empty.
    /// </summary>
    private string parkLotName;
    /// <summary>
    /// 车位名称，非空
    /// </summary>
    [DataMember]
    public string ParkLotName
    {
      get { return parkLotName; }
      set { parkLotName = value; }
    }

    private DateTime? inDate;
    /// <summary>
    /// 创建时间
    /// </summary>
    [DataMember]
    public DateTime? InDate
    {
      get { return inDate; }
      set { inDate = value; }
    }

    /// <summary>
    /// Nullable; it stays null while no leave time is set.
    /// </summary>
    private DateTime? outDate;
    /// <summary>
    /// 离开时间
    /// </summary>   
    [DataMember]
    public DateTime? OutDate
    {
      get { return outDate; }
      set { outDate = value; }
    }

     private DateTime createTime;
    /// <summary>
    /// 停车时间/创建时间
    /// </summary>
    [DataMember]
    public DateTime CreateTime
    {
      get { return createTime; }
      set { createTime = value; }
    }

    /// <summary>
    /// Together with InDateEnd, this bounds InDate. Nothing here checks that the start is not after
    /// the end.
    /// </summary>
    private DateTime? inDateStart;
    /// <summary>
    /// 开始停车时间/创建时间
    /// </summary>
    [DataMember]
    public DateTime? InDateStart
    {
      get { return inDateStart; }
      set { inDateStart = value; }
    }
    private DateTime? inDateEnd;
    /// <summary>
    /// 结束停车时间/创建时间
    /// </summary>
    [DataMember]
    public DateTime? InDateEnd
    {
      get { return inDateEnd; }
      set { inDateEnd = value; }
    }

    /// <summary>
    /// Together with OutDateEnd, this bounds OutDate, with no ordering check.
    /// </summary>
    private DateTime? outDateStart ;
       /// <summary>
    /// 开始离开时间
    /// </summary>   
    [DataMember]
    public DateTime? OutDateStart
    {
      get { return outDateStart; }
      set { outDateStart = value; }
    }
    private DateTime? outDateEnd ;
       /// <summary>
    /// 结束离开时间
    /// </summary>   
    [DataMember]
    public DateTime? OutDateEnd
    {
      get { return outDateEnd; }
      set { outDateEnd = value; }
    } 
   
    /// <summary>
    /// AreaNo is a string floor label, distinct from the int AreaID and from PAreaNo.
    /// </summary>
    private string areaNo;
    /// <summary>
    /// 车辆所在的楼层
    /// </summary>
    [DataMember]
    public string AreaNo
    {
      get { return areaNo; }
      set { areaNo = value; }
    }
    
     private string site ;
    /// <summary>
    /// 车辆具体位置
    /// </summary>
    [DataMember]
    public string Site
    {
      get { return site; }
      set { site = value; }
    }
   
     private string pAreaNo;
    /// <summary>
    /// 车辆所在的区域号
    /// </summary>
    [DataMember]
    public string PAreaNo
    {
      get { return pAreaNo; }
      set { pAreaNo = value; }
    }
  }
}
