using DalnoVan.Common.Entities.Settings;
using DalnoVan.Known.Objects.Framework;

namespace DalnoVan.Remoting.Client.Interfaces
{
  /// <summary>
  /// Define interface of settings manager
  /// </summary>
  public interface ISettingsManager
  {    
    /// <summary>
    /// Setting the value sends it to the service, which then raises ServiceSettingsChanged.
    /// </summary>
    ServiceSettings Settings { get; set; }
    event Action<ServiceSettings ,ServiceSettings> ServiceSettingsChanged;
  }
}
