/*
 * Process-wide singleton that reads the connection string from the "monitor" configuration section
 * once. It hands out one shared DefaultDataService, created on the first request.
 */
using System.Configuration;
using MELTERIA.Unity.Common;
using ALROREN.AC.Monitor.Interface;
using ALROREN.AM.Monitor.Configuration;

namespace ALROREN.AC.Monitor.Services
{
	public class ServiceFactory
	{
		public static readonly ServiceFactory Instance = new ServiceFactory();

		private string _conn;
		private IDataService _service;

		private ServiceFactory()
		{
			// If the section is missing or of another type, section is null and the static
			// Instance initialiser throws on first use of the class.
			var section = ConfigurationManager.GetSection("monitor") as MonitorSection;
			_conn = section.Connection.ConnectionString;
		}

		/// <summary>
		/// The service is created lazily without a lock, and every caller gets the same instance.
		/// </summary>
		public IDataService CreateDataService()
		{
			if (_service == null)
				_service = new DefaultDataService(_conn);
			return _service;
		}
	}
}
