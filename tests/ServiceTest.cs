using System;
using System.Net;
using System.Net.Sockets;
using DalnoVan.Remoting.Client.Factory;
using DalnoVan.ServiceStandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DalnoVan.Remoting.Client.Tests
{
  /// <summary>
  /// Publishes the stand-in service once in this process, on a free loopback port, and connects a
  /// new factory to it for each test.
  /// </summary>
  public abstract class ServiceTest : IDisposable
  {
    static readonly string Url = Publish();
    protected RemoteObjectsFactory Factory = Connect();

    static string Publish()
    {
      var listener = new TcpListener(IPAddress.Loopback, 0);
      listener.Start();
      int port = ((IPEndPoint)listener.LocalEndpoint).Port;
      listener.Stop();
      Service.Publish(port);
      return "tcp://localhost:" + port + "/";
    }

    protected static RemoteObjectsFactory Connect()
    {
      var factory = new RemoteObjectsFactory(new ServerProxyCreator(Url));
      factory.RegistrateRemoteClientObjectsOnServer();
      return factory;
    }

    public void Dispose()
    {
      Factory.CloseAllRemoteConnections();
    }
  }
}
