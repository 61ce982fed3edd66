/*
 * Keeps a list of typed variable objects built from the server's records and routes their changes
 * in both directions. GetVariables loads five-field records through LoadVariables and reuses
 * existing objects with the same name and type, so references already handed out stay valid.
 * Outgoing changes from the variables reach the NetClientManager singleton through PushStringValue
 * and PushSubscription. Incoming four-field change records arrive through the parameter's
 * ValueChanged event and are applied with noSubmit set. GetVariables must run before the first
 * change arrives, because m_variables is assigned only there.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using LordaLor;
using NetClientLib;

namespace KeyVerification
{
  /// <summary>
  /// Keeps the user defined variables of the session in sync with the server.
  /// </summary>
  internal class VariableStore
  {
    /// <summary>
    /// Parameter whose Value holds the latest change record; its ValueChanged event drives
    /// OnParameterValueChanged.
    /// </summary>
    IParameterAppValue<string> m_parameter;
    List<IUserDefinedVariable> m_variables;

    public VariableStore(IParameterAppValue<string> parameter)
    {
      m_parameter = parameter;
      m_parameter.ValueChanged += new PropertyChangedEventHandler(OnParameterValueChanged);
    }

    /// <summary>
    /// Applies a variable change reported by the server.
    /// </summary>
    void OnParameterValueChanged(object sender, PropertyChangedEventArgs e)
    {
      // A change record is name, timer state, subscription flag and value; any other field count
      // throws, and a name with no matching variable is ignored.
      string[] fields = SplitFields(m_parameter.Value);
      if (fields.Length != 4)
      {
        throw new ApplicationException(string.Format(PropertyNames.Literals.dg(), (object[])fields));
      }
      string name = fields[0];
      // A flag is true only when its field equals PropertyNames.Literals.DX(); any other text
      // counts as false.
      bool timerState = fields[1] == PropertyNames.Literals.DX();
      bool isSubscribed = fields[2] == PropertyNames.Literals.DX();
      string value = fields[3];
      foreach (UserDefinedVariableBase variable in m_variables)
      {
        if (variable.Name == name)
        {
          TimerVariable timer = variable as TimerVariable;
          if (timer != null)
          {
            // The state is applied timer first, then subscription, then value, each step raising
            // its own events; noSubmit true writes it locally without pushing it back to the
            // server.
            timer.SetIsRunning(timerState);
          }
          variable.SetSubscribed(isSubscribed, true);
          variable.SetStringValue(value, true);
          return;
        }
      }
    }

    /// <summary>
    /// Splits a ';' separated record into its fields, keeping escaped separators inside a field.
    /// </summary>
    static string[] SplitFields(string text)
    {
      string[] parts = text.Split(new char[] { ';' });
      List<string> fields = new List<string>();
      string current = PropertyNames.Literals.B();
      // A part ending with the text from dH() does not close its field: it stays in current, and
      // the next part is joined to it with dh(). So two parts where only the first ends that way
      // yield one field. A part not ending that way closes the field, and dI() text inside the
      // field is replaced by dh().
      foreach (string part in parts)
      {
        if (part.EndsWith(PropertyNames.Literals.dH()))
        {
          if (current != PropertyNames.Literals.B())
          {
            current += PropertyNames.Literals.dh();
          }
          current += part;
        }
        else
        {
          if (current != PropertyNames.Literals.B())
          {
            current += PropertyNames.Literals.dh();
          }
          current += part;
          fields.Add(current.Replace(PropertyNames.Literals.dI(), PropertyNames.Literals.dh()));
          current = PropertyNames.Literals.B();
        }
      }
      // A trailing field that was never closed, left when the last part ends with the dH() text,
      // is still added.
      if (current != PropertyNames.Literals.B())
      {
        fields.Add(current.Replace(PropertyNames.Literals.dI(), PropertyNames.Literals.dh()));
      }
      return fields.ToArray();
    }

    /// <summary>
    /// Reads the user defined variables from the server.
    /// </summary>
    public IEnumerable<IUserDefinedVariable> GetVariables()
    {
      // Each call reloads from the server; passing the old list lets LoadVariables return the same
      // objects for names and types that are still present.
      m_variables = LoadVariables(m_variables);
      return m_variables.AsReadOnly();
    }

    /// <summary>
    /// Sets the value of a user defined variable on the server and subscribes to it.
    /// </summary>
    public IUserDefinedVariableString SetVariableValue(string name, string value)
    {
      NetClientManager.sGet().SetUserDefinedVariableValue(name, value);
      GetVariables();
      foreach (IUserDefinedVariable variable in m_variables)
      {
        if (variable.Name.Equals(name))
        {
          // Calls PushSubscription directly, so the local IsSubscribed does not change here; the
          // returned cast is null when the variable is not a StringVariable.
          PushSubscription(variable as UserDefinedVariableBase, true);
          return variable as IUserDefinedVariableString;
        }
      }
      return null;
    }

    List<IUserDefinedVariable> LoadVariables(List<IUserDefinedVariable> previous)
    {
      List<IUserDefinedVariable> variables = new List<IUserDefinedVariable>();
      string[] entries = NetClientManager.sGet().GetUserDefinedVariables();
      if (entries == null)
      {
        throw new ApplicationException(PropertyNames.Literals.di());
      }
      foreach (string entry in entries)
      {
        string[] fields = SplitFields(entry);
        // Entry fields are name, timer state, value, type and subscription flag, in a different
        // order from change records; any other count throws.
        if (fields.Length != 5)
        {
          throw new ApplicationException(string.Format(PropertyNames.Literals.dJ(), entry));
        }
        string name = fields[0];
        if (string.IsNullOrWhiteSpace(name))
        {
          continue;
        }
        bool timerState = fields[1] == PropertyNames.Literals.DX();
        string value = fields[2];
        // Enum.Parse accepts a member name or its number, so "5" gives VariableTypeEnum_TIMER_UP;
        // unknown text throws.
        VariableTypeEnum type = (VariableTypeEnum)Enum.Parse(typeof(VariableTypeEnum), fields[3]);
        bool isSubscribed = fields[4] == PropertyNames.Literals.DX();
        IUserDefinedVariable created;
        switch (type)
        {
          case VariableTypeEnum.VariableTypeEnum_BOOL:
            created = new BoolVariable(this, name, value, isSubscribed);
            break;
          case VariableTypeEnum.VariableTypeEnum_DOUBLE:
            created = new DoubleVariable(this, name, value, isSubscribed);
            break;
          case VariableTypeEnum.VariableTypeEnum_INT:
            created = new IntegerVariable(this, name, value, isSubscribed);
            break;
          case VariableTypeEnum.VariableTypeEnum_STRING:
            created = new StringVariable(this, name, value, isSubscribed);
            break;
          case VariableTypeEnum.VariableTypeEnum_ENUM:
            created = new EnumVariable(this, name, value, isSubscribed);
            break;
          case VariableTypeEnum.VariableTypeEnum_TIMER_UP:
            created = new TimerVariable(this, name, CountDirectionEnum.Up, timerState, value, isSubscribed);
            break;
          case VariableTypeEnum.VariableTypeEnum_TIMER_DOWN:
            created = new TimerVariable(this, name, CountDirectionEnum.Down, timerState, value, isSubscribed);
            break;
          // VariableTypeEnum_DYNAMIC and any undefined number land here and throw.
          default:
            throw new ApplicationException(string.Format(PropertyNames.Literals.dj(), entry));
        }
        if (previous != null)
        {
          foreach (IUserDefinedVariable existing in previous)
          {
            // Both timer kinds share the Timer type, so a variable is matched by name and that
            // type. The existing object is kept and updated with noSubmit false, which sends
            // differences to the server and applies only an unsubscribe locally.
            if (existing.Name.Equals(created.Name) && existing.Type == created.Type)
            {
              UserDefinedVariableBase known = existing as UserDefinedVariableBase;
              if (known != null)
              {
                known.SetSubscribed(created.IsSubscribed, false);
                known.SetStringValue(created.StringValue, false);
              }
              created = existing;
              break;
            }
          }
        }
        variables.Add(created);
      }
      return variables;
    }

    /// <summary>
    /// Both push methods forward to the NetClientManager singleton by variable name and leave local
    /// state unchanged.
    /// </summary>
    internal void PushStringValue(UserDefinedVariableBase variable, string value)
    {
      NetClientManager.sGet().SetUserDefinedVariableValue(variable.Name, value);
    }

    internal void PushSubscription(UserDefinedVariableBase variable, bool subscribe)
    {
      NetClientManager.sGet().SetUserDefinedVariableSubscription(variable.Name, subscribe);
    }

    internal void OnSubscriptionChanged(UserDefinedVariableBase variable, bool subscribed)
    {
    }

    enum VariableTypeEnum
    {
      VariableTypeEnum_INT = 0,
      VariableTypeEnum_DOUBLE = 1,
      VariableTypeEnum_BOOL = 2,
      VariableTypeEnum_ENUM = 3,
      VariableTypeEnum_STRING = 4,
      VariableTypeEnum_TIMER_UP = 5,
      VariableTypeEnum_TIMER_DOWN = 6,
      VariableTypeEnum_DYNAMIC = 7,
    }
  }
}
