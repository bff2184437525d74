/*
 * Contract for forcing a service refresh and attempting a password change.
 */
namespace DalnoVan.Remoting.Client.Interfaces
{
  public interface ICommunicationServiceCalls
  {
    void ForceRefreshService();
    bool TryChangePassword(string userName, string oldPassword, string newPassword);
  }
}
