/*
 * Client view of the service settings: each read or write of Settings goes straight to the remote
 * service. The service pushes changes back through FireSettingsChanged, which raises
 * ServiceSettingsChanged with the previous and changed settings.
 */
using DalnoVan.Common.Entities.Settings;
using DalnoVan.Known.Objects.Framework;
using DalnoVan.Remoting.Client.Interfaces;
using DalnoVan.Remoting.KnownObjects;

namespace DalnoVan.Remoting.Client.Impl
{
	public class SettingManagerImpl : ClientBaseRemoting<IServiceServiceSettingsManager_Rem>, ISettingsManager, IClientServiceSettingsManager_Rem
	{
	  #region Constructor
		public SettingManagerImpl() : base("Settings.rem"){}
    #endregion


    #region ISettingsManager Members
	  public event Action<ServiceSettings, ServiceSettings> ServiceSettingsChanged;
	  public ServiceSettings Settings
	  {
	    // No local copy is kept, so every get is a round trip to the service.
	    get { return ServiceRem.Settings; }
      set { ServiceRem.Settings = value; }
	  }

    #endregion
    #region IClientServiceSettingsManager_Rem Members

    /// <summary>
    /// Called by the service whenever a setting has changed 
    /// </summary>
    public void FireSettingsChanged(ServiceSettings previousSettings, ServiceSettings changedSettings)
    {
      if (ServiceSettingsChanged != null)
        ServiceSettingsChanged(previousSettings, changedSettings);

    }
    #endregion
  }
}
