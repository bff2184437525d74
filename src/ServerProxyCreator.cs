using System;
using System.Collections;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Serialization.Formatters;

namespace DalnoVan.Remoting.Client
{
  /// <summary>
  /// Creates proxies of the objects that the service publishes under its URL, a setting such as
  /// tcp://localhost:8085/, and registers the channel on which the service calls the connectors back.
  /// </summary>
  public class ServerProxyCreator : IServerProxyCreator
  {
    /// <summary>
    /// Name of the client's channel, under which CloseAllRemoteConnections unregisters it.
    /// </summary>
    public const string ChannelName = "DalnoVan.Remoting.Client";
    readonly string serviceUrl;

    public ServerProxyCreator(string serviceUrl)
    {
      this.serviceUrl = serviceUrl;
      // Port 0 picks a free port; the callbacks come to the service's host, over loopback.
      var properties = new Hashtable { { "name", ChannelName }, { "port", 0 }, { "machineName", new Uri(serviceUrl).Host }, { "bindTo", "127.0.0.1" } };
      ChannelServices.RegisterChannel(new TcpChannel(properties, new BinaryClientFormatterSinkProvider(),
        new BinaryServerFormatterSinkProvider { TypeFilterLevel = TypeFilterLevel.Full }), false);
    }

    public ServerType CreateServerProxy<ServerType>(string objectName)
    {
      return (ServerType)Activator.GetObject(typeof(ServerType), serviceUrl + objectName);
    }
  }
}
