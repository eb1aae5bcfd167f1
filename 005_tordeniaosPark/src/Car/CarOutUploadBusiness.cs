/*
 * Feeds vehicle exit records into the shared park-leave upload flow by overriding the
 * HstParkLeaveBusiness hooks. Each method resolves CarService from ObjectFactory on every call.
 * Read methods fetch pending exit records as CarOutModel rows and convert them to
 * HstParkLeaveModel. Write methods record data or photo upload status, looked up by BizSn or by
 * auto id. GetUploadFailedList also pulls entry records from CarInUploadBusiness and merges both
 * kinds into one list ordered by a text key.
 */
using tordenia.os.Pub;

using System;
using System.Collections;
using System.Collections.Generic;

namespace tordenia.os.Park.Car
{
    /// <summary>
    /// 离场数据上传
    /// 车辆出场数据上传业务逻辑封装类
    /// 功能逻辑包括：
    ///（1）车辆出场数据获取
    ///（2）车辆出场数据上传状态
    ///（3）车辆出场数据上传状态获取
    /// </summary>
    public class CarOutUploadBusiness : tordenia.os.Pub.Sync.HstParkLeave.HstParkLeaveBusiness
    {
        /// <summary>
        /// Failed counts come straight from CarService, with the photo count kept apart from the
        /// data count.
        /// </summary>
        public override int GetUploadFailedCount()
        {
            CarService srv = tordenia.os.Util.ObjectFactory.GetService<CarService>();
            return srv.GetFailedUploadCount();
        }

        public override int GetUploadParkOutPhotoFailedCount()
        {
            CarService srv = tordenia.os.Util.ObjectFactory.GetService<CarService>();
            return srv.GetFailedUploadParkOutPhotoCount();
        }


        /// <summary>
        /// Asks CarService for at most 10 exit records of the given dataType and converts each with
        /// ToHstParkLeaveModel. When nothing is pending it returns null rather than an empty list,
        /// so callers must check for null.
        /// </summary>
        public override List<tordenia.os.Pub.Sync.HstParkLeave.HstParkLeaveModel> GetUnuploadList(int dataType = 0)
        {
            CarService srv = tordenia.os.Util.ObjectFactory.GetService<CarService>();
            List<CarOutModel> lsRecord = srv.GetUploadCarOutByUploaded(10, dataType);

            if (lsRecord == null || lsRecord.Count == 0)
            {
                return null;
            }
            else
            {
                List<tordenia.os.Pub.Sync.HstParkLeave.HstParkLeaveModel> list = new List<tordenia.os.Pub.Sync.HstParkLeave.HstParkLeaveModel>();
                foreach (CarOutModel item in lsRecord)
                {
                    list.Add(item.ToHstParkLeaveModel());
                }
                return list;
            }
        }

        /// <summary>
        /// Same shape as GetUnuploadList, but the rows come from the CarService query keyed on
        /// maximum picture upload status. The batch size is again 10, and an empty result again
        /// gives null.
        /// </summary>
        public override List<tordenia.os.Pub.Sync.HstParkLeave.HstParkLeaveModel> GetUnuploadListByMaxPicUploadStatus(int dataType = 0)
        {
            CarService srv = tordenia.os.Util.ObjectFactory.GetService<CarService>();
            List<CarOutModel> lsRecord = srv.GetUploadCarOutByMaxPicUploadStatus(10, dataType);

            if (lsRecord == null || lsRecord.Count == 0)
            {
                return null;
            }
            else
            {
                List<tordenia.os.Pub.Sync.HstParkLeave.HstParkLeaveModel> list = new List<tordenia.os.Pub.Sync.HstParkLeave.HstParkLeaveModel>();
                foreach (CarOutModel item in lsRecord)
                {
                    list.Add(item.ToHstParkLeaveModel());
                }
                return list;
            }
        }

