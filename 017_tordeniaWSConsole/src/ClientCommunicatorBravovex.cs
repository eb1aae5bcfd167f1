/*
 * Uploads locally queued sync records to the Bravovex platform. ValidateConfig checks the lengths
 * of three BravovexConfig codes. InitHandler copies the upload intervals and attaches one handler
 * per category that its module switch allows. Each handler casts e.Request to its category's model
 * and runs skip checks; a failed check sets e.Response to a status and message and returns.
 * Otherwise the handler converts the model with a From method, calls BravovexService with
 * BravovexConfig.AppID and maps the ResResult through ClientSyncCommunicatorResponse.From. The
 * class holds no fields, fetches services from ObjectFactory on each call, and stops the
 * credential manager on Close.
 */
using System;
using tordenia.os.Util;
using tordenia.os.Pub.User;
using System.IO;
using tordenia.os.Pub.Sync.HstParkEnter;
using tordenia.os.Pub.Sync.HstParkLeave;
using tordenia.os.Acss.Card;
using tordenia.os.Acss.Door;
using tordenia.os.Pub.Room;
using tordenia.os.Pub.Upload;
using tordenia.os.Pub.VideoCtrl;
using tordenia.os.Custom.Bravovex;

namespace tordenia.WSConsole
{
    /// <summary>
    /// Sync client for this platform: each enabled upload category gets a handler that turns the
    /// queued local record into a platform payload, sends it under BravovexConfig.AppID, and writes the
    /// outcome to e.Response.
    /// </summary>
    public class ClientCommunicatorBravovex : ClientSyncCommunicator
    {
        /// <summary>
        /// Passes ip and port straight to ClientSyncCommunicator; the class adds no construction
        /// state of its own.
        /// </summary>
        public ClientCommunicatorBravovex(string ip, int port) : base(ip, port)
        {
        }

        /// <summary>
        /// Fails by throwing, not by returning false, so true is the only value it returns. The
        /// checks run in order and the first bad code wins. For example, an XZQHBM of "1234567" has
        /// 7 characters and throws the 8-character message before HYBM or the network
        /// identification is looked at.
        /// </summary>
        protected override Boolean ValidateConfig()
        {
            String xzqhbm = BravovexConfig.XZQHBM;
            String hybm = BravovexConfig.HYBM;
            String wlbz = BravovexConfig.NetworkIdentification;
            // A null code and an empty code both fail through IsNullOrEmpty, so each code must be
            // non-empty and exactly 8, 2 and 1 characters long.
            if (String.IsNullOrEmpty(xzqhbm) || xzqhbm.Length != 8)
            {
                throw new Exception("行政区划编码必须是8位");
            }
            if (String.IsNullOrEmpty(hybm) || hybm.Length != 2)
            {
                throw new Exception("行业编码必须是2位");
            }
            if (String.IsNullOrEmpty(wlbz) || wlbz.Length != 1)
            {
                throw new Exception("网络标识必须是1位");
            }

            return true;
        }

