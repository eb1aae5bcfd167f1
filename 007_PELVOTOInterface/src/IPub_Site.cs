/*
 * Defines data access for Pub_Site records keyed by SiteID; Exists checks a SiteName, with SiteID
 * optional and defaulting to 0.
 */
using System.Collections.Generic;
using PELVOTO.Entity;
namespace PELVOTO.Interface
{
    public interface IPub_Site
    {
        bool Exists(string SiteName, int SiteID = 0);
        int Add(Pub_Site model);
        bool Update(Pub_Site model);
        bool Delete(int SiteID);
        Pub_Site GetModel(int SiteID);
        IList<Pub_Site> GetList();
        IList<Pub_Site> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
