using System;
using System.Configuration;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using Tests.Shared;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Services.Tests
{
    /// <summary>
    /// Starts stubs/SqlServer (the SQL Server stand-in, through the shared SqlServerStandIn) with the schema scripts the
    /// tordenia.os service libraries read and write, points db.connection.string.sqlserver at it, and hosts
    /// services the way the console does (ServiceHost, basicHttpBinding) on 127.0.0.1.
    /// </summary>
    public class ServiceFixture : IDisposable
    {
        static readonly string[] SchemaDirs = { "005_tordeniaosPark/db", "006_tordeniaosPub/db", "046_tordeniaosGate/db", "101_tordeniaosAcss/db", "015_MELTERIADAL/db", "079_TordeNiaCardSystemRoleDAL/db", "085_ALRORENPub/db", "050_PELVOTODAL/db", "020_NORLALIXDAL/db", "107_ALRORENAMMonitor/db", "060_TordeNiaCardSystemFunction/db/Pub_Bank.sql" };
        readonly SqlServerStandIn server;
        public string ConnectionString { get; }

        // hosts stay open until the run ends, as the console keeps them
        readonly System.Collections.Generic.List<Action> hosts = new System.Collections.Generic.List<Action>();
        readonly System.Collections.Generic.HashSet<int> usedPorts = new System.Collections.Generic.HashSet<int>();

        public ServiceFixture()
        {
            server = new SqlServerStandIn("Park", SchemaDirs);
            // no connection joins an ambient transaction (Mono can leave one on the test thread, and the stand-in has no DTC);
            // the code's own BeginTransaction/Commit are unaffected
            ConnectionString = server.ConnectionString + ";Enlist=false";
            AppSettings.Set("db.connection.string.sqlserver", ConnectionString);
        }

        public static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        // The test's own statements run outside any ambient transaction (one can be left on
        // the test thread), so that they are committed at once.
        public void Exec(string sql)
        {
            using (new System.Transactions.TransactionScope(System.Transactions.TransactionScopeOption.Suppress))
            using (var c = new SqlConnection(ConnectionString))
            {
                c.Open();
                using (var cmd = new SqlCommand(sql, c)) cmd.ExecuteNonQuery();
                SqlConnection.ClearPool(c);
            }
        }

        public object Scalar(string sql)
        {
            using (new System.Transactions.TransactionScope(System.Transactions.TransactionScopeOption.Suppress))
            using (var c = new SqlConnection(ConnectionString))
            {
                c.Open();
                object value;
                using (var cmd = new SqlCommand(sql, c)) value = cmd.ExecuteScalar();
                SqlConnection.ClearPool(c);
                return value;
            }
        }

        /// <summary>Hosts implementation type TImpl under contract TContract at http://127.0.0.1:port/name and opens a client.</summary>
        public Hosted<TContract> Host<TContract, TImpl>()
        {
            SqlConnection.ClearAllPools();
            // each service gets a port no earlier host had: a closed host's listener may still answer on its old port
            int port;
            do port = FreePort(); while (!usedPorts.Add(port));
            var uri = new Uri("http://127.0.0.1:" + port + "/" + typeof(TContract).Name);
            var host = new ServiceHost(typeof(TImpl), uri);
            var binding = new BasicHttpBinding { MaxReceivedMessageSize = 1 << 24 };
            host.AddServiceEndpoint(typeof(TContract), binding, "");
            var debug = host.Description.Behaviors.Find<System.ServiceModel.Description.ServiceDebugBehavior>();
            if (debug != null) debug.IncludeExceptionDetailInFaults = true;
            host.Open();
            var factory = new ChannelFactory<TContract>(binding, new EndpointAddress(uri));
            var hosted = new Hosted<TContract>(host, factory);
            hosts.Add(hosted.CloseHost);
            return hosted;
        }

        public void Dispose()
        {
            foreach (var close in hosts) close();
            server.Dispose();
        }
    }

    public sealed class Hosted<T> : IDisposable
    {
        readonly ServiceHost host;
        readonly ChannelFactory<T> factory;
        public T Client { get; }

        public Hosted(ServiceHost host, ChannelFactory<T> factory)
        {
            this.host = host;
            this.factory = factory;
            Client = factory.CreateChannel();
        }

        public void Dispose()
        {
            try { ((IClientChannel)Client).Close(); } catch (CommunicationException) { ((IClientChannel)Client).Abort(); }
            factory.Abort();
        }

        public void CloseHost()
        {
            host.Abort();
        }
    }

    [CollectionDefinition("Services")]
    public class ServicesCollection : ICollectionFixture<ServiceFixture> { }
}
