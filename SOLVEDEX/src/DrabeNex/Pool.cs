using UnityEngine;

namespace DrabeNex
{
/// <summary>
/// Object pool of the pooling plugin. PoolObject keeps the callback that readies an instance when
/// the pool hands it out.
/// </summary>
public class Pool
{
	public delegate void InitObject(GameObject instance);
}
}
