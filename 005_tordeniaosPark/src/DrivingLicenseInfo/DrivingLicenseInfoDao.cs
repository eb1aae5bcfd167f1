/*
 * Reads pending driving license records and marks one as uploaded by its string ID.
 */
using tordenia.os.Util;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace tordenia.os.Park.DrivingLicenseInfo
{
    public interface DrivingLicenseInfoDao
    {
        List<DrivingLicenseInfoModel> GetDrivingLicenseInfo();
        bool UpdateDrivingLicenseInfoUploadStatus(string drivingInfoId);
    }
}
