using ICSharpCode.SharpZipLib.Zip;
using LordaLor;
using LordaLor.Baseboard;
using LordaLor.Scenario;
using LordaLor.SessionLog;
using MDNSServices;
using NetClientLib;
using NetCommonLib;
using NetDataLib;
using NetLicenses;
using NetParamLibCS;
using NetRpcLib;
using NetRpcLib.Wcf;
using NetRpcLib.Wcf.Client;
using Simbox.Client;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Security.Principal;
using System.Text;
using System.Windows.Forms;
using EventType = LordaLor.SessionLog.EventType;
using VariantType = NetRpcLib.VariantType;

namespace KeyVerification
{
    // Implements the Manikin and Baseboard interfaces on top of the simulator client library.
    internal class ManikinClient : IManikin, IBaseboard
    {
        /// <summary>
        /// The external listeners registered on EventViewChanged.
        /// </summary>
        private event System.Action m_eventViewChanged;

        /// <summary>
        /// The variable that will host the handle to the AppEvent signalling a changed event view.
        /// </summary>
        private IParameterAppValue<int> m_eventViewChangedParameter = null;

        /// <summary>
        /// Event occurring whenever the event view have been modified (e.g. a drug have been administered or end-cpr triggered)
        /// </summary>
        public event System.Action EventViewChanged
        {
            // The parameter is fetched and subscribed only on the first add, and later adds just
            // extend the listener list. Removing the last listener keeps that subscription; the
            // value handler then finds no listener and does nothing.
            add // when someone registers on us.
            {
                // Subscribe to the parameter only the first time someone registers.
                if (this.m_eventViewChangedParameter == null)
                {
                    this.m_eventViewChangedParameter = GetParameterAppValue<int>(PropertyNames.Literals.Fs());
                    if (this.m_eventViewChangedParameter == null)
                    {
                        throw new ManikinException(PropertyNames.Literals.FT());
                    }
                    this.m_eventViewChangedParameter.ValueChanged += EventViewChanged_ValueChanged;
                }
                this.m_eventViewChanged += value; // Add the external client subscription
            }
            remove
            {
                this.m_eventViewChanged -= value;
            }
        }

        /// <summary>
        /// The external listeners registered on EventViewTimeChanged.
        /// </summary>
        private event System.Action m_eventViewTimeChanged;

        /// <summary>
        /// The variable that will host the handle to the AppEvent from the baseboard (with timestamp).
        /// </summary>
        private IParameterAppValue<int> m_eventViewTimeChangedParameter = null;

        /// <summary>
        /// Event occurring when the time of the event view have been modified (e.g. a drug have been administered or end-cpr triggered)
        /// </summary>
        public event System.Action EventViewTimeChanged
        {
            // Follows the same once-only subscription rule as EventViewChanged, on a separate
            // parameter.
            add // when someone registers on us.
            {
                // Subscribe to the parameter only the first time someone registers.
                if (this.m_eventViewTimeChangedParameter == null)
                {
                    this.m_eventViewTimeChangedParameter = GetParameterAppValue<int>(PropertyNames.Literals.Ft());
                    if (this.m_eventViewTimeChangedParameter == null)
                    {
                        throw new ManikinException(PropertyNames.Literals.FU());
                    }
                    this.m_eventViewTimeChangedParameter.ValueChanged += this.EventViewTimeChanged_ValueChanged;
                }
                this.m_eventViewTimeChanged += value; // Add the external client subscription
            }
            remove
            {
                this.m_eventViewTimeChanged -= value;
            }
        }

        /// <summary>
        /// Get the event view model, which is the data that will drive displaying event data (e.g. all the on going drugs and their status)
        /// </summary>
        /// <returns>The event view data model, which can be null (and should be handled as so)</returns>
        public EventViewType GetEventView()
        {
            // A null XML string means there is no event view. Callers get null, not an empty
            // model.
            string eventsViewAsXml = NetClientManager.sGet().getEventsViewAsXML();
            if (eventsViewAsXml == null) // If nothing to return
            {
                return null;
            }
            /// If an XML document was found return it (deserialized into EventViewType)
            return Tools.FromXml<EventViewType>(eventsViewAsXml);
        }

        /// <summary>
        /// Sends a simple event to the simulator
        /// </summary>
        /// <param name="id">Name of the trigger</param>
        /// <param name="values">The values sent with the trigger - up to 4</param>
        public void TriggerEvent(string id, string[] values)
        {
            EventValue eventId = new EventValue();
            eventId.eventId = id;
            eventId.values = values;
            // The id and values are forwarded as given, and a null values array is passed on
            // unchanged.
            NetClientManager.sGet().eventOccurred(eventId);
        }

        /// <summary>
        /// Sends a drug event to the simulator
        /// </summary>
        /// <param name="drugEvent">Name of the event</param>
        /// <param name="route">Route</param>
        /// <param name="isoDose">ISO dose in mg/kg</param>
        /// <param name="doseAndUnitAsRegistered">The dose string normalized to international datanorm - e.g. "mg/kg" and "g"</param>
        /// <param name="capTotalSeconds">Cap total time in seconds</param>
        public void TriggerDrugEvent(string drugEvent, string route, double isoDose, string doseAndUnitAsRegistered, int capTotalSeconds)
        {
            UnifiedDrugAdministration eventAdministration = new UnifiedDrugAdministration();
            eventAdministration.drugEvent = drugEvent;
            eventAdministration.route = route;
            eventAdministration.isoDose = isoDose;
            eventAdministration.doseAndUnitAsRegistered = doseAndUnitAsRegistered;
            eventAdministration.capTotalSeconds = capTotalSeconds;
            NetClientManager.sGet().drugEventOccurred(eventAdministration);
        }

        /// <summary>
        /// Sends one composite event describing a collection of 1..N sub-events
        /// </summary>
        /// <param name="compositeId">The id of the composite event</param>
        /// <param name="subIdValuesList">An ordered list of key/value pairs - where the key is the id of the sub-event and the value is a list of up to four strings containing the event values. Null or empty list is OK - then only composite event will be sent.</param>
        public void TriggerCompositeEvent(string compositeId, IEnumerable<KeyValuePair<string, string[]>> subIdValuesList)
        {
            // A null or empty sub-event list still sends the composite event, with an empty array
            // rather than null.
            List<EventValue> evVals = new List<EventValue>();
            if (subIdValuesList != null)
            {
                foreach (KeyValuePair<string, string[]> subIV in subIdValuesList)
                {
                    evVals.Add(new EventValue
                    {
                        eventId = subIV.Key,
                        values = subIV.Value
                    });
                }
            }

            NetClientManager.sGet().compositeEventOccurred(compositeId, evVals.ToArray());
        }

        /// <summary>
        /// Returns an array of IEventInfo interfaces - that each describes the state of an event from the SW side.
        /// </summary>
        /// <param name="eventIdList">Array of event ids/namess to get event information for</param>
        /// <returns>Array of IEventInfo interfaces</returns>
        public IEventInfo[] GetEventInfoList(string[] eventIdList)
        {
            List<IEventInfo> info_list = new List<IEventInfo>();
            // A null or empty id array returns an empty array without a server call.
            if (eventIdList != null && eventIdList.Length > 0)
            {
                List<string> ids = new List<string>();
                foreach (string evId in eventIdList)
                {
                    // Each id goes through SimulatorEvent.CompressEventId before the query. The
                    // results are wrapped in the order the server returns them.
                    ids.Add(SimulatorEvent.CompressEventId(evId));
                }

                NetRpcLib.EventInfo[] ev_infos = NetClientManager.sGet().getEventInfos(ids.ToArray());

                foreach (NetRpcLib.EventInfo ev_info in ev_infos)
                {
                    info_list.Add(new SimulatorEvent(ev_info));
                }
            }

            return info_list.ToArray();
        }

        /// <summary>
        /// Returns list of known event infos. This means all event that at least once have been triggered.
        /// </summary>
        /// <returns>Array of IEventInfo interfaces - where each IEventInfo is containing one event info for a given 
        /// event id</returns>
        public IEventInfo[] GetAllKnownEventInfoList()
        {
            List<IEventInfo> info_list = new List<IEventInfo>();
            NetRpcLib.EventInfo[] ev_infos = NetClientManager.sGet().getAllKnownEventInfos();
            foreach (NetRpcLib.EventInfo ev_info in ev_infos)
            {
                info_list.Add(new SimulatorEvent(ev_info));
            }

            return info_list.ToArray();
        }

        /// <summary>
        /// Include a comment item into the actual entries in the session log
        /// </summary>
        /// <param name="text">The actual text to be included</param>
        /// <param name="keyValueList">An array of key/value pairs that are included as arguments of the log comment.</param>
        private void logComment(string text, IEnumerable<KeyValuePair<string, string>> keyValueList)
        {
            List<LogArgument> logArguments = new List<LogArgument>();
            if (keyValueList != null)
            {
                foreach (KeyValuePair<string, string> keyValue in keyValueList)
                {
                    logArguments.Add(new LogArgument
                    {
                        name = keyValue.Key,
                        value = keyValue.Value
                    });
                }
            }
            NetClientManager.sGet().logComment(text, logArguments.ToArray());
        }

        /// <summary>
        /// Include a comment item into the actual entries in the session log
        /// </summary>
        /// <param name="text">The actual text to be included</param>
        /// <param name="correctness">A correctness value</param>
        public void AddComment(string text, CorrectnessEnum correctness)
        {
            List<KeyValuePair<string, string>> attrs = new List<KeyValuePair<string, string>>();
            // The correctness is attached as a single argument named after the enum type,
            // "CorrectnessEnum", with the member name as its value.
            attrs.Add(new KeyValuePair<string,string>(typeof(CorrectnessEnum).Name, correctness.ToString()));
            logComment(text, attrs);
        }

        /// <summary>
        /// The parameter holding the complete session log.
        /// </summary>
        private IParameterAppValue<string> m_logSessionEntries = null;

        /// <summary>
        /// The parameter holding newly added session log entries.
        /// </summary>
        private IParameterAppValue<string> m_activeSessionEventEntries = null;

