namespace EposCmd.Net.VcsWrapper
{
    /// <summary>
    /// Provides functions for basic device communication. For higher layer device functions the use of
    /// device command set is recommended.
    /// </summary> 
    public class NamespaceDoc
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public NamespaceDoc()
        {
        }
    }
}
