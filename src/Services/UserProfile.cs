/*
 * Serializable data holder for a user profile whose fields are all public and mutable.
 */
using System;

namespace Services {
    [Serializable]
    public class UserProfile
    {
        public string name;
        public string tier;
        public int avatarId;
        public bool isBanned;
        public long update;

        /// <summary>
        /// Other fields keep defaults: null tier, zero avatarId and update, false isBanned.
        /// </summary>
        public UserProfile(string name) { this.name = name; }
    }
}
