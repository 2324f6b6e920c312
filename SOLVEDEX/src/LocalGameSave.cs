/*
 * Keeps one serialized game snapshot in a file under the persistent data path. Three PlayerPrefs
 * entries sit beside it: the owning user id, the save number and a keyed hash of the file bytes.
 * Store writes the file first and then the prefs. Load hands back the snapshot only when four
 * checks pass: the user matches, the caller's save number is older than the local one, the hash
 * matches, and the deserialized save number equals the stored one. Every failure path logs and
 * returns null or nothing instead of throwing.
 */
using SOLVEDEX;
using System;
using System.IO;
using UnityEngine;
using System.Security.Cryptography;
using System.Text;
using PBGame;

public class LocalGameSave
{
    public static string GetFilename()
    {
        return Path.Combine(Application.persistentDataPath, "Game.bin");
    }

	public static void Delete()
	{
		File.Delete(GetFilename());
	}

    public static void Store(IPlayerGame player, byte[] pbBytes)
    {
        try
        {
            // The prefs below are written only after the file write succeeds, so an exception here
            // leaves the previous user, number and hash entries untouched.
            File.WriteAllBytes(GetFilename(), pbBytes);

            PlayerPrefs.SetString(SAVEUSER_KEY, MultiDevice.GetUserId());
            PlayerPrefs.SetInt(SAVENUMBER_KEY, player.GetSaveNumber);

            string saveHMAC = GetSaveHMAC(pbBytes);
            PlayerPrefs.SetString(SAVEHMAC_KEY, saveHMAC);

			// PlayerPrefs.Save flushes the three entries so they persist together with the file
			// just written.
			PlayerPrefs.Save();
        }
        catch (Exception e)
        {
            Debug.LogError(string.Format("Error saving game to local file.\n{0}", e.ToString()));
        }
    }

    public static PBPlayerGame Load(int saveNumber)
    {
        try
        {
            // Local storage from another user, discard it
            if (PlayerPrefs.GetString(SAVEUSER_KEY, null) != MultiDevice.GetUserId())
            {
                return null;
            }
            // A missing entry reads as 0. A caller number of 0 or more then never passes the check
            // below, so no file is read.
            int localSaveNumber = PlayerPrefs.GetInt(SAVENUMBER_KEY, 0);
            // The local copy is used only when it is newer. For example, a caller number of 5
            // against a local 7 loads the file, while 7 against 7 or 8 against 7 returns null.
            if (saveNumber < localSaveNumber)
            {
                byte[] bytes = File.ReadAllBytes(GetFilename());

                // The hash is recomputed over the bytes actually read and compared as Base64 text
                // with the one recorded at Store time.
                string savedBytesHMAC = GetSaveHMAC(bytes);
                string HMACkey = PlayerPrefs.GetString(SAVEHMAC_KEY, string.Empty);
                if (savedBytesHMAC.Equals(HMACkey))
                {
                    // We are loading a local copy from a previously loaded or stored in a previous state of the game, deserialize it
                    PBPlayerGame loadedGame = ProtoBufWrapper.DeserializeBytes<PBPlayerGame, GameSerializer>(bytes);

                    // Just in case, check the save number for the local copy
                    if (loadedGame.SaveNumber == localSaveNumber)
                    {
                        return loadedGame;
                    }
                }
                else
                {
                    Debug.Log("Invalid local save HMAC");
                }
            }
        }
        catch (Exception)
        {
            // Any exception lands here and yields null, including a missing file or bytes that
            // fail to deserialize.
            Debug.Log("Couldn't load local save");
        }
        return null;
    }
	
	/// <summary>
	/// Computes an HMAC-MD5 over the bytes with a fixed ASCII key and returns it Base64-encoded.
	/// The result is deterministic, so identical bytes give the identical string across runs.
	/// </summary>
	public static string GetSaveHMAC(byte[] saveBytes)
	{
        ASCIIEncoding encoding = new ASCIIEncoding();
        byte[] keyByte = encoding.GetBytes("LOCAL_SAVE_HMAC_KEY");
        HMACMD5 hmacsha1 = new HMACMD5(keyByte);
		 
		return Convert.ToBase64String(hmacsha1.ComputeHash(saveBytes));
    }
	
	public const string SAVENUMBER_KEY = "SaveNumber";
	public const string SAVEHMAC_KEY = "SaveHMAC";
	public const string SAVEUSER_KEY = "SaveUser";
}
