/*
 * Decides whether a parameter is unlocked for a user by comparing SHA-256 hex keys. A supplied
 * permanent key is checked directly. Otherwise, dated keys for seven days are looked up in an XML
 * cache in the temp folder. If the cache is two or more days old, or holds no match, it is
 * refreshed from a web service and checked once more.
 */
using System.IO;
using System.Net;
using System.Xml.Serialization;
using System.Collections.Generic;
using System;
using System.Security.Cryptography;
using System.Text;

namespace LordaLor
{
    class ParameterLock
    {
        /// <summary>
        /// Hashes, as UTF-8, a fixed prefix, the key, the parameter and, when given, the date as
        /// yyyy-MM-dd. It returns the 32-byte digest as 64 lowercase hex characters. Without a
        /// date, the result does not change from day to day.
        /// </summary>
        internal static string HashPermissionKey(String enigma_key, String param, DateTime? date = null)
        {
            string additional = date == null ? "" : ((DateTime)date).ToString("yyyy-MM-dd");
            SHA256Managed hashstring = new SHA256Managed();
            byte[] hash = hashstring.ComputeHash(Encoding.UTF8.GetBytes("MGC" + enigma_key + param + additional));
            string result = "";
            foreach (byte x in hash)
            {
                result += string.Format("{0:x2}", x);
            }
            return result;
        }

        internal static bool IsUnlocked(String user_id, String enigma_key, String param, String perma_key = null, bool allowRecursion = true)
        {
            // Cache lifetime in days: a cache stamped less than two days ago is searched before
            // going online.
            int LIFETIME = 2;

            // Sekvens for permanent godkännande:
            // kolla i cache om nyckel funnits, 
            ///   om ja, o cache fortfarande ok (<48h gammal), kolla nycklarna i cachen o svara om vi har den
            //     ifall inte === ladda en ny cache
            if (perma_key != null) {
                // A permanent key must equal the undated hash. When one is given, neither the
                // cache nor the network is consulted.
                if (HashPermissionKey(enigma_key, param) == perma_key)
                    return true;
                else return false;
            }


            String temp = System.IO.Path.GetTempPath();
            String ourTemp = System.IO.Path.Combine(temp, "Zalrevel Medical");
            if (!Directory.Exists(ourTemp))
            {
                Directory.CreateDirectory(ourTemp);
            }
            String filename = System.IO.Path.Combine(ourTemp, "sdkCache.xml");
            ParameterKeyCache cache = new ParameterKeyCache();
            var formatter = new XmlSerializer(typeof(ParameterKeyCache));
            // With no cache file, the freshly constructed cache is used as is.
            if (File.Exists(filename))
            {
                using (FileStream fs = File.OpenRead(filename))
                {
                    cache = (ParameterKeyCache)formatter.Deserialize(fs);
                }
            }

            bool found = false;
            if (DateTime.Now - cache.Timestamp < new TimeSpan(LIFETIME, 0, 0, 0))
            {
                var d = DateTime.Now.Date;
                // Checks dated keys for today and the six following days, so a cached key issued
                // for any day in that window unlocks the parameter.
                for (int i = 0; i < 7; ++i)
                {
                    string key = HashPermissionKey(enigma_key, param, d);
                    foreach (string k in cache.Cache)
                    {
                        if (k == key)
                        {
                            found = true;
                            break;
                        }
                    }
                    d = d.AddDays(1);
                }
                if (found)
                    return true;
            }

            //  ifall inte === kolla online, uppdatera cachen, svara true/false
            try
            {
                // The old cache file is removed before downloading, so a failed download leaves no
                // cache file behind.
                File.Delete(filename);
                using (WebClient client = new WebClient())
                {
                    string url = Properties.Settings.Default.ParameterLockURL;
                    url = url + "?id=" + user_id;
                    string response = "";
                    try
                    {
                        response = client.DownloadString(url)
                                         .Trim();
                    }
                    catch (System.Exception)
                    {
                        // Any failure on the primary address leads to one retry with the host
                        // replaced by the backup host.
                        response = client.DownloadString(url.Replace("https://licensing-sdk.example", "https://licensing-sdk-backup.example/"));
                    }
                    // Strips the first and last characters of the response, then of each
                    // comma-separated entry. A reply of ["a","b"] yields the keys a and b.
                    response = response.Substring(1, response.Length - 2);
                    string[] tkeys = response.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                    cache.Cache = new List<string>();
                    foreach (string key in tkeys)
                    {
                        cache.Cache.Add(key.Substring(1, key.Length - 2).Trim());
                    }
                    cache.Timestamp = DateTime.Now;
                    using (FileStream fs = File.Create(filename))
                    {
                        formatter.Serialize(fs, cache);
                    }
                    // The nested call reads the cache just written. Passing false stops it from
                    // recursing again, so a key still missing there costs at most one more
                    // download and then returns false.
                    if (allowRecursion)
                        return IsUnlocked(user_id, enigma_key, param, null, false);
                    return false;
                }
            }
            catch (System.Exception e)
            {
                // Failures in downloading, parsing or file access are only written to the console,
                // and the method then returns false.
                Console.WriteLine(e.ToString());
            }

            return false;
        }
    }
}
