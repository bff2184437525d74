/*
 * Contract for storing, looking up and editing scheduled tasks by name, with events for saving,
 * loading and per-task countdowns.
 */
using DalnoVan.Common.Scheduler;
using DalnoVan.Known.Objects.Framework;

namespace DalnoVan.Remoting.Client.Interfaces
{
  /// <summary>
  /// Define interface of tasks manager
  /// </summary>
  public interface ITasksManager
  {
    event Action TasksSaved;
    event Action TasksLoaded;
    /// <summary>
    /// TaskCounted uses System.Action, while the other events use the Action types imported from
    /// Known.Objects.Framework.
    /// </summary>
    event System.Action<ScheduleTask> TaskCounted;
    event Action<string/* task name */, long/* minutes remaining */, long/* total minutes to count */> TaskCounting;

    void AddOrUpdateTask(ScheduleTask task, string originalTaskName);
    void DeleteTask(string taskName);
    void SetEditingStatus(string taskName, bool isEditing);
    ScheduleTask GetTaskByName(string name);
    ScheduleTask GetNextStartTask();
    ScheduleTasks GetAllTasks();
    string [] GetAllTaskNames();
    string GetCurrentTaskName();
    string CreateNewTaskName();
    bool IsAllTasksActive();
    bool IsTasksLoaded();
    void ResetCounting(ScheduleTask task);
  }
}
