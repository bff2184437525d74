// Stand-in for the service's contract assembly: the data types and delegates that the client library uses.
using System;
using System.Collections.Generic;

namespace DalnoVan.Known.Objects.Framework
{
  public delegate void Action();
  public delegate void Action<T1, T2>(T1 arg1, T2 arg2);
  public delegate void Action<T1, T2, T3>(T1 arg1, T2 arg2, T3 arg3);
  public delegate TResult Function<TResult>();
  public delegate TResult Function<T, TResult>(T arg);
  public delegate TResult Function<T1, T2, TResult>(T1 arg1, T2 arg2);
}

namespace DalnoVan.Known.Objects
{
  public enum LogAction { None, Backup, Restore }
  public enum LogType { Information, Warning, Error }
  public enum LogStep { None, Start, End }
  public enum LogResult { None, Success, Failure }
  [Serializable] public class LogEvent { public string Text; public DateTime Date; }
  [Serializable] public class LogEvents : List<LogEvent> { }
  [Serializable] public class LogShortInfo { public string Text; public DateTime Date; }
}

namespace DalnoVan.Entities
{
  public interface IAppStatus { string Name { get; } }
  [Serializable] public class AppStatus : IAppStatus { public string Name { get; set; } }
}

namespace DalnoVan.Entities.Progress { [Serializable] public class ProgressData { public string Name; } }

namespace DalnoVan.Common { public enum ResourceFileType { File, Folder } }

namespace DalnoVan.Common.Entities
{
  public interface IAccountInfo { string Name { get; } }
  [Serializable] public class AccountInfo : IAccountInfo { public string Name { get; set; } }
}

namespace DalnoVan.Common.Entities.Settings { [Serializable] public class ServiceSettings { public string Name; } }

namespace DalnoVan.Common.Scheduler
{
  [Serializable] public class ScheduleTask { public string Name; public bool IsActive, IsEditing; public DateTime NextStart; }
  [Serializable] public class ScheduleTasks : List<ScheduleTask> { }
  [Serializable] public class MapDriveInfo { public string Drive, Path; }
}

namespace DalnoVan.Backuper
{
  [Serializable] public class RestoreTask { public string Name; }
  public enum BackuperCancelReason { User, Shutdown }
  public enum BackupRunAnswers { DontRun, Run }
  public enum OverWriteState { Skip, Overwrite }
}

namespace DalnoVan.ResourceModel { [Serializable] public class Resources : List<string> { } }

namespace DalnoVan.WebService.BAService
{
  public enum DeleteCriteria { All, OldVersions }
  [Serializable] public class ClientMessage { public string Text; }
  [Serializable] public class BackupReportInfo { public string Text; }
}

namespace DalnoVan.WebService.ClientResources { [Serializable] public class ServerMAPIResources { public string Name; } }

namespace DalnoVan.Reporter
{
  [Serializable] public class ReportEvent { public string Name; }
  [Serializable] public class ReportEvents : List<ReportEvent> { }
}

namespace DalnoVan.Utils.Update { public enum UpdateStatus { Downloading, Finished } }
