/*
 * Holds one parking-space relation record as private backing fields behind public get/set
 * properties, with no validation, parsing or logic of its own. Instances are gathered in the
 * dataItems list of DORVIRELCarPositionRelaionParm. Time values are kept as raw strings, and the
 * bool and long fields keep their defaults until set.
 */
using log4net;
namespace tordenia.os.Custom.DORVIREL
{
    /// <summary>
    /// 	jftcc子车位对象
    /// </summary>
    public class DORVIRELCarPositionRelaionItem
    {		
		/// <summary>
		/// A single parking-space relation row sent inside DORVIRELCarPositionRelaionParm.dataItems.
		/// </summary>
		private string itemIdField;
		private string parkCodeField;
		private string parkNameField;
		private string parkCarNoField;
		private string carNumberField;
		/// <summary>
		/// Kept as text exactly as assigned; nothing here checks its format or that it comes before
		/// endTime.
		/// </summary>
		private string startTimeField;
		private string endTimeField;
		/// <summary>
		/// A new item starts with false here, so it counts as not deleted unless a caller sets it.
		/// </summary>
		private bool isDeletedField;
		private string plateColorField;
		private string areaIdField;
		/// <summary>
		/// Starts at 0 until assigned.
		/// </summary>
		private long timestampField;
		
		public string itemId
		{
			get
			{
				return this.itemIdField;
			}
			set
			{
				this.itemIdField = value;
			}
		}
		
		public string parkCode
		{
			get
			{
				return this.parkCodeField;
			}
			set
			{
				this.parkCodeField = value;
			}
		}
		
		public string parkName
		{
			get
			{
				return this.parkNameField;
			}
			set
			{
				this.parkNameField = value;
			}
		}
		
		public string parkCarNo
		{
			get
			{
				return this.parkCarNoField;
			}
			set
			{
				this.parkCarNoField = value;
			}
		}
		
		public string carNumber
		{
			get
			{
				return this.carNumberField;
			}
			set
			{
				this.carNumberField = value;
			}
		}
		
		public string startTime
		{
			get
			{
				return this.startTimeField;
			}
			set
			{
				this.startTimeField = value;
			}
		}
		
		public string endTime
		{
			get
			{
				return this.endTimeField;
			}
			set
			{
				this.endTimeField = value;
			}
		}
		
		public bool isDeleted
		{
			get
			{
				return this.isDeletedField;
			}
			set
			{
				this.isDeletedField = value;
			}
		}
		
		public string plateColor
		{
			get
			{
				return this.plateColorField;
			}
			set
			{
				this.plateColorField = value;
			}
		}
		
		public string areaId
		{
			get
			{
				return this.areaIdField;
			}
			set
			{
				this.areaIdField = value;
			}
		}
		
		public long timestamp
		{
			get
			{
				return this.timestampField;
			}
			set
			{
				this.timestampField = value;
			}
		}
    }
}
