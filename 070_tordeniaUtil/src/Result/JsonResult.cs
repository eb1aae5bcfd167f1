/*
 * Base for result types that render themselves as a Newtonsoft JObject.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace tordenia.Util.Result
{
    [DataContractAttribute]
    public abstract class JsonResult
    {
        public abstract JObject ToJObject();
    }
}
