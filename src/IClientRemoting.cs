/*
 * Contract for disposable client remoting objects that create a proxy and register callbacks.
 */
using System;

namespace DalnoVan.Remoting.Client
{
	internal interface IClientRemoting : IDisposable
	{
		void CreateProxy();
		void RegisterClientCallback();
		void UnregisterClientCallback();
		IServerProxyCreator ProxyCreator { set; }
	}

}
