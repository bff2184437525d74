// Plain stand-in of the backup service, which can't be had here: one object per area on a loopback TCP
// port, keeping in memory what it is given and calling its subscribed connectors back.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Serialization.Formatters;
using System.Threading;
using System.Xml.Linq;
using DalnoVan.Backuper;
using DalnoVan.Common.Entities;
using DalnoVan.Common.Entities.Settings;
using DalnoVan.Common.Scheduler;
using DalnoVan.Entities;
using DalnoVan.Entities.Progress;
using DalnoVan.Known.Objects;
using DalnoVan.Remoting.KnownObjects;
using DalnoVan.Reporter;
using DalnoVan.ResourceModel;
using DalnoVan.Utils.Update;
using DalnoVan.WebService.BAService;
using DalnoVan.WebService.ClientResources;

namespace DalnoVan.ServiceStandIn
{
  /// <summary>
  /// One area: keeps its subscribed clients and the calls it was given, and calls each client back.
  /// </summary>
  public class Area<TClient> : MarshalByRefObject, IService_Rem
  {
    public readonly List<object> Clients = new();
    public readonly List<string> Calls = new();

    public void Subscribe(object client) { lock (Clients) Clients.Add(client); }
    public void Unsubscribe(object client) { lock (Clients) Clients.Remove(client); }
    public void Fire(Action<TClient> call) { foreach (TClient client in Clients.ToArray()) call(client); }
    protected void Record(params object[] args) { Calls.Add(string.Join(" ", args)); }
    public override object InitializeLifetimeService() => null;
  }

  public class AppStatusArea : Area<IClientApplicationStatus_Rem>, IServiceApplicationStatus_Rem
  {
    public IAppStatus Status;
    public IAppStatus GetApplicationStatus() => Status;
  }

  public class BAClientArea : Area<IClientBAClient_Rem>, IServiceBAClient_Rem { }

  public class BackuperArea : Area<IClientBackuper_Rem>, IServiceBackuper_Rem
  {
    public void StartBackup(ScheduleTask task, string computerName) => Backup(task.Name, computerName);
    public void StartBackup(string taskName) => Backup(taskName, null);

    void Backup(string taskName, string computerName)
    {
      Record("StartBackup", taskName, computerName);
      Service.Tasks.CurrentTaskName = taskName;
      Fire(c => { c.FireBackupProcessStarted(taskName); c.FireBackupProgressEventReceived(taskName); c.FireBackupProcessFinished(taskName); });
    }

    public void StartRestore(RestoreTask task, string computerName)
    {
      Record("StartRestore", task.Name, computerName);
      Fire(c => { c.FireRestoreProcessStarted(task.Name); c.FireRestoreProgressEventReceived(task.Name); c.FireRestoreProcessFinished(task.Name); });
    }

    public void StartDelete(Resources resources, string computerName, DeleteCriteria criteria)
    {
      string names = string.Join(",", resources);
      Record("StartDelete", names, computerName, criteria);
      Fire(c => { c.FireDeleteProcessStarted(names); c.FireDeleteProgressEventReceived(names); c.FireDeleteProcessFinished(names); });
    }

    public void StartAlterRetention(Resources resources, string computerName, int retentionValue) => Record("StartAlterRetention", string.Join(",", resources), computerName, retentionValue);
    public void CancelProcess(BackuperCancelReason reason) => Record("CancelProcess", reason);
  }

  public class LoggingArea : Area<IClientLogging_Rem>, IServiceLogging_Rem
  {
    public readonly LogEvents Items = new();
    public int MaxEntries { get; set; } = 100;

    public void Clear() { Items.Clear(); Fire(c => c.FileLogQueueChanged()); }
    public void Save() => Record("Save", Items.Count);
    public LogEvents GetItems() => Items;
    public void RemoveLog(LogEvent log) { Items.RemoveAll(e => e.Text == log.Text && e.Date == log.Date); Fire(c => c.FileLogQueueChanged()); }
    public List<LogShortInfo> FillLogMessagesAndDatesFromDate(DateTime date) => Items.Where(e => e.Date >= date).Select(e => new LogShortInfo { Text = e.Text, Date = e.Date }).ToList();
    public void LogInformation(string message) => Add(message);
    public void LogWarning(string message) => Add(message);
    public void LogWarning(string message, Exception e) => Add(message + ": " + e.Message);
    public void LogError(Exception e) => Add(e.Message);
    public void LogError(string message, Exception e) => Add(message + ": " + e.Message);
    public void LogToEventViewer(string message, LogAction action, LogType type, LogStep step, LogResult result) => Record("LogToEventViewer", message, action, type, step, result);
    public void LogToEventViewer(string message, Exception ex, LogAction action, LogType type, LogStep step, LogResult result) => LogToEventViewer(message + ": " + ex.Message, action, type, step, result);

