/*
 * Moves a perspective camera to follow one player and zooms according to the distance to other
 * living players. UpdateCamera picks a target point, either the player or OverrideCameraTarget. It
 * derives a view height from the closest and farthest other players and converts that height to a
 * z distance using the field of view. While the game runs, it clamps the target inside the map. It
 * then springs each axis a fixed fraction toward the target per call. ZoomIn overrides z and the
 * spring rates until the camera nears the zoom target, and ResetAdditionalZoom then restores them.
 * Init loads configured values; with a null config the field defaults stay.
 */
using SOLVEDEX;
using DG.Tweening;
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class CameraController : MonoBehaviour
{
    /// <summary>
    /// Horizontal gaps are divided by the aspect ratio, so both axes are measured in view-height
    /// units.
    /// </summary>
    private struct OtherPlayerPositionsState
    {
        public bool anyOtherPlayerExists;
        public float closestPlayerNormalizedDistance;
        public float farestPlayerNormalizedDistance;
    }

    private Transform cameraTransform;
    private PBConfig.ZoomConfig zoomConfig;

    /// <summary>
    /// Defaults kept when Init gets a null config; otherwise Init overwrites them.
    /// </summary>
    private float minRectHeight = 7;
    private float defaultRectHeight = 10;
    private float maxRectHeight = 17;

    private float cameraSizeShrink = 0.6f;
    private float cameraSpringX = 0.02f;
    private float cameraSpringY = 0.02f;
    private float cameraSpringZ = 0.01f;

	private float cameraZoomInTargetZ = -3f;
	private float cameraZoomInSpringZ = 0.02f;
	/// <summary>
	/// float.MinValue means no zoom-in is active. Any larger value is the target z.
	/// </summary>
	private float zoomIn = float.MinValue;

    public Camera OwnerCamera { get; private set; }
    public AppController AppController { get; private set; }
    public Vector2? OverrideCameraTarget { get; set; }

    void Awake()
    {
        OwnerCamera = GetComponent<Camera>();
        OwnerCamera.transparencySortMode = TransparencySortMode.Orthographic;
        cameraTransform = transform;
    }

    public void Init(AppController appController, IConfig config, GameState gameState)
    {
        AppController = appController;

		if (config != null)
		{
			zoomConfig = config.GetFromDictionary<PBConfig.ZoomConfig>("default");

			// Tutorial mode uses its own view-height limits. A null gameMode falls back to the
			// default limits.
			PBConfig.ZoomRectConfig zoomRectConfig = (gameState.gameMode != null && gameState.gameMode.GetGameMode() == SOLVEDEX.GameMode.Tutorial)
				? zoomConfig.TutorialZoomRectConfig
				: zoomConfig.DefaultZoomRectConfig;

			minRectHeight = zoomRectConfig.MinRectHeight;
			defaultRectHeight = zoomRectConfig.DefaultRectHeight;
			maxRectHeight = zoomRectConfig.MaxRectHeight;

			cameraSizeShrink = zoomConfig.CameraSizeShrink;
			cameraSpringX = zoomConfig.CameraSpringX;
			cameraSpringY = zoomConfig.CameraSpringY;
			cameraSpringZ = zoomConfig.CameraSpringZ;

			cameraZoomInTargetZ = zoomConfig.CameraZoomInTargetZ;
			cameraZoomInSpringZ = zoomConfig.CameraZoomInSpringZ;
		}
    }

    public void ForceSetPosition(Vec2 position)
    {
        Vector2 cameraTarget = position.ToUnityVector();
        Vector3 cameraLocalPosition = cameraTransform.localPosition;
        cameraLocalPosition.x = cameraTarget.x;
        cameraLocalPosition.y = cameraTarget.y;
        cameraTransform.localPosition = cameraLocalPosition;
    }

    public void UpdateCamera(GameState gameState, SOLVEDEX.Player followPlayer)
    {
        Vector3 cameraPosition = cameraTransform.position;
        // Find target camera position.
        Vector2 cameraTarget;
        if (!OverrideCameraTarget.HasValue)
        {
            cameraTarget = followPlayer.pos.ToUnityVector();
        }
        else
        {
            cameraTarget = OverrideCameraTarget.Value;
        }
        OtherPlayerPositionsState otherPlayerPositionsState = GetOtherPlayerPositionsState(gameState, followPlayer);
        float targetRectHeight = GetTargetRectHeight(otherPlayerPositionsState);
        float targetRectWidth = targetRectHeight * (OwnerCamera.aspect);

		// Find target Z camera position.
		float z;
		if (zoomIn > float.MinValue) // zoom in is active
        {
			z = zoomIn;
            // The zoom ends once the camera is within 0.1 of the zoom target z, or past it. The
            // next call then uses the normal z.
            if (z - cameraPosition.z < 0.1f)
            {
                ResetAdditionalZoom();
            }
		}
		else // zoom-in is not active
		{
			z = GetCameraZFromRectHeight(targetRectHeight);
			// After the game ends the target is not clamped, so it may leave the map bounds.
			if (!gameState.GameEnded)
			{
				UnityEngine.Rect mapRect = gameState.tilemap.MapRect.ToUnityRect();
				// Keeps the view from drifting far past the map edge. Example: a 40-wide map, a
				// 17.8-wide view and a shrink of 0.6 remove 10.68. That leaves a 29.32-wide band
				// for the target, starting 5.34 in from the left edge.
				UnityEngine.Rect clampRect = RectCenteredShrink(mapRect, targetRectWidth * cameraSizeShrink, targetRectHeight * cameraSizeShrink);

				cameraTarget = Vector2.Max(cameraTarget, clampRect.min);
				cameraTarget = Vector2.Min(cameraTarget, clampRect.max);
			}
		}

        // Each call closes a fixed fraction of the gap: with a spring of 0.02, a 10-unit gap
        // shrinks by 0.2. The result is an ease-out motion.
        cameraPosition.x += (cameraTarget.x - cameraPosition.x) * cameraSpringX;
        cameraPosition.y += (cameraTarget.y - cameraPosition.y) * cameraSpringY;
        cameraPosition.z += (z - cameraPosition.z) * cameraSpringZ;
        cameraTransform.localPosition = cameraPosition;
    }

    public bool IsTilePosVisible(Vec2 pos)
    {
        Vector3 viewportPos = OwnerCamera.WorldToViewportPoint(new Vector3((float)pos.x, (float)pos.y, 0));
        // True only when the point on the z = 0 plane falls within 0..1 of the viewport on both
        // axes.
        return viewportPos.x >= 0 && viewportPos.x <= 1 && viewportPos.y >= 0 && viewportPos.y <= 1;
    }

    private UnityEngine.Rect RectCenteredShrink(UnityEngine.Rect rect, float width, float height)
    {
        // If the shrink is larger than the rect, the rect collapses to its centre line, which pins
        // the target there. For example, an 8-wide map with a 10.68 shrink keeps only its middle
        // x.
        if (rect.width < width)
        {
            rect.x += rect.width * 0.5f;
            rect.width = 0;
        }
        else
        {
            rect.x += width * 0.5f;
            rect.width -= width;
        }
        if (rect.height < height)
        {
            rect.y += rect.height * 0.5f;
            rect.height = 0;
        }
        else
        {
            rect.y += height * 0.5f;
            rect.height -= height;
        }
        return rect;
    }

    private float GetTargetRectHeight(OtherPlayerPositionsState enemyPosState)
    {
        float height = defaultRectHeight;
        if (enemyPosState.anyOtherPlayerExists)
        {
            // The height is twice the normalized distance, which puts the other player at the edge
            // of the view. If the closest player is nearer than the default, the camera zooms in
            // to them. Otherwise, if the farthest is beyond the default, it zooms out. Example:
            // default 10 and closest 3 gives 6, which is clamped up to a minimum of 7.
            float heightForClosest = enemyPosState.closestPlayerNormalizedDistance * 2f;
            float heightForFarest = enemyPosState.farestPlayerNormalizedDistance * 2f;

            if (heightForClosest < defaultRectHeight)
            {
                height = heightForClosest;
            }
            else if (heightForFarest > defaultRectHeight)
            {
                height = heightForFarest;
            }

            height = Mathf.Clamp(height, minRectHeight, maxRectHeight);
        }
        return height;
    }

    public void ZoomIn()
    {
        zoomIn = cameraZoomInTargetZ;
        cameraSpringZ = cameraZoomInSpringZ;
        // Fixed 0.04 for x and y while zoomed in, twice the built-in default of 0.02.
        cameraSpringX = 0.04f;
        cameraSpringY = 0.04f;
    }

    private void ResetAdditionalZoom()
    {
        zoomIn = float.MinValue;
        // These fallbacks match the field initializers.
        if (zoomConfig == null)
        {
            cameraSpringX = 0.02f;
            cameraSpringY = 0.02f;
            cameraSpringZ = 0.01f;
            return;
        }
        cameraSpringX = zoomConfig.CameraSpringX;
        cameraSpringY = zoomConfig.CameraSpringY;
        cameraSpringZ = zoomConfig.CameraSpringZ;
    }

    public void Shake(float duration = 0.5f)
    {
        // DOTween shake with strength 1, vibrato 10 and randomness 90, no snapping, fading out.
        // SetRelative applies it relative to the current position.
        cameraTransform.DOShakePosition(duration, 1f, 10, 90, false, true).SetRelative();
    }

    private float GetCameraZFromRectHeight(float rectHeight)
    {
        // fieldOfView is the vertical angle in degrees; multiplying by π/360 gives half of it in
        // radians. The distance is h / (2·tan(half)). For example, FOV 60 and h 10 give about
        // -8.66, negative so the camera sits in front of the z = 0 plane.
        float halfFov = OwnerCamera.fieldOfView * Mathf.PI / 360;
        return - (rectHeight / (2.0f * Mathf.Tan(halfFov)));
    }

    private OtherPlayerPositionsState GetOtherPlayerPositionsState(GameState gameState, SOLVEDEX.Player followPlayer)
    {
        // Starting at MaxValue and MinValue lets the first living player set both values.
        OtherPlayerPositionsState state = new OtherPlayerPositionsState { closestPlayerNormalizedDistance = float.MaxValue, farestPlayerNormalizedDistance = float.MinValue };
        var players = gameState.players;
        for (int i = 0; i < players.Count; i++)
        {
            if (players[i] != followPlayer && !players[i].IsDead())
            {
                state.anyOtherPlayerExists = true;

                float deltaY = Mathf.Abs((float)(followPlayer.pos.y - players[i].pos.y));
                float deltaX = Mathf.Abs((float)(followPlayer.pos.x - players[i].pos.x)) / OwnerCamera.aspect;
                // The larger normalized gap on either axis decides how much view that player
                // needs.
                float maxDelta = Mathf.Max(deltaY, deltaX);

                state.closestPlayerNormalizedDistance = Mathf.Min(state.closestPlayerNormalizedDistance, maxDelta);
                state.farestPlayerNormalizedDistance = Mathf.Max(state.farestPlayerNormalizedDistance, maxDelta);
            }
        }
        return state;
    }
}
