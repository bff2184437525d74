/*
 * Passes each drive-mapping call to the service object published as MapHelper.rem and returns its
 * answer unchanged. The connector keeps no state and takes no callbacks.
 */
using DalnoVan.Common.Scheduler;
using DalnoVan.Remoting.Client.Interfaces;
using DalnoVan.Remoting.KnownObjects;

namespace DalnoVan.Remoting.Client.Impl
{
  /// <summary>
  /// Drives are mapped by the service, on the service's machine and account.
  /// </summary>
  public class MapHelperImpl : ClientBaseRemoting<IServiceMapHelper_Rem>, IMapHelper
  {
    /// <summary>
    /// The base appends this name to the service URL when it creates the proxy.
    /// </summary>
    public MapHelperImpl() : base("MapHelper.rem") { }

    #region IMapHelper Members
    public string MapDrive(MapDriveInfo mapInfo) { return ServiceRem.MapDrive(mapInfo); }
    public string UnMapDrive(string drive) { return ServiceRem.UnMapDrive(drive); }
    public string TryMapDrive(MapDriveInfo mapInfo) { return ServiceRem.TryMapDrive(mapInfo); }
    public void MapDrives(ScheduleTask task) { ServiceRem.MapDrives(task); }
    public void UnmapDrives(ScheduleTask task) { ServiceRem.UnmapDrives(task); }
    #endregion
  }
}
