/*
 * Data-contract classes that mirror the JSON of the parking config query response, namely the
 * response node, its interface entry and the sign. A small helper deserializes a JSON string into
 * the runtime type of a sample object with DataContractJsonSerializer.
 */
using System.Text;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

namespace tordenia.AlipayServices.Parking
{
    [DataContract]
    public class ISVConfigQuery
    {
        [DataMember]
        public alipay_eco_mycar_parking_config_query_responseEntity alipay_eco_mycar_parking_config_query_response
        { get; set; }

        [DataMember]
        public SignEntity sign
        { get; set; }
    }


    [DataContract]
    public class alipay_eco_mycar_parking_config_query_responseEntity
    {
        [DataMember]
        public string code
        { set; get; }

        [DataMember]
        public string msg
        { set; get; }

        /// <summary>
        /// A plain field, not a property, marked for serialization. DataContractJsonSerializer
        /// builds objects without running constructors or field initializers, so after
        /// deserialization this is null, not "", when the key is missing.
        /// </summary>
        [DataMember]
        public string account_no = "";

        /// <summary>
        /// 商户名称 
        /// </summary>
        [DataMember]
        public string merchant_name
        { set; get; }


        /// <summary>
        /// 商户服务电话
        /// </summary>
        [DataMember]
        public string merchant_service_phone
        { set; get; }

        /// <summary>
        /// 接口信息列表 
        /// </summary>
        [DataMember]
        public interface_info_list interface_info_list
        { set; get; }
    }
    [DataContract]
    public class interface_info_list
    {
        /// <summary>
        /// 接口名称 
        /// </summary>
        [DataMember]
        public string interface_name
        { set; get; }

        /// <summary>
        /// 接口类型 
        /// </summary>
        [DataMember]
        public string interface_type
        { set; get; }

        /// <summary>
        /// 接口地址 
        /// </summary>
        [DataMember]
        public string interface_url
        { set; get; }

    }

    [DataContract]
    public class SignEntity
    {
        [DataMember]
        public string sign
        { set; get; }
    }


    /// <summary>
    /// Stateless helper; its single method does not depend on the Alipay types above.
    /// </summary>
    public class JsonTools
    {
        /// <summary>
        /// obj serves only to supply the target type and is not filled in; the caller must cast the
        /// returned object, and a null obj throws on GetType. The string is read as UTF-8 bytes.
        /// </summary>
        public static object JsonToObject(string jsonstring, object obj)
        {
            DataContractJsonSerializer json =
                new DataContractJsonSerializer(obj.GetType());

            MemoryStream stream =
                new MemoryStream(System.Text.Encoding.UTF8.GetBytes(jsonstring));
            return json.ReadObject(stream);
        }
    }
}
