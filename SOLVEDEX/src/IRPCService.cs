using System;
using System.Collections.Generic;

//---------------------------------------------------------------------------
/// <summary>
/// Sends queued RPCRequests to the game server in batches.
/// </summary>
public interface IRPCService
{
	// Raised when the server says the session has ended; the argument carries on once the player has been told.
	event Action<Action> OnSessionError;
	// Raised when a batch got no usable answer; the argument sends that batch again.
	event Action<Action> OnConnectionError;

	void AddRequest(RPCRequest request);
	void ExecuteRequests(Action<Dictionary<string, RPCResponse>> onAllDone = null);
	void SetSessionId(string sessionId);
}
