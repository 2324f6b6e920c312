/*
 * Mirrors a GoalBase onto a particle emitter and a sound. When the team changes, the emitter is
 * recolored, flipped, resized to the goal's rectangle and restarted. The goal sound plays when the
 * score rises, and the position is copied on every call.
 */
using SOLVEDEX;
using UnityEngine;

public class GoalBaseRenderer : MonoBehaviour
{
    [SerializeField] private AudioSource goalSound;

    private ParticleSystem baseParticleSystem;
    private TeamColors teamColors;
    private Transform _cachedTransform;

    /// <summary>
    /// -1 differs from any team of 0 or above, so the first Render with such a team runs the setup.
    /// </summary>
    private int team = -1;

    /// <summary>
    /// Tracks the highest score seen. After a drop, the sound plays again only once the old maximum
    /// is passed.
    /// </summary>
    private int score = 0;

    private void Awake()
    {
        _cachedTransform = transform;

        baseParticleSystem = GetComponentInChildren<ParticleSystem>();
        teamColors = TeamColors.Load();
    }

    public void Render(GoalBase obj)
    {
        if (team != obj.Team)
        {
            team = obj.Team;

            //Set Color
            var main = baseParticleSystem.main;

            main.startColor = teamColors.Get(team);

            // Team 0 is mirrored on x.
            transform.localScale = new Vector3(team == 0 ? -1: 1, 1, 1);

            var rect = obj.GetRect();
            var shape = baseParticleSystem.shape;

            shape.box = new Vector3((float)rect.width, (float)rect.height, 1);

            baseParticleSystem.Play();
        }

        if (score < obj.Score)
        {
            score = obj.Score;
            goalSound.Play();
        }

        _cachedTransform.localPosition = (Vector3)obj.pos.ToUnityVector();
    }
}
