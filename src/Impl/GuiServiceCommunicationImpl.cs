/*
 * Answers the service's questions to the user by calling the handlers that the program has set.
 * When no handler is set, the service gets the enum's zero value or false. Each handler's return
 * value goes back as the result of the service's remote call, so the service waits until the
 * handler finishes.
 */
using DalnoVan.Backuper;
using DalnoVan.Common;
using DalnoVan.Known.Objects.Framework;
using DalnoVan.Remoting.Client.Interfaces;
using DalnoVan.Remoting.KnownObjects;

namespace DalnoVan.Remoting.Client.Impl
{
  /// <summary>
  /// Lets the service ask the user through the handlers that the program sets; with no handler set
  /// the service gets the default answer.
  /// </summary>
  public class GuiServiceCommunicationImpl : ClientBaseRemoting<IServiceGuiServiceCommunication_Rem>, IGuiServiceCommunication, IClientGuiServiceCommunication_Rem
  {
    public GuiServiceCommunicationImpl() : base("GuiServiceCommunication.rem") { }

    #region IGuiServiceCommunication Members
    /// <summary>
    /// Handlers are write-only from outside; each setting replaces the previous one.
    /// </summary>
    public Function<string, BackupRunAnswers> SchouldRunExpiredTaskHandler { private get; set; }
    public Function<string, ResourceFileType, OverWriteState> SelectedOverwriteStateByUserHandler { private get; set; }
    public Function<bool> ShouldTurnOffComputerHandler { private get; set; }
    public Function<bool> IsShutdownCheckedHandler { private get; set; }
    #endregion

    #region IClientGuiServiceCommunication_Rem Members
    /// <summary>
    /// The handler runs on a thread of the client's remoting channel, not on the thread that set
    /// it. The service's call stays open until the handler returns.
    /// </summary>
    public BackupRunAnswers FireSchouldRunExpiredTask(string taskName)
    {
      // default(BackupRunAnswers) is the enum's zero value, whatever member that is.
      return SchouldRunExpiredTaskHandler != null ? SchouldRunExpiredTaskHandler(taskName) : default(BackupRunAnswers);
    }

    public OverWriteState FireSelectedOverwriteStateByUser(string fileName, ResourceFileType fileType)
    {
      return SelectedOverwriteStateByUserHandler != null ? SelectedOverwriteStateByUserHandler(fileName, fileType) : default(OverWriteState);
    }

    public bool FireShouldTurnOffComputer()
    {
      // && short-circuits, so with no handler the answer is false and nothing is called.
      return ShouldTurnOffComputerHandler != null && ShouldTurnOffComputerHandler();
    }

    public bool FireIsShutdownChecked()
    {
      return IsShutdownCheckedHandler != null && IsShutdownCheckedHandler();
    }
    #endregion
  }
}
