/*
 * Adapts car-entry records from CarService to the upload pipeline of HstParkEnterBusiness. It
 * pulls pending entries, converts each one to an HstParkEnterModel, and after upload marks them as
 * sent by serial number or by row ID.
 */
namespace tordenia.os.Park.Car
{
    using tordenia.os.Pub.Sync.HstParkEnter;
    using tordenia.os.Util;
    using System.Collections.Generic;

    public class CarInUploadBusiness : HstParkEnterBusiness
    {
        public override List<HstParkEnterModel> GetUnuploadList(int dataType = 0)
        {
            var carService = ObjectFactory.GetService<CarService>();
            var list = carService.GetUploadCarInDetailListBySendFlag(10, dataType);
            // Returns null rather than an empty list when nothing is pending, so callers must
            // check for null.
            if (list == null || list.Count == 0)
            {
                return null;
            }
            var dishes = new List<HstParkEnterModel>();
            foreach (var item in list)
            {
                dishes.Add(item.ToHstParkEnterModel());
            }
            return dishes;
        }
        public override int UpdateHstParkEnterSuccess(HstParkEnterModel model)
        {
            var carService = ObjectFactory.GetService<CarService>();
            return carService.UpdateCarInSendFlag(model.BizSn, true);
        }

        /// <summary>
        /// Any uploadStatus other than 1, including 0 or 2, clears the sent flag.
        /// </summary>
        public override int UpdateUploadStatus(long autoId, int uploadStatus)
        {
            CarService carService = ObjectFactory.GetService<CarService>();
            return carService.UpdateCarInSendFlag(autoId, (uploadStatus == 1));
        }
    }
}
