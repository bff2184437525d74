using DalnoVan.Entities;
using DalnoVan.Remoting.Client.Interfaces;
using DalnoVan.Remoting.KnownObjects;

namespace DalnoVan.Remoting.Client.Impl
{
  /// <summary>
  /// Implement interfaces of application status
  /// </summary>
	public class ApplicationStatusManagerImpl : ClientBaseRemoting<IServiceApplicationStatus_Rem>, IAppStatusManager, IClientApplicationStatus_Rem
	{
	  #region Private members
	  /// <summary>
	  /// Cached copy of the service's status; null means the next read of AppStatus asks the
	  /// service again.
	  /// </summary>
	  IAppStatus applicationStatus;
	  #endregion
      public ApplicationStatusManagerImpl()
        : base("ApplicationStatus.rem")
      { }

	  #region IAppStatusManager Members

	  public event AppStatusChangedHandler AppStatusChanged;

	  /// <summary>
	  /// Application status
	  /// </summary>
	  public IAppStatus AppStatus
	  {
	    // The remote call happens only when the cache is empty, so repeated reads cost one round
	    // trip until Refresh or an event clears or replaces it.
	    get
	    {
        // only at first call of Application status
        if(applicationStatus == null)
	        applicationStatus = ServiceRem.GetApplicationStatus();

        return applicationStatus;
	    }
	  }

	  /// <summary>
	  /// Does not contact the service itself; the next AppStatus read does.
	  /// </summary>
	  public void Refresh()
	  {
      applicationStatus = null;  // force asking again for application status
	  }
    #endregion 

	  #region IClientApplicationStatus_Rem Members

    /// <summary>
    /// The service has fired an event that the application status has changed
    /// </summary>
	  public void FireAppStatusChanged(IAppStatus newApplicationStatus)
	  {
      // set the application status to new because of event fired
      applicationStatus = newApplicationStatus;

	    // fire the event
	    if (AppStatusChanged != null)
	      AppStatusChanged(newApplicationStatus);
	  }
	  #endregion

	}
}
