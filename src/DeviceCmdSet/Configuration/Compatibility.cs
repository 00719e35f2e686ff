/*
 * Sets and reads motor and encoder parameters of one node, with one VcsWrapper.Device call per
 * method. The constructor stores the key handle and node id. Each method passes both, plus the
 * ErrorCode member by reference. A zero return from the wrapper is treated as failure and becomes
 * a DeviceException carrying the message and ErrorCode; any other return ends the method quietly.
 */
using EposCmd.Net.VcsWrapper;

namespace EposCmd.Net.DeviceCmdSet.Configuration
{
    /// <summary>
    /// The class contains functionality to access all compatibility commands.
    /// </summary>
    public class Compatibility : DeviceCommandGroup
    {
        /// <summary>
        /// Only stores the handle and node; nothing reaches the device until a method is called.
        /// </summary>
        public Compatibility(int keyHandle, ushort nodeId)
        {
            KeyHandle = keyHandle;
            NodeId = nodeId;
        }

        public void SetMotorParameter(EMotorType motorType, ushort continuousCurrent, ushort peakCurrent, byte polePair, ushort thermalTimeConstant)
        {
            if (VcsWrapper.Device.VcsSetMotorParameter(KeyHandle, NodeId, motorType, continuousCurrent, peakCurrent, polePair, thermalTimeConstant, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsSetMotorParameter failed!", ErrorCode);
            }
        }

        public void SetEncoderParameter(ushort counts, ESensorType positionSensorType)
        {
            if (VcsWrapper.Device.VcsSetEncoderParameter(KeyHandle, NodeId, counts, positionSensorType, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsSetEncoderParameter failed!", ErrorCode);
            }
        }

        /// <summary>
        /// Results come back through the ref arguments, which C# requires the caller to assign
        /// before the call.
        /// </summary>
        public void GetMotorParameter(ref EMotorType motorType, ref ushort continuousCurrent, ref ushort peakCurrent, ref byte polePair, ref ushort thermalTimeConstant)
        {
            if (VcsWrapper.Device.VcsGetMotorParameter(KeyHandle, NodeId, ref motorType, ref continuousCurrent, ref peakCurrent, ref polePair, ref thermalTimeConstant, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsGetMotorParameter failed!", ErrorCode);
            }
        }

        public void GetEncoderParameter(ref ushort counts, ref ESensorType positionSensorType)
        {
            if (VcsWrapper.Device.VcsGetEncoderParameter(KeyHandle, NodeId, ref counts, ref positionSensorType, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsGetEncoderParameter failed!", ErrorCode);
            }
        }
    }
}
