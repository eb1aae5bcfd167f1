/*
 * Holds one car park entry record as a data contract and converts it into the HstParkEnterModel
 * used for entry history. ToHstParkEnterModel copies the entry fields into the new model. It then
 * adds details found through the operator, car and controller services that ObjectFactory
 * supplies, plus the park and system IDs from Config. Whether NumNo is empty decides several coded
 * fields of the output. InPhotoSize is not stored but read from the photo file on each access.
 */
namespace tordenia.os.Park.Car
{
    using tordenia.os.Pub;
    using tordenia.os.Pub.Operator;
    using tordenia.os.Pub.Sync.HstParkEnter;
    using tordenia.os.Util;
    using System;
    using System.IO;
    using System.Runtime.Serialization;

    [DataContract]
    public class CarInDetailModel : ResultData, IDataModel
    {
        /// <summary>
        /// Builds a new entry history record with fixed in/out, business, action and default car
        /// type codes, and fills the rest from this record. Each of the three service lookups is
        /// optional, and a null result leaves the related fields at their defaults.
        /// </summary>
        public HstParkEnterModel ToHstParkEnterModel()
        {
            HstParkEnterModel enterModel = new HstParkEnterModel();
            enterModel.InOutFlag = 1;
            // InSeqNo feeds AutoId, BizSn, BatchCode and HZuId, so all four carry the same entry
            // sequence number; the two int fields take it through a narrowing cast.
            enterModel.AutoId = (int)this.InSeqNo;
            // The operator is looked up by InWatcher. If none is found, Uid stays unset, while
            // HZoperatorCode below still gets the raw InWatcher number.
            OperatorModel operatorModel = ObjectFactory.GetService<OperatorService>().GetOperatorByID(this.InWatcher);
            if (operatorModel != null)
            {
                enterModel.Uid = operatorModel.OperName;
            }
            // ParkingSpotId and PlatformId come from Config rather than from the record, so every
            // converted entry carries the configured park and system IDs.
            enterModel.ParkingSpotId = Config.ParkID;
            enterModel.BerthId = null;
            enterModel.BusinessType = "1";
            enterModel.ActType = "1";
            enterModel.ActTime = DateUtil.ToLongText(this.InDate);
            enterModel.CarNumber = this.InLicensePlate;
            enterModel.PlateColor = this.PlateColor;
            enterModel.MonthlyCertNumber = this.NumNo;
            enterModel.CarType = "1";
            // A non-empty NumNo is the only case where the car is looked up, and the lookup uses
            // CardNo; a found car's CarTypeID replaces the default "1". Example: NumNo set and a
            // car with CarTypeID 3 gives CarType "3"; NumNo empty or null keeps "1".
            if (!string.IsNullOrEmpty(this.NumNo))
            {
                CarService service = ObjectFactory.GetService<CarService>();
                CarModel carModel = service.GetCarByCardNo(this.CardNo);
                if (carModel != null)
                {
                    enterModel.CarType = carModel.CarTypeID.ToString();
                }
            }
            // The same NumNo test picks the voucher type code: non-empty gives "21", while empty
            // or null gives "101".
            if (!string.IsNullOrEmpty(this.NumNo))
            {
                enterModel.VoucherType = "21";
            }
            else
            {
                enterModel.VoucherType = "101";
            }
            enterModel.VoucherNo = this.NumNo;
            enterModel.ControllerNo = this.InControllerNo;
            // The controller is fetched once by InControllerNo and reused for ControllerName,
            // HZgateNo and HZentryNum; each of these stays unset when no controller matches.
            Controller.ControllerService controllerService = ObjectFactory.GetService<Controller.ControllerService>();
            Controller.ControllerModel controllerModel = controllerService.GetControllerByNo(this.InControllerNo);
            if (controllerModel != null)
            {
                enterModel.ControllerName = controllerModel.FullName;
            }
            enterModel.BatchCode = this.InSeqNo.ToString();
            enterModel.BizSn = (int)this.InSeqNo;
            enterModel.PlatformId = Config.SystemID;
            enterModel.HZuId = this.InSeqNo.ToString();
            if (controllerModel != null)
            {
                enterModel.HZgateNo = controllerModel.WorkStationNo;
            }
            if (controllerModel != null)
            {
                enterModel.HZentryNum = controllerModel.Address;
            }
            // HZparkingType follows the same NumNo test: "2" when NumNo is present, "1" otherwise.
            if (!string.IsNullOrEmpty(this.NumNo))
            {
                enterModel.HZparkingType = "2";
            }
            else
            {
                enterModel.HZparkingType = "1";
            }
            enterModel.HZfile = this.InPhoto;
            enterModel.HZoperatorCode = this.InWatcher.ToString();
            return enterModel;
        }

