using DalnoVan.Common.Scheduler;

namespace DalnoVan.Remoting.Client.Interfaces
{
  /// <summary>
  /// Provider interface for map/unmap drives on the local machine
  /// </summary>
  public interface IMapHelper
  {
    /// <summary>
    /// Returns a string result from the mapping.
    /// </summary>
    string MapDrive(MapDriveInfo mapInfo);
    string UnMapDrive(string drive);
    /// <summary>
    /// Attempts the mapping and returns a string result.
    /// </summary>
    string TryMapDrive(MapDriveInfo mapInfo);    

    /// <summary>
    /// Maps the drives the task needs; UnmapDrives with the same task releases them.
    /// </summary>
    void MapDrives(ScheduleTask task);   
    void UnmapDrives(ScheduleTask task);   
  }
}
