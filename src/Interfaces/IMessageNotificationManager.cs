/*
 * Declares the handler type and the event through which client messages are delivered.
 */
using DalnoVan.Remoting.KnownObjects;
using DalnoVan.WebService.BAService;

namespace DalnoVan.Remoting.Client.Interfaces
{
	public delegate void ReceiveClientMessageHandler(ClientMessage msg);

  public interface IMessageNotificationManager
  {
    event ReceiveClientMessageHandler ReceiveClientMessage;
  }
}