        [DataMember]
        public long AutoID
        {
            get;
            set;
        }

        /// <summary>
        /// Members without DataMember, such as this one, ChargeSeqNo, OutDateTime and the card,
        /// plate and NumNo properties at the end, are left out when the DataContract is serialized.
        /// </summary>
        public long CardInOutID
        {
            get;
            set;
        }

        public int? ChargeSeqNo
        {
            get;
            set;
        }

        /// <summary>
        /// Serialized under the name CardInID rather than the property name, so the serialized name
        /// and the code name differ.
        /// </summary>
        [DataMember(Name="CardInID")]
        public long InSeqNo
        {
            get;
            set;
        }

        [DataMember]
        public System.DateTime InDate
        {
            get;
            set;
        }

        public System.DateTime OutDateTime
        {
            get;
            set;
        }

        [DataMember]
        public string InControllerNo
        {
            get;
            set;
        }

        [DataMember]
        public int InControlAddr
        {
            get;
            set;
        }

        [DataMember]
        public string InPhoto
        {
            get;
            set;
        }

        /// <summary>
        /// Derived on every read from the file at InPhoto and never stored. The empty setter lets
        /// deserialization succeed while discarding any incoming value.
        /// </summary>
        [DataMember]
        public int InPhotoSize
        {
            get
            {
                // A null or malformed path makes FileInfo throw, and the exception is caught and
                // logged. A missing file or any such failure yields 0. The file's byte length is
                // narrowed to int.
                try
                {
                    FileInfo photoFile = new FileInfo(this.InPhoto);
                    if (photoFile.Exists)
                    {
                        return (int) photoFile.Length;
                    }
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("停车场入场图片大小获取失败。", ex);
                }
                return 0;
            }
            set
            {
            }
        }

        [DataMember]
        public string InPlatePhoto
        {
            get;
            set;
        }

        [DataMember]
        public string InInCanvas
        {
            get;
            set;
        }

        [DataMember]
        public string InLicensePlate
        {
            get;
            set;
        }

        [DataMember]
        public int InWatcher
        {
            get;
            set;
        }

        [DataMember]
        public string InWatcherCardNo
        {
            get;
            set;
        }

        [DataMember]
        public string InRemark
        {
            get;
            set;
        }

        [DataMember]
        public string PhotoCertificate
        {
            get;
            set;
        }

        [DataMember]
        public int? AreaID
        {
            get;
            set;
        }

        [DataMember]
        public string Area
        {
            get;
            set;
        }

        [DataMember]
        public int? RecordType
        {
            get;
            set;
        }

        [DataMember]
        public int InPLCTypeID
        {
            get;
            set;
        }

        [DataMember]
        public string InPLCType
        {
            get;
            set;
        }

        [DataMember]
        public int? InPLCType2
        {
            get;
            set;
        }

        /// <summary>
        /// Each bool flag from here on has a nullable int companion whose name ends in 2. This
        /// class never keeps a pair in step, so each member is set on its own.
        /// </summary>
        [DataMember]
        public bool IsHandIn
        {
            get;
            set;
        }

        [DataMember]
        public int? IsHandIn2
        {
            get;
            set;
        }

        [DataMember]
        public bool IsOffLineIn
        {
            get;
            set;
        }

        [DataMember]
        public int? IsOffLineIn2
        {
            get;
            set;
        }

        [DataMember]
        public bool IsRecgPlateIn
        {
            get;
            set;
        }

        [DataMember]
        public int? IsRecgPlateIn2
        {
            get;
            set;
        }

        [DataMember]
        public bool PhotoIsDel
        {
            get;
            set;
        }

        [DataMember]
        public int? PhotoIsDel2
        {
            get;
            set;
        }

        [DataMember]
        public bool PhotoIsSaveLocal
        {
            get;
            set;
        }

        [DataMember]
        public int? PhotoIsSaveLocal2
        {
            get;
            set;
        }

        [DataMember]
        public string ExchangeID
        {
            get;
            set;
        }

        [DataMember]
        public int PayStatus
        {
            get;
            set;
        }

        [DataMember]
        public string Remark
        {
            get;
            set;
        }

        [DataMember]
        public string Uploaded
        {
            get;
            set;
        }

        public int CardStatus
        {
            get;
            set;
        }

        /// <summary>
        /// PlateColor, CardNo and NumNo are not serialized but are read by ToHstParkEnterModel, so
        /// callers must set them directly before converting.
        /// </summary>
        public string PlateColor
        {
            get;
            set;
        }

        public string CardNo
        {
            get;
            set;
        }

        public string CardID
        {
            get;
            set;
        }

        public string NumNo
        {
            get;
            set;
        }
    }
}
