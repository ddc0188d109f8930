/*
 * Serializable struct holding a Guid and a Boolean. Being a value type, it is copied on
 * assignment, so setters change only that copy.
 */
using System;

namespace RALRATRO.Core.Playlist
{
    [Serializable]
    public struct StoreElement
    {
        private Guid id;
        private Boolean unique;

        public Guid ID
        {
            get { return id; }
            set { id = value; }
        }

        public Boolean Unique
        {
            get { return unique; }
            set { unique = value; }
        }
    }
}
