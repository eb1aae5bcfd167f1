/*
 * Turns one weekly group schedule into a master record plus seven per-day detail records, returned
 * together in a Pub_GroupTimeConvertorDto. The static ConvertToAcssTimeSectD copies the group's
 * identity and audit fields into the master. Then, for each weekday, it looks up the referenced
 * day schedule in the supplied list and copies its six start/end pairs into a detail row keyed by
 * GroupID and WeekNo. The two properties only expose the results; nothing here validates or
 * persists them.
 */
using System.Collections.Generic;
using System.Linq;

namespace MELTERIA.Entity
{
    public class Pub_GroupTimeConvertorDto
    {
        /// <summary>
        /// Master record built from the group's header and audit fields; it is null until it is set
        /// or produced by ConvertToAcssTimeSectD.
        /// </summary>
        private Acss_TimeSectM _timeSectM;
        /// <summary>
        /// Per-weekday detail rows; ConvertToAcssTimeSectD fills this with exactly seven entries,
        /// Monday first and Sunday last.
        /// </summary>
        private List<Acss_TimeSectD> _timeSectD;

        public Acss_TimeSectM TimeSectM
        {
            get { return _timeSectM; }
            set { _timeSectM = value; }
        }
        public List<Acss_TimeSectD> TimeSectD
        {
            get { return _timeSectD; }
            set { _timeSectD = value; }
        }

