/*
 * Lazily created singleton that holds the audio configuration. The first read of any static member
 * builds the instance. Building it loads the JSON at Config/Audio/audioSettings, loads the mixers
 * from its path, and stores the master mixer name, default sound name and context-settings map. It
 * then registers one context data object per listed class. GetAudioData dispatches on the exact
 * runtime type of the context to the registered object, and returns the default AudioData when
 * none is bound.
 */
using System;
using Minovo.Core.Components;
using Minovo.Core.Utility;
using Newtonsoft.Json;
using System.Collections.Generic;
using Minovo.Core.Extensions;
using UnityEngine.Audio;
using Assets.GameAssets.Scripts.Context.Audio;
using Assets.GameAssets.Scripts.Context.Audio.Generic;
using Assets.GameAssets.Scripts.Context.Audio.Menu;

namespace Minovo.Core.Systems.Audiomanager
{
    public class AudioManagerSettings
    {
        private class JsonData
        {
            /// <summary>
            /// Expected JSON fields are masterMixerName, pathToMixers, defaultSoundName, and
            /// contextSettings, which maps each context alias to the path of its data file.
            /// </summary>
            [JsonProperty("masterMixerName")]
            public string masterMixerName;

            [JsonProperty("pathToMixers")]
            public string pathToMixers;

            [JsonProperty("defaultSoundName")]
            public string defaultSoundName;

            [JsonProperty("contextSettings")]
            public Dictionary<string, string> contextSettings;
        }


        private const string FileConfigPath = "Config/Audio/audioSettings";
        private const string DestinatonPathDebug = "Destination path: [" + FileConfigPath + "]";


        private static AudioManagerSettings _instance;

        private static AudioManagerSettings instance
        {
            get
            {
                // The instance is built on first access, and _instance is assigned only after the
                // constructor finishes.
                return _instance ?? (_instance = new AudioManagerSettings());
            }
        }


        private AudioMixer[] _mixers;
        public static AudioMixer[] mixers
        {
            get
            {
                return instance._mixers;
            }
        }

        private string _masterMixerName;
        public static string masterMixerName
        {
            get
            {
                return instance._masterMixerName;
            }
        }

        private string _defaultSoundName;
        public static string defaultSoundName
        {
            get
            {
                return instance._defaultSoundName;
            }
        }

        private Dictionary<string, string> _contextSettings;


        private AudioManagerSettings()
        {
            var settings = ResourceLoader.LoadJson<JsonData>(FileConfigPath);

            Validate(settings);

            Init(settings);
        }


        /// <summary>
        /// Field initializers run before the constructor body, so this dictionary already exists
        /// when RegisterBindings adds to it from the constructor.
        /// </summary>
        private readonly Dictionary<Type, AudioContextData> _registeredBindings = new Dictionary<Type, AudioContextData>();


        private void Validate(JsonData data)
        {

        }


        private void Init(JsonData data)
        {
            InitMixers(data.pathToMixers);

            _masterMixerName = data.masterMixerName;

            _contextSettings = data.contextSettings;
            _defaultSoundName = data.defaultSoundName;

            // RegisterBindings runs last because Register reads _contextSettings, which is
            // assigned just above.
            RegisterBindings();
        }

        private void InitMixers(string pathToMixers)
        {
            _mixers = ResourceLoader.LoadAudioMixer(pathToMixers);
        }


        private void Register<T>() where T : AudioContextData
        {
            // Creates the data object through its parameterless constructor.
            T data = Activator.CreateInstance<T>();
            // The alias (for example "sampleContext" for a bound type SampleContext) must be a key
            // of contextSettings, or the indexer throws KeyNotFoundException.
            data.LoadData(_contextSettings[data.GetContextSettingsAlias()]);

            // Add throws if two registered classes bind the same context type, so each bound type
            // may appear only once.
            _registeredBindings.Add(data.GetBindType(), data);
        }


        public static AudioData GetAudioData(IContext context)
        {
            return instance.GetRegisteredOrDefault(context);
        }


        private AudioData GetRegisteredOrDefault(IContext context)
        {
            // Lookup uses GetType(), so a context whose type derives from a bound type is not
            // found and falls back to the default.
            return _registeredBindings.ContainsKey(context.GetType()) ? 
                _registeredBindings[context.GetType()].GetAudioData(context) : 
                AudioData.Default();
        }


        /// <summary>
        /// Each call below creates one data object and loads its context file; lookups are keyed by
        /// type, so the call order only sets the load order.
        /// </summary>
        private void RegisterBindings()
        {
            Register<IntegrationContextData>();

            Register<GenericContextData>();
            Register<GenericProgressBarContextData>();

            Register<LevelMusicContextData>();
            Register<MenuMusicContextData>();

            Register<CharacterContextData>();
            Register<LobbyContextContextData>();
            Register<CharacterProgressContextData>();
            Register<InAppContextContextData>();
            Register<ArenaContextContextData>();
            Register<LevelProcessContextData>();
            Register<GachaContextContextData>();
            Register<ScoreboardContextContextData>();
            Register<AchievementsContextData>();
            Register<LevelArbiterContextData>();

            Register<MainMenuContextData>();

            Register<LevelCounterContextData>();
            Register<WalletContextContextData>();
        }
    }
}