        /// <summary>
        /// Sets two base-class flags and every upload interval before any handler is attached. The
        /// handlers attached depend on the switches in effect at the moment this runs.
        /// </summary>
        protected override void InitHandler()
        {
            // Both flags are turned off for this platform. Their effect is on the base-class
            // upload flow, not on any handler in this class.
            this.FromOriginalDoorSet = false;
            this.CheckHZuIdOnUploadParkingLeave = false;

            // Every interval is copied even when its handler is not attached below. Some names
            // differ between the two sides: the community interval takes the security-zone value,
            // and parking enter and leave take ParkIn and ParkOut.
            this.UploadCommunityInfoInterval = BravovexConfig.UploadSecurityZoneInfoInterval;
            this.UploadParkingLotInfoInterval = BravovexConfig.UploadParkingLotInfoInterval;
            this.UploadPersonInfoInterval = BravovexConfig.UploadPersonInfoInterval;
            this.UploadHouseInfoInterval = BravovexConfig.UploadHouseInfoInterval;
            this.UploadFaceRecordInterval = BravovexConfig.UploadFaceRecordInterval;
            this.UploadAcssIORecordInterval = BravovexConfig.UploadAcssIORecordInterval;
            this.UploadParkingEnterInterval = BravovexConfig.UploadParkInInterval;
            this.UploadParkingLeaveInterval = BravovexConfig.UploadParkOutInterval;
            this.UploadDeviceInfoInterval = BravovexConfig.UploadDeviceInfoInterval;
            this.UploadDoorDeviceInfoInterval = BravovexConfig.UploadDoorDeviceInfoInterval;
            this.UploadFaceDeviceInfoInterval = BravovexConfig.UploadFaceDeviceInfoInterval;

            // Security-zone info has its own switch in BravovexConfig. Person and house info are
            // always attached, whatever the module switches say.
            if(BravovexConfig.SecurityZoneEnabled)
            {
                this.UploadCommunityInfoHandler += new EventHandler<ClientSyncCommunicatorEventArgs>(UploadCommunityInfo);
            }
            this.UploadPersonInfoHandler += new EventHandler<ClientSyncCommunicatorEventArgs>(UploadPersonInfo);
            this.UploadHouseInfoHandler += new EventHandler<ClientSyncCommunicatorEventArgs>(UploadHouseInfo);
            // The face, park and access-control switches come from the general Config. Only the
            // security-zone switch above comes from BravovexConfig.
            if (Config.FaceEnabled)
            {
                this.UploadFaceDeviceInfoHandler += new EventHandler<ClientSyncCommunicatorEventArgs>(UploadFaceDeviceInfo);
                this.UploadFaceRecordHandler += new EventHandler<ClientSyncCommunicatorEventArgs>(UploadFaceRecord);
            }
            if (Config.ParkEnabled)
            {
                this.UploadParkingLotInfoHandler += new EventHandler<ClientSyncCommunicatorEventArgs>(UploadParkingLotInfo);
                this.UploadDeviceInfoHandler += new EventHandler<ClientSyncCommunicatorEventArgs>(UploadDeviceInfo);
                this.UploadCarInDataHandler += new EventHandler<ClientSyncCommunicatorEventArgs>(UploadCarInData);
                this.UploadCarOutDataHandler += new EventHandler<ClientSyncCommunicatorEventArgs>(UploadCarOutData);
            }
            if (Config.AcssEnabled)
            {
                this.UploadDoorDeviceInfoHandler += new EventHandler<ClientSyncCommunicatorEventArgs>(UploadDoorDeviceInfo);
                this.UploadAcssIORecordHandler += new EventHandler<ClientSyncCommunicatorEventArgs>(UploadAcssIORecord);
            }

        }

        //上报单位信息
        protected void UploadCommunityInfo(object sender, ClientSyncCommunicatorEventArgs e)
        {
            BravovexService service = ObjectFactory.GetService<BravovexService>();
            // The payload is built from an empty BravovexSecurityZoneInfo, so its contents come from
            // that type and not from e.Request.
            ResResult result = service.UploadSecurityZoneInfo(BravovexConfig.AppID, new BravovexSecurityZoneInfo());
            // Whatever the platform returns for the security-zone payload becomes the response for
            // this queued item.
            e.Response = ClientSyncCommunicatorResponse.From(result);
            return;
        }

