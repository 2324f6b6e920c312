/*
 * Sends a character-purchase command to the local server on a space press and logs the outcome.
 * Start must run first, since it sets the server address and builds the command manager Update
 * sends through. Foo shows ways to chain callbacks on a send's promise.
 */
using System;
using Minovo.Core.Systems.RpcCommandManager;
using SOLVEDEX.Rpc.Character;
using UnityEngine;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Multiplayer;

public class TestMono : MonoBehaviour
{
	
	RpcCommandManager _man;
	private IRPCService RpcService;

	void Start ()
	{
		Config config = new Config();
		RPCService.SetServerURL(GameSettings.LOCAL_SERVER);
		RpcService = gameObject.AddComponent<RPCService>();
		_man = new RpcCommandManager(null,  new global::Minovo.Core.Systems.Gamemessenger.GameMessenger(), RpcService, new TimeControllerMock());
	}
	
	void Update () {
		if (Input.GetKeyDown(KeyCode.Space))
		{
			// Random.value lies in 0..1, so e.g. 0.7 sends "matilda" and 0.3 sends "wolf".
			var task = _man.Send<PurchaseCharacterCommand>(UnityEngine.Random.value > 0.5 ? "matilda" : "wolf");

			Debug.Log("command sent");
			
			// First callback runs when the command resolves, the second on rejection.
			task.Then((command) =>
			{
				var val = command.GetDto();
				Debug.Log("Success/Failure");
			}, command =>
			{
				Debug.Log("Exception");
			});
		}
	}
}

public class Foo
{
	public Foo()
	{
		RpcCommands.Send<PurchaseCharacterCommand>(1);
		var manager = new global::Minovo.Core.Systems.RpcCommandManager.RpcCommandManager(null, new global::Minovo.Core.Systems.Gamemessenger.GameMessenger(), new RPCService(), new TimeControllerMock());
		var task2 = manager.Send<PurchaseCharacterCommand>(1);      //Alternative solution
		
		// Each Then runs after the previous one; Done ends the chain.
		task2.Then(command => { })
			.Then(command => { })
			.Then(command => { })
			.Then(command => { })
			.Then(command => { })
			.Done(command => { });
		
		task2.Then(command =>
			{
		
			}, command =>
			{
		
			})
			.Done();
		
		task2.Then(command => OnFinish(command), OnException).Done();
	}

	private RSG.IPromise<object> OnFinish(IRpcCommand command)
	{
		return new RSG.Promise<object>();
	}
	
	private void OnException(Exception obj)
	{
		
	}
}
