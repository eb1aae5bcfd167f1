/*
 * Builds a ready-to-send park sign-in request whose header and park details all come from
 * PackageUtil and Config, so callers only need Create().
 */
using tordenia.os.Communicator.Packages;
using tordenia.os.Util;
using System;

namespace tordenia.os.Pub.Sync.HstSystem
{
    public partial class DortaviaParkSignInModel : DortaviaClientReqPackage
    {


        /// <summary>
        /// 构建一个系统签到包
        /// </summary>
        /// <returns></returns>
        public static DortaviaParkSignInModel Create()
        {
            // SeqNo reuses the new Version so both carry one sequence number; Uid and Pwd stay
            // empty, and BatchCode is DateTime.Now formatted by DateUtil.ToShortText.
            DortaviaParkSignInModel package = new DortaviaParkSignInModel();
            package.Version = PackageUtil.NewSeqNo();
            package.Status = tordenia.os.Communicator.ServerConfig.PackageConfig.SuccessFlag;
            package.CommandID = PACKAGE_TYPE;

            package.SeqNo = package.Version;
            package.Uid = string.Empty;
            package.ParkingSpotId = Config.MerchantID;//设置停车点编号
            package.PlatformId = Config.SystemID;//设置平台编号
            package.Pwd = string.Empty;
            package.Longi = Config.Get("park.longi");
            package.Lati = Config.Get("park.lati");
            package.BatchCode = DateUtil.ToShortText(DateTime.Now);//批次号
            package.Name = Config.ParkName;
            package.Address = Config.Get("park.address");
            package.OpenTime = Config.Get("park.opentime");
            package.Price = Config.Get("park.price");

            return package;
        }

    }
    
}
