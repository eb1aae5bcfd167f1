using System;
using System.Collections.Generic;
using tordenia.os.Util;
using System.Collections;

namespace tordenia.os.Park.Car
{
    /// <summary>
    /// 车辆出场数据上传业务逻辑封装类
    /// 功能逻辑包括：
    ///（1）车辆出场数据获取
    ///（2）车辆出场数据上传状态
    ///（3）车辆出场数据上传状态获取
    /// </summary>
    public class CarOutUploadBusiness : Pub.Sync.HstParkLeave.HstParkLeaveBusiness
    {
        /// <summary>
        /// 获取出场数据上传失败次数
        /// </summary>
        /// <returns></returns>
        public override int GetUploadFailedCount()
        {
            //待上传数据的DAO
            var carService = ObjectFactory.GetService<CarService>();
            // Each call asks ObjectFactory for the service again rather than holding one in a
            // field.
            return carService.GetFailedUploadCount();
        }

        /// <summary>
        /// 获取出场照片数据上传失败次数
        /// </summary>
        /// <returns></returns>
        public override int GetUploadParkOutPhotoFailedCount()
        {
            //待上传数据的DAO
            var carService = ObjectFactory.GetService<CarService>();
            return carService.GetFailedUploadParkOutPhotoCount();
        }

        /// <summary>
        /// 获取待上传列表:上传状态为未上传
        /// 当系统停电后重新启动，可能会导致未上传的数据遗失，对dataType类型进行优先选择
        /// </summary>
        /// <returns></returns>
        public override List<Pub.Sync.HstParkLeave.HstParkLeaveModel> GetUnuploadList(int dataType = 0)
        {
            //待上传数据的DAO
            CarService carService = ObjectFactory.GetService<CarService>();
            // At most 10 records are fetched per call, so the caller must loop until null to drain
            // the backlog.
            List<CarOutModel> carList = carService.GetUploadCarOutByUploaded(10,dataType);

            // An empty result is returned as null, not as an empty list, so callers must check for
            // null.
            if (carList == null || carList.Count == 0) return null;

            List<Pub.Sync.HstParkLeave.HstParkLeaveModel> hstParkLeaveModelList = new List<Pub.Sync.HstParkLeave.HstParkLeaveModel>();
            foreach (CarOutModel model in carList)
            {
                hstParkLeaveModelList.Add(model.ToHstParkLeaveModel());
            }

            return hstParkLeaveModelList;
        }

        /// <summary>
        /// 获取待上传列表:出场图片上传状态为未上传
        /// 当系统停电后重新启动，可能会导致未上传的数据遗失，对dataType类型进行优先选择
        /// </summary>
        /// <returns></returns>
        public override List<Pub.Sync.HstParkLeave.HstParkLeaveModel> GetUnuploadListByMaxPicUploadStatus(int dataType = 0)
        {
            //待上传数据的DAO
            CarService carService = ObjectFactory.GetService<CarService>();
            // This selects by photo upload status, separate from the record status above, so a
            // record can be sent while its photo is still pending.
            List<CarOutModel> carList = carService.GetUploadCarOutByMaxPicUploadStatus(10, dataType);

            if (carList == null || carList.Count == 0) return null;

            List<Pub.Sync.HstParkLeave.HstParkLeaveModel> hstParkLeaveModelList = new List<Pub.Sync.HstParkLeave.HstParkLeaveModel>();
            foreach (CarOutModel model in carList)
            {
                hstParkLeaveModelList.Add(model.ToHstParkLeaveModel());
            }

            return hstParkLeaveModelList;
        }

