/*
 * Holds the downloaded key list and its fetch time, with the public parameterless constructor and
 * read/write properties that XmlSerializer needs.
 */
using System;
using System.Collections.Generic;

namespace LordaLor
{
    public class ParameterKeyCache
    {
        DateTime timestamp;
        List<string> cache;

        public DateTime Timestamp
        {
            get { return timestamp; }
            set { timestamp = value; }
        }

        public List<string> Cache
        {
            get { return cache; }
            set { cache = value; }
        }

        /// <summary>
        /// DateTime.MinValue makes a new cache count as stale in the two-day age check.
        /// </summary>
        public ParameterKeyCache()
        {
            Timestamp = DateTime.MinValue;
            Cache = new List<string>();
        }
    }
}
