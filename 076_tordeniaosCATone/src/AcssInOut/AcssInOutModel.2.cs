using System;
using System.Runtime.Serialization;

using tordenia.os.Util;
using tordenia.os.Park.Car;
using tordenia.os.Park.Pay;

namespace tordenia.os.CATone.AcssInOut
{
  /// <summary>
  /// 出入库Model,继承自Park/CarInBase
  /// </summary>
  [DataContract]
  public class AcssInOutModel : CarInBase
  {
    /// <summary>
    /// This id is the same on in-card and out-card records, so it links the entry and exit logs of
    /// one visit.
    /// </summary>
    private int cardInId;
    /// <summary>
    /// 卡内入库时的关联入库记录ID，卡内卡外均相同
    /// </summary>
    [DataMember]
    public int CardInId
    {
      get{return cardInId;}
      set{cardInId = value;}
    }

    /// <summary>
    /// This is the time the log entry was written, not necessarily the gate event time carried by
    /// the base class.
    /// </summary>
    private DateTime ioDate;
    /// <summary>
    /// 出入库日志产生的时间
    /// </summary>
    [DataMember]
    public DateTime IODate
    {
      get{return ioDate;}
      set{ioDate = value;}
    }

    /// <summary>
    /// 1 marks an entry and 2 marks an exit. Other values are not given a meaning here.
    /// </summary>
    private int iOFlag;
    /// <summary>
    /// 1入库，2出库
    /// </summary>
    [DataMember]
    public int IOFlag
    {
      get { return iOFlag; }
      set { iOFlag = value; }
    }

    /// <summary>
    /// This is optional on the wire. When absent it deserializes to 0, which does not necessarily
    /// mean operator id 0.
    /// </summary>
    private int userID;
    /// <summary>
    /// 入库或出库的操作员
    /// </summary>
    [DataMember(IsRequired = false)]
    public int UserID
    {
      get { return userID; }
      set { userID = value; }
    }

    private string userName;
    /// <summary>
    /// 入库或出库的操作员
    /// </summary>
    [DataMember(IsRequired = false)]
    public string UserName
    {
      get { return userName; }
      set { userName = value; }
    }

    private string mobile;
    /// <summary>
    /// 客户联系电话
    /// </summary>
    [DataMember]
    public string Mobile
    {
      get { return mobile; }
      set { mobile = value; }
    }

    /// <summary>
    /// This is optional on the wire and may be null after deserialization.
    /// </summary>
    private string gateName;
    /// <summary>
    /// 入库或出库的门岗名称
    /// </summary>
    [DataMember(IsRequired = false)]
    public string GateName
    {
      get { return gateName; }
      set { gateName = value; }
    }
  }
}