        /// <summary>
        /// The event requesting a reload of the session log.
        /// </summary>
        private IParameterAppEvent m_logAppEvent = null;

        /// <summary>
        /// The first time this is called, the current session log is cached and
        /// the session log parameters are subscribed to.
        /// </summary>
        private void setupSessionLogHandler()
        {
            // A non-null m_logSessionEntries marks the setup as done, so both value subscriptions
            // are made only once per client.
            if (this.m_logSessionEntries != null) // If this have already been initialized - we can return immediately
                return;

            this.m_logSessionEntries = this.GetParameterAppValue<string>(PropertyNames.Literals.Fu());
            this.m_logSessionEntries.ValueChanged += m_logSessionEntries_ValueChanged;
            this.m_activeSessionEventEntries = this.GetParameterAppValue<string>(PropertyNames.Literals.FV());
            this.m_activeSessionEventEntries.ValueChanged += m_activeSessionEventEntries_ValueChanged;
            this.m_logAppEvent = GetParameterAppEvent(PropertyNames.Literals.Fv());

            // The cache is rebuilt from the full log first and the active entries second, so older
            // entries come before newer ones.
            this.m_sessionLogEntries.Clear();
            this.extractTypedTimedSessionEventValues(this.m_logSessionEntries, ref this.m_sessionLogEntries);
            this.extractTypedTimedSessionEventValues(this.m_activeSessionEventEntries, ref this.m_sessionLogEntries);
        }

        /// <summary>
        /// The entries of a composite event that has been started but not yet completed
        /// </summary>
        protected List<LogElementType> pendingCompositeEvent;

        /// <summary>
        /// Stores the list of all the session log entries received so far.
        /// </summary>
        private List<LogElementType> m_sessionLogEntries = new List<LogElementType>();

        /// <summary>
        /// The external listeners registered on SessionLogChanged.
        /// </summary>
        private event EventHandler<SessionLogEventArgs> m_sessionLogChanged;

        /// <summary>
        /// Events occurring when the log has be modified (e.g. a drug have been administered or detected or an event on the physical model)
        /// </summary>
        public event EventHandler<SessionLogEventArgs> SessionLogChanged
        {
            add
            {
                this.setupSessionLogHandler();
                this.m_sessionLogChanged += value;
            }
            remove
            {
                this.m_sessionLogChanged -= value;
            }
        }

        /// <summary>
        /// Gets the actual session log items
        /// </summary>
        public IEnumerable<LogElementType> SessionLog
        {
            get
            {
                this.setupSessionLogHandler();
                return this.m_sessionLogEntries.AsReadOnly();
            }
        }

        /// <summary>
        /// Walks the log elements in order. A CompositeEventStartType element opens a group; the
        /// following elements are collected until an EventType with the same EventId closes it, and
        /// then the whole group is added at once. For example, start(A), x, y, event(A) adds four
        /// entries together. The group is kept in a field, so one left open at the end of a string
        /// carries into the next call.
        /// </summary>
        private void extractTypedTimedSessionEventValues(IParameterAppValue<string> parameterContainerWithTypedTimedSessionEvents, ref List<LogElementType> evHnd)
        {
            string valueString = parameterContainerWithTypedTimedSessionEvents.Value;
            if (!String.IsNullOrWhiteSpace(valueString))
            {
                LogElementArray log = LogElementArray.FromXmlFragment(valueString);
                foreach (LogElementType logElement in log.LogElementsType)
                {
                    // A second start before the first group closes drops the entries collected so
                    // far and begins a new group.
                    if (logElement.LogItem.Item is CompositeEventStartType)
                    {
                        pendingCompositeEvent = new List<LogElementType>();
                    }

                    if (pendingCompositeEvent != null)
                    {
                        pendingCompositeEvent.Add(logElement);
                        // The first entry of a group is always its start element, because the
                        // group is created just before that element is added.
                        if (logElement.LogItem.Item is EventType && (logElement.LogItem.Item as EventType).EventId.Equals((pendingCompositeEvent[0].LogItem.Item as CompositeEventStartType).EventId))
                        {
                            evHnd.AddRange(pendingCompositeEvent);
                            pendingCompositeEvent = null;
                        }
                        continue;
                    }
                    else
                    {
                        evHnd.Add(logElement);
                    }
                }
            }
        }

        /// <summary>
        /// A complete reload might have occurred - we just update everything.
        /// </summary>
        private void m_logSessionEntries_ValueChanged(object sender, System.EventArgs e)
        {
            // An empty value leaves the cached log as it is rather than clearing it.
            if (String.IsNullOrEmpty(m_logSessionEntries.Value))
                return;

            // Both value handlers lock the same list, so a reload and an append never interleave.
            lock (m_sessionLogEntries)
            {
                m_sessionLogEntries.Clear();
                extractTypedTimedSessionEventValues(m_logSessionEntries, ref m_sessionLogEntries);
                if (m_sessionLogChanged != null && m_sessionLogEntries.Count > 0)
                {
                    // A reload reports the whole log as NewItems, as a read-only view.
                    m_sessionLogChanged(this, new SessionLogEventArgs { WasReloaded = true, NewItems = SessionLog });
                }
            }
        }

        /// <summary>
        /// Only new items are added.
        /// </summary>
        private void m_activeSessionEventEntries_ValueChanged(object sender, System.EventArgs e)
        {
            if (String.IsNullOrEmpty(m_activeSessionEventEntries.Value))
                return;
            List<LogElementType> newItems = new List<LogElementType>();
            lock (m_sessionLogEntries)
            {
                extractTypedTimedSessionEventValues(m_activeSessionEventEntries, ref newItems);
                // Appending is the only change made here. Only a reload clears the list.
                m_sessionLogEntries.AddRange(newItems); // We add - we can never delete from this container
                // No event is raised when nothing was added. That happens, for example, when the
                // fragment only extends a composite group that is still open.
                if (m_sessionLogChanged != null && newItems.Count > 0)
                {
                    m_sessionLogChanged(this, new SessionLogEventArgs { WasReloaded = false, NewItems = newItems.AsReadOnly() });
                }
            }
        }

        /// <summary>
        /// Gets the name of the SimulatorAPI client/process, derived from the calling code in the stack trace.
        /// </summary>
        private string scenarioClientName
        {
            get
            {
                // While the name still equals its initial value, it is derived from the current
                // stack trace on each read. If every branch leaves it unchanged, the derivation
                // runs again on the next read.
                if (this.m_scenarioClientName == PropertyNames.Literals.FW())
                {
                    string stackTrace = Environment.StackTrace;

                    int pos_a = stackTrace.IndexOf(PropertyNames.Literals.Fw());

                    int pos_b = stackTrace.IndexOf(PropertyNames.Literals.FX());

                    if (pos_a >= 0)
                    {
                        stackTrace = stackTrace.Substring(pos_a + PropertyNames.Literals.Fw().Length);

                        // Continue to read characters until the separator is seen - this is the end of the assembly name.
                        int matchSlashPos = stackTrace.IndexOf(PropertyNames.Literals.dB());
                        // Without a separator the whole remaining text becomes the name.
                        if (matchSlashPos >= 0)
                        {
                            stackTrace = stackTrace.Substring(0, matchSlashPos);
                        }
                        this.m_scenarioClientName = stackTrace;
                        NetDataLib.Log.Info(PropertyNames.Literals.Fx() + this.m_scenarioClientName);
                    }
                    else if (pos_b >= 0)
                    {
                        stackTrace = stackTrace.Substring(0, pos_b);

                        // Take the characters after the last separator - this is the assembly name.
                        int matchSlashPos = stackTrace.LastIndexOf(PropertyNames.Literals.dB());
                        // Without a separator the whole text before the marker becomes the name.
                        if (matchSlashPos >= 0)
                        {
                            stackTrace = stackTrace.Substring(matchSlashPos + 1);
                        }
                        this.m_scenarioClientName = stackTrace;
                        NetDataLib.Log.Info(PropertyNames.Literals.FY() + this.m_scenarioClientName);
                    }
                    else
                    {
                        NetDataLib.Log.Info(PropertyNames.Literals.Fy() + stackTrace);

                        // Append a counter to the default name until a name without registered parameter list entries is found.
                        for (int guess = 1; guess <= 100; ++guess)
                        {
                            // Tries the default name with 1, 2 and so on up to 100 appended, and
                            // takes the first one that has no registered parameter list entries.
                            // If suffixes 1 and 2 are in use, 3 is chosen. If all 100 are in use,
                            // the name stays at its initial value.
                            string guessClientName = this.m_scenarioClientName + guess.ToString();

                            if (NetClientManager.sGet().getParameterListEntries(guessClientName).Length == 0)
                            {
                                this.m_scenarioClientName = guessClientName;
                                break;
                            }
                        }
                    }
                }
                return this.m_scenarioClientName;
            }
        }

        /// <summary>
        /// Stores the client name of this local simulator API instance
        /// </summary>
        private string m_scenarioClientName = PropertyNames.Literals.FW();

        /// <summary>
        /// An explicit name stops the stack-trace derivation, unless the name equals the initial
        /// value.
        /// </summary>
        private void setScenarioClientName(string name)
        {
            m_scenarioClientName = name;
        }

        /// <summary>
        /// Keyed by the name with a baseboard or application prefix, so one name can be cached once
        /// per kind.
        /// </summary>
        private Dictionary<string, Parameter> m_constructedParameters = new Dictionary<string, Parameter>();

        private ManikinParameterMap m_parameterPermissioning = null;

        private bool m_runWindowsClientControlExtension;

        /// <summary>
        /// Records the names of the parameters requested through this interface.
        /// </summary>
        private StringListStore m_requestedParameterNames = null;

        private string m_use_license_key;

        private string m_ownCustomerID;

        /// <summary>
        /// Static, so the outcome of the first licensing check applies to every client in the
        /// process. Later constructors skip the check.
        /// </summary>
        private static bool m_licensing_initialized;

