/*
 * Checks whether a key matches a name and value pair. A supplied key is compared with one undated
 * SHA-256 hash. Without a key, the code looks for hashes dated today through six days ahead in a
 * key list stored as XML in a temp folder. It downloads that list again over HTTP from the
 * configured backup URL when the list is over two days old or has no match. After a download it
 * calls itself once more with retry off, so the new list gets searched.
 */
using System;
using System.Net;
using System.Xml.Serialization;
using System.IO;
using System.Collections.Generic;
using LordaLor;
using PropertyNames;

namespace KeyVerification
{
    class KeyValidator
    {
        /// <summary>
        /// Hashes Literals.b() + name + value + date text with SHA-256 and appends each of the 32
        /// bytes in order, formatted by Literals.C(); a null date uses Literals.B() as the date
        /// text.
        /// </summary>
        internal static string ComputeDailyHash(string name, string value, DateTime? date = null)
        {
            var dateText = !date.HasValue ? Literals.B() : date.Value.ToString(Literals.a());
            var sha = new System.Security.Cryptography.SHA256Managed();
            var hash = sha.ComputeHash(System.Text.Encoding.UTF8.GetBytes(
                Literals.b() + name + value + dateText));

            string result = Literals.B();
            foreach (byte b in hash)
            {
                result += String.Format(Literals.C(), b);
            }
            return result;
        }

        internal static bool IsKeyValid(string keySet, string name, string value, string key = null, bool retry = true)
        {
            const int cacheDays = 2;
            if (key != null)
            {
                // A caller-supplied key is matched only against the undated hash, never against
                // the cached daily list.
                if (ComputeDailyHash(name, value) != key) return false;
            }
            else // try to read it from the server
            {
                // create our local cache if needed
                string cacheDir = Path.Combine(Path.GetTempPath(), Literals.c());

                if (!Directory.Exists(cacheDir)) Directory.CreateDirectory(cacheDir);

                // load the cached key list if there is one
                string cacheFile = Path.Combine(cacheDir, Literals.D());
                // A new cache has Timestamp DateTime.MinValue, so when no file exists the age test
                // fails and control goes straight to the download.
                var cache = new ParameterKeyCache();

                var serializer = new XmlSerializer(typeof(ParameterKeyCache));
                if (File.Exists(cacheFile))
                {
                    using (var stream = File.OpenRead(cacheFile))
                    {
                        cache = (ParameterKeyCache)serializer.Deserialize(stream);
                    }
                }

                bool found = false;

                // check to see if we can use the cached file
                if (DateTime.Now-cache.Timestamp < new TimeSpan(cacheDays, 0, 0, 0))
                {
                    // we can since we loaded it within x amount of days

                    DateTime day = DateTime.Now.Date;
                    // Tries dates D through D+6, where D is today; found stays true once any day
                    // matches, and the inner break only ends that day's entry scan.
                    for (int i = 0; i < 7; i++)
                    {
                        var hash = ComputeDailyHash(name, value, day);

                        foreach (string entry in cache.Cache)
                        {
                            if (entry == hash)
                            {
                                found = true;
                                break;
                            }
                        }

                        day = day.AddDays(1.0);
                    }

                    if (found) return true;
                }

                // delete the file
                try
                {
                    // The old file is removed before the download, so a failed download leaves no
                    // list on disk; any failure in this block is printed and reported as false.
                    File.Delete(cacheFile);

                    // we should download it from http since the cache file was missing
                    // or we couldn't find the key in the cache
                    using (var client = new System.Net.WebClient())
                    {
                        string url = Settings.GetDefault().BackupKeysUrl;
                        url = url + Literals.d() + keySet;

                        string response = Literals.B();

                        try
                        {
                            response = client.DownloadString(url).Trim();
                        }
                        catch
                        {
                            // On any error from the first request, the download is repeated once
                            // with Literals.E() replaced by Literals.e() in the URL; an error
                            // there reaches the outer catch.
                            response = client.DownloadString(url.Replace(Literals.E(), Literals.e()));
                        }

                        // generate the cache list
                        String[] entries = response.Substring(1, response.Length - 2).Split(
                            new string[] { Literals.F() },
                            System.StringSplitOptions.RemoveEmptyEntries);

                        // Entries come from the response with its first and last characters
                        // removed, split on Literals.F() with empty pieces dropped; each piece
                        // then loses its own first and last character and is trimmed.
                        cache.Cache = new List<string>();

                        // we strip out the " in each entry
                        foreach (string entry in entries)
                            cache.Cache.Add(entry.Substring(1, entry.Length - 2).Trim());

                        // save the time stamp
                        cache.Timestamp = DateTime.Now;

                        using (var stream = File.Create(cacheFile))
                        {
                            serializer.Serialize(stream, cache);
                        }

                        // The second call reads the file just written; with retry false, a miss
                        // there downloads and saves the list again and returns false, so one call
                        // makes at most two downloads.
                        if (retry) return IsKeyValid(keySet, name, value, null, false); // try again and get out

                        return false;
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.ToString());
                    return false;
                }
            }

            return true;
        }
    }
}
