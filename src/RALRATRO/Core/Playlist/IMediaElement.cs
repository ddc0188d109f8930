/*
 * Defines the Flag kinds Empty, Group and Element, and an element interface exposing a Flag, a
 * Name and AllowWeb.
 */
using System;

namespace RALRATRO.Core.Playlist
{
    public enum Flag
    {
        Empty = 0x00,
        Group = 0x01,
        Element = 0x02,
    }
    public interface IMediaElement
    {
        Flag Flag
        {
            get;
            set;
        }
        String Name
        {
            get;
            set;
        }
        Boolean AllowWeb();
    }
}
