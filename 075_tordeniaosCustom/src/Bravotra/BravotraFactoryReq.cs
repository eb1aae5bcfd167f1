namespace tordenia.os.Custom.Bravotra
{
    /// <summary>
    /// Car-park record sent to the partner. The field name operatiorType is spelled as it stands
    /// and must keep that spelling, because no DataMember name is set and the property name is the
    /// wire name.
    /// </summary>
    public class BravotraFactoryReq
    {
        /// <summary>
        /// 匹配关系通用唯一编码，必传
        /// </summary>
        public string matchUuid { get; set; }

        /// <summary>
        /// 综合体编码，必传
        /// </summary>
        public string orgUuid { get; set; }

        /// <summary>
        /// 车厂编码，对接车厂唯一编码，必传
        /// </summary>
        public string yardUuid { get; set; }

        /// <summary>
        /// 车厂编码，即场库编码，必传
        /// </summary>
        public string factoryCode { get; set; }

        /// <summary>
        /// 车厂名称，必传
        /// </summary>
        public string factoryName { get; set; }

        /// <summary>
        /// 车场所在省（直辖市、自治区）,非必传
        /// </summary>
        public string province { get; set; }

        /// <summary>
        /// 场库所在市，非必传
        /// </summary>
        public string city { get; set; }

        /// <summary>
        /// 场库所在区（县），非必传
        /// </summary>
        public string area { get; set; }

        /// <summary>
        /// 场库详细地址(注明具体门牌号)，非必传
        /// </summary>
        public string address { get; set; }
        /// <summary>
        /// 场库地理坐标(经度,纬度 用英文逗号隔开)，非必传
        /// </summary>
        public string mapCoordinate { get; set; }

        /// <summary>
        /// 备注.20字以内，非必传
        /// </summary>
        public string remark { get; set; }

        /// <summary>
        /// 数据来源,非必传
        /// </summary>
        public string dataSource { get; set; }

        /// <summary>
        /// 数据操作标识1:新增,2:更新,3:删除，必传
        /// </summary>
        public int operatiorType { get; set; }

    }
}
