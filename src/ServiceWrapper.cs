using System.ServiceModel;

namespace KactusDiscovery
{
    /// <summary>
    /// Creates the channel to the application server for the service contract T, over net.tcp at
    /// net.tcp://{host}:{port}/{name of T}. net.tcp gives the session that the contract requires.
    /// Security is off, because Mono has no Windows transport security.
    /// </summary>
    public class ServiceWrapper<T>
    {
        /// <summary>
        /// Builds the channel factory for the server's host name (valueA) and port (valueB), and
        /// creates the channel from it.
        /// </summary>
        public ServiceWrapper(string valueA, string valueB)
        {
            ChannelFactory<T> factory = new ChannelFactory<T>(new NetTcpBinding(SecurityMode.None),
                new EndpointAddress("net.tcp://" + valueA + ":" + valueB + "/" + typeof(T).Name));
            Channel = factory.CreateChannel();
        }

        /// <summary>
        /// The channel to the server, one session.
        /// </summary>
        public T Channel { get; private set; }
    }
}
