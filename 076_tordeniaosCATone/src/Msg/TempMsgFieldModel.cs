/*
 * Data contract that adds a template number, a field name and a keyword on top of whatever
 * ResultData carries. Its DataMember attributes give no Name, so the property names are the wire
 * keys.
 */
using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.CATone.Msg
{
    [DataContract]
    public class TempMsgFieldModel : ResultData
    {
        /// <summary>
        /// 模板编号
        /// </summary>
        [DataMember]
        public int TempID{ get; set; }

        /// <summary>
        /// 字段名
        /// </summary>
        [DataMember]
        public string FieldName{ get; set; }

        /// <summary>
        /// 俊息代码
        /// </summary>
        [DataMember]
        public string Keyword{ get; set; }
    }
}
