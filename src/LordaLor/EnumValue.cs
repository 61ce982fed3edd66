using System;
namespace LordaLor
{
  /// <summary>
  /// Class that defines a generic enum value. This is useful when you want to use 
  /// the IValue, IValueInterpolated and IValueChanged interfaces using enum values.
  /// </summary>
  /// <typeparam name="E">The enum type that should be encapsulated</typeparam>
  public class EnumValue<E> : IComparable<EnumValue<E>>
      where E : struct, IComparable
  {
    public EnumValue(E value)
    {
      Value = value;
    }

    public E Value { get; private set; }

    /// <summary>
    /// Ordering follows E's own CompareTo; a null other throws NullReferenceException because
    /// other.Value is read without a check.
    /// </summary>
    public int CompareTo(EnumValue<E> other)
    {
      return Value.CompareTo(other.Value);
    }
  }
}
