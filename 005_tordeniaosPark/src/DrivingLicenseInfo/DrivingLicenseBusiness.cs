/*
 * Forwards driving licence reads and upload-status updates to a DrivingLicenseInfoDao. The DAO is
 * fetched from ObjectFactory on first use and reused for the life of this object.
 */
using System.Collections.Generic;
using tordenia.os.Util;

namespace tordenia.os.Park.DrivingLicenseInfo
{
    public class DrivingLicenseBusiness : DrivingLicenseService
    {
        private DrivingLicenseInfoDao _drivingLicenseInfoDao;

        /// <summary>
        /// Lazy getter: ObjectFactory is called only while the cached field is still null.
        /// </summary>
        private DrivingLicenseInfoDao DrivingLicenseInfoDao
        {
            get
            {
                if (_drivingLicenseInfoDao == null)
                {
                    _drivingLicenseInfoDao = ObjectFactory.GetDao<DrivingLicenseInfoDao>();
                }
                return _drivingLicenseInfoDao;
            }
        }

        public List<DrivingLicenseInfoModel> GetDrivingLicenseInfo()
        {
            return DrivingLicenseInfoDao.GetDrivingLicenseInfo();
        }

        public bool UpdateDrivingLicenseInfoUploadStatus(string drivingInfoId)
        {
            // Returns the DAO's result for the given id unchanged. No checks are made here.
            return DrivingLicenseInfoDao.UpdateDrivingLicenseInfoUploadStatus(drivingInfoId);
        }
    }
}