        /// <summary>
        /// Each weekday property of model holds a DayID that selects an entry in dayTimeList
        /// through FirstOrDefault, so with duplicate DayIDs the first match wins. If no entry
        /// matches, FirstOrDefault yields null and reading its Start1 throws
        /// NullReferenceException, so every weekday's DayID must be present in the list.
        /// </summary>
        public static Pub_GroupTimeConvertorDto ConvertToAcssTimeSectD(Pub_GroupTimeSect model, List<Pub_DayTimeSect> dayTimeList)      
        {
            Acss_TimeSectM masterModel = new Acss_TimeSectM();
            masterModel.GroupID = model.GroupID;
            masterModel.GroupName = model.GroupName;
            masterModel.Remark = model.Remark;
            masterModel.COperID = model.COperID;
            masterModel.CDateTime = model.CDateTime;
            masterModel.LMOperID = model.LMOperID;
            masterModel.LMDateTime = model.LMDateTime;

            List<Acss_TimeSectD> details = new List<Acss_TimeSectD>();
            // Example: if model.Monday is 3, the entry with DayID 3 supplies all twelve Start/End
            // values of the row with WeekNo 1.
            Pub_DayTimeSect Pub_Monday = dayTimeList.FirstOrDefault(d => d.DayID == model.Monday);
            details.Add(new Acss_TimeSectD() { GroupID = model.GroupID, WeekNo = 1, Start1 = Pub_Monday.Start1, End1 = Pub_Monday.End1, Start2 = Pub_Monday.Start2, End2 = Pub_Monday.End2, Start3 = Pub_Monday.Start3, End3 = Pub_Monday.End3, Start4 = Pub_Monday.Start4, End4 = Pub_Monday.End4, Start5 = Pub_Monday.Start5, End5 = Pub_Monday.End5, Start6 = Pub_Monday.Start6, End6 = Pub_Monday.End6 });
            Pub_DayTimeSect Pub_Tuesday = dayTimeList.FirstOrDefault(d => d.DayID == model.Tuesday);
            details.Add(new Acss_TimeSectD() { GroupID = model.GroupID, WeekNo = 2, Start1 = Pub_Tuesday.Start1, End1 = Pub_Tuesday.End1, Start2 = Pub_Tuesday.Start2, End2 = Pub_Tuesday.End2, Start3 = Pub_Tuesday.Start3, End3 = Pub_Tuesday.End3, Start4 = Pub_Tuesday.Start4, End4 = Pub_Tuesday.End4, Start5 = Pub_Tuesday.Start5, End5 = Pub_Tuesday.End5, Start6 = Pub_Tuesday.Start6, End6 = Pub_Tuesday.End6 });
            Pub_DayTimeSect Pub_Wednesday = dayTimeList.FirstOrDefault(d => d.DayID == model.Wednesday);
            details.Add(new Acss_TimeSectD() { GroupID = model.GroupID, WeekNo = 3, Start1 = Pub_Wednesday.Start1, End1 = Pub_Wednesday.End1, Start2 = Pub_Wednesday.Start2, End2 = Pub_Wednesday.End2, Start3 = Pub_Wednesday.Start3, End3 = Pub_Wednesday.End3, Start4 = Pub_Wednesday.Start4, End4 = Pub_Wednesday.End4, Start5 = Pub_Wednesday.Start5, End5 = Pub_Wednesday.End5, Start6 = Pub_Wednesday.Start6, End6 = Pub_Wednesday.End6 });
            Pub_DayTimeSect Pub_Thursday = dayTimeList.FirstOrDefault(d => d.DayID == model.Thursday);
            details.Add(new Acss_TimeSectD() { GroupID = model.GroupID, WeekNo = 4, Start1 = Pub_Thursday.Start1, End1 = Pub_Thursday.End1, Start2 = Pub_Thursday.Start2, End2 = Pub_Thursday.End2, Start3 = Pub_Thursday.Start3, End3 = Pub_Thursday.End3, Start4 = Pub_Thursday.Start4, End4 = Pub_Thursday.End4, Start5 = Pub_Thursday.Start5, End5 = Pub_Thursday.End5, Start6 = Pub_Thursday.Start6, End6 = Pub_Thursday.End6 });
            Pub_DayTimeSect Pub_Friday = dayTimeList.FirstOrDefault(d => d.DayID == model.Friday);
            details.Add(new Acss_TimeSectD() { GroupID = model.GroupID, WeekNo = 5, Start1 = Pub_Friday.Start1, End1 = Pub_Friday.End1, Start2 = Pub_Friday.Start2, End2 = Pub_Friday.End2, Start3 = Pub_Friday.Start3, End3 = Pub_Friday.End3, Start4 = Pub_Friday.Start4, End4 = Pub_Friday.End4, Start5 = Pub_Friday.Start5, End5 = Pub_Friday.End5, Start6 = Pub_Friday.Start6, End6 = Pub_Friday.End6 });
            Pub_DayTimeSect Pub_Saturday = dayTimeList.FirstOrDefault(d => d.DayID == model.Saturday);
            details.Add(new Acss_TimeSectD() { GroupID = model.GroupID, WeekNo = 6, Start1 = Pub_Saturday.Start1, End1 = Pub_Saturday.End1, Start2 = Pub_Saturday.Start2, End2 = Pub_Saturday.End2, Start3 = Pub_Saturday.Start3, End3 = Pub_Saturday.End3, Start4 = Pub_Saturday.Start4, End4 = Pub_Saturday.End4, Start5 = Pub_Saturday.Start5, End5 = Pub_Saturday.End5, Start6 = Pub_Saturday.Start6, End6 = Pub_Saturday.End6 });
            Pub_DayTimeSect Pub_Sunday = dayTimeList.FirstOrDefault(d => d.DayID == model.Sunday);
            // Sunday is appended last but gets WeekNo 0, while Monday to Saturday get 1 to 6, so
            // list position and WeekNo differ for Sunday: details[6].WeekNo is 0.
            details.Add(new Acss_TimeSectD() { GroupID = model.GroupID, WeekNo = 0, Start1 = Pub_Sunday.Start1, End1 = Pub_Sunday.End1, Start2 = Pub_Sunday.Start2, End2 = Pub_Sunday.End2, Start3 = Pub_Sunday.Start3, End3 = Pub_Sunday.End3, Start4 = Pub_Sunday.Start4, End4 = Pub_Sunday.End4, Start5 = Pub_Sunday.Start5, End5 = Pub_Sunday.End5, Start6 = Pub_Sunday.Start6, End6 = Pub_Sunday.End6 });

            return new Pub_GroupTimeConvertorDto()
            {
                TimeSectM = masterModel,
                TimeSectD = details
            };
        }
    }
}
