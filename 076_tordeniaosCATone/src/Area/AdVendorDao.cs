/*
 * Declares data access for ad vendors, addressed by area plus vendor number. Deletes can drop one
 * vendor, every vendor of an area, or every vendor outside a given area.
 */
using tordenia.os.Park.Area;
using System.Collections.Generic;

namespace tordenia.os.CATone.Area
{
    public interface AdVendorDao
    {
        AdVendorModel GetAdVendor(int areaId, int vendor);
        List<AdVendorModel> GetAdVendorList(int areaId);
        int AddAdVendor(AdVendorModel adVendor);
        int UpdateAdVendor(AdVendorModel adVendor);
        int DeleteAdVendor(int areaId);
        int DeleteAdVendor(int areaId, int vendor);
        int DeleteAllAdVendorsBut(int areaId);
    }
}
