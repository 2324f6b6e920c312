using UnityEngine;
using MinoVo;
using Facebook.Unity;
using SOLVEDEX;

namespace SOLVEDEX {
public class LoadFacebookProfileInfoCommand : CommandBase {

	public LoadFacebookProfileInfoCommand (){
	}


	public override void Execute (IAppController appController){

		if( CurrentStatus == CommandStatus.Pending ){
			CurrentStatus = CommandStatus.Running;
			var controller = appController as AppController;
			controller.AccountManager.FacebookManager.LoadFacebookProfileInfo(
				 (success) => 
				 {
					CurrentStatus = success ? CommandStatus.Successful : CommandStatus.Failed;
				 } 
			 );
		}else{
			base.Execute( appController );
		}

	}

}
}
