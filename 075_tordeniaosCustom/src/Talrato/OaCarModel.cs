/*
 * Holds one vehicle pass record: plate number and type, a validity window kept as text, the
 * applicant and phone, a grant id, a status code, and which of the seven OA form types the record
 * came from. OaTypeDesc turns that form type into a readable Chinese form title.
 */
namespace tordenia.os.Custom.Talrato
{
    /// <summary>
    /// BeginDate and EndDate are kept as strings, so nothing here parses or checks their format.
    /// </summary>
    public class OaCarModel
    {
        /// <summary>
        /// Id
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// 车牌号码
        /// </summary>
        public string PlateNo { get; set; }
        /// <summary>
        /// 车辆类型（大小汽车）
        /// </summary>
        public string PlateType { get; set; }
        /// <summary>
        /// 有效开始时间
        /// </summary>
        public string BeginDate { get; set; }
        /// <summary>
        /// 有效结束时间
        /// </summary>
        public string EndDate { get; set; }
        /// <summary>
        /// OA数据类型
        /// </summary>
        public OaDataType OaType { get; set; }

        /// <summary>
        /// OA数据表描述
        /// </summary>
        public string OaTypeDesc
        {
            // Computed from OaType on every read; it has no setter and stores nothing.
            get
            {
                // Fallback for any OaType value outside the seven listed cases, such as a number
                // cast to the enum that matches none of them.
                var desc = "未定义";
                switch (this.OaType)
                {
                    case OaDataType.OaData1:
                        desc = "生产核心区域施工车辆通行证申请表";break;
                    case OaDataType.OaData2:
                        desc = "生产核心区域职工车辆通行证申请表"; break;
                    case OaDataType.OaData3:
                        desc = "施工人员通行证申请表"; break;
                    case OaDataType.OaData4:
                        desc = "施工车辆通行证申请表"; break;
                    case OaDataType.OaData5:
                        desc = "职工车辆内部通行证申请表"; break;
                    case OaDataType.OaData6:
                        desc = "生产核心区域车辆公用通行证申请表"; break;
                    case OaDataType.OaData7:
                        desc = "生产核心区域车辆临时通行申请单"; break;
                }
                return desc;
            }
        }

        /// <summary>
        /// 授权ID
        /// </summary>
        public int GrantID { get; set; }

        /// <summary>
        /// 申请人
        /// </summary>
        public string Applicant { get; set; }

        /// <summary>
        /// 申请人手机
        /// </summary>
        public string Tel { get; set; }

        /// <summary>
        /// 状态 0未开始 1已开始 2已过期
        /// </summary>
        public int Status { get; set; }
    }
}
