/*
 * Upload model for a vehicle's latest registration ledger entry, serialized under short
 * pinyin-style JSON keys, together with a factory that builds it from a LedgerLasterModel. The
 * factory copies the text fields directly and formats the plate color and registration date as
 * text. It then replaces the two document paths with the Base64 text of the files they point to.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using tordenia.os.Park.Ledger;

namespace tordenia.os.Custom.ELVOBEX
{
    /// <summary>
    /// 车辆登记台账最新信息
    /// </summary>
    [DataContract]
    public class ELVOBEXLedgerLasterInfo
    {
        private string licensePlate;
        private string licensePlateColor;
        private string fuelType;
        private string registerDate;
        private string vin;
        private string engineNO;
        private string carType;
        private string dischargeStage;
        /// <summary>
        /// After From runs, this holds Base64 file content, not a path, or null when no file was
        /// found.
        /// </summary>
        private string accompanyList;
        /// <summary>
        /// Same as accompanyList: Base64 file content or null, never the ledger's path.
        /// </summary>
        private string drivingLicense;
        private string motorcadeName;
        /// <summary>
        /// 车牌号码
        /// </summary>
        [DataMember(Name = "cphm")]
        public string LicensePlate
        {
            set { licensePlate = value; }
            get { return licensePlate; }
        }
        /// <summary>
        /// 车牌颜色
        /// </summary>
        [DataMember(Name = "cpys")]
        public string LicensePlateColor
        {
            set { licensePlateColor = value; }
            get { return licensePlateColor; }
        }
        /// <summary>
        /// 燃料类型
        /// </summary>
        [DataMember(Name = "rllx")]
        public string FuelType
        {
            set { fuelType = value; }
            get { return fuelType; }
        }
        /// <summary>
        /// 注册时间
        /// </summary>
        [DataMember(Name = "zcrq")]
        public string RegisterDate
        {
            // From fills this as yyyy-MM-dd text, so the 5th of March of a year Y becomes Y-03-05.
            set { registerDate = value; }
            get { return registerDate; }
        }
        /// <summary>
        /// 车辆识别代号
        /// </summary>
        [DataMember(Name = "clsbdh")]
        public string VIN
        {
            set { vin = value; }
            get { return vin; }
        }
        /// <summary>
        /// 发动机号
        /// </summary>
        [DataMember(Name = "fdjh")]
        public string EngineNO
        {
            set { engineNO = value; }
            get { return engineNO; }
        }
        /// <summary>
        /// 车辆类型
        /// </summary>
        [DataMember(Name = "cllx")]
        public string CarType
        {
            set { carType = value; }
            get { return carType; }
        }
        /// <summary>
        /// 车辆排放阶段
        /// </summary>
        [DataMember(Name = "pfjd")]
        public string DischargeStage
        {
            set { dischargeStage = value; }
            get { return dischargeStage; }
        }
        /// <summary>
        /// 合格证/扫描件/从政府管理部门获得电子档
        /// </summary>
        [DataMember(Name = "scqd")]
        public string AccompanyList
        {
            set { accompanyList = value; }
            get { return accompanyList; }
        }
        /// <summary>
        /// 行驶证/扫描件/从政府管理部门获得电子档
        /// </summary>
        [DataMember(Name = "xsz")]
        public string DrivingLicense
        {
            set { drivingLicense = value; }
            get { return drivingLicense; }
        }
        /// <summary>
        /// 车队车辆分公司名称
        /// </summary>
        [DataMember(Name = "qymc")]
        public string MotorcadeName
        {
            set { motorcadeName = value; }
            get { return motorcadeName; }
        }

        /// <summary>
        /// 将车辆登记台账对象，转换为上传用的车辆基本信息对象
        /// </summary>
        /// <param name="ledger"></param>
        /// <returns></returns>
        public static ELVOBEXLedgerLasterInfo From(LedgerLasterModel ledger)
        {
            // A null ledger throws instead of yielding an empty model, so callers must catch or
            // check first.
            if (ledger == null)
            {
                throw new Exception("车辆登记台账信息不能为空。");
            }
            ELVOBEXLedgerLasterInfo info = new ELVOBEXLedgerLasterInfo();
            info.LicensePlate = ledger.LicensePlate;
            // The color is sent as whatever text ToString gives for the ledger's PlateColor value.
            info.LicensePlateColor = ledger.PlateColor.ToString();
            info.FuelType = ledger.FuelType;
            // Only the date part is kept; any time of day on the ledger value is dropped by this
            // format.
            info.RegisterDate = ledger.RegisterDate.ToString("yyyy-MM-dd");
            info.VIN = ledger.VIN;
            info.EngineNO = ledger.EngineNO;
            info.CarType = ledger.CarType;
            info.DischargeStage = ledger.DischargeStage;
            // A null or empty path, or a path whose file does not exist, leaves AccompanyList null
            // without an error.
            if (!string.IsNullOrEmpty(ledger.AccompanyList))
            {
                if (File.Exists(ledger.AccompanyList))
                {
                    // The whole file is read into memory; Base64 adds about a third, so a 300 KB
                    // scan becomes about 400 KB of text in the request.
                    info.AccompanyList = Convert.ToBase64String(File.ReadAllBytes(ledger.AccompanyList));
                }
            }
            if (!string.IsNullOrEmpty(ledger.DrivingLicense))
            {
                if (File.Exists(ledger.DrivingLicense))
                {
                    // Same handling as the accompany list: a missing file leaves DrivingLicense
                    // null, and an existing one is sent as Base64.
                    info.DrivingLicense = Convert.ToBase64String(File.ReadAllBytes(ledger.DrivingLicense));
               }
            }
            info.MotorcadeName = ledger.MotorcadeName;
            return info;
        }
    }
}
