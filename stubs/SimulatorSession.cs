// Stand-in simulator: its session (scenario, profile, events, session log, event view, user defined variables).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using NetRpcLib;

namespace StandIn
{
    public sealed partial class Simulator
    {
        // The simulator's own application parameters (see simulator.txt).
        const string EventViewChanged = "Zalrevel.App.EventView.Changed";
        const string EventViewTimeChanged = "Zalrevel.App.EventView.TimeChanged";
        const string SessionLogAll = "Zalrevel.App.SessionLog.All";
        const string SessionLogNew = "Zalrevel.App.SessionLog.NewEntries";
        const string SessionLogReload = "Zalrevel.App.SessionLog.Reload";
        const string ScenarioStop = "Zalrevel.App.Scenario.Stop";
        const string ScenarioStarted = "Zalrevel.App.Scenario.Started";
        const string UserDefinedVariables = "Zalrevel.App.UserDefinedVariables";

        const string EventPrefix = "Zalrevel.Event.";
        const char EventShort = '\u274C';

        readonly List<XElement> sessionLog = new List<XElement>();
        readonly List<XElement> eventView = new List<XElement>();
        readonly Dictionary<string, EventInfo> eventInfos = new Dictionary<string, EventInfo>();
        readonly List<Variable> variables = new List<Variable>();
        string scenarioText;
        XDocument profile;

        enum VariableType
        {
            INT,
            DOUBLE,
            BOOL,
            ENUM,
            STRING,
            TIMER_UP,
            TIMER_DOWN
        }

        class Variable
        {
            public string Name;
            public VariableType Type;
            public string Value;
            public bool Running;
            public bool Subscribed;
            public DateTime Since = DateTime.Now;

            /// <summary>The value now: a running timer counts from its value in seconds.</summary>
            public string Current()
            {
                if (!Running)
                {
                    return Value;
                }
                double seconds = (DateTime.Now - Since).TotalSeconds * (Type == VariableType.TIMER_DOWN ? -1 : 1);
                return (double.Parse(Value, CultureInfo.InvariantCulture) + seconds).ToString("0.0", CultureInfo.InvariantCulture);
            }
        }

        void onTriggered(string name)
        {
            if (name == SessionLogReload)
            {
                Write(SessionLogAll, fragment(sessionLog));
            }
            else if (name == ScenarioStop)
            {
                scenarioText = null;
            }
        }

        static string fragment(IEnumerable<XElement> entries)
        {
            lock (sync)
            {
                return string.Concat(entries.Select(e => e.ToString(SaveOptions.DisableFormatting)));
            }
        }

        internal void PrepareForNewSession()
        {
            lock (sync)
            {
                sessionLog.Clear();
                eventView.Clear();
                eventInfos.Clear();
            }
            Write(SessionLogNew, "");
            Write(SessionLogAll, "");
        }

        /// <summary>Starts a scenario whose file was uploaded; 0 started, 1 failed to start.</summary>
        internal int StartScenario(string scenarioName, string user, string profileName, string computer)
        {
            string scenario = find(scenarioName);
            string profileFile = string.IsNullOrEmpty(profileName) ? null : find(profileName);
            if (scenario == null || (!string.IsNullOrEmpty(profileName) && profileFile == null))
            {
                return 1;
            }
            lock (sync)
            {
                scenarioText = File.ReadAllText(scenario);
                profile = profileFile == null ? null : XDocument.Load(profileFile);
            }
            new Thread(() =>
            {
                Thread.Sleep(300);
                Trigger(parameters[ScenarioStarted]);
            }) { IsBackground = true }.Start();
            return 0;
        }

        static string find(string fileName)
        {
            return Directory.GetFiles(Root, fileName, SearchOption.AllDirectories).FirstOrDefault();
        }

        /// <summary>A value of the running scenario's profile (its Variables element), or the given default.</summary>
        internal string ProfileValue(string id, string defaultValue)
        {
            lock (sync)
            {
                XElement value = profile == null ? null : profile.Descendants("Variables").Elements(id).FirstOrDefault();
                return value == null ? defaultValue : value.Value;
            }
        }

        static string compress(string id)
        {
            return id.StartsWith(EventPrefix) ? EventShort + id.Substring(EventPrefix.Length) : id;
        }

        /// <summary>Records an event: its info, a session-log entry and the event view.</summary>
        internal void EventOccurred(EventValue ev)
        {
            lock (sync)
            {
                EventInfo info;
                string id = compress(ev.eventId);
                if (!eventInfos.TryGetValue(id, out info))
                {
                    eventInfos[id] = info = new EventInfo { eventId = id };
                }
                info.count++;
                info.values = ev.values ?? new string[0];
                info.foundInScenario = scenarioText != null && scenarioText.Contains(ev.eventId);
            }
            log(new XElement("Event", new XAttribute("EventId", ev.eventId)));
            viewed(new XElement("Event", new XAttribute(scenario + "Id", ev.eventId)));
        }

