/*
 * Turns access events into ZenvoVanInOutModel in/out records and defines the barcode-encryption
 * request package. Visitor orders and owner card records each have a GetInOutRecord overload. Each
 * overload fixes the citizen type and card type, and derives the direction from the source fields,
 * always leaving EquipmentId null. The card overload also translates the door open mode into a
 * SwitchDoorType code.
 */
using System;
using System.Runtime.Serialization.Json;
using tordenia.os.Util;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.ZenvoVan
{
    /// <summary>
    /// AutoID is serialized under the name "ID"; the other members use their property names.
    /// </summary>
    [DataContract]
    public class ZenvoVanInOutModel : ResultData
    {

        /// <summary>
        /// 进出记录自增ID
        /// </summary>
        [DataMember(Name = "ID")]
        public string AutoID { get; set; }
        /// <summary>
        /// 设备编号
        /// </summary>
        [DataMember]
        public string EquipmentId { get; set; }
        /// <summary>
        /// 卡号
        /// </summary>
        [DataMember]
        public string CardNo { get; set; }
        /// <summary>
        /// 证件号码
        /// </summary>
        [DataMember]
        public string CitizenId { get; set; }
        /// <summary>
        /// 业主姓名
        /// </summary>
        [DataMember]
        public string CitizenName { get; set; }
        /// <summary>
        /// 人员类型
        /// </summary>
        [DataMember]
        public int CitizenType { get; set; }
        /// <summary>
        /// 进出时间
        /// </summary>
        [DataMember]
        public DateTime InOrOutTime { get; set; }
        /// <summary>
        /// 进出方向
        /// </summary>
        [DataMember]
        public int InOrOut { get; set; }
        /// <summary>
        /// 见CarDict.CardType 卡类型
        /// </summary>
        [DataMember]
        public int CardType { get; set; }
        /// <summary>
        /// 租户企业编号
        /// </summary>
        [DataMember]
        public string CompanyId { get; set; }
        /// <summary>
        /// 租户企业名称
        /// </summary>
        [DataMember]
        public string CompanyName { get; set; }
        /// <summary>
        /// 开门类型
        /// </summary>
        [DataMember]
        public int SwitchDoorType { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        [DataMember(Name = "Memo")]
        public string Memo { get; set; }

        /// <summary>
        /// 访客记录解析为进出记录
        /// </summary>
        /// <param name="guestOrder"></param>
        /// <returns></returns>
        public static ZenvoVanInOutModel GetInOutRecord(Pub.Guest.GuestOrderModel guestOrder)
        {
            // Visitor overload: person and company data come from the first guest only, so
            // GuestList must hold at least one entry or the indexing throws.
            ZenvoVanInOutModel item = new ZenvoVanInOutModel();
            item.AutoID = guestOrder.OrderNo;
            item.EquipmentId = null;
            // Falls back to the order number when NumNo is null or empty; for example, NumNo ""
            // with OrderNo "G123" gives CardNo "G123".
            item.CardNo = (!string.IsNullOrEmpty(guestOrder.NumNo)) ? guestOrder.NumNo : guestOrder.OrderNo;
            item.CitizenId = guestOrder.GuestList[0].OtherID;
            item.CitizenName = guestOrder.GuestList[0].UserName;
            item.CitizenType = 1;
            // A callback time marks the visitor as leaving. With CallBackCDateTime set, the record
            // gets direction 2 at that time; otherwise it gets direction 1 at ApplyDate.
            if (guestOrder.CallBackCDateTime.HasValue)
            {
                item.InOrOutTime = guestOrder.CallBackCDateTime.Value;
                item.InOrOut =  2;
            }
            else
            {
                item.InOrOutTime = guestOrder.ApplyDate;
                item.InOrOut = 1;
            }
            
            // Visitor records always carry card type 3, citizen type 1 and SwitchDoorType 0.
            item.CardType = 3;
            item.CompanyId = guestOrder.GuestList[0].OtherCompanyID;
            item.CompanyName = guestOrder.GuestedCompany;
            item.SwitchDoorType = 0;
            item.Memo = guestOrder.Remark;
            return item;
        }

        /// <summary>
        /// 业主卡解析为进出记录
        /// </summary>
        /// <param name="guestOrder"></param>
        /// <returns></returns>
        public static ZenvoVanInOutModel GetInOutRecord(Acss.Card.IORecordModel guestOrder)
        {
            // Card overload: citizen type 2 and card type 2, with SeqNo turned into text as the
            // record ID.
            ZenvoVanInOutModel item = new ZenvoVanInOutModel();
            item.AutoID = guestOrder.SeqNo.ToString();
            item.EquipmentId = null;
            item.CardNo = guestOrder.NumNo;
            item.CitizenId = guestOrder.OtherID;
            item.CitizenName = guestOrder.UserName;
            item.CitizenType = 2;
            // Only IOFlag 2 maps to direction 2, and any other flag value becomes direction 1. The
            // time is IOTime in both branches.
            if (guestOrder.IOFlag == 2)
            {
                item.InOrOutTime = guestOrder.IOTime;
                item.InOrOut =  2;
            }
            else
            {
                item.InOrOutTime = guestOrder.IOTime;
                item.InOrOut = 1;
            }
            
            item.CardType = 2;
            item.CompanyId = guestOrder.OtherCompanyID;
            item.CompanyName = guestOrder.CompanyName;
           
            // Several open modes share one code: modes 9, 13 and 46 all give 5, modes 4 and 6 both
            // give 3, and modes 1 and 8 both give 0.
            switch(guestOrder.OpenModeID){
                case 1:
                    item.SwitchDoorType = 0;//刷卡开门 
                    break;
                case 2:
                    item.SwitchDoorType = 1;//遥控开门 
                    break;
                case 3:
                    item.SwitchDoorType = 8;//键盘输入密码开门
                    break;
                case 4:
                    item.SwitchDoorType = 3;//微信扫描二维码开门
                    break;
                case 5:
                    item.SwitchDoorType = 4;//支付宝扫描二维码开门
                    break;
                case 6:
                    item.SwitchDoorType = 3;//APPP扫描二维码开门
                    break;
                case 8:
                    item.SwitchDoorType = 0;//远程刷卡开门
                    break;
                case 9:
                    item.SwitchDoorType = 5;  //人脸开门
                    break;
                case 10:
                    item.SwitchDoorType = 9;//身份证开门
                    break;
                case 12:
                    item.SwitchDoorType = 10;//身份证+人脸开门
                    break;               
                case 13:
                    item.SwitchDoorType = 5;   //人脸二次验证开门
                    break;
                case 30:
                    item.SwitchDoorType = 1;  //添加管理密码开门
                    break;
                case 46:
                    item.SwitchDoorType = 5;  //REMOTE_FACE
                    break;
                // Modes 7 and 11, and any unlisted mode, leave SwitchDoorType at the int default
                // 0, the same code as mode 1.
                case 7:
                case 11:
                default:
                    break;
            }

            // Card records carry no memo, unlike visitor records, which copy Remark.
            item.Memo = null;
            return item;
        }
    }

    /// <summary>
    /// A request package whose CommandCode is set to PACKAGE_TYPE when it is constructed.
    /// </summary>
    [DataContract]
    public class EncryptBarcodeReqPackage : ZenvoVanClientReqPackage
    {
        public const string PACKAGE_TYPE = "BARCODEENCRYPT";

        public EncryptBarcodeReqPackage()
        {
            this.CommandCode = PACKAGE_TYPE.ToString();
        }

        /// <summary>
        /// Returns a fixed display name for this package type.
        /// </summary>
        public override string GetPackageName()
        {
            return "二维码加密请求";
        }
    }

}
