/*
 * Base class for the mode-specific player info panels that HUDController creates. Subclasses
 * implement Init, and by default every player id maps to the panel's own transform.
 */
using UnityEngine;

public abstract class HUDBasePlayersInfoPanel : MonoBehaviour
{
    public abstract void Init(SOLVEDEX.AppController appController, CameraController cameraController, SOLVEDEX.GameState gameState, InGameMessagesHelper messageHelper);

    public virtual RectTransform GetPlayerInfoPanelTransform(int playerId)
    {
        return (RectTransform) transform;
    }
}
