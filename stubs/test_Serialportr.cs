// Stand-in for LSD.test_Serialportr, the driver of the older serial drive board that frmDriveBoard
// uses, which can't be had here. It keeps the state of a simulated board on an open port.
namespace LSD
{
    public class test_Serialportr
    {
        string port;
        byte status;

        public test_Serialportr() { }

        /// <summary>
        /// Opens the named port; true when a port name is given.
        /// </summary>
        public bool com_open(string port, int baud, bool dtr, bool rts)
        {
            this.port = string.IsNullOrEmpty(port) ? null : port;
            return this.port != null;
        }

        public void com_close()
        {
            port = null;
        }

        /// <summary>
        /// Dispenses (or, with the check command, tests) one slot of the board at addr. The status
        /// byte then holds the slot last served.
        /// </summary>
        public void m_huo_dao(byte addr, byte slot, byte cmd)
        {
            if (port != null)
                status = slot;
        }

        public byte cha_xun(byte addr)
        {
            return port != null ? status : (byte)0;
        }
    }
}
