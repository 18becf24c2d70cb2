// Stand-in for the application server: serves KNmReindService over net.tcp on this machine, so
// that KNmReind can be used end to end. It is not the real server.
using System;
using System.ServiceModel;
using System.Threading;
using KNmReindBD.ServiceReference;

namespace KNmReindServer
{
    /// <summary>
    /// Starts the stand-in server on the port given as the first argument (default 8523).
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Opens a host for KNmReindService at net.tcp://localhost:{port}/IKNmReindWCF.
        /// </summary>
        public static ServiceHost Open(int port)
        {
            ServiceHost host = new ServiceHost(typeof(KNmReindService));
            host.AddServiceEndpoint(typeof(IKNmReindWCF), new NetTcpBinding(SecurityMode.None),
                "net.tcp://localhost:" + port + "/IKNmReindWCF");
            host.Open();
            return host;
        }

        static void Main(string[] args)
        {
            ServiceHost host = Open(args.Length > 0 ? int.Parse(args[0]) : 8523);
            Console.WriteLine("Listening on " + host.Description.Endpoints[0].Address);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
