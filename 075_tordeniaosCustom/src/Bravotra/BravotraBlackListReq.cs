/*
 * A data contract for one blacklist entry keyed by plate number. Only the public properties carry
 * DataMember attributes, and each maps to a camelCase JSON key with the same spelling. The private
 * fields hold the values. The class does no validation, so any string can go into the date fields.
 * The state is a plain int that can hold values other than those the field comment lists.
 */
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

namespace tordenia.os.Custom.Bravotra {

    /**
     * 黑名单请求参数
     */
    [DataContract]
    public class BravotraBlackListReq {



        /**
         * 黑名单UUID
         */
        private string blackListUuid;
        /**
         * 厂家编码
         */
        private string factoryCode;
        /**
         * 车牌号
         */
        private string plateNo;
        /**
         * 名称
         */
        private string blackListName;
        /**
         * 电话
         */
        private string blackListPhone;
        /**
         * 备注
         */
        private string blackListRemark;
        /**
         * 黑名单状态 1-启用;0-禁用
         */
        private int blackListState;
        /**
         * 开始日期
         */
        private string blackListStartDate;
        /**
         * 截止日期
         */
        private string blackListEndDate;

        /// <summary>
        /// The DataContract serializer writes only members marked DataMember. The unmarked private
        /// fields therefore never show up in the JSON; only these properties do.
        /// </summary>
        [DataMember(Name = "blackListUuid")]
        public string BlackListUuid {
            get { return blackListUuid; }
            set { this.blackListUuid = value; }
        }

        [DataMember(Name = "factoryCode")]
        public string FactoryCode {
            get { return factoryCode; }
            set { this.factoryCode = value; }
        }

        [DataMember(Name = "plateNo")]
        public string PlateNo {
            get { return plateNo; }
            set { this.plateNo = value; }
        }

        [DataMember(Name = "blackListName")]
        public string BlackListName {
            get { return blackListName; }
            set { this.blackListName = value; }
        }

        [DataMember(Name = "blackListPhone")]
        public string BlackListPhone {
            get { return blackListPhone; }
            set { this.blackListPhone = value; }
        }

        [DataMember(Name = "blackListRemark")]
        public string BlackListRemark {
            get { return blackListRemark; }
            set { this.blackListRemark = value; }
        }

        /// <summary>
        /// This is an int, not a nullable. An entry with no state set still serializes as 0.
        /// </summary>
        [DataMember(Name = "blackListState")]
        public int BlackListState {
            get { return blackListState; }
            set { this.blackListState = value; }
        }

        /// <summary>
        /// Start and end dates are held as free-form strings and passed through as-is. No format or
        /// ordering between them is checked here.
        /// </summary>
        [DataMember(Name = "blackListStartDate")]
        public string BlackListStartDate {
            get { return blackListStartDate; }
            set { this.blackListStartDate = value; }
        }

        [DataMember(Name = "blackListEndDate")]
        public string BlackListEndDate {
            get { return blackListEndDate; }
            set { this.blackListEndDate = value; }
        }

    }
}
