/*
 * Describes one temporary-car charge rule as a data contract whose seven string properties each
 * wrap a private field. The first four members are IsRequired, so a DataContractSerializer reading
 * a payload without them throws. timeLtd, freeMin and storedLtd may be absent on read and then
 * stay null. EmitDefaultValue is true on all seven, so nulls are still written out.
 */
using System.Runtime.Serialization;

namespace ALROREN.Center.ReportData
{
     /// <summary>
     /// The serializer uses only the DataMember names, so the wire shape stays the same if the C#
     /// properties are renamed.
     /// </summary>
     [DataContract]
    public class ParkTempCarChargeRuleModel
    {


         #region 成员
         /// <summary>
         /// 临时车产生方式决定，包括临停车类型、月租车类型、储值车类型。
         /// </summary>
         private string _carTariffID;
         /// <summary>
         /// 车辆类型决定，包括小型车、大型车和摩托车。
         /// </summary>
         private string _carTypeID;
         /// <summary>
         /// 车辆类型名称
         /// </summary>
         private string _carTypeName;

         /// <summary>
         /// 收费规则说明如下：
         /// a)	首时[停车分钟]（如3小时）内每[计费分钟]（如15分钟）计[统一费用]；
         /// b)	首时[停车分钟]（如3小时）内每[计费分钟]（如15分钟）计[计费金额]；
         /// c)	首时[计费金额]；
         /// d)	[持续时间]（如1小时	）内计[固定金额]（如10元）[以上信息由客户端拼接]
         /// </summary>
         private string _description;

         /// <summary>
         /// 停车在多少分钟以内
         /// </summary>
         private string _timeLtd;

         /// <summary>
         /// 每多少分钟计费
         /// </summary>
         private string _freeMin;

         /// <summary>
         /// 每计费分钟收费
         /// </summary>
         private string _storedLtd;


         #endregion


         #region Public Property
         /// <summary>
         /// 临时车产生方式决定，包括临停车类型、月租车类型、储值车类型。
         /// </summary>
         [DataMember(Name = "carTariffID", IsRequired = true, EmitDefaultValue = true)]
         public string carTariffID
         {
             get
             {
                 // Like the other members, the tariff id is a string, so numeric ids are sent as
                 // text.
                 return _carTariffID;
             }
             set
             {
                 _carTariffID = value;
             }
         }


          /// <summary>
         /// 车辆类型决定，包括小型车、大型车和摩托车。
         /// </summary>
         [DataMember(Name = "carTypeID", IsRequired = true, EmitDefaultValue = true)]
         public string carTypeID
         {
             get
             {
                 return _carTypeID;
             }
             set
             {
                 _carTypeID = value;
             }
         }


         /// <summary>
         /// 车辆类型名称
         /// </summary>
         [DataMember(Name = "carTypeName", IsRequired = true, EmitDefaultValue = true)]
         public string carTypeName
         {
             get
             {
                 return _carTypeName;
             }
             set
             {
                 _carTypeName = value;
             }
         }



          /// <summary>
         /// 收费规则说明如下：
         /// a)	首时[停车分钟]（如3小时）内每[计费分钟]（如15分钟）计[统一费用]；
         /// b)	首时[停车分钟]（如3小时）内每[计费分钟]（如15分钟）计[计费金额]；
         /// c)	首时[计费金额]；
         /// d)	[持续时间]（如1小时	）内计[固定金额]（如10元）[以上信息由客户端拼接]
         /// </summary>
         [DataMember(Name = "description", IsRequired = true, EmitDefaultValue = true)]
         public string description
         {
             get
             {
                 // The description is stored verbatim; nothing here builds it from the minute and
                 // amount members below or checks that it agrees with them.
                 return _description;
             }
             set
             {
                 _description = value;
             }
         }



          /// <summary>
         /// 停车在多少分钟以内
         /// </summary>
         [DataMember(Name = "timeLtd", IsRequired = false, EmitDefaultValue = true)]
         public string timeLtd
         {
             get
             {
                 // Minute limits and amounts are strings too, such as "180", "15" and "2", so a
                 // consumer that needs numbers must parse them and handle null when the member was
                 // absent.
                 return _timeLtd;
             }
             set
             {
                 _timeLtd = value;
             }
         }



          /// <summary>
         /// 每多少分钟计费
         /// </summary>
         [DataMember(Name = "freeMin", IsRequired = false, EmitDefaultValue = true)]
         public string freeMin
         {
             get
             {
                 return _freeMin;
             }
             set
             {
                 _freeMin = value;
             }
         }



          /// <summary>
         /// 每计费分钟收费
         /// </summary>
         [DataMember(Name = "storedLtd", IsRequired = false, EmitDefaultValue = true)]
         public string storedLtd
         {
             get
             {
                 // With no Order set, the serializer writes members alphabetically by wire name,
                 // so freeMin is written before storedLtd, and storedLtd before timeLtd.
                 return _storedLtd;
             }
             set
             {
                 _storedLtd = value;
             }
         }

        #endregion

    }
}
