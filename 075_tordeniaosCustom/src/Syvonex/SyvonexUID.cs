/*
 * Data contracts for the DownUID reply. SyvonexUID carries resultCode and msg, plus a data object
 * whose result array lists the UID entries. Each entry pairs a UID string with a CheckSuccess flag
 * that exists only in memory.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Syvonex
{
    [DataContract]
    public class SyvonexUID
    {
        private SyvonexDownUIDWSResultData _data;
        /// <summary>
        /// 业务数据
        /// </summary>
        [DataMember(Name = "data")]
        public SyvonexDownUIDWSResultData Data
        {
            get { return _data; }
            set { _data = value; }
        }


        private string _resultCode;
        /// <summary>
        /// 返回码
        /// </summary>
        [DataMember(Name = "resultCode")]
        public string ResultCode
        {
            get { return _resultCode; }
            set { _resultCode = value; }
        }

        private string _msg;
        /// <summary>
        /// 描述
        /// </summary>
        [DataMember(Name = "msg")]
        public string Msg
        {
            get { return _msg; }
            set { _msg = value; }
        }

        public SyvonexUID():base()
        {

        }
        /// <summary>
        /// Sets only the code and the message. Data stays null, so a reply built this way has no
        /// UID list.
        /// </summary>
        public SyvonexUID(string code, string msg)
            : base()
        {
            ResultCode = code;
            Msg = msg;
        }
    }


    [DataContract]
    public class SyvonexDownUIDWSResultData
    {
        /// <summary>
        /// When the reply has no "result" key, deserialization leaves this array null. Callers must
        /// check it before iterating.
        /// </summary>
        private SyvonexDownUIDWSResultDataUID[] _result;

        /// <summary>
        /// UID列表
        /// </summary>
         [DataMember(Name = "result")]
        public SyvonexDownUIDWSResultDataUID[] Result
        {
            get { return _result; }
            set { _result = value; }
        }

         public SyvonexDownUIDWSResultData()
        { 
        }
    }

    [DataContract]
    public class SyvonexDownUIDWSResultDataUID
    {
        private string _uid;

        /// <summary>
        /// UID
        /// </summary>
        [DataMember(Name = "UID")]
        public string UID
        {
            get { return _uid; }
            set { _uid = value; }
        }

        /// <summary>
        /// CheckSuccess has no DataMember attribute, so data-contract serialization neither writes
        /// nor reads it. It starts as false on every deserialized entry.
        /// </summary>
        private bool _checkSuccess;

        public bool CheckSuccess
        {
            get { return _checkSuccess; }
            set { _checkSuccess = value; }
        }

        public SyvonexDownUIDWSResultDataUID()
        { 
        }
    }
}
