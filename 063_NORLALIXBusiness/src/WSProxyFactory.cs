/*
 * Builds the temperature SOAP client from the endpoint configuration named
 * TemperatureWebServiceSoap, pointed at a fixed service path under the SystemBaseAddress setting.
 */
using NORLALIX.Util;
using System;
using System.Configuration;
using System.Net.Http;
using NORLALIX.Business.Monitor;
using MELTERIA.Monitor.Monitor;
using NORLALIX.Business.Notify;



namespace NORLALIX.Business
{
	public class WSProxyFactory
	{
		public static string SystemBaseAddress
		{
			get
			{
				string v = ConfigurationManager.AppSettings["SystemBaseAddress"];
				// A missing trailing slash is added so the relative service path joins as its own
				// segment. The setting must exist, because a null value throws here.
				if (!v.EndsWith("/"))
				{
					v += "/";
				}

				return v;
			}
		}

		public static TemperatureWebService.TemperatureWebServiceSoapClient GetTemperatureWebService()
		{
			var client = new TemperatureWebService.TemperatureWebServiceSoapClient("TemperatureWebServiceSoap", SystemBaseAddress + "Temperature/service/TemperatureWebService.asmx");
			return client;
		}

	}
}