        protected void UploadParkingLotInfo(object sender, ClientSyncCommunicatorEventArgs e)
        {
            BravovexService service = ObjectFactory.GetService<BravovexService>();

            ResResult result = new ResResult();
            // As with the community upload, the payload is a new BravovexParkingLotInfo and
            // e.Request is not read. The separate result created just above plays no part in the
            // response.
            ResResult projectResult = service.UploadParkingLotInfo(BravovexConfig.AppID, new BravovexParkingLotInfo());
            // The response is built from projectResult, so the status sent back depends on what
            // the platform replied.
            e.Response = ClientSyncCommunicatorResponse.From(projectResult);
            return;
        }
        //上报人员档案信息
        protected void UploadPersonInfo(object sender, ClientSyncCommunicatorEventArgs e)
        {
            
            // A card-info sync skips every check in this block and reaches BravovexPersonInfo.From
            // with room still null.
            UserModel userModel = (UserModel)e.Request;
            // Stays null unless the non-card-info branch loads it, and BravovexPersonInfo.From
            // receives it either way.
            RoomModel room = null;
            // The checks run in a fixed order: expiry date, room binding, photo, then room
            // existence, and the first failure decides the message. For example, a user with
            // RoomID 0 and no photo gets the "no room" message, and the photo store is never
            // queried.
            if (userModel.SyncType != (int)UserSyncEntity.SyncTypeEnum.CardInfo)
            {
                if (DateUtil.IsEmpty(userModel.IdentityExpireDate))
                {
                    //证件有效器为空，直接返回正确，不上报
                    e.Response = new ClientSyncCommunicatorResponse(300, string.Format("{0}持卡人证件有效期为空，不上传", userModel.FstName));
                    return;
                }
                // Zero and negative RoomID values both count as unbound, so only positive IDs
                // reach the room lookup below.
                if (userModel.RoomID <= 0)
                {
                    //未绑定房间，直接返回正确，不上报
                    e.Response = new ClientSyncCommunicatorResponse(300, string.Format("{0}持卡人未绑定房间，不上传", userModel.FstName));
                    return;
                }
                //持卡人照片是存在库文件里的

                if (userModel.Photo == null || userModel.Photo.Length == 0)
                {
                    tordenia.os.Pub.User.UserService userService = ObjectFactory.GetService<tordenia.os.Pub.User.UserService>();
                    // When the queued record has no photo, the stored photo is loaded by UserNo
                    // and put on the same model, so BravovexPersonInfo.From sees it. A null photo
                    // record and an empty stored photo both end as "no photo".
                    tordenia.os.Pub.User.UserPhotoModel photoModel = userService.GetPhotoInfo(userModel.UserNo);
                    if (photoModel != null)
                    {
                        userModel.Photo = photoModel.Photo;
                    }
                    if (userModel.Photo == null || userModel.Photo.Length == 0)
                    {
                        //证照相片为空，直接返回正确，不上报
                        e.Response = new ClientSyncCommunicatorResponse(300, string.Format("{0}持卡人证件相片为空，不上传", userModel.FstName));
                        return;
                    }
                }
                // The room is read only after the photo checks pass, so a skipped user costs no
                // room query.
                tordenia.os.Pub.Room.RoomService roomService = ObjectFactory.GetService<tordenia.os.Pub.Room.RoomService>();
                room = roomService.GetRoomInfo(userModel.RoomID);
                // A RoomID above zero can still point to a deleted room. That case is reported
                // here instead of failing inside BravovexPersonInfo.From.
                if (room == null)
                {
                    //持卡人绑定的房间不存在，直接返回正确，不上报
                    e.Response = new ClientSyncCommunicatorResponse(300, string.Format("{0}持卡人绑定的房间不存在，不上传", userModel.FstName));
                    return;
                }
            }
            
            BravovexPersonInfo personInfo = BravovexPersonInfo.From(userModel, room);
            // This null check covers both paths: card-info syncs with a null room, and full syncs
            // with a loaded room.
            if (personInfo == null)
            {
                //意外，直接返回正确，无法上报
                e.Response = new ClientSyncCommunicatorResponse(300, string.Format("{0}持卡人数据缺失，不上传", userModel.FstName));
                return;
            }

            BravovexService service = ObjectFactory.GetService<BravovexService>();
            // Every skip path above returns before this call, so a skipped user makes no request
            // to the platform.
            ResResult projectResult = service.UploadPersonInfo(BravovexConfig.AppID, personInfo);
            e.Response = ClientSyncCommunicatorResponse.From(projectResult);
            return;
        }

        //上报房屋信息
        protected void UploadHouseInfo(object sender, ClientSyncCommunicatorEventArgs e)
        {
            // The queued item must be a RoomModel. A failed conversion is reported using the
            // room's FullName, not its ID.
            RoomModel room = (RoomModel)e.Request;
            BravovexHouseInfo houseInfo = BravovexHouseInfo.From(room);
            if (houseInfo == null)
            {
                e.Response = new ClientSyncCommunicatorResponse(300, string.Format("房间[{0}]数据缺失，不上传", room.FullName));
                return;
            }

            BravovexService service = ObjectFactory.GetService<BravovexService>();
            ResResult projectResult = service.UploadHouseInfo(BravovexConfig.AppID, houseInfo);
            e.Response = ClientSyncCommunicatorResponse.From(projectResult);
            return;
        }

