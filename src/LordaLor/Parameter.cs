using NetParamLibCS;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LordaLor
{
	/// <summary>
	/// Base for the wrappers around a NetParamLibCS parameter. Each subclass supplies
	/// BaseParameter, and every member here except Name, IsNull and Response reads through it.
	/// </summary>
	internal abstract class Parameter : IParameter
	{
		protected string name;
		protected string description;
		protected IResponse response;

		protected abstract NetParamLibCS.Parameter BaseParameter { get; }
		public abstract object ObjectValue { get; set; }

		/// <summary>
		/// Returns parameter name.
		/// </summary>
		public string Name
		{
			get
			{
				return this.name;
			}
		}

		/// <summary>
		/// Returns description of parameter, if it has one.
		/// </summary>
		public string Description
		{
			get
			{
				// An explicit description passed to the constructor wins. Otherwise the text comes
				// from the wrapped parameter.
				if (this.description != null) return this.description;
				return this.BaseParameter.Description;
			}
		}

		/// <summary>
		/// Returns true if parameter is null.
		/// </summary>
		public bool IsNull
		{
			get
			{
				// Check this before other members. Description, CanWrite, BaseType, BaseDataType
				// and IsModel all dereference BaseParameter.
				return BaseParameter == null;
			}
		}

		/// <summary>
		/// Determines if parameter can be overwritten.
		/// </summary>
		public bool CanWrite
		{
			get
			{
				return this.BaseParameter.CanWrite;
			}
		}

		/// <summary>
		/// If parameter can not be written, throws an exception.
		/// </summary>
		protected void CheckCanWrite()
		{
			// Every setter and Trigger calls this before touching the wrapped value, so a
			// read-only parameter is never changed.
			if (!CanWrite) ParameterHelper.ThrowWriteParameterNotAllowed(this);
		}

		/// <summary>
		/// Returns parameter base type.
		/// </summary>
		public Type BaseType
		{
			get
			{
				return this.BaseParameter.GetType();
			}
		}

		/// <summary>
		/// Returns parameter data type.
		/// </summary>
		public VariantType BaseDataType
		{
			get
			{
				// Reinterprets the library's raw variant code as this API's VariantType.
				return (VariantType)this.BaseParameter.VariantData.mVariantType;
			}
		}

		/// <summary>
		/// Returns true if parameter is a model. Models represent the state of manikin on the server side.
		/// </summary>
		public bool IsModel
		{
			get
			{
				return this.BaseParameter.Type == NetParamLibCS.ParameterType.Model;
			}
		}

		/// <summary>
		/// Returns information about whether manikin supports parameter's name via the
		/// protocol version this manikin use, and whether it's implemented.
		/// </summary>
		public IResponse Response
		{
			get
			{
				return response;
			}
		}
	}

	/// <summary>
	/// Represents a model parameter.
	/// </summary>
	internal class ParameterModelDouble : Parameter, IParameterModelDouble
	{
		private ParameterVariableDouble parameter;

		public ParameterModelDouble(string name, ParameterVariableDouble parameter, string description)
		{
			this.name = name;
			this.parameter = parameter;
			this.description = description;

			// The response is looked up once by the API-side name and is then fixed for this
			// instance's lifetime.
			this.response = ManikinCapabilities.GetResponse(name);
		}

		protected override NetParamLibCS.Parameter BaseParameter
		{
			get
			{
				return this.parameter;
			}
		}

		/// <summary>
		/// Returns parameter value.
		/// </summary>
		public double Value
		{
			get
			{
				return this.parameter.paramValue;
			}
			set
			{
				CheckCanWrite();
				this.parameter.paramValue = value;
			}
		}

		/// <summary>
		/// Returns maximal parameter value.
		/// </summary>
		public double MaxValue
		{
			get
			{
				return this.parameter.MaxRange;
			}
		}

		/// <summary>
		/// Returns minimal parameter value.
		/// </summary>
		public double MinValue
		{
			get
			{
				return this.parameter.MinRange;
			}
		}

		/// <summary>
		/// Returns or sets the parameter value (as "object").
		/// </summary>
		public override object ObjectValue
		{
			get
			{
				return this.parameter.paramValue;
			}
			set
			{
				CheckCanWrite();
				// InvariantCulture makes the string "1.5" parse as 1.5 even when the current
				// culture uses a comma as decimal separator.
				this.parameter.paramValue = Convert.ToDouble(value, System.Globalization.CultureInfo.InvariantCulture);
			}
		}

		/// <summary>
		/// Occurs when parameter value is changed.
		/// </summary>
		public event System.ComponentModel.PropertyChangedEventHandler ValueChanged
		{
			add
			{
				// The first subscriber registers a single listener on the wrapped parameter. Later
				// subscribers only join the local delegate.
				if (this.valueChanged == null)
				{
					this.parameter.AddValueListener(ValueChangedHandler);
				}
				this.valueChanged += value;
			}
			remove
			{
				this.valueChanged -= value;
				// Unregistering when the last handler leaves stops the wrapped parameter from
				// holding this wrapper alive for nothing.
				if (this.valueChanged == null)
				{
					this.parameter.RemoveValueListener(ValueChangedHandler);
				}
			}
		}

		private event System.ComponentModel.PropertyChangedEventHandler valueChanged;
		private void ValueChangedHandler(object sender, System.ComponentModel.PropertyChangedEventArgs args)
		{
			if (this.valueChanged != null)
			{
				// Subscribers see this wrapper as sender, with the fixed name "ValueChanged",
				// whatever arguments the wrapped parameter sent.
				this.valueChanged(this, new System.ComponentModel.PropertyChangedEventArgs("ValueChanged"));
			}
		}
	}

	/// <summary>
	/// Represents a model parameter.
	/// </summary>
	internal class ParameterModelEnum : Parameter, IParameterModelEnum
	{
		private ParameterVariableEnum parameter;

		public ParameterModelEnum(string name, ParameterVariableEnum parameter, string description)
		{
			this.name = name;
			this.parameter = parameter;
			this.description = description;

			this.response = ManikinCapabilities.GetResponse(name);
		}

		protected override NetParamLibCS.Parameter BaseParameter
		{
			get
			{
				return this.parameter;
			}
		}

		/// <summary>
		/// Returns parameter value.
		/// </summary>
		public int Value
		{
			get
			{
				return this.parameter.paramValue;
			}
			set
			{
				CheckCanWrite();
				this.parameter.paramValue = value;
			}
		}

		/// <summary>
		/// Returns or sets the parameter value (as "object").
		/// </summary>
		public override object ObjectValue
		{
			get
			{
				return this.parameter.paramValue;
			}
			set
			{
				CheckCanWrite();
				// Convert.ToInt32 rounds half to even on fractional input, so 2.5 becomes 2 and
				// 3.5 becomes 4.
				this.parameter.paramValue = Convert.ToInt32(value);
			}
		}

		/// <summary>
		/// Occurs when parameter value is changed.
		/// </summary>
		public event System.ComponentModel.PropertyChangedEventHandler ValueChanged
		{
			add
			{
				if (this.valueChanged == null)
				{
					this.parameter.AddValueListener(ValueChangedHandler);
				}
				this.valueChanged += value;
			}
			remove
			{
				this.valueChanged -= value;
				if (this.valueChanged == null)
				{
					this.parameter.RemoveValueListener(ValueChangedHandler);
				}
			}
		}

		private event System.ComponentModel.PropertyChangedEventHandler valueChanged;
		private void ValueChangedHandler(object sender, System.ComponentModel.PropertyChangedEventArgs args)
		{
			if (this.valueChanged != null)
			{
				this.valueChanged(this, new System.ComponentModel.PropertyChangedEventArgs("ValueChanged"));
			}
		}

		/// <summary>
		/// Returns a list of key-value pairs, mapping parameter's enum names and their respective values.
		/// 
		/// The list is as a "parameter key - enum name" ==> "parameter key - enum value" 
		/// the respective mapping, (E.g "Decimal" <==> 10", "Binary" <==> 2", "Hexadecimal" <==> "16").
		/// </summary>
		public IEnumerable<KeyValuePair<string, int>> Items
		{
			get
			{
				List<KeyValuePair<string, int>> result = new List<KeyValuePair<string, int>>();

				foreach (NetRpcLib.EnumData data in parameter.GetEnumerator())
				{
					result.Add(new KeyValuePair<string, int>(data.mEnumName, data.mEnumValue));
				}

				// Built fresh on each read and returned read-only, so callers get a snapshot they
				// cannot alter.
				return result.AsReadOnly();
			}
		}
	}

	/// <summary>
	/// Represents a model parameter.
	/// </summary>
	internal class ParameterModelInteger : Parameter, IParameterModelInteger
	{
		private ParameterVariableInteger parameter;

		public ParameterModelInteger(string name, ParameterVariableInteger parameter, string description)
		{
			this.name = name;
			this.parameter = parameter;
			this.description = description;

			this.response = ManikinCapabilities.GetResponse(name);
		}

		protected override NetParamLibCS.Parameter BaseParameter
		{
			get
			{
				return this.parameter;
			}
		}

		/// <summary>
		/// Returns parameter value.
		/// </summary>
		public int Value
		{
			get
			{
				return this.parameter.paramValue;
			}
			set
			{
				CheckCanWrite();
				this.parameter.paramValue = value;
			}
		}

		/// <summary>
		/// Returns maximal parameter value.
		/// </summary>
		public int MaxValue
		{
			get
			{
				return this.parameter.MaxRange;
			}
		}

		/// <summary>
		/// Returns minimal parameter value.
		/// </summary>
		public int MinValue
		{
			get
			{
				return this.parameter.MinRange;
			}
		}

		/// <summary>
		/// Returns or sets the parameter value (as "object").
		/// </summary>
		public override object ObjectValue
		{
			get
			{
				return this.parameter.paramValue;
			}
			set
			{
				CheckCanWrite();
				// Convert.ToInt32 rounds half to even on fractional input, so 2.5 becomes 2 and
				// 3.5 becomes 4.
				this.parameter.paramValue = Convert.ToInt32(value);
			}
		}

		/// <summary>
		/// Occurs when parameter value is changed.
		/// </summary>
		public event System.ComponentModel.PropertyChangedEventHandler ValueChanged
		{
			add
			{
				if (this.valueChanged == null)
				{
					this.parameter.AddValueListener(ValueChangedHandler);
				}
				this.valueChanged += value;
			}
			remove
			{
				this.valueChanged -= value;
				if (this.valueChanged == null)
				{
					this.parameter.RemoveValueListener(ValueChangedHandler);
				}
			}
		}

		private event System.ComponentModel.PropertyChangedEventHandler valueChanged;
		private void ValueChangedHandler(object sender, System.ComponentModel.PropertyChangedEventArgs args)
		{
			if (this.valueChanged != null)
			{
				this.valueChanged(this, new System.ComponentModel.PropertyChangedEventArgs("ValueChanged"));
			}
		}
	}

	/// <summary>
	/// Represents a model parameter.
	/// </summary>
	internal class ParameterModelString : Parameter, IParameterModelString
	{
		private ParameterVariableString parameter;

		public ParameterModelString(string name, ParameterVariableString parameter, string description)
		{
			this.name = name;
			this.parameter = parameter;
			this.description = description;

			this.response = ManikinCapabilities.GetResponse(name);
		}

		protected override NetParamLibCS.Parameter BaseParameter
		{
			get
			{
				return this.parameter;
			}
		}

		/// <summary>
		/// Returns parameter value.
		/// </summary>
		public string Value
		{
			get
			{
				return this.parameter.paramValue;
			}
			set
			{
				CheckCanWrite();
				this.parameter.paramValue = value;
			}
		}

		/// <summary>
		/// Returns or sets the parameter value (as "object").
		/// </summary>
		public override object ObjectValue
		{
			get
			{
				return this.parameter.paramValue;
			}
			set
			{
				CheckCanWrite();
				// Convert.ToString turns a null argument into an empty string rather than storing
				// null.
				this.parameter.paramValue = Convert.ToString(value);
			}
		}

		/// <summary>
		/// Occurs when parameter value is changed.
		/// </summary>
		public event System.ComponentModel.PropertyChangedEventHandler ValueChanged
		{
			add
			{
				if (this.valueChanged == null)
				{
					this.parameter.AddValueListener(ValueChangedHandler);
				}
				this.valueChanged += value;
			}
			remove
			{
				this.valueChanged -= value;
				if (this.valueChanged == null)
				{
					this.parameter.RemoveValueListener(ValueChangedHandler);
				}
			}
		}

		private event System.ComponentModel.PropertyChangedEventHandler valueChanged;
		private void ValueChangedHandler(object sender, System.ComponentModel.PropertyChangedEventArgs args)
		{
			if (this.valueChanged != null)
			{
				this.valueChanged(this, new System.ComponentModel.PropertyChangedEventArgs("ValueChanged"));
			}
		}
	}

	/// <summary>
	/// Represents a parameter which synchronizes application to client communication.
	/// </summary>
	internal class ParameterAppEvent : Parameter, IParameterAppEvent
	{
		private ParameterDocEvent parameter;

		public ParameterAppEvent(string name, ParameterDocEvent parameter)
		{
			this.name = name;
			this.parameter = parameter;

			this.response = ManikinCapabilities.GetResponse(name);
		}

		protected override NetParamLibCS.Parameter BaseParameter
		{
			get
			{
				return this.parameter;
			}
		}

		/// <summary>
		/// Returns or sets the parameter value (as "object").
		/// </summary>
		public override object ObjectValue
		{
			get
			{
				// The value is read through the base NetParamLibCS.Parameter type.
				return ((NetParamLibCS.Parameter)this.parameter).paramValue;
			}
			set
			{
				// An event has no settable value. Trigger() is the only way to fire it.
				ParameterHelper.ThrowSetValueNotSupported(this);
			}
		}

		/// <summary>
		/// Occurs when parameter value is triggered.
		/// </summary>
		public event System.ComponentModel.PropertyChangedEventHandler Triggered
		{
			add
			{
				if (this.triggered == null)
				{
					this.parameter.AddEventListener(TriggeredHandler);
				}
				this.triggered += value;
			}
			remove
			{
				this.triggered -= value;
				if (this.triggered == null)
				{
					this.parameter.RemoveEventListener(TriggeredHandler);
				}
			}
		}

		private event System.ComponentModel.PropertyChangedEventHandler triggered;
		/// <summary>
		/// Subscribers see this wrapper as sender, with the fixed name "Triggered".
		/// </summary>
		private void TriggeredHandler(object sender, System.ComponentModel.PropertyChangedEventArgs args)
		{
			if (this.triggered != null)
			{
				this.triggered(this, new System.ComponentModel.PropertyChangedEventArgs("Triggered"));
			}
		}

		/// <summary>
		/// Triggers parameter's event.
		/// </summary>
		public void Trigger()
		{
			// Firing the event counts as a write, so a read-only event cannot be triggered.
			this.CheckCanWrite();
			// The event is fired with null sender and null arguments.
			this.parameter.TriggerEvent(null, null);
		}
	}

	/// <summary>
	/// Represents a parameter which synchronizes application to client communication.
	/// </summary>
	internal class ParameterAppEventBool : Parameter, IParameterAppEventBool
	{
		private ParameterDocEventBool parameter;

		public ParameterAppEventBool(string name, ParameterDocEventBool parameter)
		{
			this.name = name;
			this.parameter = parameter;

			this.response = ManikinCapabilities.GetResponse(name);
		}

		protected override NetParamLibCS.Parameter BaseParameter
		{
			get
			{
				return this.parameter;
			}
		}

		/// <summary>
		/// Returns parameter value.
		/// </summary>
		public bool Value
		{
			get
			{
				return this.parameter.paramValue;
			}
			set
			{
				CheckCanWrite();
				this.parameter.paramValue = value;
			}
		}

		/// <summary>
		/// Returns or sets the parameter value (as "object").
		/// </summary>
		public override object ObjectValue
		{
			get
			{
				return this.parameter.paramValue;
			}
			set
			{
				CheckCanWrite();
				this.parameter.paramValue = Convert.ToBoolean(value);
			}
		}

		/// <summary>
		/// Occurs when parameter value is triggered.
		/// </summary>
		public event System.ComponentModel.PropertyChangedEventHandler Triggered
		{
			add
			{
				// Triggered and ValueChanged each keep their own listener on the wrapped
				// parameter. Adding or removing one does not affect the other.
				if (this.triggered == null)
				{
					((ParameterDocEvent)this.parameter).AddEventListener(TriggeredHandler);
				}
				this.triggered += value;
			}
			remove
			{
				this.triggered -= value;
				if (this.triggered == null)
				{
					((ParameterDocEvent)this.parameter).RemoveEventListener(TriggeredHandler);
				}
			}
		}

		private event System.ComponentModel.PropertyChangedEventHandler triggered;
		private void TriggeredHandler(object sender, System.ComponentModel.PropertyChangedEventArgs args)
		{
			if (this.triggered != null)
			{
				this.triggered(this, new System.ComponentModel.PropertyChangedEventArgs("Triggered"));
			}
		}

		/// <summary>
		/// Occurs when parameter value is changed.
		/// </summary>
		public event System.ComponentModel.PropertyChangedEventHandler ValueChanged
		{
			add
			{
				if (this.valueChanged == null)
				{
					this.parameter.AddValueListener(ValueChangedHandler);
				}
				this.valueChanged += value;
			}
			remove
			{
				this.valueChanged -= value;
				if (this.valueChanged == null)
				{
					this.parameter.RemoveValueListener(ValueChangedHandler);
				}
			}
		}

		private event System.ComponentModel.PropertyChangedEventHandler valueChanged;

		private void ValueChangedHandler(object sender, System.ComponentModel.PropertyChangedEventArgs args)
		{
			if (this.valueChanged != null)
			{
				this.valueChanged(this, new System.ComponentModel.PropertyChangedEventArgs("ValueChanged"));
			}
		}

		/// <summary>
		/// Triggers parameter's event.
		/// </summary>
		public void Trigger()
		{
			// Firing the event counts as a write, so a read-only event cannot be triggered.
			this.CheckCanWrite();
			((ParameterDocEvent)this.parameter).TriggerEvent(null, null);
		}
	}

	/// <summary>
	/// Represents a parameter which synchronizes application to client communication.
	/// This class is templated on type V, which must be an IComparable.
	/// </summary>
	internal class ParameterAppValue<V> : Parameter, IParameterAppValue<V> where V : IComparable<V>
	{
		private ParameterDocValue<V> parameter;

		public ParameterAppValue(string name, ParameterDocValue<V> parameter)
		{
			this.name = name;
			this.parameter = parameter;

			this.response = ManikinCapabilities.GetResponse(name);
		}

		protected override NetParamLibCS.Parameter BaseParameter
		{
			get
			{
				return this.parameter;
			}
		}

		/// <summary>
		/// Returns parameter value.
		/// </summary>
		public V Value
		{
			get
			{
				return this.parameter.paramValue;
			}
			set
			{
				this.CheckCanWrite();
				this.parameter.paramValue = value;
			}
		}

		/// <summary>
		/// Returns or sets the parameter value (as "object").
		/// </summary>
		public override object ObjectValue
		{
			get
			{
				return this.parameter.paramValue;
			}
			set
			{
				this.CheckCanWrite();
				// Convert.ChangeType needs V to implement IConvertible, otherwise it throws
				// InvalidCastException. InvariantCulture keeps string parsing independent of the
				// current culture.
				this.parameter.paramValue = (V)Convert.ChangeType(value, typeof(V), System.Globalization.CultureInfo.InvariantCulture);
			}
		}

		private event System.ComponentModel.PropertyChangedEventHandler valueChanged;
		private void ValueChangedHandler(object sender, System.ComponentModel.PropertyChangedEventArgs args)
		{
			if (this.valueChanged != null)
			{
				this.valueChanged(this, new System.ComponentModel.PropertyChangedEventArgs("ValueChanged"));
			}
		}

		/// <summary>
		/// Occurs when parameter value is changed.
		/// </summary>
		public event System.ComponentModel.PropertyChangedEventHandler ValueChanged
		{
			add
			{
				if (this.valueChanged == null)
				{
					this.parameter.AddValueListener(ValueChangedHandler);
				}
				this.valueChanged += value;
			}
			remove
			{
				this.valueChanged -= value;
				if (this.valueChanged == null)
				{
					this.parameter.RemoveValueListener(ValueChangedHandler);
				}
			}
		}

		/// <summary>
		/// Returns parameter's maximal value from given manikin (default or specified).
		/// 
		/// Throws an exception if the parameter has no <code>NumericRange</code>.
		/// </summary>
		public V GetMaxValue(ManikinNameEnum? manikin = default, IEnumerable<KeyValuePair<Scenario.ResponseEnum, string>> dependentResponseValues = null)
		{
			// The range is resolved on each call from the response and the optional manikin and
			// dependent values. It is not cached.
			NumericRange range = Tools.GetParameterRange(this.Response, manikin, dependentResponseValues);

			// A missing range is reported as an exception, not as a default value.
			if (range == null) throw new Exception("This parameter do not support range");

			return (V)Convert.ChangeType(range.Max, typeof(V));
		}

		/// <summary>
		/// Returns parameter's minimal value from given manikin (default or specified).
		/// 
		/// Throws an exception if the parameter has no <code>NumericRange</code>.
		/// </summary>
		public V GetMinValue(ManikinNameEnum? manikin = default, IEnumerable<KeyValuePair<Scenario.ResponseEnum, string>> dependentResponseValues = null)
		{
			NumericRange range = Tools.GetParameterRange(this.Response, manikin, dependentResponseValues);

			if (range == null) throw new Exception("This parameter do not support range");

			return (V)Convert.ChangeType(range.Min, typeof(V));
		}
	}

	/// <summary>
	/// Represents a parameter which synchronizes application to client communication.
	/// This class is templated on type V.
	/// </summary>
	internal class ParameterAppTimeList<V> : Parameter, IParameterAppTimeList<V>
	{
		private ParameterDocTimeList<V> parameter;

		public ParameterAppTimeList(string name, ParameterDocTimeList<V> parameter)
		{
			this.name = name;
			this.parameter = parameter;

			response = ManikinCapabilities.GetResponse(name);
		}

		protected override NetParamLibCS.Parameter BaseParameter
		{
			get
			{
				return this.parameter;
			}
		}

		/// <summary>
		/// Returns parameter value.
		/// </summary>
		public IEnumerable<KeyValuePair<int, V>> Value
		{
			get
			{
				// Read-only here, and ObjectValue's setter always throws, so a time list cannot be
				// written through this class.
				return parameter.paramValue;
			}
		}

		/// <summary>
		/// Returns or sets the parameter value (as "object").
		/// </summary>
		public override object ObjectValue
		{
			get
			{
				return parameter.paramValue;
			}
			set
			{
				ParameterHelper.ThrowSetValueNotSupported(this);
			}
		}

		/// <summary>
		/// Occurs when parameter value is changed.
		/// </summary>
		public event System.ComponentModel.PropertyChangedEventHandler ValueChanged
		{
			add
			{
				if (this.valueChanged == null)
				{
					this.parameter.AddValueListener(ValueChangedHandler);
				}
				this.valueChanged += value;
			}
			remove
			{
				this.valueChanged -= value;
				if (this.valueChanged == null)
				{
					this.parameter.RemoveValueListener(ValueChangedHandler);
				}
			}
		}

		private event System.ComponentModel.PropertyChangedEventHandler valueChanged;
		private void ValueChangedHandler(object sender, System.ComponentModel.PropertyChangedEventArgs args)
		{
			if (this.valueChanged != null)
			{
				this.valueChanged(this, new System.ComponentModel.PropertyChangedEventArgs("ValueChanged"));
			}
		}
	}

	/// <summary>
	/// Represents a parameter which synchronizes application to client communication.
	/// This class is templated on enumerated type E.
	/// </summary>
	internal class ParameterAppEnum<E> : Parameter, IParameterAppEnum<E> where E : struct, IConvertible, IComparable
	{
		private ParameterDocValue<string> parameter;

		public ParameterAppEnum(string name, ParameterDocValue<string> parameter)
		{
			// The generic constraint cannot require an enum, so a non-enum E is rejected when the
			// object is built rather than at first use.
			if (!typeof(E).IsEnum)
			{
				throw new ArgumentException("ParameterAppEnum<E>: E must be an enumerated type");
			}

			this.name = name;
			this.parameter = parameter;

			response = ManikinCapabilities.GetResponse(name);
		}

		protected override NetParamLibCS.Parameter BaseParameter
		{
			get
			{
				return this.parameter;
			}
		}

		/// <summary>
		/// Returns or sets the enumerated value.
		/// </summary>
		public E EnumValue
		{
			get
			{
				E toReturn;
				// Enum.TryParse is case-sensitive here. It also accepts numeric text: "3" parses
				// to (E)3 even if E defines no such member.
				if (!Enum.TryParse(this.parameter.paramValue, out toReturn))
				{
					// The helper always throws, so the parse default is never returned. A null or
					// unknown stored string ends here.
					ParameterHelper.ThrowUnableToParseEnumValue<E>(this.parameter);
				}
				return toReturn;
			}
			set
			{
				this.CheckCanWrite();
				// The enum is stored as its member name, e.g. the member Red is written as "Red".
				// An undefined value is stored as its digits.
				this.parameter.paramValue = value.ToString();
			}
		}

		/// <summary>
		/// Returns or sets value defined by a nullable enumerated type
		/// which is defined in this class.
		/// </summary>
		public EnumValue<E> Value
		{
			get
			{
				return new EnumValue<E>(this.EnumValue);
			}
			set
			{
				// Null is written as default(E), the member whose underlying value is 0.
				if (value == null)
				{
					this.EnumValue = default(E);
				}
				else
				{
					this.EnumValue = value.Value;
				}
			}
		}

		/// <summary>
		/// Returns or sets the parameter value (as "object").
		/// </summary>
		public override object ObjectValue
		{
			get
			{
				return this.parameter.paramValue;
			}
			set
			{
				this.CheckCanWrite();
				// Any object's ToString() is stored without checking it against E. A value that
				// does not parse makes a later EnumValue read throw.
				this.parameter.paramValue = value == null ? null : value.ToString();
			}
		}

		private event System.ComponentModel.PropertyChangedEventHandler valueChanged;
		private void ValueChangedHandler(object sender, System.ComponentModel.PropertyChangedEventArgs args)
		{
			if (this.valueChanged != null)
			{
				this.valueChanged(this, new System.ComponentModel.PropertyChangedEventArgs("ValueChanged"));
			}
		}

		/// <summary>
		/// Occurs when parameter value is changed.
		/// </summary>
		public event System.ComponentModel.PropertyChangedEventHandler ValueChanged
		{
			add
			{
				if (this.valueChanged == null)
				{
					this.parameter.AddValueListener(ValueChangedHandler);
				}
				this.valueChanged += value;
			}
			remove
			{
				this.valueChanged -= value;
				if (this.valueChanged == null)
				{
					this.parameter.RemoveValueListener(ValueChangedHandler);
				}
			}
		}

		/// <summary>
		/// Returns all values defined by the enumerated type E.
		/// </summary>
		public IEnumerable<E> EnumValues
		{
			get
			{
				// Lists every member of E, even ones a given manikin rejects. GetEnumValues
				// returns the per-manikin subset.
				return Enum.GetValues(typeof(E)).Cast<E>().ToList().AsReadOnly();
			}
		}

		/// <summary>
		/// Return valid parameter vales from given manikin (default or specified).
		/// </summary>
		public IEnumerable<E> GetEnumValues(ManikinNameEnum? manikin = default, IEnumerable<KeyValuePair<Scenario.ResponseEnum, string>> dependentResponseValues = null)
		{
			return Tools.GetEnumValues<E>(this.Response, manikin, dependentResponseValues);
		}
	}

	internal class ParameterHelper
	{
		/// <summary>
		/// Throws an exception when parameter is read-only and user attempts to write its value.
		/// </summary>
		public static void ThrowWriteParameterNotAllowed(Parameter parameter)
		{
			// The message is formatted from a resource string that takes the parameter name.
			throw new ManikinException(string.Format(Properties.Resources.WriteParameterNotAllowed1, parameter.Name));
		}

		/// <summary>
		/// Throws an exception when attempting to write parameter's value and this opration is not supported.
		/// </summary>
		public static void ThrowSetValueNotSupported(Parameter parameter)
		{
			// The message is formatted from a resource string that takes the parameter name and
			// the wrapper's runtime type.
			throw new ManikinException(string.Format(Properties.Resources.SettingValueIsNotSupported2, parameter.Name, parameter.GetType().ToString()));
		}

		/// <summary>
		/// Throws an exception when it is not able to parse enum value into a built-in C# type.
		/// </summary>
		public static void ThrowUnableToParseEnumValue<E>(ParameterDocValue<string> parameter)
		{
			// The message is formatted from a resource string that takes the raw stored string,
			// the target type and the parameter name.
			throw new ManikinException(string.Format(Properties.Resources.UnableToParseEnumValueIntoType3, parameter.paramValue, typeof(E).ToString(), ((NetParamLibCS.Parameter)parameter).Name));
		}
	}
}
