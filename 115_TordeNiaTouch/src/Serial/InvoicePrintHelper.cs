/*
 * Issues and prints a tax invoice for one parking payment. It reads the tax-server and
 * registration settings from SelfMachine.ini, pings the server, then registers and configures one
 * TaxContro. Next it fills the template fpkj.xml with the buyer, the amounts and the tax and
 * submits it. The "code,number" reply is recorded in Park_SelfTaxControl before the print call,
 * and each failing step returns its own EnumInvoiceState.
 */
namespace TordeNia.Touch.Serial
{
    using TordeNia.Touch;
    using TordeNia.Touch.Services;
    using TordeNia.Touch.XML;
    using System;
    using System.Configuration;
    using System.IO;
    using System.Text;

    public class InvoicePrintHelper
    {
        /// <summary>
        /// Doubles single quotes so the value stays inside a quoted SQL literal; null stays null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        public static EnumInvoiceState InvoicePrint(string park, decimal parkingFee, string orderNumber)
        {
            string CurrPath = AppDomain.CurrentDomain.BaseDirectory;
            try
            {
                IniFiles file = new IniFiles(CurrPath + "SelfMachine.ini");
                string szServletIP = file.IniReadValue("Tax", "szServletIP");
                string nServletPort = file.IniReadValue("Tax", "nServletPort");
                string szCertPwd = file.IniReadValue("Tax", "szCertPwd");
                string nServletType = file.IniReadValue("Tax", "nServletType");
                string registCode = file.IniReadValue("Registered", "registCode");
                // An unreachable tax server ends the call as ConnectFailed before any
                // registration.
                if (!ConnectHelper.IsCanPing(szServletIP, 3000)) return EnumInvoiceState.ConnectFailed;
                TaxContro taxContro = new TaxContro();
                bool flag = taxContro.Regist(registCode);
                if (!flag) return EnumInvoiceState.RegistFailed;
                // The port and the type arrive from the ini file as text, so a missing or
                // non-numeric value throws here and ends up as PrintFailed.
                bool success = taxContro.SetParameter(szServletIP, Convert.ToInt32(nServletPort), szCertPwd, Convert.ToInt32(nServletType));
                if (success)
                {
                    XmlHelper helper = new XmlHelper();
                    // A serial number built from the current local time; it is also stored as
                    // SerialNumber in the database row.
                    string fpqqlsh = DateTime.Now.ToString("yyyyMMddHHmmssms");
                    string Identification = file.IniReadValue("TaxPrint", "Identification");
                    // The template is edited in place, so each call overwrites the previous
                    // invoice's values before submission.
                    XmlHelper.Update(CurrPath + "fpkj.xml", "/business/body/kpzdbs", "", Identification);
                    XmlHelper.Update(CurrPath + "fpkj.xml", "/business/body/fpqqlsh", "", fpqqlsh);
                    XmlHelper.Update(CurrPath + "fpkj.xml", "/business/body/ghdwmc", "", park);
                    XmlHelper.Update(CurrPath + "fpkj.xml", "/business/body/fyxm/group/hsje", "", string.Format("{0:F}", parkingFee));

                    string zsl = XmlHelper.Read(CurrPath + "fpkj.xml", "/business/body/fyxm/group/zsl", "");
                    // The fee counts as tax-inclusive, and zsl from the template acts as the rate.
                    // With a fee of 106 and zsl 0.06, the net amount is 100.00, the tax is 106 /
                    // 1.06 * 0.06 = 6.00, and jshj stays 106.00.
                    decimal bhsje = parkingFee / (1 + Convert.ToDecimal(zsl));
                    XmlHelper.Update(CurrPath + "fpkj.xml", "/business/body/fyxm/group/bhsje", "", string.Format("{0:F}", bhsje));

                    decimal se = parkingFee / (1 + Convert.ToDecimal(zsl)) * Convert.ToDecimal(zsl);
                    XmlHelper.Update(CurrPath + "fpkj.xml", "/business/body/fyxm/group/se", "", string.Format("{0:F}", se));

                    XmlHelper.Update(CurrPath + "fpkj.xml", "/business/body/hjje", "", string.Format("{0:F}", bhsje));
                    XmlHelper.Update(CurrPath + "fpkj.xml", "/business/body/hjse", "", string.Format("{0:F}", se));

                    XmlHelper.Update(CurrPath + "fpkj.xml", "/business/body/jshj", "", string.Format("{0:F}", parkingFee));
                    string kpr = ConfigurationManager.AppSettings["wsNo"];
                    XmlHelper.Update(CurrPath + "fpkj.xml", "/business/body/kpr", "", kpr);
                    string FilePath = CurrPath + "fpkj.xml";
                    string msg = File.ReadAllText(FilePath, Encoding.Default);
                    // An empty result means the issue failed or threw, which maps to
                    // InvoiceFailed.
                    string result = taxContro.Invoicing(FilePath);
                    if (!string.IsNullOrEmpty(result))
                    {
                        // The first part is stored as InvoiceCode, and both parts are passed on to
                        // printing.
                        string[] arr = result.Split(','); ;

                        // The row is written before printing, so an invoice that later fails to
                        // print is still recorded with Flag 1.
                        string sql = $@"INSERT INTO Park_SelfTaxControl (SerialNumber, BeforeTax,AfterTax,CDateTime,InvoiceCode,Flag,LicensePlate,OrderNumber) 
                            VALUES ('{fpqqlsh}','{parkingFee}','{string.Format("{0:F}", bhsje)}','{DateTime.Now.ToString()}','{EscapeSql(arr[0])}','1','{EscapeSql(park)}','{EscapeSql(orderNumber)}')";
                        bool isSuccess = new ServiceFactory().CreateDataService().ExcuteSqlTxt(sql);
                        if (isSuccess)
                        {

                            //调用打印方法
                            string identification = file.IniReadValue("TaxPrint", "Identification");
                            string printNumber = file.IniReadValue("TaxPrint", "PrintName");
                            // Registers again before printing; a failure here returns RegistFailed
                            // after the invoice has already been issued and recorded.
                            bool flag2 = taxContro.Regist(registCode);
                            if (!flag2) return EnumInvoiceState.RegistFailed;
                            bool isPrinted = taxContro.PrintInvoice(identification, arr[0], arr[1], printNumber);
                            if (!isPrinted) return EnumInvoiceState.PrintFailed;
                        }
                        else
                        {
                            return EnumInvoiceState.RecordFailed;
                        }
                    }
                    else
                    {
                        return EnumInvoiceState.InvoiceFailed;
                    }
                }
                else
                {
                    return EnumInvoiceState.ParameterFailed;
                }
             }
            catch (Exception)
            {
                // Any exception, including one from the configuration or template steps, is
                // reported as PrintFailed.
                return EnumInvoiceState.PrintFailed;
            }
            // Reached only when printing succeeded; every other path returns earlier.
            return EnumInvoiceState.PrintSuccessed;
        }
    }
}
