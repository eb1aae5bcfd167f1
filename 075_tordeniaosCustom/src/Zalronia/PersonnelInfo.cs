/*
 * Holds one person's HR record as plain string fields, each exposed through a get/set property and
 * nothing else. Nothing is parsed, validated or converted, and every field is null until a caller
 * sets it. Dates such as the entry time and codes such as the business or operation flags stay in
 * whatever text form the caller supplies. Code fields and their description fields are stored
 * independently, and nothing here keeps a pair consistent.
 */
namespace tordenia.os.Custom.Zalronia
{
    /// <summary>
    /// 人员档案实体
    /// </summary>
    public class PersonnelInfo
    {
        /// <summary>
        /// 人员编号
        /// </summary>
        private string _PersonNo;

        /// <summary>
        ///  人员姓名
        /// </summary>
        private string _Name;

        /// <summary>
        /// 职位
        /// </summary>
        private string _Position;

        /// <summary>
        /// 人事范围编码
        /// </summary>
        private string _PersonnelArea;

        /// <summary>
        /// 人事范围描述
        /// </summary>
        private string _PersonnelAreaDesc;

        /// <summary>
        /// 人事子范围
        /// </summary>
        private string _PersonnelSubareas;

        /// <summary>
        /// 员工组
        /// </summary>
        private string _EmployeeGroup;

        /// <summary>
        /// 员工子组
        /// </summary>
        private string _EmployeeSubGroup;

        /// <summary>
        /// 工作
        /// </summary>
        private string _Duty;

        /// <summary>
        /// 工作描述
        /// </summary>
        private string _DutyDesc;

        /// <summary>
        /// 行政级(F)
        /// </summary>
        private string _AdministrativeLevel;
        /// <summary>
        /// 组织单元
        /// </summary>
        private string _OrganizationUnit;
        /// <summary>
        /// 组织单元描述
        /// </summary>
        private string _OrganizationUnitDesc;
        /// <summary>
        /// 薪酬类型
        /// </summary>
        private string _PayscaleType;
        /// <summary>
        /// 业务（1/2/3/4/Y）
        /// </summary>
        private string _Biz;
        /// <summary>
        /// 工作合同类型
        /// </summary>
        private string _WorkContract;
        /// <summary>
        /// 成本中心
        /// </summary>
        private string _CostCenter;
        /// <summary>
        /// 职称
        /// </summary>
        private string _ProfessionalRank;
        /// <summary>
        /// 职称详情
        /// </summary>
        private string _ProfessionalRankDesc;
        /// <summary>
        /// 岗位层级
        /// </summary>
        private string _SalaryRange;
        /// <summary>
        /// 入职时间
        /// </summary>
        private string _InTime;
        /// <summary>
        /// 入职所属人事范围
        /// </summary>
        private string _InPersonnelArea;
        /// <summary>
        /// 入职所属人事子范围
        /// </summary>
        private string _InPersonnelSubareas;
        /// <summary>
        /// 兼岗
        /// </summary>
        private string _Andposition;
        /// <summary>
        /// 工作地点
        /// </summary>
        private string _ContractPlace;
        /// <summary>
        /// 员工操作
        /// </summary>
        private string _Opera;

