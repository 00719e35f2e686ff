/*
 * Reads connection names from the native driver and hands them back through ref parameters, either
 * as lists of what the driver offers or as the names behind this group's KeyHandle. Every method
 * throws a DeviceException carrying ErrorCode when the driver returns 0. The selection look-ups go
 * through string-returning wrappers in VcsWrapper.Device, while the name look-ups size their own
 * StringBuilder buffers here.
 */
using System.Text;

namespace EposCmd.Net.DeviceCmdSet.Initialization
{
    /// <summary>
    /// The class contains the look-ups of the names the driver offers, and of the names of this
    /// device's connection.
    /// </summary>
    public class InitializationAdvanced : DeviceCommandGroup
    {
        /// <summary>
        /// One value serves as the StringBuilder capacity and as the maximum size passed to the
        /// driver, so the buffer is never smaller than the size the driver is told.
        /// </summary>
        private const ushort MaxStrSize = 256;

        public InitializationAdvanced(int keyHandle, ushort nodeId)
        {
            KeyHandle = keyHandle;
            NodeId = nodeId;
        }

        /// <summary>
        /// Returns the entry at index startOfSelection (0 is the first). endOfSelection is 1 at
        /// the last entry. The three selections below work the same way.
        /// </summary>
        public void GetDeviceNameSelection(int startOfSelection, ref string deviceNameSel, ref int endOfSelection)
        {
            // The selection look-ups use neither KeyHandle nor NodeId, so they answer the same on
            // any instance.
            if (VcsWrapper.Device.VcsGetDeviceNameSelection(startOfSelection, ref deviceNameSel, ref endOfSelection, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsGetDeviceNameSelection failed!", ErrorCode);
            }
        }

        public void GetProtocolStackNameSelection(string deviceName, int startOfSelection, ref string protocolStackNameSel, ref int endOfSelection)
        {
            // Each level takes the names chosen above it: the protocol stack list gets one device
            // name, the interface list a device and a stack, and so on down to baud rates.
            if (VcsWrapper.Device.VcsGetProtocolStackNameSelection(deviceName, startOfSelection, ref protocolStackNameSel, ref endOfSelection, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsGetProtocolStackNameSelection failed!", ErrorCode);
            }
        }

        public void GetInterfaceNameSelection(string deviceName, string protocolStackName, int startOfSelection, ref string interfaceNameSel, ref int endOfSelection)
        {
            if (VcsWrapper.Device.VcsGetInterfaceNameSelection(deviceName, protocolStackName, startOfSelection, ref interfaceNameSel, ref endOfSelection, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsGetInterfaceNameSelection failed!", ErrorCode);
            }
        }

        public void GetPortNameSelection(string deviceName, string protocolStackName, string interfaceName, int startOfSelection, ref string portNameSel, ref int endOfSelection)
        {
            if (VcsWrapper.Device.VcsGetPortNameSelection(deviceName, protocolStackName, interfaceName, startOfSelection, ref portNameSel, ref endOfSelection, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsGetPortNameSelection failed!", ErrorCode);
            }
        }

        public void GetBaudrateSelection(string deviceName, string protocolStackName, string interfaceName, string portName, int startOfSelection, ref uint baudrateSel, ref int endOfSelection)
        {
            // Baud rates come back as uint numbers rather than strings, so this call goes straight
            // to the extern without a StringBuilder.
            if (VcsWrapper.Device.VcsGetBaudrateSelection(deviceName, protocolStackName, interfaceName, portName, startOfSelection, ref baudrateSel, ref endOfSelection, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsGetBaudrateSelection failed!", ErrorCode);
            }
        }

        /// <summary>
        /// The four name look-ups below read the names of the connection behind KeyHandle.
        /// </summary>
        public void GetDeviceName(ref string deviceName)
        {
            // A new buffer of MaxStrSize characters is made for each call; its text becomes a
            // string only after the driver has reported success.
            var name = new StringBuilder(MaxStrSize);
            if (VcsWrapper.Device.VcsGetDeviceName(KeyHandle, name, MaxStrSize, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsGetDeviceName failed!", ErrorCode);
            }
            // Reached only on success, so on failure the caller's deviceName keeps its previous
            // value.
            deviceName = name.ToString();
        }

        public void GetProtocolStackName(ref string protocolStackName)
        {
            var name = new StringBuilder(MaxStrSize);
            // Uses KeyHandle but not NodeId: the names belong to the connection, not to a node.
            if (VcsWrapper.Device.VcsGetProtocolStackName(KeyHandle, name, MaxStrSize, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsGetProtocolStackName failed!", ErrorCode);
            }
            protocolStackName = name.ToString();
        }

        public void GetInterfaceName(ref string interfaceName)
        {
            var name = new StringBuilder(MaxStrSize);
            if (VcsWrapper.Device.VcsGetInterfaceName(KeyHandle, name, MaxStrSize, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsGetInterfaceName failed!", ErrorCode);
            }
            interfaceName = name.ToString();
        }

        public void GetPortName(ref string portName)
        {
            var name = new StringBuilder(MaxStrSize);
            if (VcsWrapper.Device.VcsGetPortName(KeyHandle, name, MaxStrSize, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsGetPortName failed!", ErrorCode);
            }
            portName = name.ToString();
        }
    }
}