        /// <summary>
        /// The class constructor: creates internal resources and references to other managing classes.
        /// </summary>
        /// <param name="runWindowsClientControlExtension">Determines the client type registered when connecting</param>
        /// <param name="ownCustomerId">The unique id of the customer owning the Simulator API</param>
        /// <param name="useLicenseKey">The license key that allows for client to access certain trends and/or features</param>
        public ManikinClient(bool runWindowsClientControlExtension, string ownCustomerId = null, string useLicenseKey = null)
        {
            m_ownCustomerID = ownCustomerId;
            m_use_license_key = useLicenseKey;
            m_parameterPermissioning = new ManikinParameterMap();
            m_parameterDescriptions = new StringTable(m_parameterPermissioning.GetNameMap());
            m_runWindowsClientControlExtension = runWindowsClientControlExtension;
            m_requestedParameterNames = new StringListStore();

            if (!m_licensing_initialized)
            {
                // Licensing is set up only when both a customer id and a license key are given.
                if (!String.IsNullOrEmpty(ownCustomerId) && !String.IsNullOrEmpty(useLicenseKey))
                {
                    Licenses.init(PropertyNames.Literals.FZ(), ProductVersion, new SimboxManager.LogWriteCallback(WriteTrace));
                    Licenses license = NetLicenses.Licenses.@get();
                    // Licensing counts as initialized only when the key yields the package id 962
                    // at least once.
                    var matchCount = from t in license.packageIdsFromKey(m_use_license_key) where t == 962 select t;
                    if (matchCount.Count() > 0)
                    {
                        m_licensing_initialized = true;
                    }
                }
            }
        }

        /// <summary>
        /// The product version of this assembly as major + minor / 10.
        /// </summary>
        private static double ProductVersion
        {
            get
            {
                FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
                // For example, major 4 and minor 2 give 4.2.
                return versionInfo.ProductMajorPart + 0.1 * versionInfo.ProductMinorPart;
            }
        }

        private static void WriteTrace(string message)
        {
            Console.WriteLine(message);
        }

        /// <summary>
        /// Requests a reload of the session log.
        /// </summary>
        public void ReloadSessionLog()
        {
            setupSessionLogHandler();
            // Setting up the handler first ensures m_logAppEvent exists. The reloaded log then
            // arrives through m_logSessionEntries_ValueChanged.
            m_logAppEvent.Trigger();
        }

        /// <summary>
        /// Sets the name of the running client
        /// </summary>
        /// <param name="name">A string containing the name of the running software</param>
        public void SetParameterListName(string name)
        {
            NetDataLib.Log.Info(PropertyNames.Literals.Fz() + name);
            setScenarioClientName(name);
        }

        /// <summary>
        /// Resets all parameters stored within the interface by deleting them
        /// </summary>
        public void ResetParameters()
        {
            NetDataLib.Log.Info(PropertyNames.Literals.fA());
            // Cached wrappers are dropped, so the next request creates a new mirror.
            // m_modelVariableNames stays cached even though its list parameter is removed from the
            // dictionary.
            m_constructedParameters.Clear();
        }


        private List<string> m_modelVariableNames = null;

        /// <summary>
        /// On first use, fetches the model variable list as an enum parameter whose member names
        /// are the variable names. The list's own name is removed from them. After a successful
        /// read the names are kept for the life of the client.
        /// </summary>
        private bool isModelParameter(string name)
        {
            if (m_modelVariableNames == null)
            {
                try
                {
                    var variableList = ParameterMaker.sGet().createServerMirrorParameter(scenarioClientName, PropertyNames.Literals.fa(), NetParamLibCS.ParameterType.VARIABLE) as ParameterVariableEnum;
                    if (variableList == null)
                    {
                        throw new ManikinException(StringResources.ModelVariableListUnavailable());
                    }
                    // Stored under the plain name, without the prefix that
                    // GetAbstractTypedParameter puts on its keys.
                    m_constructedParameters.Add(PropertyNames.Literals.fa(), variableList);
                    List<string> initializeModelParameterList = new List<string>(variableList.GetEnumNames());
                    initializeModelParameterList.Remove(PropertyNames.Literals.fa());
                    m_modelVariableNames = initializeModelParameterList;
                }
                catch (Exception) 
                {
                    throw new ManikinException(StringResources.ModelVariableListUnavailable());
                }
            }
            return m_modelVariableNames.Contains(name);
        }

        /// <summary>
        /// Creates a list of parameter name and the client permission of each parameter.
        /// </summary>
        /// <returns>List of parameter names and client permissions.</returns>
        public Dictionary<string, LordaLor.ParameterPermission> GetParameterList()
        {
            return m_parameterPermissioning.GetPermissions();
        }

        /// <summary>
        /// Get the permissions of a specific parameter.
        /// </summary>
        /// <param name="name">Name of the parameter to get the permission for.</param>
        /// <returns>Permissions indicated as a ParameterPermission.</returns>
        public LordaLor.ParameterPermission GetParameterPermissions(string name)
        {
            return m_parameterPermissioning.GetPermission(name);
        }

        /// <summary>
        /// Returns a cached or newly created mirror of the named parameter, cast to T. Permissions
        /// are checked only when the mirror is first created.
        /// </summary>
        private T GetAbstractTypedParameter<T>(string name, bool is_baseboard_variable) where T : class
        {
            Parameter parameter;
            NetParamLibCS.ParameterType parameter_type = is_baseboard_variable ? NetParamLibCS.ParameterType.VARIABLE : NetParamLibCS.ParameterType.DOCUMENTABLE;
            string encodedValueSequence = null; // The default no encoded trigger value(s) prefixing.

            // The name may carry a base64 encoded name followed by a separator and an encoded value sequence.
            if (name.Contains(PropertyNames.Literals.fB()))
            {
                try
                {
                    // A name containing the marker carries a base64, UTF-8 encoded name before the
                    // marker and an encoded value sequence after it. The missing padding is
                    // restored first: a 6-character part has 6 % 4 = 2, so two '=' are appended to
                    // reach 8.
                    encodedValueSequence = name.Substring(name.IndexOf(PropertyNames.Literals.fB()) + 1);
                    string valueAndPrefixEnc = name.Substring(0, name.IndexOf(PropertyNames.Literals.fB()));
                    int mod4spacers = valueAndPrefixEnc.Length % 4;
                    if (mod4spacers > 0)
                    {
                        valueAndPrefixEnc += new string('=', 4 - mod4spacers);
                    }
                    name = Encoding.UTF8.GetString(Convert.FromBase64String(valueAndPrefixEnc));

                }
                catch // Any such failure means we must ignore the encoded value sequence.
                {
                    // When decoding fails, the name keeps its original form with the marker and
                    // suffix, and no value sequence is passed on.
                    encodedValueSequence = null;
                }
            }
            string parameterName = (is_baseboard_variable ? PropertyNames.Literals.fC() : PropertyNames.Literals.fb()) + name;
            if (!m_constructedParameters.TryGetValue(parameterName, out parameter))
            {
                // Permissions are looked up by the decoded name. Only None goes to the license
                // path; a read-only permission does not consult the license.
                LordaLor.ParameterPermission access = m_parameterPermissioning.GetPermission(name);
                bool explicit_access_override = false;

                // if not allowed to read or write and license was provided then try ask license engine for extra rights
                if (access == LordaLor.ParameterPermission.None)
                {
                    if (m_licensing_initialized)
                    {
                        // The key is checked with the encoded value sequence first and without it
                        // second. Either match grants access.
                        if (KeyValidator.IsKeyValid(m_ownCustomerID, m_use_license_key, name, encodedValueSequence, true))
                        {
                            explicit_access_override = true;
                        }
                        if (!explicit_access_override && KeyValidator.IsKeyValid(m_ownCustomerID, m_use_license_key, name, null, true))
                        {
                            explicit_access_override = true;
                        }
                    }
                    if (!explicit_access_override) // the name is not permitted in any way.
                    {
                        throw new ManikinException(String.Format(StringResources.ParameterNotPermitted(), name));
                    }
                }
                string parameterPathName = m_parameterPermissioning.Translate(name); // locate the internal full name of the parameter
                parameter = ParameterMaker.sGet().createServerMirrorParameter(scenarioClientName, parameterPathName, parameter_type);

                // A null mirror is not cached, so the next request tries to create it again, and
                // the caller gets null.
                if (parameter != null)
                {
                    m_constructedParameters.Add(parameterName, parameter);
                    // An access granted by the license also allows writing. Otherwise only an
                    // explicit Write permission does.
                    parameter.CanWrite = explicit_access_override || (access & LordaLor.ParameterPermission.Write) == LordaLor.ParameterPermission.Write;
                }
            }

            if (parameter == null)
            {
                return null;
            }

            // A type mismatch throws, but the mirror stays cached, so a later request with the
            // matching type reuses it.
            T result = parameter as T;
            if (result == null)
            {
                throw new ManikinException(String.Format(StringResources.ParameterTypeMismatch(), name, parameter.GetType(), typeof(T)));
            }

            // Only names handed out successfully are recorded. Disconnect writes them to the file
            // through Flush.
            m_requestedParameterNames.Add(name);
            Tools.GetResponse(name);

            return result;
        }

        /// <summary>
        /// Creates a IParameter object using the general interface specifying what the permissions are for the using interface and the ones specified by the target simulator engine.
        /// </summary>
        /// <param name="name">Specifying which parameter to create.</param>
        /// <returns>The requested IParameter</returns>
        public IParameter GetParameter(string name)
        {
            string parameterPathName_model = m_parameterPermissioning.Translate(name); // locate the full name of the variable
            // The translated name decides between a model and an application parameter. The first
            // call fetches the model variable list from the server.
            return GetParameter(name, isModelParameter(parameterPathName_model));
        }
        /// <summary>
        /// Creates a IParameter object using the general interface specifying what the permissions are for the using interface and the ones specified by the target simulator engine.
        /// </summary>
        /// <param name="name">Specifying which parameter to create.</param>
        /// <param name="isModel">Specifying whether this is a baseboard parameter or an application parameter.</param>
        /// <returns>The requested IParameter</returns>
        public IParameter GetParameter(string name, bool isModel)
        {
            // The wrapper type follows the mirror's parameter kind and variant type rather than
            // the caller's choice.
            Parameter parameter_mirror_top = GetAbstractTypedParameter<Parameter>(name, isModel);
            if (parameter_mirror_top == null)
            {
                return null;
            }
            return constructTypedWrapper(name, parameter_mirror_top);
        }

