/*
 * Passes each mail request to the service object published as EMailService.rem. It turns the
 * service's two sent-callbacks into calls to whichever handler the program has set.
 */
using DalnoVan.Known.Objects.Framework;
using DalnoVan.Remoting.Client.Interfaces;
using DalnoVan.Remoting.KnownObjects;
using DalnoVan.WebService.BAService;

namespace DalnoVan.Remoting.Client.Impl
{
  /// <summary>
  /// The service sends the mails; when it reports one sent, the handler that the program set is called.
  /// </summary>
  public class EMailServiceImpl : ClientBaseRemoting<IServiceEMailService_Rem>, IEMailService, IClientEMailService_Rem
  {
    public EMailServiceImpl() : base("EMailService.rem") { }

    #region IEMailService Members
    /// <summary>
    /// Unlike an event, only one handler is held: setting it again replaces the previous handler.
    /// Code outside can set it but can't read it.
    /// </summary>
    public Action PasswordByEMailSentHandler { private get; set; }
    public Action KeyByEMailSentHandler { private get; set; }
    public void SendPasswordByEmail(string userName, string serviceUrl) { ServiceRem.SendPasswordByEmail(userName, serviceUrl); }
    public void SendKeyByEmail(string userName, string serviceUrl) { ServiceRem.SendKeyByEmail(userName, serviceUrl); }
    public void SendEMail(string subject, string body) { ServiceRem.SendEMail(subject, body); }
    /// <summary>
    /// Both arrays go to the service as they are, with no check here that the messages and dates
    /// have the same length.
    /// </summary>
    public void SendBackupReportOnly(BackupReportInfo report, string user, string password, string[] backupLogMessages, System.DateTime[] backupLogDates) { ServiceRem.SendBackupReportOnly(report, user, password, backupLogMessages, backupLogDates); }
    public void SendRestoreReportOnly(BackupReportInfo report, string user, string password) { ServiceRem.SendRestoreReportOnly(report, user, password); }
    #endregion

    #region IClientEMailService_Rem Members
    public void FirePasswordByEMailSent()
    {
      // If no handler is set, the callback is dropped and the service's call still returns
      // normally.
      if (PasswordByEMailSentHandler != null)
        PasswordByEMailSentHandler();
    }

    public void FireKeyByEMailSent()
    {
      if (KeyByEMailSentHandler != null)
        KeyByEMailSentHandler();
    }
    #endregion
  }
}
