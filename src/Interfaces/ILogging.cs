using System;
using System.Collections.Generic;
using DalnoVan.Known.Objects;
using DalnoVan.Known.Objects.Framework;

namespace DalnoVan.Remoting.Client.Interfaces
{
  /// <summary>
  /// Define interface of logging
  /// </summary>
	public interface ILogging
	{
    /// <summary>
    /// Retrieves or sets the max entries for LogQueue
    /// </summary>
	  int MaxEntries { get; set; }

	  /// <summary>
	  /// Raised when the service reports that the log queue has changed.
	  /// </summary>
	  event DalnoVan.Known.Objects.Framework.Action LogQueueChanged;

    /// <summary>
    /// Clears the log queue
    /// </summary>
    void Clear();

    /// <summary>
    /// Gets the log messages and their dates starting from a given date
    /// </summary>
    /// <param name="date">a date from which to start getting the log entries</param>
    /// <returns>short information of the log entries</returns>
    List<LogShortInfo> FillLogMessagesAndDatesFromDate(DateTime date);

    /// <summary>
    /// Logs an information message
    /// </summary>
    /// <param name="message"></param>
    void LogInformation(string message);

    /// <summary>
    /// Logs a warning message
    /// </summary>
    /// <param name="message"></param>
    void LogWarning(string message);

    /// <summary>
    /// Logs a warning message with an exception
    /// </summary>
    /// <param name="message"></param>
    /// <param name="e"></param>
    void LogWarning(string message, Exception e);

    /// <summary>
    /// Logs an exception
    /// </summary>
    /// <param name="e"></param>
    void LogError(Exception e);

    /// <summary>
    /// Logs and exception with an additional error message
    /// </summary>
    /// <param name="message">error message that describes the cause of the exception</param>
    /// <param name="e"></param>
    void LogError(string message, Exception e);

    /// <summary>
    /// Removes a LogEvent from the LogQueue
    /// </summary>
    /// <param name="log"></param>
    void RemoveLog(LogEvent log);

    /// <summary>
    /// Exports all logs in a list
    /// </summary>
    /// <returns></returns>
    LogEvents GetItems();
    
    /// <summary>
    /// Saves the log entries to the log file
    /// </summary>
    void Save();

    /// <summary>
    /// Updates the windows event log with a new event
    /// </summary>
    /// <param name="message"></param>
    /// <param name="action"></param>
    /// <param name="type"></param>
    /// <param name="step"></param>
    /// <param name="result"></param>
   void LogToEventViewer(string message, LogAction action, LogType type, LogStep step, LogResult result);
    

    /// <summary>
    /// Same as the overload above, with an exception attached to the event entry.
    /// </summary>
    void LogToEventViewer(string message, Exception ex, LogAction action, LogType type, LogStep step, LogResult result);

	}
}
