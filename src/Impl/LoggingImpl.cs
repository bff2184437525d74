/*
 * Client side of the logging service: every log, query and configuration call is forwarded
 * unchanged to the remote ServiceRem object. In the other direction, the service calls
 * FileLogQueueChanged, which raises LogQueueChanged on the client.
 */
using System;
using System.Collections.Generic;
using DalnoVan.Known.Objects;
using DalnoVan.Known.Objects.Framework;
using DalnoVan.Remoting.Client.Interfaces;
using DalnoVan.Remoting.KnownObjects;

namespace DalnoVan.Remoting.Client.Impl
{
  public class LoggingImpl : ClientBaseRemoting<IServiceLogging_Rem>, ILogging, IClientLogging_Rem
  {
  	#region ILogging Members
    /// <summary>
    /// Reading or writing MaxEntries makes a remote call each time, and nothing is cached on the
    /// client.
    /// </summary>
    public int MaxEntries
    {
      get { return ServiceRem.MaxEntries; }
      set { ServiceRem.MaxEntries = value; }
    }

    public event DalnoVan.Known.Objects.Framework.Action LogQueueChanged;
    #endregion

    public LoggingImpl()
        : base("LoggingRemName.rem")
    {
    }

		#region IClientLogging_Rem Members

    public void Clear()
    {
      ServiceRem.Clear();
    }

    public void Save()
    {
      ServiceRem.Save();
    }

    /// <summary>
    /// Returns whatever the service returns; the client keeps no copy of the log entries.
    /// </summary>
    public LogEvents GetItems()
    {
      return ServiceRem.GetItems();
    }

    public void RemoveLog(LogEvent log )
    {
      ServiceRem.RemoveLog(log);
    }

    public List<LogShortInfo> FillLogMessagesAndDatesFromDate(DateTime date )
    {
      return ServiceRem.FillLogMessagesAndDatesFromDate(date);
    }

    public void LogInformation(string message)
    {
      ServiceRem.LogInformation(message);
    }

    public void LogWarning(string message)
    {
      ServiceRem.LogWarning(message);
    }

    public void LogWarning(string message, Exception e)
    {
      ServiceRem.LogWarning(message, e);
    }

    public void LogError(Exception e)
    {
      ServiceRem.LogError(e);
    }

    public void LogError(string message, Exception e)
    {
      ServiceRem.LogError(message, e);
    }

    public void LogToEventViewer(string message, LogAction action, LogType type, LogStep step, LogResult result)
    {
      ServiceRem.LogToEventViewer(message, action, type, step, result);
    }

    /// <summary>
    /// Overload that also passes the exception along with the same event-log fields.
    /// </summary>
    public void LogToEventViewer(string message, Exception ex, LogAction action, LogType type, LogStep step, LogResult result)
    {
      ServiceRem.LogToEventViewer(message, ex, action, type, step, result);
    }

    /// <summary>
    /// Called by file log to notify that the log queue has changed
    /// </summary>
		public void FileLogQueueChanged ()
		{
      // The null check keeps the callback from throwing when no client code has subscribed.
      if(LogQueueChanged != null)
        LogQueueChanged();
		}
		#endregion
  }
}
