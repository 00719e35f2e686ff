/*
 * Commands and queries the device state of one node. It can set or read the state as an EStates
 * value, reset the device, switch to enabled, disabled or quick-stop, clear a fault, and test each
 * of those states. Commands are single VcsWrapper.Device calls. The four state tests share one
 * shape: they fill a local Int32 and report true only when it equals 1. Every 0 return throws
 * DeviceException with ErrorCode.
 */
using System;

namespace EposCmd.Net.DeviceCmdSet.Operation
{
    public class StateMachine : DeviceCommandGroup
    {
        public StateMachine(int keyHandle, UInt16 nodeId)
        {
            KeyHandle = keyHandle;
            NodeId = nodeId;
        }

        public void SetState(EStates state)
        {
            if (VcsWrapper.Device.VcsSetState(KeyHandle, NodeId, state, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsSetState failed!", ErrorCode);
            }
        }

        public EStates GetState()
        {
            // Zero is a placeholder so the enum can be passed by ref. The value returned is
            // whatever the call leaves there, which may be outside EStates' named members.
            EStates state = 0;

            if (VcsWrapper.Device.VcsGetState(KeyHandle, NodeId, ref state, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsGetState failed!", ErrorCode);
            }

            return state;
        }

        /// <summary>
        /// No state is cached here, so after a reset the next GetState reads from the device.
        /// </summary>
        public void ResetDevice()
        {
            if (VcsWrapper.Device.VcsResetDevice(KeyHandle, NodeId, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsResetDevice failed!", ErrorCode);
            }
        }

        public void SetEnableState()
        {
            if (VcsWrapper.Device.VcsSetEnableState(KeyHandle, NodeId, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsSetEnableState failed!", ErrorCode);
            }
        }

        public void SetDisableState()
        {
            if (VcsWrapper.Device.VcsSetDisableState(KeyHandle, NodeId, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsSetDisableState failed!", ErrorCode);
            }
        }

        public void SetQuickStopState()
        {
            if (VcsWrapper.Device.VcsSetQuickStopState(KeyHandle, NodeId, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsSetQuickStopState failed!", ErrorCode);
            }
        }

        /// <summary>
        /// Fault clearing is its own call, and GetFaultState can test the flag afterwards.
        /// </summary>
        public void ClearFault()
        {
            if (VcsWrapper.Device.VcsClearFault(KeyHandle, NodeId, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsClearFault failed!", ErrorCode);
            }
        }

        /// <summary>
        /// Maps the native result strictly: 1 → true, while 0 or any other value → false. The
        /// disable, quick-stop and fault tests below use the same rule.
        /// </summary>
        public bool GetEnableState()
        {
            Int32 result = 0;

            if (VcsWrapper.Device.VcsGetEnableState(KeyHandle, NodeId, ref result, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsGetEnableState failed!", ErrorCode);
            }

            return result == 1;
        }

        public bool GetDisableState()
        {
            Int32 result = 0;

            if (VcsWrapper.Device.VcsGetDisableState(KeyHandle, NodeId, ref result, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsGetDisableState failed!", ErrorCode);
            }

            return result == 1;
        }

        public bool GetQuickStopState()
        {
            Int32 result = 0;

            if (VcsWrapper.Device.VcsGetQuickStopState(KeyHandle, NodeId, ref result, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsGetQuickStopState failed!", ErrorCode);
            }

            return result == 1;
        }

        public bool GetFaultState()
        {
            Int32 result = 0;

            if (VcsWrapper.Device.VcsGetFaultState(KeyHandle, NodeId, ref result, ref ErrorCode) == 0)
            {
                throw new DeviceException("VcsGetFaultState failed!", ErrorCode);
            }

            return result == 1;
        }
    }
}
