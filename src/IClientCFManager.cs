namespace DalnoVan.Remoting.Client
{
  /// <summary>
  /// class that implement this interface is used for managing
  /// comunication between remote objects (CF generated)
  /// </summary>
  public interface IClientCFManager
  {
    /// <summary>
    /// Registers the client callback objects with the service so that the Fire methods can be
    /// reached.
    /// </summary>
    void RegistrateRemoteClientObjectsOnServer();
    /// <summary>
    /// Stops the service calling back into this client.
    /// </summary>
    void UnsubscribeFromService();
    void CloseAllRemoteConnections();
  }
}
