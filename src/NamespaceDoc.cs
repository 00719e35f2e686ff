namespace EposCmd.Net
{
    /// <summary>
    /// .Net library for the EposCmd driver.
    /// The EposCmd driver manages the communication with the hardware devices.
    /// Device access methods
    /// </summary>
    public class NamespaceDoc
    {
        /// <summary>
        /// Constructror
        /// </summary>
        public NamespaceDoc()
        {
        }
    }
}
