/*
 * Forwards report calls to the service object published as Reporting.rem. The service's
 * FireReportAdded callback raises ReportAddedHandler here.
 */
using DalnoVan.Known.Objects.Framework;
using DalnoVan.Remoting.Client.Interfaces;
using DalnoVan.Remoting.KnownObjects;
using DalnoVan.Reporter;

namespace DalnoVan.Remoting.Client.Impl
{
  /// <summary>
  /// The reports are held by the service; the service's FireReportAdded raises ReportAddedHandler.
  /// </summary>
  public class ReportingImpl : ClientBaseRemoting<IServiceReporting_Rem>, IReporting, IClientReporting_Rem
  {
    public ReportingImpl() : base("Reporting.rem") { }

    #region IReporting Members
    /// <summary>
    /// The event carries no argument; the new report itself has to be read through GetItems.
    /// </summary>
    public event Action ReportAddedHandler;

    public void RemoveReport(ReportEvent report) { ServiceRem.RemoveReport(report); }
    public ReportEvents GetItems() { return ServiceRem.GetItems(); }
    public void Save() { ServiceRem.Save(); }
    #endregion

    #region IClientReporting_Rem Members
    public void FireReportAdded()
    {
      // With no subscriber, the callback is ignored and the service's call returns normally.
      if (ReportAddedHandler != null)
        ReportAddedHandler();
    }
    #endregion
  }
}
