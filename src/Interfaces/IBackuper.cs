/*
 * Contract for starting and cancelling backup, restore, delete and retention changes, with events
 * that report the progress, start and finish of backup, restore and delete runs.
 */
using System;
using DalnoVan.Backuper;
using DalnoVan.Common;
using DalnoVan.Common.Scheduler;
using DalnoVan.ResourceModel;
using DalnoVan.WebService.BAService;

namespace DalnoVan.Remoting.Client.Interfaces
{
  public interface IBackuper
  {
    void StartBackup(ScheduleTask task, string computerName);
    void StartBackup(string taskName);
    void StartRestore(RestoreTask task, string computerName);
    void StartDelete(Resources resources, string computerName, DeleteCriteria criteria);
    void StartAlterRetention(Resources resources, string computerName, int retentionValue);
    void CancelProcess(BackuperCancelReason reason);
    
    event Action<object> BackupProgressEventReceived;
    event Action<object> BackupProcessStarted;
    /// <summary>
    /// In BackuperImpl, the Finished events can also carry an exception thrown by its asynchronous
    /// start methods.
    /// </summary>
    event Action<object> BackupProcessFinished;
    event Action<object> RestoreProgressEventReceived;
    event Action<object> RestoreProcessStarted;
    event Action<object> RestoreProcessFinished;
    event Action<object> DeleteProgressEventReceived;
    event Action<object> DeleteProcessStarted;
    event Action<object> DeleteProcessFinished;
  }
}
