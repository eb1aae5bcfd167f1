/*
 * Models the platform's reply to a UID push. Status and error code come from ZenrerioWSResult,
 * data holds a result array, and each entry carries one UID plus a success flag that is kept
 * outside the contract.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Zenrerio
{
    /// <summary>
    /// 杭州城市大脑平台推送UID结果
    /// </summary>
    [DataContract()]
    public class ZenrerioDownUIDWSResult : ZenrerioWSResult
    {
        /// <summary>
        /// 判断成功
        /// </summary>
        public const string STATUS_SUCCESS = "success";

        /// <summary>
        /// 判断失败
        /// </summary>
        public const string STATUS_FAILED = "fail";


        /// <summary>
        /// Serialized under key data; it stays null when a reply carries no data block.
        /// </summary>
        private ZenrerioDownUIDWSResultData _data;
        [DataMember(Name = "data")]
        public ZenrerioDownUIDWSResultData Data
        {
            get
            {
                return this._data;
            }
            set
            {
                this._data = value;
            }
        }


        /// <summary>
        /// 构建记录
        /// </summary>
        public ZenrerioDownUIDWSResult()
        {
        }

        /// <summary>
        /// 构造记录
        /// </summary>
        /// <param name="status">状态</param>
        /// <param name="errorCode">错误代码</param>
        public ZenrerioDownUIDWSResult(string status, string errorCode)
        {
            // Both values are set through base-class members, so they serialize under whatever
            // keys ZenrerioWSResult gives them.
            this.Status = status;
            this.ErrorCode = errorCode;
        }
    }


    /// <summary>
    /// 杭州城市大脑平台推送UID结果中的data块
    /// </summary>
    [DataContract()]
    public class ZenrerioDownUIDWSResultData
    {
        /// <summary>
        /// 检测结果
        /// </summary>
        private ZenrerioDownUIDWSResultDataUID[] _result;
        /// <summary>
        /// Keyed as result; each element maps one object with a UID field, and the array is null
        /// when the key is absent.
        /// </summary>
        [DataMember(Name = "result")]
        public ZenrerioDownUIDWSResultDataUID[] Result
        {
            get
            {
                return this._result;
            }
            set
            {
                this._result = value;
            }
        }
    }


    /// <summary>
    /// 杭州城市大脑平台推送UID结果
    /// </summary>
    [DataContract()]
    public class ZenrerioDownUIDWSResultDataUID
    {
        /// <summary>
        /// UID
        /// </summary>
        private string _uid;
        /// <summary>
        /// The key is upper-case UID, matching the property name rather than the camel-case keys of
        /// the other types.
        /// </summary>
        [DataMember(Name = "UID")]
        public string UID
        {
            get
            {
                return this._uid;
            }
            set
            {
                this._uid = value;
            }
        }

        /// <summary>
        /// CheckSuccess has no DataMember attribute, so data-contract serialization neither reads
        /// nor writes it; it is set only in code.
        /// </summary>
        private bool _checkSuccess;
        /// <summary>
        /// 检查UID结果
        /// </summary>
        public bool CheckSuccess
        {
            get
            {
                return this._checkSuccess;
            }
            set
            {
                this._checkSuccess = value;
            }
        }
    }
}
