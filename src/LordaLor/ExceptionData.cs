using System;

namespace LordaLor
{
  /// <summary>
  /// Exception data sent to the server for logging. 
  /// </summary>
  [Serializable]
  public class ExceptionData
  {
    /// <summary>
    /// The local date and time of the exception
    /// </summary>
    public DateTime DateTime
    {
      // The local time is stored as given and nothing here converts it, so values sent from
      // different machines are not directly comparable.
      get; set;
    }

    /// <summary>
    /// The application/system/device that rised the exception.
    /// Use this to identify where the exception arose.
    /// e.g. Program.exe, SimBox, SimPad, SimServer, SimulatorManager
    /// </summary>
    public String Destination
    {
      get; set;
    }

    /// <summary>
    /// The exceptions message
    /// </summary>
    public String Message
    {
      get; set;
    }
    
    /// <summary>
    /// The exceptions parameter list, if any
    /// </summary>
    public String Parameters
    {
      get; set;
    }

    /// <summary>
    /// The priority of the exception, as bit field. Mixed values are allowed.
    /// </summary>
    public ExceptionDataPriorityType Priority
    {
      // Because values can be combined, test for a level with a mask rather than equality; a mixed
      // value equals none of the single members.
      get; set;
    }

    /// <summary>
    /// The name of the application/system/device that raised the exception.
    /// Use this to identify who is responsible for handling the exception. 
    /// e.g. WindowsApp, SimCLib     
    /// </summary>
    public String Source
    {
      get; set;
    }
    
    /// <summary>
    /// The exceptions stack trace, if available
    /// </summary>
    public String StackTrace
    {
      get; set;
    }

    /// <summary>
    /// The exceptions target site, if available
    /// </summary>
    public String TargetSite
    {
      get; set;
    }

    /// <summary>
    /// The generilized type of exception
    /// </summary>
    public ExceptionDataType Type
    {
      get; set;
    }
  }
}