        //上报人脸抓拍记录
        protected void UploadFaceRecord(object sender, ClientSyncCommunicatorEventArgs e)
        {
            VIORecordModel ioRecordModel = e.Request as VIORecordModel;
            // Guest captures are dropped before the UserNo check, so a guest with an empty UserNo
            // still gets the guest message.
            if (ioRecordModel.IsGuest)
            {
                e.Response = new ClientSyncCommunicatorResponse(300, string.Format("访客的人脸抓拍数据[{0}]，不上传", ioRecordModel.AutoID));
                return;
            }
            if (string.IsNullOrEmpty(ioRecordModel.UserNo))
            {
                //用户编码不能为空
                e.Response = new ClientSyncCommunicatorResponse(300, string.Format("人脸抓拍数据[{0}]的用户编号为空，不上传", ioRecordModel.AutoID));
                return;
            }

            // Only non-guest captures that carry a UserNo reach the conversion, and the result is
            // sent without any further check.
            BravovexFaceRecord faceRecord = BravovexFaceRecord.From(ioRecordModel);
            BravovexService service = ObjectFactory.GetService<BravovexService>();

            ResResult projectResult = service.UploadFaceRecord(BravovexConfig.AppID, faceRecord); 
            e.Response = ClientSyncCommunicatorResponse.From(projectResult);
            return;
        }

