/*
 * Returns each message as a fixed literal from a parameterless method; texts containing {0}, {1}
 * or {2} are composite format strings, so callers must pass arguments in the order the
 * placeholders expect.
 */
namespace KeyVerification
{
    // The library's English messages; the {n} items match the arguments each caller passes.
    internal static class StringResources
    {
        /// <summary>
        /// The argument order is {0} the parameter name, {1} its actual type, then {2} the
        /// requested type; swapping the last two would invert the message.
        /// </summary>
        internal static string ParameterTypeMismatch() { return "The parameter {0} is of type {1}, not of the requested type {2}."; }
        internal static string EnumTypeMismatch() { return "The parameter {0} has the enum type {1}, not the requested enum type {2}."; }
        internal static string ClientLibraryTooOld() { return "The installed simulator client libraries are too old for this Simulator API. Version 10 or newer is required."; }
        internal static string MessageCaption() { return "Simulator API"; }
        internal static string ParameterNotPermitted() { return "Access to the parameter {0} is not permitted."; }
        internal static string ValueTypeNotSupported() { return "Setting the value of the parameter {0} of type {1} is not supported."; }
        internal static string ConnectionRefused() { return "The simulator refused the connection of another client."; }
        internal static string ModelVariableListUnavailable() { return "Unable to read the list of model variables from the simulator."; }
        /// <summary>
        /// Unlike the other messages, the parameter name comes last here ({2}), after {0} the enum
        /// value and {1} the target type.
        /// </summary>
        internal static string EnumParseFailed() { return "Unable to parse the enum value {0} into the type {1} (parameter {2})."; }
        internal static string UsageLogUnavailable() { return "Unable to use the parameter usage log."; }
        internal static string WriteNotAllowed() { return "Writing the parameter {0} is not allowed."; }
    }
}