        /// <summary>
        /// Creates a model double parameter to send and/or receive values to/from the simulator engine.
        /// </summary>
        /// <param name="name">The name of the variable in the simulators mapping files.</param>
        /// <returns>A parameter interface for interfacing the simulator engines mapped variable.</returns>
        public IParameterModelDouble GetParameterModelDouble(string name)
        {
            return new DoubleParameterModel(name, GetAbstractTypedParameter<ParameterVariableDouble>(name, true), m_parameterDescriptions.Lookup(name));
        }

        /// <summary>
        /// Creates a model enum parameter to send and/or receive values to/from the simulator engine.
        /// </summary>
        /// <param name="name">The name of the variable in the simulators mapping files.</param>
        /// <returns>A parameter interface for interfacing the simulator engines mapped variable.</returns>
        public IParameterModelEnum GetParameterModelEnum(string name)
        {
            return new EnumParameterModel(name, GetAbstractTypedParameter<ParameterVariableEnum>(name, true), m_parameterDescriptions.Lookup(name));
        }

        /// <summary>
        /// Creates a model integer parameter to send and/or receive values to/from the simulator engine.
        /// </summary>
        /// <param name="name">The name of the variable in the simulators mapping files.</param>
        /// <returns>A parameter interface for interfacing the simulator engines mapped variable.</returns>
        public IParameterModelInteger GetParameterModelInteger(string name)
        {
            return new IntegerParameterModel(name, GetAbstractTypedParameter<ParameterVariableInteger>(name, true), m_parameterDescriptions.Lookup(name));
        }

        /// <summary>
        /// Creates a model string parameter to send and/or receive values to/from the simulator engine.
        /// </summary>
        /// <param name="name">The name of the variable in the simulators mapping files.</param>
        /// <returns>A parameter interface for interfacing the simulator engines mapped variable.</returns>
        public IParameterModelString GetParameterModelString(string name)
        {
            return new StringParameterModel(name, GetAbstractTypedParameter<ParameterVariableString>(name, true), m_parameterDescriptions.Lookup(name));
        }

        /// <summary>
        /// Creates a app event parameter to send and/or receive values to/from the simulator engine.
        /// </summary>
        /// <param name="name">The name of the application parameter in the simulators mapping files.</param>
        /// <returns>A event parameter interface for interfacing the simulator engines mapped event parameter.</returns>
        public IParameterAppEvent GetParameterAppEvent(string name)
        {
            return new AppEventParameter(name, GetAbstractTypedParameter<ParameterDocEvent>(name, false));
        }

        /// <summary>
        /// Creates a app event parameter to send and/or receive values to/from the simulator engine.
        /// </summary>
        /// <param name="name">The name of the application parameter in the simulators mapping files.</param>
        /// <returns>A event parameter interface for interfacing the simulator engines mapped event parameter.</returns>
        public IParameterAppEventBool GetParameterAppEventBool(string name)
        {
            return new AppEventBoolParameter(name, GetAbstractTypedParameter<ParameterDocEventBool>(name, false));
        }

        /// <summary>
        /// Creates a app value parameter to send and receive values to/from the simulator engine.
        /// </summary>
        /// <typeparam name="V">The C# type intended to be mapped to a Cairo type.</typeparam>
        /// <param name="name">The name of the application parameter in the simulators mapping files.</param>
        /// <returns>A value parameter interface for interfacing the simulator engines mapped value parameter.</returns>
        public IParameterAppValue<V> GetParameterAppValue<V>(string name) where V : IComparable<V>
        {
            return new ValueParameter<V>(name, GetAbstractTypedParameter<ParameterDocValue<V>>(name, false));
        }

        /// <summary>
        /// Creates a app time list parameter to send and receive values to/from the simulator engine.
        /// </summary>
        /// <typeparam name="V">The C# type intended to be mapped to a Cairo type.</typeparam>
        /// <param name="name">The name of the application parameter in the simulators mapping files.</param>
        /// <returns>A value parameter interface for interfacing the simulator engines mapped value parameter.</returns>
        public IParameterAppTimeList<V> GetParameterAppTimeList<V>(string name)
        {
            return new TimeListParameter<V>(name, GetAbstractTypedParameter<ParameterDocTimeList<V>>(name, false));
        }

        /// <summary>
        /// Creates an enum value typed application parameter of the specified enum C# type
        /// </summary>
        /// <typeparam name="E">Must be the enum type registered for the name, otherwise ManikinException will be thrown.</typeparam>
        /// <param name="name">The name of the application parameter in the simulators mapping files.</param>
        /// <returns>A value parameter interface for interfacing the simulator engines mapped value parameter.</returns>
        public LordaLor.IParameterAppEnum<E> GetParameterAppEnum<E>(string name) where E : struct, IConvertible, IComparable
        {
            Type type = ScenarioCatalog.GetEnumTypeForName(name);
            // The requested enum type must equal the catalog type exactly. A name with no catalog
            // enum type also ends up here and throws.
            if (typeof(E) != type)
            {
                throw new ManikinException(String.Format(StringResources.EnumTypeMismatch(), name, type, typeof(E)));
            }

            return new EnumParameter<E>(name, GetAbstractTypedParameter<ParameterDocValue<string>>(name, false));
        }


        /// <summary>
        /// Constructs the actual typed parameter, based on the variant type inspected, and assigns the top-level parameter mirror object.
        ///
        /// Used for both Baseboard and App Parameters.
        /// </summary>
        /// <param name="name">The actual name of the variable</param>
        /// <param name="parameter_mirror_top">The parameter mirror top-level object</param>
        private IParameter constructTypedWrapper(string name, Parameter parameter_mirror_top)
        {

            // The variant type is carried across by member name, through ToString and Parse. The
            // two enum types must share member names; their numeric values may differ.
            VariantType actualDataType = (VariantType)System.Enum.Parse(typeof(VariantType), parameter_mirror_top.VariantData.mVariantType.ToString());

            IParameter result = null;
            // Each supported combination of kind, variant type and mirror class yields a wrapper.
            // Any other combination leaves result null and throws below.
            if (parameter_mirror_top.Type == NetParamLibCS.ParameterType.VARIABLE) //Is the parameter mirror the right type?
            {
                if (actualDataType == VariantType.VT_TYPE_FLOAT)
                {
                    if (parameter_mirror_top as ParameterVariableDouble != null)
                    {
                        result = new DoubleParameterModel(name, parameter_mirror_top as ParameterVariableDouble, m_parameterDescriptions.Lookup(name));
                    }
                }
                else if (actualDataType == VariantType.VT_TYPE_ENUM)
                {
                    if (parameter_mirror_top as ParameterVariableEnum != null)
                    {
                        result = new EnumParameterModel(name, parameter_mirror_top as ParameterVariableEnum, m_parameterDescriptions.Lookup(name));
                    }
                }
                else if (actualDataType == VariantType.VT_TYPE_INT)
                {
                    if (parameter_mirror_top as ParameterVariableInteger != null)
                    {
                        result = new IntegerParameterModel(name, parameter_mirror_top as ParameterVariableInteger, m_parameterDescriptions.Lookup(name));
                    }
                }
                else if (actualDataType == VariantType.VT_TYPE_STRING)
                {
                    if (parameter_mirror_top as ParameterVariableString != null)
                    {
                        result = new StringParameterModel(name, parameter_mirror_top as ParameterVariableString, m_parameterDescriptions.Lookup(name));
                    }
                }
            }
            else if (parameter_mirror_top.Type == NetParamLibCS.ParameterType.DOCUMENTABLE) //Is the parameter mirror the right type?
            {
                if (actualDataType == VariantType.VT_TYPE_STRING)
                {
                    if (parameter_mirror_top as ParameterDocValue<string> != null)
                    {
                        // A string document parameter becomes an EnumParameter of the catalog's
                        // enum type when one is registered, and a plain string value otherwise.
                        Type requestedType = ScenarioCatalog.GetEnumTypeForName(name);
                        if (requestedType != null)
                        {
                            Type utilityEnumGenericType = typeof(EnumParameter<>);
                            var utilityEnumConstructor = utilityEnumGenericType.MakeGenericType(requestedType);
                            // Activator needs the public (string, ParameterDocValue<string>)
                            // constructor. An exception thrown by that constructor reaches the
                            // caller wrapped in a TargetInvocationException.
                            result = Activator.CreateInstance(utilityEnumConstructor, new object[] { name, parameter_mirror_top as ParameterDocValue<string> }) as IParameter;
                        }
                        else
                        {
                            result = new ValueParameter<string>(name, parameter_mirror_top as ParameterDocValue<string>);
                        }
                    }
                }
                else if (actualDataType == VariantType.VT_TYPE_EVENT_NONE)
                {
                    if (parameter_mirror_top as ParameterDocEvent != null)
                    {

                        result = new AppEventParameter(name, parameter_mirror_top as ParameterDocEvent);
                    }
                }
                else if (actualDataType == VariantType.VT_TYPE_EVENT_TRIGGER)
                {
                    if (parameter_mirror_top as ParameterDocEvent != null)
                    {

                        result = new AppEventParameter(name, parameter_mirror_top as ParameterDocEvent);
                    }
                }
                else if (actualDataType == VariantType.VT_TYPE_EVENT_VALUE)
                {
                    if (parameter_mirror_top as ParameterDocEventBool != null)
                    {

                        result = new AppEventBoolParameter(name, parameter_mirror_top as ParameterDocEventBool);
                    }
                }
                else if (actualDataType == VariantType.VT_TYPE_FLOAT)
                {
                    if (parameter_mirror_top as ParameterDocValue<double> != null)
                    {
                        result = new ValueParameter<double>(name, parameter_mirror_top as ParameterDocValue<double>);
                    }
                }
                else if (actualDataType == VariantType.VT_TYPE_INT)
                {
                    if (parameter_mirror_top as ParameterDocValue<int> != null)
                    {
                        result = new ValueParameter<int>(name, parameter_mirror_top as ParameterDocValue<int>);
                    }
                }
                else if (actualDataType == VariantType.VT_TYPE_BOOL)
                {
                    if (parameter_mirror_top as ParameterDocValue<bool> != null)
                    {
                        result = new ValueParameter<bool>(name, parameter_mirror_top as ParameterDocValue<bool>);
                    }
                }
                else if (actualDataType == VariantType.VT_TYPE_TABLE_TIME)
                {
                    // Time tables are always wrapped with int items.
                    if (parameter_mirror_top as ParameterDocTimeList<int> != null)
                    {
                        result = new TimeListParameter<int>(name, parameter_mirror_top as ParameterDocTimeList<int>);
                    }
                }
            }
            if (result == null)
            {
                throw new ManikinException(String.Format(PropertyNames.Literals.fc(), name));
            }
            return result;
        }

