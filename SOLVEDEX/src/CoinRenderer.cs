/*
 * Places coin objects from game state: bouncy coins by world position, and collectable items by
 * local position, hidden once collected.
 */
using UnityEngine;

public class CoinRenderer : MonoBehaviour {

	public void Render(SOLVEDEX.BouncyCoin coin)
	{
		Vector3 pos = coin.pos.ToUnityVector();
		transform.position = pos;
	}
	
	public void Render(SOLVEDEX.CollectableItem item)
	{
		Vector3 pos = item.pos.ToUnityVector();
		transform.localPosition = pos;
		
		gameObject.SetActive(!item.wasCollected);
	}
}
