/*
 * Moves a living player who steps onto this pad to a randomly chosen other pad of the same group.
 * The destination remembers arrivals in its players list and ignores them until they leave its
 * radius or die, so they are not sent straight back. Each Update first prunes that list, then
 * checks every player.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SOLVEDEX
{
	public class Teleport : BaseObject, IPrediction<Teleport>
	{
		/// <summary>
		/// Squared radius, so a player within 0.5 units is on the pad.
		/// </summary>
		private static readonly double collisionSqrDistance = 1.0 / 4.0;

		private int id;
		private byte group;

		public int timesUsed;

		private readonly List<Player> players = new List<Player>();

		public Teleport() {}

		public Teleport(int id, Vec2 pos, byte group)
		{
			this.id = id;
			this.pos = pos;
			this.group = group;
		}

		public override void Update(GameState state, double dt)
		{
			for (int i = 0; i < players.Count; ++i)
			{
				Player player = players[i];
	            bool onTeleport = (player.pos - pos).LengthSquared() < collisionSqrDistance;
				if (player.IsDead() || !onTeleport)
				{	
					players.RemoveAt(i);
					// Steps back so the element shifted into slot i is not skipped.
					--i;
					continue;
				}
			}

			for (int i = 0; i < state.players.Count; ++i)
			{
				Player player = state.players[i];
				if (player.IsDead())
				{
					continue;
				}
				if ((player.pos - pos).LengthSquared() < collisionSqrDistance && !players.Contains(player))
				{
					SendPlayerToRandomTeleport(player, state);
				}
			}
		}

		private void SendPlayerToRandomTeleport(Player player, GameState state)
		{
			List<Teleport> teleports = state.objects
                .OfType<Teleport>()
                .Where(teleport => teleport.group == this.group && teleport != this)
                .ToList();

	        // At least one other teleport must share the group, since an empty list cannot be
	        // indexed.
	        Teleport tp = teleports[state.rng.MaxI(teleports.Count)];

	        // Counts uses on the departure pad, not the destination.
	        ++timesUsed;
	        tp.RecievePlayer(player);
		}

		private void RecievePlayer(Player player)
		{
			player.pos = pos;
			players.Add(player);
		}

		public override void Render(GameRenderer renderState)
		{
			renderState.renderMap.Get<TeleportRenderer>(id, "Teleport").Render(this);
		}

		public Teleport GetPredictionInstance()
		{
			return prediction.GetInstance(this);
		}

		public override BaseObject GetObjectPredictionInstance()
		{
			return prediction.GetInstance(this);
		}

		public void CopyForPrediction(Teleport src)
		{
			destroy = src.destroy;
			id = src.id;
			group = src.group;
			pos = src.pos;
			timesUsed = src.timesUsed;
			players.CopyInstancesForPrediction(src.players);
		}
		private PredictionData<Teleport> prediction;
	}
}
