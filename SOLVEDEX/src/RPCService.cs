using System.Collections.Generic;

//---------------------------------------------------------------------------
/// <summary>
/// A Remote Procedure Call.
/// </summary>
public class RPCRequest
{
	public delegate void ResponseCallback(RPCResponse response);

	//---------------------------------------------------------------------------
	public int ID { get; set; }					//the unique RPC ID number
	public string Name { get; set; }			//the RPC method name
	public Dictionary<string, object> Params { get; set; }		//the params dictionary
	public bool IsCompleted { get; set; }		//flag whether this call already returned
	public bool Override { get; set; }			//if an RPCRequest from RPCService should be sent even if another one has the same name
	public ResponseCallback Callback { get; set; }	//any special callback for this RPC
}

//---------------------------------------------------------------------------
/// <summary>
/// The server JSON-RPC response.
/// </summary>
public class RPCResponse
{
	public const string ERROR_SESSIONENDED = "ERR_SESS_END";

	//---------------------------------------------------------------------------
	public bool Success { get; set; }		//true if this is a successful response
	public object Result { get; set; }		//the RPC result
	public string ErrorMessage { get; set; }	//the error string
}
