/*
 * Process-wide name of the table that MainWindows uses for setting ids above 10000.
 */
using System.Security.Cryptography;

namespace TEST.Model
{
    public static class SettingTable
    {
        public static string _SettingTable { get; set; }
    }
}
