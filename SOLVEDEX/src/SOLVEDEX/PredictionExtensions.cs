/*
 * Helpers that rebuild collections inside a prediction copy from their source. List, stack and
 * dictionary variants clear the destination and refill it in place, while array variants overwrite
 * by index. They differ in what goes in: the same values or references, or each element's
 * prediction instance via GetPredictionInstance, GetBehaviourPredictionInstance,
 * GetObjectPredictionInstance or GetBattleAwardInstance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SOLVEDEX.BT;

namespace SOLVEDEX
{
    public static class PredictionExtensions
    {
        /// <summary>
        /// Struct elements are copied by value into the destination.
        /// </summary>
        public static void CopyValuesForPrediction<T>(this List<T> list, List<T> srcList) where T : struct
        {
            list.Clear();
            list.AddRange(srcList);
        }

        public static void CopyInstancesForPrediction<T>(this List<T> list, List<T> srcList) where T : class, IPrediction<T>, new()
        {
            list.Clear();
            list.AddRange(srcList.Select(item => item.GetPredictionInstance()));
        }

        public static void CopyBehavioursForPrediction(this List<Behaviour> list, List<Behaviour> srcList)
        {
            list.Clear();
            list.AddRange(srcList.Select(b => b.GetBehaviourPredictionInstance()));
        }

        public static void CopyObjectsForPrediction(this List<BaseObject> list, List<BaseObject> srcList)
        {
            list.Clear();
            list.AddRange(srcList.Select(obj => obj.GetObjectPredictionInstance()));
        }

        /// <summary>
        /// The elements are the same objects as in the source, not prediction instances.
        /// </summary>
        public static void CopyReferencesForPrediction<T>(this List<T> list, List<T> srcList)
        {
            list.Clear();
            list.AddRange(srcList);
        }

        public static void CopyReferencesForPrediction<T>(this Stack<T> stack, Stack<T> srcStack)
        {
            stack.Clear();
            // A Stack enumerates from the top, so reversing and pushing rebuilds the same order: a
            // source pushed A, B, C enumerates C, B, A, is pushed back as A, B, C, and C ends on
            // top.
            foreach (var obj in srcStack.Reverse())
            {
                stack.Push(obj);
            }
        }

        public static void CopyAwardsForPrediction(this List<BaseBattleAwardTracker> list, List<BaseBattleAwardTracker> srcList)
        {
            list.Clear();
            list.AddRange(srcList.Select(obj => obj.GetBattleAwardInstance()));
        }

        /// <summary>
        /// Nothing is cleared: the destination must be at least as long as the source, and elements
        /// past the source length keep their old values.
        /// </summary>
        public static void CopyValuesForPrediction(this Array array, Array srcArray)
        {
            for (int i = 0; i < srcArray.Length; i++)
            {
                array.SetValue(srcArray.GetValue(i), i);
            }
        }

        public static void CopyInstancesForPrediction<T>(this Array array, Array srcArray) where T : class, IPrediction<T>, new()
        {
            for (int i = 0; i < srcArray.Length; i++)
            {
                // Each element must be a non-null T, since the result of the as-cast is
                // dereferenced directly.
                array.SetValue((srcArray.GetValue(i) as T).GetPredictionInstance(), i);
            }
        }

        public static void CopyInstancesForPrediction<K, T>(this IDictionary<K, T> dict, IDictionary<K, T> srcDict) where T : class, IPrediction<T>, new()
        {
            // Keys come from the source dictionary after Clear, so Add meets no duplicate keys.
            dict.Clear();
            foreach (var item in srcDict)
            {
                dict.Add(item.Key, item.Value.GetPredictionInstance());
            }
        }

        public static void CopyValuesForPrediction<K, T>(this IDictionary<K, T> dict, IDictionary<K, T> srcDict)
        {
            dict.Clear();
            foreach (var item in srcDict)
            {
                dict.Add(item.Key, item.Value);
            }
        }
    }
}