        /// <summary>
        /// Copies a file from the remote location to the local harddrive and waits for completion.
        /// </summary>
        /// <param name="remoteFileName">The path to the remote file</param>
        /// <param name="localFileName">The name and path on the local harddrive</param>
        /// <returns>Indicating the success of the operation</returns>
        public bool DownloadFileAndWait(string remoteFileName, string localFileName)
        {
            return NetClientManager.sGet().downloadFileAndWait(remoteFileName, localFileName);
        }

        /// <summary>
        /// Copies a file from the remote location to the local harddrive.
        /// </summary>
        /// <param name="remoteFileName">The path to the remote file</param>
        /// <param name="localFileName">The name and path on the local harddrive</param>
        /// <param name="transferComplete">Callback function to call when the file transfer is complete</param>
        /// <param name="data">User specified data, this object reference will be passed onto the user defined callback in the return function call for identification.</param>
        public void DownloadFile(string remoteFileName, string localFileName, FileTransferCompleteDelegate transferComplete, object data)
        {
            NetClientManager.sGet().downloadFile(remoteFileName, localFileName, new NetFileLib.Wcf.Client.FileTransferClient.FileTransferCompleteDelegate(transferComplete), data);
        }

        /// <summary>
        /// Place a file from the local machine to the remote machine and waits for completion.
        /// </summary>
        /// <param name="localFileName">The name and path on the local harddrive</param>
        /// <param name="remoteFileName">The path to the remote file</param>
        /// <returns>Indicating the success of the operation</returns>
        public bool UploadFileAndWait(string localFileName, string remoteFileName)
        {
            return NetClientManager.sGet().uploadFileAndWait(localFileName, remoteFileName);
        }

        /// <summary>
        /// Place a file from the local machine to the remote machine.
        /// </summary>
        /// <param name="localFileName">The name and path on the local harddrive</param>
        /// <param name="remoteFileName">The path to the remote file</param>
        /// <param name="transferComplete">Callback function to call when the file transfer is completet</param>
        /// <param name="data">User specified data, this object reference will be passed onto the user defined callback in the return function call for identification.</param>
        public void UploadFile(string localFileName, string remoteFileName, FileTransferCompleteDelegate transferComplete, object data)
        {
            NetClientManager.sGet().uploadFile(localFileName, remoteFileName, new NetFileLib.Wcf.Client.FileTransferClient.FileTransferCompleteDelegate(transferComplete), data);
        }

        /// <summary>
        /// Report an exception from client-side.
        /// </summary>
        /// <param name="ex">The exception to report</param>
        /// <param name="message">Optional message to flag the exception</param>
        public void ReportException(Exception ex, string message)
        {
            NetDataLib.ClientWarningManager.get().reportException(ex, message);
        }

        /// <summary>
        /// Report an error from client-side.
        /// </summary>
        /// <param name="message">Required message to flag the event</param>
        public void ReportError(string message)
        {
            NetDataLib.ClientWarningManager.get().reportError(message);
        }

        /// <summary>
        /// Report a trace from client-side.
        /// </summary>
        /// <param name="message">Required message to flag the event</param>
        public void ReportTrace(string message)
        {
            NetDataLib.ClientWarningManager.get().reportTrace(message);
        }

        /// <summary>
        /// Initialize the interface so that it will be able to communicate with the simulator engine.
        /// </summary>
        public void Initialize()
        {
            NetDataLib.Log.Info(PropertyNames.Literals.fD());
            NetDataLib.Client.ExceptionHandlingClient.sGet().AddExceptionHandler(new NetDataLib.ProcessExceptionDelegate(processNetworkLevelExceptions));
            NetDataLib.ClientWarningManager.get().initialize(false);
        }

        /// <summary>
        /// Event occurring whenever an exception is received from any part of the simulator engine.
        /// </summary>
        public event ExceptionReceivedDelegate ExceptionReceived = null;

        private long processNetworkLevelExceptions(NetCommonLib.ExceptionData data)
        {
            if (ExceptionReceived != null)
            {
                LordaLor.ExceptionData data_relay = new LordaLor.ExceptionData();
                data_relay.DateTime = data.mDateTime;
                data_relay.Destination = data.mDestination;
                data_relay.Message = data.mMessage;
                data_relay.Parameters = data.mParameters;
                // Priority and type are cast through int, so each pair of enums must agree on
                // numeric values, unlike the by-name mapping in constructTypedWrapper.
                data_relay.Priority = (ExceptionDataPriorityType)(int)data.mPriority;
                data_relay.Source = data.mSource;
                data_relay.StackTrace = data.mStackTrace;
                data_relay.TargetSite = data.mTargetSite;
                data_relay.Type = (ExceptionDataType)(int)data.mType;
                ExceptionReceived(data_relay);
            }
            // The return value is always 0, whether or not a listener was notified.
            return 0;
        }

        /// <summary>
        /// Returns an array of files, files and folders or an empty array.
        /// </summary>
        /// <param name="path">Path to search.</param>
        /// <param name="recursive">True if recursive (search in all subfolders), false otherwise.</param>
        /// <param name="filter">Filter expression</param>
        /// <returns>An array of files, files and folders or an empty array.</returns>
        public string[] GetFilesInDirectory(string path, bool recursive, string filter)
        {
            return NetClientManager.sGet().getFilesInDirectory(path, recursive, filter);
        }

        /// <summary>
        /// Returns an array of strings containing information about the currently registered Simulator API client instances
        /// </summary>
        /// <returns>List of the currently registered SimulatorAPI clients</returns>
        public string[] GetClientList()
        {
            // When the library version gate fails, a message box is shown and an empty list is
            // returned instead of an exception being thrown.
            if (!isClientLibraryRecentEnough())
            {
                this.newerDllRequired();
                return new string[] { };
            }
            NetDataLib.ClientInfo[] clientListInfo = NetClientManager.sGet().getRegisteredClientInfos();
            if (clientListInfo == null) // Null returned from implementation means interfacing issue
            {
                return new string[] { };
            }
            int num_clients = clientListInfo.Length;
            string[] resultList = new string[num_clients];
            for (int i = 0; i < num_clients; i++)
            {
                // Each entry is the client id and the client type joined by a separator.
                resultList[i] = clientListInfo[i].ClientId + PropertyNames.Literals.fd() + clientListInfo[i].ClientType.ToString();
            }
            return resultList;
        }

        /// <summary>
        /// Read baseboard packages (non-blocking).
        /// </summary>
        /// <returns>Packages read in an array of BaseboardPacket objects</returns>
        public LordaLor.Baseboard.BaseboardPacket[] BaseboardRead()
        {
            NetDataLib.BaseboardPacket[] ws_packets = NetClientManager.sGet().BaseboardRead();
            // The result array has the same length and order as the received packets.
            LordaLor.Baseboard.BaseboardPacket[] ret_packets = new LordaLor.Baseboard.BaseboardPacket[ws_packets.Length];
            int i = 0;
            foreach (NetDataLib.BaseboardPacket ws_packet in ws_packets)
            {
                ret_packets[i] = new LordaLor.Baseboard.BaseboardPacket();
                ret_packets[i].ClassId = ws_packet.ClassId;
                ret_packets[i].MsgId = ws_packet.MsgId;
                ret_packets[i].Data = ws_packet.Data;
                i++;
            }
            return ret_packets;
        }

        /// <summary>
        /// Write baseboard packages. Packages written are immediately sent to the part of built in SW that handles them.
        /// </summary>
        /// <param name="classId">Message class for this message</param>
        /// <param name="msgId">Message ID for this message</param>
        /// <param name="data">Packets to send to the destination manager</param>
        public void BaseboardWrite(byte classId, byte msgId, byte[] data)
        {
            NetClientManager.sGet().BaseboardWrite(classId, msgId, data);
        }

        /// <summary>
        /// Simulates a baseboard package, used for executing tests of the Simulator software.
        /// </summary>
        /// <param name="classId">Message class for this message</param>
        /// <param name="msgId">Message ID for this message</param>
        /// <param name="data">Package data</param>
        public void BaseboardSimulatePackage(byte classId, byte msgId, byte[] data)
        {
            Console.WriteLine(PropertyNames.Literals.fE());
            NetClientManager.sGet().BaseboardSimulatePackage(classId, msgId, data);
            Console.WriteLine(PropertyNames.Literals.fe());
        }

        /// <summary>
        /// Set baseboard state
        /// </summary>
        /// <param name="state">New state</param>
        /// <param name="enable">Enable state if true, disable if false</param>
        public void BaseboardSetState(BaseboardState state, bool enable)
        {
            // The state is passed as its numeric value, so BaseboardState values must match the
            // engine's.
            NetClientManager.sGet().BaseboardSetState((uint)state, enable);
        }

        /// <summary>
        /// Get baseboard state
        /// </summary>
        /// <returns>Read state</returns>
        public BaseboardState BaseboardGetState()
        {
            return (BaseboardState)NetClientManager.sGet().BaseboardGetState();
        }

        /// <summary>
        /// Sets the read timeout to use when retrieving data from the Baseboard.
        /// </summary>
        /// <param name="timeout">Read time out, must be a multiple of 20 ms to get a useful value.</param>
        public void BaseboardSetReadTimeout(int timeout)
        {
            NetClientManager.sGet().BaseboardSetReadTimeout(timeout);
        }

