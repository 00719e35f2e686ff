namespace EposCmd.Net.DeviceCmdSet.LowLayer
{
    /// <summary>
    /// The class contains functionality to access 
    /// all available LowLayer sub commands of EPOS P2.
    /// </summary>
    public class LowLayer
    {
        private readonly CanLayer _canLayer;
        
        /// <summary>
        /// CAN is the only low layer group, and it gets the same handle and node id.
        /// </summary>
        public LowLayer(int keyHandle, ushort nodeId)
        {
            _canLayer = new CanLayer(keyHandle, nodeId);
        }

        public CanLayer Can
        {
            get { return _canLayer; }
        }
    }
}
