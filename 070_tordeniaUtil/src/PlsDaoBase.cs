/*
 * Gives DAOs an accessor from ObjectFactory.GetPlsDBAccessor, fetched on first use, cached per
 * instance and reopened whenever it reports Closed.
 */
namespace tordenia.os.Util
{
	public class PlsDaoBase : DaoBase
	{
		public PlsDaoBase()
		{
		}

		private DBAccessor _dbAccessor = null;
		protected override DBAccessor DBAccessor
		{
			get 
			{ 
				if(_dbAccessor == null)
				{
					_dbAccessor = ObjectFactory.GetPlsDBAccessor();
				}
				if( _dbAccessor.Closed )
				{
					_dbAccessor.Open();
				}
				return _dbAccessor;
			}
		}
	}
}
