using System;
using DalnoVan.Remoting.KnownObjects;

namespace DalnoVan.Remoting.Client
{
  /// <summary>
  /// Base of every connector: holds the proxy of the service object published under objectName and
  /// hands itself to the service, which calls its Fire methods back.
  /// </summary>
  public abstract class ClientBaseRemoting<TServiceRem> : MarshalByRefObject, IClientRemoting
    where TServiceRem : class, IService_Rem
  {
    readonly string objectName;
    IServerProxyCreator proxyCreator;

    protected ClientBaseRemoting(string objectName)
    {
      this.objectName = objectName;
    }

    // null until CreateProxy and after Dispose
    protected TServiceRem ServiceRem { get; private set; }

    IServerProxyCreator IClientRemoting.ProxyCreator { set { proxyCreator = value; } }

    public void CreateProxy() { ServiceRem = proxyCreator.CreateServerProxy<TServiceRem>(objectName); }
    public void RegisterClientCallback() { ServiceRem.Subscribe(this); }
    public void UnregisterClientCallback() { ServiceRem.Unsubscribe(this); }

    public void Dispose()
    {
      UnregisterClientCallback();
      ServiceRem = null;
    }

    /// <summary>
    /// Never expires, so that the service can call back for as long as the program runs.
    /// </summary>
    public override object InitializeLifetimeService() { return null; }
  }
}
