/*
 * Forwards Set and GetXmlDocument to the service object published as TCManager.rem, and raises
 * OnUpdateData when the service calls back.
 */
using System;
using DalnoVan.Remoting.Client.Interfaces;
using DalnoVan.Remoting.KnownObjects;

namespace DalnoVan.Remoting.Client.Impl
{
  /// <summary>
  /// Terminal connection data is stored by the service; its FireUpdateData raises OnUpdateData.
  /// </summary>
  public class TCManagerImpl : ClientBaseRemoting<IServiceTCManager_Rem>, ITCManager, IClientTCManager_Rem
  {
    public TCManagerImpl() : base("TCManager.rem") { }

    #region ITCManager Members
    public event EventHandler OnUpdateData;

    public void Set(string key, object value) { ServiceRem.Set(key, value); }
    public string GetXmlDocument() { return ServiceRem.GetXmlDocument(); }
    #endregion

    #region IClientTCManager_Rem Members
    public void FireUpdateData()
    {
      if (OnUpdateData != null)
        OnUpdateData(this, EventArgs.Empty);
    }
    #endregion
  }
}
