/*
 * Stores one key and its string value as a mutable pair, with no checks, so null or repeated keys
 * are not prevented here.
 */
namespace Cyvatix.Database
{
    /// <summary>
    /// Represents a single setting key-value pair
    /// </summary>
    public class Setting
    {
        private long _settingId;
        private string _key;
        private string _value;

        public long SettingId { get => _settingId; set => _settingId = value; }
        public string Key { get => _key; set => _key = value; }
        public string Value { get => _value; set => _value = value; }
        public Setting() { }
    }
}
