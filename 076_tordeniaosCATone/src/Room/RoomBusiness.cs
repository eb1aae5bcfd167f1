/*
 * Wraps calls to a central service for one park area. Each public method looks up the area's
 * parameters by parkId, builds the service URL from them, and forwards the request through
 * CaCenterUtil with the area's secret, protocol and area ID. The list calls turn each element of
 * the returned JSON array into a model and copy the paging values. Every method maps a failed
 * status to ErrCode and ErrMsg. Any exception is caught, logged with the park ID, and reported as
 * ErrCode 1 with a fixed message, so callers receive a ResResult instead of an exception.
 */
using tordenia.os.Pub.Room;

namespace tordenia.os.CATone.Room
{
    public class RoomBusiness : RoomService
    {
        /// <summary>
        /// 从车场获取单元Cell列表(不含房间)，如果BuildId等于0则获取所有Cell否则获取指定使用场所的Cell列表
        /// </summary>
        /// <param name="parkId"></param>
        /// <param name="buildId"></param>
        /// <returns></returns>
        public tordenia.os.Util.ResResult GetCellListFromArea(int parkId, int buildId)
        {
            var result = new tordenia.os.Util.ResResult();
            tordenia.os.Util.CaCenter.ResJsonPacket caResult = null;
            try
            {
                // Both lookups sit inside the try block, so a park whose area parameters cannot be
                // resolved ends in the catch branch instead of throwing to the caller.
                var areaParams = WSProxyFactory.GetAreaParams(parkId);
                var url = WSProxyFactory.GetCenterServiceUrl(areaParams);

                // A buildId of 0 is sent as an empty string, which the summary describes as asking
                // for all cells; any other value, such as 12, is sent as "12".
                caResult = tordenia.os.Util.CaCenter.CaCenterUtil.GetCellList(url, areaParams.AppSecret, buildId == 0 ? "" : buildId.ToString(), areaParams.Protocol, areaParams.AreaID);
                if (caResult != null && caResult.Data != null)
                {
                    var jArray = caResult.Data as Newtonsoft.Json.Linq.JArray;
                    result.List = new System.Collections.Generic.List<tordenia.os.Util.ResultData>();

                    // The list is filled before the status check, so a response with Status false
                    // that still carries Data returns both the items and the error. Data that is
                    // not a JArray leaves jArray null, so the loop throws into the catch block.
                    foreach (var item in jArray)
                    {
                        result.List.Add(CellModel.From(item));
                    }

                    result.RowIndex = caResult.RowIndex;
                    result.Total = caResult.Total;
                }

                if (caResult != null && !caResult.Status)
                {
                    // Cell failures report ErrCode 1 and ignore the service's own Code, unlike the
                    // two door methods.
                    result.ErrCode = 1;
                    result.ErrMsg = caResult.Message;
                }
            }
            catch (System.Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = "从车场获取单元信息列表时出现错误";

                tordenia.os.Util.Logger.GetRoot().Error(string.Format("从车场【{0}】获取单元信息列表时出现错误。", parkId), ex);
            }

            return result;
        }

        /// <summary>
        /// 从车场获取门列表
        /// </summary>
        /// <param name="parkId"></param>
        /// <returns></returns>
        public tordenia.os.Util.ResResult GetDoorListFromArea(int parkId, string controllerno, int doorno, string doorname, int roomid)
        {
            var result = new tordenia.os.Util.ResResult();
            tordenia.os.Util.CaCenter.ResJsonPacket caResult = null;
            try
            {
                var areaParams = WSProxyFactory.GetAreaParams(parkId);
                var url = WSProxyFactory.GetCenterServiceUrl(areaParams);

                caResult = tordenia.os.Util.CaCenter.CaCenterUtil.GetDoorList(url, areaParams.AppSecret, controllerno, doorno, doorname, roomid, areaParams.Protocol, areaParams.AreaID);
                if (caResult != null && caResult.Data != null)
                {
                    var jArray = caResult.Data as Newtonsoft.Json.Linq.JArray;
                    result.List = new System.Collections.Generic.List<tordenia.os.Util.ResultData>();
                    foreach (var item in jArray)
                    {
                        result.List.Add(tordenia.os.Acss.Door.DoorModel.From(item));
                    }

                    result.RowIndex = caResult.RowIndex;
                    result.Total = caResult.Total;
                }

                if (caResult != null && !caResult.Status)
                {
                    // The service code is passed through unless it is 0, which would read as
                    // success: Code 0 becomes 1, and Code 5 stays 5.
                    result.ErrCode = caResult.Code == 0 ? 1 : caResult.Code;
                    result.ErrMsg = caResult.Message;
                }
            }
            catch (System.Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = "从车场获取门列表时出现错误";

                tordenia.os.Util.Logger.GetRoot().Error(string.Format("从车场【{0}】获取门列表时出现错误。", parkId), ex);
            }

            return result;
        }

        /// <summary>
        /// 开门
        /// </summary>
        /// <param name="parkId"></param>
        /// <param name="optUserId"></param>
        /// <param name="controllerno"></param>
        /// <param name="doorno"></param>
        /// <param name="passerNo"></param>
        /// <param name="plateNo"></param>
        /// <returns></returns>
        public tordenia.os.Util.ResResult OpenDoor(int parkId, int optUserId, string controllerno, int doorno, string passerNo, string plateNo)
        {
            var result = new tordenia.os.Util.ResResult();
            tordenia.os.Util.CaCenter.ResJsonPacket caResult = null;

            try
            {
                var areaParams = WSProxyFactory.GetAreaParams(parkId);
                var url = WSProxyFactory.GetCenterServiceUrl(areaParams);

                // Only the status is inspected, and no Data is copied, so a successful call
                // returns the ResResult as it was constructed.
                caResult = tordenia.os.Util.CaCenter.CaCenterUtil.OpenDoorDirectly(url, areaParams.AppSecret, controllerno, doorno, passerNo, plateNo, areaParams.Protocol, areaParams.AreaID);
                if (caResult != null && !caResult.Status)
                {
                    result.ErrCode = caResult.Code == 0 ? 1 : caResult.Code;
                    result.ErrMsg = caResult.Message;
                }
            }
            catch (System.Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = "开门时出现错误";

                // The log entry carries the park ID and the exception, while the caller gets only
                // the fixed message.
                tordenia.os.Util.Logger.GetRoot().Error(string.Format("从车场【{0}】开门时出现错误。", parkId), ex);
            }

            return result;
        }
    }
}
