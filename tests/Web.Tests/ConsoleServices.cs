// Test double for the console's CATone WCF services the site calls (AreaService, OrderService ...): serves one park and
// one unpaid order, records the orders the site pays, gives the answers a test sets for other calls, and refuses every
// other call with a fault.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Xml;
using System.Runtime.Serialization;
using tordenia.CATone.WSModel;

namespace Web.Tests
{
    [ServiceContract]
    public interface IAnyOperation
    {
        [OperationContract(Action = "*", ReplyAction = "*")]
        Message Invoke(Message request);
    }

    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple, AddressFilterMode = AddressFilterMode.Any)]
    public sealed class ConsoleServices : IAnyOperation, IDisposable
    {
        const string Ns = "http://tempuri.org/";
        readonly ServiceHost host;
        public string BaseUrl { get; }
        public AreaParamsModel Area { get; set; }
        public OrderModel Order { get; set; }
        /// <summary>the orders the site handed to OrderService.PayOrder2</summary>
        public ConcurrentQueue<OrderModel> PaidOrders { get; } = new ConcurrentQueue<OrderModel>();
        /// <summary>the answer (a ResResult or the model the operation returns) to each other call a test sets, by "Service/Operation"</summary>
        public ConcurrentDictionary<string, object> Answers { get; } = new ConcurrentDictionary<string, object>();
        /// <summary>the request body of the last call answered from Answers, by "Service/Operation"</summary>
        public ConcurrentDictionary<string, string> Requests { get; } = new ConcurrentDictionary<string, string>();

        /// <param name="paths">the services' paths under the base address (Area.AreaService ...): Mono leaves a call to an unserved path waiting</param>
        public ConsoleServices(IEnumerable<string> paths)
        {
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            BaseUrl = "http://127.0.0.1:" + port + "/";
            host = new ServiceHost(this, new Uri(BaseUrl));
            // every CATone service the site names; the calls this class does not answer get a fault at once
            foreach (string path in paths)
            {
                host.AddServiceEndpoint(typeof(IAnyOperation), new BasicHttpBinding(), path);
            }
            host.Open();
        }

        public Message Invoke(Message request)
        {
            string action = request.Headers.Action;
            string op = action.Substring(action.LastIndexOf('/') + 1);
            object res = null;
            if (action == Ns + "AreaService/GetAllArea" && Area != null)
            {
                res = new ResResult { ErrCode = 0, List = new ResultData[] { Area } };
            }
            else if (action == Ns + "AreaService/GetOrganizationList")
            {
                res = new ResResult { ErrCode = 0 };
            }
            else if (action == Ns + "OrderService/GetOrder" && Order != null)
            {
                XmlDictionaryReader r = request.GetReaderAtBodyContents();
                r.ReadToDescendant("orderNo", Ns);
                res = new ResResult { ErrCode = 0, Data = r.ReadElementContentAsString() == Order.OrderNo ? Order : null };
            }
            else if (action == Ns + "OrderService/PayOrder2")
            {
                XmlDictionaryReader r = request.GetReaderAtBodyContents();
                r.ReadToDescendant("order", Ns);
                PaidOrders.Enqueue((OrderModel)new DataContractSerializer(typeof(OrderModel), "order", Ns).ReadObject(r));
                res = new ResResult { ErrCode = 0 };
            }
            else if (action.StartsWith(Ns) && Answers.TryGetValue(action.Substring(Ns.Length), out res))
            {
                Requests[action.Substring(Ns.Length)] = request.GetReaderAtBodyContents().ReadOuterXml();
            }
            if (res == null)
            {
                return Message.CreateMessage(request.Version, MessageFault.CreateFault(FaultCode.CreateSenderFaultCode("NotServed", Ns),
                    new FaultReason("the test's console does not serve " + op)), action + "Fault");
            }
            return Message.CreateMessage(request.Version, action + "Response", new Reply(op, res));
        }

        sealed class Reply : BodyWriter
        {
            readonly string op;
            readonly object res;
            public Reply(string op, object res) : base(true) { this.op = op; this.res = res; }

            protected override void OnWriteBodyContents(XmlDictionaryWriter writer)
            {
                writer.WriteStartElement(op + "Response", Ns);
                // the answer's own data types, named as known types so the serializer writes them
                var known = new HashSet<Type> { typeof(AreaParamsModel), typeof(PaymentConfigModel), typeof(OrderModel) };
                var result = res as ResResult;
                if (result?.Data != null) known.Add(result.Data.GetType());
                foreach (ResultData item in result?.List ?? new ResultData[0]) known.Add(item.GetType());
                new DataContractSerializer(res.GetType(), op + "Result", Ns, known).WriteObject(writer, res);
                writer.WriteEndElement();
            }
        }

        public void Dispose()
        {
            try { host.Close(); } catch (CommunicationException) { host.Abort(); }
        }
    }
}
