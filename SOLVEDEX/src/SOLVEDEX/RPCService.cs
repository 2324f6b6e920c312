using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using BWMiniJSON;
using UnityEngine;

//---------------------------------------------------------------------------
/// <summary>
/// Sends the queued RPCRequests to the game server, one batch at a time, as a JSON-RPC 2.0 batch in an
/// HTTP POST. Back on the main thread it runs each request's own callback in queue order, then the
/// batch callback with the responses keyed by method name.
/// Each call is {jsonrpc, id, method, params, uid, session_id}; each reply {id, result} or {id, error: {message}}.
/// </summary>
public class RPCService : MonoBehaviour, IRPCService
{
	private class Batch
	{
		public List<RPCRequest> Requests;
		public Action<Dictionary<string, RPCResponse>> OnAllDone;
	}

	private static readonly HttpClient Http = new HttpClient();
	private static string _serverUrl;
	private static int _lastId;

	private readonly List<RPCRequest> _pending = new List<RPCRequest>();
	private readonly Queue<Batch> _batches = new Queue<Batch>();	//the head is the batch being sent
	private bool _sending;
	private string _sessionId = string.Empty;

	public event Action<Action> OnSessionError;
	public event Action<Action> OnConnectionError;

	//---------------------------------------------------------------------------
	public static void SetServerURL(string url)
	{
		_serverUrl = url;
	}

	public void SetSessionId(string sessionId)
	{
		_sessionId = sessionId;
	}

	public void AddRequest(RPCRequest request)
	{
		request.ID = ++_lastId;
		request.IsCompleted = false;
		_pending.Add(request);
	}

	public void ExecuteRequests(Action<Dictionary<string, RPCResponse>> onAllDone = null)
	{
		_batches.Enqueue(new Batch { Requests = new List<RPCRequest>(_pending), OnAllDone = onAllDone });
		_pending.Clear();
		SendNext();
	}

	//---------------------------------------------------------------------------
	private void SendNext()
	{
		if (!_sending && _batches.Count > 0)
		{
			_sending = true;
			StartCoroutine(Send(_batches.Peek()));
		}
	}

	// The returned action ends the head batch, or sends it again, and goes on; only its first call counts.
	private Action Continue(bool resend)
	{
		bool used = false;
		return () =>
		{
			if (used)
				return;
			used = true;
			if (!resend)
				_batches.Dequeue();
			_sending = false;
			SendNext();
		};
	}

	private IEnumerator Send(Batch batch)
	{
		Dictionary<int, RPCResponse> replies = new Dictionary<int, RPCResponse>();
		if (batch.Requests.Count > 0)
		{
			Task<string> post = Post(BuildBody(batch.Requests));
			while (!post.IsCompleted)
				yield return null;

			replies = post.Status == TaskStatus.RanToCompletion ? Parse(post.Result) : null;
			if (replies == null)
			{
				Debug.LogErrorFormat("RPC batch to {0} failed: {1}", _serverUrl, post.Exception != null ? post.Exception.GetBaseException().Message : "unreadable reply");
				if (OnConnectionError != null)
					OnConnectionError(Continue(true));
				else
					Continue(false)();
				yield break;
			}

			foreach (RPCResponse reply in replies.Values)
			{
				if (!reply.Success && reply.ErrorMessage == RPCResponse.ERROR_SESSIONENDED && OnSessionError != null)
				{
					OnSessionError(Continue(false));
					yield break;
				}
			}
		}

		var byName = new Dictionary<string, RPCResponse>();
		foreach (RPCRequest request in batch.Requests)
		{
			RPCResponse response;
			if (!replies.TryGetValue(request.ID, out response))
				response = new RPCResponse { Success = false, ErrorMessage = "no reply" };
			request.IsCompleted = true;
			byName[request.Name] = response;
			try
			{
				if (request.Callback != null)
					request.Callback(response);
			}
			catch (Exception e)
			{
				Debug.LogException(e);
			}
		}

		try
		{
			if (batch.OnAllDone != null)
				batch.OnAllDone(byName);
		}
		catch (Exception e)
		{
			Debug.LogException(e);
		}
		Continue(false)();
	}

	private string BuildBody(List<RPCRequest> requests)
	{
		var calls = new List<object>();
		foreach (RPCRequest request in requests)
		{
			calls.Add(new Dictionary<string, object>
			{
				{"jsonrpc", "2.0"},
				{"id", request.ID},
				{"method", request.Name},
				{"params", request.Params ?? new Dictionary<string, object>()},
				{"uid", MultiDevice.GetUserId()},
				{"session_id", _sessionId},
			});
		}
		return Json.Serialize(calls);
	}

	private static async Task<string> Post(string body)
	{
		using (var content = new StringContent(body, Encoding.UTF8, "application/json"))
		using (HttpResponseMessage response = await Http.PostAsync(_serverUrl, content).ConfigureAwait(false))
		{
			response.EnsureSuccessStatusCode();
			return await response.Content.ReadAsStringAsync().ConfigureAwait(false);
		}
	}

	// Replies by request id, or null when the text is not a JSON-RPC batch reply.
	private static Dictionary<int, RPCResponse> Parse(string text)
	{
		var replies = Json.Deserialize(text) as List<object>;
		if (replies == null)
			return null;

		var responses = new Dictionary<int, RPCResponse>();
		foreach (object item in replies)
		{
			var reply = item as Dictionary<string, object>;
			object id, result, error, message = null;
			if (reply == null || !reply.TryGetValue("id", out id) || id == null)
				continue;
			reply.TryGetValue("result", out result);
			reply.TryGetValue("error", out error);
			var errorData = error as Dictionary<string, object>;
			if (errorData != null)
				errorData.TryGetValue("message", out message);
			responses[Convert.ToInt32(id)] = new RPCResponse
			{
				Success = error == null,
				Result = result,
				ErrorMessage = error == null ? null : Convert.ToString(message ?? error),
			};
		}
		return responses;
	}
}
