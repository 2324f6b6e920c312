/*
 * Keeps player settings in Unity PlayerPrefs behind typed wrappers and picks the RPC server
 * address. Each wrapper reads its stored value once, when constructed, and falls back to the given
 * default. After that, reads are served from memory. Setting a different value writes it under the
 * same key, saves PlayerPrefs at once, and only then raises ValueChanged with the new value, so
 * listeners see the stored state. GameSettings holds the server addresses and two static settings,
 * and RPCServerURL uses the stored URL setting only in debug builds.
 */
using UnityEngine;
using System;
using MinoVo;

public class IntSetting
{
    private string name;
    private int val;

    public event Action<int> ValueChanged;

    public IntSetting(string name, int defaultValue)
    {
        this.name = name;
        this.val = PlayerPrefs.GetInt(name, defaultValue);
    }

    public int Value
    {
        get { return val; }
        set
        {
            // An equal value returns early, so a repeated assignment causes no write, no save and
            // no event.
            if (val != value)
            {
                val = value;
                PlayerPrefs.SetInt(name, value);
                PlayerPrefs.Save();
                if (ValueChanged != null)
                    ValueChanged(val);
            }
        }
    }
}

public class BoolSetting
{
    private string name;
    private bool val;

    public event Action<bool> ValueChanged;

    public BoolSetting(string name, bool defaultValue)
    {
        this.name = name;
        // The flag is stored as an int, 1 for true and 0 for false, and any nonzero stored value
        // reads back as true.
        this.val = PlayerPrefs.GetInt(name, defaultValue ? 1 : 0) != 0;
    }

    public bool Value
    {
        get { return val; }
        set
        {
            if (val != value)
            {
                val = value;
                PlayerPrefs.SetInt(name, value ? 1 : 0);
                PlayerPrefs.Save();
                if (ValueChanged != null)
                    ValueChanged(val);
            }
        }
    }
}

public class StringSetting
{
    private string name;
    private string val;

    public event Action<string> ValueChanged;

    public StringSetting(string name, string defaultValue)
    {
        this.name = name;
        this.val = PlayerPrefs.GetString(name, defaultValue);
    }

    public string Value
    {
        get => val;
        set
        {
            if (val == value)
                return;

            val = value;
            PlayerPrefs.SetString(name, value);
            PlayerPrefs.Save();
            ValueChanged.SafeInvoke(val);
        }
    }
}

public static class GameSettings
{
    public static string RPCServerURL
    {
        get
        {
            // With the debug flag off, this always returns PROD_SERVER and ignores the stored URL
            // setting.
            return AppDefinesConverter.SolvedexDebug ? ServerSettings.RPCUrl.Value : PROD_SERVER;
        }
    }

    public static string LOCAL_SERVER = "http://192.168.1.96:8080/";
    public static string DEV_SERVER = "http://dev.gameserver.example/";
    public static string STAGING_SERVER = "http://staging.gameserver.example/";
    public static string PROD_SERVER = "http://prod.gameserver.example/";

    public class LoginSettings
    {
        public static readonly StringSetting Type = new StringSetting("Login/type", string.Empty);
    }

    public class ServerSettings
    {
        /// <summary>
        /// This defaults to DEV_SERVER until a different URL is stored under its key.
        /// </summary>
        public static readonly StringSetting RPCUrl = new StringSetting("Server/URL", DEV_SERVER);
    }
}
