/*
 * Base class for per-context sound lookup. LoadData reads a JSON file whose "Data" array becomes a
 * list of Parameters holders. GetAudioData checks the context type, then builds AudioData from the
 * first holder the subclass accepts. LoadData must run before GetAudioData, because the scan reads
 * the loaded list. AudioContextDataDefault<T> supplies the type check and binding for one exact
 * context type and derives the settings alias from T's name, leaving only holder matching to
 * subclasses.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Caldavel.Core.Extensions;
using Minovo.Core.Components;
using Minovo.Core.Utility;
using Newtonsoft.Json;
using UnityEngine;

namespace Minovo.Core.Systems.Audiomanager
{
    public abstract class AudioContextData
    {
        private List<Parameters> _data;
        private string _jsonPath;

        protected AudioContextData()
        { }


        public AudioData GetAudioData(IContext context)
        {
            // The subclass decides whether this context can be handled; every path that does not
            // return a matching holder ends in AudioData.Default().
            if (IsValidContext(context))
            {
                IParameters result = FirstOrDefault(context);
                if (result != null)
                    return AudioData.Get(result);

                Debug.LogError(ErrorMessage("Failed to find suitable sound data by context in holders.", context));
            }

            Debug.LogError(ErrorMessage("Invalid context type found.", context));
            return AudioData.Default();
        }


        protected abstract bool IsValidContext(IContext context);
        protected abstract bool IsSuitableHolder(IContext context, Parameters holder);
        public abstract Type GetBindType();
        public abstract string GetContextSettingsAlias();


        public void LoadData(string jsonPath)
        {
            // The path is kept so that error messages can name the config file.
            _jsonPath = jsonPath;

            // ContextJsonData expects JSON like {"Data":[{"StringData":{"soundName":"click"}}]},
            // and each element is deserialized as Parameters.
            ContextJsonData jsonData = ResourceLoader.LoadJson<ContextJsonData>(_jsonPath);
            _data = jsonData.data;
        }


        private static string ErrorMessage(string message, IContext context)
        {
            return string.Format("{0} Current context type: [{1}].\nCurrent context data:\n{2}",
                                message,
                                context.GetType().Name,
                                context.ToString());
        }

        private IParameters FirstOrDefault(IContext context)
        {
            // Holders are checked in file order and the first match wins, so a more specific
            // holder must come before a general one.
            for(int i = 0; i < _data.Count; i++)
            {
                if(IsSuitableHolder(context, _data[i]))
                {
                    return _data[i];
                }
            }

            return null;
        }


        /// <summary>
        /// Returns true at the first null or empty string, after logging all of the given strings;
        /// subclasses can use it to reject holders with missing fields.
        /// </summary>
        protected bool IsAnyNull(params string[] strings)
        {
            for (int i = 0; i < strings.Length; i++)
            {
                if(strings[i].IsNullOrEmpty())
                {
                    PrintNullFoundError(strings);
                    return true;
                }
            }

            return false;
        }

        private void PrintNullFoundError(params string[] strings)
        {
            // The builder starts with the type name, and AppendLine adds the message directly
            // after it, so the log begins "<TypeName>Null string found!" on one line.
            var builder = new StringBuilder(GetType().Name);

            builder.AppendLine(string.Format("Null string found! Check Json config realated to current ContextData. Config path: [{0}] Non-null data: ", _jsonPath));
            for (int i = 0; i < strings.Length; i++)
            {
                builder.Append("[" + strings[i] + "] ");
            }

            Debug.LogError(builder.ToString());
        }


        private class ContextJsonData
        {
            [JsonProperty("Data")]
            public List<Parameters> data;
        }
    }

    public abstract class AudioContextDataDefault<T> : AudioContextData where T : BaseContext
    {
        protected AudioContextDataDefault()
        { }


        protected sealed override bool IsValidContext(IContext context)
        {
            // This is an exact type comparison, so a context whose type only derives from T is
            // rejected.
            return context.GetType() == typeof(T);
        }

        public sealed override Type GetBindType()
        {
            return typeof(T);
        }


        public sealed override string GetContextSettingsAlias()
        {
            string contextName = typeof(T).Name;
            // Only the first letter is lowered, so a context type named SampleContext gives the
            // alias "sampleContext".
            string sourceName = char.ToLower(contextName[0]) + contextName.Substring(1, contextName.Length - 1);

            return sourceName;
        }
    }
}
