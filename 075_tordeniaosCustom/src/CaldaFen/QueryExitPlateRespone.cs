/*
 * A response type that carries an exit plate; it can be built empty or with a result code stored
 * in the inherited resultCode.
 */
namespace tordenia.os.Custom.CaldaFen
{
	public class QueryExitPlateRespone : CaldafenRespone
	{
		public QueryExitPlateRespone()
		{
		}
		public QueryExitPlateRespone(string result)
		{
			resultCode = result;
		}

		private string _plate;

		public string plate
		{
			get { return _plate; }
			set { _plate = value; }
		}
	}
}
