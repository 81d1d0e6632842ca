using System;
using System.ServiceModel;

namespace KactusDiscovery
{
    /// <summary>
    /// Opens a channel of contract T to the application server at net.tcp://servidor:puerto/. The
    /// contract requires a session, which net.tcp gives; the transport has no security because
    /// Mono has no Windows transport security.
    /// </summary>
    public class ServiceWrapper<T>
    {
        public ServiceWrapper(String servidor, String puerto)
        {
            ChannelFactory<T> factory = new ChannelFactory<T>(new NetTcpBinding(SecurityMode.None),
                new EndpointAddress("net.tcp://" + servidor + ":" + puerto + "/"));
            Channel = factory.CreateChannel();
        }

        /// <summary>
        /// The channel that every call of KnmMarcn goes through.
        /// </summary>
        public T Channel { get; private set; }
    }
}
