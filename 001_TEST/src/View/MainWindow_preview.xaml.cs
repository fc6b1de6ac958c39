/*
 * Lays out a preview window from stored settings. mainPageRelocationV3 creates a DALv3.MainWindows
 * reader and walks numbered blocks of setting ids: 10100–13000 for 30 images, 20100–21100 for 11
 * QR images, 30100–33000 for 30 text elements, and 40100–40800 for 8 input and label elements. For
 * each block it reads position, size, content, font size and colors, and applies them to the named
 * XAML elements through the Canvas Left/Top attached properties. The constructor runs it once, and
 * a click on logo02a runs it again. Every handler that opens a frmSettingTable window, except
 * edit_icon's, puts that element's block id into txtID, so the same ids tie the layout code to the
 * editor.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using System.Windows.Media.Imaging;
using TEST.Model;
using TEST.Controller;
using W = System.Windows;

namespace TEST.View
{
    /// <summary>
    /// MainWindow_preview.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow_preview : Window
    {
        private DispatcherTimer _timer;
        private TimeSpan _time;
        //Text file Panel setting
        public string SettingTable = TEST.Model.SettingTable._SettingTable;

        //Controller
        private Controller.MainWindows main; //MainController
        private DALv3.MainWindows dal; //MainWindow ReadDatabase

        private Relocation rel; //Relocation

        private MainWindow view;
        public MainWindow_preview()
        {
            // The explicit number replaces the CallerLineNumber default and is appended to the end
            // of the log text, e.g. "[timestamp] MainWindow .ctor 30".
            Log2Txt(string.Format("MainWindow {0} ", System.Reflection.MethodBase.GetCurrentMethod().Name),30); 
            // Must run before mainPageRelocationV3, because InitializeComponent assigns the named
            // elements (mainImage01, txtSearch, …) that the layout loops read and write; before it
            // they are null.
            InitializeComponent();
            // The call is not awaited, but the method contains no await, so it runs to completion
            // on the UI thread before the constructor returns.
            mainPageRelocationV3();
        }
        public void SetController(Controller.MainWindows _main)
        {
            this.main = _main;
        }

        //v3 mainPageRelocation
        private async System.Threading.Tasks.Task mainPageRelocationV3()
        {
            // Each element owns a block of ids based on a multiple of 100, and each field is read
            // from the base plus a fixed offset: +1 left, +2 top, +4 height, +5 width, +6 image
            // path or text, +7 font size, +8 foreground, +9 background, and, for text only, +57 a
            // visibility flag; +3 is never read.
            Log2Txt(string.Format("MainWindow {0} ", System.Reflection.MethodBase.GetCurrentMethod().Name),52); 
            // A new reader is created on every call, so a refresh through logo02a reads the
            // settings again rather than reusing an earlier instance.
            this.dal = new DALv3.MainWindows();
            Log2Txt(string.Format("{0} ", System.Reflection.MethodBase.GetCurrentMethod().Name)  ,499); 
            //Images

            for (int i = 10100; i < 13001; i += 100)
            {
                // The try sits inside the loop so that a bad value costs only one element.
                // Properties set before the failing read stay applied, and the loop goes on with
                // the next base id.
                try
                {
                    // The chain maps the base id to one of the 30 images; i runs from 10100 to
                    // 13000 in steps of 100, so every value the loop produces has a match and the
                    // null branch is not reached.
                    var mainImage = i == 10100 ? mainImage01
                                  : i == 10200 ? mainImage02
                                  : i == 10300 ? mainImage03
                                  : i == 10400 ? mainImage04
                                  : i == 10500 ? mainImage05
                                  : i == 10600 ? mainImage06
                                  : i == 10700 ? mainImage07
                                  : i == 10800 ? mainImage08
                                  : i == 10900 ? mainImage09
                                  : i == 11000 ? mainImage10
                                  : i == 11100 ? mainImage11
                                  : i == 11200 ? mainImage12
                                  : i == 11300 ? mainImage13
                                  : i == 11400 ? mainImage14
                                  : i == 11500 ? mainImage15
                                  : i == 11600 ? mainImage16
                                  : i == 11700 ? mainImage17
                                  : i == 11800 ? mainImage18
                                  : i == 11900 ? mainImage19
                                  : i == 12000 ? mainImage20
                                  : i == 12100 ? mainImage21
                                  : i == 12200 ? mainImage22
                                  : i == 12300 ? mainImage23
                                  : i == 12400 ? mainImage24
                                  : i == 12500 ? mainImage25
                                  : i == 12600 ? mainImage26
                                  : i == 12700 ? mainImage27
                                  : i == 12800 ? mainImage28
                                  : i == 12900 ? mainImage29
                                  : i == 13000 ? mainImage30
                                  : null;

                    double mainImage_x = Convert.ToDouble(this.dal.readDBv3_setting((i + 1).ToString(), _key:"vkey"));
                    Canvas.SetLeft(mainImage, mainImage_x);
                    double mainImage_y = Convert.ToDouble(this.dal.readDBv3_setting((i + 2).ToString(), _key:"vkey"));
                    Canvas.SetTop(mainImage, mainImage_y);
                    double mainImage_height = Convert.ToDouble(this.dal.readDBv3_setting((i + 4).ToString(), _key:"vkey"));
                    mainImage.Height = mainImage_height;

                    double mainImage_width = Convert.ToDouble(this.dal.readDBv3_setting((i + 5).ToString(), _key:"vkey"));
                    mainImage.Width = mainImage_width;

                    string mainImage_path = this.dal.readDBv3_setting((i + 6).ToString(), _key:"vkey");
                    // new Uri(string) accepts only an absolute URI or full file path; a relative
                    // path throws UriFormatException, which the catch below logs, leaving that
                    // image's Source unchanged.
                    mainImage.Source = new BitmapImage(new Uri(mainImage_path));
                }
                catch (Exception ex)
                {
                    // The exception text is included in the log line, so a failing element can be
                    // found in log.txt even though the loop carries on.
                    Log2Txt(string.Format("{0} {1} Exception Row ",System.Reflection.MethodBase.GetCurrentMethod().Name,ex)  ,557); 
                }
            }
            Log2Txt(string.Format("{0} ", System.Reflection.MethodBase.GetCurrentMethod().Name)  ,564); 

            // 11 QR elements, ids 20100 to 21100; imgQR_* and imgQRicon_* alternate, so a code
            // image and its icon have neighbouring bases (e.g. imgQR_a at 20100, imgQRicon_a at
            // 20200).
            for (int i = 20100; i < 21101; i += 100)
            {
                try
                {
                    var mainImage = i == 20100 ? imgQR_a
                                  : i == 20200 ? imgQRicon_a
                                  : i == 20300 ? imgQR_b
                                  : i == 20400 ? imgQRicon_b
                                  : i == 20500 ? imgQR_f
                                  : i == 20600 ? imgQRicon_f
                                  : i == 20700 ? imgQR_w
                                  : i == 20800 ? imgQRicon_w
                                  : i == 20900 ? imgQR_p
                                  : i == 21000 ? imgQRicon_p
                                  : i == 21100 ? imgQR_ya
                                  : null;
                    
                    // Only position and size come from settings here; unlike the first loop, no +6
                    // path is read, so these images keep whatever Source they already have.
                    double mainImage_x = Convert.ToDouble(this.dal.readDBv3_setting((i + 1).ToString(), _key:"vkey"));
                    Canvas.SetLeft(mainImage, mainImage_x);
                    double mainImage_y = Convert.ToDouble(this.dal.readDBv3_setting((i + 2).ToString(), _key:"vkey"));
                    Canvas.SetTop(mainImage, mainImage_y);
                    double mainImage_height = Convert.ToDouble(this.dal.readDBv3_setting((i + 4).ToString(), _key:"vkey"));
                    mainImage.Height = mainImage_height;

                    double mainImage_width = Convert.ToDouble(this.dal.readDBv3_setting((i + 5).ToString(), _key:"vkey"));
                    mainImage.Width = mainImage_width;
                }
                catch (Exception ex)
                {
                    // As in the first loop, a failure skips only the rest of the current QR
                    // element.
                    Log2Txt(string.Format("{0} {1} Exception Row ",System.Reflection.MethodBase.GetCurrentMethod().Name,ex)  ,598); 
                }
            }
            Log2Txt(string.Format("{0} ", System.Reflection.MethodBase.GetCurrentMethod().Name)  ,605); 
            //Text
            try
            {

                // 30 text elements, ids 30100 to 33000. The inner try isolates each element, so
                // the outer try only sees exceptions from outside it.
                for (int i = 30100; i < 33001; i += 100)
                {
                    var mainText = i == 30100 ? mainText1
                                 : i == 30200 ? mainText2
                                 : i == 30300 ? mainText3
                                 : i == 30400 ? mainText4
                                 : i == 30500 ? mainText5
                                 : i == 30600 ? mainText6
                                 : i == 30700 ? mainText7
                                 : i == 30800 ? mainText8
                                 : i == 30900 ? mainText9
                                 : i == 31000 ? mainText10
                                 : i == 31100 ? mainText11
                                 : i == 31200 ? mainText12
                                 : i == 31300 ? mainText13
                                 : i == 31400 ? mainText14
                                 : i == 31500 ? mainText15
                                 : i == 31600 ? mainText16
                                 : i == 31700 ? mainText17
                                 : i == 31800 ? mainText18
                                 : i == 31900 ? mainText19
                                 : i == 32000 ? mainText20
                                 : i == 32100 ? mainText21
                                 : i == 32200 ? mainText22
                                 : i == 32300 ? mainText23
                                 : i == 32400 ? mainText24
                                 : i == 32500 ? mainText25
                                 : i == 32600 ? mainText26
                                 : i == 32700 ? mainText27
                                 : i == 32800 ? mainText28
                                 : i == 32900 ? mainText29
                                 : i == 33000 ? mainText30
                                 : null;

                    try
                    {
                        // Worked example: for i = 30100 the flag is key "30157". Only the exact
                        // string "0" hides the element by setting Width to 0; its position, text
                        // and colors are then left as they were. Any other value, including one
                        // that merely looks like zero, goes to the else branch.
                        if (this.dal.readDBv3_setting((i + 57).ToString(), _key:"vkey") == "0") mainText.Width = 0;
                        else
                        {
                            // This call passes "vkey" positionally, while the others name the
                            // parameter; both bind to the same _key argument.
                            double mainText_x = Convert.ToDouble(this.dal.readDBv3_setting((i + 1).ToString(), "vkey"));
                            Canvas.SetLeft(mainText, mainText_x);
                            double mainText_y = Convert.ToDouble(this.dal.readDBv3_setting((i + 2).ToString(), _key:"vkey"));
                            Canvas.SetTop(mainText, mainText_y);
                            double mainText_height = Convert.ToDouble(this.dal.readDBv3_setting((i + 4).ToString(), _key:"vkey"));
                            mainText.Height = mainText_height;

                            double mainText_width = Convert.ToDouble(this.dal.readDBv3_setting((i + 5).ToString(), _key:"vkey"));
                            mainText.Width = mainText_width;

                            string mainText_content = this.dal.readDBv3_setting((i + 6).ToString(), _key:"vkey");
                            mainText.Text = mainText_content;

                            double mainText_fontsize = Convert.ToDouble(this.dal.readDBv3_setting((i + 7).ToString(), _key:"vkey"));
                            mainText.FontSize = mainText_fontsize;

                            var bc007 = new System.Windows.Media.BrushConverter();
                            // BrushConverter turns the stored string, such as a color name or a
                            // hex code, into a Brush; a string it cannot parse throws, and the
                            // catch below skips the background for this element.
                            mainText.Foreground = (System.Windows.Media.Brush)bc007.ConvertFrom(this.dal.readDBv3_setting((i + 8).ToString(), _key:"vkey"));
                            mainText.Background = (System.Windows.Media.Brush)bc007.ConvertFrom(this.dal.readDBv3_setting((i + 9).ToString(), _key:"vkey"));
                        }
                    }
                    catch (Exception ex)
                    {
                        // The message plus the exception goes to log.txt; the loop continues with
                        // the next base id.
                        Log2Txt(string.Format("{0} {1} Exception Row ",System.Reflection.MethodBase.GetCurrentMethod().Name,ex)  ,670); 
                    }
                }
                // Reached once the text loop finishes. Because each iteration catches its own
                // exceptions, this normally happens even when some elements failed.
                lblMessage.Content = "Stop reflesh ..";
            }
            catch (Exception ex)
            {
                // Catches only what escapes the inner try, so the status label may stay on its
                // previous text.
                Log2Txt(string.Format("{0} {1} Exception Row ",System.Reflection.MethodBase.GetCurrentMethod().Name,ex)  ,678); 
            }
            Log2Txt(string.Format("MainWindow {0} ", System.Reflection.MethodBase.GetCurrentMethod().Name) ,683); 
            
            //Search box
            for (int i = 40100; i < 40801; i += 100)
            {
                try
                {
                    // The eight targets share one variable, so they must share a type with Text,
                    // FontSize, Foreground and Background. i stops at 40800 because the bound is
                    // 40801.
                    var mainText = i == 40100 ? txtSearch //flash
                                 : i == 40200 ? lblRandomRW //RW
                                 : i == 40300 ? txtPassword //model
                                 : i == 40400 ? lblCountDownPayment   //answer
                                 : i == 40500 ? txtNo
                                 : i == 40600 ? txtModel
                                 : i == 40700 ? txtPrice
                                 : i == 40800 ? lblCountDownReturn
                                 : null;

                    // Same offset scheme as the text loop, but there is no +57 flag, so these
                    // elements are always positioned and sized.
                    double mainText_x = Convert.ToDouble(this.dal.readDBv3_setting((i + 1).ToString(), _key:"vkey"));
                    Canvas.SetLeft(mainText, mainText_x);
                    double mainText_y = Convert.ToDouble(this.dal.readDBv3_setting((i + 2).ToString(), _key:"vkey"));
                    Canvas.SetTop(mainText, mainText_y);
                    double mainText_height = Convert.ToDouble(this.dal.readDBv3_setting((i + 4).ToString(), _key:"vkey"));
                    mainText.Height = mainText_height;

                    double mainText_width = Convert.ToDouble(this.dal.readDBv3_setting((i + 5).ToString(), _key:"vkey"));
                    mainText.Width = mainText_width;
                    //lblCountDownPayment // lblCountDownReturn
                    if (i == 40400 | i == 40800)
                    {
                        // Text is replaced only for lblCountDownPayment (40400) and
                        // lblCountDownReturn (40800). The other six keep their current text, so
                        // stored +6 values for them have no effect. The single | evaluates both
                        // comparisons, with the same result as ||.
                        string mainText_content = this.dal.readDBv3_setting((i + 6).ToString(), _key:"vkey");
                        mainText.Text = mainText_content;
                    }

                    // Font size and both colors are applied to all eight elements, including those
                    // whose text was left alone.
                    double mainText_fontsize = Convert.ToDouble(this.dal.readDBv3_setting((i + 7).ToString(), _key:"vkey"));
                    mainText.FontSize = mainText_fontsize;
                    var bc007 = new System.Windows.Media.BrushConverter();

                    // Both brushes come from one converter instance; a bad foreground string
                    // throws before the background is read.
                    mainText.Foreground = (System.Windows.Media.Brush)bc007.ConvertFrom(this.dal.readDBv3_setting((i + 8).ToString(), _key:"vkey"));
                    mainText.Background = (System.Windows.Media.Brush)bc007.ConvertFrom(this.dal.readDBv3_setting((i + 9).ToString(), _key:"vkey"));
                }
                catch (Exception ex)
                {
                    // Logs the failure and moves on to the next search-box element.
                    Log2Txt(string.Format("{0} {1} Exception Row ",System.Reflection.MethodBase.GetCurrentMethod().Name,ex)  ,727); 
                }
                
                
            }
			}
			
        /// <summary>
        /// Opens the settings editor on id "253". The window is shown first and its fields filled
        /// afterwards, so txtID, checkSetting and CBfrmMyID1 act on an already visible window.
        /// </summary>
        private void txtSearch_MouseLeftButtonUp(object sender, W.Input.MouseButtonEventArgs e)
        {
            var window = new frmSettingTable();
            window.Show();
            window.txtID.Text = "253";
            // Passes the SettingTable string captured at construction; the same three steps are
            // repeated by the restart and close handlers with other ids.
            window.checkSetting(SettingTable);
            window.CBfrmMyID1.Visibility = Visibility.Visible;
        }
        /// <summary>
        /// Writes one timestamped line to log.txt. With isPrepend true, which every caller here
        /// uses, the newest line goes first. Every exception is swallowed, so logging can never
        /// interrupt the layout code or a click handler.
        /// </summary>
        private void Log2Txt(string log, [System.Runtime.CompilerServices.CallerLineNumber] int lineNumber = 0, bool isPrepend = true)
        {
            try
            {
                // A relative path, resolved against the process's current working directory rather
                // than a fixed folder.
                var filename = @"." + @"\log.txt";
                string now = "[" + DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss") + "] ";
                // The line number is appended with no separator, so a caller that wants a gap, as
                // every caller here does, must end its text with a space.
                log = now + log + lineNumber;
                //create file if not exists
                //append to file (but the newest log will be show on row 1)
                if (!File.Exists(filename))
                {
                    // First write: the file is created with just this line and the method returns,
                    // so the prepend logic never runs on a missing file.
                    using (StreamWriter sw = File.CreateText(filename))
                    {
                        sw.WriteLine(log);
                    }
                    return;
                }

                // Append mode adds the line at the end without reading the file.
                if (!isPrepend)
                {
                    //the newest record is at the last row
                    using (StreamWriter sw = File.AppendText(filename))
                    {
                        sw.WriteLine(log);
                    }
                }
                else
                {
                    //the newest record is at the first row
                    //prepend to file 
                    var logs = new System.Collections.Generic.List<string>();
                    // Prepending reads the whole file into memory first, so each call costs time
                    // proportional to the current log size.
                    using (StreamReader sr = File.OpenText(filename))
                    {
                        string s = "";
                        while ((s = sr.ReadLine()) != null)
                        {
                            logs.Add(s);
                        }
                    }
                    // CreateText truncates the file, so the new line is written before the saved
                    // rows; if writing fails part way, earlier rows can be lost.
                    using (StreamWriter sw = File.CreateText(filename))
                    {

                        // Newest entry first, followed by every earlier row in its original order.
                        sw.WriteLine(log);
                        foreach (var row in logs.ToArray())
                        {
                            sw.WriteLine(row);
                        }
                    }
                }

            }
            catch (Exception)
            {

            }

        }

        private void logo02a_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Sets the status text before the relayout; the text loop replaces it with "Stop
            // reflesh .." once it completes.
            lblMessage.Content = " Start reflesh ..";
            // Runs the full relayout again with a fresh reader, so values changed in a settings
            // window appear without reopening the preview.
            mainPageRelocationV3();
        }

        /// <summary>
        /// Same pattern as the search handler, with id "569".
        /// </summary>
        private void mainImageRestart_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            var window = new frmSettingTable();
            window.Show();
            window.txtID.Text = "569";
            window.checkSetting(SettingTable);
            window.CBfrmMyID1.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Same pattern as the search handler, with id "562".
        /// </summary>
        private void mainImageClose_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            var window = new frmSettingTable();
            window.Show();
            window.txtID.Text = "562";
            window.checkSetting(SettingTable);
            window.CBfrmMyID1.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Each mainImageNN handler passes that image's block base, the same value the first layout
        /// loop uses, e.g. mainImage30 ↔ 13000 and mainImage01 ↔ 10100.
        /// </summary>
        private void mainImage30_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ImageButtonV3(13000);
        }
        private void mainImage29_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ImageButtonV3(12900);
        }
        private void mainImage28_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ImageButtonV3(12800);
        }

        private void mainImage27_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ImageButtonV3(12700);
        }

        private void mainImage26_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ImageButtonV3(12600);
        }
        private void mainImage25_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ImageButtonV3(12500);
        }
        private void mainImage24_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ImageButtonV3(12400);
        }
        private void mainImage23_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ImageButtonV3(12300);
        }
        private void mainImage22_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ImageButtonV3(12200);
        }
        private void mainImage21_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ImageButtonV3(12100);
        }
        private void mainImage20_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ImageButtonV3(12000);
        }
        private void mainImage19_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ImageButtonV3(11900);
        }
        private void mainImage18_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ImageButtonV3(11800);
        }
        private void mainImage17_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ImageButtonV3(11700);
        }
        private void mainImage16_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ImageButtonV3(11600);
        }
        private void mainImage15_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ImageButtonV3(11500);
        }
        private void mainImage14_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ImageButtonV3(11400);
        }
        private void mainImage13_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ImageButtonV3(11300);
        }
        private void mainImage12_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ImageButtonV3(11200);
        }
        private void mainImage11_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ImageButtonV3(11100);
        }
        private void mainImage10_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ImageButtonV3(11000);
        }
        private void mainImage09_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ImageButtonV3(10900);
        }
        private void mainImage08_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ImageButtonV3(10800);
        }
        private void mainImage07_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ImageButtonV3(10700);
        }
        private void mainImage06_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ImageButtonV3(10600);
        }
        private void mainImage05_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ImageButtonV3(10500);
        }
        private void mainImage04_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ImageButtonV3(10400);
        }
        private void mainImage03_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ImageButtonV3(10300);
        }
        private void mainImage02_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ImageButtonV3(10200);
        }
        private void mainImage01_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ImageButtonV3(10100);
        }

        /// <summary>
        /// Opens a settings window and fills only txtID. Unlike the search, restart and close
        /// handlers, it neither calls checkSetting nor makes CBfrmMyID1 visible.
        /// </summary>
        public void ImageButtonV3(int id)
        {
            var window = new frmSettingTable();
            window.Show();
            window.txtID.Text = id.ToString();
        }

        /// <summary>
        /// Each QR handler passes the base id used for that element in the QR layout loop, e.g.
        /// imgQRicon_w ↔ 20800.
        /// </summary>
        private void imgQRicon_w_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            var window = new frmSettingTable();
            window.Show();
            window.txtID.Text = "20800";
        }

        private void imgQR_w_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            var window = new frmSettingTable();
            window.Show();
            window.txtID.Text = "20700";
        }

        private void imgQR_a_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            var window = new frmSettingTable();
            window.Show();
            window.txtID.Text = "20100";
        }

        private void imgQR_b_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            var window = new frmSettingTable();
            window.Show();
            window.txtID.Text = "20300";
        }

        private void imgQR_f_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            var window = new frmSettingTable();
            window.Show();
            window.txtID.Text = "20500";
        }

        private void imgQR_p_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            var window = new frmSettingTable();
            window.Show();
            window.txtID.Text = "20900";
        }

        private void imgQRicon_p_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            var window = new frmSettingTable();
            window.Show();
            window.txtID.Text = "21000";
        }

        private void imgQRicon_f_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            var window = new frmSettingTable();
            window.Show();
            window.txtID.Text = "20600";
        }

        private void imgQRicon_b_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            var window = new frmSettingTable();
            window.Show();
            window.txtID.Text = "20400";
        }

        private void imgQRicon_a_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            var window = new frmSettingTable();
            window.Show();
            window.txtID.Text = "20200";
        }

        /// <summary>
        /// The only settings window opened with no id filled in.
        /// </summary>
        private void edit_icon_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var window = new frmSettingTable();
            window.Show();
        }

        /// <summary>
        /// 21100 is the last base in the QR loop, matching imgQR_ya there.
        /// </summary>
        private void imgQR_ya_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            var window = new frmSettingTable();
            window.Show();
            window.txtID.Text = "21100";
        }
    }
}
