using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Configuration;
using System.IO;
using System.Reflection;

namespace LordaLor
{
    /// <summary>
    /// Manages a log of parameter usage.
    /// </summary>
    internal class ParameterUsageLog
    {
        #region Private/internal members

        bool used = false;
        string fileName;

        /// <summary>
        /// The list of used parameters.
        /// </summary>
        List<string> parameterList = new List<string>();

        /// <summary>
        /// Creates a new instance of the <see cref="ParameterUsageLog"/> class.
        /// </summary>
        public ParameterUsageLog()
        {
            try
            {
                // A missing or unparsable setting leaves TryParse false, so logging is on by
                // default.
                if (!bool.TryParse(ConfigurationManager.AppSettings["ParameterUsageLogEnabled"], out used))
                    used = true;

                if (!used)
                    return;

                string logFileName = Convert.ToString(ConfigurationManager.AppSettings["ParameterUsageLogFileName"]);
                // An absent setting comes back as null, so the default file name is used; only
                // configured values get environment variables expanded.
                if (logFileName == null)
                    logFileName = "ParameterUsageLog.xml";
                else
                    logFileName = Environment.ExpandEnvironmentVariables(logFileName);

                string logFilePath = Convert.ToString(ConfigurationManager.AppSettings["ParameterUsageLogPath"]);
                if (logFilePath == null)
                    logFilePath = ".";
                else
                    logFilePath = Environment.ExpandEnvironmentVariables(logFilePath);

                // CodeBase is a file URI, and GetDirectoryName leaves a "file:\" prefix that must
                // be removed to get a usable directory.
                string currDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase);
                if (currDir.StartsWith(@"file:\"))
                    currDir = currDir.Substring(@"file:\".Length);

                Assembly currExe = Assembly.GetExecutingAssembly();

                if (Path.IsPathRooted(logFilePath))
                    fileName = Path.Combine(logFilePath, logFileName);
                else
                {
                    // A relative log path is resolved against the assembly's directory, not the
                    // working directory. For example, "C:\app" + "." + the default name gives
                    // "C:\app\.\ParameterUsageLog.xml", which GetFullPath turns into
                    // "C:\app\ParameterUsageLog.xml".
                    fileName = currDir + Path.DirectorySeparatorChar.ToString() + logFilePath + Path.DirectorySeparatorChar.ToString() + logFileName;
                    fileName = Path.GetFullPath(fileName);
                }

                // Writing the file at startup surfaces path and permission errors here rather than
                // at SaveLog. A file that can't be read is overwritten with an empty list, and its
                // contents are lost.
                if (!File.Exists(fileName))
                    Save(fileName, this.parameterList);
                else
                {
                    try
                    {
                        this.parameterList = Load(fileName);
                    }
                    catch (Exception)
                    {
                        Save(fileName, this.parameterList);
                    }
                }
            }
            catch (Exception ex)
            {
                used = false;
                throw new ManikinException(Properties.Resources.UnableToUseParameterUsageLog, ex);
            }
        }

        /// <summary>
        /// Reports the use of the specified parameter.
        /// </summary>
        /// <param name="name">The name of the parameter that was used.</param>
        public void ReportUse(string name)
        {
            if (!used)
                return;

            // Duplicates are ignored, so each name appears once, in order of first use.
            if (!parameterList.Contains(name))
                parameterList.Add(name);
        }

        /// <summary>
        /// Clears the list of used parameters.
        /// </summary>
        public void ClearLog()
        {
            // This clears memory only; the file keeps its contents until SaveLog.
            parameterList.Clear();
        }

        /// <summary>
        /// Saves the current list of parameters to disk.
        /// </summary>
        public void SaveLog()
        {
            try
            {
                if (!used)
                    return;

                if (this.parameterList == null)
                    return;

                Save(fileName, parameterList);
            }
            catch (Exception ex)
            {
                throw new ManikinException(Properties.Resources.UnableToUseParameterUsageLog, ex);
            }
        }

        /// <summary>
        /// Load and Save must use the same root name, or saved files can't be read back.
        /// </summary>
        private static string RootName = "ParameterUsageLog";

        private static List<string> Load(string path)
        {
            using (StreamReader sr = new StreamReader(path))
            {
                XmlSerializer ser = new XmlSerializer(typeof(List<string>), new XmlRootAttribute(RootName));
                return (List<string>)ser.Deserialize(sr);
            }
        }

        private static void Save(string path, List<string> list)
        {
            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            // The empty prefix mapping keeps the xsi and xsd namespace declarations off the root
            // element.
            ns.Add("", "");

            using (StreamWriter sw = new StreamWriter(path))
            {
                XmlSerializer ser = new XmlSerializer(typeof(List<string>), new XmlRootAttribute(RootName));
                ser.Serialize(sw, list, ns);
            }
        }
        #endregion //Private/internal members
    }
}
