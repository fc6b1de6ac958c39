// Stand-in for the vending drive board and its driver library (the Api calls of the drive-board
// forms), which can't be had here. It is a plain simulated board: 0 is success, and every command
// but EF_OpenDev fails while no port is open.
using System;
using System.Linq;
using System.Windows.Forms;

namespace TEST.View
{
    public static class Api
    {
        const int NotOpen = 1;
        const int Running = 1;
        const int Finished = 10;
        const int SlotFault = 1;
        const int RunMilliseconds = 2400;

        static bool open;
        static int textHandle;
        static int id = 1, layer = 6, column = 10, minCurrent = 5, maxCurrent = 3000, motorTime = 4000, releaseTime = 2000, option = 1;
        static DateTime runEnd;
        static int runFault;
        static int irState, devType, temperature = 253;
        static readonly int[] relays = new int[5];

        public static int EF_OpenDev(int port, int baud)
        {
            if (open)
                return NotOpen;
            open = true;
            return Send(0x01, port, baud >> 8, baud);
        }

        public static int EF_CloseDev()
        {
            if (!open)
                return NotOpen;
            open = false;
            return Send(0x02);
        }

        public static int EF_DoTransforUseDropChkAndElevator(int slot, int slotType, int dropChk, ref int fault, int elevator)
        {
            if (!open)
                return NotOpen;
            fault = 0;
            Run(slot, RunMilliseconds);
            if (dropChk == 1 && runFault == 0)
                irState = 1;
            return Send(0x05, slot, slotType, dropChk, elevator);
        }

        public static int EF_DoTransforDcsByTime(int slot, int ms, ref int fault)
        {
            if (!open)
                return NotOpen;
            fault = 0;
            Run(slot, ms);
            return Send(0x06, slot, ms >> 8, ms);
        }

        public static int EF_Slot_Poll(byte slot, ref short current, ref int fault)
        {
            if (!open)
                return NotOpen;
            Send(0x03, slot);
            if (DateTime.Now < runEnd)
            {
                current = (short)(minCurrent * 60);
                return Running;
            }
            current = 0;
            fault = runFault;
            return Finished;
        }

        public static int EF_HandShake(int slot, ref int version)
        {
            if (!open)
                return NotOpen;
            version = 0x10 + devType;
            return Send(0x00, slot);
        }

        public static int EF_Slot_ReadPara(int addr, ref int id, ref int layer, ref int column, ref int minCurrent, ref int maxCurrent, ref int motorTime, ref int releaseTime, ref int option)
        {
            if (!open)
                return NotOpen;
            id = Api.id; layer = Api.layer; column = Api.column; minCurrent = Api.minCurrent; maxCurrent = Api.maxCurrent;
            motorTime = Api.motorTime; releaseTime = Api.releaseTime; option = Api.option;
            return Send(0x07, addr);
        }

        public static int EF_Slot_SetPara(int addr, int id, int column, int layer, int minCurrent, int maxCurrent, int motorTime, int releaseTime, int option)
        {
            if (!open)
                return NotOpen;
            Api.id = id; Api.column = column; Api.layer = layer; Api.minCurrent = minCurrent; Api.maxCurrent = maxCurrent;
            Api.motorTime = motorTime; Api.releaseTime = releaseTime; Api.option = option;
            return Send(0x08, addr, id, column, layer, minCurrent, maxCurrent >> 8, maxCurrent, motorTime >> 8, motorTime, releaseTime >> 8, releaseTime, option);
        }

        /// <summary>
        /// Gives 1 when a dispense with drop check has fallen past the sensor since the last read,
        /// and clears it.
        /// </summary>
        public static int EF_GetIrChkState(int slot, ref int state)
        {
            if (!open)
                return NotOpen;
            state = irState;
            irState = 0;
            return Send(0x09, slot);
        }

        public static int EF_SetRelayState(int slot, int id, int state)
        {
            if (!open)
                return NotOpen;
            relays[id] = state;
            return Send(0x0A, slot, id, state);
        }

        public static int EF_Pc_GetTemperature(int slot, ref int tenths)
        {
            if (!open)
                return NotOpen;
            tenths = temperature;
            return Send(0x0B, slot);
        }

        public static int EF_SetDevType(int type)
        {
            if (!open)
                return NotOpen;
            devType = type;
            return Send(0x0C, type);
        }

        /// <summary>
        /// The text box whose window handle is given gets one line of hex for each command sent.
        /// </summary>
        public static int EF_SetTextHand(int hwnd)
        {
            textHandle = hwnd;
            return 0;
        }

        /// <summary>
        /// A slot beyond layer × column has no motor, so it finishes at once with a fault.
        /// </summary>
        static void Run(int slot, int ms)
        {
            runFault = slot < layer * column ? 0 : SlotFault;
            runEnd = DateTime.Now.AddMilliseconds(runFault == 0 ? ms : 0);
        }

        static int Send(int command, params int[] args)
        {
            if (Control.FromHandle(new IntPtr(textHandle)) is TextBoxBase box)
                box.AppendText(string.Join(" ", new[] { command }.Concat(args).Select(b => ((byte)b).ToString("X2"))) + "\r\n");
            return 0;
        }
    }
}
