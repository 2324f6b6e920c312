/*
 * Holds a player's profile strings and a setup flag, and tracks unsaved changes: each setter marks
 * the profile dirty only when the value differs, and clearDirty resets the mark. Serialize writes
 * a subset of the fields to a dictionary. Deserialize fills every backing field directly,
 * bypassing the setters, so a load leaves the dirty flag as it was.
 */
using System.Collections.Generic;

namespace MinoVo
{
    public class Profile
    {
        /// <summary>
        /// Set only through setDirty, cleared only by clearDirty; Deserialize never touches it.
        /// </summary>
        private bool _dirty;
        private bool _isProfileSetup;

        private string _fbFirstName;
        private string _fbLastName;
        private string _avatar;
        private string _country;
        private string _gcId;
        private string _googleId;
        private string _lineId;
        private string _facebookId;
        private string _instagramId;
        private string _whatsappId;

        public string fbFirstName
        {
            get { return _fbFirstName; }
            // Compares before assigning, and string != compares contents, so assigning an equal
            // string leaves the flag untouched.
            set {   if (_fbFirstName != value) { setDirty(); }_fbFirstName = value; }
        }

        public string fbLastName
        {
            get { return _fbLastName; }
            set {   if (_fbLastName != value) { setDirty(); }_fbLastName = value; }
        }

        public string avatar
        {
            get { return _avatar; }
            set {   if (_avatar != value) { setDirty(); }_avatar = value; }
        }

        public string country
        {
            get { return _country; }
            set {   if (_country != value) { setDirty(); }_country = value; }
        }

        public string gcId
        {
            get { return _gcId; }
            set {   if (_gcId != value) { setDirty(); }_gcId = value; }
        }

        public string googleId
        {
            get { return _googleId; }
            set { if (_googleId != value) { setDirty(); } _googleId = value; }
        }

        public string lineId
        {
            get { return _lineId; }
            set {   if (_lineId != value) { setDirty(); }_lineId = value; }
        }

        public string facebookId
        {
            get { return _facebookId; }
            set { if (_facebookId != value) { setDirty(); } _facebookId = value; }
        }

        /// <summary>
        /// No setter: only Deserialize fills this and the next field, and neither can mark the
        /// profile dirty.
        /// </summary>
        public string instagramId
        {
            get { return _instagramId; }
        }

        public string whatsappId
        {
            get { return _whatsappId; }
        }

        public bool isProfileSetup
        {
            get { return _isProfileSetup; }
            set {   if (_isProfileSetup != value) { setDirty(); }_isProfileSetup = value; }
        }

        public bool isDirty()
        {
            return _dirty;
        }

        protected void setDirty()
        {
            _dirty = true;
        }

        public void clearDirty()
        {
            _dirty = false;
        }

        /// <returns> The serialized version of this network profile without the _dirty flag</returns>
        public virtual Dictionary<string, object> Serialize()
        {
            // Writes only names, avatar, country and the setup flag; the platform ids read by
            // Deserialize are not included, and is_setup goes out as a bool.
            return new Dictionary<string, object>()
            {
                {"fb_first_name",fbFirstName},
                {"fb_last_name",fbLastName},
                {"avatar",avatar},
                {"country",country},
                {"is_setup",isProfileSetup},
            };
        }

        /// <summary>
        /// De-serializes the map into a Basic Profile Information, loading the given
        /// data from the map....
        /// </summary>
        public virtual void Deserialize(Dictionary<string, object> profileData)
        {
            // Every field is overwritten, so keys absent from the map clear earlier values to an
            // empty string or false.
            _isProfileSetup = GetConvertToBool(profileData, "is_setup");
            _fbFirstName = GetConvertToString(profileData, "fb_first_name");
            _fbLastName = GetConvertToString(profileData, "fb_last_name");
            _avatar = GetConvertToString(profileData, "avatar");
            _country = GetConvertToString(profileData, "country");
            _gcId = GetConvertToString(profileData, "gc_id");
            _googleId = GetConvertToString(profileData, "google_id");
            _lineId = GetConvertToString(profileData, "line_id");
            _facebookId = GetConvertToString(profileData, "fb_id");
            _instagramId = GetConvertToString(profileData, "instagram_id");
            _whatsappId = GetConvertToString(profileData, "whatsapp_id");
        }

        private bool GetConvertToBool(Dictionary<string, object> profileData, string key)
        {
            // Compares the value's string form with "1", so only 1 or "1" read as true; a bool
            // true becomes "True" and reads false, and the "0" default passed to Get reads false.
            return System.Convert.ToString(profileData.Get(key, "0")).Equals("1");
        }

        private string GetConvertToString(Dictionary<string, object> profileData, string key)
        {
            // Convert.ToString turns a null value into an empty string and turns numbers into
            // their text form.
            return System.Convert.ToString(profileData.Get(key, string.Empty));
        }
    }
}
