/*
 * Lets the user view and edit entries of a settings store one ID at a time. An ID typed into
 * txtID, or chosen through CBfrmMyID1 (which writes the ID and loads it at once), is matched by
 * checkSetting against fixed IDs and four numeric ranges. Each match reads a set of keys through
 * dal into paired name and value boxes. btnSave_Click runs the same matching on the same ID and
 * writes the value boxes back, and for range IDs the name boxes too, so both methods must keep
 * identical key lists. Secret keys show "***" on read and are stored through ProtectA, a
 * current-user DPAPI wrapper that UnprotectA reverses.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using TEST.DALv3;
using TEST.Model;
using System.IO;
using System.Windows.Interop;
using static System.Net.Mime.MediaTypeNames;
using Path = System.IO.Path;
using QRCoder;
using RestSharp;
using Application = System.Windows.Application;
using System.Windows.Shapes;
using System.Security.Cryptography.Xml;
using Encoding = System.Text.Encoding;

namespace TEST.View
{
    /// <summary>
    /// frmSettingTable.xaml 的互動邏輯
    /// </summary>
    public partial class frmSettingTable : Window
    {
        /// <summary>
        /// Table name shown in lblSettingTable. checkSetting replaces it with its argument, and
        /// btnRead_Click and the picker handler pass it back in, so it holds the name given last.
        /// The dal read and write calls in this class take no table name.
        /// </summary>
        public string SettingTable = Model.SettingTable._SettingTable;
        private DispatcherTimer _timer;
        private TimeSpan _time;
        public string sqL;
        /// <summary>
        /// Data access object shared by every read and write in this window. It is created in the
        /// constructor before any handler can reach checkSetting or btnSave_Click.
        /// </summary>
        DALv3.MainWindows dal;
        /// <summary>
        /// IDs that hold a single key in box 1, like 550, 576 and 577.
        /// </summary>
        static readonly string[] singleKeyIDs = { "388", "501", "253", "562", "569", "87", "90", "93", "97", "100", "103", "107", "110", "113" };

        /// <summary>
        /// InitializeComponent must run first, because CBfrmMyIDadd adds items to CBfrmMyID1, which
        /// exists only once the XAML has been loaded.
        /// </summary>
        public frmSettingTable()
        {
            InitializeComponent();            
            dal = new DALv3.MainWindows();
            CBfrmMyIDadd();
        }
        /// <summary>
        /// Adds 79 labels: 19 named ones, then Button 10100 to Button 13000 and Text 30100 to Text
        /// 33000 in steps of 100, 30 of each. CBfrmMyID1_SelectionChanged turns each label back
        /// into an ID by exact string match, so a label changed here must be changed there too.
        /// Calling this a second time would add every label again.
        /// </summary>
        public void CBfrmMyIDadd()
        {
            CBfrmMyID1.Items.Add("Search TextBox");
            CBfrmMyID1.Items.Add("Random Password TextBox");
            CBfrmMyID1.Items.Add("Fixed Password TextBox");
            CBfrmMyID1.Items.Add("Payment Count Down TextBox");
            CBfrmMyID1.Items.Add("Return Count Down TextBox");
            CBfrmMyID1.Items.Add("Product Number TextBox");
            CBfrmMyID1.Items.Add("Product Model TextBox");
            CBfrmMyID1.Items.Add("Product Price TextBox");
            CBfrmMyID1.Items.Add("AliPay QR (Boc)");
            CBfrmMyID1.Items.Add("AliPay QR Icon");
            CBfrmMyID1.Items.Add("AliPay QR (Yedpay)");
            CBfrmMyID1.Items.Add("BocPay QR");
            CBfrmMyID1.Items.Add("BocPay QR Icon");
            CBfrmMyID1.Items.Add("FPS QR");
            CBfrmMyID1.Items.Add("FPS QR Icon");
            CBfrmMyID1.Items.Add("WeChatPay QR");
            CBfrmMyID1.Items.Add("WeChatPay QR Icon");
            CBfrmMyID1.Items.Add("PayMe QR");
            CBfrmMyID1.Items.Add("PayMe QR Icon");

            // i takes 10100, 10200 and so on up to 13000; the label is built from the same number
            // the selection handler compares against.
            for (int i = 10100; i <= 13000; i += 100)
            {
                CBfrmMyID1.Items.Add("Button " + i);
            }
            for (int i = 30100; i <= 33000; i += 100)
            {
                CBfrmMyID1.Items.Add("Text " + i);
            }
        }

        /// <summary>
        /// Loads the boxes for the ID in txtID. It first blanks every name and value box. Each
        /// branch whose ID equals the text then reads a key's group1 entry into a name box and its
        /// vkey entry into the matching value box. The argument only updates the field and the
        /// label. An exception from dal stops loading part way, leaving earlier boxes filled and
        /// later ones blank, and is shown in a message box.
        /// </summary>
        public void checkSetting(string SettingTableName)
        {
            SettingTable = SettingTableName;
            lblSettingTable.Content = SettingTableName;

            // Boxes 10 are cleared here, but no branch below fills them, so they stay blank after
            // every read.
            txtValue1.Text = "";
            txtValue2.Text = "";
            txtValue3.Text = "";
            txtValue4.Text = "";
            txtValue5.Text = "";
            txtValue6.Text = "";
            txtValue7.Text = "";
            txtValue8.Text = "";
            txtValue9.Text = "";
            txtValue10.Text = "";
            txtValue11.Text = "";
            txtValue12.Text = "";
            txtValue13.Text = "";
            txtValue21.Text = "";
            txtValue22.Text = "";
            txtValue23.Text = "";
            txtValue24.Text = "";
            txtValue25.Text = "";
            txtValue26.Text = "";
            txtValue27.Text = "";
            txtValue28.Text = "";
            txtValue29.Text = "";
            txtValue30.Text = "";
            txtName1.Text = "";
            txtName2.Text = "";
            txtName3.Text = "";
            txtName4.Text = "";
            txtName5.Text = "";
            txtName6.Text = "";
            txtName7.Text = "";
            txtName8.Text = "";
            txtName9.Text = "";
            txtName10.Text = "";
            txtName11.Text = "";
            txtName12.Text = "";
            txtName13.Text = "";
            txtName21.Text = "";
            txtName22.Text = "";
            txtName23.Text = "";
            txtName24.Text = "";
            txtName25.Text = "";
            txtName26.Text = "";
            txtName27.Text = "";
            txtName28.Text = "";
            txtName29.Text = "";
            txtName30.Text = "";
            try
            {
                // Every branch compares the raw txtID text, so " 10300" or "010300" matches
                // nothing. An ID that matches no branch leaves every box blank after the clearing
                // above, and btnSave_Click then writes nothing for it. The ID sets of the branches
                // do not overlap, so at most one branch fills the boxes. The fixed IDs (1, 9, 12,
                // 15, 22 to 52, 500, 584, 587, 550, 576, 577, singleKeyIDs) are not in CBfrmMyID1 and are
                // reached only by typing the ID and pressing Read.
                if (txtID.Text == "1")
                {
                    // Key 20 is shown as stored. Keys 1 and 8 are secret, so only their group1
                    // names are read, and their value boxes get the "***" placeholder that
                    // btnSave_Click uses to tell an untouched box from a new entry.
                    txtName1.Text = "AWB Enable";
                    txtName2.Text = dal.readDBv3_setting("1", "group1");
                    txtName3.Text = dal.readDBv3_setting("8", "group1");
                    txtValue1.Text = dal.readDBv3_setting("20", "vkey");
                    txtValue2.Text = "***";
                    txtValue3.Text = "***";                   
                }
                if (txtID.Text == "9")
                {
                    // Same pattern as ID 1: key 21 is shown as stored, and keys 9, 10 and 11
                    // appear by name only, with "***" in their value boxes.
                    txtName1.Text = "FPS Enable";
                    txtName2.Text = dal.readDBv3_setting("9", "group1");
                    txtName3.Text = dal.readDBv3_setting("10", "group1");
                    txtName4.Text = dal.readDBv3_setting("11", "group1");
                    txtValue1.Text = dal.readDBv3_setting("21", "vkey");
                    txtValue2.Text = "***";
                    txtValue3.Text = "***";
                    txtValue4.Text = "***";
                }
                if (txtID.Text == "12")
                {
                    // Two keys, 12 and 581, are shown side by side in boxes 1 and 2, and
                    // btnSave_Click writes them back to the same keys.
                    txtName1.Text = dal.readDBv3_setting("12", "group1");
                    txtName2.Text = dal.readDBv3_setting("581", "group1");
                    txtValue1.Text = dal.readDBv3_setting("12", "vkey");
                    txtValue2.Text = dal.readDBv3_setting("581", "vkey");
                }
                if (txtID.Text == "15")
                {
                    // Key 19 is shown in box 1. The five secret keys 15, 16, 17, 18 and 127 fill
                    // boxes 2 to 6 with names only.
                    txtName1.Text = "PayMe Enable";
                    txtName2.Text = dal.readDBv3_setting("15", "group1");
                    txtName3.Text = dal.readDBv3_setting("16", "group1");
                    txtName4.Text = dal.readDBv3_setting("17", "group1");
                    txtName5.Text = dal.readDBv3_setting("18", "group1");
                    txtName6.Text = dal.readDBv3_setting("127", "group1");
                    txtValue1.Text = dal.readDBv3_setting("19", "vkey");
                    txtValue2.Text = "***";
                    txtValue3.Text = "***";
                    txtValue4.Text = "***";
                    txtValue5.Text = "***";
                    txtValue6.Text = "***";
                }
                if (txtID.Text == "22")
                {
                    // IDs 22 to 27 and 48 to 52 each show five keys whose numbers follow no
                    // formula, so each branch lists them. For 22 they are 22, 36, 28, 42 and 389,
                    // in boxes 1 to 5. btnSave_Click repeats the same lists, so a key changed here
                    // must be changed there too.
                    txtName1.Text = dal.readDBv3_setting("22", "group1");
                    txtName2.Text = dal.readDBv3_setting("36", "group1");
                    txtName3.Text = dal.readDBv3_setting("28", "group1");
                    txtName4.Text = dal.readDBv3_setting("42", "group1");
                    txtName5.Text = dal.readDBv3_setting("389", "group1");


                    txtValue1.Text = dal.readDBv3_setting("22", "vkey");
                    txtValue2.Text = dal.readDBv3_setting("36", "vkey");
                    txtValue3.Text = dal.readDBv3_setting("28", "vkey");
                    txtValue4.Text = dal.readDBv3_setting("42", "vkey");
                    txtValue5.Text = dal.readDBv3_setting("389", "vkey");
                }
                if (txtID.Text == "23")
                {
                    txtName1.Text = dal.readDBv3_setting("23", "group1");
                    txtName2.Text = dal.readDBv3_setting("37", "group1");
                    txtName3.Text = dal.readDBv3_setting("29", "group1");
                    txtName4.Text = dal.readDBv3_setting("43", "group1");
                    txtName5.Text = dal.readDBv3_setting("390", "group1");

                    txtValue1.Text = dal.readDBv3_setting("23", "vkey");
                    txtValue2.Text = dal.readDBv3_setting("37", "vkey");
                    txtValue3.Text = dal.readDBv3_setting("29", "vkey");
                    txtValue4.Text = dal.readDBv3_setting("43", "vkey");
                    txtValue5.Text = dal.readDBv3_setting("390", "vkey");
                }
                // No branch exists for 24, so typing 24 leaves every box blank.
                if (txtID.Text == "25")
                {
                    txtName1.Text = dal.readDBv3_setting("25", "group1");
                    txtName2.Text = dal.readDBv3_setting("38", "group1");
                    txtName3.Text = dal.readDBv3_setting("30", "group1");
                    txtName4.Text = dal.readDBv3_setting("45", "group1");
                    txtName5.Text = dal.readDBv3_setting("391", "group1");

                    txtValue1.Text = dal.readDBv3_setting("25", "vkey");
                    txtValue2.Text = dal.readDBv3_setting("38", "vkey");
                    txtValue3.Text = dal.readDBv3_setting("30", "vkey");
                    txtValue4.Text = dal.readDBv3_setting("45", "vkey");
                    txtValue5.Text = dal.readDBv3_setting("391", "vkey");
                }
                if (txtID.Text == "26")
                {
                    txtName1.Text = dal.readDBv3_setting("26", "group1");
                    txtName2.Text = dal.readDBv3_setting("39", "group1");
                    txtName3.Text = dal.readDBv3_setting("31", "group1");
                    txtName4.Text = dal.readDBv3_setting("46", "group1");
                    txtName5.Text = dal.readDBv3_setting("392", "group1");

                    txtValue1.Text = dal.readDBv3_setting("26", "vkey");
                    txtValue2.Text = dal.readDBv3_setting("39", "vkey");
                    txtValue3.Text = dal.readDBv3_setting("31", "vkey");
                    txtValue4.Text = dal.readDBv3_setting("46", "vkey");
                    txtValue5.Text = dal.readDBv3_setting("392", "vkey");
                }
                if (txtID.Text == "27")
                {
                    txtName1.Text = dal.readDBv3_setting("27", "group1");
                    txtName2.Text = dal.readDBv3_setting("41", "group1");
                    txtName3.Text = dal.readDBv3_setting("32", "group1");
                    txtName4.Text = dal.readDBv3_setting("47", "group1");
                    txtName5.Text = dal.readDBv3_setting("393", "group1");

                    txtValue1.Text = dal.readDBv3_setting("27", "vkey");
                    txtValue2.Text = dal.readDBv3_setting("41", "vkey");
                    txtValue3.Text = dal.readDBv3_setting("32", "vkey");
                    txtValue4.Text = dal.readDBv3_setting("47", "vkey");
                    txtValue5.Text = dal.readDBv3_setting("393", "vkey");
                }
                // Key 395, shown in box 5 here, is the only key that btnSave_Click checks against
                // the limit of 100 before writing.
                if (txtID.Text == "48")
                {
                    txtName1.Text = dal.readDBv3_setting("48", "group1");
                    txtName2.Text = dal.readDBv3_setting("53", "group1");
                    txtName3.Text = dal.readDBv3_setting("59", "group1");
                    txtName4.Text = dal.readDBv3_setting("65", "group1");
                    txtName5.Text = dal.readDBv3_setting("395", "group1");

                    txtValue1.Text = dal.readDBv3_setting("48", "vkey");
                    txtValue2.Text = dal.readDBv3_setting("53", "vkey");
                    txtValue3.Text = dal.readDBv3_setting("59", "vkey");
                    txtValue4.Text = dal.readDBv3_setting("65", "vkey");
                    txtValue5.Text = dal.readDBv3_setting("395", "vkey");
                }
                if (txtID.Text == "49")
                {
                    txtName1.Text = dal.readDBv3_setting("49", "group1");
                    txtName2.Text = dal.readDBv3_setting("55", "group1");
                    txtName3.Text = dal.readDBv3_setting("60", "group1");
                    txtName4.Text = dal.readDBv3_setting("66", "group1");
                    txtName5.Text = dal.readDBv3_setting("396", "group1");

                    txtValue1.Text = dal.readDBv3_setting("49", "vkey");
                    txtValue2.Text = dal.readDBv3_setting("55", "vkey");
                    txtValue3.Text = dal.readDBv3_setting("60", "vkey");
                    txtValue4.Text = dal.readDBv3_setting("66", "vkey");
                    txtValue5.Text = dal.readDBv3_setting("396", "vkey");
                }
                if (txtID.Text == "50")
                {
                    txtName1.Text = dal.readDBv3_setting("50", "group1");
                    txtName2.Text = dal.readDBv3_setting("56", "group1");
                    txtName3.Text = dal.readDBv3_setting("61", "group1");
                    txtName4.Text = dal.readDBv3_setting("67", "group1");
                    txtName5.Text = dal.readDBv3_setting("397", "group1");

                    txtValue1.Text = dal.readDBv3_setting("50", "vkey");
                    txtValue2.Text = dal.readDBv3_setting("56", "vkey");
                    txtValue3.Text = dal.readDBv3_setting("61", "vkey");
                    txtValue4.Text = dal.readDBv3_setting("67", "vkey");
                    txtValue5.Text = dal.readDBv3_setting("397", "vkey");
                }
                if (txtID.Text == "51")
                {
                    txtName1.Text = dal.readDBv3_setting("51", "group1");
                    txtName2.Text = dal.readDBv3_setting("57", "group1");
                    txtName3.Text = dal.readDBv3_setting("62", "group1");
                    txtName4.Text = dal.readDBv3_setting("68", "group1");
                    txtName5.Text = dal.readDBv3_setting("398", "group1");

                    txtValue1.Text = dal.readDBv3_setting("51", "vkey");
                    txtValue2.Text = dal.readDBv3_setting("57", "vkey");
                    txtValue3.Text = dal.readDBv3_setting("62", "vkey");
                    txtValue4.Text = dal.readDBv3_setting("68", "vkey");
                    txtValue5.Text = dal.readDBv3_setting("398", "vkey");
                }
                if (txtID.Text == "52")
                {
                    txtName1.Text = dal.readDBv3_setting("52", "group1");
                    txtName2.Text = dal.readDBv3_setting("58", "group1");
                    txtName3.Text = dal.readDBv3_setting("63", "group1");
                    txtName4.Text = dal.readDBv3_setting("69", "group1");
                    txtName5.Text = dal.readDBv3_setting("399", "group1");

                    txtValue1.Text = dal.readDBv3_setting("52", "vkey");
                    txtValue2.Text = dal.readDBv3_setting("58", "vkey");
                    txtValue3.Text = dal.readDBv3_setting("63", "vkey");
                    txtValue4.Text = dal.readDBv3_setting("69", "vkey");
                    txtValue5.Text = dal.readDBv3_setting("399", "vkey");
                }

                // IDs 500 and 584 each show three plain keys: 500, 582 and 583 for the first, and
                // 584, 585 and 586 for the second.
                if (txtID.Text == "500")
                {
                    txtName1.Text = dal.readDBv3_setting("500", "group1");
                    txtName2.Text = dal.readDBv3_setting("582", "group1");
                    txtName3.Text = dal.readDBv3_setting("583", "group1");
                   
                    txtValue1.Text = dal.readDBv3_setting("500", "vkey");
                    txtValue2.Text = dal.readDBv3_setting("582", "vkey");
                    txtValue3.Text = dal.readDBv3_setting("583", "vkey");
                }

                if (txtID.Text == "584")
                {
                    txtName1.Text = dal.readDBv3_setting("584", "group1");
                    txtName2.Text = dal.readDBv3_setting("585", "group1");
                    txtName3.Text = dal.readDBv3_setting("586", "group1");

                    txtValue1.Text = dal.readDBv3_setting("584", "vkey");
                    txtValue2.Text = dal.readDBv3_setting("585", "vkey");
                    txtValue3.Text = dal.readDBv3_setting("586", "vkey");
                }

                // Key 587 is shown as stored. Keys 588 and 589 are secret and appear by name only,
                // with the "***" placeholder.
                if (txtID.Text == "587")
                {
                    txtName1.Text = dal.readDBv3_setting("587", "group1");
                    txtName2.Text = dal.readDBv3_setting("588", "group1");
                    txtName3.Text = dal.readDBv3_setting("589", "group1");

                    txtValue1.Text = dal.readDBv3_setting("587", "vkey");
                    txtValue2.Text = "***";
                    txtValue3.Text = "***";
                }

                // Button IDs run from 10100 to 13000 in steps of 100, and each owns keys at fixed
                // offsets from it: +1 to +5 in boxes 1 to 5, +6 to +8 in boxes 11 to 13, and +51
                // to +60 in boxes 21 to 30. For 10300 these are keys 10301 to 10305, 10306 to
                // 10308 and 10351 to 10360. The IDs differ by 100 while the offsets stay below
                // 100, so no two Button IDs share a key.
                for (int i = 10100; i <= 13000; i += 100)
                {
                    if (txtID.Text == i.ToString())
                    {
                        txtName1.Text = dal.readDBv3_setting((i + 1).ToString(), "group1");
                        txtName2.Text = dal.readDBv3_setting((i + 2).ToString(), "group1");
                        txtName3.Text = dal.readDBv3_setting((i + 3).ToString(), "group1");
                        txtName4.Text = dal.readDBv3_setting((i + 4).ToString(), "group1");
                        txtName5.Text = dal.readDBv3_setting((i + 5).ToString(), "group1");
                        txtName21.Text = dal.readDBv3_setting((i + 51).ToString(), "group1");
                        txtName22.Text = dal.readDBv3_setting((i + 52).ToString(), "group1");
                        txtName23.Text = dal.readDBv3_setting((i + 53).ToString(), "group1");
                        txtName24.Text = dal.readDBv3_setting((i + 54).ToString(), "group1");
                        txtName25.Text = dal.readDBv3_setting((i + 55).ToString(), "group1");
                        txtName26.Text = dal.readDBv3_setting((i + 56).ToString(), "group1");
                        txtName27.Text = dal.readDBv3_setting((i + 57).ToString(), "group1");
                        txtName28.Text = dal.readDBv3_setting((i + 58).ToString(), "group1");
                        txtName29.Text = dal.readDBv3_setting((i + 59).ToString(), "group1");
                        txtName30.Text = dal.readDBv3_setting((i + 60).ToString(), "group1");
                        // The headers of tabs 27 to 30 take the same group1 text as name boxes 27
                        // to 30, so the tab titles follow the names stored for keys i+57 to i+60.
                        tabitem27.Header = dal.readDBv3_setting((i + 57).ToString(), "group1");
                        tabitem28.Header = dal.readDBv3_setting((i + 58).ToString(), "group1");
                        tabitem29.Header = dal.readDBv3_setting((i + 59).ToString(), "group1");
                        tabitem30.Header = dal.readDBv3_setting((i + 60).ToString(), "group1");
                        // Boxes 11 to 13 hold keys +6 to +8. The three open-file handlers put
                        // picked file paths into exactly these value boxes.
                        txtName11.Text = dal.readDBv3_setting((i + 6).ToString(), "group1");
                        txtName12.Text = dal.readDBv3_setting((i + 7).ToString(), "group1");
                        txtName13.Text = dal.readDBv3_setting((i + 8).ToString(), "group1");

                        // Value boxes are filled in the same key order as the names, so name box n
                        // and value box n always refer to the same key.
                        txtValue1.Text = dal.readDBv3_setting((i + 1).ToString(), "vkey");
                        txtValue2.Text = dal.readDBv3_setting((i + 2).ToString(), "vkey");
                        txtValue3.Text = dal.readDBv3_setting((i + 3).ToString(), "vkey");
                        txtValue4.Text = dal.readDBv3_setting((i + 4).ToString(), "vkey");
                        txtValue5.Text = dal.readDBv3_setting((i + 5).ToString(), "vkey");
                        txtValue21.Text = dal.readDBv3_setting((i + 51).ToString(), "vkey");
                        txtValue22.Text = dal.readDBv3_setting((i + 52).ToString(), "vkey");
                        txtValue23.Text = dal.readDBv3_setting((i + 53).ToString(), "vkey");
                        txtValue24.Text = dal.readDBv3_setting((i + 54).ToString(), "vkey");
                        txtValue25.Text = dal.readDBv3_setting((i + 55).ToString(), "vkey");
                        txtValue26.Text = dal.readDBv3_setting((i + 56).ToString(), "vkey");
                        txtValue27.Text = dal.readDBv3_setting((i + 57).ToString(), "vkey");
                        txtValue28.Text = dal.readDBv3_setting((i + 58).ToString(), "vkey");
                        txtValue29.Text = dal.readDBv3_setting((i + 59).ToString(), "vkey");
                        txtValue30.Text = dal.readDBv3_setting((i + 60).ToString(), "vkey");
                        txtValue11.Text = dal.readDBv3_setting((i + 6).ToString(), "vkey");
                        txtValue12.Text = dal.readDBv3_setting((i + 7).ToString(), "vkey");
                        txtValue13.Text = dal.readDBv3_setting((i + 8).ToString(), "vkey");
                                                                        
                    }
                }
                // The 11 QR IDs, 20100 to 21100, own only keys +1 to +5 and +57. For 20500 these
                // are 20501 to 20505 and 20557; the last is shown in box 27 and also becomes the
                // header of tab 27.
                for (int i = 20100; i <= 21100; i += 100)
                {
                    if (txtID.Text == i.ToString())
                    {
                        txtName1.Text = dal.readDBv3_setting((i + 1).ToString(), "group1");
                        txtName2.Text = dal.readDBv3_setting((i + 2).ToString(), "group1");
                        txtName3.Text = dal.readDBv3_setting((i + 3).ToString(), "group1");
                        txtName4.Text = dal.readDBv3_setting((i + 4).ToString(), "group1");
                        txtName5.Text = dal.readDBv3_setting((i + 5).ToString(), "group1");
                        txtName27.Text = dal.readDBv3_setting((i + 57).ToString(), "group1");
                        tabitem27.Header = dal.readDBv3_setting((i + 57).ToString(), "group1");
                       

                        txtValue1.Text = dal.readDBv3_setting((i + 1).ToString(), "vkey");
                        txtValue2.Text = dal.readDBv3_setting((i + 2).ToString(), "vkey");
                        txtValue3.Text = dal.readDBv3_setting((i + 3).ToString(), "vkey");
                        txtValue4.Text = dal.readDBv3_setting((i + 4).ToString(), "vkey");
                        txtValue5.Text = dal.readDBv3_setting((i + 5).ToString(), "vkey");
                        txtValue27.Text = dal.readDBv3_setting((i + 57).ToString(), "vkey");
                        
                    }
                }
                // Text IDs 30100 to 33000 own keys +1 to +9 in boxes 1 to 9, plus +53 and +57 in
                // boxes 23 and 27. The names of those last two also become the headers of tabs 23
                // and 27. For 30200 the keys are 30201 to 30209, 30253 and 30257.
                for (int i = 30100; i <= 33000; i += 100)
                {
                    if (txtID.Text == i.ToString())
                    {
                        txtName1.Text = dal.readDBv3_setting((i + 1).ToString(), "group1");
                        txtName2.Text = dal.readDBv3_setting((i + 2).ToString(), "group1");
                        txtName3.Text = dal.readDBv3_setting((i + 3).ToString(), "group1");
                        txtName4.Text = dal.readDBv3_setting((i + 4).ToString(), "group1");
                        txtName5.Text = dal.readDBv3_setting((i + 5).ToString(), "group1");
                        txtName6.Text = dal.readDBv3_setting((i + 6).ToString(), "group1");
                        txtName7.Text = dal.readDBv3_setting((i + 7).ToString(), "group1");
                        txtName8.Text = dal.readDBv3_setting((i + 8).ToString(), "group1");
                        txtName9.Text = dal.readDBv3_setting((i + 9).ToString(), "group1");
                        txtName23.Text = dal.readDBv3_setting((i + 53).ToString(), "group1");
                        tabitem23.Header = dal.readDBv3_setting((i + 53).ToString(), "group1");
                        txtName27.Text = dal.readDBv3_setting((i + 57).ToString(), "group1");
                        tabitem27.Header = dal.readDBv3_setting((i + 57).ToString(), "group1");
                         
                        txtValue1.Text = dal.readDBv3_setting((i + 1).ToString(), "vkey");
                        txtValue2.Text = dal.readDBv3_setting((i + 2).ToString(), "vkey");
                        txtValue3.Text = dal.readDBv3_setting((i + 3).ToString(), "vkey");
                        txtValue4.Text = dal.readDBv3_setting((i + 4).ToString(), "vkey");
                        txtValue5.Text = dal.readDBv3_setting((i + 5).ToString(), "vkey");
                        txtValue6.Text = dal.readDBv3_setting((i + 6).ToString(), "vkey");
                        txtValue7.Text = dal.readDBv3_setting((i + 7).ToString(), "vkey");
                        txtValue8.Text = dal.readDBv3_setting((i + 8).ToString(), "vkey");
                        txtValue9.Text = dal.readDBv3_setting((i + 9).ToString(), "vkey");
                        txtValue23.Text = dal.readDBv3_setting((i + 53).ToString(), "vkey");
                        txtValue27.Text = dal.readDBv3_setting((i + 57).ToString(), "vkey");
                    }
                }
                // The eight textbox IDs, 40100 to 40800, use the same offsets as the Text range,
                // except that 40100 skips key +6. For that ID box 6 stays blank, and key 40106 is
                // neither read here nor written on save.
                for (int i = 40100; i <= 40800; i += 100)
                {
                    if (txtID.Text == i.ToString())
                    {
                        txtName1.Text = dal.readDBv3_setting((i + 1).ToString(), "group1");
                        txtName2.Text = dal.readDBv3_setting((i + 2).ToString(), "group1");
                        txtName3.Text = dal.readDBv3_setting((i + 3).ToString(), "group1");
                        txtName4.Text = dal.readDBv3_setting((i + 4).ToString(), "group1");
                        txtName5.Text = dal.readDBv3_setting((i + 5).ToString(), "group1");
                        if (i != 40100)
                            txtName6.Text = dal.readDBv3_setting((i + 6).ToString(), "group1");
                        txtName7.Text = dal.readDBv3_setting((i + 7).ToString(), "group1");
                        txtName8.Text = dal.readDBv3_setting((i + 8).ToString(), "group1");
                        txtName9.Text = dal.readDBv3_setting((i + 9).ToString(), "group1");
                        txtName23.Text = dal.readDBv3_setting((i + 53).ToString(), "group1");
                        tabitem23.Header = dal.readDBv3_setting((i + 53).ToString(), "group1");
                        txtName27.Text = dal.readDBv3_setting((i + 57).ToString(), "group1");
                        tabitem27.Header = dal.readDBv3_setting((i + 57).ToString(), "group1");

                        txtValue1.Text = dal.readDBv3_setting((i + 1).ToString(), "vkey");
                        txtValue2.Text = dal.readDBv3_setting((i + 2).ToString(), "vkey");
                        txtValue3.Text = dal.readDBv3_setting((i + 3).ToString(), "vkey");
                        txtValue4.Text = dal.readDBv3_setting((i + 4).ToString(), "vkey");
                        txtValue5.Text = dal.readDBv3_setting((i + 5).ToString(), "vkey");
                        if (i != 40100)
                            txtValue6.Text = dal.readDBv3_setting((i + 6).ToString(), "vkey");
                        txtValue7.Text = dal.readDBv3_setting((i + 7).ToString(), "vkey");
                        txtValue8.Text = dal.readDBv3_setting((i + 8).ToString(), "vkey");
                        txtValue9.Text = dal.readDBv3_setting((i + 9).ToString(), "vkey");
                        txtValue23.Text = dal.readDBv3_setting((i + 53).ToString(), "vkey");
                        txtValue27.Text = dal.readDBv3_setting((i + 57).ToString(), "vkey");
                    }
                }

                // IDs 550, 576 and 577 each show one key, read under its own ID, in box 1.
                if (txtID.Text == "550")
                {
                    txtName1.Text = dal.readDBv3_setting("550", "group1");


                    txtValue1.Text = dal.readDBv3_setting("550", "vkey");
                }
                if (txtID.Text == "576")
                {
                    txtName1.Text = dal.readDBv3_setting("576", "group1");

                    txtValue1.Text = dal.readDBv3_setting("576", "vkey");
                }
                if (txtID.Text == "577")
                {
                    txtName1.Text = dal.readDBv3_setting("577", "group1");

                    txtValue1.Text = dal.readDBv3_setting("577", "vkey");
                }
                // The single-key IDs that the control panel and the previews open.
                if (Array.IndexOf(singleKeyIDs, txtID.Text) >= 0)
                {
                    // The typed text itself is the key, so that one ID's group1 and vkey entries
                    // land in name box 1 and value box 1.
                    txtName1.Text = dal.readDBv3_setting(txtID.Text, "group1");
                    txtValue1.Text = dal.readDBv3_setting(txtID.Text, "vkey");
                }
            }
            catch (Exception ex)
            {
                // ex.ToString() shows the exception type, message and stack trace; the method
                // returns normally once the box is closed.
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Writes the boxes back for the ID in txtID, using the same ID matching and key lists as
        /// checkSetting. Only the range IDs also write name boxes, through
        /// updateDBv3_setting_group1; for fixed IDs the name boxes are read but never saved. The
        /// boxes are written as they stand, so changing txtID and saving without pressing Read
        /// writes the old boxes to the new ID's keys. Keys are written one at a time, so an
        /// exception part way keeps the earlier writes and skips the rest.
        /// </summary>
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Clears yellow marks left by earlier checks, so only a problem found during this
                // save stays highlighted.
                txtValue1.Background = Brushes.White;
                txtValue2.Background = Brushes.White;
                txtValue3.Background = Brushes.White;
                txtValue4.Background = Brushes.White;
                txtValue5.Background = Brushes.White;
                txtValue6.Background = Brushes.White;
                txtValue7.Background = Brushes.White;
                txtValue8.Background = Brushes.White;
                txtValue9.Background = Brushes.White;
                txtValue10.Background = Brushes.White;
                txtValue11.Background = Brushes.White;
                txtValue12.Background = Brushes.White;
                txtValue13.Background = Brushes.White;
                txtValue21.Background = Brushes.White;
                txtValue22.Background = Brushes.White;
                txtValue23.Background = Brushes.White;
                txtValue24.Background = Brushes.White;
                txtValue25.Background = Brushes.White;
                txtValue26.Background = Brushes.White;
                txtValue27.Background = Brushes.White;
                txtValue28.Background = Brushes.White;
                txtValue29.Background = Brushes.White;
                txtValue30.Background = Brushes.White;

                if (txtID.Text == "1")
                {
                    // Key 20 is saved as typed. Keys 1 and 8 are passed through ProtectA from
                    // the text the boxes hold; a box still showing the "***" placeholder keeps
                    // the stored value.
                    dal.updateDBv3_setting("20", txtValue1.Text);
                    // ProtectA output differs on every call because of its random digits, so
                    // saving the same secret twice stores two different strings.
                    if (txtValue2.Text != "***") dal.updateDBv3_setting("1", ProtectA(txtValue2.Text));
                    if (txtValue3.Text != "***") dal.updateDBv3_setting("8", ProtectA(txtValue3.Text));
                }
                if (txtID.Text == "9")
                {
                    // Key 21 is written as typed. Keys 9, 10 and 11 follow the same placeholder
                    // rule as ID 1.
                    dal.updateDBv3_setting("21", txtValue1.Text);
                    if (txtValue2.Text != "***") dal.updateDBv3_setting("9", ProtectA(txtValue2.Text));
                    if (txtValue3.Text != "***") dal.updateDBv3_setting("10", ProtectA(txtValue3.Text));
                    if (txtValue4.Text != "***") dal.updateDBv3_setting("11", ProtectA(txtValue4.Text));
                }
                if (txtID.Text == "12")
                {
                    // Both keys are written as plain text, in the same boxes checkSetting filled.
                    dal.updateDBv3_setting("12", txtValue1.Text);
                    dal.updateDBv3_setting("581", txtValue2.Text);
                }
                if (txtID.Text == "15")
                {
                    // Key 19 is written as typed. Keys 15, 16, 17, 18 and 127 get a new protected
                    // value only when their box no longer shows "***". A cleared box is not "***",
                    // so clearing one stores the protected form of an empty string.
                    dal.updateDBv3_setting("19", txtValue1.Text);
                    if (txtValue2.Text != "***") dal.updateDBv3_setting("15", ProtectA(txtValue2.Text));
                    if (txtValue3.Text != "***") dal.updateDBv3_setting("16", ProtectA(txtValue3.Text));
                    if (txtValue4.Text != "***") dal.updateDBv3_setting("17", ProtectA(txtValue4.Text));
                    if (txtValue5.Text != "***") dal.updateDBv3_setting("18", ProtectA(txtValue5.Text));
                    if (txtValue6.Text != "***") dal.updateDBv3_setting("127", ProtectA(txtValue6.Text));
                }
                if (txtID.Text == "22")
                {
                    // Writes the same five keys, in the same order as the read branch for 22, from
                    // boxes 1 to 5 as plain text.
                    dal.updateDBv3_setting("22", txtValue1.Text);
                    dal.updateDBv3_setting("36", txtValue2.Text);
                    dal.updateDBv3_setting("28", txtValue3.Text);
                    dal.updateDBv3_setting("42", txtValue4.Text);
                    dal.updateDBv3_setting("389", txtValue5.Text);
                }
                if (txtID.Text == "23")
                {
                    dal.updateDBv3_setting("23", txtValue1.Text);
                    dal.updateDBv3_setting("37", txtValue2.Text);
                    dal.updateDBv3_setting("29", txtValue3.Text);
                    dal.updateDBv3_setting("43", txtValue4.Text);
                    dal.updateDBv3_setting("390", txtValue5.Text);
                }
                if (txtID.Text == "25")
                {
                    dal.updateDBv3_setting("25", txtValue1.Text);
                    dal.updateDBv3_setting("38", txtValue2.Text);
                    dal.updateDBv3_setting("30", txtValue3.Text);
                    dal.updateDBv3_setting("45", txtValue4.Text);
                    dal.updateDBv3_setting("391", txtValue5.Text);
                }
                if (txtID.Text == "26")
                {
                    dal.updateDBv3_setting("26", txtValue1.Text);
                    dal.updateDBv3_setting("39", txtValue2.Text);
                    dal.updateDBv3_setting("31", txtValue3.Text);
                    dal.updateDBv3_setting("46", txtValue4.Text);
                    dal.updateDBv3_setting("392", txtValue5.Text);
                }
                if (txtID.Text == "27")
                {
                    dal.updateDBv3_setting("27", txtValue1.Text);
                    dal.updateDBv3_setting("41", txtValue2.Text);
                    dal.updateDBv3_setting("32", txtValue3.Text);
                    dal.updateDBv3_setting("47", txtValue4.Text);
                    dal.updateDBv3_setting("393", txtValue5.Text);
                }
                if (txtID.Text == "48")
                {
                    dal.updateDBv3_setting("48", txtValue1.Text);
                    dal.updateDBv3_setting("53", txtValue2.Text);
                    dal.updateDBv3_setting("59", txtValue3.Text);
                    dal.updateDBv3_setting("65", txtValue4.Text);
                    // Key 395 is written only when check5isMax passes, that is, when box 5 parses
                    // as an int no greater than 100. With 80 the key is written; with 150 the box
                    // turns yellow and the key keeps its old value. Text that is not an integer
                    // makes int.Parse throw into the catch below, and keys 48, 53, 59 and 65 have
                    // already been written by then.
                    if (check5isMax()) dal.updateDBv3_setting("395", txtValue5.Text);
                }
                if (txtID.Text == "49")
                {
                    dal.updateDBv3_setting("49", txtValue1.Text);
                    dal.updateDBv3_setting("55", txtValue2.Text);
                    dal.updateDBv3_setting("60", txtValue3.Text);
                    dal.updateDBv3_setting("66", txtValue4.Text);
                    // For IDs 49 to 52, box 5 is written with no limit check.
                    dal.updateDBv3_setting("396", txtValue5.Text);
                }
                if (txtID.Text == "50")
                {
                    dal.updateDBv3_setting("50", txtValue1.Text);
                    dal.updateDBv3_setting("56", txtValue2.Text);
                    dal.updateDBv3_setting("61", txtValue3.Text);
                    dal.updateDBv3_setting("67", txtValue4.Text);
                    dal.updateDBv3_setting("397", txtValue5.Text);
                }
                if (txtID.Text == "51")
                {
                    dal.updateDBv3_setting("51", txtValue1.Text);
                    dal.updateDBv3_setting("57", txtValue2.Text);
                    dal.updateDBv3_setting("62", txtValue3.Text);
                    dal.updateDBv3_setting("68", txtValue4.Text);
                    dal.updateDBv3_setting("398", txtValue5.Text);
                }
                if (txtID.Text == "52")
                {
                    dal.updateDBv3_setting("52", txtValue1.Text);
                    dal.updateDBv3_setting("58", txtValue2.Text);
                    dal.updateDBv3_setting("63", txtValue3.Text);
                    dal.updateDBv3_setting("69", txtValue4.Text);
                    dal.updateDBv3_setting("399", txtValue5.Text);
                }

                if (txtID.Text == "500")
                {
                    // IDs 500 and 584 save their three keys exactly as typed.
                    dal.updateDBv3_setting("500", txtValue1.Text);                   
                    dal.updateDBv3_setting("582", txtValue2.Text);
                    dal.updateDBv3_setting("583", txtValue3.Text);
                }

                if (txtID.Text == "584")
                {
                    dal.updateDBv3_setting("584", txtValue1.Text);
                    dal.updateDBv3_setting("585", txtValue2.Text);
                    dal.updateDBv3_setting("586", txtValue3.Text);
                }

                if (txtID.Text == "587")
                {
                    // Key 587 is written as typed. Keys 588 and 589 go through ProtectA only when
                    // their box has been changed from "***".
                    dal.updateDBv3_setting("587", txtValue1.Text);
                    if (txtValue2.Text != "***") dal.updateDBv3_setting("588", ProtectA(txtValue2.Text));
                    if (txtValue3.Text != "***") dal.updateDBv3_setting("589", ProtectA(txtValue3.Text));
                }

                // Writes the same offsets the read loop fills. Values go first (+1 to +5, +51 to
                // +60, then +6 to +8), then the group1 entries of the same keys from the name
                // boxes, so editing a name box renames that key.
                for (int i = 10100; i <= 13000; i += 100)
                {
                    if (txtID.Text == i.ToString())
                    {
                        dal.updateDBv3_setting((i + 1).ToString(), txtValue1.Text);
                        dal.updateDBv3_setting((i + 2).ToString(), txtValue2.Text);
                        dal.updateDBv3_setting((i + 3).ToString(), txtValue3.Text);
                        dal.updateDBv3_setting((i + 4).ToString(), txtValue4.Text);
                        dal.updateDBv3_setting((i + 5).ToString(), txtValue5.Text);
                        // The message only warns about an empty box 21; the write of that empty
                        // text to key i+51 still follows on the next line.
                        if (String.IsNullOrEmpty(txtValue21.Text)) MessageBox.Show("不可留空");
                        dal.updateDBv3_setting((i + 51).ToString(), txtValue21.Text);
                        dal.updateDBv3_setting((i + 52).ToString(), txtValue22.Text);
                        dal.updateDBv3_setting((i + 53).ToString(), txtValue23.Text);
                        dal.updateDBv3_setting((i + 54).ToString(), txtValue24.Text);
                        dal.updateDBv3_setting((i + 55).ToString(), txtValue25.Text);
                        dal.updateDBv3_setting((i + 56).ToString(), txtValue26.Text);
                        dal.updateDBv3_setting((i + 57).ToString(), txtValue27.Text);
                        dal.updateDBv3_setting((i + 58).ToString(), txtValue28.Text);
                        dal.updateDBv3_setting((i + 59).ToString(), txtValue29.Text);
                        dal.updateDBv3_setting((i + 60).ToString(), txtValue30.Text);
                        dal.updateDBv3_setting((i + 6).ToString(), txtValue11.Text);
                        dal.updateDBv3_setting((i + 7).ToString(), txtValue12.Text);
                        dal.updateDBv3_setting((i + 8).ToString(), txtValue13.Text);


                        // Name boxes are written only after every value, so a failure during the
                        // value writes leaves all names unchanged.
                        dal.updateDBv3_setting_group1((i + 1).ToString(), txtName1.Text);
                        dal.updateDBv3_setting_group1((i + 2).ToString(), txtName2.Text);
                        dal.updateDBv3_setting_group1((i + 3).ToString(), txtName3.Text);
                        dal.updateDBv3_setting_group1((i + 4).ToString(), txtName4.Text);
                        dal.updateDBv3_setting_group1((i + 5).ToString(), txtName5.Text);
                        dal.updateDBv3_setting_group1((i + 51).ToString(), txtName21.Text);
                        dal.updateDBv3_setting_group1((i + 52).ToString(), txtName22.Text);
                        dal.updateDBv3_setting_group1((i + 53).ToString(), txtName23.Text);
                        dal.updateDBv3_setting_group1((i + 54).ToString(), txtName24.Text);
                        dal.updateDBv3_setting_group1((i + 55).ToString(), txtName25.Text);
                        dal.updateDBv3_setting_group1((i + 56).ToString(), txtName26.Text);
                        dal.updateDBv3_setting_group1((i + 57).ToString(), txtName27.Text);
                        dal.updateDBv3_setting_group1((i + 58).ToString(), txtName28.Text);
                        dal.updateDBv3_setting_group1((i + 59).ToString(), txtName29.Text);
                        dal.updateDBv3_setting_group1((i + 60).ToString(), txtName30.Text);
                        dal.updateDBv3_setting_group1((i + 6).ToString(), txtName11.Text);
                        dal.updateDBv3_setting_group1((i + 7).ToString(), txtName12.Text);
                        dal.updateDBv3_setting_group1((i + 8).ToString(), txtName13.Text);
                    }
                }

                // QR IDs write keys +1 to +5 and +57, values first and then names, mirroring the
                // read loop.
                for (int i = 20100; i <= 21100; i += 100)
                {
                    if (txtID.Text == i.ToString())
                    {
                        dal.updateDBv3_setting((i + 1).ToString(), txtValue1.Text);
                        dal.updateDBv3_setting((i + 2).ToString(), txtValue2.Text);
                        dal.updateDBv3_setting((i + 3).ToString(), txtValue3.Text);
                        dal.updateDBv3_setting((i + 4).ToString(), txtValue4.Text);
                        dal.updateDBv3_setting((i + 5).ToString(), txtValue5.Text);
                        dal.updateDBv3_setting((i + 57).ToString(), txtValue27.Text);


                        dal.updateDBv3_setting_group1((i + 1).ToString(), txtName1.Text);
                        dal.updateDBv3_setting_group1((i + 2).ToString(), txtName2.Text);
                        dal.updateDBv3_setting_group1((i + 3).ToString(), txtName3.Text);
                        dal.updateDBv3_setting_group1((i + 4).ToString(), txtName4.Text);
                        dal.updateDBv3_setting_group1((i + 5).ToString(), txtName5.Text);
                        dal.updateDBv3_setting_group1((i + 57).ToString(), txtName27.Text);
                        
                    }
                }
                // Text IDs write keys +1 to +9, +53 and +57, values first and then names. For
                // 30200 the keys are 30201 to 30209, 30253 and 30257.
                for (int i = 30100; i <= 33000; i += 100)
                {
                    if (txtID.Text == i.ToString())
                    {
                        dal.updateDBv3_setting((i + 1).ToString(), txtValue1.Text);
                        dal.updateDBv3_setting((i + 2).ToString(), txtValue2.Text);
                        dal.updateDBv3_setting((i + 3).ToString(), txtValue3.Text);
                        dal.updateDBv3_setting((i + 4).ToString(), txtValue4.Text);
                        dal.updateDBv3_setting((i + 5).ToString(), txtValue5.Text);
                        dal.updateDBv3_setting((i + 6).ToString(), txtValue6.Text);
                        dal.updateDBv3_setting((i + 7).ToString(), txtValue7.Text);
                        dal.updateDBv3_setting((i + 8).ToString(), txtValue8.Text);
                        dal.updateDBv3_setting((i + 9).ToString(), txtValue9.Text);
                        dal.updateDBv3_setting((i + 53).ToString(), txtValue23.Text);
                        dal.updateDBv3_setting((i + 57).ToString(), txtValue27.Text);


                        dal.updateDBv3_setting_group1((i + 1).ToString(), txtName1.Text);
                        dal.updateDBv3_setting_group1((i + 2).ToString(), txtName2.Text);
                        dal.updateDBv3_setting_group1((i + 3).ToString(), txtName3.Text);
                        dal.updateDBv3_setting_group1((i + 4).ToString(), txtName4.Text);
                        dal.updateDBv3_setting_group1((i + 5).ToString(), txtName5.Text);
                        dal.updateDBv3_setting_group1((i + 6).ToString(), txtName6.Text);
                        dal.updateDBv3_setting_group1((i + 7).ToString(), txtName7.Text);
                        dal.updateDBv3_setting_group1((i + 8).ToString(), txtName8.Text);
                        dal.updateDBv3_setting_group1((i + 9).ToString(), txtName9.Text);
                        dal.updateDBv3_setting_group1((i + 53).ToString(), txtName23.Text);
                        dal.updateDBv3_setting_group1((i + 57).ToString(), txtName27.Text);
                        
                    }
                }
                for (int i = 40100; i <= 40800; i += 100)
                {
                    if (txtID.Text == i.ToString())
                    {
                        dal.updateDBv3_setting((i + 1).ToString(), txtValue1.Text);
                        dal.updateDBv3_setting((i + 2).ToString(), txtValue2.Text);
                        dal.updateDBv3_setting((i + 3).ToString(), txtValue3.Text);
                        dal.updateDBv3_setting((i + 4).ToString(), txtValue4.Text);
                        dal.updateDBv3_setting((i + 5).ToString(), txtValue5.Text);
                        // 40100 skips key 40106 here too, matching the read, so box 6 is never
                        // saved for that ID.
                        if (i != 40100)
                            dal.updateDBv3_setting((i + 6).ToString(), txtValue6.Text);
                        dal.updateDBv3_setting((i + 7).ToString(), txtValue7.Text);
                        dal.updateDBv3_setting((i + 8).ToString(), txtValue8.Text);
                        dal.updateDBv3_setting((i + 9).ToString(), txtValue9.Text);
                        dal.updateDBv3_setting((i + 53).ToString(), txtValue23.Text);
                        dal.updateDBv3_setting((i + 57).ToString(), txtValue27.Text);

                        dal.updateDBv3_setting_group1((i + 1).ToString(), txtName1.Text);
                        dal.updateDBv3_setting_group1((i + 2).ToString(), txtName2.Text);
                        dal.updateDBv3_setting_group1((i + 3).ToString(), txtName3.Text);
                        dal.updateDBv3_setting_group1((i + 4).ToString(), txtName4.Text);
                        dal.updateDBv3_setting_group1((i + 5).ToString(), txtName5.Text);
                        if (i != 40100)
                            dal.updateDBv3_setting_group1((i + 6).ToString(), txtName6.Text);
                        dal.updateDBv3_setting_group1((i + 7).ToString(), txtName7.Text);
                        dal.updateDBv3_setting_group1((i + 8).ToString(), txtName8.Text);
                        dal.updateDBv3_setting_group1((i + 9).ToString(), txtName9.Text);
                        dal.updateDBv3_setting_group1((i + 53).ToString(), txtName23.Text);
                        dal.updateDBv3_setting_group1((i + 57).ToString(), txtName27.Text);
                    }
                }

                // These single keys are written as values only; their name boxes are never saved.
                if (txtID.Text == "550")
                {
                    dal.updateDBv3_setting("550", txtValue1.Text);
                }
                if (txtID.Text == "576")
                {
                    dal.updateDBv3_setting("576", txtValue1.Text);
                }
                if (txtID.Text == "577")
                {
                    dal.updateDBv3_setting("577", txtValue1.Text);
                }
                // Uses the typed ID itself as the key, just as the read does.
                if (Array.IndexOf(singleKeyIDs, txtID.Text) >= 0)
                {
                    dal.updateDBv3_setting(txtID.Text, txtValue1.Text);
                }
            }
            catch (Exception ex)
            {
                // Writes that finished before the exception stay in place; the message shows the
                // full exception text.
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Reloads the boxes for whatever is in txtID. This discards unsaved edits and puts "***"
        /// back into the secret boxes.
        /// </summary>
        private void btnRead_Click(object sender, RoutedEventArgs e)
        {
            checkSetting(SettingTable);
        }

        /// <summary>
        /// Puts the chosen image path into value box 11 only; the file itself is not opened, and
        /// cancelling leaves the box as it was. The path reaches the store only when Save runs for
        /// a Button ID, which writes box 11 to key i+6.
        /// </summary>
        private void btnOpenFile_Click(object sender, RoutedEventArgs e)
        {
            var imgPath = string.Empty;
            using (System.Windows.Forms.OpenFileDialog ofd = new System.Windows.Forms.OpenFileDialog())
            {
                // The dialog starts at the root of drive C, and RestoreDirectory makes it restore
                // the process's current directory after it closes.
                ofd.InitialDirectory = @"c:\";
                ofd.Filter = "Image Files(*.BMP;*.JPG;*.GIF,*.PNG)|*.BMP;*.JPG;*.GIF;*.PNG";
                ofd.FilterIndex = 2;
                ofd.RestoreDirectory = true;
                if (ofd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    imgPath = ofd.FileName;                    
                    txtValue11.Text = imgPath;
                }
            }
        }
        /// <summary>
        /// Same as btnOpenFile_Click, but for value box 12, which the Button save writes to key
        /// i+7.
        /// </summary>
        private void btnOpenFile2_Click(object sender, RoutedEventArgs e)
        {
            var imgPath = string.Empty;
            using (System.Windows.Forms.OpenFileDialog ofd = new System.Windows.Forms.OpenFileDialog())
            {
                ofd.InitialDirectory = @"c:\";
                ofd.Filter = "Image Files(*.BMP;*.JPG;*.GIF,*.PNG)|*.BMP;*.JPG;*.GIF;*.PNG";
                ofd.FilterIndex = 2;
                ofd.RestoreDirectory = true;
                if (ofd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    imgPath = ofd.FileName;
                    txtValue12.Text = imgPath;
                }
            }
        }
        /// <summary>
        /// Same as btnOpenFile_Click, but for value box 13, which the Button save writes to key
        /// i+8.
        /// </summary>
        private void btnOpenFile3_Click(object sender, RoutedEventArgs e)
        {
            var imgPath = string.Empty;
            using (System.Windows.Forms.OpenFileDialog ofd = new System.Windows.Forms.OpenFileDialog())
            {
                ofd.InitialDirectory = @"c:\";
                ofd.Filter = "Image Files(*.BMP;*.JPG;*.GIF,*.PNG)|*.BMP;*.JPG;*.GIF;*.PNG";
                ofd.FilterIndex = 2;
                ofd.RestoreDirectory = true;
                if (ofd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    imgPath = ofd.FileName;
                    txtValue13.Text = imgPath;
                }
            }
        }

        /// <summary>
        /// Closes the window without saving, so any edits not yet saved are dropped.
        /// </summary>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Encrypts str with Windows DPAPI for the current user, using the assembly's full name as
        /// extra entropy, and returns Base64 text with two random digits mixed in. Only the same
        /// Windows user can reverse it. The full name includes the assembly version, so a value
        /// protected by one build will not unprotect under a build with another version. str is
        /// encoded as ASCII, so any non-ASCII character becomes '?' before encryption.
        /// </summary>
        public static string ProtectA(string str)
        {
            System.Random random = new Random();
            Byte[] clearBytes = Encoding.ASCII.GetBytes(Assembly.GetExecutingAssembly().FullName);
            Byte[] encryptedBytes = Encoding.ASCII.GetBytes(str);
            // CurrentUser scope ties the bytes to the Windows account running the program; Base64
            // turns them into text that can be stored as a setting value.
            string encryptStr = Convert.ToBase64String(ProtectedData.Protect(encryptedBytes, clearBytes, DataProtectionScope.CurrentUser));
            // Random.Next(1, 9) returns 1 to 8, so each inserted character is a digit from 1 to 8.
            // The first digit goes in at index 9, then a second at index 6, which pushes the first
            // to index 10. For Base64 ABCDEFGHIJKL with digits 3 and then 5, the steps give
            // ABCDEFGHI3JKL and then ABCDEF5GHI3JKL.
            string x = random.Next(1, 9).ToString();
            encryptStr = encryptStr.Insert(9, x);
            x = random.Next(1, 9).ToString();
            encryptStr = encryptStr.Insert(6, x);
            return encryptStr;
        }
        /// <summary>
        /// Reverses ProtectA: it drops the two inserted digits, decodes the Base64, and unprotects
        /// with the same entropy and scope. str must be at least 11 characters long, or a Remove
        /// call throws ArgumentOutOfRangeException. Text not produced by ProtectA for this user and
        /// assembly makes FromBase64String or Unprotect throw, and this method catches nothing.
        /// </summary>
        public static string UnprotectA(string str)
        {
            // Index 6 goes first; the digit inserted at 9 then sits at 10 and moves back to 9.
            str = str.Remove(6, 1);
            str = str.Remove(9, 1);
            Byte[] encryptedBytes = Convert.FromBase64String(str);
            Byte[] clearBytes = Encoding.ASCII.GetBytes(Assembly.GetExecutingAssembly().FullName);
            // ASCII decoding mirrors the ASCII encoding in ProtectA, so any '?' produced there
            // comes back as '?'.
            string clearStr = Encoding.ASCII.GetString(ProtectedData.Unprotect(encryptedBytes, clearBytes, DataProtectionScope.CurrentUser));
            return clearStr;
        }
        /// <summary>
        /// Marks box 1 yellow and shows a message when its text does not parse as a double under
        /// the current culture; empty text fails too. It returns nothing, so a caller cannot tell
        /// whether the check passed. btnSave_Click resets the colour at its start.
        /// </summary>
        public void check1isDouble()
        {
            if (!Double.TryParse(txtValue1.Text, out _))
            {
                txtValue1.Background = Brushes.Yellow;
                MessageBox.Show("請輸入數字");
            }
        }
        /// <summary>
        /// check2isDouble through check10isDouble repeat the same check, each for its own value
        /// box.
        /// </summary>
        public void check2isDouble()
        {
            if (!Double.TryParse(txtValue2.Text, out _))
            {
                txtValue2.Background = Brushes.Yellow;
                MessageBox.Show("請輸入數字");
            }
        }
        public void check3isDouble()
        {
            if (!Double.TryParse(txtValue3.Text, out _))
            {
                txtValue3.Background = Brushes.Yellow;
                MessageBox.Show("請輸入數字");
            }
        }
        public void check4isDouble()
        {
            if (!Double.TryParse(txtValue4.Text, out _))
            {
                txtValue4.Background = Brushes.Yellow;
                MessageBox.Show("請輸入數字");
            }
        }
        public void check5isDouble()
        {
            if (!Double.TryParse(txtValue5.Text, out _))
            {
                txtValue5.Background = Brushes.Yellow;
                MessageBox.Show("請輸入數字");
            }
        }
        public void check6isDouble()
        {
            if (!Double.TryParse(txtValue6.Text, out _))
            {
                txtValue6.Background = Brushes.Yellow;
                MessageBox.Show("請輸入數字");
            }
        }
        public void check7isDouble()
        {
            if (!Double.TryParse(txtValue7.Text, out _))
            {
                txtValue7.Background = Brushes.Yellow;
                MessageBox.Show("請輸入數字");
            }
        }
        public void check8isDouble()
        {
            if (!Double.TryParse(txtValue8.Text, out _))
            {
                txtValue8.Background = Brushes.Yellow;
                MessageBox.Show("請輸入數字");
            }
        }
        public void check9isDouble()
        {
            if (!Double.TryParse(txtValue9.Text, out _))
            {
                txtValue9.Background = Brushes.Yellow;
                MessageBox.Show("請輸入數字");
            }
        }
        public void check10isDouble()
        {
            if (!Double.TryParse(txtValue10.Text, out _))
            {
                txtValue10.Background = Brushes.Yellow;
                MessageBox.Show("請輸入數字");
            }
        }
        /// <summary>
        /// int.Parse throws FormatException on empty or non-integer text such as "12.5", and
        /// OverflowException beyond the int range, so callers need a catch. 100 passes; 101 turns
        /// the box yellow and shows the message; negative numbers pass.
        /// </summary>
        public void check1isMax()
        {
            var value = int.Parse(txtValue1.Text);
            if (value > 100)
            {
                txtValue1.Background = Brushes.Yellow;
                MessageBox.Show("請輸入小於100");
            }
        }
        /// <summary>
        /// check2isMax through check10isMax, apart from check5isMax, repeat this check for their
        /// own boxes and return nothing.
        /// </summary>
        public void check2isMax()
        {
            var value = int.Parse(txtValue2.Text);
            if (value > 100)
            {
                txtValue2.Background = Brushes.Yellow;
                MessageBox.Show("請輸入小於100");
            }
        }
        public void check3isMax()
        {
            var value = int.Parse(txtValue3.Text);
            if (value > 100)
            {
                txtValue3.Background = Brushes.Yellow;
                MessageBox.Show("請輸入小於100");
            }
        }
        public void check4isMax()
        {
            var value = int.Parse(txtValue4.Text);
            if (value > 100)
            {
                txtValue4.Background = Brushes.Yellow;
                MessageBox.Show("請輸入小於100");
            }
        }
        /// <summary>
        /// The only max check that returns a result: true for any int up to 100, such as 100 or -5,
        /// and false after marking box 5 yellow for 101 or more. btnSave_Click uses it to decide
        /// whether key 395 is written for ID 48.
        /// </summary>
        public bool check5isMax()
        {
            var value = int.Parse(txtValue5.Text);
            if (value > 100)
            {
                txtValue5.Background = Brushes.Yellow;
                MessageBox.Show("請輸入小於100");
                return false;
            } else return true;
        }
        public void check6isMax()
        {
            var value = int.Parse(txtValue6.Text);
            if (value > 100)
            {
                txtValue6.Background = Brushes.Yellow;
                MessageBox.Show("請輸入小於100");
            }
        }
        public void check7isMax()
        {
            var value = int.Parse(txtValue7.Text);
            if (value > 100)
            {
                txtValue7.Background = Brushes.Yellow;
                MessageBox.Show("請輸入小於100");
            }
        }
        public void check8isMax()
        {
            var value = int.Parse(txtValue8.Text);
            if (value > 100)
            {
                txtValue8.Background = Brushes.Yellow;
                MessageBox.Show("請輸入小於100");
            }
        }
        public void check9isMax()
        {
            var value = int.Parse(txtValue9.Text);
            if (value > 100)
            {
                txtValue9.Background = Brushes.Yellow;
                MessageBox.Show("請輸入小於100");
            }
        }
        public void check10isMax()
        {
            var value = int.Parse(txtValue10.Text);
            if (value > 100)
            {
                txtValue10.Background = Brushes.Yellow;
                MessageBox.Show("請輸入小於100");
            }
        }
        /// <summary>
        /// Turns the chosen label into its ID, writes it to txtID and loads it at once. Labels are
        /// matched by exact text, so every label added in CBfrmMyIDadd needs a matching line here;
        /// a label with no match leaves txtID as it was and reloads that ID. The list order does
        /// not follow the IDs: the fifth label, Return Count Down, maps to 40800, while Product
        /// Number, sixth, maps to 40500.
        /// </summary>
        private void CBfrmMyID1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
           // SelectedItem is null when the selection is cleared. The cast then gives null, no line
           // matches, and checkSetting still reloads the current txtID.
           string str = (string)CBfrmMyID1.SelectedItem;
            if (str == "Search TextBox") { txtID.Text = "40100"; }
            if (str == "Random Password TextBox") { txtID.Text = "40200"; }
            if (str == "Fixed Password TextBox") { txtID.Text = "40300"; }
            if (str == "Payment Count Down TextBox") { txtID.Text = "40400"; }
            if (str == "Product Number TextBox") { txtID.Text = "40500"; }
            if (str == "Product Model TextBox") { txtID.Text = "40600"; }
            if (str == "Product Price TextBox") { txtID.Text = "40700"; }
            if (str == "Return Count Down TextBox") { txtID.Text = "40800"; }
            // The QR labels map to 20100 to 21100. AliPay QR (Yedpay), third in the list, maps to
            // the last ID, 21100.
            if (str == "AliPay QR (Boc)") { txtID.Text = "20100"; }
            if (str == "AliPay QR Icon") { txtID.Text = "20200"; }
            if (str == "BocPay QR") { txtID.Text = "20300"; }
            if (str == "BocPay QR Icon") { txtID.Text = "20400"; }
            if (str == "FPS QR") { txtID.Text = "20500"; }
            if (str == "FPS QR Icon") { txtID.Text = "20600"; }
            if (str == "WeChatPay QR") { txtID.Text = "20700"; }
            if (str == "WeChatPay QR Icon") { txtID.Text = "20800"; }
            if (str == "PayMe QR") { txtID.Text = "20900"; }
            if (str == "PayMe QR Icon") { txtID.Text = "21000"; }
            if (str == "AliPay QR (Yedpay)") { txtID.Text = "21100"; }

            // Rebuilds each Button and Text label with the same loops as CBfrmMyIDadd to find the
            // number it names; for example, "Text 30500" gives 30500.
            for (int i = 10100; i <= 13000; i += 100)
            {
                if (str == "Button " + i ) { txtID.Text = i.ToString(); }
            }
            for (int i = 30100; i <= 33000; i += 100)
            {
                if (str == "Text " + i) { txtID.Text = i.ToString(); }
            }
            // Loads with the current table name, so choosing a label also discards any unsaved
            // edits in the boxes.
            checkSetting(SettingTable);
        }

        /// <summary>
        /// Does nothing, so a selection in CBfrmMyID2 changes neither txtID nor the boxes.
        /// </summary>
        private void CBfrmMyID2_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            
        }

        /// <summary>
        /// Does nothing, so a selection in CBfrmMyID3 changes neither txtID nor the boxes.
        /// </summary>
        private void CBfrmMyID3_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            
        }
    }
}
