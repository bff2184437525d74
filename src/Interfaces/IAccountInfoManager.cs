using DalnoVan.Common.Entities;

namespace DalnoVan.Remoting.Client.Interfaces
{
  /// <summary>
  /// Client implementtion of IAccountInfoManager
  /// This is a client object which only holds the account information.
  /// </summary>
  /// <param name="accountInfo"></param>
  public delegate void AccountChangedHandler(IAccountInfo accountInfo);
  /// <summary>
  /// The name is passed back through the out parameter instead of a return value.
  /// </summary>
  public delegate void GetUserNameHandler(out string userName);

  public interface IAccountInfoManager
  {
    /// <summary>
    /// Gets the current account.
    /// </summary>
    IAccountInfo CurrentAccount { get; }

    event AccountChangedHandler AccountChanged;
    /// <summary>
    /// Lets the connector ask the program for the current user name.
    /// </summary>
    event GetUserNameHandler GetUserName;                     
    
  }
}
