using DalnoVan.Common.Entities;
using DalnoVan.Remoting.Client.Interfaces;
using DalnoVan.Remoting.KnownObjects;

namespace DalnoVan.Remoting.Client.Impl
{
  /// <summary>
  /// Holds the current account; the service replaces it through FireAccountChanged and asks the
  /// program for the user name through FireGetUserName.
  /// </summary>
  public class AccountInfoManagerImpl : ClientBaseRemoting<IServiceAccountInfoManager_Rem>, IAccountInfoManager, IClientAccountInfoManager_Rem
  {
    IAccountInfo accountInfo;

    public AccountInfoManagerImpl() : base("AccountInfo.rem") { }

    #region IAccountInfoManager Members
    public event AccountChangedHandler AccountChanged;
    public event GetUserNameHandler GetUserName;

    public IAccountInfo CurrentAccount
    {
      get
      {
        if (accountInfo == null)
          accountInfo = ServiceRem.CurrentAccount;
        return accountInfo;
      }
    }
    #endregion

    #region IClientAccountInfoManager_Rem Members
    public void FireAccountChanged(IAccountInfo newAccountInfo)
    {
      accountInfo = newAccountInfo;
      if (AccountChanged != null)
        AccountChanged(newAccountInfo);
    }

    // null when nothing is subscribed
    public string FireGetUserName()
    {
      string userName = null;
      if (GetUserName != null)
        GetUserName(out userName);
      return userName;
    }
    #endregion
  }
}
