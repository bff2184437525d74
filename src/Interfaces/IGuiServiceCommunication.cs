/*
 * Lets the client supply, through setter-only properties, functions that return decisions such as
 * whether to run an expired task or turn off the computer.
 */
using DalnoVan.Backuper;
using DalnoVan.Common;
using DalnoVan.Entities;
using DalnoVan.Known.Objects.Framework;

namespace DalnoVan.Remoting.Client.Interfaces
{
  public interface IGuiServiceCommunication
  {
    Function<string, BackupRunAnswers> SchouldRunExpiredTaskHandler { set;}
    Function<string, ResourceFileType, OverWriteState> SelectedOverwriteStateByUserHandler { set; }
    Function<bool> ShouldTurnOffComputerHandler { set; }
    Function<bool> IsShutdownCheckedHandler { set; }
  }
}
