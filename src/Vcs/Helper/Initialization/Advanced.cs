/*
 * Wraps Device calls that enumerate communication choices and that read back the names behind an
 * open key handle. The selection methods narrow step by step: device name first, then protocol
 * stack for that device, then interface, port and finally baud rate, each taking every name chosen
 * before it. VcsGetKeyHandle takes the same four names the port step uses. The name lookups write
 * into a caller-supplied StringBuilder bounded by a separate maxStrSize.
 */
namespace EposCmd.Net.Vcs.Helper.Initialization
{
	using System.Text;
	using EposCmd.Net.VcsWrapper;

	internal class Advanced : ErrorHandling
    {
        /// <summary>
        /// Unlike most wrappers here, success requires the native result to equal exactly 1, so any
        /// other nonzero value is reported as false; the same test is used by every selection
        /// method in this class. endOfSelection comes back through a ref parameter alongside the
        /// selected name.
        /// </summary>
        public bool VcsGetDeviceNameSelection(int startOfSelection, ref string deviceNameSel, ref int endOfSelection)
        {
            return Device.VcsGetDeviceNameSelection(startOfSelection, ref deviceNameSel, ref endOfSelection, ref ErrorCode) == 1;
        }

        public bool VcsGetProtocolStackNameSelection(string deviceName, int startOfSelection, ref string protocolStackNameSel, ref int endOfSelection)
        {
            return Device.VcsGetProtocolStackNameSelection(deviceName, startOfSelection, ref protocolStackNameSel, ref endOfSelection, ref ErrorCode) == 1;
        
        }

        public bool VcsGetInterfaceNameSelection(string deviceName, string protocolStackName, int startOfSelection, ref string interfaceNameSel, ref int endOfSelection)
        {
            return Device.VcsGetInterfaceNameSelection(deviceName, protocolStackName, startOfSelection, ref interfaceNameSel, ref endOfSelection, ref ErrorCode) == 1;
        
        }

        public bool VcsGetPortNameSelection(string deviceName, string protocolStackName, string interfaceName, int startOfSelection, ref string portNameSel, ref int endOfSelection)
        {
            return Device.VcsGetPortNameSelection(deviceName, protocolStackName, interfaceName, startOfSelection, ref portNameSel, ref endOfSelection, ref ErrorCode) == 1;
        
        }

        /// <summary>
        /// The last selection step returns a uint baud rate rather than a string, after all four
        /// names have been fixed.
        /// </summary>
        public bool VcsGetBaudrateSelection(string deviceName, string protocolStackName, string interfaceName, string portName, int startOfSelection, ref uint baudrateSel, ref int endOfSelection)
        {
            return Device.VcsGetBaudrateSelection(deviceName, protocolStackName, interfaceName, portName, startOfSelection, ref baudrateSel, ref endOfSelection, ref ErrorCode) == 1;
        
        }

        /// <summary>
        /// Uses the nonzero test rather than == 1; the four names are passed unchanged and
        /// keyHandle comes back through the ref parameter.
        /// </summary>
        public bool VcsGetKeyHandle(string deviceName, string protocolStackName, string interfaceName, string portName, ref int keyHandle)
        {
            return Device.VcsGetKeyHandle(deviceName, protocolStackName, interfaceName, portName, ref keyHandle, ref ErrorCode) != 0;
        }

        /// <summary>
        /// The StringBuilder is a reference type, so the native call fills the caller's own
        /// instance; maxStrSize is passed separately and is not compared with deviceName.Capacity
        /// here. The three name getters below follow the same pattern.
        /// </summary>
        public bool VcsGetDeviceName(int keyHandle, StringBuilder deviceName, ushort maxStrSize)
        {
            return Device.VcsGetDeviceName(keyHandle, deviceName, maxStrSize, ref ErrorCode) != 0;
        
        }

        public bool VcsGetProtocolStackName(int keyHandle, StringBuilder protocolStackName, ushort maxStrSize)
        {
            return Device.VcsGetProtocolStackName(keyHandle, protocolStackName, maxStrSize, ref ErrorCode) != 0;
        
        }

        public bool VcsGetInterfaceName(int keyHandle, StringBuilder interfaceName, ushort maxStrSize)
        {
            return Device.VcsGetInterfaceName(keyHandle, interfaceName, maxStrSize, ref ErrorCode) != 0;
        }

        public bool VcsGetPortName(int keyHandle, StringBuilder portName, ushort maxStrSize)
        {
            return Device.VcsGetPortName(keyHandle, portName, maxStrSize, ref ErrorCode) != 0;
        }
    }
}