        /// <summary>
        /// Sets no field, so a new record has every property null until assigned, e.g. through an
        /// object initializer.
        /// </summary>
        public PersonnelInfo()
        {
        }
        /// <summary>
        /// 人员编号
        /// </summary>
        public string PersonNo
        {
            get
            {
                return _PersonNo;
            }
            set
            {
                _PersonNo = value;
            }
        }
        /// <summary>
        /// 人员姓名
        /// </summary>
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
            }
        }
        /// <summary>
        /// 职位
        /// </summary>
        public string Position
        {
            get
            {
                return _Position;
            }
            set
            {
                _Position = value;
            }
        }
        /// <summary>
        /// 人事范围编码
        /// </summary>
        public string PersonnelArea
        {
            get
            {
                return _PersonnelArea;
            }
            set
            {
                _PersonnelArea = value;
            }
        }
        /// <summary>
        /// 人事范围描述
        /// </summary>
        public string PersonnelAreaDesc
        {
            get
            {
                return _PersonnelAreaDesc;
            }
            set
            {
                _PersonnelAreaDesc = value;
            }
        }
        /// <summary>
        /// 人事子范围
        /// </summary>
        public string PersonnelSubareas
        {
            get
            {
                return _PersonnelSubareas;
            }
            set
            {
                _PersonnelSubareas = value;
            }
        }
        /// <summary>
        /// 员工组
        /// </summary>
        public string EmployeeGroup
        {
            get
            {
                return _EmployeeGroup;
            }
            set
            {
                _EmployeeGroup = value;
            }
        }
        /// <summary>
        /// 员工子组
        /// </summary>
        public string EmployeeSubGroup
        {
            get
            {
                return _EmployeeSubGroup;
            }
            set
            {
                _EmployeeSubGroup = value;
            }
        }
        /// <summary>
        /// 工作编码
        /// </summary>
        public string Duty
        {
            get
            {
                return _Duty;
            }
            set
            {
                _Duty = value;
            }
        }
        /// <summary>
        /// 工作描述
        /// </summary>
        public string DutyDesc
        {
            get
            {
                return _DutyDesc;
            }
            set
            {
                _DutyDesc = value;
            }
        }
        /// <summary>
        /// 行政级(F)
        /// </summary>
        public string AdministrativeLevel
        {
            get
            {
                return _AdministrativeLevel;
            }
            set
            {
                _AdministrativeLevel = value;
            }
        }
        /// <summary>
        /// 组织单元
        /// </summary>
        public string OrganizationUnit
        {
            get
            {
                return _OrganizationUnit;
            }
            set
            {
                _OrganizationUnit = value;
            }
        }
        /// <summary>
        /// 组织单元描述
        /// </summary>
        public string OrganizationUnitDesc
        {
            get
            {
                return _OrganizationUnitDesc;
            }
            set
            {
                _OrganizationUnitDesc = value;
            }
        }
        /// <summary>
        /// 薪酬类型
        /// </summary>
        public string PayscaleType
        {
            get
            {
                return _PayscaleType;
            }
            set
            {
                _PayscaleType = value;
            }
        }
        /// <summary>
        /// 业务（1/2/3/4/Y）
        /// </summary>
        public string Biz
        {
            get
            {
                return _Biz;
            }
            set
            {
                _Biz = value;
            }
        }
        /// <summary>
        /// 工作合同类型
        /// </summary>
        public string WorkContract
        {
            get
            {
                return _WorkContract;
            }
            set
            {
                _WorkContract = value;
            }
        }
        /// <summary>
        /// 成本中心
        /// </summary>
        public string CostCenter
        {
            get
            {
                return _CostCenter;
            }
            set
            {
                _CostCenter = value;
            }
        }
        /// <summary>
        /// 职称
        /// </summary>
        public string ProfessionalRank
        {
            get
            {
                return _ProfessionalRank;
            }
            set
            {
                _ProfessionalRank = value;
            }
        }
        /// <summary>
        /// 职称详情
        /// </summary>
        public string ProfessionalRankDesc
        {
            get
            {
                return _ProfessionalRankDesc;
            }
            set
            {
                _ProfessionalRankDesc = value;
            }
        }
        /// <summary>
        /// 岗位层级
        /// </summary>
        public string SalaryRange
        {
            get
            {
                return _SalaryRange;
            }
            set
            {
                _SalaryRange = value;
            }
        }
        /// <summary>
        /// 入职时间
        /// </summary>
        public string InTime
        {
            get
            {
                return _InTime;
            }
            set
            {
                _InTime = value;
            }
        }
        /// <summary>
        /// 入职所属人事范围
        /// </summary>
        public string InPersonnelArea
        {
            get
            {
                return _InPersonnelArea;
            }
            set
            {
                _InPersonnelArea = value;
            }
        }
        /// <summary>
        /// 入职所属人事子范围
        /// </summary>
        public string InPersonnelSubareas
        {
            get
            {
                return _InPersonnelSubareas;
            }
            set
            {
                _InPersonnelSubareas = value;
            }
        }
        /// <summary>
        /// 兼岗
        /// </summary>
        public string Andposition
        {
            get
            {
                return _Andposition;
            }
            set
            {
                _Andposition = value;
            }
        }
        /// <summary>
        /// 工作地点
        /// </summary>
        public string ContractPlace
        {
            get
            {
                return _ContractPlace;
            }
            set
            {
                _ContractPlace = value;
            }
        }
        /// <summary>
        /// 员工操作
        /// </summary>
        public string Opera
        {
            get
            {
                return _Opera;
            }
            set
            {
                _Opera = value;
            }
        }
    }
}