        internal void DrugEventOccurred(UnifiedDrugAdministration drug)
        {
            XElement entry = new XElement("DrugEvent",
                new XAttribute("DrugId", drug.drugEvent),
                new XAttribute("RouteEnumId", drug.route ?? ""),
                new XAttribute("CapTotalSeconds", drug.capTotalSeconds),
                new XAttribute("Started", true));
            if (drug.isoDose >= 0)
            {
                entry.Add(new XAttribute("Dose_ISO", drug.isoDose));
            }
            if (!string.IsNullOrEmpty(drug.doseAndUnitAsRegistered))
            {
                entry.Add(new XAttribute("DoseAndUnit", drug.doseAndUnitAsRegistered));
            }
            log(entry);
            viewed(new XElement("DrugEvent", new XAttribute(scenario + "Id", drug.drugEvent)));
        }

        /// <summary>A composite event: its start, its sub-events and a closing event with the composite's id, logged together.</summary>
        internal void CompositeEventOccurred(string compositeId, EventValue[] subEvents)
        {
            List<XElement> entries = new List<XElement> { new XElement("CompositeEventStart", new XAttribute("EventId", compositeId)) };
            entries.AddRange(subEvents.Select(sub => new XElement("Event", new XAttribute("EventId", sub.eventId))));
            entries.Add(new XElement("Event", new XAttribute("EventId", compositeId)));
            log(entries.ToArray());
            viewed(new XElement("CompositeViewItem", new XAttribute(scenario + "Id", compositeId)));
        }

        internal void LogComment(string text, LogArgument[] arguments)
        {
            log(new XElement("Comment",
                new XElement("Message", text),
                new XElement("Arguments", arguments.Select(a => new XElement("Argument", new XAttribute("Name", a.name), new XAttribute("Value", a.value ?? ""))))));
        }

        void log(params XElement[] items)
        {
            XElement[] entries = items.Select(item => new XElement("LogElement", new XElement("LogItem", item))).ToArray();
            lock (sync)
            {
                sessionLog.AddRange(entries);
            }
            Write(SessionLogNew, fragment(entries));
        }

        static readonly XNamespace scenario = "http://www.zalrevel.com/Scenario";

        void viewed(XElement item)
        {
            lock (sync)
            {
                eventView.Add(new XElement("ViewItem", item));
            }
            Write(EventViewChanged, (int)Read(EventViewChanged) + 1);
            Write(EventViewTimeChanged, (int)Read(EventViewTimeChanged) + 1);
        }

        internal string EventsViewAsXml()
        {
            lock (sync)
            {
                return eventView.Count == 0 ? null : new XElement(scenario + "EventView", eventView).ToString(SaveOptions.DisableFormatting);
            }
        }

        internal EventInfo[] EventInfos(string[] ids)
        {
            lock (sync)
            {
                return ids.Select(id =>
                {
                    EventInfo info;
                    return eventInfos.TryGetValue(id, out info) ? info : new EventInfo { eventId = id, values = new string[0] };
                }).ToArray();
            }
        }

        internal EventInfo[] AllKnownEventInfos()
        {
            lock (sync)
            {
                return eventInfos.Values.ToArray();
            }
        }

        static string escape(string field)
        {
            return field.Replace(";", "\\;");
        }

        /// <summary>The variables as records "name;timerState;value;type;isSubscribed".</summary>
        internal string[] UserDefinedVariableRecords()
        {
            lock (sync)
            {
                return variables.Select(v => string.Join(";", escape(v.Name), v.Running.ToString(), escape(v.Current()), "VariableTypeEnum_" + v.Type, v.Subscribed.ToString())).ToArray();
            }
        }

        internal void SetUserDefinedVariableValue(string name, string value)
        {
            changeVariable(name, v => v.Value = value);
        }

        internal void SetUserDefinedVariableSubscription(string name, bool subscribe)
        {
            changeVariable(name, v => v.Subscribed = subscribe);
        }

        /// <summary>Changes a variable (a new name makes a string variable) and pushes "name;timerState;isSubscribed;value".</summary>
        void changeVariable(string name, Action<Variable> change)
        {
            string record;
            lock (sync)
            {
                Variable v = variables.FirstOrDefault(x => x.Name == name);
                if (v == null)
                {
                    variables.Add(v = new Variable { Name = name, Type = VariableType.STRING, Value = "" });
                }
                v.Value = v.Current();
                v.Since = DateTime.Now;
                change(v);
                record = string.Join(";", escape(v.Name), v.Running.ToString(), v.Subscribed.ToString(), escape(v.Value));
            }
            Write(UserDefinedVariables, record);
        }
    }
}
