/*
 * A serializable record of one residential security zone, built on ResultData. Five members go out
 * under wire keys that differ from their property names (XTID, ZGAFQ_NAME, ZGAFQ_ADDR, CJSJ,
 * JLSJ), and the rest use the property name itself as the key. The constructor copies the
 * community details from the static BravovexConfig values. It also stamps both timestamps from one
 * reading of the clock, so a fresh instance can be sent without further setup.
 */
using tordenia.os.Util;
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Bravovex
{
    [DataContractAttribute]
    public class BravovexSecurityZoneInfo : ResultData
    {
        /// <summary>
        /// 系统ID
        /// </summary>
        private string systemID;
        /// <summary>
        /// Serialized as XTID, so code that reads or builds the payload by key must use XTID, not
        /// SystemID.
        /// </summary>
        [DataMember(Name = "XTID")]
        public string SystemID
        {
            get { return systemID; }
            set { systemID = value; }
        }

        /// <summary>
        /// 地市
        /// </summary>
        private string ds;
        /// <summary>
        /// With no Name given, the key is the property name, here DS; renaming this property
        /// changes the wire key.
        /// </summary>
        [DataMember]
        public string DS
        {
            get { return ds; }
            set { ds = value; }
        }

        /// <summary>
        /// 区市
        /// </summary>
        private string qs;
        [DataMember]
        public string QS
        {
            get { return qs; }
            set { qs = value; }
        }

        /// <summary>
        /// 区县
        /// </summary>
        private string xzqh;
        [DataMember]
        public string XZQH
        {
            get { return xzqh; }
            set { xzqh = value; }
        }
        /// <summary>
        /// 小区编码
        /// </summary>
        private string zgafqID;
        [DataMember]
        public string ZGAFQ_ID
        {
            get { return zgafqID; }
            set { zgafqID = value; }
        }

        /// <summary>
        /// 小区名称
        /// </summary>
        private string communityName;
        /// <summary>
        /// ZGAFQ_NAME and ZGAFQ_ADDR share the ZGAFQ_ prefix with ZGAFQ_ID, but ZGAFQ_ID takes its
        /// key from its property name instead.
        /// </summary>
        [DataMember(Name = "ZGAFQ_NAME")]
        public string CommunityName
        {
            get { return communityName; }
            set { communityName = value; }
        }

        /// <summary>
        /// 小区地址
        /// </summary>
        private string communityAddress;
        [DataMember(Name = "ZGAFQ_ADDR")]
        public string CommunityAddress
        {
            get { return communityAddress; }
            set { communityAddress = value; }
        }

        /// <summary>
        /// 风险等级
        /// </summary>
        private string fxdj;
        [DataMember]
        public string FXDJ
        {
            get { return fxdj; }
            set { fxdj = value; }
        }

        /// <summary>
        /// 管理单位
        /// </summary>
        private string gldw;
        [DataMember]
        public string GLDW
        {
            get { return gldw; }
            set { gldw = value; }
        }

        /// <summary>
        /// 管理单位机构代码
        /// </summary>
        private string gldwjgdm;
        [DataMember]
        public string GLDWJGDM
        {
            get { return gldwjgdm; }
            set { gldwjgdm = value; }
        }

        /// <summary>
        /// 管理员姓名
        /// </summary>
        private string glyxm;
        [DataMember]
        public string GLYXM
        {
            get { return glyxm; }
            set { glyxm = value; }
        }

        /// <summary>
        /// 管理员联系电话
        /// </summary>
        private string gylxdh;
        [DataMember]
        public string GLYLXDH
        {
            get { return gylxdh; }
            set { gylxdh = value; }
        }

        /// <summary>
        /// 采集时间
        /// </summary>
        private string collectTime;
        /// <summary>
        /// Times are kept as text, not DateTime, so whatever format is stored here is sent
        /// unchanged under CJSJ.
        /// </summary>
        [DataMember(Name = "CJSJ")]
        public string CollectTime
        {
            get { return collectTime; }
            set { collectTime = value; }
        }

        /// <summary>
        /// 创建时间
        /// </summary>
        private string createTime;
        [DataMember(Name = "JLSJ")]
        public string CreateTime
        {
            get { return createTime; }
            set { createTime = value; }
        }

        /// <summary>
        /// Every instance takes its community details from BravovexConfig, so a record describes the
        /// configured community unless the fields are set again afterwards.
        /// </summary>
        public BravovexSecurityZoneInfo()
        {
            // Each line reads the BravovexConfig value at construction time, so a config change
            // made afterwards does not reach instances already built.
            SystemID = BravovexConfig.SystemID;
            DS = BravovexConfig.DS;
            QS = BravovexConfig.QS;
            XZQH = BravovexConfig.XZQH;
            ZGAFQ_ID = BravovexConfig.ZGAFQ_ID;
            CommunityName = BravovexConfig.CommunityName;
            CommunityAddress = BravovexConfig.CommunityAddress;
            FXDJ = BravovexConfig.FXDJ;
            GLDW = BravovexConfig.GLDW;
            GLDWJGDM = BravovexConfig.GLDWJGDM;
            GLYXM = BravovexConfig.GLYXM;
            GLYLXDH = BravovexConfig.GLYLXDH;
            // DateTime.Now is local time, so the text reflects the host's time zone; the exact
            // layout comes from DateUtil.ToLongText.
            CollectTime = DateUtil.ToLongText(System.DateTime.Now);
            // Copying CollectTime instead of reading the clock again keeps the two stamps
            // identical, even if construction straddles a clock tick.
            CreateTime = CollectTime;
        }
    }
}
