/*
 * Forwards remoting calls to the single CQBHandler returned by getInstance, so every server object
 * shares one handler. sendRequest queues the request and returns nothing, while the other two
 * calls hand back the handler's reply unchanged.
 */
using System;

namespace TorteNiaLib
{
    public class TorteNiaRemotingServer : global::TorteNiaRemotingInterface
    {
     #region construct    
    public TorteNiaRemotingServer()
    {
    }

    /// <summary>
    /// Channel and uri arguments are accepted but not stored.
    /// </summary>
    public TorteNiaRemotingServer(int channel)
    {
	}

    public TorteNiaRemotingServer(int channel, String uri)
    {
	}
	#endregion

	//handle request/response (IPC)
    #region interface implementation
    public override void sendRequest(String request)
    {
    	//qbxml request
		CQBHandler.getInstance().EnqueueRequest(request);
    }

    public override String sendRequestWithResponse(String request)
    {
		//qbxml request
    	String response = CQBHandler.getInstance().GetResponse(request);
    	return response;
    }
    
    public override String uploadTransfer(String listId)
    {
    	String response = CQBHandler.getInstance().uploadTransferFromQBIM(listId); 
    	return response;
    }
    #endregion

  }
}