    void Add(string text)
    {
      Items.Add(new LogEvent { Text = text, Date = DateTime.Now });
      if (Items.Count > MaxEntries)
        Items.RemoveAt(0);
      Fire(c => c.FileLogQueueChanged());
    }
  }

  public class MessageArea : Area<IClientMessageNotificationManager_Rem>, IServiceMessageNotificationManager_Rem { }

  public class SettingsArea : Area<IClientServiceSettingsManager_Rem>, IServiceServiceSettingsManager_Rem
  {
    ServiceSettings settings = new();
    public ServiceSettings Settings
    {
      get { return settings; }
      set { ServiceSettings previous = settings; settings = value; Fire(c => c.FireSettingsChanged(previous, value)); }
    }
  }

  public class AccountInfoArea : Area<IClientAccountInfoManager_Rem>, IServiceAccountInfoManager_Rem
  {
    public IAccountInfo CurrentAccount { get; set; }
  }

  public class ReportingArea : Area<IClientReporting_Rem>, IServiceReporting_Rem
  {
    public readonly ReportEvents Items = new();
    public void RemoveReport(ReportEvent report) { Items.RemoveAll(r => r.Name == report.Name); }
    public ReportEvents GetItems() => Items;
    public void Save() => Record("Save", Items.Count);
  }

  public class ProgressArea : Area<object>, IServiceProgressManager_Rem
  {
    public ProgressData Progress { get; set; }
    public ProgressData NextProgress { get; set; }
  }

  public class TCManagerArea : Area<IClientTCManager_Rem>, IServiceTCManager_Rem
  {
    readonly Dictionary<string, object> values = new();
    public void Set(string key, object value) { values[key] = value; }
    public string GetXmlDocument() => new XElement("TCData", values.Select(v => new XElement("Item", new XAttribute("Key", v.Key), v.Value))).ToString();
  }

  public class TasksArea : Area<IClientTasksManager_Rem>, IServiceTasksManager_Rem
  {
    public readonly ScheduleTasks Tasks = new();
    public string CurrentTaskName;

    public void AddOrUpdateTask(ScheduleTask task, string originalTaskName)
    {
      Tasks.RemoveAll(t => t.Name == (originalTaskName ?? task.Name));
      Tasks.Add(task);
      Fire(c => c.FireTasksSaved());
    }

    public void DeleteTask(string taskName) { Tasks.RemoveAll(t => t.Name == taskName); Fire(c => c.FireTasksSaved()); }
    public void SetEditingStatus(string taskName, bool isEditing) { GetTaskByName(taskName).IsEditing = isEditing; }
    public ScheduleTask GetTaskByName(string name) => Tasks.Find(t => t.Name == name);
    public ScheduleTask GetNextStartTask() => Tasks.Where(t => t.IsActive).OrderBy(t => t.NextStart).FirstOrDefault();
    public ScheduleTasks GetAllTasks() => Tasks;
    public string[] GetAllTaskNames() => Tasks.Select(t => t.Name).ToArray();
    public string GetCurrentTaskName() => CurrentTaskName;
    public bool IsAllTasksActive() => Tasks.All(t => t.IsActive);
    public bool IsTasksLoaded() => Tasks.Count > 0;

    public string CreateNewTaskName()
    {
      int i = 1;
      while (GetTaskByName("Task " + i) != null)
        i++;
      return "Task " + i;
    }

    public void ResetCounting(ScheduleTask task)
    {
      long minutes = (long)(task.NextStart - DateTime.Now).TotalMinutes;
      Fire(c => c.FireTaskCounting(task.Name, minutes, minutes));
    }
  }

  public class MapHelperArea : Area<object>, IServiceMapHelper_Rem
  {
    public readonly Dictionary<string, string> Mapped = new();
    public string MapDrive(MapDriveInfo mapInfo) { Mapped[mapInfo.Drive] = mapInfo.Path; return mapInfo.Drive; }
    public string UnMapDrive(string drive) => Mapped.Remove(drive) ? drive : null;
    public string TryMapDrive(MapDriveInfo mapInfo) => Mapped.ContainsKey(mapInfo.Drive) ? null : MapDrive(mapInfo);
    public void MapDrives(ScheduleTask task) => Record("MapDrives", task.Name);
    public void UnmapDrives(ScheduleTask task) => Record("UnmapDrives", task.Name);
  }

  public class GuiArea : Area<IClientGuiServiceCommunication_Rem>, IServiceGuiServiceCommunication_Rem { }

  public class CommunicationArea : Area<object>, IServiceCommunicationServiceCalls_Rem
  {
    public readonly Dictionary<string, string> Passwords = new();
    public void ForceRefreshService() => Record("ForceRefreshService");