        //上报入场记录
        protected void UploadCarInData(object sender, ClientSyncCommunicatorEventArgs e)
        {
            //入场
            HstParkEnterModel huaShengInModel = (HstParkEnterModel)e.Request;

            //检查部分数据字段是否为空
            if (string.IsNullOrEmpty(huaShengInModel.ControllerNo))
            {
                //控制器编号为空，直接返回正确，不上报
                e.Response = new ClientSyncCommunicatorResponse(200, string.Format("{0}入场通道为空，不上传", huaShengInModel.BizSn));
                // Every skip in this handler and in the leave handler answers with 200, while a
                // failed conversion answers with 300, as the other handlers do.
                return;
            }
            // The image path is checked twice: first for being empty, then for existing on disk. A
            // missing file and an empty path produce different messages.
            if (string.IsNullOrEmpty(huaShengInModel.HZfile))  
            {
                //入场识别照片为空，不满足上报条件
                e.Response = new ClientSyncCommunicatorResponse(200, string.Format("{0}入场图片为空，不上传", huaShengInModel.BizSn));
                return;
            }
            // File.Exists also returns false when the path is invalid or the caller cannot read
            // it, so those cases share the "image does not exist" message.
            if (!File.Exists(huaShengInModel.HZfile))  
            {
                //入场识别照片不存在，不满足上报条件
                e.Response = new ClientSyncCommunicatorResponse(200, string.Format("{0}入场图片不存在，不上传", huaShengInModel.BizSn));
                return;
            }
            

            // Enter and leave records share BravovexCarInOutData and one service call. Which direction
            // a record is comes from the model passed to From.
            BravovexCarInOutData record = BravovexCarInOutData.From(huaShengInModel);
            // From can still reject a record that passed the channel and image checks, and that
            // case is answered with 300.
            if (record == null)
            {
                e.Response = new ClientSyncCommunicatorResponse(300, string.Format("入场记录[{0}]数据缺失，不上传", huaShengInModel.BizSn));
                return;
            }
            BravovexService service = ObjectFactory.GetService<BravovexService>();
            // Enter records go through the same service call as leave records; only the model
            // given to From differs.
            ResResult projectResult = service.UploadCarInOutData(BravovexConfig.AppID, record);
            e.Response = ClientSyncCommunicatorResponse.From(projectResult);
            return;
        }
        //上报出场记录
        protected void UploadCarOutData(object sender, ClientSyncCommunicatorEventArgs e)
        {
            //出场
            HstParkLeaveModel huaShengOutModel = (HstParkLeaveModel)e.Request;

            //检查部分数据字段是否为空
            if (string.IsNullOrEmpty(huaShengOutModel.ControllerNo))
            {
                //控制器编号为空，直接返回正确，不上报
                e.Response = new ClientSyncCommunicatorResponse(200, string.Format("{0}出场通道为空不上传", huaShengOutModel.BizSn));
                // The leave handler repeats the enter checks in the same order: channel, empty
                // image path, image file on disk.
                return;
            }
            if (string.IsNullOrEmpty(huaShengOutModel.HZfile))
            {
                //出场识别照片为空，不满足上报条件
                e.Response = new ClientSyncCommunicatorResponse(200, string.Format("{0}出场图片为空不上传", huaShengOutModel.BizSn));
                return;
            }
            // As on entry, an unreadable or invalid path is treated the same as a missing file.
            if (!File.Exists(huaShengOutModel.HZfile))
            {
                //出场识别照片不存在，不满足上报条件
                e.Response = new ClientSyncCommunicatorResponse(200, string.Format("{0}出场图片不存在不上传", huaShengOutModel.BizSn));
                return;
            }
            
            // The leave model is converted by the same BravovexCarInOutData.From used for entry,
            // and a null result is answered with 300.
            BravovexCarInOutData record = BravovexCarInOutData.From(huaShengOutModel);
            if (record == null)
            {
                e.Response = new ClientSyncCommunicatorResponse(300, string.Format("出场记录[{0}]数据缺失，不上传", huaShengOutModel.BizSn));
                return;
            }
            BravovexService service = ObjectFactory.GetService<BravovexService>();
            // Uses the same UploadCarInOutData call as entry, so the platform sees both directions
            // through one endpoint.
            ResResult projectResult = service.UploadCarInOutData(BravovexConfig.AppID, record);
            e.Response = ClientSyncCommunicatorResponse.From(projectResult);
            return;
        }
        //上报门禁记录
        protected void UploadAcssIORecord(object sender, ClientSyncCommunicatorEventArgs e)
        {
            // The door is resolved by controller number and door number from the event, not by an
            // ID. Unlike the other handlers, each skip here is also written to the root logger as
            // a warning.
            IORecordModel ioRecord = e.Request as IORecordModel;
            DoorModel doorSetModel = null;
            RoomModel room = null;
            DoorService doorService = ObjectFactory.GetService<DoorService>();

            doorSetModel = doorService.GetDoorSet(ioRecord.ControllerNo, ioRecord.DoorNo);
            if (doorSetModel == null)
            {
  
                //门禁设备数据缺失，直接返回正确，忽略此上传数据
                e.Response = new ClientSyncCommunicatorResponse(300, string.Format("门禁设备数据丢失，门禁事件不上传[控制器={0},门号={1}]", ioRecord.ControllerNo, ioRecord.DoorNo));
                Logger.GetRoot().Warn(e.Response.Msg);
                return;
            }
            // Only zero counts as unbound here. Any other RoomID goes to the room lookup, and a
            // missing room is caught by the null check that follows.
            if (doorSetModel.RoomID == 0)
            {
                //门禁设备未绑定房间，直接返回正确，忽略此上传数据
                e.Response = new ClientSyncCommunicatorResponse(300, string.Format("{0}门禁设备未绑定房间，门禁事件不上传", doorSetModel.DoorName));
                Logger.GetRoot().Warn(e.Response.Msg);
                return;
            }
            tordenia.os.Pub.Room.RoomService RoomService = ObjectFactory.GetService<tordenia.os.Pub.Room.RoomService>();
            room = RoomService.GetRoomInfo(doorSetModel.RoomID);
            if (room == null)
            {
                //门禁设备绑定的房间不存在，直接返回正确，忽略此上传数据
                e.Response = new ClientSyncCommunicatorResponse(300, string.Format("{0}门禁设备绑定的房间不存在，门禁事件不上传", doorSetModel.DoorName));
                Logger.GetRoot().Warn(e.Response.Msg);
                return;
            }

            // By this point the door and its room both exist, so From always receives a non-null
            // door and room.
            BravovexAcssIORecord projectRecord = BravovexAcssIORecord.From(ioRecord, doorSetModel, room);
            BravovexService service = ObjectFactory.GetService<BravovexService>();

            ResResult projectResult = service.UploadAcssIORecord(BravovexConfig.AppID, projectRecord);
            e.Response = ClientSyncCommunicatorResponse.From(projectResult);
            return;
        }
        /// <summary>
        /// The three private helpers below return a response instead of setting e.Response. This
        /// lets UploadDeviceInfo decide which result becomes the answer for the queued item.
        /// </summary>
        private ClientSyncCommunicatorResponse UploadParkGateInfo(UploadModel request)
        {
            BravovexParkGateInfo machine = BravovexParkGateInfo.From(request);
            if (machine == null)
            {
                return new ClientSyncCommunicatorResponse(300, string.Format("{0}停车场出入口/卡口档案数据缺失，不上传", request.PKV));
            }
            BravovexService service = ObjectFactory.GetService<BravovexService>();
            ResResult result = service.UploadParkGateInfo(BravovexConfig.AppID, machine);

            return ClientSyncCommunicatorResponse.From(result);
        }
        private ClientSyncCommunicatorResponse UploadVehicleLaneInfo(UploadModel request)
        {
            BravovexVehicleLaneInfo machine = BravovexVehicleLaneInfo.From(request);
            if (machine == null)
            {
                return new ClientSyncCommunicatorResponse(300, string.Format("{0}车道档案数据缺失，不上传", request.PKV));
            }
            BravovexService service = ObjectFactory.GetService<BravovexService>();
            ResResult result = service.UploadVehicleLaneInfo(BravovexConfig.AppID, machine);

            return ClientSyncCommunicatorResponse.From(result);
        }
        private ClientSyncCommunicatorResponse UploadVideoInfo(UploadModel request)
        {
            BravovexVideoInfo machine = BravovexVideoInfo.From(request);
            if (machine == null)
            {
                return new ClientSyncCommunicatorResponse(300, string.Format("{0}卡口车辆摄像机数据缺失，不上传", request.PKV));
            }
            BravovexService service = ObjectFactory.GetService<BravovexService>();
            ResResult result = service.UploadVideoInfo(BravovexConfig.AppID, machine);
            return ClientSyncCommunicatorResponse.From(result);
        }
        //上传设备信息
        protected void UploadDeviceInfo(object sender, ClientSyncCommunicatorEventArgs e)
        {
            UploadModel request = (UploadModel)e.Request;
            // Dispatches on the source table name. PC rows are skipped, controller rows go to gate
            // and lane upload, and video rows go to camera upload. Any other table name leaves
            // e.Response as it was.
            if (request.TableName == "Pub_PCSet")
            {
                e.Response = new ClientSyncCommunicatorResponse(300, string.Format("{0}电脑设备不上传", request.PKV));
                return;
            }
            if (request.TableName == "Park_Controller")
            {
                // Only the gate upload sets the response. An exception from the gate upload is not
                // caught here and leaves the handler.
                e.Response = UploadParkGateInfo(request);
                
                // Lane info is sent for adds and updates but not for deletes. Its result is
                // discarded, and any exception it throws is only logged, so a lane failure never
                // changes the gate response.
                if(request.Action != (int)CollectionUtil.ModelAction.Delete)
                {
                    try
                    {
                        UploadVehicleLaneInfo(request);
                    }
                    catch (Exception ex)
                    {
                        Logger.GetRoot().Warn(string.Format("{0}车道档案上报时出现错误", request.PKV), ex);
                    }

                }
                
            }
            // Each table name check is separate. Because the names differ, at most one branch runs
            // for any given request.
            if (request.TableName == "Park_VideoSet")
            {
                e.Response = UploadVideoInfo(request);
            }
        }

