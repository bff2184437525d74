/*
 * Builds the factory from the service URL in args[0] and connects every connector, then drives
 * logging, tasks, backup and settings through them, printing what comes back. Handlers are
 * attached before the calls that raise them, and the program unsubscribes before it closes the
 * connections.
 */
using System;
using DalnoVan.Remoting.Client.Factory;

namespace DalnoVan.Remoting.Client.Example
{
  /// <summary>
  /// Connects to the service at the URL given and prints what a few connectors bring back.
  /// </summary>
  static class Program
  {
    static void Main(string[] args)
    {
      var factory = new RemoteObjectsFactory(new ServerProxyCreator(args[0]));
      // Has to come first: every connector's ServiceRem stays null until CreateProxy, so any
      // earlier call would fail.
      factory.RegistrateRemoteClientObjectsOnServer();

      factory.Logging.LogInformation("Hello from the example");
      foreach (var entry in factory.Logging.FillLogMessagesAndDatesFromDate(DateTime.Today))
        Console.WriteLine("Log: " + entry.Date + " " + entry.Text);

      factory.TasksManager.AddOrUpdateTask(new() { Name = "Documents" }, null);
      factory.TasksManager.AddOrUpdateTask(new() { Name = "Mail" }, null);
      Console.WriteLine("Tasks: " + string.Join(", ", factory.TasksManager.GetAllTaskNames()));

      // Attached before StartBackup, since the service may call these back while StartBackup is
      // still running.
      factory.Backuper.BackupProcessStarted += o => Console.WriteLine("Backup started: " + o);
      factory.Backuper.BackupProgressEventReceived += o => Console.WriteLine("Backup progress: " + o);
      factory.Backuper.BackupProcessFinished += o => Console.WriteLine("Backup finished: " + o);
      factory.Backuper.StartBackup("Documents");

      factory.SettingsManager.ServiceSettingsChanged += (previous, changed) =>
        Console.WriteLine("Settings changed from '" + previous.Name + "' to '" + changed.Name + "'");
      factory.SettingsManager.Settings = new() { Name = "Nightly" };

      factory.UnsubscribeFromService();
      factory.CloseAllRemoteConnections();
    }
  }
}