        /// <summary>
        /// 获取待上传失败的列表：上传状态为放弃上传
        /// 上传状态是HstCarInOutModel的UploadStatus，不是扩展类HstDataUploadModel的属性UploadStatus
        /// </summary>
        /// <returns></returns>
        public override List<Pub.Sync.HstUploadFailedModel> GetUploadFailedList()
        {
            CarInUploadBusiness carInUploadBusiness = new CarInUploadBusiness();
            // dataType 2 fetches the given-up records from both the entry and exit sides, at most
            // 10 from each.
            List<Pub.Sync.HstParkEnter.HstParkEnterModel> uploadEnterList = carInUploadBusiness.GetUnuploadList(2);
            Hashtable table = new Hashtable();
            List<Pub.Sync.HstUploadFailedModel> uploadFailedList = new List<Pub.Sync.HstUploadFailedModel>();
            if (uploadEnterList != null && uploadEnterList.Count > 0)
            {
                foreach (Pub.Sync.HstParkEnter.HstParkEnterModel modex in uploadEnterList)
                {
                    // The key is ActTime followed by BizSn, so the later sort orders by time as
                    // text; two records with the same time and BizSn make Hashtable.Add throw
                    // ArgumentException.
                    table.Add(modex.ActTime + modex.BizSn, modex);
                }
            }
            List<Pub.Sync.HstParkLeave.HstParkLeaveModel> uploadLeaveList = GetUnuploadList(2);
            if (uploadLeaveList != null && uploadLeaveList.Count > 0)
            {
                foreach (Pub.Sync.HstParkLeave.HstParkLeaveModel modex in uploadLeaveList)
                {
                    table.Add(modex.ActTime + modex.BizSn, modex);
                }
            }
            // The result is null when neither side has given-up records.
            if (table.Count == 0) return null;

            // With a single entry the sort is skipped and the item is taken straight from
            // whichever list holds it.
            if (table.Count == 1)
            {
                if (uploadEnterList != null && uploadEnterList.Count > 0)
                {
                    uploadFailedList.Add(uploadEnterList[0]);
                }
                else
                {
                    uploadFailedList.Add(uploadLeaveList[0]);
                }
            }
            else
            {
                ArrayList array = new ArrayList(table.Keys);
                // Keys sort as strings, so time order holds only if ActTime text sorts the same
                // way as the times themselves.
                array.Sort();
                foreach (string key in array)
                {
                    uploadFailedList.Add((Pub.Sync.HstUploadFailedModel)table[key]);
                }
            }
            return uploadFailedList;
        }

        /// <summary>
        /// 上传成功
        /// 调用dao接口更新数据
        /// </summary>
        /// <param name="model"></param>
        public override int UpdateHstParkLeaveSuccess(Pub.Sync.HstParkLeave.HstParkLeaveModel model)
        {
            //待上传数据的DAO
            CarService carService = ObjectFactory.GetService<CarService>();

            return carService.UpdateCarOutDataUploadStatus(model.BizSn, CarInOutUploadStatus.Sended);
        }

        /// <summary>
        /// 上传出场图片成功
        /// 调用dao接口更新数据
        /// </summary>
        /// <param name="model"></param>
        public override int UpdateParkLeavePhotoSuccess(Pub.Sync.HstParkLeave.HstParkLeaveModel model)
        {
            //待上传数据的DAO
            CarService carService = ObjectFactory.GetService<CarService>();

            return carService.UpdateCarOutPhotoStatus(model.BizSn, CarInOutUploadStatus.Sended);
        }

        /// <summary>
        /// 重发UploadStatus放弃上传改为未上传。
        /// autoId在HstCarInOutModel指AutoId;在其他扩展类HstDataUploadModel指model.BizSn；
        /// 这个方法在UploadStatus更新中只使用在放弃上传的情况下使用。
        /// 因此重新生成的Dao放在HstCarInOutDao中。
        /// </summary>
        /// <param name="id"></param>
        public override int UpdateUploadStatus(long autoId, int uploadStatus)
        {
            //待上传数据的DAO
            CarService carService = ObjectFactory.GetService<CarService>();

            // Status 2 is mapped to Ready so a given-up record goes back into the queue; any other
            // value is cast straight to the enum.
            return carService.UpdateCarOutDataUploadStatus(autoId, uploadStatus == 2 ? CarInOutUploadStatus.Ready : (CarInOutUploadStatus)uploadStatus);
        }

        /// <summary>
        /// autoId在HstCarInOutModel指AutoId;在其他扩展类HstDataUploadModel指model.BizSn；
        /// 这个方法在UploadStatus更新中只使用在放弃上传的情况下使用。
        /// 因此重新生成的Dao放在HstCarInOutDao中。
        /// </summary>
        /// <param name="autoId"></param>
        /// <param name="uploadStatus"></param>
        /// <returns></returns>
        public override int UpdateUploadParkLeavePhotoStatus(long autoId, int uploadStatus)
        {
            //待上传数据的DAO
            CarService carService = ObjectFactory.GetService<CarService>();

            // Photo status uses the same 2-to-Ready rule as the record status.
            return carService.UpdateCarOutPhotoStatus(autoId, uploadStatus == 2 ? CarInOutUploadStatus.Ready : (CarInOutUploadStatus)uploadStatus);
        }
    }
}
