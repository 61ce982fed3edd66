// Stand-in for the maker's NetParamLibCS: client-side mirrors of the parameters the stand-in simulator holds.
// A write goes to the simulator, which notifies every mirror of that name; see README.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using NetRpcLib;
using StandIn;

namespace NetParamLibCS
{
    public enum ParameterType
    {
        VARIABLE,
        DOCUMENTABLE
    }

    public class ParameterMaker
    {
        static readonly ParameterMaker instance = new ParameterMaker();

        public static ParameterMaker sGet()
        {
            return instance;
        }

        /// <summary>Mirrors the simulator's parameter of that name, or gives null when the simulator holds none of that kind.</summary>
        public Parameter createServerMirrorParameter(string clientName, string name, ParameterType type)
        {
            return Simulator.Current.CreateMirror(clientName, name, type);
        }
    }

    public abstract class Parameter
    {
        internal readonly SimParameter Source;
        readonly List<PropertyChangedEventHandler> valueListeners = new List<PropertyChangedEventHandler>();
        readonly List<PropertyChangedEventHandler> eventListeners = new List<PropertyChangedEventHandler>();

        internal Parameter(SimParameter source)
        {
            Source = source;
            VariantData = new VariantData { mVariantType = source.VariantType };
        }

        public string Name
        {
            get { return Source.Name; }
        }

        public string Description
        {
            get { return Source.Description; }
        }

        public ParameterType Type
        {
            get { return Source.IsModel ? ParameterType.VARIABLE : ParameterType.DOCUMENTABLE; }
        }

        public VariantData VariantData { get; private set; }

        public bool CanWrite { get; set; }

        public void AddValueListener(PropertyChangedEventHandler listener)
        {
            lock (valueListeners) valueListeners.Add(listener);
        }

        public void RemoveValueListener(PropertyChangedEventHandler listener)
        {
            lock (valueListeners) valueListeners.Remove(listener);
        }

        public void AddEventListener(PropertyChangedEventHandler listener)
        {
            lock (eventListeners) eventListeners.Add(listener);
        }

        public void RemoveEventListener(PropertyChangedEventHandler listener)
        {
            lock (eventListeners) eventListeners.Remove(listener);
        }

        internal void Notify(bool triggered)
        {
            List<PropertyChangedEventHandler> listeners = triggered ? eventListeners : valueListeners;
            PropertyChangedEventHandler[] copy;
            lock (listeners) copy = listeners.ToArray();
            foreach (PropertyChangedEventHandler listener in copy)
            {
                listener(this, new PropertyChangedEventArgs("paramValue"));
            }
        }

        protected T Read<T>()
        {
            return (T)Source.Value;
        }

        protected void Write(object value)
        {
            Source.Owner.Write(Source, value);
        }

        public void TriggerEvent(string source, object data)
        {
            Source.Owner.Trigger(Source);
        }
    }

    public class ParameterVariableDouble : Parameter
    {
        internal ParameterVariableDouble(SimParameter source) : base(source) { }

        public double paramValue
        {
            get { return Read<double>(); }
            set { Write(value); }
        }

        public double MinRange
        {
            get { return Source.Min; }
        }

        public double MaxRange
        {
            get { return Source.Max; }
        }
    }

    public class ParameterVariableInteger : Parameter
    {
        internal ParameterVariableInteger(SimParameter source) : base(source) { }

        public int paramValue
        {
            get { return Read<int>(); }
            set { Write(value); }
        }

        public int MinRange
        {
            get { return (int)Source.Min; }
        }

        public int MaxRange
        {
            get { return (int)Source.Max; }
        }
    }

    public class ParameterVariableEnum : Parameter
    {
        internal ParameterVariableEnum(SimParameter source) : base(source) { }

        public int paramValue
        {
            get { return Read<int>(); }
            set { Write(value); }
        }

        public string[] GetEnumNames()
        {
            return Source.Items.Select(item => item.mEnumName).ToArray();
        }

        public EnumData[] GetEnumerator()
        {
            return Source.Items.ToArray();
        }
    }

    public class ParameterVariableString : Parameter
    {
        internal ParameterVariableString(SimParameter source) : base(source) { }

        public string paramValue
        {
            get { return Read<string>(); }
            set { Write(value); }
        }
    }

    public class ParameterDocValue<V> : Parameter
    {
        internal ParameterDocValue(SimParameter source) : base(source) { }

        public V paramValue
        {
            get { return Read<V>(); }
            set { Write(value); }
        }
    }

    public class ParameterDocEvent : Parameter
    {
        internal ParameterDocEvent(SimParameter source) : base(source) { }

        /// <summary>How many times the event has been triggered.</summary>
        public int paramValue
        {
            get { return Source.TriggerCount; }
        }
    }

    public class ParameterDocEventBool : Parameter
    {
        internal ParameterDocEventBool(SimParameter source) : base(source) { }

        public bool paramValue
        {
            get { return Read<bool>(); }
            set { Write(value); }
        }
    }

    public class ParameterDocTimeList<V> : Parameter
    {
        internal ParameterDocTimeList(SimParameter source) : base(source) { }

        public IEnumerable<KeyValuePair<int, V>> paramValue
        {
            get { return Read<List<KeyValuePair<int, V>>>().AsReadOnly(); }
        }
    }
}
