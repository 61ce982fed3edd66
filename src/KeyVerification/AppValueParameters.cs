/*
 * Adapts parameter objects from NetParamLibCS to the LordaLor application interfaces for scalar
 * values, time lists and enums. Each adapter forwards reads and guarded writes to the wrapped
 * object and relays its change notifications. Each one looks up its response from ScenarioCatalog
 * by name when it is built, and passes that response to LordaLor.Tools to get ranges or allowed
 * enum values. ParameterErrors builds the ManikinException thrown for refused writes, unsupported
 * value types and enum text that does not parse. StringListStore persists a de-duplicated string
 * list as XML, and Decryptor turns Base64 ciphertext into text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace KeyVerification
{
    /// <summary>
    /// Scalar adapter: both Value and ObjectValue read and write the same wrapped paramValue, so a
    /// write through either one shows up in the other.
    /// </summary>
    internal class ValueParameter<TValue> : ParameterBase, LordaLor.IParameterAppValue<TValue> where TValue : System.IComparable<TValue>
    {
        private NetParamLibCS.ParameterDocValue<TValue> parameter;
        /// <summary>
        /// Holds the subscribers of ValueChanged; while it is null, this adapter is not registered
        /// as a listener on the wrapped parameter.
        /// </summary>
        private event System.ComponentModel.PropertyChangedEventHandler valueChangedHandlers;

        public ValueParameter(string name, NetParamLibCS.ParameterDocValue<TValue> docParameter)
        {
            paramName = name;
            parameter = docParameter;
            // Response is resolved once here and reused by GetMaxValue and GetMinValue, so it is
            // fixed by the name passed in.
            paramResponse = ScenarioCatalog.GetResponseByName(name);
        }

        protected override NetParamLibCS.Parameter GetParameter()
        {
            return parameter;
        }

        public TValue Value
        {
            get { return parameter.paramValue; }
            set
            {
                // EnsureWritable runs before the assignment, so a refused write leaves the stored
                // value unchanged.
                EnsureWritable();
                parameter.paramValue = value;
            }
        }

        public override object ObjectValue
        {
            get { return parameter.paramValue; }
            set
            {
                EnsureWritable();
                // Converts any IConvertible input with the invariant culture, so a string such as
                // "1.5" becomes 1.5 for a double parameter whatever the machine culture is; input
                // that cannot be converted throws from ChangeType before anything is stored.
                parameter.paramValue = (TValue)System.Convert.ChangeType(value, typeof(TValue), System.Globalization.CultureInfo.InvariantCulture);
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler ValueChanged
        {
            // Registers with the wrapped parameter only when the first handler arrives, so one
            // underlying listener serves all subscribers.
            add
            {
                if (valueChangedHandlers == null)
                {
                    parameter.AddValueListener(OnParameterValueChanged);
                }
                valueChangedHandlers += value;
            }
            remove
            {
                valueChangedHandlers -= value;
                // When the last handler has been removed, the delegate becomes null again and the
                // underlying listener is detached, so the wrapped parameter holds no reference
                // back to this adapter.
                if (valueChangedHandlers == null)
                {
                    parameter.RemoveValueListener(OnParameterValueChanged);
                }
            }
        }

        private void OnParameterValueChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (valueChangedHandlers != null)
            {
                // Re-raises the event with this adapter as sender and a fixed property name,
                // dropping the sender and arguments of the inner event.
                valueChangedHandlers(this, new System.ComponentModel.PropertyChangedEventArgs(PropertyNames.Literals.fq()));
            }
        }

        public TValue GetMaxValue(System.Nullable<LordaLor.ManikinNameEnum> manikin = default(System.Nullable<LordaLor.ManikinNameEnum>), System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<LordaLor.Scenario.ResponseEnum, string>> dependentResponseValues = null)
        {
            // The range depends on the response and can also depend on the optional manikin and on
            // the values of other responses; no range for that combination throws instead of
            // returning a default.
            LordaLor.NumericRange range = LordaLor.Tools.GetParameterRange(Response, manikin, dependentResponseValues);
            if (range == null)
            {
                throw new System.Exception(PropertyNames.Literals.fr());
            }
            // ChangeType uses Convert's rounding: if range.Max is a double such as 10.6 and TValue
            // is int, the result is 11, not 10.
            return (TValue)System.Convert.ChangeType(range.Max, typeof(TValue));
        }

        public TValue GetMinValue(System.Nullable<LordaLor.ManikinNameEnum> manikin = default(System.Nullable<LordaLor.ManikinNameEnum>), System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<LordaLor.Scenario.ResponseEnum, string>> dependentResponseValues = null)
        {
            LordaLor.NumericRange range = LordaLor.Tools.GetParameterRange(Response, manikin, dependentResponseValues);
            if (range == null)
            {
                throw new System.Exception(PropertyNames.Literals.fr());
            }
            // Converted the same way as the maximum, so a Min of 2.5 becomes 2 for int because
            // Convert rounds halves to even.
            return (TValue)System.Convert.ChangeType(range.Min, typeof(TValue));
        }
    }

    /// <summary>
    /// Read-only adapter for lists of items keyed by an integer; both setter paths refuse writes.
    /// </summary>
    internal class TimeListParameter<TItem> : ParameterBase, LordaLor.IParameterAppTimeList<TItem>
    {
        private NetParamLibCS.ParameterDocTimeList<TItem> parameter;
        private event System.ComponentModel.PropertyChangedEventHandler valueChangedHandlers;

        public TimeListParameter(string name, NetParamLibCS.ParameterDocTimeList<TItem> docParameter)
        {
            paramName = name;
            parameter = docParameter;
            paramResponse = ScenarioCatalog.GetResponseByName(name);
        }

        protected override NetParamLibCS.Parameter GetParameter()
        {
            return parameter;
        }

        public System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<int, TItem>> Value
        {
            // Returns the wrapped sequence itself rather than a snapshot.
            get { return parameter.paramValue; }
        }

        public override object ObjectValue
        {
            get { return parameter.paramValue; }
            // Any assignment throws a ManikinException through ThrowWrongType, even when
            // EnsureWritable would allow writing.
            set { ParameterErrors.ThrowWrongType(this); }
        }

        public event System.ComponentModel.PropertyChangedEventHandler ValueChanged
        {
            add
            {
                if (valueChangedHandlers == null)
                {
                    parameter.AddValueListener(OnParameterValueChanged);
                }
                valueChangedHandlers += value;
            }
            remove
            {
                valueChangedHandlers -= value;
                if (valueChangedHandlers == null)
                {
                    parameter.RemoveValueListener(OnParameterValueChanged);
                }
            }
        }

        private void OnParameterValueChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (valueChangedHandlers != null)
            {
                valueChangedHandlers(this, new System.ComponentModel.PropertyChangedEventArgs(PropertyNames.Literals.fq()));
            }
        }
    }

    /// <summary>
    /// Stores the enum as text in a string document parameter and parses it into TEnum on every
    /// read.
    /// </summary>
    internal class EnumParameter<TEnum> : ParameterBase, LordaLor.IParameterAppEnum<TEnum> where TEnum : struct, System.IConvertible, System.IComparable
    {
        private NetParamLibCS.ParameterDocValue<string> parameter;
        private event System.ComponentModel.PropertyChangedEventHandler valueChangedHandlers;

        public EnumParameter(string name, NetParamLibCS.ParameterDocValue<string> docParameter)
        {
            // The generic constraints cannot require an enum, so this runtime check rejects other
            // struct types such as int before any parsing can happen.
            if (!typeof(TEnum).IsEnum)
            {
                throw new System.ArgumentException(PropertyNames.Literals.fS());
            }
            paramName = name;
            parameter = docParameter;
            paramResponse = ScenarioCatalog.GetResponseByName(name);
        }

        protected override NetParamLibCS.Parameter GetParameter()
        {
            return parameter;
        }

        public TEnum EnumValue
        {
            get
            {
                TEnum result;
                // Enum.TryParse is case-sensitive here and also accepts numeric text, so "2"
                // parses to the member whose value is 2, or to an undefined value 2.
                if (!System.Enum.TryParse(parameter.paramValue, out result))
                {
                    // This always throws, so result is returned only after a successful parse.
                    ParameterErrors.ThrowEnumParseFailure<TEnum>(parameter);
                }
                return result;
            }
            set
            {
                EnsureWritable();
                // Writes the member name, for example "Left", which TryParse reads back to the
                // same value.
                parameter.paramValue = value.ToString();
            }
        }

        public LordaLor.EnumValue<TEnum> Value
        {
            get { return new LordaLor.EnumValue<TEnum>(EnumValue); }
            set
            {
                if (value == null)
                {
                    // Null maps to default(TEnum), which is the value 0 of the enum, and that
                    // value still goes through the EnsureWritable check in EnumValue.
                    EnumValue = default(TEnum);
                    return;
                }
                EnumValue = value.Value;
            }
        }

        public override object ObjectValue
        {
            // Returns the raw stored string rather than a TEnum.
            get { return parameter.paramValue; }
            set
            {
                EnsureWritable();
                // Stores any value's ToString text without checking it against TEnum, so text that
                // does not parse makes the next EnumValue read throw.
                parameter.paramValue = value == null ? null : value.ToString();
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler ValueChanged
        {
            add
            {
                if (valueChangedHandlers == null)
                {
                    parameter.AddValueListener(OnParameterValueChanged);
                }
                valueChangedHandlers += value;
            }
            remove
            {
                valueChangedHandlers -= value;
                if (valueChangedHandlers == null)
                {
                    parameter.RemoveValueListener(OnParameterValueChanged);
                }
            }
        }

        private void OnParameterValueChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (valueChangedHandlers != null)
            {
                valueChangedHandlers(this, new System.ComponentModel.PropertyChangedEventArgs(PropertyNames.Literals.fq()));
            }
        }

        public System.Collections.Generic.IEnumerable<TEnum> EnumValues
        {
            // Lists every declared member in Enum.GetValues order (sorted by underlying value), as
            // a new read-only list on each call.
            get { return System.Linq.Enumerable.ToList(System.Linq.Enumerable.Cast<TEnum>(System.Enum.GetValues(typeof(TEnum)))).AsReadOnly(); }
        }

        public System.Collections.Generic.IEnumerable<TEnum> GetEnumValues(System.Nullable<LordaLor.ManikinNameEnum> manikin = default(System.Nullable<LordaLor.ManikinNameEnum>), System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<LordaLor.Scenario.ResponseEnum, string>> dependentResponseValues = null)
        {
            // Unlike EnumValues, this returns only the values that LordaLor.Tools allows for this
            // response, manikin and dependent values.
            return LordaLor.Tools.GetEnumValues<TEnum>(Response, manikin, dependentResponseValues);
        }
    }

    /// <summary>
    /// Each helper always throws; they are declared void so callers can use them as statements.
    /// </summary>
    internal class ParameterErrors
    {
        public static void ThrowWriteNotAllowed(ParameterBase parameter)
        {
            throw new LordaLor.ManikinException(string.Format(StringResources.WriteNotAllowed(), parameter.Name));
        }

        public static void ThrowWrongType(ParameterBase parameter)
        {
            throw new LordaLor.ManikinException(string.Format(StringResources.ValueTypeNotSupported(), parameter.Name, parameter.GetType().ToString()));
        }

        public static void ThrowEnumParseFailure<TEnum>(NetParamLibCS.ParameterDocValue<string> parameter)
        {
            // The cast to the base type selects the Name of the base Parameter for the message.
            throw new LordaLor.ManikinException(string.Format(StringResources.EnumParseFailed(), parameter.paramValue, typeof(TEnum).ToString(), ((NetParamLibCS.Parameter)parameter).Name));
        }
    }

    internal class ParameterConstants
    {
        public ParameterConstants()
        {
        }

        /// <summary>
        /// A static field that is not readonly, set once when the type is first used.
        /// </summary>
        public static string Descriptor = PropertyNames.Literals.Dy();
    }

    /// <summary>
    /// Keeps a de-duplicated list of strings in memory and writes it to an XML file only when Flush
    /// is called.
    /// </summary>
    internal class StringListStore
    {
        private bool enabled;
        private string filePath;
        private System.Collections.Generic.List<string> entries;
        private static string RootElementName = PropertyNames.Literals.dC();

        public StringListStore()
        {
            entries = new System.Collections.Generic.List<string>();
            try
            {
                // A missing or unparsable setting leaves the store enabled; only text that parses
                // as false disables it.
                if (!bool.TryParse(System.Configuration.ConfigurationManager.AppSettings[PropertyNames.Literals.DZ()], out enabled))
                {
                    enabled = true;
                }
                if (!enabled)
                {
                    // When disabled, filePath stays unset and the file is never touched.
                    return;
                }
                string fileName = System.Convert.ToString(System.Configuration.ConfigurationManager.AppSettings[PropertyNames.Literals.Dz()]);
                if (fileName == null)
                {
                    fileName = PropertyNames.Literals.dA();
                }
                else
                {
                    fileName = System.Environment.ExpandEnvironmentVariables(fileName);
                }
                string folder = System.Convert.ToString(System.Configuration.ConfigurationManager.AppSettings[PropertyNames.Literals.da()]);
                if (folder == null)
                {
                    folder = PropertyNames.Literals.dB();
                }
                else
                {
                    folder = System.Environment.ExpandEnvironmentVariables(folder);
                }
                // The directory comes from the assembly's CodeBase URI converted to a local path,
                // and a configured prefix is then stripped from it.
                string assemblyDirectory = System.IO.Path.GetDirectoryName(new System.Uri(System.Reflection.Assembly.GetExecutingAssembly().CodeBase).LocalPath);
                if (assemblyDirectory.StartsWith(PropertyNames.Literals.db()))
                {
                    assemblyDirectory = assemblyDirectory.Substring(PropertyNames.Literals.db().Length);
                }
                if (System.IO.Path.IsPathRooted(folder))
                {
                    filePath = System.IO.Path.Combine(folder, fileName);
                }
                else
                {
                    // A relative folder is resolved against the assembly directory: "bin" plus
                    // "..\data" plus "list.xml" gives "bin\..\data\list.xml", and GetFullPath
                    // collapses that to the data folder next to bin.
                    filePath = assemblyDirectory + System.IO.Path.DirectorySeparatorChar + folder + System.IO.Path.DirectorySeparatorChar + fileName;
                    filePath = System.IO.Path.GetFullPath(filePath);
                }
                if (!System.IO.File.Exists(filePath))
                {
                    // Creates the file holding an empty list, so later reads find valid XML.
                    WriteList(filePath, entries);
                }
                else
                {
                    try
                    {
                        entries = ReadList(filePath);
                    }
                    catch (System.Exception)
                    {
                        // If the content cannot be read, entries is still the empty list from the
                        // start of the constructor, so the file is overwritten with an empty list.
                        WriteList(filePath, entries);
                    }
                }
            }
            catch (System.Exception ex)
            {
                enabled = false;
                // Any failure above, including bad paths or I/O errors, is wrapped in a
                // ManikinException and passed to the caller.
                throw new LordaLor.ManikinException(StringResources.UsageLogUnavailable(), ex);
            }
        }

        public void Add(string entry)
        {
            if (!enabled)
            {
                return;
            }
            // Matching is ordinal and case-sensitive, so "a" and "A" are both kept.
            if (!entries.Contains(entry))
            {
                entries.Add(entry);
            }
        }

        public void Clear()
        {
            // Clears memory even when disabled; the file changes only at the next Flush.
            entries.Clear();
        }

        public void Flush()
        {
            try
            {
                if (!enabled)
                {
                    return;
                }
                if (entries == null)
                {
                    return;
                }
                // Rewrites the whole file from the in-memory list instead of appending to it.
                WriteList(filePath, entries);
            }
            catch (System.Exception ex)
            {
                throw new LordaLor.ManikinException(StringResources.UsageLogUnavailable(), ex);
            }
        }

        private static System.Collections.Generic.List<string> ReadList(string path)
        {
            System.IO.StreamReader reader = new System.IO.StreamReader(path);
            // Uses the same root element name as WriteList, so files written by this class can be
            // read back.
            System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(System.Collections.Generic.List<string>), new System.Xml.Serialization.XmlRootAttribute(RootElementName));
            try
            {
                return (System.Collections.Generic.List<string>)serializer.Deserialize(reader);
            }
            finally
            {
                reader.Close();
            }
        }

        private static void WriteList(string path, System.Collections.Generic.List<string> list)
        {
            System.Xml.Serialization.XmlSerializerNamespaces namespaces = new System.Xml.Serialization.XmlSerializerNamespaces();
            // Adds a namespace mapping built from one literal for both prefix and URI, which the
            // serializer uses instead of its default namespace declarations.
            namespaces.Add(PropertyNames.Literals.B(), PropertyNames.Literals.B());
            System.IO.StreamWriter writer = new System.IO.StreamWriter(path);
            System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(System.Collections.Generic.List<string>), new System.Xml.Serialization.XmlRootAttribute(RootElementName));
            serializer.Serialize(writer, list, namespaces);
            // If Serialize throws, this Close is skipped and the writer is not disposed here.
            writer.Close();
        }
    }

    /// <summary>
    /// Turns Base64 text into a UTF-16 string with a Rijndael transform whose key and IV are set
    /// once, at construction.
    /// </summary>
    internal sealed class Decryptor
    {
        private static readonly byte[] PlaceholderIv = new byte[16];
        private static readonly byte[] PlaceholderKey = new byte[32];

        private System.Security.Cryptography.SymmetricAlgorithm algorithm;

        public Decryptor()
        {
            System.Security.Cryptography.RijndaelManaged rijndael = new System.Security.Cryptography.RijndaelManaged();
            // A 16-byte IV matches Rijndael's default 128-bit block, and the 32-byte key selects a
            // 256-bit key.
            rijndael.IV = PlaceholderIv;
            rijndael.Key = PlaceholderKey;
            algorithm = rijndael;
        }

        public bool TryDecrypt(string encrypted, out string decrypted)
        {
            // Decoding runs as a pipeline: Base64 bytes go through the CryptoStream decryptor and
            // then into a UTF-16 reader, and the using blocks dispose each part.
            using (System.Security.Cryptography.ICryptoTransform decryptor = algorithm.CreateDecryptor())
            using (System.IO.StreamReader reader = new System.IO.StreamReader(new System.Security.Cryptography.CryptoStream(new System.IO.MemoryStream(System.Convert.FromBase64String(encrypted)), decryptor, System.Security.Cryptography.CryptoStreamMode.Read), System.Text.Encoding.Unicode))
            {
                decrypted = reader.ReadToEnd();
            }
            // Bad Base64 or failed decryption raises an exception from the reads above, so control
            // reaches this line only after the text has been read.
            return true;
        }
    }
}
