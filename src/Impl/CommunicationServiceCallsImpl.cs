using DalnoVan.Remoting.Client.Interfaces;
using DalnoVan.Remoting.KnownObjects;

namespace DalnoVan.Remoting.Client.Impl
{
  /// <summary>
  /// Forwards the calls that the service makes to the web service on the program's behalf.
  /// </summary>
  public class CommunicationServiceCallsImpl : ClientBaseRemoting<IServiceCommunicationServiceCalls_Rem>, ICommunicationServiceCalls
  {
    public CommunicationServiceCallsImpl() : base("CommunicationServiceCalls.rem") { }

    #region ICommunicationServiceCalls Members
    public void ForceRefreshService() { ServiceRem.ForceRefreshService(); }
    public bool TryChangePassword(string userName, string oldPassword, string newPassword) { return ServiceRem.TryChangePassword(userName, oldPassword, newPassword); }
    #endregion
  }
}