        //上报门禁设备信息
        protected void UploadDoorDeviceInfo(object sender, ClientSyncCommunicatorEventArgs e)
        {
            // bizType starts at "1" and changes to "4" only in the delete branch, when a
            // serialized door row is present.
            UploadModel request = (UploadModel)e.Request;
            DoorModel doorSetModel = null;
            RoomModel room = null;
            String bizType = "1";
            DoorService doorService = ObjectFactory.GetService<DoorService>();
            // Add and Update reload the door by the numeric ID in PKV, and int.Parse throws on a
            // non-numeric PKV. Delete rebuilds the door from the JSON in request.Data. A delete
            // with empty Data leaves doorSetModel null and ends in the "data lost" skip. Any other
            // action throws.
            switch (request.Action)
            {
                case (int)CollectionUtil.ModelAction.Add:
                    doorSetModel = doorService.GetDoorSetByID(int.Parse(request.PKV));//使用id是为了取绑定的ControllerNo、DoorNo
                    break;
                case (int)CollectionUtil.ModelAction.Update:
                    doorSetModel = doorService.GetDoorSetByID(int.Parse(request.PKV));//使用id是为了取绑定的ControllerNo、DoorNo
                    break;
                case (int)CollectionUtil.ModelAction.Delete:
                    if (!string.IsNullOrEmpty(request.Data))
                    {
                        doorSetModel = ObjectFactory.JsonDeserialize<DoorModel>(request.Data);
                        bizType = "4";
                    }
                    break;
                default:
                    throw new Exception(string.Format("无法识别的Action【TableName={0},PK={1},PKV={2}】"
                        , request.TableName, request.PK, request.PKV));
            }
            if (doorSetModel == null)
            {
                //门禁设备数据缺失，直接返回正确，不上传
                e.Response = new ClientSyncCommunicatorResponse(300, string.Format("{0}门禁设备数据丢失，不上传", request.PKV));
                return;
            }

            // Deletes skip both room checks, so a deleted door reaches From with a null room
            // whatever its RoomID.
            if (request.Action != (int)CollectionUtil.ModelAction.Delete && doorSetModel.RoomID == 0)
            {
                //门禁设备未绑定房间，直接返回正确，不上传
                e.Response = new ClientSyncCommunicatorResponse(300, string.Format("{0}门禁设备未绑定房间，不上传", doorSetModel.DoorName));
                return;
            }

            if (request.Action != (int)CollectionUtil.ModelAction.Delete)
            {
                tordenia.os.Pub.Room.RoomService RoomService = ObjectFactory.GetService<tordenia.os.Pub.Room.RoomService>();
                room = RoomService.GetRoomInfo(doorSetModel.RoomID);
                if (room == null)
                {
                    //门禁设备绑定的房间不存在，直接返回正确，不上传
                    e.Response = new ClientSyncCommunicatorResponse(300, string.Format("{0}门禁设备绑定的房间不存在，不上传", request.PKV));
                    return;
                }
            }

            // For example, an update yields bizType "1" with a loaded room, and a delete with Data
            // yields bizType "4" with room null.
            BravovexAcssDeviceInfo projectDoorModel = BravovexAcssDeviceInfo.From(doorSetModel, room, bizType);
            // Deleted doors also get ZXSJ set from the queued item's InDate and ZXLB set to "9"
            // before sending.
            if (request.Action == (int)CollectionUtil.ModelAction.Delete)
            {
                projectDoorModel.ZXSJ = DateUtil.ToLongText(request.InDate);
                projectDoorModel.ZXLB = "9";
            }
            BravovexService service = ObjectFactory.GetService<BravovexService>();

            ResResult projectResult = service.UploadAcssDeviceInfo(BravovexConfig.AppID, projectDoorModel);
            e.Response = ClientSyncCommunicatorResponse.From(projectResult);
            return;
        }

        //上传人脸设备信息
        protected void UploadFaceDeviceInfo(object sender, ClientSyncCommunicatorEventArgs e)
        {
            // Sends face-device info regardless of the action on the queued item. A failed
            // conversion is reported using the controller's FullName.
            VideoCtrlModel videoCtrl = (VideoCtrlModel)e.Request;

            BravovexFaceDeviceInfo projectModel = BravovexFaceDeviceInfo.From(videoCtrl);
            if (projectModel == null)
            {
                e.Response = new ClientSyncCommunicatorResponse(300, string.Format("{0}人脸设备数据缺失，不上传", videoCtrl.FullName));
                return;
            }

            BravovexService service = ObjectFactory.GetService<BravovexService>();

            ResResult projectResult = service.UploadFaceDeviceInfo(BravovexConfig.AppID, projectModel);
            e.Response = ClientSyncCommunicatorResponse.From(projectResult);
            return;
        }

        /// <summary>
        /// The credential manager is stopped before the base connection closes, so it is already
        /// stopped by the time the base teardown runs.
        /// </summary>
        public override void Close()
        {
            BravovexSecurityCredentialManager.Stop();
            base.Close();
        }
    }
}
