/*
 * Declares a single access point that hands out the client-side object for each remote service
 * area, so callers get logging, backup, settings, tasks and the other managers from one factory
 * instead of constructing them.
 */
using DalnoVan.Remoting.Client.Interfaces;

namespace DalnoVan.Remoting.Client.Factory
{
  /// <summary>
  /// Interface describe instances of IRemoteObjectFactory
  /// this interface give all instances of remote objects 
  /// </summary>
  public interface IRemoteObjectsFactory
  {
    IAccountInfoManager AccountInfoManager { get; }
    IMessageNotificationManager MessageNotificationManager { get; }
    ILogging Logging { get; }  
    IReporting Reporting { get; }
    /// <summary>
    /// IBAClient is the object that raises ReEnterPassword when the service asks the client for a
    /// password.
    /// </summary>
    IBAClient BAClient { get; }
    IBackuper Backuper { get; }
    IAppStatusManager AppStatusManager { get; }
    ISettingsManager SettingsManager { get; }     
    IProgressManager ProgressManager { get; }  
    ITCManager TCManager { get; }
    ITasksManager TasksManager { get; }
    IMapHelper MapHelper { get; }
    IGuiServiceCommunication GuiServiceCommunication { get; }
    ICommunicationServiceCalls CommunicationServiceCalls { get;}
    IEMailService EMailService { get; }
    ITreeViewLoader TreeViewLoader { get; }
    ISoftwareUpdater SoftwareUpdater { get; }

  }
}
