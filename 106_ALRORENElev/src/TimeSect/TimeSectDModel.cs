/*
 * Holds one row of a time-section group: a week number, six start/end pairs that are always set,
 * and a seventh pair that may be null. TimeSectDaoSqlServer fills it from the database, and
 * TimeSectMModel.ToJson puts each row's JSON into its "timesects" array. ToJson writes WeekNo as a
 * string and each time as hours and minutes, so the date part is dropped.
 */
using System;
using System.Runtime.Serialization;
using Newtonsoft.Json.Linq;
namespace ALROREN.Elev.TimeSect
{   
	[DataContract]
	public class TimeSectDModel 
	{
		#region Private Fields
		
		
		private int autoID;
		
		private int groupID;
		
		private int weekNo;
		
		/// <summary>
		/// Only the time of day is used in ToJson; the stored date part plays no role there.
		/// </summary>
		private DateTime start1;
		
		private DateTime end1;
		
		private DateTime start2;
		
		private DateTime end2;
		
		private DateTime start3;
		
		private DateTime end3;
		
		private DateTime start4;
		
		private DateTime end4;
		
		private DateTime start5;
		
		private DateTime @end5;
		
		private DateTime start6;
		
		private DateTime end6;
		
		/// <summary>
		/// Nullable, unlike pairs one to six: the DAO sets it only when the Start7 column is not
		/// DBNull, and otherwise it stays null.
		/// </summary>
		private DateTime? start7;
		
		private DateTime? end7;
		

		#endregion
		
		#region Public Properties
		
		[DataMember]
		public virtual int AutoID
		{
			get{ return autoID;}			
			set{ autoID = value;}
		}			
		
		[DataMember]
		public virtual int GroupID
		{
			get{ return groupID;}			
			set{ groupID = value;}
		}			
		
		[DataMember]
		public virtual int WeekNo
		{
			get{ return weekNo;}			
			set{ weekNo = value;}
		}			
		
		[DataMember]
		public virtual DateTime Start1
		{
			get{ return start1;}			
			set{ start1 = value;}
		}			
		
		[DataMember]
		public virtual DateTime End1
		{
			get{ return end1;}			
			set{ end1 = value;}
		}			
		
		[DataMember]
		public virtual DateTime Start2
		{
			get{ return start2;}			
			set{ start2 = value;}
		}			
		
		[DataMember]
		public virtual DateTime End2
		{
			get{ return end2;}			
			set{ end2 = value;}
		}			
		
		[DataMember]
		public virtual DateTime Start3
		{
			get{ return start3;}			
			set{ start3 = value;}
		}			
		
		[DataMember]
		public virtual DateTime End3
		{
			get{ return end3;}			
			set{ end3 = value;}
		}			
		
		[DataMember]
		public virtual DateTime Start4
		{
			get{ return start4;}			
			set{ start4 = value;}
		}			
		
		[DataMember]
		public virtual DateTime End4
		{
			get{ return end4;}			
			set{ end4 = value;}
		}			
		
		[DataMember]
		public virtual DateTime Start5
		{
			get{ return start5;}			
			set{ start5 = value;}
		}			
		
		[DataMember]
		public virtual DateTime End5
		{
			get{ return @end5;}			
			set{ @end5 = value;}
		}			
		
		[DataMember]
		public virtual DateTime Start6
		{
			get{ return start6;}			
			set{ start6 = value;}
		}			
		
		[DataMember]
		public virtual DateTime End6
		{
			get{ return end6;}			
			set{ end6 = value;}
		}			
		
		[DataMember]
		public virtual DateTime? Start7
		{
			get{ return start7;}			
			set{ start7 = value;}
		}			
		
		[DataMember]
		public virtual DateTime? End7
		{
			get{ return end7;}			
			set{ end7 = value;}
		}			
		

		#endregion

        #region 生成Json

        /// <summary>
        /// Each time is written in 24-hour form, so 17:05 on any date becomes "17:05". A DateTime
        /// that was never set is DateTime.MinValue and comes out as "00:00". In a custom format
        /// string ":" stands for the current culture's time separator, so the output follows the
        /// culture the thread runs under.
        /// </summary>
        public JObject ToJson()
        {
            JObject o = new JObject();
            // WeekNo is written as a string, for example 2 becomes "2".
            o["weekNo"] = this.WeekNo.ToString();
            o["sect1Start"] = this.Start1.ToString("HH:mm");
            o["sect1End"] = this.End1.ToString("HH:mm");
            o["sect2Start"] = this.Start2.ToString("HH:mm");
            o["sect2End"] = this.End2.ToString("HH:mm");
            o["sect3Start"] = this.Start3.ToString("HH:mm");
            o["sect3End"] = this.End3.ToString("HH:mm");
            o["sect4Start"] = this.Start4.ToString("HH:mm");
            o["sect4End"] = this.End4.ToString("HH:mm");
            o["sect5Start"] = this.Start5.ToString("HH:mm");
            o["sect5End"] = this.End5.ToString("HH:mm");
            o["sect6Start"] = this.Start6.ToString("HH:mm");
            o["sect6End"] = this.End6.ToString("HH:mm");

            return o;
        }

        #endregion
	}
}
