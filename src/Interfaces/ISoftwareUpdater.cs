/*
 * Contract for checking for, skipping and starting software updates; it reports an available
 * version and reports update progress as a status with two long counts.
 */
using System;
using DalnoVan.Known.Objects.Framework;
using DalnoVan.Utils.Update;

namespace DalnoVan.Remoting.Client.Interfaces
{
  public interface ISoftwareUpdater
  {
    bool IsUpdateSkipped{ get;}

    bool IsUpdateAvailable { get; }
    
    bool IsUpdateInProgress { get; }
    
    string TempDirectory { get; }

    Version GetNewVersion();

    void StartUpdate();

    void SkipVersion(Version version);

    event System.Action<Version> UpdateAvailable;

    event DalnoVan.Known.Objects.Framework.Action<UpdateStatus, long, long> UpdateProcessChanged;
  }
}
