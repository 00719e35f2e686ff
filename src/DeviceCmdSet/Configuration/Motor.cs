/*
 * Sets and reads the motor type and the DC or EC motor parameters of one node by forwarding to
 * VcsWrapper.Device with the stored key handle and node id. Each setter has a getter with the same
 * fields. Each plain method also has an Ex twin that carries the two currents as uint rather than
 * ushort. A zero return from the wrapper becomes a DeviceException holding ErrorCode, and getters
 * hand back values only through their ref arguments.
 */
using EposCmd.Net.VcsWrapper;

namespace EposCmd.Net.DeviceCmdSet.Configuration
{
    /// <summary>
    /// The class contains functionality to access all motor configuration commands.
    /// </summary>
    public class Motor : DeviceCommandGroup
    {
        public Motor(int keyHandle, ushort nodeId)
        {
            KeyHandle = keyHandle;
            NodeId = nodeId;
        }

        /// <summary>
        /// The type and the DC or EC parameters are separate calls; this method sends none of the
        /// parameters.
        /// </summary>
        public void SetMotorType(EMotorType motorType)
        {
            if (VcsWrapper.Device.VcsSetMotorType(KeyHandle, NodeId, motorType, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsSetMotorType failed!", ErrorCode);
            }
        }

        /// <summary>
        /// Currents are ushort, so this form can carry at most 65535 for each; a larger value needs
        /// SetDcMotorParameterEx.
        /// </summary>
        public void SetDcMotorParameter(ushort nominalCurrent, ushort maxOutputCurrent, ushort thermalTimeConstant)
        {
            if (VcsWrapper.Device.VcsSetDcMotorParameter(KeyHandle, NodeId, nominalCurrent, maxOutputCurrent, thermalTimeConstant, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsSetDcMotorParameter failed!", ErrorCode);
            }
        }

        /// <summary>
        /// Same call as SetDcMotorParameter but with uint currents; for example, 70000 fits here,
        /// while ushort stops at 65535.
        /// </summary>
        public void SetDcMotorParameterEx(uint nominalCurrent, uint maxOutputCurrent, ushort thermalTimeConstant)
        {
            if (VcsWrapper.Device.VcsSetDcMotorParameterEx(KeyHandle, NodeId, nominalCurrent, maxOutputCurrent, thermalTimeConstant, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsSetDcMotorParameterEx failed!", ErrorCode);
            }
        }

        /// <summary>
        /// Adds the pole pair count, a byte, to the DC fields; the same 65535 ceiling on ushort
        /// currents applies.
        /// </summary>
        public void SetEcMotorParameter(ushort nominalCurrent, ushort maxOutputCurrent, ushort thermalTimeConstant, byte numberOfPolePairs)
        {
            if (VcsWrapper.Device.VcsSetEcMotorParameter(KeyHandle, NodeId, nominalCurrent, maxOutputCurrent, thermalTimeConstant, numberOfPolePairs, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsSetEcMotorParameter failed!", ErrorCode);
            }
        }

        /// <summary>
        /// The EC form with uint currents, for values past the ushort limit of the plain version.
        /// </summary>
        public void SetEcMotorParameterEx(uint nominalCurrent, uint maxOutputCurrent, ushort thermalTimeConstant, byte numberOfPolePairs)
        {
            if (VcsWrapper.Device.VcsSetEcMotorParameterEx(KeyHandle, NodeId, nominalCurrent, maxOutputCurrent, thermalTimeConstant, numberOfPolePairs, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsSetEcMotorParameterEx failed!", ErrorCode);
            }
        }

        /// <summary>
        /// Reads the type into the caller's variable; a zero return throws, so a caller that
        /// catches the exception must not treat motorType as read.
        /// </summary>
        public void GetMotorType(ref EMotorType motorType)
        {
            if (VcsWrapper.Device.VcsGetMotorType(KeyHandle, NodeId, ref motorType, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsGetMotorType failed!", ErrorCode);
            }
        }

        public void GetDcMotorParameter(ref ushort nominalCurrent, ref ushort maxOutputCurrent, ref ushort thermalTimeConstant)
        {
            if (VcsWrapper.Device.VcsGetDcMotorParameter(KeyHandle, NodeId, ref nominalCurrent, ref maxOutputCurrent, ref thermalTimeConstant, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsGetDcMotorParameter failed!", ErrorCode);
            }
        }

        /// <summary>
        /// Getter twin of SetDcMotorParameterEx; use it when the stored currents may exceed what
        /// ushort can hold.
        /// </summary>
        public void GetDcMotorParameterEx(ref uint nominalCurrent, ref uint maxOutputCurrent, ref ushort thermalTimeConstant)
        {
            if (VcsWrapper.Device.VcsGetDcMotorParameterEx(KeyHandle, NodeId, ref nominalCurrent, ref maxOutputCurrent, ref thermalTimeConstant, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsGetDcMotorParameterEx failed!", ErrorCode);
            }
        }

        public void GetEcMotorParameter(ref ushort nominalCurrent, ref ushort maxOutputCurrent, ref ushort thermalTimeConstant, ref byte numberOfPolePairs)
        {
            if (VcsWrapper.Device.VcsGetEcMotorParameter(KeyHandle, NodeId, ref nominalCurrent, ref maxOutputCurrent, ref thermalTimeConstant, ref numberOfPolePairs, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsGetEcMotorParameter failed!", ErrorCode);
            }
        }

        /// <summary>
        /// Reads the EC fields with uint currents and the pole pair count as a byte.
        /// </summary>
        public void GetEcMotorParameterEx(ref uint nominalCurrent, ref uint maxOutputCurrent, ref ushort thermalTimeConstant, ref byte numberOfPolePairs)
        {
            if (VcsWrapper.Device.VcsGetEcMotorParameterEx(KeyHandle, NodeId, ref nominalCurrent, ref maxOutputCurrent, ref thermalTimeConstant, ref numberOfPolePairs, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsGetEcMotorParameterEx failed!", ErrorCode);
            }
        }
    }
}
