/*
 * Defines timestamped game-state events handed to renderers. Effect events describe where a visual
 * effect appears, how it is oriented and when it expires. Decoration events signal that a
 * background element was touched. Both override equality and hashing over a few identifying
 * fields, so repeated events with the same identity compare equal.
 */
using System;

namespace SOLVEDEX {
  public class BaseGameStateEvent {

    public double time;
  }

  public class EffectEvent : BaseGameStateEvent {

    public String effectType;
    public int playerDir = 1;
    public int playerId;
    public Vec2 position;
    public bool followPlayer;
    public Vec2 scale = new Vec2(1, 1);
    public Vec2 upwardDirection = new Vec2(0, 1);
    public double timeToDestroy = -1;

    /// <summary>
    /// Faces along +Z or -Z depending on the sign of playerDir, so -1 mirrors the effect, with
    /// upwardDirection as up.
    /// </summary>
    public UnityEngine.Quaternion DirectionToQuaternion() {
      return UnityEngine.Quaternion.LookRotation(UnityEngine.Vector3.forward * playerDir, upwardDirection.ToUnityVector());
    }

    /// <summary>
    /// Only effectType, playerId, time and timeToDestroy take part, so two events that differ only
    /// in position, scale or direction count as equal.
    /// </summary>
    public override bool Equals(object obj) {
      var e = obj as EffectEvent;

      if (e == null)
        return false;

      return effectType == e.effectType && playerId == e.playerId && (time.Equals(e.time)) && timeToDestroy.Equals(e.timeToDestroy);
    }

    /// <summary>
    /// Mixes the same four fields as Equals, so equal events share a hash. A null effectType makes
    /// the call throw.
    /// </summary>
    public override int GetHashCode() {
      int hash = unchecked((int)2166136261);
      hash = (hash * 16777619) ^ effectType.GetHashCode();
      hash = (hash * 16777619) ^ playerId.GetHashCode();
      hash = (hash * 16777619) ^ time.GetHashCode();
      hash = (hash * 16777619) ^ timeToDestroy.GetHashCode();
      return hash;
    }
  }

  /// <summary>
  /// Records a touch on the decoration identified by id at the given time.
  /// </summary>
  public class DecorationEvent : BaseGameStateEvent {
    public enum BackgroundEventType : int {
      Touch
    }

    public BackgroundEventType type;
    public int id;

    public override bool Equals(object obj) {
      var e = obj as DecorationEvent;

      if (e == null) {
        return false;
      }

      return type == e.type && id == e.id && (time == e.time);
    }

    public override int GetHashCode() {
      int hash = unchecked((int)2166136261);
      hash = (hash * 16777619) ^ type.GetHashCode();
      hash = (hash * 16777619) ^ id.GetHashCode();
      hash = (hash * 16777619) ^ time.GetHashCode();
      return hash;
    }
  }
}
