/*
 * Wraps a JSON-RPC style platform API for residential communities, covering dictionaries,
 * villages, persons, cards, entrances, cars, parking, snap hosts and alarm hosts. Each public
 * method builds a JsonRpcRequest with a method name and parameters, picks one of the endpoint URLs
 * held in the fields, and calls GetResultOBJ. GetResultOBJ calls GetResponse, which posts the
 * serialized request as a multipart form with the configured key and any picture payloads, then
 * turns the reply text into a typed JsonRpcResponse by trying several reply shapes in turn. Event
 * uploads turn a file path or base64 string into a named picture field and rewrite the request's
 * picture property to that name before sending. Heartbeat and some event methods reduce the
 * platform reply to "success" or "failed", depending on configuration switches.
 */
using System;
using System.Collections.Generic;
using tordenia.os.Custom.RalraVia.Alarm;
using tordenia.os.Custom.RalraVia.Car;
using tordenia.os.Custom.RalraVia.Card;
using tordenia.os.Custom.RalraVia.Entrance;
using tordenia.os.Custom.RalraVia.Parking;
using tordenia.os.Custom.RalraVia.Person;
using tordenia.os.Custom.RalraVia.Snap;
using tordenia.os.Custom.RalraVia.Village;
using tordenia.os.Util;
using log4net;
using Newtonsoft.Json;
using HttpPostData = TordeNia.Common.HttpPostData;


