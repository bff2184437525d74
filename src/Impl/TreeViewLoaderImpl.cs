/*
 * Passes the tree view's resource requests to the service object published as TreeViewLoader.rem
 * and returns the service's answer. The connector keeps no state and takes no callbacks.
 */
using DalnoVan.Remoting.Client.Interfaces;
using DalnoVan.Remoting.KnownObjects;
using DalnoVan.WebService.ClientResources;

namespace DalnoVan.Remoting.Client.Impl
{
  /// <summary>
  /// The service reads the mailbox resources that the tree view shows.
  /// </summary>
  public class TreeViewLoaderImpl : ClientBaseRemoting<IServiceTreeViewLoader_Rem>, ITreeViewLoader
  {
    public TreeViewLoaderImpl() : base("TreeViewLoader.rem") { }

    #region ITreeViewLoader Members
    /// <summary>
    /// The three paths go to the service as given, with no check here.
    /// </summary>
    public ServerMAPIResources GetMapiResourcesLocal(string computerFolderFullPath, string localBackupRoot, string localBackupZipFileName) { return ServiceRem.GetMapiResourcesLocal(computerFolderFullPath, localBackupRoot, localBackupZipFileName); }
    /// <summary>
    /// The result is whatever the service returns, which need not be the same object that was
    /// passed in.
    /// </summary>
    public ServerMAPIResources RefreshMapiResources(ServerMAPIResources resources) { return ServiceRem.RefreshMapiResources(resources); }
    #endregion
  }
}
