/*
 * Carries one visitor record for the Bravotra integration: a record id, customer code, plate,
 * contact details, remark, operation type and planned visit window. It is a plain property bag
 * with no validation, so callers must fill every field they need before it is used.
 */
using System;

namespace tordenia.os.Custom.Bravotra
{
    public class BravotraVisitorAudReq
    {
        private string _VisitorUuid;
        private string _FactoryCode;
        private string _PlateNo;
        private string _VisitorName;
        private string _VisitorPhone;
        private string _VisitRemark;
        /// <summary>
        /// If left unset this stays 0, which matches neither documented operation code (1 or 2).
        /// </summary>
        private int _VisitorState;
        /// <summary>
        /// Unset DateTime fields hold DateTime.MinValue, and nothing here checks that VisitEndDate
        /// falls after VisitStartDate.
        /// </summary>
        private DateTime _VisitStartDate;
        private DateTime _VisitEndDate;


        /// <summary>
        /// 记录编号（UUID）
        /// </summary>
        public string VisitorUuid { get => _VisitorUuid; set => _VisitorUuid = value; }
        /// <summary>
        /// 客户识别码
        /// </summary>
        public string FactoryCode { get => _FactoryCode; set => _FactoryCode = value; }
        /// <summary>
        /// 车牌号码
        /// </summary>
        public string PlateNo { get => _PlateNo; set => _PlateNo = value; }
        /// <summary>
        /// 姓名
        /// </summary>
        public string VisitorName { get => _VisitorName; set => _VisitorName = value; }
        /// <summary>
        /// 联系电话
        /// </summary>
        public string VisitorPhone { get => _VisitorPhone; set => _VisitorPhone = value; }
        /// <summary>
        /// 备注
        /// </summary>
        public string VisitRemark { get => _VisitRemark; set => _VisitRemark = value; }
        /// <summary>
        /// 操作类型 操作类型1新增2退出
        /// </summary>
        public int VisitorState { get => _VisitorState; set => _VisitorState = value; }
        /// <summary>
        /// 来访日期
        /// </summary>
        public DateTime VisitStartDate { get => _VisitStartDate; set => _VisitStartDate = value; }
        /// <summary>
        /// 计划离开日期
        /// </summary>
        public DateTime VisitEndDate { get => _VisitEndDate; set => _VisitEndDate = value; }
    }
}
