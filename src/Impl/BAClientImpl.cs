/*
 * Client-side object that passes the service's password request on to whatever has subscribed to
 * ReEnterPassword.
 */
using System.Runtime.Remoting;
using DalnoVan.Remoting.Client.Interfaces;
using DalnoVan.Remoting.KnownObjects;

namespace DalnoVan.Remoting.Client.Impl
{
  public class BAClientImpl : ClientBaseRemoting<IServiceBAClient_Rem>, IBAClient, IClientBAClient_Rem
  {
    #region IBAClient Members

    public event ReEnterPasswordHandler ReEnterPassword;
    #endregion
    public BAClientImpl()
        : base("BAClient.rem")
    {
    }
  	
		#region IClientBAClient_Rem Members

		
    /// <summary>
    /// Returns true with the entered password only when a handler exists and leaves cancelled
    /// false; with no subscriber, pwd is empty and the result is false.
    /// </summary>
    public bool  ReEnterPasswordHandler(string userName, out string pwd)
		{
      if (ReEnterPassword != null)
      {
        bool cancelled = false;
        ReEnterPassword(userName, out pwd, ref cancelled);
        return !cancelled;
      }
      pwd = string.Empty;
      return false;        
		}

		#endregion
    
  }
}
