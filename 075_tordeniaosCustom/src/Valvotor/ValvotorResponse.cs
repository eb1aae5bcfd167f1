/*
 * Holds a Valvotor reply, with its code, message and data serialized as resCode, resMsg and
 * resData. The two-argument constructor sets only the code and message, so ResData stays null.
 */
namespace tordenia.os.Custom.Valvotor
{
  using System.Web;
  using System.Runtime.Serialization;
  using Newtonsoft.Json;

  [DataContract]
  public class ValvotorResponse
  {
    [DataMember(Name = "resCode")]
    public string ResCode { get; set; }
    [DataMember(Name = "resMsg")]
    public string ResMsg { get; set; }
    [DataMember(Name = "resData")]
    public string ResData { get; set; }
    public ValvotorResponse() { }
    public ValvotorResponse(string code, string msg)
    {
      this.ResCode = code;
      this.ResMsg = msg;
    }
  }
}
