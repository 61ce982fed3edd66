/*
 * Wraps typed NetParamLibCS parameters in model objects that share one base: each subclass keeps
 * its own typed parameter field and exposes it through GetParameter, so the base answers common
 * questions such as description, writability and data type. Typed setters go through
 * EnsureWritable before writing, and ObjectValue converts an untyped value to the parameter's
 * type. Change notification is bridged lazily: a model registers one handler with the underlying
 * parameter when its first subscriber arrives and removes it when the last leaves, re-raising
 * events with the model as sender. Each model looks up its response from ScenarioCatalog by name
 * when constructed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using LordaLor;

namespace KeyVerification {
	/// <summary>
	/// Abstract base class for parameter models.
	/// </summary>
	internal abstract class ParameterBase : IParameter {
		/// <summary>
		/// The name of the parameter.
		/// </summary>
		protected string paramName;
		/// <summary>
		/// The description of the parameter.
		/// </summary>
		protected string paramDescription;
		/// <summary>
		/// The response object associated with the parameter.
		/// </summary>
		protected IResponse paramResponse;
		/// <summary>
		/// Gets the underlying parameter.
		/// </summary>
		protected abstract NetParamLibCS.Parameter GetParameter();
		public string Name {
			get { return this.paramName; }
		}
		public string Description {
			// A description passed to the constructor wins; when it is null the underlying
			// parameter's Description is used, which is always the case for the two event models
			// since they never set one.
			get { return this.paramDescription ?? this.GetParameter().Description; }
		}
		public bool IsNull {
			// The only member here that tolerates a missing parameter; the others dereference
			// GetParameter() and would throw NullReferenceException on null, so check this first.
			get { return this.GetParameter() == null; }
		}
		public bool CanWrite {
			get { return this.GetParameter().CanWrite; }
		}
		/// <summary>
		/// The typed setters and Trigger call this before touching the underlying value, so a
		/// parameter whose CanWrite is false is handed to ParameterErrors.ThrowWriteNotAllowed
		/// first.
		/// </summary>
		protected void EnsureWritable() {
			if (!this.CanWrite) {
				ParameterErrors.ThrowWriteNotAllowed(this);
			}
		}
		public Type BaseType {
			// The runtime type of the wrapped parameter object, not of its value.
			get { return this.GetParameter().GetType(); }
		}
		public VariantType BaseDataType {
			// Casts the raw variant code to VariantType; a code with no matching member still
			// casts, yielding an unnamed enum value.
			get { return (VariantType)this.GetParameter().VariantData.mVariantType; }
		}
		public bool IsModel {
			get { return this.GetParameter().Type == NetParamLibCS.ParameterType.VARIABLE; }
		}
		public abstract object ObjectValue { get; set; }
		public IResponse Response {
			get { return this.paramResponse; }
		}
	}
	/// <summary>
	/// Represents a double precision floating-point parameter model.
	/// </summary>
	internal class DoubleParameterModel : ParameterBase, IParameterModelDouble {
		private NetParamLibCS.ParameterVariableDouble parameter;
		public DoubleParameterModel(string name,
			NetParamLibCS.ParameterVariableDouble parameter, string description) {
			this.paramName = name;
			this.parameter = parameter;
			this.paramDescription = description;
			// Resolved once per model and kept in paramResponse; the Response property returns
			// this stored object.
			this.paramResponse = ScenarioCatalog.GetResponseByName(name);
		}
		protected override NetParamLibCS.Parameter GetParameter() {
			return this.parameter;
		}
		public double Value {
			get { return this.parameter.paramValue; }
			set { this.EnsureWritable(); this.parameter.paramValue = value; }
		}
		/// <summary>
		/// Bounds are read from the underlying parameter; the setters here pass values through
		/// without comparing them to these bounds.
		/// </summary>
		public double MaxValue {
			get { return this.parameter.MaxRange; }
		}
		public double MinValue {
			get { return this.parameter.MinRange; }
		}
		public override object ObjectValue {
			get { return this.parameter.paramValue; }
			set {
				this.EnsureWritable();
				// InvariantCulture makes a string such as "1.5" parse as 1.5 even where the
				// current culture uses a comma as decimal separator.
				this.parameter.paramValue = Convert.ToDouble(value, CultureInfo.InvariantCulture);
			}
		}
		private event PropertyChangedEventHandler valueChanged;
		public event PropertyChangedEventHandler ValueChanged {
			// Only the first subscriber registers OnValueChanged with the underlying parameter, so
			// any number of subscribers costs one registration.
			add {
				if (this.valueChanged == null) {
					this.parameter.AddValueListener(new PropertyChangedEventHandler(this.OnValueChanged));
				}
				this.valueChanged += value;
			}
			// Unregistering with a fresh delegate works because delegates for the same instance
			// method and target compare equal; once the last subscriber leaves, the underlying
			// parameter no longer calls back into this model.
			remove {
				this.valueChanged -= value;
				if (this.valueChanged == null) {
					this.parameter.RemoveValueListener(new PropertyChangedEventHandler(this.OnValueChanged));
				}
			}
		}
		/// <summary>
		/// Re-raises with this model as sender and a PropertyChangedEventArgs built from
		/// PropertyNames.Literals.fq(), discarding the original sender and arguments.
		/// </summary>
		private void OnValueChanged(object sender, PropertyChangedEventArgs e) {
			if (this.valueChanged != null) {
				this.valueChanged(this, new PropertyChangedEventArgs(PropertyNames.Literals.fq()));
			}
		}
	}
	/// <summary>
	/// Represents an enumeration parameter model.
	/// </summary>
	internal class EnumParameterModel : ParameterBase, IParameterModelEnum {
		private NetParamLibCS.ParameterVariableEnum parameter;
		public EnumParameterModel(string name,
			NetParamLibCS.ParameterVariableEnum parameter, string description) {
			this.paramName = name;
			this.parameter = parameter;
			this.paramDescription = description;
			this.paramResponse = ScenarioCatalog.GetResponseByName(name);
		}
		protected override NetParamLibCS.Parameter GetParameter() {
			return this.parameter;
		}
		public int Value {
			get { return this.parameter.paramValue; }
			set { this.EnsureWritable(); this.parameter.paramValue = value; }
		}
		public override object ObjectValue {
			get { return this.parameter.paramValue; }
			set {
				this.EnsureWritable();
				// Convert.ToInt32 rounds non-integral numbers to the nearest even integer, so 2.5
				// becomes 2 and 3.5 becomes 4; the result is not checked against the enumeration's
				// items.
				this.parameter.paramValue = Convert.ToInt32(value);
			}
		}
		private event PropertyChangedEventHandler valueChanged;
		public event PropertyChangedEventHandler ValueChanged {
			add {
				if (this.valueChanged == null) {
					this.parameter.AddValueListener(new PropertyChangedEventHandler(this.OnValueChanged));
				}
				this.valueChanged += value;
			}
			remove {
				this.valueChanged -= value;
				if (this.valueChanged == null) {
					this.parameter.RemoveValueListener(new PropertyChangedEventHandler(this.OnValueChanged));
				}
			}
		}
		private void OnValueChanged(object sender, PropertyChangedEventArgs e) {
			if (this.valueChanged != null) {
				this.valueChanged(this, new PropertyChangedEventArgs(PropertyNames.Literals.fq()));
			}
		}
		/// <summary>
		/// Gets the enumeration items of the parameter.
		/// </summary>
		public IEnumerable<KeyValuePair<string, int>> Items {
			// Builds a fresh name/value list from the parameter's enumerator on each read and
			// returns it read-only, so an earlier result does not follow later changes.
			get {
				var items = new List<KeyValuePair<string, int>>();
				foreach (NetRpcLib.EnumData item in this.parameter.GetEnumerator()) {
					items.Add(new KeyValuePair<string, int>(item.mEnumName, item.mEnumValue));
				}
				return items.AsReadOnly();
			}
		}
	}
	/// <summary>
	/// Represents an integer parameter model.
	/// </summary>
	internal class IntegerParameterModel : ParameterBase, IParameterModelInteger {
		private NetParamLibCS.ParameterVariableInteger parameter;
		public IntegerParameterModel(string name,
			NetParamLibCS.ParameterVariableInteger parameter, string description) {
			this.paramName = name;
			this.parameter = parameter;
			this.paramDescription = description;
			this.paramResponse = ScenarioCatalog.GetResponseByName(name);
		}
		protected override NetParamLibCS.Parameter GetParameter() {
			return this.parameter;
		}
		public int Value {
			get { return this.parameter.paramValue; }
			set { this.EnsureWritable(); this.parameter.paramValue = value; }
		}
		public int MaxValue {
			get { return this.parameter.MaxRange; }
		}
		public int MinValue {
			get { return this.parameter.MinRange; }
		}
		public override object ObjectValue {
			get { return this.parameter.paramValue; }
			set {
				this.EnsureWritable();
				// Same conversion as the enum model: a string such as "42" parses with the current
				// culture and a double is rounded to even.
				this.parameter.paramValue = Convert.ToInt32(value);
			}
		}
		private event PropertyChangedEventHandler valueChanged;
		/// <summary>
		/// Same lazy relay as the double model.
		/// </summary>
		public event PropertyChangedEventHandler ValueChanged {
			add {
				if (this.valueChanged == null) {
					this.parameter.AddValueListener(new PropertyChangedEventHandler(this.OnValueChanged));
				}
				this.valueChanged += value;
			}
			remove {
				this.valueChanged -= value;
				if (this.valueChanged == null) {
					this.parameter.RemoveValueListener(new PropertyChangedEventHandler(this.OnValueChanged));
				}
			}
		}
		private void OnValueChanged(object sender, PropertyChangedEventArgs e) {
			if (this.valueChanged != null) {
				this.valueChanged(this, new PropertyChangedEventArgs(PropertyNames.Literals.fq()));
			}
		}
	}
	/// <summary>
	/// Represents a string parameter model.
	/// </summary>
	internal class StringParameterModel : ParameterBase, IParameterModelString {
		private NetParamLibCS.ParameterVariableString parameter;
		public StringParameterModel(string name,
			NetParamLibCS.ParameterVariableString parameter, string description) {
			this.paramName = name;
			this.parameter = parameter;
			this.paramDescription = description;
			this.paramResponse = ScenarioCatalog.GetResponseByName(name);
		}
		protected override NetParamLibCS.Parameter GetParameter() {
			return this.parameter;
		}
		public string Value {
			get { return this.parameter.paramValue; }
			set { this.EnsureWritable(); this.parameter.paramValue = value; }
		}
		public override object ObjectValue {
			get { return this.parameter.paramValue; }
			set {
				this.EnsureWritable();
				// Convert.ToString formats non-string inputs with the current culture, so 1.5 may
				// become "1,5" in some cultures.
				this.parameter.paramValue = Convert.ToString(value);
			}
		}
		private event PropertyChangedEventHandler valueChanged;
		public event PropertyChangedEventHandler ValueChanged {
			add {
				if (this.valueChanged == null) {
					this.parameter.AddValueListener(new PropertyChangedEventHandler(this.OnValueChanged));
				}
				this.valueChanged += value;
			}
			remove {
				this.valueChanged -= value;
				if (this.valueChanged == null) {
					this.parameter.RemoveValueListener(new PropertyChangedEventHandler(this.OnValueChanged));
				}
			}
		}
		private void OnValueChanged(object sender, PropertyChangedEventArgs e) {
			if (this.valueChanged != null) {
				this.valueChanged(this, new PropertyChangedEventArgs(PropertyNames.Literals.fq()));
			}
		}
	}
	/// <summary>
	/// Represents an event parameter model.
	/// </summary>
	internal class AppEventParameter : ParameterBase, IParameterAppEvent {
		private NetParamLibCS.ParameterDocEvent parameter;
		public AppEventParameter(string name,
			NetParamLibCS.ParameterDocEvent parameter) {
			this.paramName = name;
			this.parameter = parameter;
			this.paramResponse = ScenarioCatalog.GetResponseByName(name);
		}
		protected override NetParamLibCS.Parameter GetParameter() {
			return this.parameter;
		}
		public override object ObjectValue {
			get { return this.parameter.paramValue; }
			// An event carries no assignable value, so any write is passed to
			// ParameterErrors.ThrowWrongType rather than EnsureWritable.
			set { ParameterErrors.ThrowWrongType(this); }
		}
		private event PropertyChangedEventHandler triggered;
		/// <summary>
		/// Unlike the value models, this relays the underlying event listener, not the value
		/// listener.
		/// </summary>
		public event PropertyChangedEventHandler Triggered {
			add {
				if (this.triggered == null) {
					this.parameter.AddEventListener(new PropertyChangedEventHandler(this.OnTriggered));
				}
				this.triggered += value;
			}
			remove {
				this.triggered -= value;
				if (this.triggered == null) {
					this.parameter.RemoveEventListener(new PropertyChangedEventHandler(this.OnTriggered));
				}
			}
		}
		private void OnTriggered(object sender, PropertyChangedEventArgs e) {
			if (this.triggered != null) {
				// Subscribers see "Triggered" as the property name.
				this.triggered(this, new PropertyChangedEventArgs("Triggered"));
			}
		}
		/// <summary>
		/// Fires the underlying event with null sender and arguments after the writability check.
		/// </summary>
		public void Trigger() {
			this.EnsureWritable();
			this.parameter.TriggerEvent(null, null);
		}
	}
	/// <summary>
	/// Represents a boolean event parameter model.
	/// </summary>
	internal class AppEventBoolParameter : ParameterBase, IParameterAppEventBool {
		private NetParamLibCS.ParameterDocEventBool parameter;

		public AppEventBoolParameter(string name,
			NetParamLibCS.ParameterDocEventBool parameter) {
			this.paramName = name;
			this.parameter = parameter;
			this.paramResponse = ScenarioCatalog.GetResponseByName(name);
		}

		protected override NetParamLibCS.Parameter GetParameter() {
			return this.parameter;
		}

		public bool Value {
			get => this.parameter.paramValue;
			set {
				this.EnsureWritable();
				this.parameter.paramValue = value;
			}
		}
		public override object ObjectValue {
			get { return this.parameter.paramValue; }
			set {
				this.EnsureWritable();
				this.parameter.paramValue = Convert.ToBoolean(value);
			}
		}
		/// <summary>
		/// Triggered and ValueChanged are tracked separately, each registering its own handler with
		/// the underlying parameter on first subscription, so a subscriber to one is not called for
		/// the other.
		/// </summary>
		private event PropertyChangedEventHandler triggered;
		public event PropertyChangedEventHandler Triggered {
			add {
				if (this.triggered == null) {
					this.parameter.AddEventListener(new PropertyChangedEventHandler(this.OnTriggered));
				}
				this.triggered += value;
			}
			remove {
				this.triggered -= value;
				if (this.triggered == null) {
					this.parameter.RemoveEventListener(new PropertyChangedEventHandler(this.OnTriggered));
				}
			}
		}
		private void OnTriggered(object sender, PropertyChangedEventArgs e) {
			if (this.triggered != null) {
				this.triggered(this, new PropertyChangedEventArgs("Triggered"));
			}
		}
		private event PropertyChangedEventHandler valueChanged;
		public event PropertyChangedEventHandler ValueChanged {
			add {
				if (this.valueChanged == null) {
					this.parameter.AddValueListener(new PropertyChangedEventHandler(this.OnValueChanged));
				}
				this.valueChanged += value;
			}
			remove {
				this.valueChanged -= value;
				if (this.valueChanged == null) {
					this.parameter.RemoveValueListener(new PropertyChangedEventHandler(this.OnValueChanged));
				}
			}
		}
		private void OnValueChanged(object sender, PropertyChangedEventArgs e) {
			if (this.valueChanged != null) {
				this.valueChanged(this, new PropertyChangedEventArgs(PropertyNames.Literals.fq()));
			}
		}
		/// <summary>
		/// Goes through the same writability check as the Value setter before firing the underlying
		/// event.
		/// </summary>
		public void Trigger() {
			this.EnsureWritable();
			this.parameter.TriggerEvent(null, null);
		}
	}
}