        private static NetRpcLib.Wcf.SetWindowPropertyEnum toWcfWindowProperty(LordaLor.SetWindowPropertyEnum input)
        {
            // Any value not listed maps to IGNORE, the same as IGNORE itself.
            switch (input)
            {
                case LordaLor.SetWindowPropertyEnum.FALSE:
                    {
                        return NetRpcLib.Wcf.SetWindowPropertyEnum.FALSE;
                    }
                case LordaLor.SetWindowPropertyEnum.TRUE:
                    {
                        return NetRpcLib.Wcf.SetWindowPropertyEnum.TRUE;
                    }
                case LordaLor.SetWindowPropertyEnum.FORCEFALSE:
                    {
                        return NetRpcLib.Wcf.SetWindowPropertyEnum.FORCEFALSE;
                    }
                case LordaLor.SetWindowPropertyEnum.FORCETRUE:
                    {
                        return NetRpcLib.Wcf.SetWindowPropertyEnum.FORCETRUE;
                    }
                case LordaLor.SetWindowPropertyEnum.TOGGLE:
                    {
                        return NetRpcLib.Wcf.SetWindowPropertyEnum.TOGGLE;
                    }
                case LordaLor.SetWindowPropertyEnum.IGNORE:
                    {
                        return NetRpcLib.Wcf.SetWindowPropertyEnum.IGNORE;
                    }
                default:
                    {
                        return NetRpcLib.Wcf.SetWindowPropertyEnum.IGNORE;
                    }
            }
        }

        /// <summary>
        /// Sets whether the UI Window of the Simulator API client indicated by the clientID parameter has the visible, floating, active and enabled properties
        /// </summary>
        /// <param name="clientID">Specific client id or "*" which will then be used meaning all SimulatorAPI clients</param>
        /// <param name="windowID">Specific window id or "*" to apply to all windows</param>
        /// <param name="visible">Visible property to set</param>
        /// <param name="floating">Floating property to set (pop-up)</param>
        /// <param name="active">Active property to set (requires visibility)</param>
        /// <param name="enabled">Enabled property to set (requires visibility)</param>
        /// <param name="selected">Selected property to set (requires visibility)</param>
        public void ModifyWindowProperties(string clientID, string windowID, LordaLor.SetWindowPropertyEnum visible, LordaLor.SetWindowPropertyEnum floating, LordaLor.SetWindowPropertyEnum active, LordaLor.SetWindowPropertyEnum enabled, LordaLor.SetWindowPropertyEnum selected)
        {
            NetClientManager.sGet().ModifyWindowProperties(clientID, windowID, toWcfWindowProperty(visible), toWcfWindowProperty(floating), toWcfWindowProperty(active), toWcfWindowProperty(enabled), toWcfWindowProperty(selected));
        }

        /// <summary>
        /// Applies the windowLayoutXmlFilePath on the given target and all connected clients share this level info
        /// </summary>
        /// <param name="clientID">Name of the client</param>
        /// <param name="windowLayoutXmlFilePath">Layout file</param>
        public void ModifyWindowLayout(string clientID, string windowLayoutXmlFilePath)
        {
            NetClientManager.sGet().ModifyWindowLayout(clientID, windowLayoutXmlFilePath);
        }

        /// <summary>
        /// Utility function to extract the DLL version of the simulator API interface
        /// </summary>
        /// <returns>A string containg the version number (major.minor.build.revision)</returns>
        public string GetVersion()
        {
            return Assembly.GetAssembly(typeof(NetDataLib.AliveData)).GetName().Version.ToString();
        }

        public string GetBestServerUri(string userInput)
        {
            string bestMatch = PropertyNames.Literals.B();
            int bestTarget = NetDataLib.ClientFacade.sGet().getBestTarget(userInput, IPAddress.Any);
            // Without connection entries the initial value is returned and bestTarget is not used.
            if (NetDataLib.ClientFacade.sGet().getNumConnectionEntries() > 0)
            {
                bestMatch = NetDataLib.ClientFacade.sGet().getConnectionUri(bestTarget);
            }
            return bestMatch;
        }

