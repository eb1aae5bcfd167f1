/*
 * Declares the data operations for parking reports. They cover add, update, delete and fetch by
 * id, a Clear taking a day count, and listings by map and date range with an area and optionally a
 * lot name. There are also PLS_ReportIn listings by map, plate or lot name, and paged lists of
 * reports or of VW_PLS_ReportLog view rows.
 */
using System.Data;
using System.Text;
using System;

namespace TordeNia.ParkLotSystem.Interface
{
    public interface IPLS_Report
    {
        int Add(TordeNia.ParkLotSystem.Entity.PLS_Report model);
        bool Update(TordeNia.ParkLotSystem.Entity.PLS_Report model);
        bool Clear(int Day);
        bool Delete(int AutoID);
        TordeNia.ParkLotSystem.Entity.PLS_Report GetModel(int AutoID);
        System.Collections.Generic.IList<TordeNia.ParkLotSystem.Entity.PLS_Report> GetList();
        /// <summary>
        /// The date-range listings take both bounds as DateTime and the area number as a string
        /// alongside the map number.
        /// </summary>
        System.Collections.Generic.IList<TordeNia.ParkLotSystem.Entity.PLS_Report> GetList(string mapno,DateTime bdate,DateTime edate,string areano);
        System.Collections.Generic.IList<TordeNia.ParkLotSystem.Entity.PLS_Report> GetListByInDateAndOutDate(string mapno, DateTime bdate, DateTime edate, string areano,string parklotname);
        System.Collections.Generic.IList<TordeNia.ParkLotSystem.Entity.PLS_Report> GetListByIndate(string mapno, DateTime bdate, DateTime edate, string areano);
        System.Collections.Generic.IList<TordeNia.ParkLotSystem.Entity.PLS_ReportIn> GetListIn(string MapNo);
        System.Collections.Generic.IList<TordeNia.ParkLotSystem.Entity.PLS_ReportIn> GetListInByLicensePlateNo(string LicensePlateNo);
        System.Collections.Generic.IList<TordeNia.ParkLotSystem.Entity.PLS_ReportIn> GetListInByParkLotName(string map,string ParkLotName);
        System.Collections.Generic.IList<TordeNia.ParkLotSystem.Entity.PLS_Report> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
        System.Collections.Generic.IList<TordeNia.ParkLotSystem.Entity.VW_PLS_ReportLog> GetListVW(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}

