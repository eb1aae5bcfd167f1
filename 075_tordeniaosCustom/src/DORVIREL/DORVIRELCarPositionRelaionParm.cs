/*
 * Wraps a list of DORVIRELCarPositionRelaionItem rows as the dataItems property.
 */
using log4net;
using System.Collections.Generic;

namespace tordenia.os.Custom.DORVIREL
{
    /// <summary>
    /// 	jftcc同步车位关系
    /// </summary>
    public class DORVIRELCarPositionRelaionParm
    {		
		private List<DORVIRELCarPositionRelaionItem> dataItemsField;
		
		public DORVIRELCarPositionRelaionParm()
		{
			// Starting with an empty list lets callers Add at once; the setter can still replace
			// it with null.
			this.dataItems = new List<DORVIRELCarPositionRelaionItem>();
		}
		
		public List<DORVIRELCarPositionRelaionItem> dataItems
		{
			get
			{
				return this.dataItemsField;
			}
			set
			{
				this.dataItemsField = value;
			}
		}
    }
}
