/*
 * Answers a booking-add POST whose JSON body carries a 3DES-encrypted "data" field. The field is
 * decrypted with the configured key and IV, parsed as a booking, passed to
 * BRIROTIAService.BookingAdd, and the serialized result is returned. Any failure returns resCode
 * "-1" with the exception message.
 */
using tordenia.os.Custom.BRIROTIA;
using tordenia.os.Util;
using Newtonsoft.Json.Linq;
using System;
using System.Net.Http;
using System.Web.Http;

namespace tordenia.WSConsole.Controllers
{
    /// <summary>
    /// Method：POST
    /// </summary>
    public class BRIROTIABookingAddController : ApiController
    {
        BRIROTIAService service = ObjectFactory.GetService<BRIROTIAService>();

        [HttpPost]
        public string Post(HttpRequestMessage req)
        {
            try
            {
                string jsonString = Request.Content.ReadAsStringAsync().Result;
                string enStr = JObject.Parse(jsonString)["data"].ToString();
                string json = SecurityUtil.DecryptBy3Des(enStr, BRIROTIAConfig.Key, BRIROTIAConfig.IV);

                // Everything after the last closing brace is cut off, so decrypted text of "{...}"
                // followed by padding becomes valid JSON. Text with no brace at all becomes empty.
                int index = json.LastIndexOf("}");
                if (index < json.Length - 1)
                {
                    json = json.Remove(index + 1);
                }

                Logger.GetRoot().Info("API request -> BookingAdd: " + json);
                BookingAddReqModel bookingAdd = ObjectFactory.JsonDeserialize<BookingAddReqModel>(json);

                ResModel<BookingAddResModel> res = service.BookingAdd(bookingAdd);
                string str = ObjectFactory.JsonSerialize(res);
                Logger.GetRoot().Info("API response -> BookingAdd: " + str);
                return str;
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("API error -> BookingAdd", ex);
                return ObjectFactory.JsonSerialize<BaseResModel>(new BaseResModel { resCode = "-1", resMsg = ex.Message });
            }
        }
    }
}
