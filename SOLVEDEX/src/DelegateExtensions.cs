/*
 * Lets callers invoke UnityAction, Action and Func delegates without checking for null first. The
 * action overloads do nothing when the delegate is null, and the Func overloads return a
 * caller-supplied default instead. AssertSafe replaces a null Action with one shared no-op. There
 * are overloads for zero to four arguments.
 */
using System;
using UnityEngine.Events;

public static class DelegateExtensions
{
	/// <summary>
	/// One shared no-op instance, so AssertSafe allocates nothing for null input.
	/// </summary>
	private static readonly Action _empty = () => { };

	#region UnityAction
	public static void SafeInvoke(this UnityAction source)
	{
		// The check reads the parameter, which is a local copy of the reference, so a listener
		// that unsubscribes between the check and the call can't make it null.
		if (source != null)
		{
			source();
		}
	}
	public static void SafeInvoke<T0>(this UnityAction<T0> source, T0 arg0)
	{
		if (source != null)
		{
			source(arg0);
		}
	}
	public static void SafeInvoke<T0, T1>(this UnityAction<T0, T1> source, T0 arg0, T1 arg1)
	{
		if (source != null)
		{
			source(arg0, arg1);
		}
	}
	public static void SafeInvoke<T0, T1, T2>(this UnityAction<T0, T1, T2> source, T0 arg0, T1 arg1, T2 arg2)
	{
		if (source != null)
		{
			source(arg0, arg1, arg2);
		}
	}
	public static void SafeInvoke<T0, T1, T2, T3>(this UnityAction<T0, T1, T2, T3> source, T0 arg0, T1 arg1, T2 arg2, T3 arg3)
	{
		if (source != null)
		{
			source(arg0, arg1, arg2, arg3);
		}
	}
	#endregion
	#region Action
	/// <summary>
	/// The result is never null, so it can be stored and invoked later without another check.
	/// </summary>
	public static Action AssertSafe(this Action source)
	{
		return source ?? _empty;
	}
	public static void SafeInvoke(this Action source)
	{
		if (source != null)
		{
			source();
		}
	}
	public static void SafeInvoke<T0>(this Action<T0> source, T0 arg0)
	{
		if (source != null)
		{
			source(arg0);
		}
	}
	public static void SafeInvoke<T0, T1>(this Action<T0, T1> source, T0 arg0, T1 arg1)
	{
		if (source != null)
		{
			source(arg0, arg1);
		}
	}
	public static void SafeInvoke<T0, T1, T2>(this Action<T0, T1, T2> source, T0 arg0, T1 arg1, T2 arg2)
	{
		if (source != null)
		{
			source(arg0, arg1, arg2);
		}
	}
	public static void SafeInvoke<T0, T1, T2, T3>(this Action<T0, T1, T2, T3> source, T0 arg0, T1 arg1, T2 arg2, T3 arg3)
	{
		if (source != null)
		{
			source(arg0, arg1, arg2, arg3);
		}
	}
	#endregion
	#region Func
	public static TResult SafeInvoke<TResult>(this Func<TResult> source, TResult @default = default(TResult))
	{
		// With no delegate, @default is returned; when omitted it is default(TResult), for example
		// 0 for int or null for a reference type.
		return source != null ? source() : @default;
	}
	public static TResult SafeInvoke<T0, TResult>(this Func<T0, TResult> source, T0 arg0, TResult @default = default(TResult))
	{
		return source != null ? source(arg0) : @default;
	}
	public static TResult SafeInvoke<T0, T1, TResult>(this Func<T0, T1, TResult> source, T0 arg0, T1 arg1, TResult @default = default(TResult))
	{
		return source != null ? source(arg0, arg1) : @default;
	}
	public static TResult SafeInvoke<T0, T1, T2, TResult>(this Func<T0, T1, T2, TResult> source, T0 arg0, T1 arg1, T2 arg2, TResult @default = default(TResult))
	{
		return source != null ? source(arg0, arg1, arg2) : @default;
	}
	public static TResult SafeInvoke<T0, T1, T2, T3, TResult>(this Func<T0, T1, T2, T3, TResult> source, T0 arg0, T1 arg1, T2 arg2, T3 arg3, TResult @default = default(TResult))
	{
		return source != null ? source(arg0, arg1, arg2, arg3) : @default;
	}
	#endregion
}
