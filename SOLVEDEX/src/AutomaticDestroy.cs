/*
 * Destroys its GameObject `delay` seconds after Start; SetDelay takes effect only if called before
 * Start runs.
 */
using UnityEngine;

public class AutomaticDestroy : MonoBehaviour
{
    [SerializeField] private float delay = 1.0f;

	public void SetDelay(float delay)
	{
		this.delay = delay;
	}

    // Use this for initialization
    public void Start()
    {
		Destroy(gameObject, delay);
    }
}
