/*
 * Contract for sending e-mails and reports, with callbacks for the sent password and key e-mails
 * supplied through setter-only Action properties.
 */
using DalnoVan.Known.Objects.Framework;
using DalnoVan.WebService.BAService;

namespace DalnoVan.Remoting.Client.Interfaces
{
	public interface IEMailService
	{
    void SendPasswordByEmail(string userName, string serviceUrl); 
    void SendKeyByEmail(string userName, string serviceUrl);
    void SendEMail(string subject, string body);
	  Action PasswordByEMailSentHandler { set;}
    Action KeyByEMailSentHandler { set;}
    void SendBackupReportOnly(BackupReportInfo report, string user, string password, string[] backupLogMessages, System.DateTime[] backupLogDates);
    void SendRestoreReportOnly(BackupReportInfo report, string user, string password);
	}
}
