/*
 * Wraps an RPC-layer event record in a read-only object. It restores the event id from its
 * shortened form and copies the values into an array the object owns. Compress and Decompress
 * convert ids between a long prefix and a one-character marker.
 */
using System;
using System.Collections.Generic;

namespace LordaLor
{
    class EventInfo : IEventInfo
    {
        // Member variables.
        // 
        int count;
        string eventId;
        bool foundInScenario;
        bool canBeTriggeredBySensor;
        string[] values;

        /// <summary>
        /// This prefix is swapped for the single marker character below when ids are shortened.
        /// </summary>
        static String ZalrevelEventLong = "Zalrevel.Event.";
        static Char ZalrevelEventShort = '❌';

        // Public access.
        // 
        public int Count { get { return count; } }
        public string EventId { get { return eventId; } }
        public bool FoundInScenario { get { return foundInScenario; } }
        public bool CanBeTriggeredBySensor { get { return canBeTriggeredBySensor; } }
        public string[] Values { get { return values; } }

        public EventInfo(NetRpcLib.EventInfo info)
        {
            count = info.count;
            eventId = Decompress(info.eventId);
            foundInScenario = info.foundInScenario;
            canBeTriggeredBySensor = info.hasSensorOnManikin;
            // A null or empty source leaves Values as an empty array, so Values never returns
            // null.
            if (info.values == null || info.values.Length == 0)
            {
                values = new string[0];
            }
            else
            {
                values = new string[info.values.Length];
                info.values.CopyTo(values, 0);
            }
        }

        /// <summary>
        /// Swaps the long prefix for the marker, so prefix + "Start" becomes marker + "Start". Any
        /// id without the prefix is returned unchanged.
        /// </summary>
        static internal String Compress(string id)
        {
            if(id.StartsWith(ZalrevelEventLong))
            {
                return ZalrevelEventShort + id.Substring(ZalrevelEventLong.Length);
            }
            else
            {
                return id;
            }
        }

        static internal String Decompress(string id)
        {
            // The length check keeps id[0] from throwing on an empty id. Only a leading marker is
            // expanded back to the full prefix.
            if(id.Length > 0 && id[0] == ZalrevelEventShort)
            {
                return ZalrevelEventLong + id.Substring(1);
            }
            return id;
        }
    }
}
