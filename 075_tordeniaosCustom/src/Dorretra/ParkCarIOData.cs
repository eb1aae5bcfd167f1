/*
 * Carries one vehicle entry or exit record as a set of string values and derives from
 * RequestParam. Each lower-case public property reads and writes its matching private field
 * directly, with no checks or conversions. Every value, including the times, stays exactly as the
 * caller set it.
 */
using System;

namespace tordenia.os.Custom.Dorretra
{
    public class ParkCarIOData : RequestParam
    {
        /// <summary>
        /// Exposed as recordid rather than under its own name; the other properties differ from
        /// their fields only by letter case.
        /// </summary>
        private String id;
        private String carNo;
        private String personName;
        private String personDept;
        private String identityNo;
        private String inTime;
        private String inDeviceName;
        private String outTime;
        private String outDeviceName;
        private String inPicturePath;
        private String outPicturePath;
        /// <summary>
        /// 进出场类型
        /// IN：进场
        ///OUT：出场
        ///PASS：自动放行
        ///DELETE：删除
        ///UPDATE：修改
        /// </summary>
        private String inOutType;


        public string recordid { get => id; set => id = value; }
        public string carno { get => carNo; set => carNo = value; }
        public string personname { get => personName; set => personName = value; }
        public string persondept { get => personDept; set => personDept = value; }
        public string identityno { get => identityNo; set => identityNo = value; }
        public string intime { get => inTime; set => inTime = value; }
        public string indevicename { get => inDeviceName; set => inDeviceName = value; }
        public string outtime { get => outTime; set => outTime = value; }
        public string outdevicename { get => outDeviceName; set => outDeviceName = value; }
        public string inpicturepath { get => inPicturePath; set => inPicturePath = value; }
        public string outpicturepath { get => outPicturePath; set => outPicturePath = value; }
        /// <summary>
        /// Holds one of the type codes listed on the field above; the property does not check the
        /// value.
        /// </summary>
        public string inouttype { get => inOutType; set => inOutType = value; }
    }
}
