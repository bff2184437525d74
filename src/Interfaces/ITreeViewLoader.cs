/*
 * Contract for building MAPI resources from a local computer folder and a backup zip file, and for
 * refreshing an existing resource set.
 */
using DalnoVan.Common.Scheduler;
using DalnoVan.WebService;
using DalnoVan.Common;
using DalnoVan.WebService.ClientResources;
using DalnoVan.ResourceModel;

namespace DalnoVan.Remoting.Client.Interfaces
{
  public interface ITreeViewLoader
  {
    ServerMAPIResources GetMapiResourcesLocal(string computerFolderFullPath,
                                              string localBackupRoot, string localBackupZipFileName);    
    ServerMAPIResources RefreshMapiResources(ServerMAPIResources resources);   
  }
}
