/*
 * Forwards update queries and commands to the service object published as SoftwareUpdater.rem, and
 * raises UpdateAvailable and UpdateProcessChanged when the service calls back.
 */
using System;
using DalnoVan.Remoting.Client.Interfaces;
using DalnoVan.Remoting.KnownObjects;
using DalnoVan.Utils.Update;

namespace DalnoVan.Remoting.Client.Impl
{
  /// <summary>
  /// The service looks for, downloads and installs updates; its Fire methods report them here.
  /// </summary>
  public class SoftwareUpdaterImpl : ClientBaseRemoting<IServiceSoftwareUpdater_Rem>, ISoftwareUpdater, IClientSoftwareUpdater_Rem
  {
    public SoftwareUpdaterImpl() : base("SoftwareUpdater.rem") { }

    #region ISoftwareUpdater Members
    /// <summary>
    /// Action&lt;Version&gt; here is System.Action&lt;T&gt;, because this file imports System and
    /// not the framework namespace; the next event names the framework's three-argument delegate in
    /// full.
    /// </summary>
    public event Action<Version> UpdateAvailable;
    public event DalnoVan.Known.Objects.Framework.Action<UpdateStatus, long, long> UpdateProcessChanged;

    /// <summary>
    /// Each of these getters is a separate round trip to the service. Reading IsUpdateAvailable and
    /// then GetNewVersion can therefore see two different states.
    /// </summary>
    public bool IsUpdateSkipped { get { return ServiceRem.IsUpdateSkipped; } }
    public bool IsUpdateAvailable { get { return ServiceRem.IsUpdateAvailable; } }
    public bool IsUpdateInProgress { get { return ServiceRem.IsUpdateInProgress; } }
    public string TempDirectory { get { return ServiceRem.TempDirectory; } }
    public Version GetNewVersion() { return ServiceRem.GetNewVersion(); }
    public void StartUpdate() { ServiceRem.StartUpdate(); }
    public void SkipVersion(Version version) { ServiceRem.SkipVersion(version); }
    #endregion

    #region IClientSoftwareUpdater_Rem Members
    public void FireUpdateAvailable(Version version)
    {
      if (UpdateAvailable != null)
        UpdateAvailable(version);
    }

    public void FireUpdateProcessChanged(UpdateStatus status, long current, long total)
    {
      // The handlers run on the remoting thread that carries the service's call, and that call
      // returns only when they have finished.
      if (UpdateProcessChanged != null)
        UpdateProcessChanged(status, current, total);
    }
    #endregion
  }
}
