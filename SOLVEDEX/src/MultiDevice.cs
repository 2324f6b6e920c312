using System.IO;
using UnityEngine;
using System;

using MinoVo;
using Caldavel.Core.Extensions;

public class MultiDevice
{
	private const string DEVICEID_KEY = "user/udid";
	private const string USERID_KEY = "user/userid";

	private static string _userId;
	private static string _deviceId;

	public static string GetUserId()
	{
		// Return the cached value, if any
		if ( !_userId.IsNullOrEmpty () ) return _userId;

		// Try to get a custom user hash, if in DEBUG and streamingAssets/uid.txt exists
		if ( AppDefinesConverter.SolvedexDebug )
		{
			if ( AppDefinesConverter.UnityEditor || AppDefinesConverter.UnityStandalone )
			{
				string uidPath = Path.Combine( Application.streamingAssetsPath, "uid.txt" );
				if ( File.Exists( uidPath ) )
				{
					_userId = File.ReadAllText( uidPath );
					return _userId;
				}
			}			
		}

		// Get from PlayerPrefs, if set. Else, generate a random one and set it
		_userId = PlayerPrefs.GetString( USERID_KEY, string.Empty );
		if ( _userId.IsNullOrEmpty() )
		{
			if ( AppDefinesConverter.SolvedexDebug && ( AppDefinesConverter.UnityEditor || AppDefinesConverter.UnityStandalone ) )
			{
                _userId = GetDeviceId();
			}
			else
			{
				SetUserId(Guid.NewGuid().ToString().ToLower());
			}
		}

		return _userId;
	}

	public static void SetUserId( string userId )
	{
		MultiDevice._userId = userId;
		PlayerPrefs.SetString( USERID_KEY, MultiDevice._userId );
		PlayerPrefs.Save();
	}

	public static void ResetUser()
	{
		MultiDevice._userId = string.Empty;
		PlayerPrefs.DeleteKey( USERID_KEY );
	}

	public static string GetDeviceId()
	{
		// Return the cached value, if any
		if ( !_deviceId.IsNullOrEmpty() ) return _deviceId;

		// Different implementaion for editor & device
		if ( AppDefinesConverter.UnityEditor )
		{
			_deviceId = SystemInfo.deviceUniqueIdentifier.ToLower();
		}
		else 
		{
			// Get from PlayerPrefs if set. Else, generate a random one and set it
			_deviceId = PlayerPrefs.GetString( DEVICEID_KEY, string.Empty );
			if ( string.IsNullOrEmpty( _deviceId ) )
			{
				// Try to get device id from plugin
				_deviceId = PlatformUtil.GetDeviceId();
				
				// If plugin returned empty string, get device id from unity 
				if ( string.IsNullOrEmpty( _deviceId ) )
				{
					_deviceId = SystemInfo.deviceUniqueIdentifier;
				}
				
				// Check if we got the broken device id on kindle fire
				if ( _deviceId.Equals( "cd9e459ea708a948d5c2f5a6ca8838cf" ) )
				{
					_deviceId = System.Guid.NewGuid().ToString(); 
				}

				_deviceId = _deviceId.ToLower();

				// Save to player prefs
				PlayerPrefs.SetString( DEVICEID_KEY, _deviceId );
				PlayerPrefs.Save();
			}
		}

		return _deviceId;
	}
	
	public static void ResetDeviceId()
	{
		string userId = GetUserId();
		_deviceId = string.Empty;
		PlayerPrefs.DeleteKey( DEVICEID_KEY );

		if( userId == GetDeviceId() )
		{
			_deviceId = string.Empty;
			PlayerPrefs.DeleteKey( DEVICEID_KEY );
			_deviceId = Guid.NewGuid().ToString().ToLower();
			PlayerPrefs.SetString( DEVICEID_KEY, _deviceId );
			PlayerPrefs.Save();
		}
	}
}