        /// <summary>
        /// Merges entry and exit records, both fetched with dataType 2, into one list ordered by
        /// the string key ActTime + BizSn. Returns null when neither list has records.
        /// </summary>
        public override List<tordenia.os.Pub.Sync.HstUploadFailedModel> GetUploadFailedList()
        {
            //入场上传数据集
            CarInUploadBusiness inbiz = new CarInUploadBusiness();
            List<tordenia.os.Pub.Sync.HstParkEnter.HstParkEnterModel> enterList = inbiz.GetUnuploadList(2);

            //离场上传数据集
            Hashtable uploadHash = new Hashtable();//先进行排序
            List<tordenia.os.Pub.Sync.HstUploadFailedModel> list = new List<tordenia.os.Pub.Sync.HstUploadFailedModel>();
            if (enterList != null && enterList.Count > 0)
            {
                foreach (var item in enterList)
                {
                    // Keys from both lists share one Hashtable, so the same ActTime + BizSn key
                    // appearing twice makes Hashtable.Add throw ArgumentException.
                    uploadHash.Add(item.ActTime + item.BizSn, item);
                }
            }

            List<tordenia.os.Pub.Sync.HstParkLeave.HstParkLeaveModel> outList = this.GetUnuploadList(2);
            if (outList != null && outList.Count > 0)
            {
                foreach (var item in outList)
                {
                    uploadHash.Add(item.ActTime + item.BizSn, item);
                }
            }

            if (uploadHash.Count == 0)
            {
                return null;
            }
            else
            {
                // With one record, sorting is skipped and the item is taken straight from
                // whichever list holds it, checking the entry list first.
                if (uploadHash.Count == 1)
                {
                    if (enterList != null && enterList.Count > 0)
                    {
                        list.Add(enterList[0]);//进停车场数据
                    }
                    else if (outList != null && outList.Count > 0)
                    {
                        list.Add(outList[0]);//离停车场数据
                    }
                }
                else if (uploadHash.Count > 1)
                {
                    // The keys are copied and sorted as strings, which orders the merged records
                    // by ActTime text, then BizSn. Each value is cast to HstUploadFailedModel, the
                    // element type that both the entry and leave models are added as.
                    ArrayList keyArray = new ArrayList(uploadHash.Keys);
                    keyArray.Sort();
                    foreach (string key in keyArray)
                    {
                        list.Add((tordenia.os.Pub.Sync.HstUploadFailedModel)uploadHash[key]);
                    }
                }
                return list;
            }
        }

        /// <summary>
        /// Marks the exit record found by BizSn as Sended after a successful data upload. The next
        /// method does the same for the photo status.
        /// </summary>
        public override int UpdateHstParkLeaveSuccess(tordenia.os.Pub.Sync.HstParkLeave.HstParkLeaveModel model)
        {
            tordenia.os.Park.Car.CarService srv = tordenia.os.Util.ObjectFactory.GetService<tordenia.os.Park.Car.CarService>();
            return srv.UpdateCarOutDataUploadStatus(model.BizSn, tordenia.os.Park.Car.CarInOutUploadStatus.Sended);
        }
        public override int UpdateParkLeavePhotoSuccess(tordenia.os.Pub.Sync.HstParkLeave.HstParkLeaveModel model)
        {
            tordenia.os.Park.Car.CarService srv = tordenia.os.Util.ObjectFactory.GetService<tordenia.os.Park.Car.CarService>();
            return srv.UpdateCarOutPhotoStatus(model.BizSn, CarInOutUploadStatus.Sended);
        }

        public override int UpdateUploadStatus(long autoId, int uploadStatus)
        {
            tordenia.os.Park.Car.CarService srv = tordenia.os.Util.ObjectFactory.GetService<tordenia.os.Park.Car.CarService>();
            // Maps the shared UploadStatus.Failure code to CarInOutUploadStatus.SendFailed. Any
            // other integer is cast directly, so its numbering must line up with
            // CarInOutUploadStatus.
            return srv.UpdateCarOutDataUploadStatus(autoId, uploadStatus == (int)tordenia.os.Common.UploadStatus.Failure ? CarInOutUploadStatus.SendFailed : (CarInOutUploadStatus)uploadStatus);
        }

        public override int UpdateUploadParkLeavePhotoStatus(long autoId, int uploadStatus)
        {
            tordenia.os.Park.Car.CarService srv = tordenia.os.Util.ObjectFactory.GetService<tordenia.os.Park.Car.CarService>();
            // Uses the same status mapping as UpdateUploadStatus, but writes the exit photo status
            // instead of the data status.
            return srv.UpdateCarOutPhotoStatus(autoId, uploadStatus == (int)tordenia.os.Common.UploadStatus.Failure ? CarInOutUploadStatus.SendFailed : (CarInOutUploadStatus)uploadStatus);
        }
    }

}
