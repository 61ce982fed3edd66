/*
 * Wraps RPC event records as IEventInfo objects with getter-only properties, turning event ids
 * that begin with the marker character into their full prefixed form.
 */
using PropertyNames;
using NetRpcLib;
using LordaLor;
using System;

namespace KeyVerification
{
    class EventConstants
    {
        public EventConstants() { 
        }

        public static string Catalog = Literals.A();
    }

    class SimulatorEvent : IEventInfo
    {
        const string EventPrefix = "Zalrevel.Event.";
        const char MarkerChar = '\u274C';

        int count;
        string eventId;
        bool foundInScenario;
        bool canBeTriggeredBySensor;
        string[] values;

        public int Count
        {
            get { return count; }
        }

        public string EventId
        {
            get { return eventId; }
        }

        public bool FoundInScenario
        {
            get { return foundInScenario; }
        }

        public bool CanBeTriggeredBySensor
        {
            get { return canBeTriggeredBySensor; }
        }

        public string[] Values
        {
            get { return values; }
        }

        /// <summary>
        /// Copies the record's fields; values becomes a new array, zero-length when the source is
        /// null or empty, so Values is never null.
        /// </summary>
        public SimulatorEvent(NetRpcLib.EventInfo info)
        {
            count = info.count;
            eventId = DecompressEventId(info.eventId);
            foundInScenario = info.foundInScenario;
            canBeTriggeredBySensor = info.hasSensorOnManikin;

            if (info.values == null || info.values.Length == 0)
            {
                values = new String[0];
                return;
            }

            values = new String[info.values.Length];
            info.values.CopyTo(values, 0);
        }

        /// <summary>
        /// Replaces a leading Literals.eN() with Literals.en(); any other id is returned unchanged.
        /// </summary>
        internal static string CompressEventId(string id)
        {
            if (id.StartsWith(Literals.eN()))
                return Literals.en() + id.Substring(Literals.eN().Length);

            return id;
        }

        /// <summary>
        /// Turns a leading MarkerChar into Literals.eN() followed by the rest of the id; the length
        /// check passes an empty id back unchanged.
        /// </summary>
        internal static string DecompressEventId(string id)
        {
            if (id.Length > 0 && id[0] == MarkerChar)
                return Literals.eN() + id.Substring(1);

            return id;
        }
    }
}
