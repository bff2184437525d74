/*
 * Builds every connector when the factory is made, gives each one the proxy creator, and then
 * connects, unsubscribes or closes them all in one sweep. The list of connectors comes from the
 * factory's own public properties by reflection, so adding a property is enough to add a
 * connector. Calls must go in this order: RegistrateRemoteClientObjectsOnServer, then any use of
 * the connectors, then UnsubscribeFromService and CloseAllRemoteConnections.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Remoting.Channels;
using DalnoVan.Remoting.Client.Impl;
using DalnoVan.Remoting.Client.Interfaces;

namespace DalnoVan.Remoting.Client.Factory
{
  /// <summary>
  /// Makes each connector once, hands them the proxy creator, and connects them to the service
  /// (CF generated).
  /// </summary>
  public class RemoteObjectsFactory : IRemoteObjectsFactory, IClientCFManager
  {
    /// <summary>
    /// Built once in the constructor, in whatever order reflection returns the properties; the
    /// three methods below all walk it.
    /// </summary>
    readonly List<IClientRemoting> connectors;

    public RemoteObjectsFactory(IServerProxyCreator proxyCreator)
    {
      // Property initializers run before the constructor body, so each property already holds its
      // connector here. Any public property added later must hold an IClientRemoting, or Cast
      // throws InvalidCastException.
      connectors = GetType().GetProperties().Select(property => property.GetValue(this)).Cast<IClientRemoting>().ToList();
      // Has to be set before CreateProxy, which asks this creator for the proxy.
      connectors.ForEach(connector => connector.ProxyCreator = proxyCreator);
    }

    #region IRemoteObjectsFactory Members
    /// <summary>
    /// Each connector is created once together with the factory and never replaced, so the list
    /// stays in step with these properties.
    /// </summary>
    public IAccountInfoManager AccountInfoManager { get; } = new AccountInfoManagerImpl();
    public IMessageNotificationManager MessageNotificationManager { get; } = new MessageNotificationManagerImpl();
    public ILogging Logging { get; } = new LoggingImpl();
    public IReporting Reporting { get; } = new ReportingImpl();
    public IBAClient BAClient { get; } = new BAClientImpl();
    public IBackuper Backuper { get; } = new BackuperImpl();
    public IAppStatusManager AppStatusManager { get; } = new ApplicationStatusManagerImpl();
    public ISettingsManager SettingsManager { get; } = new SettingManagerImpl();
    public IProgressManager ProgressManager { get; } = new ProgressManagerImpl();
    public ITCManager TCManager { get; } = new TCManagerImpl();
    public ITasksManager TasksManager { get; } = new TasksManagerImpl();
    public IMapHelper MapHelper { get; } = new MapHelperImpl();
    public IGuiServiceCommunication GuiServiceCommunication { get; } = new GuiServiceCommunicationImpl();
    public ICommunicationServiceCalls CommunicationServiceCalls { get; } = new CommunicationServiceCallsImpl();
    public IEMailService EMailService { get; } = new EMailServiceImpl();
    public ITreeViewLoader TreeViewLoader { get; } = new TreeViewLoaderImpl();
    public ISoftwareUpdater SoftwareUpdater { get; } = new SoftwareUpdaterImpl();
    #endregion

    #region IClientCFManager Members
    public void RegistrateRemoteClientObjectsOnServer()
    {
      foreach (IClientRemoting connector in connectors)
      {
        // CreateProxy must come before RegisterClientCallback, because the latter calls Subscribe
        // on the proxy that CreateProxy made.
        connector.CreateProxy();
        connector.RegisterClientCallback();
      }
    }

    public void UnsubscribeFromService()
    {
      connectors.ForEach(connector => connector.UnregisterClientCallback());
    }

    /// <summary>
    /// Releases the proxies and the client's channel, so that a new factory can connect again.
    /// </summary>
    public void CloseAllRemoteConnections()
    {
      // Dispose unregisters each callback again and then drops the proxy, so the connectors can't
      // be used after this.
      connectors.ForEach(connector => connector.Dispose());
      // The channel is found by the same name that ServerProxyCreator registered it under.
      ChannelServices.UnregisterChannel(ChannelServices.GetChannel(ServerProxyCreator.ChannelName));
    }
    #endregion
  }
}
