using DalnoVan.Entities.Progress;
using DalnoVan.Remoting.Client.Interfaces;
using DalnoVan.Remoting.KnownObjects;

namespace DalnoVan.Remoting.Client.Impl
{
  /// <summary>
  /// Reads the service's current and next progress on each get.
  /// </summary>
  public class ProgressManagerImpl : ClientBaseRemoting<IServiceProgressManager_Rem>, IProgressManager
  {
    public ProgressManagerImpl() : base("Progress.rem") { }

    #region IProgressManager Members
    public ProgressData Progress { get { return ServiceRem.Progress; } }
    public ProgressData NextProgress { get { return ServiceRem.NextProgress; } }
    #endregion
  }
}
