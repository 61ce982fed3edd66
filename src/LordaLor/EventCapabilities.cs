namespace LordaLor
{
    /// <summary>
    /// This class handles the capabilities of the Simbox events 
    /// </summary>
    internal partial class EventCapabilities
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public EventCapabilities()
        {
        }

    }
}
