/*
 * Posts seven kinds of parking-site records to separate HTTP endpoints and parses each JSON reply.
 * Every public method runs the same steps in the same order: call SetSign on the model, serialize
 * it with Json.NET, log the JSON under a label naming the record kind, POST it as an
 * application/json body to that kind's address in AltevikConfig, then deserialize the reply body.
 * Each call builds its own RestClient and request and blocks until the reply arrives, so calls
 * share no state. Picture info and picture data replies are read into their own result types, and
 * the other five use AltevikResult.
 */
using tordenia.os.Util;
using Newtonsoft.Json;
using RestSharp;

namespace tordenia.os.Custom.Altevik
{
    public class AltevikBusiness : AltevikService
    {
        public AltevikResult UploadParkingInfo(ParkingInfo model)
        {
            // SetSign runs before serialization, so whatever it sets on the model appears in both
            // the logged and the posted JSON; moving it after SerializeObject would send the model
            // without it.
            model.SetSign();
            string json = JsonConvert.SerializeObject(model);
            Logger.GetRoot().Info(string.Format("场区基本信息[{0}]", json));
            var client = new RestClient(AltevikConfig.ParkingInfoAddr);
            // A timeout of -1 is passed to the underlying web request as an infinite wait, so a
            // silent server blocks the calling thread until the connection itself fails.
            client.Timeout = -1;
            var request = new RestRequest(Method.POST);
            request.AddHeader("Content-Type", "application/json");
            // With ParameterType.RequestBody, the first argument is the content type and the
            // second is the raw body, so the serialized string is sent as it is rather than
            // form-encoded.
            request.AddParameter("application/json", json, ParameterType.RequestBody);
            // Execute reports transport errors through the response instead of throwing, and the
            // status code is not checked here, so any error body goes straight to the parser
            // below.
            IRestResponse response = client.Execute(request);
            // An empty body, as on a failed connection, makes DeserializeObject return null, and a
            // body that is not JSON throws, so callers may receive either null or an exception.
            return JsonConvert.DeserializeObject<AltevikResult>(response.Content);
        }

        public AltevikResult UploadPassagesInfo(PassagesInfo model)
        {
            model.SetSign();
            string json = JsonConvert.SerializeObject(model);
            Logger.GetRoot().Info(string.Format("通道基本信息[{0}]", json));
            var client = new RestClient(AltevikConfig.PassagesInfoAddr);
            client.Timeout = -1;
            var request = new RestRequest(Method.POST);
            request.AddHeader("Content-Type", "application/json");
            request.AddParameter("application/json", json, ParameterType.RequestBody);
            IRestResponse response = client.Execute(request);
            return JsonConvert.DeserializeObject<AltevikResult>(response.Content);
        }

        public AltevikResult UploadCarInOutInfo(CarInOutInfo model)
        {
            model.SetSign();
            string json = JsonConvert.SerializeObject(model);
            Logger.GetRoot().Info(string.Format("车辆进出场信息[{0}]", json));
            var client = new RestClient(AltevikConfig.CarInOutInfoAddr);
            client.Timeout = -1;
            var request = new RestRequest(Method.POST);
            request.AddHeader("Content-Type", "application/json");
            request.AddParameter("application/json", json, ParameterType.RequestBody);
            IRestResponse response = client.Execute(request);
            return JsonConvert.DeserializeObject<AltevikResult>(response.Content);
        }
        /// <summary>
        /// Returns AltevikFileInfoResult rather than AltevikResult; the picture info and picture data
        /// calls each parse their own reply type.
        /// </summary>
        public AltevikFileInfoResult UploadPicInfo(PicInfo model)
        {
            model.SetSign();
            string json = JsonConvert.SerializeObject(model);
            Logger.GetRoot().Info(string.Format("车辆进出图片信息[{0}]", json));
            var client = new RestClient(AltevikConfig.PicInfoAddr);
            client.Timeout = -1;
            var request = new RestRequest(Method.POST);
            request.AddHeader("Content-Type", "application/json");
            request.AddParameter("application/json", json, ParameterType.RequestBody);
            IRestResponse response = client.Execute(request);
            return JsonConvert.DeserializeObject<AltevikFileInfoResult>(response.Content);
        }

        public AltevikFileDataResult UploadPicData(PicData model)
        {
            model.SetSign();
            string json = JsonConvert.SerializeObject(model);
            Logger.GetRoot().Info(string.Format("车辆进出图片数据[{0}]", json));
            var client = new RestClient(AltevikConfig.PicDataAddr);
            client.Timeout = -1;
            var request = new RestRequest(Method.POST);
            request.AddHeader("Content-Type", "application/json");
            request.AddParameter("application/json", json, ParameterType.RequestBody);
            IRestResponse response = client.Execute(request);
            // The reply is read as AltevikFileDataResult; if the JSON lacks some of its fields,
            // Json.NET leaves those fields at their defaults instead of failing.
            return JsonConvert.DeserializeObject<AltevikFileDataResult>(response.Content);
        }

        public AltevikResult UploadParkingLot(ParkingLot model)
        {
            model.SetSign();
            string json = JsonConvert.SerializeObject(model);
            Logger.GetRoot().Info(string.Format("剩余泊位数信息[{0}]", json));
            var client = new RestClient(AltevikConfig.ParkingLotAddr);
            client.Timeout = -1;
            var request = new RestRequest(Method.POST);
            request.AddHeader("Content-Type", "application/json");
            request.AddParameter("application/json", json, ParameterType.RequestBody);
            IRestResponse response = client.Execute(request);
            return JsonConvert.DeserializeObject<AltevikResult>(response.Content);
        }
        public AltevikResult UploadParkingHeart(ParkingHeart model)
        {
            model.SetSign();
            string json = JsonConvert.SerializeObject(model);
            Logger.GetRoot().Info(string.Format("心跳信息[{0}]", json));
            var client = new RestClient(AltevikConfig.ParkingHeartAddr);
            client.Timeout = -1;
            var request = new RestRequest(Method.POST);
            request.AddHeader("Content-Type", "application/json");
            request.AddParameter("application/json", json, ParameterType.RequestBody);
            IRestResponse response = client.Execute(request);
            return JsonConvert.DeserializeObject<AltevikResult>(response.Content);
        }
    }
}
