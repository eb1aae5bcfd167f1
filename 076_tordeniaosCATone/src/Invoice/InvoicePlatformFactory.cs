/*
 * Creates invoice platform objects by finding the requested type's full name in the executing
 * assembly and calling its parameterless constructor. Also maps area unit code 1 to 平方千米 and every
 * other code to 平方米.
 */
using System.Reflection;

namespace tordenia.os.CATone.Invoice {
	public class InvoicePlatformFactory {
		public static T CreateInvoicePlatform<T>() where T : InvoicePlatform {
			var type = Assembly.GetExecutingAssembly().GetType(typeof(T).ToString());
			var invouceplatform = (T)System.Activator.CreateInstance(type);
			return invouceplatform;
		}

		public static string ConvertToAreaUnitName(int code) {
			var result = "平方米";
			switch (code) {
				case 1:
					result = "平方千米";
					break;
				case 2:
					result = "平方米";
					break;
				default:
					break;
			}
			return result;
		}
	}
}
