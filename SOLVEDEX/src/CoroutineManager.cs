using MinoVo;
using UnityEngine;

/// <summary>
/// Coroutine manager for non-monobehavior objects
/// </summary>
public class CoroutineManager : SingletonBehaviour<CoroutineManager>
{
}
