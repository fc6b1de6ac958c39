/*
 * Lays out the main window from the settings database. Each image, QR image, text box and output
 * box on the view gets its canvas position and size, and some get a picture, text, font, colours
 * and focus, from rows read through MainWindows.readDBv3_setting. Every element owns a block of
 * 100 setting ids starting at its base id, and a fixed offset inside the block selects the
 * property: base+57 decides visibility, base+1 is the left edge, base+2 the top. Each element is
 * handled in its own try block, so a bad row only leaves that element unfinished and is logged
 * through Log2Txt, which puts a timestamped line at the top of a text log. All base ids are above
 * 10000, so every row comes from the table named in SettingTable._SettingTable, which must hold a
 * valid table name before the layout runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media.Imaging;
using System.Windows.Controls;
using System.IO.Ports;
using System.IO;
using System.Windows.Media;
using TEST.DALv3;

using System.Reflection;
using System.Windows;
using RestSharp;
using System.Data.SQLite;
using QRCoder;
using System.Drawing.Printing;
using TEST.Model;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;

namespace TEST.Controller
{
    /// <summary>
    /// Carries no layout state between calls: relocatAll builds a new data-access object in dal
    /// each time it runs and reads every setting again.
    /// </summary>
    public class Relocation
    {
        public string sqL;
        public string Url;
        private string txtID;
        private string mac;
        public string mainImage_changepw;
        MainWindow view;
        private TEST.DALv3.MainWindows dal;       
        private int TaskNo = 0;
        /// <summary>
        /// Sets WPF element properties directly, so it must run on the thread that owns the view.
        /// Calling it again after settings change reads the rows again and reapplies them.
        /// </summary>
        public void relocatAll(MainWindow view)
        {

            // Written before dal exists. The text is only the method name, and Log2Txt appends the
            // caller's line number, which is what tells these start and progress entries apart.
            Log2Txt(MethodBase.GetCurrentMethod().Name + " ");


            // Each setting read through this object opens and closes its own SQLite connection, so
            // every visible element costs several separate database round trips.
            dal = new TEST.DALv3.MainWindows();

            try
            {
                Log2Txt(MethodBase.GetCurrentMethod().Name + " ");

                #region 設定圖輪廓and顯示區
                try
                {
                    // Thirty image slots with base ids 10100 to 13000 in steps of 100. Slot n has
                    // base 10000 + 100n, so mainImage07 reads 10701 for its left edge, 10702 for
                    // its top and 10757 for visibility.
                    for (int i = 10100; i <= 13000; i += 100)
                    {

                        Image a = null;

                        // The switch covers every value the loop produces, so a is never null when
                        // the try block below runs.
                        switch (i)
                        {
                            case 10100:
                                a = view.mainImage01;
                                break;
                            case 10200:
                                a = view.mainImage02;
                                break;
                            case 10300:
                                a = view.mainImage03;
                                break;
                            case 10400:
                                a = view.mainImage04;
                                break;
                            case 10500:
                                a = view.mainImage05;
                                break;
                            case 10600:
                                a = view.mainImage06;
                                break;
                            case 10700:
                                a = view.mainImage07;
                                break;
                            case 10800:
                                a = view.mainImage08;
                                break;
                            case 10900:
                                a = view.mainImage09;
                                break;
                            case 11000:
                                a = view.mainImage10;
                                break;
                            case 11100:
                                a = view.mainImage11;
                                break;
                            case 11200:
                                a = view.mainImage12;
                                break;
                            case 11300:
                                a = view.mainImage13;
                                break;
                            case 11400:
                                a = view.mainImage14;
                                break;
                            case 11500:
                                a = view.mainImage15;
                                break;
                            case 11600:
                                a = view.mainImage16;
                                break;
                            case 11700:
                                a = view.mainImage17;
                                break;
                            case 11800:
                                a = view.mainImage18;
                                break;
                            case 11900:
                                a = view.mainImage19;
                                break;
                            case 12000:
                                a = view.mainImage20;
                                break;
                            case 12100:
                                a = view.mainImage21;
                                break;
                            case 12200:
                                a = view.mainImage22;
                                break;
                            case 12300:
                                a = view.mainImage23;
                                break;
                            case 12400:
                                a = view.mainImage24;
                                break;
                            case 12500:
                                a = view.mainImage25;
                                break;
                            case 12600:
                                a = view.mainImage26;
                                break;
                            case 12700:
                                a = view.mainImage27;
                                break;
                            case 12800:
                                a = view.mainImage28;
                                break;
                            case 12900:
                                a = view.mainImage29;
                                break;
                            case 13000:
                                a = view.mainImage30;
                                break;
                        }

                        try
                        {
                            // readDBv3_setting returns the id itself when no row exists. A missing
                            // visibility row therefore comes back as "10157", never equals "0",
                            // and the element is laid out as visible.
                            if ((dal.readDBv3_setting((i + 57).ToString(), "vkey") == "0"))
                            {
                                // Width 0 hides the element without removing it from the canvas;
                                // its position, height and picture keep whatever they had.
                                a.Width = 0;
                            }
                            else
                            {

                                // Zeroed first, so if any later read or conversion throws, the
                                // image stays hidden instead of showing at its previous size.
                                a.Width = 0;

                                double doubleL = System.Convert.ToDouble(dal.readDBv3_setting((i + 1).ToString(), "vkey"));
                                System.Windows.Controls.Canvas.SetLeft(a, doubleL);

                                double doubleT = System.Convert.ToDouble(dal.readDBv3_setting((i + 2).ToString(), "vkey"));
                                System.Windows.Controls.Canvas.SetTop(a, doubleT);

                                // Offset 4 is the height and offset 5 the width; the width is set
                                // last, so the image only reappears once position and height are
                                // in place.
                                double doubleHeight = System.Convert.ToDouble(dal.readDBv3_setting((i + 4).ToString(), "vkey"));
                                a.Height = doubleHeight;

                                double doubleWidth = System.Convert.ToDouble(dal.readDBv3_setting((i + 5).ToString(), "vkey"));
                                a.Width = doubleWidth;

                                // Offset 6 is the normal picture path, and offset 51 holds the
                                // barcode of the product this slot shows.
                                string allPath = dal.readDBv3_setting((i + 6).ToString(), "vkey");
                                string productBarcode = dal.readDBv3_setting((i + 51).ToString(), "vkey");

                                // Offset 7 is the alternate picture. It is used when the product's
                                // p03 is "1" or its Quantity is "0". If no product has the
                                // barcode, readDBv3_product returns the column name itself,
                                // neither test matches, and the normal picture stays.
                                if (dal.readDBv3_product("p03", productBarcode) == "1")
                                    allPath = dal.readDBv3_setting((i + 7).ToString(), "vkey");

                                if (dal.readDBv3_product("Quantity", productBarcode) == "0")
                                    allPath = dal.readDBv3_setting((i + 7).ToString(), "vkey");

                                // new Uri(string) needs an absolute path or URI. A relative or
                                // empty path throws UriFormatException, which is logged, and the
                                // image then keeps its new size but its old source.
                                a.Source = new BitmapImage(new Uri(allPath));

                            }


                        }

                        catch (Exception ex)
                        {

                            // Per-element catch: the error is logged and the loop moves on to the
                            // next slot, so one bad row never stops the rest of the layout.
                            Log2Txt(MethodBase.GetCurrentMethod().Name + " " + ex.ToString() + " Exception Row ");

                        }

                    }

                }
                catch (Exception ex)
                {
                    Log2Txt(MethodBase.GetCurrentMethod().Name + " " + ex.ToString() + " Exception Row ");
                }

                #endregion

                #region 設定QR Code圖輪廓and顯示區
                try
                {

                    Log2Txt(MethodBase.GetCurrentMethod().Name + " ");

                    // Eleven QR slots, 20100 to 21100. imgQR and imgQRicon pairs alternate for a,
                    // b, f, w and p, then imgQR_ya ends the range at 21100. Only position and size
                    // are read, and no picture is set here.
                    for (int i = 20100; i <= 21100; i += 100)
                    {

                        Image a = null;

                        switch (i)
                        {
                            case 20100:
                                a = view.imgQR_a;
                                break;
                            case 20200:
                                a = view.imgQRicon_a;
                                break;
                            case 20300:
                                a = view.imgQR_b;
                                break;
                            case 20400:
                                a = view.imgQRicon_b;
                                break;
                            case 20500:
                                a = view.imgQR_f;
                                break;
                            case 20600:
                                a = view.imgQRicon_f;
                                break;
                            case 20700:
                                a = view.imgQR_w;
                                break;
                            case 20800:
                                a = view.imgQRicon_w;
                                break;
                            case 20900:
                                a = view.imgQR_p;
                                break;
                            case 21000:
                                a = view.imgQRicon_p;
                                break;
                            case 21100:
                                a = view.imgQR_ya;
                                break;

                        }

                        try
                        {
                            // Unlike the image loop, width is only changed after every value has
                            // been read. A failed read therefore keeps the element's previous size
                            // instead of hiding it.
                            if ((dal.readDBv3_setting((i + 57).ToString(), "vkey") == "0"))
                            {
                                a.Width = 0;
                            }
                            else
                            {

                                // Same offsets as the images: 1 left, 2 top, 4 height, 5 width. A
                                // missing row again yields the id itself as the number.
                                double doubleL = System.Convert.ToDouble(dal.readDBv3_setting((i + 1).ToString(), "vkey"));
                                System.Windows.Controls.Canvas.SetLeft(a, doubleL);

                                double doubleT = System.Convert.ToDouble(dal.readDBv3_setting((i + 2).ToString(), "vkey"));
                                System.Windows.Controls.Canvas.SetTop(a, doubleT);

                                double doubleHeight = System.Convert.ToDouble(dal.readDBv3_setting((i + 4).ToString(), "vkey"));
                                a.Height = doubleHeight;

                                double doubleWidth = System.Convert.ToDouble(dal.readDBv3_setting((i + 5).ToString(), "vkey"));
                                a.Width = doubleWidth;

                            }

                        }

                        catch (Exception ex)
                        {

                            Log2Txt(MethodBase.GetCurrentMethod().Name + " " + ex.ToString() + " Exception Row ");

                        }

                    }

                }
                catch (Exception ex)
                {
                    Log2Txt(MethodBase.GetCurrentMethod().Name + " " + ex.ToString() + " Exception Row ");
                }

                #endregion

                #region 設定字串圖輪廓and顯示區
                try
                {

                    Log2Txt(MethodBase.GetCurrentMethod().Name + " ");

                    // Thirty text boxes, 30100 to 33000. Besides layout, each takes its text from
                    // offset 6, font size from 7, foreground from 8, background from 9 and a focus
                    // flag from 53.
                    for (int i = 30100; i <= 33000; i += 100)
                    {

                        TextBox a = null;

                        switch (i)
                        {
                            case 30100:
                                a = view.mainText1;
                                break;
                            case 30200:
                                a = view.mainText2;
                                break;
                            case 30300:
                                a = view.mainText3;
                                break;
                            case 30400:
                                a = view.mainText4;
                                break;
                            case 30500:
                                a = view.mainText5;
                                break;
                            case 30600:
                                a = view.mainText6;
                                break;
                            case 30700:
                                a = view.mainText7;
                                break;
                            case 30800:
                                a = view.mainText8;
                                break;
                            case 30900:
                                a = view.mainText9;
                                break;
                            case 31000:
                                a = view.mainText10;
                                break;
                            case 31100:
                                a = view.mainText11;
                                break;
                            case 31200:
                                a = view.mainText12;
                                break;
                            case 31300:
                                a = view.mainText13;
                                break;
                            case 31400:
                                a = view.mainText14;
                                break;
                            case 31500:
                                a = view.mainText15;
                                break;
                            case 31600:
                                a = view.mainText16;
                                break;
                            case 31700:
                                a = view.mainText17;
                                break;
                            case 31800:
                                a = view.mainText18;
                                break;
                            case 31900:
                                a = view.mainText19;
                                break;
                            case 32000:
                                a = view.mainText20;
                                break;
                            case 32100:
                                a = view.mainText21;
                                break;
                            case 32200:
                                a = view.mainText22;
                                break;
                            case 32300:
                                a = view.mainText23;
                                break;
                            case 32400:
                                a = view.mainText24;
                                break;
                            case 32500:
                                a = view.mainText25;
                                break;
                            case 32600:
                                a = view.mainText26;
                                break;
                            case 32700:
                                a = view.mainText27;
                                break;
                            case 32800:
                                a = view.mainText28;
                                break;
                            case 32900:
                                a = view.mainText29;
                                break;
                            case 33000:
                                a = view.mainText30;
                                break;
                        }

                        try
                        {
                            if ((dal.readDBv3_setting((i + 57).ToString(), "vkey") == "0"))
                            {
                                a.Width = 0;
                            }
                            else
                            {

                                double doubleL = System.Convert.ToDouble(dal.readDBv3_setting((i + 1).ToString(), "vkey"));
                                System.Windows.Controls.Canvas.SetLeft(a, doubleL);

                                double doubleT = System.Convert.ToDouble(dal.readDBv3_setting((i + 2).ToString(), "vkey"));
                                System.Windows.Controls.Canvas.SetTop(a, doubleT);

                                double doubleHeight = System.Convert.ToDouble(dal.readDBv3_setting((i + 4).ToString(), "vkey"));
                                a.Height = doubleHeight;

                                double doubleWidth = System.Convert.ToDouble(dal.readDBv3_setting((i + 5).ToString(), "vkey"));
                                a.Width = doubleWidth;

                                // The text is replaced on every run, so whatever the box held
                                // before, including typed input, is overwritten.
                                string allText = dal.readDBv3_setting((i + 6).ToString(), "vkey");

                                a.Text = allText;

                                double doubleFontSize = System.Convert.ToDouble(dal.readDBv3_setting((i + 7).ToString(), "vkey"));
                                a.FontSize = doubleFontSize;

                                // BrushConverter turns a colour string such as a colour name or
                                // #RRGGBB into a Brush. Text it cannot parse throws, and the
                                // remaining settings of this box are skipped.
                                var bc = new BrushConverter();

                                a.Foreground = (System.Windows.Media.Brush)bc.ConvertFrom(dal.readDBv3_setting((i + 8).ToString(), "vkey"));

                                // Set after the foreground, so a bad foreground string leaves the
                                // old background in place.
                                a.Background = (System.Windows.Media.Brush)bc.ConvertFrom(dal.readDBv3_setting((i + 9).ToString(), "vkey"));

                                // Convert.ToInt32 throws on anything but an integer string. A
                                // missing row gives its own id, such as 30153, which is not 1, so
                                // the box does not take focus. Each later Focus call can take
                                // focus from an earlier one, so the loop order affects which
                                // flagged box ends up focused.
                                if (Convert.ToInt32(dal.readDBv3_setting((i + 53).ToString(), "vkey")) == 1)
                                    a.Focus();

                            }

                        }

                        catch (Exception ex)
                        {
                            Log2Txt(MethodBase.GetCurrentMethod().Name + " " + ex.ToString() + " Exception Row ");
                        }

                    }

                }
                catch (Exception ex)
                {
                    Log2Txt(MethodBase.GetCurrentMethod().Name + " " + ex.ToString() + " Exception Row ");
                }
                #endregion

                #region 設定outputbox輪廓and顯示區
                try
                {
                    Log2Txt(MethodBase.GetCurrentMethod().Name + " ");

                    // Eight input and display boxes, 40100 to 40800, laid out with the same
                    // offsets as the text boxes.
                    for (int i = 40100; i <= 40800; i += 100)
                    {
                        TextBox a = null;

                        switch (i)
                        {
                            case 40100:
                                a = view.txtSearch;
                                break;
                            case 40200:
                                a = view.lblRandomRW;
                                break;
                            case 40300:
                                a = view.txtPassword;
                                break;
                            case 40400:
                                a = view.lblCountDownPayment;
                                break;
                            case 40500:
                                a = view.txtNo;
                                break;
                            case 40600:
                                a = view.txtModel;
                                break;
                            case 40700:
                                a = view.txtPrice;
                                break;
                            case 40800:
                                a = view.lblCountDownReturn;
                                break;
                        }

                        try
                        {
                            if (dal.readDBv3_setting((i + 57).ToString(), "vkey") == "0")
                            {
                                // A hidden box keeps its text and colours; only its width drops to
                                // 0.
                                a.Width = 0;
                            }
                            else
                            {

                                double doubleL = System.Convert.ToDouble(dal.readDBv3_setting((i + 1).ToString(), "vkey"));
                                System.Windows.Controls.Canvas.SetLeft(a, doubleL);

                                double doubleT = System.Convert.ToDouble(dal.readDBv3_setting((i + 2).ToString(), "vkey"));
                                System.Windows.Controls.Canvas.SetTop(a, doubleT);

                                double doubleHeight = System.Convert.ToDouble(dal.readDBv3_setting((i + 4).ToString(), "vkey"));
                                a.Height = doubleHeight;

                                double doubleWidth = System.Convert.ToDouble(dal.readDBv3_setting((i + 5).ToString(), "vkey"));
                                a.Width = doubleWidth;

                                // Only lblCountDownPayment and lblCountDownReturn take their text
                                // from settings. The other six keep their current content, so
                                // entered search, password or product values survive a relayout.
                                if (i == 40400 || i == 40800)
                                {
                                    string allText = dal.readDBv3_setting((i + 6).ToString(), "vkey");
                                    a.Text = allText;
                                }

                                // Font size and both colours are applied to every visible output
                                // box, including those whose text is left alone.
                                double doubleFontSize = System.Convert.ToDouble(dal.readDBv3_setting((i + 7).ToString(), "vkey"));
                                a.FontSize = doubleFontSize;

                                var bc = new BrushConverter();

                                a.Foreground = (System.Windows.Media.Brush)bc.ConvertFrom(dal.readDBv3_setting((i + 8).ToString(), "vkey"));

                                a.Background = (System.Windows.Media.Brush)bc.ConvertFrom(dal.readDBv3_setting((i + 9).ToString(), "vkey"));

                                // Output boxes are processed after all text boxes, so a flagged
                                // output box calls Focus after any flagged text box.
                                if (Convert.ToInt32(dal.readDBv3_setting((i + 53).ToString(), "vkey")) == 1)
                                    a.Focus();

                            }


                        }

                        catch (Exception ex)
                        {
                            Log2Txt(MethodBase.GetCurrentMethod().Name + " " + ex.ToString() + " Exception Row ");
                        }

                        #endregion

                    }

                }
                catch (Exception ex)
                {
                    Log2Txt(MethodBase.GetCurrentMethod().Name + " " + ex.ToString() + " Exception Row ");
                }

                // Closing entry, written once all four groups have been processed.
                Log2Txt(MethodBase.GetCurrentMethod().Name + " ");


            }
            catch (Exception ex)
            {
                // Row 501 works as a switch for showing errors: only a value that parses as 1
                // shows the box. A missing row returns "501", so the exception is dropped.
                if (int.Parse(dal.readDBv3_setting("501", "vkey")) == 1)   
                        MessageBox.Show(MethodBase.GetCurrentMethod().Name + " " + ex.ToString() + " Exception Row");   

            }
        }

        /// <summary>
        /// Logs the text to a file.
        /// The method might fail to write log to a file and will fail silently if the need arises.
        /// </summary>
        void Log2Txt(string log, [CallerLineNumber] int lineNumber = 0, bool isPrepend = true)
        {
            // Any I/O failure is swallowed, so logging never throws into relocatAll.
            try
            {
                // Relative path, so it resolves against the process's current directory, not the
                // executable's folder that the database path uses.
                string logFilePath = @".\log.txt";
                string logDateTimeStr = "[" + System.DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss") + "] ";
                // The caller's source line number is appended right after the text with no
                // separator, so "relocatAll " becomes the method name followed by the number.
                log = logDateTimeStr + log + lineNumber;

                //If the file does not exist create it with this entry as its first line.
                if (!File.Exists(logFilePath))
                {
                    using (StreamWriter sw = File.CreateText(logFilePath))
                    {
                        sw.WriteLine(log);
                    }
                    // Returning here keeps the new entry from being written a second time by the
                    // prepend branch.
                    return;
                }

                //Append or Prepend a new log entry to an existing log
                if (!isPrepend)
                {
                    //Append
                    using (StreamWriter sw = File.AppendText(logFilePath))
                    {
                        sw.WriteLine(log);
                    }
                }
                else
                {
                    //Prepend
                    List<String> lines = new List<String>();
                    // Prepend reads the whole file into memory and rewrites it with the new line
                    // first. The newest entry is always at the top, and each call costs time in
                    // proportion to the log's size.
                    using (StreamReader streamReader = File.OpenText(logFilePath))
                    {
                        string s = "";
                        while ((s = streamReader.ReadLine()) != null)
                        {
                            lines.Add(s);
                        }
                    }

                    // File.CreateText truncates the existing file, so the old entries exist only
                    // in the lines list until they are written back below.
                    using (StreamWriter sw = File.CreateText(logFilePath))
                    {
                        sw.WriteLine(log);
                        foreach (var item in lines.ToArray())
                        {
                            sw.WriteLine(item);
                        }
                    }
                }
            }
            catch (Exception) { }
        }

    }
}
