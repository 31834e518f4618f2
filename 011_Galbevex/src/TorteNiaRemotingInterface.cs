/*
 * Remotable class passed by reference across application domains; its request and upload methods
 * do nothing, and the returning ones always return null.
 */
using System;
using System.Runtime.Remoting;


public class TorteNiaRemotingInterface : MarshalByRefObject {
  public TorteNiaRemotingInterface() { }

  public virtual void sendRequest(string request) { }

  /// <summary>
  /// Virtual, so a subclass can supply the response.
  /// </summary>
  public virtual string sendRequestWithResponse(string request) {
    string response = null;
    return response;
  }

  public virtual string uploadTransfer(string listId) {
    string result = null;
    return result;
  }
}