namespace tordenia.os.Custom.RalraVia
{
    /// <summary>
    /// The endpoint URLs are instance fields built when an object is created, while the key and
    /// park ID are static and are read from RalraViaConfig once, when the type is initialised.
    /// </summary>
    public class RalraViaBusiness : RalraViaService
    {
        /// <summary>
        /// ApiAddress and the path segment are joined with no separator logic, so an ApiAddress
        /// that already ends in a slash produces a double slash before "basic".
        /// </summary>
        private readonly string basicUrl = string.Format("{0}{1}", RalraViaConfig.ApiAddress, "/basic/");
        /// <summary>
        /// Target for the village list, building and house queries in region 1.
        /// </summary>
        private readonly string villagePath = string.Format("{0}{1}", RalraViaConfig.ApiAddress, "/village/");
        /// <summary>
        /// Target for person code tables, person-house relations, person update and getInfo.
        /// </summary>
        private readonly string personUrl = string.Format("{0}{1}", RalraViaConfig.ApiAddress, "/person/");
        /// <summary>
        /// Besides card calls, this endpoint also serves every region, road, police station, GIS
        /// and data source dictionary query in region 0.
        /// </summary>
        private readonly string cardUrl = string.Format("{0}{1}", RalraViaConfig.ApiAddress, "/share/card/");
        /// <summary>
        /// Target for entrance code tables, entrance heartbeats and entrance pass events.
        /// </summary>
        private readonly string entranceUrl = string.Format("{0}{1}", RalraViaConfig.ApiAddress, "/device/entrance/");
        /// <summary>
        /// Target for the car type, plate type, plate colour and plate update calls.
        /// </summary>
        private readonly string carUrl = string.Format("{0}{1}", RalraViaConfig.ApiAddress, "/share/car/");
        /// <summary>
        /// Target for parking event codes, parking heartbeats and parking events with their
        /// pictures.
        /// </summary>
        private readonly string parkingUrl = string.Format("{0}{1}", RalraViaConfig.ApiAddress, "/device/parking/");
        /// <summary>
        /// Target for snap type codes, snap events, snap heartbeats, event lookup and the device
        /// list.
        /// </summary>
        private readonly string snapUrl = string.Format("{0}{1}", RalraViaConfig.ApiAddress, "/device/snap/");
        /// <summary>
        /// Target for alarm system and event codes, alarm heartbeats and alarm events.
        /// </summary>
        private readonly string alarmUrl = string.Format("{0}{1}", RalraViaConfig.ApiAddress, "/device/alarm/");
        /// <summary>
        /// Sent as the form field "key" with every request GetResponse makes, and shared by all
        /// instances.
        /// </summary>
        private static readonly string _key = RalraViaConfig.ApiKey;
        private static readonly string _clientID = RalraViaConfig.ParkID;
        #region 公共
        /// <summary>
        /// 请求api接口并获取返回结果
        /// </summary>
        /// <typeparam name="TP">Params的数据类型</typeparam>
        /// <param name="url"></param>
        /// <param name="request"></param>
        /// <returns></returns>
        public string GetResponse<TP>(string url, JsonRpcRequest<TP> request, Dictionary<string,string> postKeyValue=null,bool isBase64Data=false)
        {
            // Overwrites the Id on the caller's request object before serialization, so the JSON
            // and the log carry a fresh Id. Reusing one request object for several calls gives it
            // a new Id each time.
            request.Id = ObjectFactory.GenerateRequestSn();  // 每一次请求的唯一id
            // The whole request, Params included, is serialized only here. Any change a caller
            // makes to its Params object before calling GetResultOBJ, such as the picture-name
            // rewrites in the event methods, is therefore part of the sent JSON.
            string requestData = JsonConvert.SerializeObject(request);
            List<HttpPostData> list = new List<HttpPostData>();
            Logger.GetRoot().Info(string.Format("发送参数:requestData={0},url={1}", ObjectFactory.JsonSerialize(request), url));

            #region 传入根节点key和数据
            // The form is built in a fixed order: the "key" text field, the "json" text field,
            // then one field per picture entry.
            HttpPostData keyField = new HttpPostData();
            keyField.Type = HttpPostDataType.text;
            keyField.Prop = "key";
            keyField.Value = _key;
            list.Add(keyField);
            HttpPostData jsonField = new HttpPostData();
            jsonField.Type = HttpPostDataType.text;
            jsonField.Prop = "json";
            jsonField.Value = requestData;
            list.Add(jsonField);
            // When no dictionary is passed, or it is empty, the form holds only the two text
            // fields.
            if (postKeyValue != null)
            {
                foreach(var k in postKeyValue.Keys)
                {
                    HttpPostData fileField = new HttpPostData();
                    // A single flag sets the type of every picture field in one call. The event
                    // methods pass true, and their values have the form "name;base64data".
                    fileField.Type = isBase64Data ? HttpPostDataType.base64File : HttpPostDataType.file;
                    fileField.Prop = k;
                    // The dictionary value is sent exactly as given, so the caller is responsible
                    // for building the "name;payload" string.
                    fileField.Value = postKeyValue[k];
                    list.Add(fileField);
                }
            }
            #endregion
            // The POST goes out through HttpHelper. Whatever comes back, including null, is passed
            // on to GetResponseString, and the text it returns becomes this method's result.
            System.Net.HttpWebResponse webResponse = HttpHelper.CreatePostHttpResponse4File(url, list, 6000);
            // A null response is only logged here with the method, URL and request Id. No
            // exception is raised at this point.
            if(webResponse == null)
            {
                Logger.GetRoot().Info(string.Format("CreatePostHttpResponse4File:method={0},HttpWebResponse=null,url={1},id={2}", 
                    request.Method, url, request.Id));
            }
            return HttpHelper.GetResponseString(webResponse);
        }
        /// <summary>
        /// 请求api接口并获取返回结果
        /// </summary>
        /// <typeparam name="TResult">Result的数据类型</typeparam>
        /// <typeparam name="TP">Params的数据类型</typeparam>
        /// <param name="url"></param>
        /// <param name="request"></param>
        /// <returns></returns>
        public JsonRpcResponse<TResult> GetResultOBJ<TResult, TP>(string url, JsonRpcRequest<TP> request, Dictionary<string, string> postKeyValue = null, bool isBase64File = false)
            where TResult : class
        {
            // Created up front so that every fallback branch below has an object to put its Error
            // or Result into.
            JsonRpcResponse<TResult> response = new JsonRpcResponse<TResult>();
            // Declared outside the try so the catch blocks can re-parse the same reply text in
            // other shapes.
            string result = null;
            try
            {
                result = GetResponse(url, request, postKeyValue, isBase64File);
                Logger.GetRoot().Info(string.Format("接收到数据:method={0},result={1},url={2},id={3}", 
                    request.Method, result, url, response.Id));
                // A null, empty or whitespace-only reply counts as "no answer from the server" and
                // gets error code 1, not the code 2 used for parse failures.
                if (!string.IsNullOrWhiteSpace(result))
                {
                    // On success the pre-created object is replaced by the deserialized one, so
                    // Id, JsonRpc, Result and Error all come from the reply.
                    response = ObjectFactory.JsonDeserialize<JsonRpcResponse<TResult>>(result);
                }
                else
                {
                    response.Error = new JsonRpcErrorData { code = 1, message = "服务器无应答" };
                    Logger.GetRoot().Error(string.Format("请求失败：{0}。method={1},url={2},id={3}", response.Error.message, 
                        request.Method,  url, request.Id));
                }
            }
            catch (System.Runtime.Serialization.SerializationException ex)
            {
                #region 平台返回错误对象
                // Second attempt, reached when the typed parse throws SerializationException: the
                // same text is read as a reply whose Result holds error data, and that data
                // becomes this response's Error.
                try
                {
                    var obj = ObjectFactory.JsonDeserialize<JsonRpcResponse<JsonRpcErrorData>>(result);
                    // The text may parse in this shape without a Result. In that case a generic
                    // code 2 error is built from the first parse exception's message.
                    if (obj!=null && obj.Result!=null)
                    {
                        response.Error = obj.Result;
                    }
                    else
                    {
                        response.Error = new JsonRpcErrorData { code = 2, message = "请求失败" };
                        // Replaces the message on the line above, so the final text combines
                        // "request failed" with the exception message from the typed parse.
                        response.Error.message = string.Format("请求失败:{0}", ex.Message);
                    }
                }
                catch(System.Runtime.Serialization.SerializationException)
                {
                    #region 平台返回结果对象
                    // Third attempt: the text is read as a reply whose Result carries a Success
                    // flag.
                    try
                    {
                        var obj = ObjectFactory.JsonDeserialize<JsonRpcResponse<JsonRpcResultData>>(result);
                        if(obj!=null && obj.Result!=null && obj.Result.Success)
                        {
                            // "as TResult" yields the string only when TResult is string or
                            // object. For any other result class Result becomes null, and callers
                            // must rely on Error alone. For example, the GetResultOBJ<string, ...>
                            // calls get "success".
                            response.Result = "success" as TResult;
                        }
                        else
                        {
                            response.Result = "failed" as TResult;
                            // The platform reported no success and gave no reason, so a generic
                            // code 2 error is set next to the "failed" result.
                            response.Error = new JsonRpcErrorData { code = 2, message = "请求失败，但平台未返回具体失败原因" };
                            response.Error.message = "请求失败，但平台未返回具体失败原因";
                        }
                    }
                    catch(System.Runtime.Serialization.SerializationException)
                    {
                        // All three shapes failed. The message uses ex, the exception from the
                        // first typed parse, not the later ones.
                        response.Error = new JsonRpcErrorData { code = 2, message = "解析结果异常" };
                        response.Error.message = string.Format("解析结果异常:{0}", ex.Message);
                        Logger.GetRoot().Error(string.Format("解析结果异常：获取结果{0}失败.method={0},url={1},id={2}",
                            request.Method, url, request.Id), ex);
                    }
                    #endregion
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Catches everything else, such as a failure inside GetResponse or a
                // non-serialization parse error, and turns it into a code 2 error carrying the
                // exception message.
                response.Error = new JsonRpcErrorData { code = 2, message = "解析结果异常" };
                response.Error.message = string.Format("解析结果异常:{0}", ex.Message);
                Logger.GetRoot().Error(string.Format("解析结果异常：获取结果{0}失败.method={0},url={1},id={2}",
                            request.Method, url, request.Id), ex);
            }
            // Callers detect failure through Error. Result can still be set in the third fallback,
            // for example to "failed".
            return response;
        }
        #endregion

        #region  0 字典库（共用)

        /// <summary>
        /// 获取省级行政区划代码表
        /// </summary>
        /// <returns></returns>
        public JsonRpcResponse<GetProvinceCodeResult> GetProvinceCode()
        {
            // No Params are set. Only the method name is sent, to the card endpoint.
            var request = new JsonRpcRequest<object>();
            request.Method = "getProvinceCode";
            var result = GetResultOBJ<GetProvinceCodeResult, object>(cardUrl, request);
            return result;
        }

        /// <summary>
        /// 获取市级行政区划代码表
        /// </summary>
        /// <param name="code">省级行政区划代码</param>
        /// <returns></returns>
        public JsonRpcResponse<GetCityCodeResult> GetCityCode(long code)
        {
            // Same pattern as the other dictionary lookups: an anonymous object whose single
            // property is serialized under the name "code".
            var request = new JsonRpcRequest<object>();
            request.Method = "getCityCode";
            // Newtonsoft takes the property name from the variable, so the JSON params read
            // {"code": value} with the province code as a number.
            request.Params = new { code };
            var result = GetResultOBJ<GetCityCodeResult, object>(cardUrl, request);
            return result;
        }

        /// <summary>
        /// 获取区级行政区划代码表
        /// </summary>
        /// <param name="code">市级行政区划代码</param>
        /// <returns></returns>
        public JsonRpcResponse<GetDistrictCodeResult> GetDistrictCode(long code)
        {
            var request = new JsonRpcRequest<object>();
            request.Method = "getDistrictCode";
            // The city code from GetCityCode is the parent key for this lookup.
            request.Params = new { code };
            var result = GetResultOBJ<GetDistrictCodeResult, object>(cardUrl, request);
            return result;
        }

        /// <summary>
        /// 获取街道级行政区划代码表
        /// </summary>
        /// <param name="code">区级行政区划代码</param>
        /// <returns></returns>
        public JsonRpcResponse<GetStreetCodeResult> GetStreetCode(long code)
        {
            var request = new JsonRpcRequest<object>();
            request.Method = "getStreetCode";
            // The district code from GetDistrictCode is the parent key here.
            request.Params = new { code };
            var result = GetResultOBJ<GetStreetCodeResult, object>(cardUrl, request);
            return result;
        }

        /// <summary>
        /// 获取道路代码表
        /// </summary>
        /// <param name="name">道路名称</param>
        /// <param name="pinyin">拼音查询首字母</param>
        /// <returns></returns>
        public JsonRpcResponse<GetRoadCodeResult> GetRoadCode(string name, string pinyin)
        {
            var request = new JsonRpcRequest<object>();
            request.Method = "getRoadCode";
            // Both filters go in one params object as "name" and "pinyin", exactly as passed.
            request.Params = new { name, pinyin };
            var result = GetResultOBJ<GetRoadCodeResult, object>(cardUrl, request);
            return result;
        }

        /// <summary>
        /// 获取派出所代码表
        /// </summary>
        /// <param name="code">街道级行政区划代码</param>
        /// <returns></returns>
        public JsonRpcResponse<GetPoliceStationCodeResult> GetPoliceStationCode(long code)
        {
            var request = new JsonRpcRequest<object>();
            request.Method = "getPoliceStationCode";
            // Takes the street-level code and returns the police stations under it.
            request.Params = new { code };
            var result = GetResultOBJ<GetPoliceStationCodeResult, object>(cardUrl, request);
            return result;
        }

        /// <summary>
        /// 获取派出所单位信息
        /// </summary>
        /// <param name="code">19级派出所代码</param>
        /// <returns></returns>
        public JsonRpcResponse<GetPoliceStationInfoResult> GetPoliceStationInfo(long code)
        {
            var request = new JsonRpcRequest<object>();
            request.Method = "getPoliceStationInfo";
            // The code is a long, sent under "code" like the region lookups.
            request.Params = new { code };
            var result = GetResultOBJ<GetPoliceStationInfoResult, object>(cardUrl, request);
            return result;
        }

        /// <summary>
        /// 获取GIS坐标类型
        /// </summary>
        /// <returns></returns>
        public JsonRpcResponse<GetGisTypeResult> GetGisType()
        {
            // Parameterless lookup posted to the card endpoint.
            var request = new JsonRpcRequest<object>();
            request.Method = "getGisType";
            var result = GetResultOBJ<GetGisTypeResult, object>(cardUrl, request);
            return result;
        }

        /// <summary>
        /// 获取数据来源
        /// </summary>
        /// <returns></returns>
        public JsonRpcResponse<GetSourceCodeResult> GetSourceCode()
        {
            // Parameterless lookup posted to the card endpoint.
            var request = new JsonRpcRequest<object>();
            request.Method = "getSourceCode";
            var result = GetResultOBJ<GetSourceCodeResult, object>(cardUrl, request);
            return result;
        }
        #endregion

        #region  1 住宅小区管理

        /// <summary>
        /// 获取小区列表
        /// </summary>
        /// <returns></returns>
        public JsonRpcResponse<GetVillageListResult> GetVillageList()
        {
            // Sends "getList" with no params to the village endpoint.
            var request = new JsonRpcRequest<object>();
            request.Method = "getList";
            var result = GetResultOBJ<GetVillageListResult, object>(villagePath, request);
            return result;
        }

        /// <summary>
        /// 获取小区楼幢列表
        /// </summary>
        public JsonRpcResponse<GetVillageBuildingResult> GetVillageBuilding(string villageCode, int pageSize, int page, string buildingNo)
        {
            // Packs the paging and filter arguments into a typed params object. Page and page size
            // are passed through unchecked, so their range is left to the platform.
            var param = new GetVillageBuildingData
            {
                VillageCode = villageCode,
                PageSize = pageSize,
                Page = page,
                BuildingNo = buildingNo
            };
            var request = new JsonRpcRequest<GetVillageBuildingData>();
            request.Method = "getBuilding";
            request.Params = param;
            var result = GetResultOBJ<GetVillageBuildingResult, GetVillageBuildingData>(villagePath, request);
            return result;
        }

        /// <summary>
        /// 获取小区房屋列表
        /// </summary>
        public JsonRpcResponse<GetVillageHouseResult> GetVillageHouse(string buildingCode, int pageSize, int page, string floor)
        {
            // Same paging shape as GetVillageBuilding, scoped by building code with an optional
            // floor filter.
            var param = new GetVillageHouseData
            {
                BuildingCode = buildingCode,
                PageSize = pageSize,
                Page = page,
                Floor = floor
            };
            var request = new JsonRpcRequest<GetVillageHouseData>();
            request.Method = "getHouse";
            request.Params = param;
            var result = GetResultOBJ<GetVillageHouseResult, GetVillageHouseData>(villagePath, request);
            return result;
        }
        #endregion

        #region  2 人员基本编码规则

        /// <summary>
        /// 获取证件类型
        /// </summary>
        /// <returns></returns>
        public JsonRpcResponse<PersonCredentialTypeCodeResult> GetCredentialTypeCode()
        {
            // The request is typed as string, but no Params are set, so only the method name
            // reaches the platform.
            var request = new JsonRpcRequest<string>();
            request.Method = "getCredentialTypeCode";
            var result = GetResultOBJ<PersonCredentialTypeCodeResult, string>(personUrl, request);
            return result;
        }

        /// <summary>
        /// 证件验证
        /// </summary>
        /// <param name="credentialNo">证件号码</param>
        /// <returns></returns>
        public JsonRpcResponse<PersonValidateCredentialResult> ValidateCredential(string credentialNo)
        {
            var request = new JsonRpcRequest<object>();
            request.Method = "validateCredential";
            // The credential number is sent as given, and the validation outcome comes from the
            // platform's reply.
            request.Params = new { credentialNo };
            var result = GetResultOBJ<PersonValidateCredentialResult, object>(personUrl, request);
            return result;
        }

        /// <summary>
        /// 获取文化程度
        /// </summary>
        /// <returns></returns>
        public JsonRpcResponse<PersonEducationCodeResult> GetEducationCode()
        {
            // Parameterless code table lookup on the person endpoint.
            var request = new JsonRpcRequest<object>();
            request.Method = "getEducationCode";
            var result = GetResultOBJ<PersonEducationCodeResult, object>(personUrl, request);
            return result;
        }

        /// <summary>
        /// 获取婚姻状况
        /// </summary>
        /// <returns></returns>
        public JsonRpcResponse<PersonMaritalStatusResult> GetMaritalStatus()
        {
            // Parameterless code table lookup on the person endpoint.
            var request = new JsonRpcRequest<object>();
            request.Method = "getMaritalStatus";
            var result = GetResultOBJ<PersonMaritalStatusResult, object>(personUrl, request);
            return result;
        }

        /// <summary>
        /// 获取国家民族
        /// </summary>
        /// <returns></returns>
        public JsonRpcResponse<PersonNationCodeResult> GetNationCode()
        {
            // Parameterless code table lookup on the person endpoint.
            var request = new JsonRpcRequest<object>();
            request.Method = "getNationCode";
            var result = GetResultOBJ<PersonNationCodeResult, object>(personUrl, request);
            return result;
        }

        /// <summary>
        /// 获取人员类型
        /// </summary>
        /// <returns></returns>
        public JsonRpcResponse<PeopleTypeCodeResult> GetPeopleTypeCode()
        {
            // Like GetCredentialTypeCode, this uses a string-typed request without Params.
            var request = new JsonRpcRequest<string>();
            request.Method = "getPeopleTypeCode";
            var result = GetResultOBJ<PeopleTypeCodeResult, string>(personUrl, request);
            return result;
        }
      
        #endregion

        #region  3 人员与房屋关系

        /// <summary>
        /// 获取人员与房屋关系
        /// </summary>
        /// <param name="data">查询条件（楼幢代码、页数、每页记录数）</param>
        /// <returns></returns>
        public JsonRpcResponse<PersonHouseGetResult> GetPersonHouse(PersonHouseGetData data)
        {
            // The caller's query object goes out unchanged as the params. The method name
            // "getHouse" is also used by the village endpoint, but this call targets the person
            // URL.
            var request = new JsonRpcRequest<PersonHouseGetData>();
            request.Method = "getHouse";
            request.Params = data;
            var result = GetResultOBJ<PersonHouseGetResult, PersonHouseGetData>(personUrl, request);
            return result;
        }

        /// <summary>
        /// 绑定人员与房屋关系
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public JsonRpcResponse<string> BindingHouse(BindingHouseData val)
        {
            // GetResultOBJ already turns most failures into Error. This catch handles whatever
            // still escapes and returns null, so callers must check for null before reading the
            // response.
            try
            {
                JsonRpcRequest<BindingHouseData> request = new JsonRpcRequest<BindingHouseData>();
                request.Method = "bindingHouse";
                request.Params = val;
                JsonRpcResponse<string> response = GetResultOBJ<string, BindingHouseData>(personUrl, request);
                return response;
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("异常：添加报警事件(alarm)失败", ex);
                // Returning null here differs from GetResultOBJ, which hands back a response
                // object with Error set.
                return null;
            }
        }

        #endregion

        #region  4 人员基本信息接口

        /// <summary>
        /// 更新人员信息
        /// </summary>
        /// <returns></returns>
        public JsonRpcResponse<PersonUpdateResult> UpdatePerson(string id, PersonData persomInfo)
        {
            // The request keeps a reference to persomInfo, not a copy, so the IDPic rewrite below
            // still reaches the JSON serialized later in GetResponse.
            var request = new JsonRpcRequest<PersonData>();
            request.Method = "update";
            request.Params = persomInfo;

            // Stays null unless the domicile record, its IDPic and PictureData are all present. In
            // that case no picture field is posted.
            Dictionary<string, string> postKeyValue = null;
            string picKey = "";
            //判断人脸照片中如果文件名中存在文件路径，仅取文件名
            if (persomInfo.Domicile != null && !string.IsNullOrEmpty(persomInfo.Domicile.IDPic)
                && !string.IsNullOrEmpty(persomInfo.PictureData))
            {
                // The field name keeps only the bare file name and always ends in .png. For
                // example, IDPic "D:\faces\p01.jpg" gives "personEvent_p01.png".
                picKey = string.Format("personEvent_{0}.png", System.IO.Path.GetFileNameWithoutExtension(persomInfo.Domicile.IDPic));
                postKeyValue = new Dictionary<string, string>();

                // PictureData is treated as base64 because isBase64Data is true below. The posted
                // value is "personEvent_p01.png;<base64>".
                string pic = string.Format("{0};{1}", picKey, persomInfo.PictureData);
                postKeyValue.Add(picKey, pic);
                // Changes the caller's object: after the call, Domicile.IDPic holds the field name
                // instead of the original path, so the JSON points at the uploaded field.
                persomInfo.Domicile.IDPic = picKey;
                
            }

            // The picture, if any, travels as a base64File field next to the JSON.
            var result = GetResultOBJ<PersonUpdateResult, PersonData>(personUrl, request,postKeyValue,true);
            return result;
        }

        /// <summary>
        /// 获取人员基本信息
        /// <para>- 不传range</para>
        /// <para>- range=basic</para>
        /// <para>- range=detailed</para>
        /// </summary>
        /// <returns></returns>
        public JsonRpcResponse<PersonGetInfoResult<object>> PersonGetInfo(PersonGetInfoParam parameter)
        {
            // A single object-typed response is returned on every path, whichever concrete shape
            // the platform reply was parsed into.
            var resultDefault = new JsonRpcResponse<PersonGetInfoResult<object>>();
            try
            {
                var request = new JsonRpcRequest<PersonGetInfoParam>();
                request.Method = "getInfo";
                request.Params = parameter;

                // Range selects the concrete personInfo type to deserialize. Any other value, for
                // example "full", matches no case: no request is sent, and resultDefault comes
                // back with null Result and Error.
                switch (parameter.Range)
                {
                    // A null Range is handled the same as "" and requests the default shape.
                    case null:
                    case "":
                        {
                            // Default shape, used when Range is null or empty.
                            var result = GetResultOBJ<PersonGetInfoResult<PersonGetInfoDefualt>, PersonGetInfoParam>(personUrl, request);
                            // The envelope fields are copied one by one because JsonRpcResponse
                            // with different type arguments are unrelated types.
                            resultDefault.Error = result.Error;
                            resultDefault.Id = result.Id;
                            resultDefault.JsonRpc = result.JsonRpc;
                            // If the platform answered with an error and Result is null, reading
                            // result.Result.personInfo throws NullReferenceException. The catch
                            // then replaces the platform's Error with code -21012 and the
                            // exception message.
                            resultDefault.Result = new PersonGetInfoResult<object> { personInfo = result.Result.personInfo };
                            break;
                        }
                    case "basic":
                        {
                            // Basic shape, requested with Range "basic".
                            var result = GetResultOBJ<PersonGetInfoResult<PersonGetInfoBasic>, PersonGetInfoParam>(personUrl, request);
                            resultDefault.Error = result.Error;
                            resultDefault.Id = result.Id;
                            resultDefault.JsonRpc = result.JsonRpc;
                            resultDefault.Result = new PersonGetInfoResult<object> { personInfo = result.Result.personInfo };
                            break;
                        }
                    case "detailed":
                        {
                            // Detailed shape, requested with Range "detailed".
                            var result = GetResultOBJ<PersonGetInfoResult<PersonGetInfoDetail>, PersonGetInfoParam>(personUrl, request);
                            resultDefault.Error = result.Error;
                            resultDefault.Id = result.Id;
                            resultDefault.JsonRpc = result.JsonRpc;
                            resultDefault.Result = new PersonGetInfoResult<object> { personInfo = result.Result.personInfo };
                            break;
                        }
                }
                
                return resultDefault;
            }
            catch (Exception ex)
            {
                // Also reached when parameter itself is null, because reading parameter.Range
                // throws.
                resultDefault.Result = null;
                resultDefault.Error = new JsonRpcErrorData { code = -21012, message = ex.Message };
                Logger.GetRoot().Error("获取人员基本信息失败." + ex.Message, ex);
                return resultDefault;
            }
        }
        #endregion

        #region  6 卡基本信息接口（门禁通行卡 - 未验证）

        /// <summary>
        /// 获取卡类型
        /// </summary>
        /// <returns></returns>
        public JsonRpcResponse<CardTypeCodeResult> GetCardTypeCode()
        {
            // Card type code table from the card endpoint.
            var request = new JsonRpcRequest<object>();
            request.Method = "getCardTypeCode";
            var result = GetResultOBJ<CardTypeCodeResult, object>(cardUrl, request);
            return result;
        }

        /// <summary>
        /// 修改卡信息
        /// </summary>
        /// <param name="id"></param>
        /// <param name="val"></param>
        /// <returns></returns>
        public JsonRpcResponse<string> UpdateCard(string id, CardUpdateData val)
        {
            // Params is set before Method, which is harmless because nothing is serialized until
            // GetResponse runs.
            var request = new JsonRpcRequest<CardUpdateData>();
            request.Params = val;
            request.Method = "updateCard";
            // The reply is read as a plain string result.
            var result = GetResultOBJ<string, CardUpdateData>(cardUrl, request);
            return result;
        }
        #endregion

        #region  7 通行记录接口（门禁上报记录）
        /// <summary>
        /// 获取认证方式
        /// </summary>
        /// <returns></returns>
        public JsonRpcResponse<PersonCertifiedTypeCodeResult> GetCertifiedTypeCode()
        {
            // Code table lookup on the entrance endpoint, as are the two that follow.
            var request = new JsonRpcRequest<object>();
            request.Method = "getCertifiedTypeCode";
            var result = GetResultOBJ<PersonCertifiedTypeCodeResult, object>(entranceUrl, request);
            return result;
        }

        /// <summary>
        /// 获取门禁通行事件类型
        /// </summary>
        /// <returns></returns>
        public JsonRpcResponse<EntranceEventCodeResult> GetEventCode_Entrance()
        {
            var request = new JsonRpcRequest<object>();
            request.Method = "getEventCode";
            var result = GetResultOBJ<EntranceEventCodeResult, object>(entranceUrl, request);
            return result;
        }
        /// <summary>
        /// 获取人员身份类别
        /// </summary>
        /// <returns></returns>
        public JsonRpcResponse<EntrancePersonTypeCodeResult> GetPersonTypeCode()
        {
            var request = new JsonRpcRequest<object>();
            request.Method = "getPersonTypeCode";
            var result = GetResultOBJ<EntrancePersonTypeCodeResult, object>(entranceUrl, request);
            return result;
        }

        /// <summary>
        /// 更新设备心跳及状态信息
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public JsonRpcResponse<string> UpdateHeart_Entrance(EntranceUpdateHeartData val)
        {
            // The same heartbeat pattern is repeated for the parking, snap and alarm endpoints.
            var request = new JsonRpcRequest<EntranceUpdateHeartData>();
            request.Method = "updateHeart";
            request.Params = val;
            JsonRpcResponse<string> response = null;
            // With HeartEventReturnType 1 the reply is read straight into a string result. Any
            // other value parses a BaseHeartEventResult and reduces it to "success" or "failed".
            if (RalraViaConfig.HeartEventReturnType==1)
            {
                response = GetResultOBJ<string, EntranceUpdateHeartData>(entranceUrl, request);
            }
            else
            {
                JsonRpcResponse<BaseHeartEventResult> platformResponse = GetResultOBJ<BaseHeartEventResult, EntranceUpdateHeartData>(entranceUrl, request);
                response = new JsonRpcResponse<string>();
                // A non-empty Datetime is the only success test. A reply with Datetime filled
                // counts as "success" even if it also carries an Error, and that Error is not
                // copied.
                if (platformResponse.Result==null || string.IsNullOrEmpty(platformResponse.Result.Datetime))
                {
                    response.Result = "failed";
                    // Only the failure branch carries the platform's Error across.
                    response.Error = platformResponse.Error;
                }
                else
                {
                    response.Result = "success";
                }
            }
            return response;
        }
        /// <summary>
        /// 添加门禁通行记录
        /// </summary>
        /// <param name="eventData"></param>
        /// <param name="eventPicData"></param>
        /// <returns></returns>
        public JsonRpcResponse<BaseAddEventResult> AddEvent_Entrance(EntranceAddEventData eventData, string eventPicData)
        {
            // The request references eventData, so the eventPic rewrite below shows up in the
            // serialized JSON.
            var request = new JsonRpcRequest<EntranceAddEventData>();
            request.Method = "addEvent";
            request.Params = eventData;

            // Stays null when no usable picture is found, and then only the JSON is posted.
            Dictionary<string, string> postKeyValue = null;
            string picKey = "";
            //判断照片是否存在，不存在则不传（）
            if (!string.IsNullOrEmpty(eventPicData))
            {
                #region 从文件中缓存
                // The string is treated as a file path if it starts with two backslashes, or has
                // ":\" or ":/" after its first character. For example, "C:\snap\a.jpg" has ":\" at
                // index 1. Any other string is taken to be base64 already and is used unchanged.
                if (eventPicData.IndexOf("\\\\") == 0 || eventPicData.IndexOf(":\\") > 0 || eventPicData.IndexOf(":/") > 0)//从文件中读取
                {
                    try
                    {
                        // A path to a missing file sets eventPicData to null, so no picture field
                        // is added and eventData.eventPic keeps its original value.
                        if (System.IO.File.Exists(eventPicData))
                        {
                            // From here on eventPicData holds the base64 text of the image file,
                            // not the path.
                            eventPicData = ImageConvertUtil.ImageToBase64String(eventPicData);
                        }
                        else
                        {
                            eventPicData = null;//表示没正确获取到数据
                        }

                    }
                    catch (Exception ex)
                    {
                        // A read or conversion error is logged, and the event is then sent without
                        // its picture instead of failing.
                        tordenia.os.Util.Logger.GetRoot().Error(string.Format("上传人脸识别记录 从图片文件名中读取base64字符串失败:{0}"
                             , eventPicData.Length > 1024 ? eventPicData.Substring(1000) : eventPicData), ex);
                        eventPicData = null;//表示没正确获取到数据
                    }
                }
                #endregion

                if (eventPicData != null)
                {
                    // The name comes from eventData.eventPic, not from eventPicData. For example,
                    // "gate_07.jpg" gives "entranceEvent_gate_07.png". A null eventPic gives
                    // "entranceEvent_.png", because GetFileNameWithoutExtension returns null and
                    // Format prints it as empty.
                    picKey = string.Format("entranceEvent_{0}.png", System.IO.Path.GetFileNameWithoutExtension(eventData.eventPic));
                    postKeyValue = new Dictionary<string, string>();
                    string pic = string.Format("{0};{1}", picKey, eventPicData);
                    postKeyValue.Add(picKey, pic);
                    // Rewriting eventPic to the field name lets the JSON refer to the uploaded
                    // field.
                    eventData.eventPic = picKey;
                }
            }
 

            // Posts the JSON plus the optional base64 picture field, and returns the platform's
            // typed event result unchanged.
            var result = GetResultOBJ<BaseAddEventResult, EntranceAddEventData>(entranceUrl, request, postKeyValue, true);
            return result;
        }
        #endregion

        #region  8 车辆基本信息接口

        /// <summary>
        /// 获取车辆类型
        /// </summary>
        /// <returns></returns>
        public JsonRpcResponse<CardTypeCodeResult> GetCarTypeCode()
        {
            // The reply is parsed into the same result type as GetCardTypeCode.
            var request = new JsonRpcRequest<object>();
            request.Method = "getCarTypeCode";
            var result = GetResultOBJ<CardTypeCodeResult, object>(carUrl, request);
            return result;
        }

        /// <summary>
        /// 获取车牌类型列表
        /// </summary>
        /// <returns></returns>
        public JsonRpcResponse<CarPlateTypeCodeResult> GetPlateTypeCode()
        {
            // Plate type code table from the car endpoint.
            var request = new JsonRpcRequest<object>();
            request.Method = "getPlateTypeCode";
            var result = GetResultOBJ<CarPlateTypeCodeResult, object>(carUrl, request);
            return result;
        }

        /// <summary>
        /// 获取车牌颜色列表
        /// </summary>
        /// <returns></returns>
        public JsonRpcResponse<CarPlateColorCodeResult> GetPlateColorCode()
        {
            // Plate colour code table from the car endpoint.
            var request = new JsonRpcRequest<object>();
            request.Method = "getPlateColorCode";
            var result = GetResultOBJ<CarPlateColorCodeResult, object>(carUrl, request);
            return result;
        }

        /// <summary>
        /// 修改车辆信息
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public JsonRpcResponse<string> UpdatePlate(CarUpdatePlateData val)
        {
            // The caller's plate data is posted as params, and the reply is read as a plain
            // string.
            var request = new JsonRpcRequest<CarUpdatePlateData>();
            request.Method = "updatePlate";
            request.Params = val;
            var result = GetResultOBJ<string, CarUpdatePlateData>(carUrl, request);
            return result;
        }

        #endregion

        #region  9 停车场通行记录接口（小区停车场上报通行记录）

        /// <summary>
        /// 获取停车场出入事件类型
        /// </summary>
        /// <returns></returns>
        public JsonRpcResponse<ParkingEventCodeResult> GetEventCode_Parking()
        {
            // Uses the same "getEventCode" method name as the entrance and alarm calls, but on the
            // parking endpoint.
            var request = new JsonRpcRequest<object>();
            request.Method = "getEventCode";
            var result = GetResultOBJ<ParkingEventCodeResult, object>(parkingUrl, request);
            return result;
        }

        /// <summary>
        /// 更新设备心跳及状态信息
        /// </summary>
        /// <returns></returns>
        public JsonRpcResponse<string> UpdateHeart_Parking(ParkingUpdateHeartData val)
        {
            var request = new JsonRpcRequest<ParkingUpdateHeartData>();
            request.Method = "updateHeart";
            request.Params = val;
            JsonRpcResponse<string> response = null;
            // HeartEventReturnType works as in UpdateHeart_Entrance: 1 reads a string, anything
            // else checks Datetime.
            if (RalraViaConfig.HeartEventReturnType == 1)
            {
                response = GetResultOBJ<string, ParkingUpdateHeartData>(parkingUrl, request);
            }
            else
            {
                JsonRpcResponse<BaseHeartEventResult> platformResponse = GetResultOBJ<BaseHeartEventResult, ParkingUpdateHeartData>(parkingUrl, request);
                response = new JsonRpcResponse<string>();
                // A non-empty Datetime means "success". Otherwise the result is "failed" and
                // carries the platform's Error.
                if (platformResponse.Result == null || string.IsNullOrEmpty(platformResponse.Result.Datetime))
                {
                    response.Result = "failed";
                    response.Error = platformResponse.Error;
                }
                else
                {
                    response.Result = "success";
                }
            }
            return response;
        }

        /// <summary>
        /// 添加停车场出入通行记录
        /// </summary>
        /// <param name="eventData"></param>
        /// <returns></returns>
        public JsonRpcResponse<string> AddEvent_Parking(ParkingAddEventData eventData)
        {
            // eventData is referenced, not copied, so the EventPic and PlatePic rewrites below are
            // serialized and stay visible to the caller afterwards.
            var request = new JsonRpcRequest<ParkingAddEventData>();
            request.Method = "addEvent";
            request.Params = eventData;

            // Created up front and possibly left empty. An empty dictionary makes GetResponse add
            // no picture fields.
            Dictionary<string, string> postKeyValue = new Dictionary<string, string>();
            string picBase64 = "";
            string picKey = "";

            //获取抓拍图片的base64

            #region 处理抓拍图片
            //判断照片是否存在，不存在则不传（）
            if (!string.IsNullOrEmpty(eventData.EventPic))
            {
                // Path.GetExtension keeps its dot, so with accessType 1 and a .jpg file the name
                // is "parkingEvent_1_<14-digit time>_.jpg". triggerTime has to convert with
                // Convert.ToDateTime, and a conversion error is not caught in this method.
                picKey = string.Format("parkingEvent_{0}_{1}_{2}",
                        eventData.accessType,
                        Convert.ToDateTime(eventData.triggerTime).ToString("yyyyMMddHHmmss"),
                        System.IO.Path.GetExtension(eventData.EventPic));
                // Unlike the entrance and snap uploads, EventPic has to be a readable file path
                // here, not base64. If it can't be opened, FileStream throws and the exception
                // reaches the caller.
                using (System.IO.FileStream fileStream = new System.IO.FileStream(eventData.EventPic, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                {
                    // The buffer is sized from the stream length, so the whole image is held in
                    // memory before encoding.
                    Byte[] bytes = new Byte[fileStream.Length];
                    fileStream.Read(bytes, 0, bytes.Length);
                    picBase64 = Convert.ToBase64String(bytes);
                }
                string pic = string.Format("{0};{1}", picKey, picBase64);
                postKeyValue.Add(picKey, pic);
                // The caller's EventPic now holds the field name, not the file path.
                eventData.EventPic = picKey;
            }

            #endregion

            #region 处理车牌图片
            // The plate picture uses its own prefix, so its key can't collide with the event
            // picture's key in the same dictionary.
            if (!string.IsNullOrEmpty(eventData.PlatePic))
            {
                picKey = string.Format("parkingPlate_{0}_{1}_{2}",
                        eventData.accessType,
                        Convert.ToDateTime(eventData.triggerTime).ToString("yyyyMMddHHmmss"),
                         System.IO.Path.GetExtension(eventData.PlatePic));
                // Same file-path requirement and exception behaviour as the event picture above.
                using (System.IO.FileStream fileStream = new System.IO.FileStream(eventData.PlatePic, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                {
                    Byte[] bytes = new Byte[fileStream.Length];
                    fileStream.Read(bytes, 0, bytes.Length);
                    picBase64 = Convert.ToBase64String(bytes);
                }
                string pic = string.Format("{0};{1}", picKey, picBase64);
                postKeyValue.Add(picKey, pic);
                // The caller's PlatePic is likewise replaced by its field name.
                eventData.PlatePic = picKey;
            }
            #endregion

            JsonRpcResponse<string> response = null;
            // With ParkingAddEventReturnType 1 the reply is read as a string. Otherwise the
            // platform's EventId decides between "success" and "failed".
            if (RalraViaConfig.ParkingAddEventReturnType==1)
            {
                response = GetResultOBJ<string, ParkingAddEventData>(parkingUrl, request, postKeyValue, true);
            }
            else
            {
                JsonRpcResponse<ParkingAddEventDataResult> platformResponse = GetResultOBJ<ParkingAddEventDataResult, ParkingAddEventData>(parkingUrl, request, postKeyValue, true);
                response = new JsonRpcResponse<string>();
                // An empty EventId, or no Result at all, counts as failure and keeps the
                // platform's Error.
                if (platformResponse.Result == null || string.IsNullOrEmpty(platformResponse.Result.EventId))
                {
                    response.Result = "failed";
                    response.Error = platformResponse.Error;
                }
                else
                {
                    response.Result = "success";
                }
            }
            return response;
        }

        #endregion

        #region  	10 抓拍主机数据接口

        /// <summary>
        /// 获取抓拍类型
        /// </summary>
        /// <returns></returns>
        public JsonRpcResponse<SnapTypeCodeResult> GetSnapTypeCode()
        {
            // Snap type code table from the snap endpoint.
            var request = new JsonRpcRequest<object>();
            request.Method = "getSnapTypeCode";
            var result = GetResultOBJ<SnapTypeCodeResult, object>(snapUrl, request);
            return result;
        }

        /// <summary>
        /// 上传抓拍记录
        /// </summary>
        /// <param name="param"></param>
        /// <param name="eventPicData"></param>
        /// <returns></returns>
        public JsonRpcResponse<BaseAddEventResult> AddEvent_Snap(SnapAddEventData param, string eventPicData)
        {
            // param is referenced by the request, so rewriting eventPic below changes the
            // serialized JSON.
            var request = new JsonRpcRequest<SnapAddEventData>();
            request.Method = "addEvent";
            request.Params = param;

            Dictionary<string, string> postKeyValue = null;
            string picKey = "";
            //判断照片是否存在，不存在则不传（）
            if (!string.IsNullOrEmpty(eventPicData))
            {
                #region 从文件中缓存
                // Same path detection as AddEvent_Entrance: a UNC prefix or a drive-style colon
                // means file, and anything else is taken as base64.
                if (eventPicData.IndexOf("\\\\") == 0 || eventPicData.IndexOf(":\\") > 0 || eventPicData.IndexOf(":/") > 0)//从文件中读取
                {
                    try
                    {
                        if (System.IO.File.Exists(eventPicData))
                        {
                            eventPicData = ImageConvertUtil.ImageToBase64String(eventPicData);
                        }
                        else
                        {
                            // A missing file means the snap event is sent without a picture.
                            eventPicData = null;//表示没正确获取到数据
                        }

                    }
                    catch (Exception ex)
                    {
                        tordenia.os.Util.Logger.GetRoot().Error(string.Format("上传人脸识别记录 从图片文件名中读取base64字符串失败:{0}"
                             , eventPicData.Length > 1024 ? eventPicData.Substring(1000) : eventPicData), ex);
                        // Conversion errors are logged and the picture is dropped instead of
                        // failing the upload.
                        eventPicData = null;//表示没正确获取到数据
                    }
                }
                #endregion

                if (eventPicData != null)
                {
                    // Named from param.eventPic with the "snapEvent_" prefix and a .png extension,
                    // whatever the source format.
                    picKey = string.Format("snapEvent_{0}.png", System.IO.Path.GetFileNameWithoutExtension(param.eventPic));
                    postKeyValue = new Dictionary<string, string>();
                    string pic = string.Format("{0};{1}", picKey, eventPicData);
                    postKeyValue.Add(picKey, pic);
                    param.eventPic = picKey;
                }
            }


            // Posts the JSON with the optional base64 picture and returns the typed event result.
            var result = GetResultOBJ<BaseAddEventResult, SnapAddEventData>(snapUrl, request, postKeyValue, true);
            return result;
        }

        /// <summary>
        /// 更新设备心跳及状态信息
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public JsonRpcResponse<string> UpdateHeart_Snap(SnapUpdateHeartData val)
        {
            JsonRpcRequest<SnapUpdateHeartData> request = new JsonRpcRequest<SnapUpdateHeartData>();
            request.Method = "updateHeart";
            request.Params = val;
            JsonRpcResponse<string> response = null;
            // Same HeartEventReturnType switch and Datetime test as the other heartbeat methods,
            // aimed at the snap endpoint.
            if (RalraViaConfig.HeartEventReturnType == 1)
            {
                response = GetResultOBJ<string, SnapUpdateHeartData>(snapUrl, request);
            }
            else
            {
                JsonRpcResponse<BaseHeartEventResult> platformResponse = GetResultOBJ<BaseHeartEventResult, SnapUpdateHeartData>(snapUrl, request);
                response = new JsonRpcResponse<string>();
                if (platformResponse.Result == null || string.IsNullOrEmpty(platformResponse.Result.Datetime))
                {
                    response.Result = "failed";
                    response.Error = platformResponse.Error;
                }
                else
                {
                    response.Result = "success";
                }
            }
            return response;
        }

        /// <summary>
        /// 获取抓拍记录
        /// </summary>
        /// <returns></returns>
        public JsonRpcResponse<SnapGetEventResult> GetEvent_Snap(long eventId)
        {
            // The event id goes in a typed params object, so it is serialized under
            // SnapGetEventParam's property name.
            var request = new JsonRpcRequest<SnapGetEventParam>();
            request.Method = "getEvent";
            request.Params = new SnapGetEventParam() { EventId = eventId };
            var result = GetResultOBJ<SnapGetEventResult, SnapGetEventParam>(snapUrl, request);
            return result;
        }

        /// <summary>
        /// 获取设备列表
        /// </summary>
        /// <returns></returns>
        public JsonRpcResponse<SnapGetDeviceListResult> GetDeviceList_Snap()
        {
            // Parameterless device list lookup on the snap endpoint.
            var request = new JsonRpcRequest<object>();
            request.Method = "getDeviceList";
            var result = GetResultOBJ<SnapGetDeviceListResult, object>(snapUrl, request);
            return result;
        }



        #endregion

        #region  	11 报警主机数据接口

        /// <summary>
        /// 获取报警系统类型
        /// </summary>
        /// <returns></returns>
        public JsonRpcResponse<AlarmSystemCodeResult> GetSystemCode_Alarm()
        {
            // Alarm system code table.
            var request = new JsonRpcRequest<object>();
            request.Method = "getSystemCode";
            var result = GetResultOBJ<AlarmSystemCodeResult, object>(alarmUrl, request);
            return result;
        }
        /// <summary>
        /// 获取报警事件类型
        /// </summary>
        /// <returns></returns>
        public JsonRpcResponse<AlarmEventCodeResult> GetEventCode_Alarm()
        {
            // Alarm event code table.
            var request = new JsonRpcRequest<object>();
            request.Method = "getEventCode";
            var result = GetResultOBJ<AlarmEventCodeResult, object>(alarmUrl, request);
            return result;
        }

        /// <summary>
        /// Same logic as the other heartbeat methods, but wrapped in a try that returns null on an
        /// exception. Callers must null-check.
        /// </summary>
        public JsonRpcResponse<string> UpdateHeart_Alarm(AlarmUpdateHeartData val)
        {
            try
            {
                JsonRpcRequest<AlarmUpdateHeartData> request = new JsonRpcRequest<AlarmUpdateHeartData>();
                request.Method = "updateHeart";
                request.Params = val;
                JsonRpcResponse<string> response = null;
                // 1 reads the reply as a string. Any other value requires a non-empty Datetime for
                // "success".
                if (RalraViaConfig.HeartEventReturnType == 1)
                {
                    response = GetResultOBJ<string, AlarmUpdateHeartData>(alarmUrl, request);
                }
                else
                {
                    JsonRpcResponse<BaseHeartEventResult> platformResponse = GetResultOBJ<BaseHeartEventResult, AlarmUpdateHeartData>(alarmUrl, request);
                    response = new JsonRpcResponse<string>();
                    if (platformResponse.Result == null || string.IsNullOrEmpty(platformResponse.Result.Datetime))
                    {
                        response.Result = "failed";
                        response.Error = platformResponse.Error;
                    }
                    else
                    {
                        response.Result = "success";
                    }
                }
                return response;
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("异常：更新设备心跳(alarm)失败", ex);
                return null;
            }
        }
        /// <summary>
        /// Returns the platform's typed alarm event result with no success mapping. AddEvent_Alarm
        /// relies on it when AlarmAddEventReturnType isn't 1.
        /// </summary>
        public JsonRpcResponse<AlarmAddEventDataResult> AddEvent_Alarm2(AlarmAddEventData val)
        {
            try
            {
                JsonRpcRequest<AlarmAddEventData> request = new JsonRpcRequest<AlarmAddEventData>();
                request.Method = "addEvent";
                request.Params = val;
                JsonRpcResponse<AlarmAddEventDataResult> response = GetResultOBJ<AlarmAddEventDataResult, AlarmAddEventData>(alarmUrl, request);
                return response;
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("异常：添加报警事件(alarm)失败", ex);
                return null;
            }
        }

        /// <summary>
        /// Reduces an alarm event upload to "success" or "failed", or returns null if an exception
        /// escapes.
        /// </summary>
        public JsonRpcResponse<string> AddEvent_Alarm(AlarmAddEventData val)
        {
            try
            {
                var response = new JsonRpcResponse<string>();
                // With AlarmAddEventReturnType 1 the request is built and sent here and returned
                // at once. Other values go through AddEvent_Alarm2.
                if (RalraViaConfig.AlarmAddEventReturnType == 1)
                {
                    JsonRpcRequest<AlarmAddEventData> request = new JsonRpcRequest<AlarmAddEventData>();
                    request.Method = "addEvent";
                    request.Params = val;
                    response = GetResultOBJ<string, AlarmAddEventData>(alarmUrl, request);
                    return response;
                }
                else
                {
                    // AddEvent_Alarm2 returns null on an exception. Reading platformResponse.Result
                    // then throws, and the outer catch makes this method also return null.
                    JsonRpcResponse<AlarmAddEventDataResult> platformResponse = AddEvent_Alarm2(val);
                    response = new JsonRpcResponse<string>();
                    // Success needs a Result with at least one of EventCode or EventId non-empty.
                    // Only when both are empty, or Result is missing, is the result "failed" with
                    // the platform's Error.
                    if (platformResponse.Result == null || (string.IsNullOrEmpty(platformResponse.Result.EventCode)
                        && string.IsNullOrEmpty(platformResponse.Result.EventId)))
                    {
                        response.Result = "failed";
                        response.Error = platformResponse.Error;
                    }
                    else
                    {
                        response.Result = "success";
                    }
                }
                return response;
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("异常：添加报警事件(alarm)失败", ex);
                // Every exception ends up as a null return, so callers can't tell a transport
                // failure from a missing reply.
                return null;
            }
        }
        #endregion
    }
}
