namespace DalnoVan.Remoting.Client
{
  /// <summary>
  /// Provide implementation that create server proxy
  /// </summary>
  public interface IServerProxyCreator
  {
    /// <summary>
    /// Returns a proxy of the given type for the object published under objectName.
    /// </summary>
    ServerType CreateServerProxy<ServerType>(string objectName);
  }
}
