using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace tordenia.os.Pub.Face
{
    /// <summary>
    /// One face-access permission group: the allow rule (AllowID/AllowName), the time group it uses
    /// (TimeID/TimeName with its head and day rows) and the controller it is sent to.
    /// Written from its callers in FaceBusiness, FaceDao and VideoCtrlBusiness.
    /// </summary>
    [Serializable]
    [DataContract]
    public class FaceAllowGroupTimeModel
    {
        [DataMember] public int AllowID { get; set; }
        [DataMember] public string AllowName { get; set; }
        [DataMember] public int TimeID { get; set; }
        [DataMember] public string TimeName { get; set; }
        [DataMember] public string ControllerNo { get; set; }
        [DataMember] public string ControllerName { get; set; }
        [DataMember] public string Remark { get; set; }
        [DataMember] public FaceTimeSectMModel FaceTimeSectM { get; set; }
        [DataMember] public List<FaceTimeSectDModel> FaceTimeSectDList { get; set; }
        // added for 017's ClientCommunicatorDalrobex: Acss_FaceAllowGroupTime.DownloadStatus (1 once sent to the devices, as FaceBusiness writes it)
        [DataMember] public int DownloadStatus { get; set; }
    }
}
