/*
 * Maps a VideoCtrlModel to the Bravovex face-device record, which is serialized under the short
 * wire names. The constructor seeds longitude and latitude from BravovexConfig. From then fills
 * the code, name, region, address and, when enabled, the security-zone Id, and it replaces the
 * coordinates only when the source has its own positive values.
 */
using tordenia.os.Pub.VideoCtrl;
using tordenia.os.Util;
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Bravovex
{
    /// <summary>
    /// Face-device record for Bravovex. The short member names are the wire names the platform
    /// expects.
    /// </summary>
    [DataContract]
    public class BravovexFaceDeviceInfo : ResultData
    {
        [DataMember(Name = "SBBH")]
        public string Code { get; set; }

        [DataMember(Name = "SBMC")]
        public string Name { get; set; }

        [DataMember()]
        public string XZQHBM { get; set; }

        [DataMember()]
        public string AZDZ { get; set; }

        [DataMember(Name ="JD")]
        public Decimal Longitude { get; set; }

        [DataMember(Name = "WD")]
        public Decimal Latitude { get; set; }

        /// <summary>
        /// EmitDefaultValue false leaves this member out of the output while it is null, which is
        /// the case whenever SecurityZoneEnabled is off.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string ZGAFQ_ID { get; set; }

        /// <summary>
        /// The configured coordinates act as defaults. An empty setting leaves the value at zero,
        /// and a non-numeric setting makes Convert.ToDecimal throw a FormatException.
        /// </summary>
        public BravovexFaceDeviceInfo()
        {
            if (!string.IsNullOrEmpty(BravovexConfig.Longitude))
            {
                Longitude = Convert.ToDecimal(BravovexConfig.Longitude);
            }
            if (!string.IsNullOrEmpty(BravovexConfig.Latitude))
            {
                Latitude = Convert.ToDecimal(BravovexConfig.Latitude);
            }

        }

        /// <summary>
        /// 从VideoCtrlModel来的数据
        /// </summary>
        /// <param name="uploadData"></param>
        /// <returns></returns>
        public static BravovexFaceDeviceInfo From(VideoCtrlModel uploadData)
        {
            // A null input returns null, while a missing name, or a missing address together with
            // a missing location, throws.
            if (uploadData == null)
            {
                return null;
            }
            if (string.IsNullOrEmpty(uploadData.FullName))
            {
                throw new Exception("名称为空。");
            }
            if (string.IsNullOrEmpty(uploadData.Location) && string.IsNullOrEmpty(uploadData.InstallAddress))
            {
                throw new Exception("安装地址和场所都为空。");
            }
            BravovexFaceDeviceInfo result = new BravovexFaceDeviceInfo();
            string prefix_xzqhbm = BravovexConfig.XZQHBM;
            string prefix_hybm = BravovexConfig.HYBM;
            string prefix_networkIdentification = BravovexConfig.NetworkIdentification;
            //设备类型用131
            string prefix_sblx = "131";
            // The code joins the region, HYBM, device type 131, network id and AutoID padded to
            // six digits. AutoID 42 ends the code with "000042", and a longer id is kept whole
            // because PadLeft never truncates.
            result.Code = string.Format("{0}{1}{2}{3}{4}", prefix_xzqhbm, prefix_hybm, prefix_sblx, prefix_networkIdentification, uploadData.AutoID.ToString().PadLeft(6, '0'));
            result.Name = uploadData.FullName;
            result.XZQHBM = BravovexConfig.XZQHBM;
            // The install address wins, and the location is used only when the address is empty;
            // the check above ensures one of them is present.
            result.AZDZ = string.IsNullOrEmpty(uploadData.InstallAddress) ? uploadData.Location : uploadData.InstallAddress;
            // Both values must be positive. A zero or negative value in either one keeps the
            // config defaults for both.
            if (uploadData.Longitude > 0 && uploadData.Latitude > 0)
            {
                result.Longitude = Convert.ToDecimal(uploadData.Longitude);
                result.Latitude = Convert.ToDecimal(uploadData.Latitude);
            }
            if(BravovexConfig.SecurityZoneEnabled)
            {
                result.ZGAFQ_ID = BravovexConfig.ZGAFQ_ID;
            }
            return result;
        }
    }
}
