/*
 * Exercises an IManikin obtained from Connected.Manikin() end to end. Files are uploaded and
 * downloaded with both blocking and callback-based calls. A scenario is started with a profile
 * whose variables are then read back. Invalid scenario inputs, or a disconnected manikin, are
 * expected to raise ManikinException. Inputs are written by the file helper into one shared folder
 * under the temp directory, so tests reuse and overwrite the same paths.
 */
using System;
using System.IO;
using System.Threading;
using ICSharpCode.SharpZipLib.Zip;
using LordaLor;
using Xunit;

namespace Tests
{
    public class ScenarioTests
    {
        /// <summary>
        /// Creates the SimulatorApiTests folder first, because File.WriteAllText does not create
        /// missing directories. It then overwrites any existing file of that name and returns the
        /// full path.
        /// </summary>
        static string file(string name, string text)
        {
            string path = Path.Combine(Path.GetTempPath(), "SimulatorApiTests", name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
            return path;
        }

        [Fact]
        public void FilesTravelToTheSimulatorAndBack()
        {
            IManikin manikin = Connected.Manikin();
            string local = file("notes.txt", "patient notes");
            Assert.True(manikin.UploadFileAndWait(local, "Docs/notes.txt"));
            string back = local + ".back";
            Assert.True(manikin.DownloadFileAndWait("Docs/notes.txt", back));
            Assert.Equal("patient notes", File.ReadAllText(back));
            // The listing is expected to give paths relative to the root with the platform
            // separator, so Docs\notes.txt on Windows, even though the upload used a forward
            // slash.
            Assert.Contains("Docs" + Path.DirectorySeparatorChar + "notes.txt", manikin.GetFilesInDirectory("Docs", false, "*.txt"));
            // A remote file that does not exist makes the blocking download return false rather
            // than throw.
            Assert.False(manikin.DownloadFileAndWait("Docs/missing.txt", back));

            bool? downloaded = null;
            // The callback receives the remote name, the user data passed as the last argument and
            // a success flag; passing 7 checks that the user data comes back unchanged.
            manikin.DownloadFile("Docs/notes.txt", back + "2", (name, data, success) => downloaded = success && data.Equals(7), 7);
            bool? uploaded = null;
            manikin.UploadFile(local + ".missing", "Docs/x.txt", (name, data, success) => uploaded = success, null);
            // Neither callback has run yet; they are only delivered by ProcessDataFromServer. The
            // upload from a nonexistent local file is expected to report failure through its
            // callback instead of throwing.
            Assert.Null(downloaded);
            manikin.ProcessDataFromServer();
            Assert.True(downloaded);
            Assert.False(uploaded);
            Assert.Equal("patient notes", File.ReadAllText(back + "2"));
        }

        [Fact]
        public void StartsAnUploadedScenarioWithItsProfile()
        {
            IManikin manikin = Connected.Manikin();
            string scenario = file("cardiac.scx", "<Scenario><Event Id=\"Zalrevel.Event.CPR.Compressions\"/></Scenario>");
            string profile = file("adult.prof", "<Profile><Variables><Weight>72</Weight><Height>1.8</Height><Smoker>true</Smoker><Name>Anne</Name></Variables></Profile>");
            DateTime start = DateTime.Now;
            Assert.True(manikin.StartScenario(scenario, profile));
            // StartScenario blocks until the scenario is running, and the test requires that to
            // take less than five seconds.
            Assert.True(DateTime.Now - start < TimeSpan.FromSeconds(5));
            Assert.Equal(72, manikin.GetProfileInt("Weight"));
            Assert.Equal(1.8, manikin.GetProfileDouble("Height"));
            Assert.True(manikin.GetProfileBool("Smoker"));
            Assert.Equal("Anne", manikin.GetProfileString("Name"));
            // A key absent from the profile yields an empty string rather than null or an
            // exception.
            Assert.Equal("", manikin.GetProfileString("Missing"));

            manikin.TriggerEvent("Zalrevel.Event.CPR.Compressions", new[] { "30" });
            // FoundInScenario is true because this event id appears in the uploaded scenario file.
            Assert.True(manikin.GetEventInfoList(new[] { "Zalrevel.Event.CPR.Compressions" })[0].FoundInScenario);

            // A profile that cannot be sent (held open by another program) must not start the scenario with the copy sent before.
            using (File.Open(profile, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
            {
                Assert.False(manikin.StartScenario(scenario, profile));
            }
        }

        [Fact]
        public void ScenarioFilesAreCheckedBeforeTheyAreSent()
        {
            IManikin manikin = Connected.Manikin();
            string scenario = file("plain.scx", "<Scenario/>");
            Assert.Throws<ManikinException>(() => manikin.StartScenario("", null));
            Assert.Throws<ManikinException>(() => manikin.StartScenario(scenario + ".missing", null));
            Assert.Throws<ManikinException>(() => manikin.StartScenario(scenario, scenario + ".missing"));
            // A file whose content is plain text rather than a zip archive is refused before
            // sending.
            Assert.Throws<ManikinException>(() => manikin.StartScenario(file("locked.scx", "LAS encrypted"), null));

            // Builds a zip whose only entry is Signature.xml; the test expects such a scenario to
            // be refused.
            string signed = Path.Combine(Path.GetTempPath(), "SimulatorApiTests", "signed.scx");
            using (ZipOutputStream zip = new ZipOutputStream(File.Create(signed)))
            {
                zip.PutNextEntry(new ZipEntry("Signature.xml"));
                zip.Write(new byte[] { 1 }, 0, 1);
            }
            Assert.Throws<ManikinException>(() => manikin.StartScenario(signed, null));

            manikin.Disconnect();
            // After Disconnect even a valid scenario file throws, so the connection is checked as
            // well as the files.
            Assert.Throws<ManikinException>(() => manikin.StartScenario(scenario, null));
        }
    }
}
