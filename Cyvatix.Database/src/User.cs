/*
 * Carries one user's profile as a mutable record: identity, names, birth date, a gender code,
 * weight, height, an optional diet id and an activity factor.
 */
using System;

namespace Cyvatix.Database
{
    /// <summary>
    /// Represents a user/profile
    /// </summary>
    public class User
    {
        private long _userId;
        private string _userName;
        private string _fullName;
        private DateTime _birthDate;
        private int _gender;
        private double _weight;
        private double _height;
        /// <summary>
        /// Nullable, so a profile can exist without any diet id.
        /// </summary>
        private long? _dietId;
        private double _activityFactor;

        public long UserId { get => _userId; set => _userId = value; }
        public string UserName { get => _userName; set => _userName = value; }
        public string FullName { get => _fullName; set => _fullName = value; }
        public DateTime BirthDate { get => _birthDate; set => _birthDate = value; }
        public int Gender { get => _gender; set => _gender = value; }
        public double Weight { get => _weight; set => _weight = value; }
        public double Height { get => _height; set => _height = value; }
        public long? DietId { get => _dietId; set => _dietId = value; }
        public double ActivityFactor { get => _activityFactor; set => _activityFactor = value; }

        /// <summary>
        /// A new instance has null strings, zero numbers, DateTime.MinValue as BirthDate and a null
        /// DietId.
        /// </summary>
        public User() { }
    }
}
