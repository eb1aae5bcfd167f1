/*
 * Holds one grant detail: a controller, a time group, a building and that building's floors, plus
 * record and audit numbers. GrantDaoSqlServer fills these properties from a database row, and
 * GrantMModel.ToJson nests one ToJson result per detail. ToJson writes only the controller, time
 * group, building and floor values, under lower camel-case keys, and turns numeric IDs into
 * strings.
 */
using System;
using System.Runtime.Serialization;
using Newtonsoft.Json.Linq;
namespace ALROREN.Elev.Grant
{   
	[DataContract]
	public class GrantDModel 
	{
		#region Private Fields
		
		
		private int autoID;
		
		private int grantID;
		
		private string controllerNo;
		
		private string controllerName;
		
		private int timeGroupID;
		
		/// <summary>
		/// Zero when the source row had no positive cell ID; BuildingName is then left unset.
		/// </summary>
		private int buildingID;
		
		private string buildingName;
		
		/// <summary>
		/// Kept as one string exactly as stored; no code here splits it into separate floors.
		/// </summary>
		private string floorIDs;
		
		private string floorNames;
		
		private int cOperID;
		
		private DateTime cDateTime;
		
		private int lMOperID;
		
		private DateTime lMDateTime;
		

		#endregion
		
		#region Public Properties
		
		[DataMember]
		public virtual int AutoID
		{
			get{ return autoID;}			
			set{ autoID = value;}
		}			
		
		[DataMember]
		public virtual int GrantID
		{
			get{ return grantID;}			
			set{ grantID = value;}
		}			
		
		[DataMember]
		public virtual string ControllerNo
		{
			get{ return controllerNo;}			
			set{ controllerNo = value;}
		}			
		
		[DataMember]
		public virtual string ControllerName
		{
			get{ return controllerName;}			
			set{ controllerName = value;}
		}			
		
		[DataMember]
		public virtual int TimeGroupID
		{
			get{ return timeGroupID;}			
			set{ timeGroupID = value;}
		}			
		
		[DataMember]
		public virtual int BuildingID
		{
			get{ return buildingID;}			
			set{ buildingID = value;}
		}			
		
		[DataMember]
		public virtual string BuildingName
		{
			get{ return buildingName;}			
			set{ buildingName = value;}
		}			
		
		[DataMember]
		public virtual string FloorIDs
		{
			get{ return floorIDs;}			
			set{ floorIDs = value;}
		}			
		
		[DataMember]
		public virtual string FloorNames
		{
			get{ return floorNames;}			
			set{ floorNames = value;}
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

        /// <summary>
        /// AutoID, GrantID and the four audit properties are left out of the object. TimeGroupID 3
        /// and BuildingID 12 become the strings "3" and "12", not JSON numbers. Each call builds a
        /// new JObject, so a caller can change the result without touching this model.
        /// </summary>
        public JObject ToJson()
        {
            JObject o = new JObject();
            o["controllerNo"] = this.ControllerNo;
            o["controllerName"] = this.ControllerName;
            o["timeGroupId"] = this.TimeGroupID.ToString();
            o["buildingId"] = this.BuildingID.ToString();
            o["buildingName"] = this.BuildingName;
            o["floorIds"] = this.FloorIDs;
            o["floorNames"] = this.FloorNames;
            return o;
        }

        #endregion
	}
}
