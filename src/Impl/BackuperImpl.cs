using System;
using System.Threading;
using DalnoVan.Backuper;
using DalnoVan.Common;
using DalnoVan.Common.Scheduler;
using DalnoVan.Remoting.Client.Interfaces;
using DalnoVan.Remoting.KnownObjects;
using DalnoVan.ResourceModel;
using DalnoVan.WebService.BAService;

namespace DalnoVan.Remoting.Client.Impl
{
  /// <summary>
  /// Client side of the backup service: Start calls are forwarded to the service proxy, and the
  /// Fire methods are called back by the service to raise the matching events here.
  /// </summary>
  public class BackuperImpl : ClientBaseRemoting<IServiceBackuper_Rem>, IBackuper, IClientBackuper_Rem
  {	  		            		    
    public BackuperImpl()
        : base("Backuper.rem")
    {
    }

		#region IBackuper Members
    /// <summary>
    /// Runs synchronously on the caller's thread and returns only when the remote call returns; any
    /// remoting exception reaches the caller.
    /// </summary>
    public void StartBackup(ScheduleTask task, string computerName)
		{
      ServiceRem.StartBackup(task, computerName);
		}

    public void StartBackup(string taskName)
    {
      ServiceRem.StartBackup(taskName);
    }

    public void StartRestore(RestoreTask task, string computerName)
		{
      ServiceRem.StartRestore(task, computerName);      
		}

    public void StartDelete(Resources resources, string computerName, DeleteCriteria criteria)
		{
      ServiceRem.StartDelete(resources, computerName, criteria);   
		}

    public void StartAlterRetention(Resources resources, string computerName, int retentionValue)
    {
      ServiceRem.StartAlterRetention(resources, computerName, retentionValue);
    }

    /// <summary>
    /// Queues the remote call on the thread pool and returns at once; an exception thrown by the
    /// call is reported by raising BackupProcessFinished with the exception.
    /// </summary>
    public void StartBackupAsync(ScheduleTask task, string computerName)
		{ 
			ThreadPool.QueueUserWorkItem(delegate {try { ServiceRem.StartBackup(task, computerName); } catch (Exception e) { FireBackupProcessFinished(e); }});
		}

		
    /// <summary>
    /// Same as StartBackupAsync: an exception is reported by raising RestoreProcessFinished.
    /// </summary>
    public void StartRestoreAsync(RestoreTask task, string computerName)
		{
			ThreadPool.QueueUserWorkItem(delegate {try { ServiceRem.StartRestore(task, computerName); } catch (Exception e) { FireRestoreProcessFinished(e); }});
		}

    public void CancelProcess(BackuperCancelReason reason)
    {
      ServiceRem.CancelProcess(reason);
    }

    /// <summary>
    /// These events are raised on whatever thread the service callback arrives on, so handlers that
    /// touch the screen must marshal to the UI thread themselves.
    /// </summary>
    public event Action<object> BackupProgressEventReceived;
		public event Action<object> BackupProcessStarted;
		public event Action<object> BackupProcessFinished;
		public event Action<object> RestoreProgressEventReceived;
		public event Action<object> RestoreProcessStarted;
		public event Action<object> RestoreProcessFinished;
    public event Action<object> DeleteProgressEventReceived;
    public event Action<object> DeleteProcessStarted;
    public event Action<object> DeleteProcessFinished;
		#endregion

		#region IClientBackuper_Rem Members
    /// <summary>
    /// Service has fired a notification that a backup progress event has been triggered
    /// </summary>
		public void FireBackupProgressEventReceived(object o)
		{    
      // invoke the event
      if (BackupProgressEventReceived != null)
        BackupProgressEventReceived(o);
		}
    /// <summary>
    /// Service has fired a notification that a backup process has started
    /// </summary>
    public void FireBackupProcessStarted(object o)
		{
      // With no subscriber the notification is silently dropped.
      if (BackupProcessStarted != null)
        BackupProcessStarted(o);
		}

    /// <summary>
    /// Service has fired a notification that a backup process has finished
    /// </summary>
    public void FireBackupProcessFinished(object o)
		{
      if (BackupProcessFinished != null)
        BackupProcessFinished(o);
		}

    /// <summary>
    /// Service has fired a notification that a restore progress event has been triggered
    /// </summary>
    public void FireRestoreProgressEventReceived(object o)
		{
      if (RestoreProgressEventReceived != null)
        RestoreProgressEventReceived(o);
		}

    /// <summary>
    /// Service has fired a notification that a restore process has started
    /// </summary>
    public void FireRestoreProcessStarted(object o)
		{
      if(RestoreProcessStarted != null)
        RestoreProcessStarted(o);
		}

    /// <summary>
    /// Service has fired a notification that a restore process has finished
    /// </summary>
    public void FireRestoreProcessFinished(object o)
		{
      if (RestoreProcessFinished != null)
        RestoreProcessFinished(o);
		}

    /// <summary>
    /// Service has fired a notification that a delete progress event has been triggered
    /// </summary>
    public void FireDeleteProgressEventReceived(object o)
    {
      if (DeleteProgressEventReceived != null)
        DeleteProgressEventReceived(o);
    }

    /// <summary>
    /// Service has fired a notification that a delete process has started
    /// </summary>
    public void FireDeleteProcessStarted(object o)
    {
      if (DeleteProcessStarted != null)
        DeleteProcessStarted(o);
    }

    /// <summary>
    /// Service has fired a notification that a delete process has finished
    /// </summary>
    public void FireDeleteProcessFinished(object o)
    {
      if (DeleteProcessFinished != null)
        DeleteProcessFinished(o);
    }
		#endregion
  }
}
