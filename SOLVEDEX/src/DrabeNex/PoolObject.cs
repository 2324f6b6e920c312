/*
 * Declares the same pool marker component twice, once globally and once in DrabeNex, each with a
 * pool name, a pooled flag and an InitObject.
 */
using DrabeNex;
using UnityEngine;

[DisallowMultipleComponent]
[AddComponentMenu("")]
public class PoolObject : MonoBehaviour
{
	public string poolName;

	public bool isPooled;

	public Pool.InitObject initObject;
}

namespace DrabeNex
{
public class PoolObject : MonoBehaviour
{
	public string poolName;

	public bool isPooled;

	public Pool.InitObject initObject;
}
}