        public string ResolveHostAddress(string dnsName)
        {
            try
            {
                IPAddress[] preferNetworkAddress = System.Net.Dns.GetHostAddresses(dnsName);
                foreach (IPAddress possibleAddress in preferNetworkAddress)
                {
                    // Only the first IPv4 address is used. A host with only IPv6 addresses returns
                    // the same result as a failed lookup.
                    if (possibleAddress.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                    {
                        return PropertyNames.Literals.fF() + possibleAddress.ToString() + PropertyNames.Literals.ff();
                    }
                }
            }
            catch // DNS lookups may fail in their own manner.
            {
                return PropertyNames.Literals.B();
            }
            return PropertyNames.Literals.B();
        }

        private IMDNSService m_discoveryObject = null;

        /// <summary>
        /// Starts the discovery of simulators on the network.
        /// </summary>
        /// <returns>Returns the start status of the discovery</returns>
        public bool StartDiscovery()
        {
            // Repeated calls return true without creating a second service. False means the mDNS
            // service is not ready, and the call can be retried later.
            if (m_discoveryObject != null)
            {
                return true; // Already initialized
            }

            if (MDNSServices.HandleService.getStatus != MDNSServices.HandleService.ServiceStatus_t.STATUS_READY)
            {
                return false; // service not yet available (or no longer available - but this need not be fatal).
            }
            // the list of MDNS probe types to search for
            List<string> list = new List<string> { mZalrevelDNSTypes._SapsSimManSystemTypeManikin.ToString().Replace(PropertyNames.Literals.fG(), PropertyNames.Literals.fg())};
            
            // The service's ServiceList is read by GetDiscoveryList, and the events below are
            // relayed to DiscoveryNotification.
            m_discoveryObject = MDNSServiceFactory.CreateService(list);
            m_discoveryObject.AddedService += new AddedService(this.discoveryObject_addedService);
            m_discoveryObject.ChangedService += new ChangedService(this.discoveryObject_changedService);
            m_discoveryObject.RemovedService += new RemovedService(this.discoveryObject_removedService);

            return true;
        }

        /// <summary>
        /// Event passing opaque discovery result - raised when a simulator is added, changed or removed
        /// </summary>
        public event System.Action<DiscoveryEvent, string> DiscoveryNotification;

        private void discoveryObject_removedService(object sender, string name)
        {
            if (DiscoveryNotification != null)
            {
                DiscoveryNotification(DiscoveryEvent.Removed, name);
            }
        }

        private void discoveryObject_changedService(object sender, MDNSServiceArgs e)
        {
            if (DiscoveryNotification != null)
            {
                DiscoveryNotification(DiscoveryEvent.Changed, e.Name);
            }
        }

        private void discoveryObject_addedService(object sender, MDNSServiceArgs e)
        {
            if (DiscoveryNotification != null)
            {
                DiscoveryNotification(DiscoveryEvent.Added, e.Name);
            }
        }

        /// <summary>
        /// Gets an IEnumerable containing the collection of manikin infos
        /// </summary>
        /// <returns>An IEnumerable containing an indexed list of ManikinInfos.</returns>
        public IEnumerable<ManikinInfo> GetDiscoveryList()
        {
            if (!isClientLibraryRecentEnough())
            {
                this.newerDllRequired();
                return new List<ManikinInfo>();
            }
            List<ManikinInfo> discoveredManikins = new List<ManikinInfo>();
            // Before StartDiscovery succeeds, or after StopDiscovery, the list is empty.
            if (m_discoveryObject == null)
            {
                return discoveredManikins;
            }
            foreach (KeyValuePair<string, MDNSServiceItem> item in m_discoveryObject.ServiceList)
            {
                MDNSServiceItem manikin = item.Value;
                ManikinInfo info = new ManikinInfo();
                string test;
                if (manikin.TxtDictionary.TryGetValue(PropertyNames.Literals.fH(), out test))
                {
                    info.SessionMaster = test;
                }
                if (manikin.TxtDictionary.TryGetValue(PropertyNames.Literals.fh(), out test))
                {
                    info.SessionServer = test;
                }
                if (manikin.TxtDictionary.TryGetValue(PropertyNames.Literals.fI(), out test))
                {
                    info.PhysicalCheck = test;
                }
                if (manikin.TxtDictionary.TryGetValue(PropertyNames.Literals.fi(), out test))
                {
                    info.Version = test;
                }
                info.ComputerName = manikin.HostNameWithoutDomain;
                List<Tuple<IPAddress, NetworkInterface>> AddressList = new List<Tuple<IPAddress, NetworkInterface>>();
                foreach(MDNSServiceItemLocation addresslocation in manikin.Addresses)
                {
                    AddressList.Add(new Tuple<IPAddress, NetworkInterface>(addresslocation.IPAddress, addresslocation.NetworkInterface));
                }
                info.AddressList = AddressList;
                info.Id = manikin.FullName;
                discoveredManikins.Add(info);
            }

            return discoveredManikins.AsReadOnly();
        }

        /// <summary>
        /// Teardown of the discovery mechanism
        /// </summary>
        public void StopDiscovery()
        {
            if (m_discoveryObject != null)
            {
                // Delegates compare equal by target and method, so these new instances remove the
                // handlers added in StartDiscovery.
                m_discoveryObject.AddedService -= new AddedService(this.discoveryObject_addedService);
                m_discoveryObject.ChangedService -= new ChangedService(this.discoveryObject_changedService);
                m_discoveryObject.RemovedService -= new RemovedService(this.discoveryObject_removedService);
                // Clean all of the resources associated with discovery
                m_discoveryObject.Disconnect();
                // A later StartDiscovery creates a new service rather than reusing this one.
                m_discoveryObject = null; // This entity should never be reusable
            }
        }

        private Action<bool> m_connectionLostCallback = null;

        private bool m_isConnected;

        private void connectExitEventHandler()
        {
            if (m_connectionLostCallback != null)
            {
                // The reconnect callback reports false. The shutdown callback in
                // connectKickEventHandler reports true.
                m_connectionLostCallback(/*exit_or_kick*/false);
            }
        }

        private void connectKickEventHandler(bool exit, bool should_exit)
        {
            if (m_connectionLostCallback != null)
            {
                m_connectionLostCallback(/*exit_or_kick*/true);
            }
        }

        /// <summary>
        /// Initialize the interface so that it will connect to the simulator engine.
        /// </summary>
        /// <param name="server">Name or ip address of the server.</param>
        /// <param name="lostConnection">The callback to be used if the connection is lost. The argument is true if the client was replaced or shut down, false on reconnect.</param>
        /// <returns>True is successfully connected, false if not.</returns>
        public bool Connect(string server, Action<bool> lostConnection)
        {
            if (!this.isClientLibraryRecentEnough())
            {
                this.newerDllRequired();
                return false;
            }
            // An empty server name, or one containing the marker, returns false before any
            // connection attempt.
            if (String.IsNullOrEmpty(server))
            {
                return false;
            }
            if (server.Contains(PropertyNames.Literals.fJ()))
            {
                return false;
            }
            string specifier = String.Format(PropertyNames.Literals.fj(), server);
            try
            {
                // A SecurityException shows a message box, and m_isConnected keeps its previous
                // value.
                m_isConnected = NetClientManager.sGet().startClientOrThrow(specifier, null, this.m_runWindowsClientControlExtension ? NetDataLib.ClientType.APPLICATION_CONTROL : NetDataLib.ClientType.APPLICATION_READONLY, NetDataLib.FormatterType.FT_JSON, false, false, 3, PropertyNames.Literals.fK());
            }
            catch (System.Security.SecurityException) // The server refused the connection of another client
            {
                MessageBox.Show(StringResources.ConnectionRefused(), StringResources.MessageCaption(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            // The callbacks are registered whether or not the connection succeeded, replacing
            // those from any earlier Connect.
            m_connectionLostCallback = lostConnection;
            NetClientManager.sGet().SetOnReconnectCallback(connectExitEventHandler);
            NetClientManager.sGet().SetOnShutDownCallback(connectKickEventHandler);

            if (m_isConnected)
            {
                NetDataLib.Client.ExceptionHandlingClient.sGet().ReportNetworkConnected();
            }

            return m_isConnected;
        }

        /// <summary>
        /// removes the Simulator API client from the Simulator API server - this is to be performed, typically when stopping the entire client software.
        /// </summary>
        public void RemoveClient()
        {
            // Unlike Disconnect, this does not flush the recorded parameter names.
            m_isConnected = false;
            m_connectionLostCallback = null;
            string userId = NetDataLib.ClientInfo.GetOwnId();
            NetClientManager.sGet().removeClient(userId);
        }

        /// <summary>
        /// Disconnect the interface from the simulator engine.
        /// </summary>
        public void Disconnect()
        {
            m_isConnected = false;
            m_requestedParameterNames.Flush();
            m_connectionLostCallback = null;
            NetClientManager.sGet().terminateClient();
        }

        /// <summary>
        /// Process incoming messages
        /// </summary>
        public void ProcessDataFromServer()
        {
            NetClientManager manager = NetClientManager.sGet();
            if (manager == null)
            {
                return;
            }
            manager.processBufferedData(null, null);
        }

        /// <summary>
        /// Gets information if connection to simulator is active.
        /// </summary>
        public bool IsConnected
        {
            get
            {
                return m_isConnected;
            }
        }

        /// <summary>
        /// Checks if the client is still connected to the server.
        /// </summary>
        /// <returns>true if connection is ok, false otherwise</returns>
        public bool CheckConnection()
        {
            // Updates the flag that IsConnected returns. IsConnected itself never asks the server.
            m_isConnected = NetClientManager.sGet().isServerConnectionOk();
            return m_isConnected;
        }

        /// <summary>
        /// Gets the server address on which the master is listening on
        /// </summary>
        /// <returns>Server address if available, null if unavailable.</returns>
        public IPAddress GetServerAddress()
        {
            IPAddress address = IPAddress.Any;
            // An address string that does not parse gives null rather than IPAddress.Any.
            if (IPAddress.TryParse(NetClientManager.sGet().getServerAddress(), out address))
            {
                return address;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Gets current server time.
        /// </summary>
        /// <returns>Server time if available, null if unavailable.</returns>
        public string GetServerTime()
        {
            return NetClientManager.sGet().GetServerTime();
        }

        private bool isScenarioZalrevelEncrypted(string scen_path_file)
        {
            using (FileStream fs = File.Open(scen_path_file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                BinaryReader br = new BinaryReader(fs);
                // A file shorter than three characters yields fewer, which is why the length is
                // checked before the characters.
                char[] fileHeader = br.ReadChars(3);
                br.Close();
                return fileHeader.Length >= 3 && fileHeader[0] == 'L' && fileHeader[1] == 'A' && fileHeader[2] == 'S'; // L, A, S expected as first chars of an encrypted file.
            }
        }

        private static bool isScenarioSignEncrypted(string scen_path_file)
        {
            try
            {
                using (FileStream fileToOpen = File.OpenRead(scen_path_file))
                {
                    using (ZipFile zipFile = new ZipFile(fileToOpen))
                    {
                        // The FileStream is closed by its own using block, not by the ZipFile.
                        zipFile.IsStreamOwner = false;
                        foreach (ZipEntry zipEntry in zipFile)
                        {
                            if (zipEntry.Name == PropertyNames.Literals.fk())
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // A file that is not a zip archive counts as not sign-encrypted, so it passes this
                // check.
                return false;
            }
            return false;
        }

        /// <summary>
        /// Time to wait for the scenario to signal that it has been started.
        /// </summary>
        private const int ScenarioStartTimeoutMs = 10000;

        /// <summary>
        /// Uploads the scenario (and optional profile) and tells the scenario handler to start it on the simulator engine.
        /// </summary>
        /// <returns>True if successfull, false if not.</returns> 
        /// <exception cref="ManikinException">Exception thrown on fail cases.</exception>
        public bool StartScenario(string scenarioFilePath, string profileFilePath)
        {
            TriggerWaiter scenarioStarted = new TriggerWaiter();


            // All local checks run before anything is sent to the server, so a rejected file
            // causes no server traffic.
            if (scenarioFilePath == null || scenarioFilePath.Length == 0)
            {
                throw new ManikinException(PropertyNames.Literals.fL());
            }
            if (!File.Exists(scenarioFilePath))
            {
                throw new ManikinException(String.Format(PropertyNames.Literals.fl(), scenarioFilePath));
            }

            bool profilePathGiven = !String.IsNullOrEmpty(profileFilePath);

            if (profilePathGiven)
            {
                if (!File.Exists(profileFilePath))
                {
                    throw new ManikinException(String.Format(PropertyNames.Literals.fM(), profileFilePath));
                }
            }
            if (isScenarioZalrevelEncrypted(scenarioFilePath))
            {
                throw new ManikinException(string.Format(PropertyNames.Literals.fm(), scenarioFilePath));
            }
            if (isScenarioSignEncrypted(scenarioFilePath)) // check what kind of encryption has been used
            {
                throw new ManikinException(String.Format(PropertyNames.Literals.fN(), scenarioFilePath));
            }

            if (!CheckConnection())
            {
                throw new ManikinException(PropertyNames.Literals.fn());
            }

            // This event is triggered before the session is prepared and the files are uploaded.
            GetParameterAppEventBool(PropertyNames.Literals.fO()).Trigger();

            NetClientManager.sGet().prepareForNewSession(); // Reset internal state before the new session
            string uploadLocationKey = PropertyNames.Literals.fo();
            string scenName = Path.GetFileName(scenarioFilePath);

            // The remote path is built with the local directory separator.
            string scenarioRemoteFilePath = uploadLocationKey + Path.DirectorySeparatorChar + scenName;
            if (!NetClientManager.sGet().uploadFileAndWait(scenarioFilePath, scenarioRemoteFilePath))
            {
                return false;
            }
            // Without a profile, profileName keeps its initial value.
            string profileName = PropertyNames.Literals.B();
            if (profilePathGiven)
            {
                profileName = Path.GetFileName(profileFilePath);
                string profileRemoteFilePath = uploadLocationKey + Path.DirectorySeparatorChar + profileName;
                if (!NetClientManager.sGet().uploadFileAndWait(profileFilePath, profileRemoteFilePath))
                {
                    return false;
                }
            }

            string uid = WindowsIdentity.GetCurrent().Name.ToString();
            if (uid.LastIndexOf('\\') > 0)
            {
                uid = uid.Substring(uid.LastIndexOf('\\') + 1);
            }

            // For example, the computer name, the separator and process id 4321.
            string computer_name = HostNameInfo.GetActualComputerName() + PropertyNames.Literals.fd() + Process.GetCurrentProcess().Id.ToString();

            IParameterAppEvent scenarioStartedEvent = GetParameterAppEvent(PropertyNames.Literals.fP());
            scenarioStarted.Signal = new System.Threading.AutoResetEvent(false);

            int status = NetClientManager.sGet().startScenario(scenName, uid, profileName, computer_name);
            if (status == (int)ScenarioStartResult.Started)
            {
                System.ComponentModel.PropertyChangedEventHandler target = new System.ComponentModel.PropertyChangedEventHandler(scenarioStarted.OnParameterTriggered);
                scenarioStartedEvent.Triggered += target;
                // The wait lasts at most ScenarioStartTimeoutMs, and its result is ignored. Only
                // the start status decides the return value.
                scenarioStarted.Signal.WaitOne(ScenarioStartTimeoutMs);
                scenarioStartedEvent.Triggered -= target;
            }

            return status == (int)ScenarioStartResult.Started;
        }

        private StringTable m_parameterDescriptions = null;

        /// <summary>
        /// Enumerate known user defined variables
        /// </summary>
        /// <returns>The user defined variables</returns>
        public IEnumerable<IUserDefinedVariable> GetUserDefinedVariables()
        {
            // The parameter and the store are created once and reused on later calls.
            if (m_userDefinedVariablesParameter == null)
            {
                m_userDefinedVariablesParameter = GetParameterAppValue<string>(PropertyNames.Literals.fp());
            }
            if (m_userDefinedVariables == null)
            {
                m_userDefinedVariables = new VariableStore(m_userDefinedVariablesParameter);
            }
            return m_userDefinedVariables.GetVariables();
        }

        private IParameterAppValue<string> m_userDefinedVariablesParameter = null;
        private VariableStore m_userDefinedVariables = null;

        /// <summary>
        /// Create a parameter, and represent it as a user defined variable to the
        /// interface.
        /// </summary>
        /// <param name="name">name of the variable</param>
        /// <param name="initialValue">an init. value, may be empty or null</param>
        /// <returns>An IUserDefinedVariableString interface representing access to the variable</returns>
        public IUserDefinedVariableString AddUserDefinedVariable(string name, string initialValue)
        {
            // Ensures the store exists before the variable is set.
            if (m_userDefinedVariables == null)
            {
                GetUserDefinedVariables();
            }
            return m_userDefinedVariables.SetVariableValue(name, initialValue);
        }

        IParameterAppValue<int> m_manikinTypeParameter = null;

        /// <summary>
        /// Gets an enum indicating the type of manikin the simulator runs
        /// </summary>
        /// <returns>Enum indicating which directly compatible simulator it runs</returns>
        public ManikinNameEnum GetManikinType()
        {
            if (m_manikinTypeParameter == null)
            {
                m_manikinTypeParameter = GetParameterAppValue<int>(PropertyNames.Literals.fQ());
            }
            // The int is cast to the enum without checking it, so an unmapped value passes
            // through.
            return (ManikinNameEnum)m_manikinTypeParameter.Value;
        }

        /// <summary>
        /// Return information objects containing currently running handlers
        /// Inserted @SINCE SimulatorAPI version 16-1-5-0
        /// </summary>
        /// <returns>List of pares of [id|name] of the currently running handlers</returns>
        public IEnumerable<KeyValuePair<int, string>> GetRunningHandlers()
        {
            List<KeyValuePair<int, string>> result = new List<KeyValuePair<int, string>>();
            foreach (NetRpcLib.NamedId x in NetClientManager.sGet().getRunningHandlers())
            {
                result.Add(new KeyValuePair<int, string>(x.id, x.displayName));
            }
            return result.AsReadOnly();
        }

        /// <summary>
        /// Return information objects containing currently running trends
        /// Inserted @SINCE SimulatorAPI version 16-1-5-0
        /// </summary>
        /// <returns>List of pares of [id|name] of the currently running trends</returns>
        public IEnumerable<KeyValuePair<int, string>> GetRunningTrends()
        {
            List<KeyValuePair<int, string>> result = new List<KeyValuePair<int, string>>();
            foreach (NetRpcLib.NamedId x in NetClientManager.sGet().getRunningTrends())
            {
                result.Add(new KeyValuePair<int, string>(x.id, x.displayName));
            }
            return result.AsReadOnly();
        }

        /// <summary>
        /// Returns the length of a trend in ms
        /// </summary>
        /// <param name="id">Trend id</param>
        /// <returns>Length in ms</returns>
        public int GetTrendLength(int id)
        {
            return NetClientManager.sGet().getTrendLength(id);
        }

        /// <summary>
        /// Returns the current playing position of a trend in ms
        /// </summary>
        /// <param name="id">Trend id</param>
        /// <returns>Current playing position in ms</returns>
        public int GetTrendPlayedLength(int id)
        {
            return NetClientManager.sGet().getTrendPlayedLength(id);
        }

        /// <summary>
        /// Check whether a trend is running (i.e. started and not stopped)
        /// </summary>
        /// <param name="id">Trend id</param>
        /// <returns>True if trend is running</returns>
        public bool IsTrendRunning(int id)
        {
            return NetClientManager.sGet().isTrendRunning(id);
        }

        /// <summary>
        /// Add a trend based on a path in the client file system. The path can also be a directory. Path will be uploaded
        /// to target computer and added to engine.<br/>
        /// Inserted @SINCE SimulatorAPI version 16-5-0-0
        /// </summary>
        /// <param name="path">Path on client file system to add as a trend to the simulator engine</param>
        /// <returns>The id of the trend if added - id > -1. Returns -1 on fail. Store the id to ensure that the trend may be accessed later.</returns>
        public int AddTrend(string path)
        {
            return NetClientManager.sGet().addTrendFromClient(path);
        }

        /// <summary>
        /// Start a trend identified by a given id
        /// </summary>
        /// <param name="id">Trend id</param>
        public void StartTrend(int id)
        {
            NetClientManager.sGet().startTrend(id);
        }

        /// <summary>
        /// Stop a trend, hence removing it
        /// </summary>
        /// <param name="id">Trend id</param>
        public void StopTrend(int id)
        {
            NetClientManager.sGet().stopTrend(id);
        }

        /// <summary>
        /// Pause all trends
        /// </summary>
        public void PauseAllTrends()
        {
            NetClientManager.sGet().pauseAllTrends();
        }

        /// <summary>
        /// Pause a trend identified by a given id
        /// </summary>
        /// <param name="id">Trend id</param>
        public void PauseTrend(int id)
        {
            NetClientManager.sGet().pauseTrend(id);
        }

        /// <summary>
        /// Resume all trends
        /// </summary>
        public void ResumeAllTrends()
        {
            NetClientManager.sGet().resumeAllTrends();
        }

        /// <summary>
        /// Resume a trend identified by a given id
        /// </summary>
        /// <param name="id">Trend id</param>
        public void ResumeTrend(int id)
        {
            NetClientManager.sGet().resumeTrend(id);
        }

        /// <summary>
        /// Restarts a specific trend
        /// </summary>
        /// <param name="id">Trend id</param>
        public void RestartTrend(int id)
        {
            NetClientManager.sGet().restartTrend(id);
        }

        /// <summary>
        /// Starts (including initialize) a handler from the messageHandlers directory
        /// </summary>
        /// <param name="handlerName">Path to a handler in the messagehandlers directory, using backslash "\" as separator and excluding the filename extension ".dll"</param>
        /// @SINCE 15-0-3-0 
        public void StartHandler(string handlerName)
        {
            NetClientManager.sGet().startHandler(handlerName);
        }

        ///<summary>
        /// Stops a currently running handler. If the Handler Id ID is invalid or not referencing a running handler - nothing happens.
        ///</summary>
        ///<param name="id">The id of the handler to stop</param> 
        /// @SINCE 15-0-3-0
        public void StopHandler(int id)
        {
            NetClientManager.sGet().stopHandler(id);
        }

        /// <summary>
        /// Determines whether a given response is supported by the manikin type of this simulator API client
        /// </summary>
        /// <param name="responseEnum">The response to check</param>
        /// <returns>true if response is supported, false if not</returns>
        public bool IsResponseSupported(ResponseEnum responseEnum)
        {
            return ScenarioCatalog.IsResponseSupported(GetManikinType(), responseEnum);
        }

        /// <summary>
        /// Gets an integer described by an identifier from the profile xml Variables element
        /// </summary>
        /// <param name="id">The identifier of the value in question</param>
        /// <returns>Returns the value</returns>
        public int GetProfileInt(string id)
        {
            return NetClientManager.sGet().easyGetInt(id, PropertyNames.Literals.B());
        }

        /// <summary>
        /// Gets a double described by an identifier from the profile xml Variables element
        /// </summary>
        /// <param name="id">The identifier of the value in question</param>
        /// <returns>Returns the value</returns>
        public double GetProfileDouble(string id)
        {
            return NetClientManager.sGet().easyGetDouble(id, PropertyNames.Literals.B());
        }

        /// <summary>
        /// Gets a boolean described by an identifier from the profile xml Variables element
        /// </summary>
        /// <param name="id">The identifier of the value in question</param>
        /// <returns>Returns the value</returns>
        public bool GetProfileBool(string id)
        {
            return NetClientManager.sGet().easyGetBool(id, PropertyNames.Literals.B());
        }

        /// <summary>
        /// Gets a string described by an identifier from the profile xml Variables element
        /// </summary>
        /// <param name="id">The identifier of the string in question</param>
        /// <returns>Returns a string containing content or An empty string if not found</returns>
        public string GetProfileString(string id)
        {
            return NetClientManager.sGet().easyGetGString(id, PropertyNames.Literals.B());
        }

        private bool m_dllVersionChecked;
        private bool m_dllRecentEnough;

        /// <summary>
        /// Checks once whether the client library is recent enough.
        /// </summary>
        private bool isClientLibraryRecentEnough()
        {
            // The check runs once per client, and the result is cached even when it is false.
            if (m_dllVersionChecked)
            {
                return m_dllRecentEnough;
            }
            m_dllVersionChecked = true;
            // A file major version below 10 fails, so 9.x fails and 10.0 passes.
            if (FileVersionInfo.GetVersionInfo(typeof(NetDataLib.AliveData).Assembly.Location).FileMajorPart < 10)
            {
                return false;
            }
            return m_dllRecentEnough = true;
        }

        private void newerDllRequired()
        {
            MessageBox.Show(StringResources.ClientLibraryTooOld(), StringResources.MessageCaption(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        private void EventViewChanged_ValueChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // A value of -1 suppresses the notification.
            if (m_eventViewChangedParameter.Value != -1 && m_eventViewChanged != null)
            {
                m_eventViewChanged();
            }
        }

        private void EventViewTimeChanged_ValueChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (m_eventViewTimeChanged != null)
            {
                m_eventViewTimeChanged();
            }
        }

        /// <summary>
        /// Signals when the awaited parameter has been triggered.
        /// </summary>
        private sealed class TriggerWaiter
        {
            public System.Threading.AutoResetEvent Signal;

            /// <summary>
            /// Any trigger sets the event. AutoResetEvent releases one waiter and then resets
            /// itself.
            /// </summary>
            internal void OnParameterTriggered(object sender, System.ComponentModel.PropertyChangedEventArgs e)
            {
                Signal.Set();
            }
        }

        /// <summary>
        /// Compared with the int status from the server, so these numeric values must not change.
        /// </summary>
        private enum ScenarioStartResult : int
        {
            Started = 0,
            FailedToStart = 1,
            NotAllowedToStart = 2,
            RequiresHigherVersion = 3,
        }
    }
}
