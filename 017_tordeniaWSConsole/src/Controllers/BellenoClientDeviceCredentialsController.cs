/*
 * Answers a device-credential query by accepting it at once and delivering tenant and face data
 * through the push queue. The raw body is unwrapped from a forwarding envelope into a credentials
 * request. That request is used to load the people for its device codes and the faces for the
 * device id derived from them. When both lists are non-empty, a background thread splits them into
 * batches and queues one PushData per batch, and the HTTP reply carries ErrCode 0 and no data.
 * Otherwise the reply carries ErrCode 500 and a message.
 */
using tordenia.os.CATone;
using tordenia.os.Custom.Belleno;
using tordenia.os.Custom.TorbeVio.FaceInfo;
using tordenia.os.Custom.TorbeVio.PersonInfo;
using tordenia.os.Util;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Web.Http;

namespace tordenia.WSConsole.Controllers
{
    /// <summary>
    /// 设备凭证查询
    /// </summary>
    public class BellenoClientDeviceCredentialsController : ApiController
    {
        /// <summary>
        /// 发送设备凭证
        /// </summary>
        /// <param name="req"></param>
        /// <param name="productCode"></param>
        /// <returns></returns>
        [System.Web.Http.HttpPost]
        public object Post([System.Web.Http.FromBody] JObject req,string productCode)
        {
            BellenoCredentialsResponse response = new BellenoCredentialsResponse();
            response.Data=new CredentialsData();
            try
            {
                Thread thread = null;
                // The body is read from Request.Content rather than from req, and .Result blocks
                // this request thread until the read completes.
                var content = Request.Content.ReadAsStringAsync().Result;
                Logger.GetRoot().Info(string.Format("示例公寓设备凭证查询的请求:{0}\r\n{1}",
                    Request.RequestUri.OriginalString, content));
                PersonInfoService personInfoService = ObjectFactory.GetService<PersonInfoService>();
                FaceInfoService faceInfoService = ObjectFactory.GetService<FaceInfoService>();
                ForwardParameterModel req1 = ObjectFactory.JsonDeserializeWithFormat<ForwardParameterModel>(content);
                // The envelope's Data field is itself JSON and is deserialized a second time into
                // the credentials request.
                BellenoCredentialsRequest credentials = ObjectFactory.JsonDeserializeWithFormat<BellenoCredentialsRequest>(req1.Data);
                string deviceId = BellenoUtil.GetDeviceId(credentials.DeviceCodes);
                List<PersonInfoModel> users = personInfoService.GetPersonInfoListByDeviceID(credentials.DeviceCodes);
                List<FaceInfoModel> faces = faceInfoService.GetFaceByDeviceId(deviceId);
                List<Tenants> tenantses = new List<Tenants>();
                List<Face> faceDatas=new List<Face>();
                // Both users and faces must be non-empty. If either is missing, nothing is queued
                // and ErrCode 500 is returned.
                if (users!=null && users.Count>0 && faces!=null && faces.Count>0)
                {
                    foreach (PersonInfoModel model in users)
                    {
                        tenantses.Add(new Tenants()
                        {
                            TenantName = model.Name,
                            TenantCode = Convert.ToString(model.PersonID),
                            CredentialsNo = model.Identification
                        });
                    }
                    foreach (FaceInfoModel model in faces)
                    {
                        faceDatas.Add(new Face()
                        {
                            FaceId = model.UUID,
                            FaceData  = model.PictureBase4,
                            CredentialsNo = model.Identification
                        });
                    }
                    thread = new System.Threading.Thread(delegate()
                    {
                        // Tenants and faces advance separately, each by its own configured batch
                        // size, and the loop runs until both indexes pass the end of their list.
                        // For example, 250 users with size 100 and 120 faces with size 50 give
                        // three pushes: users 0-99 with faces 0-49, users 100-199 with faces
                        // 50-99, then users 200-249 with faces 100-119.
                        int i = 0;
                        int j = 0;
                        //分批发送设备凭证推送数据
                        while (i < users.Count || j < faces.Count)
                        {
                            PushData item = new PushData();
                            BellenoCredentialsResponse pushResponse = new BellenoCredentialsResponse();
                            pushResponse.Data = new CredentialsData();
                            pushResponse.ErrCode = 0;
                            // Every batch carries the request's CommandId as SeqNo, so all pushes
                            // for one query share the same sequence number.
                            item.SeqNo = credentials.CommandId;
                            item.Method = "BellenoCatDeviceCredentialsController";

                            if (users.Count > BellenoConfig.ResidentsFarwordSize)//如果是大于数据量
                            {
                                // Math.Max keeps the step at least 1, so even a configured size of
                                // zero or less lets i advance and the loop end.
                                int size = Math.Max(BellenoConfig.ResidentsFarwordSize, 1);
                                pushResponse.Data.TenantList = tenantses.Skip(i).Take(size).ToList();
                                i += size;
                            }
                            else
                            {
                                // A list no larger than its configured size is sent whole. Its
                                // index jumps to the end, so that list no longer keeps the loop
                                // running.
                                pushResponse.Data.TenantList = tenantses;
                                i = users.Count;
                            }
                            if (faces.Count > BellenoConfig.FaceFarwordSize)//如果是大于数据量
                            {
                                int size = Math.Max(BellenoConfig.FaceFarwordSize, 1);
                                pushResponse.Data.FaceList = faceDatas.Skip(j).Take(size).ToList();
                                j += size;
                            }
                            else
                            {
                                pushResponse.Data.FaceList = faceDatas;
                                j = faces.Count;
                            }
                            item.Data = ObjectFactory.JsonSerializeNoFormat(pushResponse);
                            PushDataUtil.AddPushData(item);
                        }
                    });
                    thread.Start();
                    // As a background thread, it does not keep the process alive at shutdown.
                    thread.IsBackground = true;
                    // The batches go out by push; a reply without data makes the caller wait for them.
                    response.Data = null;
                    response.ErrCode = 0;
                }
                else
                {
                    response.ErrCode = 500;
                    response.ErrMsg = "该设备的用户或人脸信息为空";
                }
            }
            catch (tordenia.os.Util.HttpResponseException ex)
            {
                // Expected failures return their message with ErrCode 500 and no error log. Other
                // exceptions are also logged together with the exception.
                response.ErrCode = 500;
                response.ErrMsg = ex.Message;
            }
            catch (Exception ex)
            {
                response.ErrCode = 500;
                response.ErrMsg = ex.Message;
                Logger.GetRoot().Error("示例公寓设备凭证查询的请求失败", ex);
            }
            // The reply is logged in every case before it is returned.
            Logger.GetRoot().Info(string.Format("示例公寓设备凭证查询的应答:{0}", ObjectFactory.JsonSerializeNoFormat(response)));

            return response;
        }
    }
}
