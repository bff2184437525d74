using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using DalnoVan.Backuper;
using DalnoVan.Common;
using DalnoVan.Common.Entities;
using DalnoVan.Common.Scheduler;
using DalnoVan.Entities;
using DalnoVan.Remoting.Client.Factory;
using DalnoVan.Remoting.Client.Impl;
using DalnoVan.Remoting.Client.Interfaces;
using DalnoVan.Reporter;
using DalnoVan.ServiceStandIn;
using DalnoVan.WebService.BAService;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DalnoVan.Remoting.Client.Tests
{
  // Publishes the stand-in once in this process, on a free loopback port; each test connects a new factory.
  public class ConnectorTests : IDisposable
  {
    static readonly string Url = Service.Publish(0);
    /// <summary>
    /// xUnit creates a new class instance per test, so this initializer gives every test a freshly
    /// registered factory against the one shared URL.
    /// </summary>
    RemoteObjectsFactory factory = Connect();

    static RemoteObjectsFactory Connect()
    {
      var factory = new RemoteObjectsFactory(new ServerProxyCreator(Url));
      // The first test depends on this call: once it returns, every public field of Service
      // reports exactly one client.
      factory.RegistrateRemoteClientObjectsOnServer();
      return factory;
    }

    /// <summary>
    /// The first test replaces the factory, so this closes the replacement rather than the factory
    /// it started with.
    /// </summary>
    public void Dispose() => factory.CloseAllRemoteConnections();

    [Fact]
    public void ConnectingSubscribesEveryAreaUntilUnsubscribedAndReconnectsAfterClose()
    {
      // Each public static field of Service is read through dynamic and its Clients.Count
      // appended, so seventeen areas with one client each give seventeen '1' characters; a field
      // lacking Clients fails at run time.
      Func<string> subscribers = () => string.Concat(typeof(Service).GetFields().Select(f => ((dynamic)f.GetValue(null)).Clients.Count));
      Assert.Equal(new string('1', 17), subscribers());
      factory.UnsubscribeFromService();
      Assert.Equal(new string('0', 17), subscribers());
      factory.CloseAllRemoteConnections();
      // After closing, a new factory has to register again, and the counts return to one per area.
      factory = Connect();
      Assert.Equal(new string('1', 17), subscribers());
    }

    [Fact]
    public void AppStatusIsCachedUntilRefreshAndReplacedByTheService()
    {
      var manager = factory.AppStatusManager;
      Service.ApplicationStatus.Status = new AppStatus { Name = "Idle" };
      Assert.Equal("Idle", manager.AppStatus.Name);
      Service.ApplicationStatus.Status = new AppStatus { Name = "Busy" };
      Assert.Equal("Idle", manager.AppStatus.Name);
      manager.Refresh();
      Assert.Equal("Busy", manager.AppStatus.Name);
      string raised = null;
      manager.AppStatusChanged += status => raised = status.Name;
      // A single pushed status both raises AppStatusChanged and replaces the cached value, which
      // gives "Off Off".
      Service.ApplicationStatus.Fire(c => c.FireAppStatusChanged(new AppStatus { Name = "Off" }));
      Assert.Equal("Off Off", raised + " " + manager.AppStatus.Name);
    }

    [Fact]
    public void PasswordReEntryAnswersOnlyWhenTheHandlerDoesNotCancel()
    {
      var answers = new List<string>();
      // Each ask records the handler's bool result followed by the out password. With no
      // subscriber this gives "False", an uncancelled handler gives "Trueanna", and a cancelling
      // one gives "False".
      Action ask = () => Service.BAClient.Fire(c => { string pwd; answers.Add(c.ReEnterPasswordHandler("anna", out pwd) + pwd); });
      ask();
      bool cancel = false;
      factory.BAClient.ReEnterPassword += (string user, out string pwd, ref bool cancelled) => { pwd = cancel ? "" : user; cancelled = cancel; };
      ask();
      cancel = true;
      ask();
      Assert.Equal(new[] { "False", "Trueanna", "False" }, answers);
    }

    [Fact]
    public void BackupCommandsReachTheServiceAndEventsComeBack()
    {
      var backuper = factory.Backuper;
      var events = new List<string>();
      foreach (var e in typeof(IBackuper).GetEvents())
        e.AddEventHandler(backuper, (Action<object>)(o => events.Add(e.Name + " " + o)));
      Service.Backuper.Calls.Clear();
      backuper.StartBackup(new() { Name = "Docs" }, "pc1");
      backuper.StartBackup("Mail");
      backuper.StartRestore(new() { Name = "Old" }, "pc2");
      backuper.StartDelete(new() { "a", "b" }, "pc3", DeleteCriteria.OldVersions);
      backuper.StartAlterRetention(new() { "c" }, "pc4", 7);
      backuper.CancelProcess(BackuperCancelReason.Shutdown);
      // Each call is recorded as its name and arguments separated by spaces, with lists joined by
      // commas. The name-only StartBackup has no machine, which leaves a trailing space.
      Assert.Equal(new[] { "StartBackup Docs pc1", "StartBackup Mail ", "StartRestore Old pc2", "StartDelete a,b pc3 OldVersions",
        "StartAlterRetention c pc4 7", "CancelProcess Shutdown" }, Service.Backuper.Calls);
      // Events are already collected when the commands return: nine distinct event names across
      // six commands, and entry 11 is the delete result carrying the deleted names.
      Assert.Equal(9, events.Select(e => e.Split(' ')[0]).Distinct().Count());
      Assert.Equal("DeleteProcessFinished a,b", events[11]);
      events.Clear();
      ((BackuperImpl)backuper).StartBackupAsync(null, "pc1");
      // SpinUntil returns false after five seconds instead of failing, so a missing event only
      // shows up in the final assertion.
      SpinWait.SpinUntil(() => events.Count == 1, 5000);
      ((BackuperImpl)backuper).StartRestoreAsync(null, "pc2");
      SpinWait.SpinUntil(() => events.Count == 2, 5000);
      Assert.Equal(new[] { "BackupProcessFinished", "RestoreProcessFinished" }, events.Select(e => e.Split(' ')[0]));
    }

    [Fact]
    public void LogEntriesAreReadBackRemovedAndCleared()
    {
      var logging = factory.Logging;
      int changes = 0;
      logging.LogQueueChanged += () => changes++;
      // The log is shared, so it is cleared after subscribing. The five counted changes are this
      // clear, the two writes, the removal and the last clear.
      logging.Clear();
      DateTime start = DateTime.Now;
      logging.LogInformation("first");
      logging.LogError("second", new Exception("broken"));
      // Because start is taken before writing, both entries are returned. An error entry's text is
      // the message, a colon and the exception message.
      Assert.Equal(new[] { "first", "second: broken" }, logging.FillLogMessagesAndDatesFromDate(start).Select(e => e.Text));
      logging.RemoveLog(logging.GetItems()[0]);
      Assert.Equal("second: broken", logging.GetItems().Single().Text);
      logging.Clear();
      Assert.Empty(logging.GetItems());
      Assert.Equal(5, changes);
    }

    [Fact]
    public void ClientMessagePushedByTheServiceIsReceived()
    {
      ClientMessage received = null;
      factory.MessageNotificationManager.ReceiveClientMessage += msg => received = msg;
      Service.MsgNotify.Fire(c => c.FireReceiveClientMessage(new() { Text = "Quota low" }));
      Assert.Equal("Quota low", received.Text);
    }

    [Fact]
    public void SettingWrittenIsReadBackAndChangeCarriesOldAndNew()
    {
      var manager = factory.SettingsManager;
      manager.Settings = new() { Name = "Daily" };
      string change = null;
      manager.ServiceSettingsChanged += (previous, changed) => change = previous.Name + " " + changed.Name;
      // The first assignment happens before the subscription, so only this change is seen,
      // carrying the old and new settings.
      manager.Settings = new() { Name = "Weekly" };
      Assert.Equal("Daily Weekly", change);
      Assert.Equal("Weekly", manager.Settings.Name);
    }

    [Fact]
    public void AccountIsHeldUntilChangedAndUserNameComesFromTheHandler()
    {
      var accounts = factory.AccountInfoManager;
      Service.AccountInfo.CurrentAccount = new AccountInfo { Name = "anna" };
      Assert.Equal("anna", accounts.CurrentAccount.Name);
      Service.AccountInfo.CurrentAccount = null;
      Assert.Equal("anna", accounts.CurrentAccount.Name);
      var seen = new List<string>();
      accounts.AccountChanged += account => seen.Add(account.Name);
      accounts.GetUserName += (out string name) => name = "dora";
      // Inside one callback, AccountChanged adds "carl", and FireGetUserName returns whatever the
      // client handler writes to its out parameter, here "dora".
      Service.AccountInfo.Fire(c => { c.FireAccountChanged(new AccountInfo { Name = "carl" }); seen.Add(c.FireGetUserName()); });
      Assert.Equal(new[] { "carl", "dora", "carl" }, seen.Concat(new[] { accounts.CurrentAccount.Name }));
    }

    [Fact]
    public void ReportsAreListedRemovedSavedAndAdditionsRaised()
    {
      var reporting = factory.Reporting;
      Service.Reporting.Items.Clear();
      Service.Reporting.Items.AddRange(new[] { new ReportEvent { Name = "Mon" }, new ReportEvent { Name = "Tue" } });
      int added = 0;
      reporting.ReportAddedHandler += () => added++;
      Service.Reporting.Fire(c => c.FireReportAdded());
      reporting.RemoveReport(reporting.GetItems()[0]);
      reporting.Save();
      Assert.Equal("Tue", reporting.GetItems().Single().Name);
      // After one of the two reports is removed, Save is recorded with the remaining count of 1.
      Assert.Equal("Save 1", Service.Reporting.Calls.Last());
      Assert.Equal(1, added);
    }

    [Fact]
    public void ProgressAndNextProgressAreTwoValues()
    {
      Service.Progress.Progress = new() { Name = "now" };
      Service.Progress.NextProgress = new() { Name = "next" };
      Assert.Equal("now next", factory.ProgressManager.Progress.Name + " " + factory.ProgressManager.NextProgress.Name);
    }

    [Fact]
    public void TerminalValueSetIsInTheDocumentAndUpdatesAreRaised()
    {
      int updates = 0;
      factory.TCManager.OnUpdateData += (sender, e) => updates++;
      factory.TCManager.Set("Host", "ts1");
      Service.TCManager.Fire(c => c.FireUpdateData());
      // Set places the key as the Key attribute of an Item element in the XML the manager returns.
      Assert.Contains("<Item Key=\"Host\">ts1</Item>", factory.TCManager.GetXmlDocument());
      Assert.Equal(1, updates);
    }

    [Fact]
    public void TasksAreKeptByTheServiceAndTheirEventsComeBack()
    {
      var tasks = factory.TasksManager;
      Service.Tasks.Tasks.Clear();
      var events = new List<string>();
      tasks.TasksSaved += () => events.Add("saved");
      tasks.TasksLoaded += () => events.Add("loaded");
      tasks.TaskCounted += task => events.Add(task.Name);
      tasks.TaskCounting += (name, left, total) => events.Add(name + left + "/" + total);
      Assert.False(tasks.IsTasksLoaded());
      tasks.AddOrUpdateTask(new() { Name = "Task 1", IsActive = true, NextStart = DateTime.Now.AddHours(2) }, null);
      tasks.AddOrUpdateTask(new() { Name = "Mail", IsActive = true, NextStart = DateTime.Now.AddHours(1) }, null);
      tasks.AddOrUpdateTask(new() { Name = "Draft" }, null);
      // The second argument names the task to replace, so "Later" takes the place of "Draft" in
      // the list.
      tasks.AddOrUpdateTask(new() { Name = "Later" }, "Draft");
      Assert.Equal(new[] { "Task 1", "Mail", "Later" }, tasks.GetAllTaskNames());
      // Mail is due in one hour and Task 1 in two, so Mail starts next.
      Assert.Equal("Mail", tasks.GetNextStartTask().Name);
      // "Task 1" already exists, so the generated name is "Task 2".
      Assert.Equal("Task 2", tasks.CreateNewTaskName());
      tasks.SetEditingStatus("Later", true);
      Assert.True(tasks.GetTaskByName("Later").IsEditing);
      // Starting a backup by task name makes that task the current one.
      factory.Backuper.StartBackup("Later");
      Assert.Equal("Later", tasks.GetCurrentTaskName());
      // "Later" was created inactive, so not every task is active until it is deleted.
      Assert.False(tasks.IsAllTasksActive());
      tasks.DeleteTask("Later");
      Assert.True(tasks.IsAllTasksActive() && tasks.IsTasksLoaded());
      tasks.ResetCounting(tasks.GetAllTasks()[0]);
      Service.Tasks.Fire(c => { c.FireTasksLoaded(); c.FireTaskCounted(new() { Name = "Mail" }); });
      // The edits above raise five saves. The counting handler concatenates name, remaining and
      // total with no separator, so "Task 1" with 119 of 119 reads "Task 1119/119".
      Assert.Equal(new[] { "saved", "saved", "saved", "saved", "saved", "Task 1119/119", "loaded", "Mail" }, events);
    }

    [Fact]
    public void DrivesAreMappedOnceAndUnmapped()
    {
      var map = factory.MapHelper;
      var drive = new MapDriveInfo { Drive = "X:", Path = "//nas/share" };
      Service.MapHelper.Calls.Clear();
      Assert.Equal("X:", map.MapDrive(drive));
      // A drive that is already mapped makes TryMapDrive return null.
      Assert.Null(map.TryMapDrive(drive));
      // Only the first unmapping returns the drive; the second adds nothing to the concatenation.
      Assert.Equal("X:", map.UnMapDrive("X:") + map.UnMapDrive("X:"));
      Assert.Equal("X:", map.TryMapDrive(drive));
      map.MapDrives(new() { Name = "Docs" });
      map.UnmapDrives(new() { Name = "Mail" });
      Assert.Equal(new[] { "MapDrives Docs", "UnmapDrives Mail" }, Service.MapHelper.Calls);
    }

    [Fact]
    public void ServiceQuestionsAreAnsweredByTheHandlersOrByDefault()
    {
      var gui = factory.GuiServiceCommunication;
      var answers = new List<object>();
      // Each ask fires all four questions in one callback. With no handlers set, the answers are
      // DontRun, Skip, false and false.
      Action ask = () => Service.GuiServiceCommunication.Fire(c => answers.AddRange(new object[] { c.FireSchouldRunExpiredTask("Docs"),
        c.FireSelectedOverwriteStateByUser("a.pst", ResourceFileType.File), c.FireShouldTurnOffComputer(), c.FireIsShutdownChecked() }));
      ask();
      gui.SchouldRunExpiredTaskHandler = name => name == "Docs" ? BackupRunAnswers.Run : BackupRunAnswers.DontRun;
      gui.SelectedOverwriteStateByUserHandler = (name, type) => type == ResourceFileType.File ? OverWriteState.Overwrite : OverWriteState.Skip;
      // The chained assignment gives both questions the same handler.
      gui.ShouldTurnOffComputerHandler = gui.IsShutdownCheckedHandler = () => true;
      ask();
      Assert.Equal(new object[] { BackupRunAnswers.DontRun, OverWriteState.Skip, false, false, BackupRunAnswers.Run, OverWriteState.Overwrite, true, true }, answers);
    }

    [Fact]
    public void PasswordChangesOnlyWithTheRightOldPassword()
    {
      var calls = factory.CommunicationServiceCalls;
      Service.CommunicationServiceCalls.Passwords["anna"] = "old";
      // With ||, the second call runs only because the first returns false, so a wrong password
      // and an unknown user must both fail.
      Assert.False(calls.TryChangePassword("anna", "wrong", "new") || calls.TryChangePassword("bob", "old", "new"));
      Assert.True(calls.TryChangePassword("anna", "old", "new"));
      calls.ForceRefreshService();
      Assert.Equal("ForceRefreshService", Service.CommunicationServiceCalls.Calls.Last());
    }

    [Fact]
    public void MailsReachTheServiceAndSentHandlersAreCalled()
    {
      var mail = factory.EMailService;
      var sent = new List<string>();
      mail.PasswordByEMailSentHandler = () => sent.Add("password");
      mail.KeyByEMailSentHandler = () => sent.Add("key");
      Service.EMailService.Calls.Clear();
      mail.SendPasswordByEmail("anna", "u1");
      mail.SendKeyByEmail("bob", "u2");
      mail.SendEMail("Hi", "Body");
      // The dates array is recorded only by its length, 2.
      mail.SendBackupReportOnly(new() { Text = "ok" }, "anna", "p1", new[] { "m1", "m2" }, new DateTime[2]);
      mail.SendRestoreReportOnly(new() { Text = "done" }, "bob", "p2");
      Assert.Equal(new[] { "SendPasswordByEmail anna u1", "SendKeyByEmail bob u2", "SendEMail Hi Body",
        "SendBackupReportOnly ok anna p1 m1,m2 2", "SendRestoreReportOnly done bob p2" }, Service.EMailService.Calls);
      // Only the password and key mails call their sent handlers.
      Assert.Equal(new[] { "password", "key" }, sent);
    }

    [Fact]
    public void MapiResourcesAreThoseOfTheArchiveGiven()
    {
      var resources = factory.TreeViewLoader.GetMapiResourcesLocal("PC1", "backups", "mail.zip");
      // The name is built as folder, archive, then machine, which is a different order from the
      // arguments.
      Assert.Equal(Path.Combine("backups", "mail.zip", "PC1"), resources.Name);
      Assert.Equal(resources.Name, factory.TreeViewLoader.RefreshMapiResources(resources).Name);
    }

    [Fact]
    public void UpdateIsOfferedSkippedAndReportedWhileItRuns()
    {
      var updater = factory.SoftwareUpdater;
      var version = new Version(2, 1);
      Assert.False(updater.IsUpdateAvailable);
      var steps = new List<string>();
      updater.UpdateAvailable += offered => steps.Add(offered + " " + updater.IsUpdateAvailable);
      updater.UpdateProcessChanged += (status, done, total) => steps.Add(status + " " + done + "/" + total + " " + updater.IsUpdateInProgress);
      Service.SoftwareUpdater.NewVersion = version;
      Service.SoftwareUpdater.Fire(c => c.FireUpdateAvailable(version));
      updater.StartUpdate();
      // Both handlers read the updater's flags while they run, so availability is already true
      // when the offer arrives and progress is true for both steps.
      Assert.Equal(new[] { "2.1 True", "Downloading 0/1 True", "Finished 1/1 True" }, steps);
      Assert.Equal(version, updater.GetNewVersion());
      updater.SkipVersion(version);
      // Skipping the offered version clears both availability and progress.
      Assert.True(updater.IsUpdateSkipped && !updater.IsUpdateAvailable && !updater.IsUpdateInProgress);
      Assert.Equal(Path.GetTempPath(), updater.TempDirectory);
    }
  }
}
