/*
 * Holds one time-section group: its ID, name, remark and audit fields, plus its TimeSectDModel
 * rows. ToJson builds the group object and puts each row's own JSON, in list order, into a
 * "timesects" array.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json.Linq;
namespace ALROREN.Elev.TimeSect
{   
	[DataContract]
	public class TimeSectMModel 
	{
		#region Private Fields
		
		
		private int groupID;
		
		private string groupName;
		
		/// <summary>
		/// May be null; nothing here fills it, so the caller attaches the rows.
		/// </summary>
		private List<TimeSectDModel> timeSects; 
		
		private string remark;
		
		private int cOperID;
		
		private DateTime cDateTime;
		
		private int lMOperID;
		
		private DateTime lMDateTime;
		

		#endregion
		
		#region Public Properties
		
		[DataMember]
		public virtual int GroupID
		{
			get{ return groupID;}			
			set{ groupID = value;}
		}			
		
		[DataMember]
		public virtual string GroupName
		{
			get{ return groupName;}			
			set{ groupName = value;}
		}			

		[DataMember]
		public List<TimeSectDModel> TimeSects
		{
			get{ return timeSects;}			
			set{ timeSects = value;}
		}			
		
		[DataMember]
		public virtual string Remark
		{
			get{ return remark;}			
			set{ remark = value;}
		}			
		
		[DataMember]
		public virtual int COperID
		{
			get{ return cOperID;}			
			set{ cOperID = value;}
		}			
		
		[DataMember]
		public virtual DateTime CDateTime
		{
			get{ return cDateTime;}			
			set{ cDateTime = value;}
		}			
		
		[DataMember]
		public virtual int LMOperID
		{
			get{ return lMOperID;}			
			set{ lMOperID = value;}
		}			
		
		[DataMember]
		public virtual DateTime LMDateTime
		{
			get{ return lMDateTime;}			
			set{ lMDateTime = value;}
		}			
		

		#endregion

        #region 生成Json

        public JObject ToJson()
        {
            JObject o = new JObject();
            // The group ID is written as a string, for example 4 becomes "4".
            o["id"] = this.GroupID.ToString();
            o["name"] = this.GroupName;
            JArray dList = new JArray();
            // A null row list still gives an empty "timesects" array, so the key is always
            // present.
            if (this.TimeSects != null)
            {
                foreach (TimeSectDModel d in this.TimeSects)
                {
                    dList.Add(d.ToJson());
                }
            }
            o["timesects"] = dList;
            o["remark"] = this.Remark;

            return o;
        }

        #endregion
	}
}
