using DalnoVan.Entities.Progress;

namespace DalnoVan.Remoting.Client.Interfaces
{
  /// <summary>
  /// Define interface of progress manager
  /// </summary>
  public interface IProgressManager
  {
    /// <summary>
    /// NextProgress is a separate value from the current Progress.
    /// </summary>
    ProgressData Progress { get; }
    ProgressData NextProgress { get; }

  }
}
