/*
 * Holds the reply to a NuoNuo SDK red-invoice confirmation save, with the fields bound by the
 * names code, describe and result.
 */
using Newtonsoft.Json;
using System.Runtime.Serialization;
namespace tordenia.os.CATone.Invoice.NuoNuoSdk
{
  [DataContract]
    public class NuoNuoSdkSaveInvoiceRedConfirmResponse
  {
      [DataMember(Name="code")]
      public string Code { get; set; }
      
      [DataMember(Name = "describe")]
      public string Describe { get; set; }
      [DataMember(Name="result")]
      public string Result { get; set; }
      public NuoNuoSdkSaveInvoiceRedConfirmResponse()
      {

      }
      /// <summary>
      /// Builds a reply in code from a code and message. Result is left null.
      /// </summary>
      public NuoNuoSdkSaveInvoiceRedConfirmResponse(string code, string message)
      {
          this.Code = code;
          this.Describe = message;
      }
  }
}
