/*
 * Relays two XML requests, a staff shift schedule query and a current in-patient query, to a SOAP
 * client and hands back its reply string as is. Each method logs the incoming XML, calls the
 * matching client operation and then logs the answer. An exception from creating or calling the
 * client is logged and turned into an XML Response carrying Result_Code 0001 and the exception
 * message, so a failed call returns a string instead of throwing.
 */
using System;
using tordenia.os.Util;
using tordenia.os.WSProxy;
using System.ServiceModel;

namespace tordenia.os.Custom.EvroTia
{
    public class EvroTiaBusiness : EvroTiaService
    {
        public string WorkerPaiBanInfo(string xml)
        {
            tordenia.os.Util.Logger.GetRoot().Info(string.Format("收到请求：{0}", xml));
            string s = null;
            try
            {
                // A fresh client is made for each call, using the endpoint configuration named
                // EvroTiaServiceSoap.
                var wc = new EvroTiaWebServiceClient("EvroTiaServiceSoap");
                s = wc.WorkerPaiBanInfo(xml);
            }
            catch (Exception e)
            {
                tordenia.os.Util.Logger.GetRoot().Error("获取职工排班表信息时出现错误。", e);
                // Result_Code 0001 marks the failure, and e.Message is placed after the fixed text
                // inside Error_Msg.
                s = string.Format("<?xml version=\"1.0\" encoding=\"UTF-8\"?><Response><Result_Code>{0}</Result_Code><Error_Msg>获取职工排班表信息时出现错误: {1}</Error_Msg></Response>", "0001", e.Message);
            }

            tordenia.os.Util.Logger.GetRoot().Info(string.Format("返回应答：{0}", s));
            return s;
        }

        public string CurInHospPatient(string xml)
        {
            tordenia.os.Util.Logger.GetRoot().Info(string.Format("收到请求：{0}", xml));
            string s = null;
            try
            {
                var wc = new EvroTiaWebServiceClient("EvroTiaServiceSoap");
                // Works like WorkerPaiBanInfo; only the client operation and the error text
                // differ.
                s = wc.CurInHospPatient(xml);
            }
            catch (Exception e)
            {
                tordenia.os.Util.Logger.GetRoot().Error("获取当前在院病人信息时出现错误。", e);
                s = string.Format("<?xml version=\"1.0\" encoding=\"UTF-8\"?><Response><Result_Code>{0}</Result_Code><Error_Msg>获取当前在院病人信息时出现错误: {1}</Error_Msg></Response>", "0001", e.Message);
            }

            tordenia.os.Util.Logger.GetRoot().Info(string.Format("返回应答：{0}", s));
            return s;
        }
    }
}
