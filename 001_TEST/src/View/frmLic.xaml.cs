/*
 * A renewal form that checks a typed code. On opening it draws a random four-digit code, keeps it
 * in renewCode and shows only a passphrase-encrypted form of it in txtKey. The user types the
 * plain digits on a keypad. On enter the form reads the current time from a network time server.
 * If the code matches, it stores through the data layer a DPAPI-protected date one year ahead and
 * the protected hardware address of the first active adapter, emails a notice with machine
 * details, starts another executable and shuts this application down. Log2Txt keeps a newest-first
 * text log, and the two Protect/Unprotect pairs differ only in where they hide two random digits.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using static TEST.Module;
using Message = System.Windows.MessageBox;
using Window = System.Windows.Window;

namespace TEST.View
{
    /// <summary>
    /// frmLic.xaml 的互動邏輯
    /// </summary>
    public partial class frmLic : Window
    {
        private TEST.DALv3.MainWindows dal;
        private DispatcherTimer _timer;
        /// <summary>
        /// Holds the plain code, 1000 to 9998, set once in the constructor and compared as its
        /// decimal string with the typed password.
        /// </summary>
        public int renewCode;
        private TimeSpan _time;
        public string sqL;
        public string Url;
        /// <summary>
        /// Used both as the derived key length (256 / 8 = 32 bytes) and as the Rijndael block size
        /// in bits, which is why the IV is 32 bytes rather than 16.
        /// </summary>
        private const int Keysize = 256;
        /// <summary>
        /// PBKDF2 iteration count for Encrypt. Anything that decrypts txtKey must derive its key
        /// with the same count, salt and passphrase.
        /// </summary>
        private const int DerivationIterations = 1000;
        public frmLic()
        {
            // Created before the try, so a failure building the data layer is not logged or shown
            // by the catch below.
            dal = new TEST.DALv3.MainWindows();
            try
            {
                Log2Txt("L034 " + MethodBase.GetCurrentMethod().Name + " ");
                
                InitializeComponent();
                txtPassword.Focus();
                byte[] randomBytes = new byte[4];
                using (var rng = new RNGCryptoServiceProvider())
                {
                    rng.GetBytes(randomBytes);
                }

                // The four random bytes are read as an unsigned 32-bit value, and modulo 8999
                // gives 0 to 8998, so the code falls between 1000 and 9998. For example, a value
                // of 9000 gives 9000 % 8999 = 1, so the code is 1001.
                renewCode = 1000 + (int)(BitConverter.ToUInt32(randomBytes, 0) % 8999);
                // Encrypt uses a fresh salt and IV on every call, so this text differs on every
                // opening even for the same code. btnEnter_Click compares against the plain
                // digits, not this text.
                txtKey.Text = Encrypt(renewCode.ToString(), "PLACEHOLDER_PASSPHRASE");

            }
            catch (Exception ex)
            {
                // Frame 0 is where the exception was thrown. Its file line number is 0 when no
                // debug symbols are available. The form still opens after the message.
                StackTrace st = new StackTrace(ex, true);
                StackFrame frame = st.GetFrame(0);
                int line = frame.GetFileLineNumber();

                Log2Txt("Lic101 " + MethodBase.GetCurrentMethod().Name + " " + st + " " + frame + " " + line.ToString());

                Message.Show("Lic101 " + MethodBase.GetCurrentMethod().Name + " " + st + " " + frame + " " + line.ToString());
            }

        }

        //set return time
        public string checkCurrentDate()
        {
            // Connects to the daytime port 13 and reads until the server closes the connection.
            // The call runs on the caller's thread, so it blocks the window until the reply
            // arrives or the connection fails.
            var client = new TcpClient("time.nist.gov", 13);
            using (var streamReader = new StreamReader(client.GetStream()))
            {
                var response = streamReader.ReadToEnd();
                // The daytime reply starts with a newline, a five-digit day number and a space.
                // That puts two-digit year, date and time in UTC at the 17 characters from index
                // 7.
                var utcDateTimeString = response.Substring(7, 17);
                // AssumeUniversal treats the parsed value as UTC and converts the result to local
                // time. ToString then formats it in the current culture, which DateTime.Parse in
                // btnEnter_Click reads back in the same culture.
                var localDateTime = DateTime.ParseExact(utcDateTimeString, "yy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal);
                return localDateTime.ToString();
            }
        }




        /// <summary>
        /// Builds "[timestamp] text" followed directly by the caller's line number, which
        /// CallerLineNumber fills in when omitted. Prepending is the default. Any I/O failure is
        /// swallowed, so logging never throws into the caller.
        /// </summary>
        private void Log2Txt(string log, [CallerLineNumber] int lineNumber = 0, bool isPrepend = true)
        {
            try
            {
                string logFile = @".\log.txt";

                string title = "[" + DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss") + "] ";
                log = title + log + lineNumber.ToString();

                if (!File.Exists(logFile))
                {
                    using (StreamWriter streamWriter = File.CreateText(logFile))
                    {
                        streamWriter.WriteLine(log);
                    }
                }

                if (!isPrepend)
                {
                    using (StreamWriter streamWriter = File.AppendText(logFile))
                    {
                        streamWriter.WriteLine(log);
                    }
                }
                else
                {
                    // Prepend mode reads every existing line into memory and recreates the file
                    // with the new line first. Newest entries therefore sit at the top, and each
                    // call costs time proportional to the file's size.
                    var buff = new List<string>();
                    using (StreamReader streamReader = File.OpenText(logFile))
                    {
                        string line = "";
                        while ((line = streamReader.ReadLine()) != null)
                        {
                            buff.Add(line);
                        }
                    }

                    using (StreamWriter streamWriter = File.CreateText(logFile))
                    {
                        streamWriter.WriteLine(log);
                        foreach (string line in buff.ToArray())
                        {
                            streamWriter.WriteLine(line);
                        }
                    }
                }


            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Sends one plain-text message whose sender display name, subject and body all contain the
        /// given password text. A recipient is added only when Toemail is not empty. Failures
        /// inside the try are swallowed, so the caller cannot tell whether the mail went out.
        /// </summary>
        public void send_email(string password, string Toemail)
        {
            MailAddress from = new MailAddress("noreply@telvanex.example",
            password + " From TELVANEX ");
            string subject = password + " " + System.DateTime.Now.ToString();
            ////郵件主體 
            string body = "登入密碼: " + password + "\r\n\r\n";
            try
            {
                SmtpClient smtp = new SmtpClient
                {
                    Host = "mail.telvanex.example",
                    Port = 587,
                    EnableSsl = true,
                    DeliveryMethod = SmtpDeliveryMethod.Network,
                    UseDefaultCredentials = true,
                    Credentials = new NetworkCredential(from.Address, "PLACEHOLDER_PASSWORD"),

                };


                using (var message = new MailMessage()
                {
                    From = from,
                    Subject = subject,
                    Body = body
                })
                {
                    string Emailto = Toemail;
                    if (Emailto != "")
                        message.To.Add(new MailAddress(Emailto, "To"));
                    smtp.Send(message);
                }
            }
            catch (Exception)
            {
            }



        }
        /// <summary>
        /// Builds a renewal notice that starts with the given text and then lists the same machine
        /// details twice, under Chinese and English labels. The details are machine name, two
        /// values read from the data layer's settings, the host's first resolved address and the
        /// adapter address. The settings reads and DNS lookups run before the try, so their
        /// exceptions reach the caller.
        /// </summary>
        public void send_email2(string password, string Toemail)
        {
            string companyname = dal.readDBv3_setting("176", "");
            string location = dal.readDBv3_setting("177", "");
            string hostname = Dns.GetHostName();
            // Takes the first address the resolver returns for this machine's host name. An empty
            // address list throws here.
            string ip = Dns.GetHostByName(hostname).AddressList[0].ToString();
            MailAddress from = new MailAddress("noreply@telvanex.example",
            password + " From TELVANEX ");
            string subject = "續期通知 " + System.Environment.MachineName + " " + System.DateTime.Now.ToString();
            ////郵件主體 
            string body = password + "\r\n" +
                "電腦名稱: " + System.Environment.MachineName + "\r\n" +
                "公司名稱: " + companyname + "\r\n" +
                "設備位置: " + location + "\r\n" +
                "IP 位置: " + ip + "\r\n" +
                "Hardware: " + getMacAddr() + "\r\n\r\n" +

                "PC Name: " + System.Environment.MachineName + "\r\n" +
                "Company Name: " + companyname + "\r\n" +
                "Location: " + location + "\r\n" +
                "IP Address: " + ip + "\r\n" +
                "Hardware: " + getMacAddr() + "\r\n\r\n";


            try
            {
                SmtpClient smtp = new SmtpClient
                {
                    Host = "mail.telvanex.example",
                    Port = 587,
                    EnableSsl = true,
                    DeliveryMethod = SmtpDeliveryMethod.Network,
                    UseDefaultCredentials = true,
                    Credentials = new NetworkCredential(from.Address, "PLACEHOLDER_PASSWORD"),

                };


                using (var message = new MailMessage()
                {
                    From = from,
                    Subject = subject,
                    Body = body
                })
                {
                    string Emailto = Toemail;
                    if (Emailto != "")
                        message.To.Add(new MailAddress(Emailto, "To"));
                    smtp.Send(message);
                }
            }
            catch (Exception)
            {
            }



        }

        public string getMacAddr()
        {
            // Picks the first interface reporting Up, in the order the OS lists them.
            // PhysicalAddress.ToString gives hex digits with no separators. The result is null
            // when no interface is up, and empty when that interface has no hardware address.
            string macAddresses = NetworkInterface.GetAllNetworkInterfaces()
            .Where(nic => nic.OperationalStatus == OperationalStatus.Up)
            .Select(nic => nic.GetPhysicalAddress().ToString())
            .FirstOrDefault();
            return macAddresses;
        }

        /// <summary>
        /// Encrypts the ASCII bytes with DPAPI for the current Windows user, using the assembly's
        /// full name as extra entropy. Only the same user with an assembly of the same full name
        /// can reverse it. Two random digits from 1 to 8 are then inserted into the Base64 text.
        /// Any failure returns null.
        /// </summary>
        public static string ProtectA(string str)
        {
            try
            {
                Random _rnd = new Random();
                //Generate additional entropy (will be used as the Initialization vector)
                byte[] entropy = System.Text.Encoding.ASCII.GetBytes(Assembly.GetExecutingAssembly().FullName);
                byte[] plaintext = System.Text.Encoding.ASCII.GetBytes(str);
                string outString = Convert.ToBase64String(System.Security.Cryptography.ProtectedData.Protect(plaintext, entropy, System.Security.Cryptography.DataProtectionScope.CurrentUser));
                string outRnd = _rnd.Next(1, 9).ToString(); outString = outString.Insert(9, outRnd);
                // Inserting at 9 and then at 6 leaves the second digit at index 6 and shifts the
                // first to index 10. That is why UnprotectA removes index 6 first, which brings
                // the other digit back to index 9.
                outRnd = _rnd.Next(1, 9).ToString(); outString = outString.Insert(6, outRnd); return outString;
            }
            catch { }
            return null;
        }
        public static string UnprotectA(string str)
        {
            try
            {
                // The removal order must mirror the insertion order, or real Base64 characters are
                // deleted. Malformed input, another user or a changed assembly name all end in the
                // catch and return null.
                str = str.Remove(6, 1);
                str = str.Remove(9, 1);
                byte[] plaintext = Convert.FromBase64String(str);
                byte[] entropy = System.Text.Encoding.ASCII.GetBytes(Assembly.GetExecutingAssembly().FullName);
                string _str = System.Text.Encoding.ASCII.GetString(System.Security.Cryptography.ProtectedData.Unprotect(plaintext, entropy, System.Security.Cryptography.DataProtectionScope.CurrentUser));
                return _str;
            }
            catch { }
            return null;
        }

        /// <summary>
        /// Works like ProtectA but inserts at 8 and then at 5. Values must be read back with the
        /// matching pair, because UnprotectA removes different positions.
        /// </summary>
        public static string ProtectB(string str)
        {
            try
            {
                Random _rnd = new Random();
                //Generate additional entropy (will be used as the Initialization vector)
                byte[] entropy = System.Text.Encoding.ASCII.GetBytes(Assembly.GetExecutingAssembly().FullName);
                byte[] plaintext = System.Text.Encoding.ASCII.GetBytes(str);
                string outString = Convert.ToBase64String(System.Security.Cryptography.ProtectedData.Protect(plaintext, entropy, System.Security.Cryptography.DataProtectionScope.CurrentUser));
                string outRnd = _rnd.Next(1, 9).ToString(); outString = outString.Insert(8, outRnd);
                outRnd = _rnd.Next(1, 9).ToString(); outString = outString.Insert(5, outRnd); return outString;
            }
            catch { }
            return null;
        }

        public static string UnprotectB(string str)
        {
            try
            {
                // Removing index 5 first brings the digit inserted at 8 back to index 8, mirroring
                // ProtectB.
                str = str.Remove(5, 1);
                str = str.Remove(8, 1);
                byte[] plaintext = Convert.FromBase64String(str);
                byte[] entropy = System.Text.Encoding.ASCII.GetBytes(Assembly.GetExecutingAssembly().FullName);
                string _str = System.Text.Encoding.ASCII.GetString(System.Security.Cryptography.ProtectedData.Unprotect(plaintext, entropy, System.Security.Cryptography.DataProtectionScope.CurrentUser));
                return _str;
            }
            catch { }
            return null;
        }
        private void btn1_Click(object sender, RoutedEventArgs e)
        {
            // Each digit button appends its digit to the PasswordBox. There is no length limit,
            // and only the enter button checks the result.
            txtPassword.Password = txtPassword.Password + "1";
        }

        private void btn2_Click(object sender, RoutedEventArgs e)
        {
            txtPassword.Password = txtPassword.Password + "2";
        }

        private void btn3_Click(object sender, RoutedEventArgs e)
        {
            txtPassword.Password = txtPassword.Password + "3";
        }

        private void btn4_Click(object sender, RoutedEventArgs e)
        {
            txtPassword.Password = txtPassword.Password + "4";
        }

        private void btn5_Click(object sender, RoutedEventArgs e)
        {
            txtPassword.Password = txtPassword.Password + "5";
        }

        private void btn6_Click(object sender, RoutedEventArgs e)
        {
            txtPassword.Password = txtPassword.Password + "6";
        }

        private void btn7_Click(object sender, RoutedEventArgs e)
        {
            txtPassword.Password = txtPassword.Password + "7";
        }

        private void btn8_Click(object sender, RoutedEventArgs e)
        {
            txtPassword.Password = txtPassword.Password + "8";
        }

        private void btn9_Click(object sender, RoutedEventArgs e)
        {
            txtPassword.Password = txtPassword.Password + "9";
        }

        private void btn0_Click(object sender, RoutedEventArgs e)
        {
            txtPassword.Password = txtPassword.Password + "0";
        }

        private void btnDel_Click(object sender, RoutedEventArgs e)
        {
            // Clears the whole entry rather than the last digit.
            txtPassword.Password = "";
        }
        /// <summary>
        /// Derives a 32-byte key with PBKDF2 from the passphrase and a random 32-byte salt. It
        /// encrypts the UTF-8 bytes with 256-bit-block Rijndael in CBC mode with PKCS7 padding
        /// under a random 32-byte IV, and returns Base64 of salt, then IV, then ciphertext. For
        /// example, "1234" is 4 bytes padded to one 32-byte block, so the output is 32 + 32 + 32 =
        /// 96 bytes, or 128 Base64 characters.
        /// </summary>
        public static string Encrypt(string plainText, string passPhrase)
        {
            var saltStringBytes = Generate256BitsOfRandomEntropy();
            var ivStringBytes = Generate256BitsOfRandomEntropy();
            var plainTextBytes = Encoding.UTF8.GetBytes(plainText);
            using (var password = new Rfc2898DeriveBytes(passPhrase, saltStringBytes, DerivationIterations))
            {
                var keyBytes = password.GetBytes(Keysize / 8);
                using (var symmetricKey = new RijndaelManaged())
                {
                    symmetricKey.BlockSize = Keysize;
                    symmetricKey.Mode = CipherMode.CBC;
                    symmetricKey.Padding = PaddingMode.PKCS7;
                    using (var encryptor = symmetricKey.CreateEncryptor(keyBytes, ivStringBytes))
                    {
                        using (var memoryStream = new MemoryStream())
                        {
                            using (var cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write))
                            {
                                cryptoStream.Write(plainTextBytes, 0, plainTextBytes.Length);
                                // Writes the padded final block into memoryStream before ToArray
                                // reads it. Without this call the last block would be missing from
                                // the output.
                                cryptoStream.FlushFinalBlock();
                                // A decryptor has to split off the first 64 bytes as salt and IV
                                // in exactly this order.
                                var cipherTextBytes = saltStringBytes;
                                cipherTextBytes = cipherTextBytes.Concat(ivStringBytes).ToArray();
                                cipherTextBytes = cipherTextBytes.Concat(memoryStream.ToArray()).ToArray();
                                memoryStream.Close();
                                cryptoStream.Close();
                                return Convert.ToBase64String(cipherTextBytes);
                            }
                        }
                    }
                }
            }
        }

        private void btnEnter_Click(object sender, RoutedEventArgs e)
        {
            // Runs before the try, so a network failure or an unparseable reply escapes this
            // handler. A wrong code does nothing at all: no message is shown and the entry is
            // kept.
            DateTime parsedTime = DateTime.Parse(checkCurrentDate());
            try
            {
                if (txtPassword.Password == renewCode.ToString())
                {
                    // The expiry is one year after the network time, not the local clock, and it
                    // is stored through ProtectA, so it reads back only under the same Windows
                    // user.
                    dal.updateDBv3_setting("362", ProtectA(parsedTime.AddYears(1).ToString()));

                    //get machine hardware
                    string macAddresses = NetworkInterface.GetAllNetworkInterfaces()
                    .Where(nic => nic.OperationalStatus == OperationalStatus.Up)
                    .Select(nic => nic.GetPhysicalAddress().ToString())
                    .FirstOrDefault();

                    // Uses the same first-active-interface rule as getMacAddr.
                    dal.updateDBv3_setting("7", ProtectA(macAddresses));


                    // Reads the stored value back and unprotects it for display. The message box
                    // blocks, so the email and the restart happen only after the user dismisses
                    // it.
                    Message.Show("感謝!已成功續期至 " + UnprotectA(dal.readDBv3_setting("362", "vkey")));


                    // send_email2 swallows its own SMTP errors, so the restart goes ahead even if
                    // the mail fails. Its settings and DNS errors land in the catch below, after
                    // the settings have already been written.
                    this.send_email2("LIC 啟動 ", "alarm@telvanex.example");

                    ProcessStartInfo Info = new ProcessStartInfo();
                    // The relative path resolves against the process working directory. The new
                    // process is started before this application shuts down.
                    Info.FileName = @".\Telvanex.exe";
                    Process.Start(Info);
                    Application.Current.Shutdown();





                }
            }
            catch (Exception ex)
            {
                // Shows and logs the full exception text. Settings written before the failure stay
                // written.
                Message.Show(MethodBase.GetCurrentMethod().Name + " " + ex.ToString() + " Exception Row ");
                Log2Txt("L083 " + MethodBase.GetCurrentMethod().Name + " " + ex.ToString() + " Exception Row ");

            }

        }



        /// <summary>
        /// Fills 32 bytes from the cryptographic random generator. Encrypt calls it separately for
        /// the salt and the IV, so the two are independent.
        /// </summary>
        private static byte[] Generate256BitsOfRandomEntropy()
        {
            var randomBytes = new byte[32];
            using (var rngCsp = new RNGCryptoServiceProvider())
            {
                rngCsp.GetBytes(randomBytes);
            }
            return randomBytes;
        }
    }
}
