/*
 * Command that takes step prizes and an end time when built, then passes both to
 * PopcornManager.StartEvent on execution; the list is kept by reference.
 */
using System.Collections.Generic;

namespace MinoVo.Core.Popcorn.Commands
{
	public class StartEvent : PopcornCommand
	{
		readonly List<PBGame.PBPopcornPrize> _stepPrizes;
		readonly double _endtime;

		public StartEvent (List<PBGame.PBPopcornPrize> stepPrizes, double endtime)
		{
			this._stepPrizes = stepPrizes;
			this._endtime = endtime;
		}

		public override void Execute(PopcornManager instance)
		{
			instance.StartEvent (_stepPrizes, _endtime);
		}
	}
}
