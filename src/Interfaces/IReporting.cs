using DalnoVan.Known.Objects.Framework;
using DalnoVan.Reporter;

namespace DalnoVan.Remoting.Client.Interfaces
{
  /// <summary>
  /// Interface description of reporting object
  /// </summary>
	public interface IReporting
	{
    /// <summary>
    /// Event that is called when a report is added
    /// </summary>
		event Action ReportAddedHandler;

     /// <summary>
    /// Removes a report from the list
    /// </summary>
    /// <param name="report"></param>
    void RemoveReport(ReportEvent report);

    /// <summary>
    /// Returns all stored reports; use RemoveReport with an item from this list to delete one.
    /// </summary>
    ReportEvents GetItems();
    
    /// <summary>
    /// Saves the file to a file (with index 0)
    /// </summary>
    void Save();

	}
}
