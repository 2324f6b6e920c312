/*
 * Handles touch decoration events whose id indexes a configured rope animator by playing the
 * ring-rope sound and firing that animator's "Touched" trigger. Other event types and out-of-range
 * ids are skipped.
 */
using Assets.GameAssets.Scripts.Context.Audio.Generic;
using System.Collections.Generic;
using UnityEngine;

namespace SOLVEDEX {
  public class StadiumDecorationController : BaseDecorationController {

    /// <summary>
    /// Indexed by DecorationEvent id.
    /// </summary>
    [SerializeField]
    private Animator[] _ropeAnimators = null;

    public override void Render(List<BaseGameStateEvent> stateEvents) {

      foreach (BaseGameStateEvent startEvent in stateEvents) {

        DecorationEvent bgEvent = startEvent as DecorationEvent;
        if (bgEvent == null) {
          continue;
        }

        if (bgEvent.type == DecorationEvent.BackgroundEventType.Touch) {

          int id = bgEvent.id;

          if (id >= 0 && id < _ropeAnimators.Length) {

            GenericContext.SendPlayMessage(GenericContext.SoundType.RingRope);

            _ropeAnimators[id].SetTrigger("Touched");
          }
        }
      }
    }
  }
}
