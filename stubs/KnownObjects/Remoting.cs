// Stand-in for the service's contract assembly: the service objects' interfaces (IService…_Rem) and the
// callbacks that the service makes into the connectors (IClient…_Rem).
using System;
using System.Collections.Generic;
using DalnoVan.Backuper;
using DalnoVan.Common;
using DalnoVan.Common.Entities;
using DalnoVan.Common.Entities.Settings;
using DalnoVan.Common.Scheduler;
using DalnoVan.Entities;
using DalnoVan.Entities.Progress;
using DalnoVan.Known.Objects;
using DalnoVan.Reporter;
using DalnoVan.ResourceModel;
using DalnoVan.Utils.Update;
using DalnoVan.WebService.BAService;
using DalnoVan.WebService.ClientResources;

namespace DalnoVan.Remoting.KnownObjects
{
  /// <summary>
  /// Base of every service object; the client is the connector that the service calls back.
  /// </summary>
  public interface IService_Rem { void Subscribe(object client); void Unsubscribe(object client); }

  public interface IServiceApplicationStatus_Rem : IService_Rem { IAppStatus GetApplicationStatus(); }
  public interface IClientApplicationStatus_Rem { void FireAppStatusChanged(IAppStatus newApplicationStatus); }

  public interface IServiceBAClient_Rem : IService_Rem { }
  public interface IClientBAClient_Rem { bool ReEnterPasswordHandler(string userName, out string pwd); }

  public interface IServiceBackuper_Rem : IService_Rem
  {
    void StartBackup(ScheduleTask task, string computerName);
    void StartBackup(string taskName);
    void StartRestore(RestoreTask task, string computerName);
    void StartDelete(Resources resources, string computerName, DeleteCriteria criteria);
    void StartAlterRetention(Resources resources, string computerName, int retentionValue);
    void CancelProcess(BackuperCancelReason reason);
  }
  public interface IClientBackuper_Rem
  {
    void FireBackupProgressEventReceived(object o);
    void FireBackupProcessStarted(object o);
    void FireBackupProcessFinished(object o);
    void FireRestoreProgressEventReceived(object o);
    void FireRestoreProcessStarted(object o);
    void FireRestoreProcessFinished(object o);
    void FireDeleteProgressEventReceived(object o);
    void FireDeleteProcessStarted(object o);
    void FireDeleteProcessFinished(object o);
  }

  public interface IServiceLogging_Rem : IService_Rem
  {
    int MaxEntries { get; set; }
    void Clear();
    void Save();
    LogEvents GetItems();
    void RemoveLog(LogEvent log);
    List<LogShortInfo> FillLogMessagesAndDatesFromDate(DateTime date);
    void LogInformation(string message);
    void LogWarning(string message);
    void LogWarning(string message, Exception e);
    void LogError(Exception e);
    void LogError(string message, Exception e);
    void LogToEventViewer(string message, LogAction action, LogType type, LogStep step, LogResult result);
    void LogToEventViewer(string message, Exception ex, LogAction action, LogType type, LogStep step, LogResult result);
  }
  public interface IClientLogging_Rem { void FileLogQueueChanged(); }

  public interface IServiceMessageNotificationManager_Rem : IService_Rem { }
  public interface IClientMessageNotificationManager_Rem { void FireReceiveClientMessage(ClientMessage msg); }

  public interface IServiceServiceSettingsManager_Rem : IService_Rem { ServiceSettings Settings { get; set; } }
  public interface IClientServiceSettingsManager_Rem { void FireSettingsChanged(ServiceSettings previousSettings, ServiceSettings changedSettings); }

  public interface IServiceAccountInfoManager_Rem : IService_Rem { IAccountInfo CurrentAccount { get; } }
  public interface IClientAccountInfoManager_Rem
  {
    void FireAccountChanged(IAccountInfo accountInfo);
    string FireGetUserName();
  }

  public interface IServiceReporting_Rem : IService_Rem
  {
    void RemoveReport(ReportEvent report);
    ReportEvents GetItems();
    void Save();
  }
  public interface IClientReporting_Rem { void FireReportAdded(); }

  public interface IServiceProgressManager_Rem : IService_Rem
  {
    ProgressData Progress { get; }
    ProgressData NextProgress { get; }
  }

  public interface IServiceTCManager_Rem : IService_Rem { void Set(string key, object value); string GetXmlDocument(); }
  public interface IClientTCManager_Rem { void FireUpdateData(); }

  public interface IServiceTasksManager_Rem : IService_Rem
  {
    void AddOrUpdateTask(ScheduleTask task, string originalTaskName);
    void DeleteTask(string taskName);
    void SetEditingStatus(string taskName, bool isEditing);
    ScheduleTask GetTaskByName(string name);
    ScheduleTask GetNextStartTask();
    ScheduleTasks GetAllTasks();
    string[] GetAllTaskNames();
    string GetCurrentTaskName();
    string CreateNewTaskName();
    bool IsAllTasksActive();
    bool IsTasksLoaded();
    void ResetCounting(ScheduleTask task);
  }
  public interface IClientTasksManager_Rem
  {
    void FireTasksSaved();
    void FireTasksLoaded();
    void FireTaskCounted(ScheduleTask task);
    void FireTaskCounting(string taskName, long minutesRemaining, long totalMinutes);
  }

  public interface IServiceMapHelper_Rem : IService_Rem
  {
    string MapDrive(MapDriveInfo mapInfo);
    string UnMapDrive(string drive);
    string TryMapDrive(MapDriveInfo mapInfo);
    void MapDrives(ScheduleTask task);
    void UnmapDrives(ScheduleTask task);
  }

  public interface IServiceGuiServiceCommunication_Rem : IService_Rem { }
  public interface IClientGuiServiceCommunication_Rem
  {
    BackupRunAnswers FireSchouldRunExpiredTask(string taskName);
    OverWriteState FireSelectedOverwriteStateByUser(string fileName, ResourceFileType fileType);
    bool FireShouldTurnOffComputer();
    bool FireIsShutdownChecked();
  }

  public interface IServiceCommunicationServiceCalls_Rem : IService_Rem
  {
    void ForceRefreshService();
    bool TryChangePassword(string userName, string oldPassword, string newPassword);
  }

  public interface IServiceEMailService_Rem : IService_Rem
  {
    void SendPasswordByEmail(string userName, string serviceUrl);
    void SendKeyByEmail(string userName, string serviceUrl);
    void SendEMail(string subject, string body);
    void SendBackupReportOnly(BackupReportInfo report, string user, string password, string[] backupLogMessages, DateTime[] backupLogDates);
    void SendRestoreReportOnly(BackupReportInfo report, string user, string password);
  }
  public interface IClientEMailService_Rem { void FirePasswordByEMailSent(); void FireKeyByEMailSent(); }

  public interface IServiceTreeViewLoader_Rem : IService_Rem
  {
    ServerMAPIResources GetMapiResourcesLocal(string computerFolderFullPath, string localBackupRoot, string localBackupZipFileName);
    ServerMAPIResources RefreshMapiResources(ServerMAPIResources resources);
  }

  public interface IServiceSoftwareUpdater_Rem : IService_Rem
  {
    bool IsUpdateSkipped { get; }
    bool IsUpdateAvailable { get; }
    bool IsUpdateInProgress { get; }
    string TempDirectory { get; }
    Version GetNewVersion();
    void StartUpdate();
    void SkipVersion(Version version);
  }
  public interface IClientSoftwareUpdater_Rem
  {
    void FireUpdateAvailable(Version version);
    void FireUpdateProcessChanged(UpdateStatus status, long current, long total);
  }
}
