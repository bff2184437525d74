using System.Collections.Generic;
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
    readonly IServerProxyCreator proxyCreator;
    readonly List<IClientRemoting> connectors = new List<IClientRemoting>();

    public RemoteObjectsFactory(IServerProxyCreator proxyCreator)
    {
      this.proxyCreator = proxyCreator;
      AccountInfoManager = Add(new AccountInfoManagerImpl());
      MessageNotificationManager = Add(new MessageNotificationManagerImpl());
      Logging = Add(new LoggingImpl());
      Reporting = Add(new ReportingImpl());
      BAClient = Add(new BAClientImpl());
      Backuper = Add(new BackuperImpl());
      AppStatusManager = Add(new ApplicationStatusManagerImpl());
      SettingsManager = Add(new SettingManagerImpl());
      ProgressManager = Add(new ProgressManagerImpl());
      TCManager = Add(new TCManagerImpl());
      TasksManager = Add(new TasksManagerImpl());
      MapHelper = Add(new MapHelperImpl());
      GuiServiceCommunication = Add(new GuiServiceCommunicationImpl());
      CommunicationServiceCalls = Add(new CommunicationServiceCallsImpl());
      EMailService = Add(new EMailServiceImpl());
      TreeViewLoader = Add(new TreeViewLoaderImpl());
      SoftwareUpdater = Add(new SoftwareUpdaterImpl());
    }

    T Add<T>(T connector) where T : IClientRemoting
    {
      connector.ProxyCreator = proxyCreator;
      connectors.Add(connector);
      return connector;
    }

    #region IRemoteObjectsFactory Members
    public IAccountInfoManager AccountInfoManager { get; }
    public IMessageNotificationManager MessageNotificationManager { get; }
    public ILogging Logging { get; }
    public IReporting Reporting { get; }
    public IBAClient BAClient { get; }
    public IBackuper Backuper { get; }
    public IAppStatusManager AppStatusManager { get; }
    public ISettingsManager SettingsManager { get; }
    public IProgressManager ProgressManager { get; }
    public ITCManager TCManager { get; }
    public ITasksManager TasksManager { get; }
    public IMapHelper MapHelper { get; }
    public IGuiServiceCommunication GuiServiceCommunication { get; }
    public ICommunicationServiceCalls CommunicationServiceCalls { get; }
    public IEMailService EMailService { get; }
    public ITreeViewLoader TreeViewLoader { get; }
    public ISoftwareUpdater SoftwareUpdater { get; }
    #endregion

    #region IClientCFManager Members
    public void RegistrateRemoteClientObjectsOnServer()
    {
      foreach (IClientRemoting connector in connectors)
      {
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
      connectors.ForEach(connector => connector.Dispose());
      ChannelServices.UnregisterChannel(ChannelServices.GetChannel(ServerProxyCreator.ChannelName));
    }
    #endregion
  }
}
