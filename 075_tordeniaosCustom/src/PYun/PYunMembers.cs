using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json.Linq;
using tordenia.os.Util;
using HttpPostData = TordeNia.Common.HttpPostData;

namespace tordenia.os.Custom
{
    /// <summary>
    /// Controller direction as ControllerModel.InOutFlag holds it: the tree's callers take 1 as the entrance (入口).
    /// </summary>
    public static class InOutStatus
    {
        public const int IN = 1;
    }
}

namespace tordenia.os.Custom.PYun
{
    /// <summary>
    /// Members the PYun upload calls and its classes lack (written from its callers; C# extension members, so the calls
    /// stand as written).
    /// </summary>
    public static class PYunMembers
    {
        extension(PYunUtil)
        {
            /// <summary>
            /// "parkId-localNo" cut to 32 characters at the end of parkId: the rule QzzhafptUtil.GenerateDeviceID holds
            /// for the same video-device id.
            /// </summary>
            public static string GenerateDeviceID(string parkId, string localNo)
            {
                if (parkId.Length + 1 + localNo.Length > 32)
                    return string.Format("{0}-{1}", parkId.Substring(0, 31 - localNo.Length), localNo);
                return string.Format("{0}-{1}", parkId, localNo);
            }
        }

        extension(ImageConvertUtil)
        {
            /// <summary>
            /// The file's bytes.
            /// </summary>
            public static byte[] FileToBytes(string fileName)
            {
                return File.ReadAllBytes(fileName);
            }
        }

        extension(ObjectFactory)
        {
            /// <summary>
            /// The JSON object's fields as multipart fields, in order: a field named in fileFields with a value is sent
            /// as the file at that path (Type 1), every other field as text (null as empty). The second argument (PYun
            /// passes false) is told by no caller and changes nothing here.
            /// </summary>
            public static List<HttpPostData> ConvertToHttpPostData(JObject data, bool flag, string[] fileFields)
            {
                var list = new List<HttpPostData>();
                foreach (JProperty p in data.Properties())
                {
                    string value = p.Value.Type == JTokenType.Null ? "" : p.Value.ToString();
                    bool file = fileFields != null && System.Array.IndexOf(fileFields, p.Name) >= 0 && value != "";
                    list.Add(new HttpPostData { Type = file ? 1 : 0, Prop = p.Name, Value = value });
                }
                return list;
            }
        }
    }
}