    public bool TryChangePassword(string userName, string oldPassword, string newPassword)
    {
      if (!Passwords.TryGetValue(userName, out var password) || password != oldPassword)
        return false;
      Passwords[userName] = newPassword;
      return true;
    }
  }

  public class EMailArea : Area<IClientEMailService_Rem>, IServiceEMailService_Rem
  {
    public void SendPasswordByEmail(string userName, string serviceUrl) { Record("SendPasswordByEmail", userName, serviceUrl); Fire(c => c.FirePasswordByEMailSent()); }
    public void SendKeyByEmail(string userName, string serviceUrl) { Record("SendKeyByEmail", userName, serviceUrl); Fire(c => c.FireKeyByEMailSent()); }
    public void SendEMail(string subject, string body) => Record("SendEMail", subject, body);
    public void SendBackupReportOnly(BackupReportInfo report, string user, string password, string[] backupLogMessages, DateTime[] backupLogDates) => Record("SendBackupReportOnly", report.Text, user, password, string.Join(",", backupLogMessages), backupLogDates.Length);
    public void SendRestoreReportOnly(BackupReportInfo report, string user, string password) => Record("SendRestoreReportOnly", report.Text, user, password);
  }

  public class TreeViewLoaderArea : Area<object>, IServiceTreeViewLoader_Rem
  {
    public ServerMAPIResources GetMapiResourcesLocal(string computerFolderFullPath, string localBackupRoot, string localBackupZipFileName)
      => new() { Name = Path.Combine(localBackupRoot, localBackupZipFileName, computerFolderFullPath) };
    public ServerMAPIResources RefreshMapiResources(ServerMAPIResources resources) => resources;
  }

  public class SoftwareUpdaterArea : Area<IClientSoftwareUpdater_Rem>, IServiceSoftwareUpdater_Rem
  {
    public Version NewVersion, SkippedVersion;
    public bool IsUpdateSkipped => NewVersion != null && NewVersion == SkippedVersion;
    public bool IsUpdateAvailable => NewVersion != null && !IsUpdateSkipped;
    public bool IsUpdateInProgress { get; private set; }
    public string TempDirectory { get; } = Path.GetTempPath();
    public Version GetNewVersion() => NewVersion;
    public void SkipVersion(Version version) { SkippedVersion = version; }

    public void StartUpdate()
    {
      IsUpdateInProgress = true;
      Fire(c => { c.FireUpdateProcessChanged(UpdateStatus.Downloading, 0, 1); c.FireUpdateProcessChanged(UpdateStatus.Finished, 1, 1); });
      IsUpdateInProgress = false;
    }
  }

  /// <summary>
  /// Publishes each area under its field's name, the name that its connector asks for.
  /// </summary>
  public static class Service
  {
    public static readonly AppStatusArea ApplicationStatus = new();
    public static readonly BAClientArea BAClient = new();
    public static readonly BackuperArea Backuper = new();
    public static readonly LoggingArea LoggingRemName = new();
    public static readonly MessageArea MsgNotify = new();
    public static readonly SettingsArea Settings = new();
    public static readonly AccountInfoArea AccountInfo = new();
    public static readonly ReportingArea Reporting = new();
    public static readonly ProgressArea Progress = new();
    public static readonly TCManagerArea TCManager = new();
    public static readonly TasksArea Tasks = new();
    public static readonly MapHelperArea MapHelper = new();
    public static readonly GuiArea GuiServiceCommunication = new();
    public static readonly CommunicationArea CommunicationServiceCalls = new();
    public static readonly EMailArea EMailService = new();
    public static readonly TreeViewLoaderArea TreeViewLoader = new();
    public static readonly SoftwareUpdaterArea SoftwareUpdater = new();

    /// <summary>
    /// Returns the service's URL; port 0 picks a free port.
    /// </summary>
    public static string Publish(int port)
    {
      var properties = new Hashtable { { "port", port }, { "bindTo", "127.0.0.1" } };
      var channel = new TcpChannel(properties, new BinaryClientFormatterSinkProvider(), new BinaryServerFormatterSinkProvider { TypeFilterLevel = TypeFilterLevel.Full });
      ChannelServices.RegisterChannel(channel, false);
      foreach (var area in typeof(Service).GetFields())
        RemotingServices.Marshal((MarshalByRefObject)area.GetValue(null), area.Name + ".rem");
      return channel.GetUrlsForUri("")[0];
    }

    static void Main(string[] args)
    {
      Console.WriteLine("Stand-in service listening at " + Publish(int.Parse(args[0])));
      Thread.Sleep(Timeout.Infinite);
    }
  }
}
