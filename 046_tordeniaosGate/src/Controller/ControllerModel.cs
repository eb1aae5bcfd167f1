/*
 * Holds one door controller as a WCF data contract built on ResultData. It stores the controller's
 * number, work station, device, area and main controller (the last two as both a number and an
 * ID), a remark and a full name. ControllerDaoSqlServer fills it from Gat2_Controller.
 * InMonDeviceNo and OutMonDeviceNo derive the monitoring keys for the controller's two directions.
 */
using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.Gate.Controller
{
    /// <summary>
    /// data model for the Door controller
    /// </summary>
     [DataContract]
    public class ControllerModel :ResultData
    {
        #region attributes

        /// <summary>
        /// The fields have no access modifier, so they are private and all access goes through the
        /// properties. Every property except AutoID is virtual, so a subclass can override it.
        /// </summary>
        long autoID;
        string controllerNo;
        string workStationNo;
        int deviceID;
        string areaNo;
        string remark;
        int coperID;

        string mainCtrlNo;

        string fullName;


        int mainCtrlID;

        int areaID;

        #endregion

        #region properties
         [DataMember]
        public long AutoID
        {
            set { autoID = value; }
            get { return autoID; }
        }

         [DataMember]
        public virtual string ControllerNo
        {
            set { controllerNo = value; }
            get { return controllerNo; }
        }

         [DataMember]
        public virtual string WorkStationNo
        {
            set { workStationNo = value; }
            get { return workStationNo; }
        }

         [DataMember]
        public virtual int DeviceID
         {
             set { deviceID = value; }
             get { return deviceID; }
         }

         [DataMember]
        public virtual string AreaNo
        {
            set { areaNo = value; }
            get { return areaNo; }
        }

         [DataMember]
        public virtual string Remark
        {
            set { remark = value; }
            get { return remark; }
        }

         [DataMember]
        public virtual int COperID
        {
            set { coperID = value; }
            get { return coperID; }
        }

         [DataMember]
        public virtual string MainCtrlNo
        {
            set { mainCtrlNo = value; }
            get { return mainCtrlNo; }
        }

         [DataMember]
        public virtual string FullName
        {
            set { fullName = value; }
            get { return fullName; }
        }

         [DataMember]
         public virtual int MainCtrlID
         {
             set { mainCtrlID = value; }
             get { return mainCtrlID; }
         }

         [DataMember]
         public virtual int AreaID
         {
             set { areaID = value; }
             get { return areaID; }
         }

        #endregion

         #region Additional Property
         /// <summary>
         /// Gives 5_, the controller number and _1, for example 5_C01_1 for C01. This equals
         /// GateIORecordModel.MonDeviceNo for a record from the same controller with InOutFlag 1,
         /// so the two can be matched by text. Neither this property nor OutMonDeviceNo is a
         /// DataMember.
         /// </summary>
         public virtual string InMonDeviceNo
         {
             get
             {
                 return string.Format("5_{0}_1", ControllerNo);
             }
         }

         /// <summary>
         /// Uses the same pattern with the suffix _2, which matches records whose InOutFlag is 2.
         /// </summary>
         public virtual string OutMonDeviceNo
         {
             get
             {
                 return string.Format("5_{0}_2", ControllerNo);
             }
         }
         #endregion
    }
}
