namespace DalnoVan.Remoting.Client.Interfaces
{
  /// <summary>
  /// do when reEnterPassword event is fired
  /// </summary>
  public delegate void ReEnterPasswordHandler(string userName, out string pwd, ref bool cancel);

  /// <summary>
  /// Password prompts requested by the service are raised through this event.
  /// </summary>
  public interface IBAClient
  {
    event ReEnterPasswordHandler ReEnterPassword;
  }
}
