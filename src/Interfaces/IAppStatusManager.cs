using DalnoVan.Entities;

namespace DalnoVan.Remoting.Client.Interfaces
{
  /// <summary>
  /// do during event
  /// </summary>
  public delegate void AppStatusChangedHandler(IAppStatus newStatus);

  /// <summary>
  /// Define interface of application status
  /// </summary>
  public interface IAppStatusManager
  {
    event AppStatusChangedHandler AppStatusChanged;

    /// <summary>
    /// May be served from a cache; call Refresh to force a new read.
    /// </summary>
    IAppStatus AppStatus { get; }

    void Refresh();
  }
}
