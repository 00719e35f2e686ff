/*
 * Reads the node id and target from the arguments, opens a DeviceManager with four given
 * connection names or without them, and prints the driver and device versions. It then enables the
 * node, activates profile position mode, starts the move, waits with the manager's Timeout, prints
 * the position and disables the node. The exit code is 0 on success, 1 when a DeviceException is
 * caught and 2 for a wrong argument count.
 */
using System;
using EposCmd.Net;

namespace EposCmd.Net.Example
{
    /// <summary>
    /// Moves one node to a target position and prints where it ended up.
    /// Arguments: [device protocolStack interface port] nodeId target. Without the four names the
    /// connection is chosen through the dialog.
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            // The node id and target are always the last two arguments, so "1 5000" and "a b c d 1
            // 5000" both give node 1 and target 5000.
            if (args.Length != 2 && args.Length != 6)
            {
                Console.Error.WriteLine("usage: [device protocolStack interface port] nodeId target");
                return 2;
            }
            // These parses sit outside the try, so a node id such as 70000 throws
            // OverflowException instead of giving exit code 1.
            ushort nodeId = ushort.Parse(args[args.Length - 2]);
            int target = int.Parse(args[args.Length - 1]);

            try
            {
                // The using block disposes the manager on the normal path and when a
                // DeviceException leaves it.
                using (var manager = args.Length == 6 ? new DeviceManager(args[0], args[1], args[2], args[3]) : new DeviceManager())
                {
                    Device device = manager.CreateDevice(nodeId);
                    string libraryName = null, libraryVersion = null;
                    ushort hardware = 0, software = 0, applicationNumber = 0, applicationVersion = 0;

                    device.Initialization.GetDriverInfo(ref libraryName, ref libraryVersion);
                    device.Initialization.GetVersion(ref hardware, ref software, ref applicationNumber, ref applicationVersion);
                    Console.WriteLine($"Driver: {libraryName} {libraryVersion}");
                    Console.WriteLine($"Device: hardware 0x{hardware:X4}, software 0x{software:X4}, application 0x{applicationNumber:X4} version 0x{applicationVersion:X4}");

                    device.Operation.StateMachine.SetEnableState();
                    device.Operation.ProfilePositionMode.ActivateProfilePositionMode();
                    device.Operation.ProfilePositionMode.MoveToPosition(target, true, true);
                    device.Operation.MotionInfo.WaitForTargetReached(manager.Timeout);
                    Console.WriteLine($"Position: {device.Operation.MotionInfo.GetPositionIs()}");
                    // Reached only when every step above succeeded; an exception jumps straight to
                    // the catch and skips this call.
                    device.Operation.StateMachine.SetDisableState();
                }
                return 0;
            }
            catch (DeviceException e)
            {
                Console.Error.WriteLine($"{e.Message} (error code 0x{e.ErrorCode:X8})");
                return 1;
            }
        }
    }
}
