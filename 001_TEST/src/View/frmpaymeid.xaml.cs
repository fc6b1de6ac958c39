/*
 * Holds a window whose only behaviour is its setup, plus static ProtectA and UnprotectA helpers
 * that work as in frmExpire. They use DPAPI encryption for the current Windows user with the
 * executing assembly's full name as entropy, and ProtectA inserts two random digits from 1 to 8
 * into the Base64 text.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using TEST.DALv3;
using TEST.View;

namespace TEST.View
{
    /// <summary>
    /// Interaction logic for frmPayMeID.xaml
    /// </summary>
    public partial class frmPayMeID : Window
    {
        public string sqL;
        public frmPayMeID()
        {
            InitializeComponent();
        }
        public static string ProtectA(string str)
        {
            Random rnd = new Random();
            string pfullName = System.Reflection.Assembly.GetExecutingAssembly().FullName;
            // Create byte array of the string
            byte[] keyArray = UTF8Encoding.ASCII.GetBytes(pfullName);
            byte[] toEncryptArray = UTF8Encoding.ASCII.GetBytes(str);
            string base64 = Convert.ToBase64String(ProtectedData.Protect(toEncryptArray, keyArray, DataProtectionScope.CurrentUser));
            // Add some junk in string
            string randi = rnd.Next(1, 9).ToString();
            // The digit goes in at index 9 first and then at index 6, so the first digit ends at
            // index 10; UnprotectA relies on this order.
            base64 = base64.Insert(9, randi);
            randi = rnd.Next(1, 9).ToString();
            base64 = base64.Insert(6, randi);
            return base64;
        }
        public static string UnprotectA(string str)
        {
            string pfullName;
            pfullName = System.Reflection.Assembly.GetExecutingAssembly().FullName;
            // Remove junks
            str = str.Remove(6, 1);
            // After the first removal the other inserted digit sits at index 9.
            str = str.Remove(9, 1);
            byte[] keyArray = Convert.FromBase64String(str);
            byte[] pkeyArray = UTF8Encoding.ASCII.GetBytes(pfullName);
            string fstr = UTF8Encoding.ASCII.GetString(ProtectedData.Unprotect(keyArray, pkeyArray, DataProtectionScope.CurrentUser));
            return fstr;
        }
    }
}
