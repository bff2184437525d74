/*
 * Forwards every task operation to the service object published as Tasks.rem, and re-raises the
 * service's four callbacks as events here. The connector holds no task list of its own, so each
 * query reads the service's current state, and changes show up only through those callbacks or a
 * new query.
 */
using DalnoVan.Common.Scheduler;
using DalnoVan.Known.Objects.Framework;
using DalnoVan.Remoting.Client.Interfaces;
using DalnoVan.Remoting.KnownObjects;

namespace DalnoVan.Remoting.Client.Impl
{
  /// <summary>
  /// The scheduled tasks are held by the service; every call forwards to it, and its Fire methods
  /// raise the matching events here.
  /// </summary>
  public class TasksManagerImpl : ClientBaseRemoting<IServiceTasksManager_Rem>, ITasksManager, IClientTasksManager_Rem
  {
    public TasksManagerImpl() : base("Tasks.rem") { }

    #region ITasksManager Members
    /// <summary>
    /// Without a using of System, a bare Action here resolves through the imported namespaces. That
    /// is why TaskCounted names System.Action in full.
    /// </summary>
    public event Action TasksSaved;
    public event Action TasksLoaded;
    public event System.Action<ScheduleTask> TaskCounted;
    public event Action<string, long, long> TaskCounting;

    /// <summary>
    /// The example passes null for originalTaskName when it adds a new task.
    /// </summary>
    public void AddOrUpdateTask(ScheduleTask task, string originalTaskName) { ServiceRem.AddOrUpdateTask(task, originalTaskName); }
    public void DeleteTask(string taskName) { ServiceRem.DeleteTask(taskName); }
    public void SetEditingStatus(string taskName, bool isEditing) { ServiceRem.SetEditingStatus(taskName, isEditing); }
    public ScheduleTask GetTaskByName(string name) { return ServiceRem.GetTaskByName(name); }
    public ScheduleTask GetNextStartTask() { return ServiceRem.GetNextStartTask(); }
    /// <summary>
    /// Each call is a round trip to the service, so two calls can see different task lists if the
    /// service changes them in between.
    /// </summary>
    public ScheduleTasks GetAllTasks() { return ServiceRem.GetAllTasks(); }
    public string[] GetAllTaskNames() { return ServiceRem.GetAllTaskNames(); }
    public string GetCurrentTaskName() { return ServiceRem.GetCurrentTaskName(); }
    public string CreateNewTaskName() { return ServiceRem.CreateNewTaskName(); }
    public bool IsAllTasksActive() { return ServiceRem.IsAllTasksActive(); }
    public bool IsTasksLoaded() { return ServiceRem.IsTasksLoaded(); }
    public void ResetCounting(ScheduleTask task) { ServiceRem.ResetCounting(task); }
    #endregion

    #region IClientTasksManager_Rem Members
    public void FireTasksSaved()
    {
      // Each Fire method skips an event that has no subscriber, so the service's callback still
      // returns normally.
      if (TasksSaved != null)
        TasksSaved();
    }

    public void FireTasksLoaded()
    {
      if (TasksLoaded != null)
        TasksLoaded();
    }

    public void FireTaskCounted(ScheduleTask task)
    {
      if (TaskCounted != null)
        TaskCounted(task);
    }

    /// <summary>
    /// Handlers run on the remoting thread of the service's call and hold that call open until they
    /// return.
    /// </summary>
    public void FireTaskCounting(string taskName, long minutesRemaining, long totalMinutes)
    {
      if (TaskCounting != null)
        TaskCounting(taskName, minutesRemaining, totalMinutes);
    }
    #endregion
  }
}
