// Stand-in for the tax-control server SDK (NebulaServerSDKLib) as the kiosk's TaxContro calls it: no tax-control
// server is present, so every call answers the SDK's reply XML with a non-zero returncode (nothing issued or printed).
namespace NebulaServerSDKLib
{
    public class SKServerControlLogic
    {
        private static string NotConnected()
        {
            return "<?xml version=\"1.0\" encoding=\"gbk\"?><business><body><returncode>-1</returncode>"
                + "<returnmsg>no tax-control server</returnmsg></body></business>";
        }

        public string IssueInvoice(string xml) { return NotConnected(); }

        public string PrintInvoice(string identification, string kind, string invoiceCode, string invoiceNumber, int printType, int printMode, string printerName) { return NotConnected(); }

        public string Register(string code) { return NotConnected(); }

        public string SetParameter(string ip, int port, string password, int type) { return NotConnected(); }

        public string GetCurrentFPInfo(string kind, string code) { return NotConnected(); }

        public string ApplyHZNotice(string body) { return NotConnected(); }
    }
}
