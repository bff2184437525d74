/*
 * Passes client messages pushed by the service to local subscribers: the service calls
 * FireReceiveClientMessage, which raises ReceiveClientMessage with the same message.
 */
using DalnoVan.Remoting.Client.Interfaces;
using DalnoVan.Remoting.KnownObjects;
using DalnoVan.WebService.BAService;

namespace DalnoVan.Remoting.Client.Impl
{
	public class MessageNotificationManagerImpl : ClientBaseRemoting<IServiceMessageNotificationManager_Rem>, IMessageNotificationManager, IClientMessageNotificationManager_Rem
	{
	  #region Constructor
		public MessageNotificationManagerImpl() : base("MsgNotify.rem"){}
    #endregion
    
		#region IMessageNotificationManager Members
	  public event ReceiveClientMessageHandler ReceiveClientMessage;
	  #endregion

    #region IClientMessageNotificationManager_Rem Members

    public void FireReceiveClientMessage(ClientMessage msg)
    {
      // With no subscribers the message is dropped silently, not queued.
      if(ReceiveClientMessage != null)
        ReceiveClientMessage(msg);
    }
    #endregion

  }
}
