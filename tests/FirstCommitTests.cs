using System;
using System.Collections.Generic;
using System.Linq;
using DalnoVan.Backuper;
using DalnoVan.Common.Entities.Settings;
using DalnoVan.Common.Scheduler;
using DalnoVan.Entities;
using DalnoVan.ResourceModel;
using DalnoVan.ServiceStandIn;
using DalnoVan.WebService.BAService;
using Xunit;

namespace DalnoVan.Remoting.Client.Tests
{
  public class FirstCommitTests : ServiceTest
  {
    static int[] SubscriberCounts()
    {
      return Service.Areas.Values.Select(area => ((List<object>)area.GetType().GetField("Clients").GetValue(area)).Count).ToArray();
    }

    [Fact]
    public void ConnectingSubscribesEveryAreaUntilUnsubscribedAndReconnectsAfterClose()
    {
      Assert.Equal(Enumerable.Repeat(1, 17), SubscriberCounts());
      Assert.Contains(Factory.Backuper, Service.Backuper.Clients);
      Factory.UnsubscribeFromService();
      Assert.All(SubscriberCounts(), count => Assert.Equal(0, count));

      Factory.CloseAllRemoteConnections();
      Factory = Connect();
      Assert.Equal(Enumerable.Repeat(1, 17), SubscriberCounts());
    }

    [Fact]
    public void AppStatusIsCachedUntilRefreshAndReplacedByTheService()
    {
      Service.AppStatus.Status = new AppStatus { Name = "Idle" };
      Assert.Equal("Idle", Factory.AppStatusManager.AppStatus.Name);
      Service.AppStatus.Status = new AppStatus { Name = "Busy" };
      Assert.Equal("Idle", Factory.AppStatusManager.AppStatus.Name);
      Factory.AppStatusManager.Refresh();
      Assert.Equal("Busy", Factory.AppStatusManager.AppStatus.Name);

      IAppStatus raised = null;
      Factory.AppStatusManager.AppStatusChanged += status => raised = status;
      Service.AppStatus.Fire(c => c.FireAppStatusChanged(new AppStatus { Name = "Offline" }));
      Assert.Equal("Offline", raised.Name);
      Assert.Equal("Offline", Factory.AppStatusManager.AppStatus.Name);
    }

    [Fact]
    public void PasswordReEntryAnswersOnlyWhenTheHandlerDoesNotCancel()
    {
      var answers = new List<string>();
      System.Action ask = () => Service.BAClient.Fire(c => { string pwd; answers.Add(c.ReEnterPasswordHandler("anna", out pwd) + " " + pwd); });
      ask();
      bool cancel = false;
      Factory.BAClient.ReEnterPassword += (string user, out string pwd, ref bool cancelled) => { pwd = cancel ? "" : user + "-secret"; cancelled = cancel; };
      ask();
      cancel = true;
      ask();
      Assert.Equal(new[] { "False ", "True anna-secret", "False " }, answers);
    }

    [Fact]
    public void BackupCommandsReachTheServiceAndEventsComeBack()
    {
      var events = new List<string>();
      Action<object> Log(string name) => o => events.Add(name + " " + o);
      var backuper = Factory.Backuper;
      backuper.BackupProcessStarted += Log("backup started");
      backuper.BackupProgressEventReceived += Log("backup progress");
      backuper.BackupProcessFinished += Log("backup finished");
      backuper.RestoreProcessStarted += Log("restore started");
      backuper.RestoreProgressEventReceived += Log("restore progress");
      backuper.RestoreProcessFinished += Log("restore finished");
      backuper.DeleteProcessStarted += Log("delete started");
      backuper.DeleteProgressEventReceived += Log("delete progress");
      backuper.DeleteProcessFinished += Log("delete finished");
      Service.Backuper.Calls.Clear();

      backuper.StartBackup(new ScheduleTask { Name = "Docs" }, "pc1");
      backuper.StartBackup("Mail");
      backuper.StartRestore(new RestoreTask { Name = "Old" }, "pc2");
      backuper.StartDelete(new Resources { "a", "b" }, "pc3", DeleteCriteria.OldVersions);
      backuper.StartAlterRetention(new Resources { "c" }, "pc4", 7);
      backuper.CancelProcess(BackuperCancelReason.Shutdown);

      Assert.Equal(new[] { "StartBackup Docs pc1", "StartBackup Mail ", "StartRestore Old pc2", "StartDelete a,b pc3 OldVersions",
        "StartAlterRetention c pc4 7", "CancelProcess Shutdown" }, Service.Backuper.Calls);
      Assert.Equal(new[] { "backup started Docs", "backup progress Docs", "backup finished Docs",
        "backup started Mail", "backup progress Mail", "backup finished Mail",
        "restore started Old", "restore progress Old", "restore finished Old",
        "delete started a,b", "delete progress a,b", "delete finished a,b" }, events);
    }

    [Fact]
    public void LogEntriesAreReadBackRemovedAndCleared()
    {
      var logging = Factory.Logging;
      int changes = 0;
      logging.LogQueueChanged += () => changes++;
      logging.Clear();
      DateTime start = DateTime.Now;
      logging.LogInformation("first");
      logging.LogError("second", new InvalidOperationException("broken"));
      Assert.Equal(new[] { "first", "second: broken" }, logging.FillLogMessagesAndDatesFromDate(start).Select(e => e.Text));
      Assert.Empty(logging.FillLogMessagesAndDatesFromDate(DateTime.Now.AddMinutes(1)));

      logging.RemoveLog(logging.GetItems()[0]);
      Assert.Equal("second: broken", logging.GetItems().Single().Text);
      logging.Clear();
      Assert.Empty(logging.GetItems());
      Assert.Equal(5, changes);

      logging.MaxEntries = 42;
      Assert.Equal(42, logging.MaxEntries);
    }

    [Fact]
    public void ClientMessagePushedByTheServiceIsReceived()
    {
      ClientMessage received = null;
      Factory.MessageNotificationManager.ReceiveClientMessage += msg => received = msg;
      Service.Messages.Fire(c => c.FireReceiveClientMessage(new ClientMessage { Text = "Quota low" }));
      Assert.Equal("Quota low", received.Text);
    }

    [Fact]
    public void SettingWrittenIsReadBackAndChangeCarriesOldAndNew()
    {
      Factory.SettingsManager.Settings = new ServiceSettings { Name = "Daily" };
      string change = null;
      Factory.SettingsManager.ServiceSettingsChanged += (previous, changed) => change = previous.Name + " -> " + changed.Name;
      Factory.SettingsManager.Settings = new ServiceSettings { Name = "Weekly" };
      Assert.Equal("Weekly", Factory.SettingsManager.Settings.Name);
      Assert.Equal("Daily -> Weekly", change);
    }
  }
}
