using System;

namespace DalnoVan.Remoting.Client.Interfaces
{
  /// <summary>
  /// This interface offers functionality to manage the client that
  /// have to do with the Terminal Connection
  /// </summary>
  public interface ITCManager
  {
    /// <summary>
    /// Stores a value under the given key; OnUpdateData signals changed data.
    /// </summary>
    void Set(string key, object value);   
    event EventHandler OnUpdateData;
    string GetXmlDocument();
  }
}
