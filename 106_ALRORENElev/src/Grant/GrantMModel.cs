/*
 * Holds one grant header: its ID, name, remark and audit fields, plus its list of GrantDModel
 * details. ToJson builds the header object and puts each detail's own JSON, in list order, into a
 * "grants" array.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json.Linq;
namespace ALROREN.Elev.Grant
{   
	[DataContract]
	public class GrantMModel 
	{
		#region Private Fields
		
		
		private int grantID;
		
		private string grantName;
		
		/// <summary>
		/// May be null; nothing here fills it, so the caller attaches the details.
		/// </summary>
		private List<GrantDModel> grants; 
		
		private string remark;
		
		private int cOperID;
		
		private DateTime cDateTime;
		
		private int lMOperID;
		
		private DateTime lMDateTime;
		

		#endregion
		
		#region Public Properties
		
		[DataMember]
		public virtual int GrantID
		{
			get{ return grantID;}			
			set{ grantID = value;}
		}			
		
		[DataMember]
		public virtual string GrantName
		{
			get{ return grantName;}			
			set{ grantName = value;}
		}			

		[DataMember]
		public List<GrantDModel> Grants
		{
			get{ return grants;}			
			set{ grants = value;}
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
            // The ID is written as a string, for example 5 becomes "5".
            o["id"] = this.GrantID.ToString();
            o["name"] = this.GrantName;
            JArray dList = new JArray();
            // A null detail list still gives an empty "grants" array, so the key is always
            // present.
            if (this.Grants != null)
            {
                foreach (GrantDModel d in this.Grants)
                {
                    dList.Add(d.ToJson());
                }
            }
            o["grants"] = dList;
            o["remark"] = this.Remark;

            return o;
        }

        #endregion
	}
}
