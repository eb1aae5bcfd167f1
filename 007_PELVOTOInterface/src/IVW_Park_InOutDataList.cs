/*
 * Declares read-only reporting queries over parking in/out data, made up of paged row lists and
 * begin/end date-range queries that return daily, brief, DalroVia and monthly summary rows. The Hf
 * and HF variants and the month, workstation and operator reports also take a queryAuthority
 * string. SetDBconnectionString returns success as bool and must be called before any query it
 * should affect.
 */
using System;
using System.Collections.Generic;
using PELVOTO.Entity;

namespace PELVOTO.Interface
{
    public interface IVW_Park_InOutDataList
    {
        bool SetDBconnectionString(string strCon);
        IList<VW_Park_InOutDataList> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
        /// <summary>
        /// The four GetListForVW_Park_Day_Query methods and DayQuery all take only begin and end
        /// and return VW_Park_Day_Query rows.
        /// </summary>
        IList<VW_Park_Day_Query> GetListForVW_Park_Day_Query(DateTime begin, DateTime end);
        IList<VW_Park_Day_Query> DayQuery(DateTime begin, DateTime end);
        IList<VW_Park_Day_Query> GetListForVW_Park_Day_QueryWorkStationNo(DateTime begin, DateTime end);
        IList<VW_Park_Day_Query> GetListForVW_Park_Day_QueryOperName(DateTime begin, DateTime end);
        IList<VW_Park_Day_Query> GetListForVW_Park_Day_QueryFree(DateTime begin, DateTime end);

        /// <summary>
        /// The Hf form's signature differs from DayBriefQuery only by the extra queryAuthority
        /// argument.
        /// </summary>
        IList<VW_Park_Day_Brief_Query> DayBriefQuery(DateTime begin, DateTime end);
        IList<VW_Park_Day_Brief_Query> DayBriefQueryHf(DateTime begin, DateTime end, string queryAuthority);
        IList<VW_Park_Day_DalroVia> DayDalroVia(DateTime begin, DateTime end);
        IList<VW_Park_Day_DalroVia> DayDalroViaHf(DateTime begin, DateTime end, string queryAuthority);
        /// <summary>
        /// TelneVia variants return VW_TelneVia_Park_Day_Query rows instead of VW_Park_Day_Query.
        /// </summary>
        IList<VW_Park_InOutDataList> GetList_TelneVia(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
        IList<VW_TelneVia_Park_Day_Query> GetListForVW_Park_Day_Query_TelneVia(DateTime begin, DateTime end);
        IList<VW_TelneVia_Park_Day_Query> GetListForHF_VW_Park_Day_Query(DateTime begin, DateTime end, string queryAuthority);
        IList<VW_TelneVia_Park_Day_Query> GetListForVW_Park_Day_QueryWorkStationNo_TelneVia(DateTime begin, DateTime end);
        IList<VW_TelneVia_Park_Day_Query> GetListForVW_Park_Day_QueryWorkStationNo_HF(DateTime begin, DateTime end, string queryAuthority);
        IList<VW_TelneVia_Park_Day_Query> GetListForVW_Park_Day_QueryOperName_TelneVia(DateTime begin, DateTime end);
        /// <summary>
        /// This is the only member of the contract that gives queryAuthority a default, "0", so
        /// callers may leave it out.
        /// </summary>
        IList<VW_TelneVia_Park_Day_Query> GetListForVW_Park_Day_QueryOperName_HF(DateTime begin, DateTime end, string queryAuthority = "0");
        IList<VW_TelneVia_Park_Day_Query> GetListForVW_Park_Day_QueryFree_TelneVia(DateTime begin, DateTime end);
        /// <summary>
        /// Has the same paged signature as GetList and returns VW_Park_InOutDataList rows rather
        /// than summary rows.
        /// </summary>
        IList<VW_Park_InOutDataList> GetMonthReportList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
        IList<VW_Park_Month_Query> GetMonthReport(DateTime begin, DateTime end,string queryAuthority);

        IList<VW_Park_Month_Query> GetWorkStationNoReport(DateTime begin, DateTime end, string queryAuthority);
        IList<VW_Park_Month_Query> GetWorkOperNameReport(DateTime begin, DateTime end, string queryAuthority);
    }
}
