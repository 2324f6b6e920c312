/*
 * Starts the Facebook profile load on the first call, then reports the callback's result through
 * CurrentStatus.
 */
using UnityEngine;
using MinoVo;
using Facebook.Unity;
using SOLVEDEX;

namespace SOLVEDEX {
public class LoadFacebookProfileInfoCommand : CommandBase {

	public LoadFacebookProfileInfoCommand (){
	}


	public override void Execute (IAppController appController){

		// Only the NotStarted call starts the load; every later call goes to the base class.
		if( CurrentStatus == CommandStatus.NotStarted ){
			CurrentStatus = CommandStatus.Running;
			var controller = appController as AppController;
			controller.AccountManager.FacebookManager.LoadFacebookProfileInfo(
				 (success) => 
				 {
					// Status stays Running until this callback reports success or failure.
					CurrentStatus = success ? CommandStatus.Success : CommandStatus.Failure;
				 } 
			 );
		}else{
			base.Execute( appController );
		}

	}

}
}
