/*
 * Wraps named variables whose value is kept as text and converted to a type on each read, with
 * changes routed through the owning VariableStore. A typed setter calls SetStringValue without
 * noSubmit, which only forwards the new text to the store. The local string and the change events
 * move only when the store calls back with noSubmit set, as it does when applying a reported
 * change. Subscribing works the same way, while unsubscribing is also applied locally at once.
 * Each subclass overrides RaiseValueChanged so that both string and subscription changes fire its
 * own typed ValueChanged event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using LordaLor;

namespace KeyVerification
{
  #region User defined variable base

  /// <summary>
  /// Class that handles a generic type of User Defined Variable.
  /// </summary>
  /// <remarks>
  /// This is used as a base for all the typed user defined variables.
  /// </remarks>
  internal abstract class UserDefinedVariableBase : IUserDefinedVariable
  {
    /// <summary>
    /// Store that receives unsubmitted changes; set once in the constructor and used by
    /// SetStringValue and SetSubscribed.
    /// </summary>
    protected VariableStore manager;
    readonly string m_name;
    /// <summary>
    /// Member that contains the string value of the user defined variable.
    /// </summary>
    string m_stringValue;

    /// <summary>
    /// Backing delegate for StringValueChanged, read and replaced only through the accessors below
    /// and read once more in SetStringValue.
    /// </summary>
    PropertyChangedEventHandler m_stringValueChanged;
    public string StringValue
    {
      get { return m_stringValue; }
    }

    public event PropertyChangedEventHandler StringValueChanged
    {
      // Adds a handler without a lock: it combines the handler with the delegate last read, and
      // CompareExchange installs the result only if the field still holds that delegate; if
      // another thread changed the field meanwhile, the returned value becomes the new base and
      // the loop tries again.
      add
      {
        PropertyChangedEventHandler expected;
        PropertyChangedEventHandler observed = m_stringValueChanged;
        do
        {
          expected = observed; // just for readability
          PropertyChangedEventHandler updated = System.Delegate.Combine(expected, value) as PropertyChangedEventHandler;
          observed = System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(ref m_stringValueChanged, updated, expected);
        } while (observed != expected); // ensures we get thread-safety
      }

      // Same retry loop as add, using Delegate.Remove; removing a handler that is not attached
      // leaves the list as it was, and removing the last handler stores null.
      remove
      {
        PropertyChangedEventHandler expected;
        PropertyChangedEventHandler observed = m_stringValueChanged;
        do
        {
          expected = observed; // just for readability
          PropertyChangedEventHandler updated = System.Delegate.Remove(expected, value) as PropertyChangedEventHandler;
          observed = System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(ref m_stringValueChanged, updated, expected);
        } while (observed != expected); // ensures we get thread-safety
      }
    }

    /// <summary>
    /// Works in two modes: with noSubmit false the text is only sent through
    /// manager.PushStringValue and StringValue keeps its old value, while with noSubmit true, as
    /// VariableStore uses when applying a reported change, the field is written and listeners are
    /// notified.
    /// </summary>
    internal void SetStringValue(string value, bool noSubmit = false)
    {
      // Uses ordinal string equality, so an unchanged value, including null against null, returns
      // before any push or event.
      if (m_stringValue == value)
      {
        return;
      }
      if (noSubmit)
      {
        m_stringValue = value;
        if (null != m_stringValueChanged)
        {
          // StringValueChanged fires first, then RaiseValueChanged lets the subclass fire its
          // typed event; both see the field already updated.
          m_stringValueChanged(this, new PropertyChangedEventArgs("StringValue"));
        }
        RaiseValueChanged();
      }
      else
      {
        // Nothing is written locally here: StringValue changes only when VariableStore applies the
        // reported value with noSubmit true.
        manager.PushStringValue(this, value);
      }
    }

    readonly UserDefinedVariableTypeEnum m_type;
    public UserDefinedVariableTypeEnum Type
    {
      get { return m_type; }
    }

    /// <summary>
    /// Initial state comes from the constructor; later changes go through SetSubscribed.
    /// </summary>
    bool m_isSubscribed;
    public bool IsSubscribed
    {
      get
      {
        return m_isSubscribed;
      }
      set
      {
        // Goes through SetSubscribed with noSubmit false, so setting true only sends a request and
        // the getter still returns false until a reported change is applied.
        SetSubscribed(value);
      }
    }

    PropertyChangedEventHandler m_isSubscribedChanged;
    public event PropertyChangedEventHandler IsSubscribedChanged
    {
      // Same lock-free add and remove loop as StringValueChanged, working on
      // m_isSubscribedChanged.
      add
      {
        PropertyChangedEventHandler expected;
        PropertyChangedEventHandler observed = m_isSubscribedChanged;
        do
        {
          expected = observed; // just for readability
          PropertyChangedEventHandler updated = System.Delegate.Combine(expected, value) as PropertyChangedEventHandler;
          observed = System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(ref m_isSubscribedChanged, updated, expected);
        } while (observed != expected); // ensures we get thread-safety
      }

      remove
      {
        PropertyChangedEventHandler expected;
        PropertyChangedEventHandler observed = m_isSubscribedChanged;
        do
        {
          expected = observed; // just for readability
          PropertyChangedEventHandler updated = System.Delegate.Remove(expected, value) as PropertyChangedEventHandler;
          observed = System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(ref m_isSubscribedChanged, updated, expected);
        } while (observed != expected); // ensures we get thread-safety
      }
    }

    /// <summary>
    /// With noSubmit false the request is pushed to the store first; a subscribe request then stops
    /// there, while an unsubscribe request is also applied locally. For example, false to true
    /// pushes only, and true to false pushes, sets the field and raises both events.
    /// </summary>
    internal void SetSubscribed(bool value, bool noSubmit = false)
    {
      if (m_isSubscribed == value)
      {
        return;
      }
      if (!noSubmit)
      {
        manager.PushSubscription(this, value);
      }
      if (noSubmit || (false == value))
      {

        m_isSubscribed = value;
        if (null != m_isSubscribedChanged)
        {
          m_isSubscribedChanged(this, new PropertyChangedEventArgs("IsSubscribed"));
        }
        // Subscription changes also raise the typed ValueChanged, so value listeners hear about
        // subscribe and unsubscribe too.
        RaiseValueChanged();
      }
    }


    /// <summary>
    /// Handle changes to the user defined variable string value
    /// </summary>
    internal abstract void RaiseValueChanged();

    /// <summary>
    /// Stores the initial text and subscription state as given, without pushing anything or raising
    /// events; implementation becomes the store used for all later pushes.
    /// </summary>
    public UserDefinedVariableBase(VariableStore implementation, string name, UserDefinedVariableTypeEnum type, string value, bool isSubscribed)
    {
      m_name = name;
      m_type = type;
      manager = implementation;
      m_stringValue = value;
      m_isSubscribed = isSubscribed;
    }

    #region IUserDefinedVariable Members
    
    public string Name
    {
      get { return m_name; }
    }

    #endregion
  }

  #endregion User defined variable base

  #region IUserDefinedVariableDouble

  /// <summary>
  /// Concrete class that is used for IUserDefinedVariableDouble interface.
  /// </summary>
  internal class DoubleVariable : UserDefinedVariableBase, IUserDefinedVariableDouble
  {
    #region IUserDefinedVariableDouble Members

    /// <summary>
    /// Parsed on every read with NumberStyles.Any and the invariant culture, so "1,234.5" reads as
    /// 1234.5, while null or text that does not parse gives 0. The setter writes invariant text
    /// such as "0.5", which reaches the store and does not show here until the store applies it.
    /// </summary>
    public double Value
    {
      get 
      { 
        double value;
        if (
          double.TryParse(StringValue, 
            NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out value))
        {
          return value;
        }
        return 0;
      }
      set
      {
        SetStringValue(value.ToString(CultureInfo.InvariantCulture.NumberFormat),
          false);
      }
    }

    /// <summary>
    /// Backing delegate for the typed event, fired by RaiseValueChanged after either the string or
    /// the subscription changes locally.
    /// </summary>
    PropertyChangedEventHandler m_ValueChanged;
    public event PropertyChangedEventHandler ValueChanged
    {
      add
      {
        PropertyChangedEventHandler expected;
        PropertyChangedEventHandler observed = m_ValueChanged;
        do
        {
          expected = observed; // just for readability
          PropertyChangedEventHandler updated = System.Delegate.Combine(expected, value) as PropertyChangedEventHandler;
          observed = System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(ref m_ValueChanged, updated, expected);
        } while (observed != expected); // ensures we get thread-safety
      }

      remove
      {
        PropertyChangedEventHandler expected;
        PropertyChangedEventHandler observed = m_ValueChanged;
        do
        {
          expected = observed; // just for readability
          PropertyChangedEventHandler updated = System.Delegate.Remove(expected, value) as PropertyChangedEventHandler;
          observed = System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(ref m_ValueChanged, updated, expected);
        } while (observed != expected); // ensures we get thread-safety
      }
    }

    #endregion

    /// <summary>
    /// Called by the base after a local change to StringValue or IsSubscribed; the property name
    /// passed is "Value" even when only the subscription changed.
    /// </summary>
    internal override void RaiseValueChanged()
    {
      if (null != m_ValueChanged)
      {
        m_ValueChanged(this, new PropertyChangedEventArgs("Value"));
      }
    }

    public DoubleVariable(
      VariableStore implementation, string name, string value, bool isSubscribed) :
      base(implementation, name, UserDefinedVariableTypeEnum.Double, value, isSubscribed)
    {
      
    }
  }

  #endregion IUserDefinedVariableDouble

  #region IUserDefinedVariableBool

  /// <summary>
  /// Concrete class that is used for IUserDefinedVariableBool interface.
  /// </summary>
  internal class BoolVariable : UserDefinedVariableBase, IUserDefinedVariableBool
  {
    #region IUserDefinedVariableBool Members

    /// <summary>
    /// bool.TryParse accepts "True" or "false" in any letter case and with surrounding whitespace,
    /// and anything else reads as false. The setter writes "True" or "False"; the format provider
    /// has no effect on bool text.
    /// </summary>
    public bool Value
    {
      get 
      {
        bool value;
        if(bool.TryParse(StringValue, out value))
        {
          return value;
        }
        return false;
      }
      set
      {
        SetStringValue(value.ToString(CultureInfo.InvariantCulture.NumberFormat),
          false);
      }
    }

    PropertyChangedEventHandler m_ValueChanged;
    public event PropertyChangedEventHandler ValueChanged
    {
      add
      {
        PropertyChangedEventHandler expected;
        PropertyChangedEventHandler observed = m_ValueChanged;
        do
        {
          expected = observed; // just for readability
          PropertyChangedEventHandler updated = System.Delegate.Combine(expected, value) as PropertyChangedEventHandler;
          observed = System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(ref m_ValueChanged, updated, expected);
        } while (observed != expected); // ensures we get thread-safety
      }

      remove
      {
        PropertyChangedEventHandler expected;
        PropertyChangedEventHandler observed = m_ValueChanged;
        do
        {
          expected = observed; // just for readability
          PropertyChangedEventHandler updated = System.Delegate.Remove(expected, value) as PropertyChangedEventHandler;
          observed = System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(ref m_ValueChanged, updated, expected);
        } while (observed != expected); // ensures we get thread-safety
      }
    }

    #endregion


    internal override void RaiseValueChanged()
    {
      if (null != m_ValueChanged)
      {
        m_ValueChanged(this, new PropertyChangedEventArgs("Value"));
      }
    }

    public BoolVariable(VariableStore implementation, string name, string value, bool isSubscribed) :
      base(implementation, name, UserDefinedVariableTypeEnum.Bool, value, isSubscribed)
    {

    }
  }

  #endregion IUserDefinedVariableBool

  #region IUserDefinedVariableInteger

  /// <summary>
  /// Concrete class that is used for IUserDefinedVariableInteger interface.
  /// </summary>
  internal class IntegerVariable : UserDefinedVariableBase, IUserDefinedVariableInteger
  {
    #region IUserDefinedVariableInt Members

    /// <summary>
    /// Parsed with int.TryParse, which uses the current culture and integer style, so "42" gives 42
    /// while "4.2" or a number outside int range gives 0. The setter writes invariant text.
    /// </summary>
    public int Value
    {
      get 
      {
        int value;
        if (int.TryParse(StringValue, out value))
        {
          return value;
        }
        return 0; 
      }
      set
      {
        SetStringValue(value.ToString(CultureInfo.InvariantCulture.NumberFormat),
          false);
      }
    }

    PropertyChangedEventHandler m_ValueChanged;
    public event PropertyChangedEventHandler ValueChanged
    {
      add
      {
        PropertyChangedEventHandler expected;
        PropertyChangedEventHandler observed = m_ValueChanged;
        do
        {
          expected = observed; // just for readability
          PropertyChangedEventHandler updated = System.Delegate.Combine(expected, value) as PropertyChangedEventHandler;
          observed = System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(ref m_ValueChanged, updated, expected);
        } while (observed != expected); // ensures we get thread-safety
      }

      remove
      {
        PropertyChangedEventHandler expected;
        PropertyChangedEventHandler observed = m_ValueChanged;
        do
        {
          expected = observed; // just for readability
          PropertyChangedEventHandler updated = System.Delegate.Remove(expected, value) as PropertyChangedEventHandler;
          observed = System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(ref m_ValueChanged, updated, expected);
        } while (observed != expected); // ensures we get thread-safety
      }
    }

    #endregion

    internal override void RaiseValueChanged()
    {
      if (null != m_ValueChanged)
      {
        m_ValueChanged(this, new PropertyChangedEventArgs("Value"));
      }
    }

    public IntegerVariable(
      VariableStore implementation, 
      string name, 
      string value, 
      bool isSubscribed) :
      base(implementation, name, UserDefinedVariableTypeEnum.Integer, value, isSubscribed)
    {

    }
  }

  #endregion IUserDefinedVariableInteger

  #region IUserDefinedVariableString

  /// <summary>
  /// Concrete class that is used for IUserDefinedVariableString interface.
  /// </summary>
  internal class StringVariable : UserDefinedVariableBase, IUserDefinedVariableString
  {
    #region IUserDefinedVariableString Members

    /// <summary>
    /// Returns the same text as StringValue, with no conversion in either direction.
    /// </summary>
    public string Value
    {
      get { return StringValue; }
      set
      {
        SetStringValue( value, false);
      }
    }

    PropertyChangedEventHandler m_ValueChanged;
    public event PropertyChangedEventHandler ValueChanged
    {
      add
      {
        PropertyChangedEventHandler expected;
        PropertyChangedEventHandler observed = m_ValueChanged;
        do
        {
          expected = observed; // just for readability
          PropertyChangedEventHandler updated = System.Delegate.Combine(expected, value) as PropertyChangedEventHandler;
          observed = System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(ref m_ValueChanged, updated, expected);
        } while (observed != expected); // ensures we get thread-safety
      }

      remove
      {
        PropertyChangedEventHandler expected;
        PropertyChangedEventHandler observed = m_ValueChanged;
        do
        {
          expected = observed; // just for readability
          PropertyChangedEventHandler updated = System.Delegate.Remove(expected, value) as PropertyChangedEventHandler;
          observed = System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(ref m_ValueChanged, updated, expected);
        } while (observed != expected); // ensures we get thread-safety
      }
    }

    #endregion

    internal override void RaiseValueChanged()
    {
      if (null != m_ValueChanged)
      {
        m_ValueChanged(this, new PropertyChangedEventArgs("Value"));
      }
    }

    public StringVariable(VariableStore implementation, string name, string value, bool isSubscribed) :
      base(implementation, name, UserDefinedVariableTypeEnum.String, value, isSubscribed)
    {
    }
  }

  #endregion IUserDefinedVariableString

  #region IUserDefinedVariableEnum

  /// <summary>
  /// Concrete class that is used for IUserDefinedVariableEnum interface.
  /// </summary>
  internal class EnumVariable : UserDefinedVariableBase, IUserDefinedVariableEnum
  {
    #region IUserDefinedVariableEnum Members

    /// <summary>
    /// Kept as raw text; nothing here checks it against a set of allowed names.
    /// </summary>
    public string Value
    {
      get { return StringValue; }
      set
      {
        SetStringValue(value,false);
      }
    }

    PropertyChangedEventHandler m_ValueChanged;
    public event PropertyChangedEventHandler ValueChanged
    {
      add
      {
        PropertyChangedEventHandler expected;
        PropertyChangedEventHandler observed = m_ValueChanged;
        do
        {
          expected = observed; // just for readability
          PropertyChangedEventHandler updated = System.Delegate.Combine(expected, value) as PropertyChangedEventHandler;
          observed = System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(ref m_ValueChanged, updated, expected);
        } while (observed != expected); // ensures we get thread-safety
      }

      remove
      {
        PropertyChangedEventHandler expected;
        PropertyChangedEventHandler observed = m_ValueChanged;
        do
        {
          expected = observed; // just for readability
          PropertyChangedEventHandler updated = System.Delegate.Remove(expected, value) as PropertyChangedEventHandler;
          observed = System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(ref m_ValueChanged, updated, expected);
        } while (observed != expected); // ensures we get thread-safety
      }
    }

    #endregion

    internal override void RaiseValueChanged()
    {
      if (null != m_ValueChanged)
      {
        m_ValueChanged(this, new PropertyChangedEventArgs("Value"));
      }
    }

    public EnumVariable(
      VariableStore implementation, 
      string name, string value, 
      bool isSubscribed) :
      base(implementation, name, UserDefinedVariableTypeEnum.Enum, value, isSubscribed)
    {
    }
  }

  #endregion IUserDefinedVariableEnum

  #region IUserDefinedVariableTimer

  /// <summary>
  /// Concrete class that is used for IUserDefinedVariableTimer interface.
  /// </summary>
  internal class TimerVariable : UserDefinedVariableBase, IUserDefinedVariableTimer
  {
    #region IUserDefinedVariableTimer Members

    /// <summary>
    /// Read in the same way as DoubleVariable: invariant culture, any number style, and 0 when the
    /// text does not parse.
    /// </summary>
    public double Value
    {
      get
      {
        double value;
        if (double.TryParse(StringValue, NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out value))
        {
          return value;
        }
        return 0;
      }
      set
      {
        SetStringValue(value.ToString(CultureInfo.InvariantCulture.NumberFormat), false);
      }
    }

    /// <summary>
    /// Plain field-like events, unlike the explicit lock-free accessors in the other classes;
    /// RaiseValueChanged fires this one.
    /// </summary>
    public event PropertyChangedEventHandler ValueChanged;

    public event PropertyChangedEventHandler IsRunningChanged;

    /// <summary>
    /// Set only by the constructor and SetIsRunning; there is no public setter.
    /// </summary>
    bool m_isRunning;
    public bool IsRunning
    {
      get { return m_isRunning; }
    }

    /// <summary>
    /// Fixed at construction; VariableStore chooses Up or Down from the entry's type.
    /// </summary>
    readonly CountDirectionEnum m_countDirection;
    public CountDirectionEnum CountDirection
    {
      get { return m_countDirection; }
    }

    #endregion

    /// <summary>
    /// Applies the timer state reported by the server.
    /// </summary>
    internal void SetIsRunning(bool isRunning)
    {
      // Unlike the value and subscription setters, this writes locally at once with no push to the
      // store; unchanged state returns early without an event.
      if (m_isRunning == isRunning)
      {
        return;
      }
      m_isRunning = isRunning;
      if (null != IsRunningChanged)
      {
        IsRunningChanged(this, new PropertyChangedEventArgs("IsRunning"));
      }
    }

    internal override void RaiseValueChanged()
    {
      if (null != ValueChanged)
      {
        ValueChanged(this, new PropertyChangedEventArgs("Value"));
      }
    }

    /// <summary>
    /// Adds count direction and running state to the base state; isRunning is stored directly,
    /// without raising IsRunningChanged.
    /// </summary>
    public TimerVariable(
      VariableStore implementation,
      string name,
      CountDirectionEnum countDirection,
      bool isRunning,
      string value,
      bool isSubscribed) :
      base(implementation, name, UserDefinedVariableTypeEnum.Timer, value, isSubscribed)
    {
      m_countDirection = countDirection;
      m_isRunning = isRunning;
    }
  }

  #endregion IUserDefinedVariableTimer
}
