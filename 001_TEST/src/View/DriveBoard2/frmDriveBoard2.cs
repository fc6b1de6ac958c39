/*
 * A test panel that drives a slot-based drive board through static Api calls over a serial port.
 * The port text is reloaded at load from a SQLite table, and button1 opens the port. The
 * board-command buttons are enabled only while the port is open. The dispense handlers send one
 * command and then poll the board every 200 ms on the UI thread, calling DoEvents between polls so
 * the form stays responsive, until the poll returns 10. The shared needstop flag lets a stop click
 * end the batch test between slots. Results pass through WriteLog to the result box, and to the
 * writer s while the save box is checked.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Data.SQLite;
using System.Drawing;

namespace TEST.View.DriveBoard2
{
    public class frmDriveBoard2 : System.Windows.Forms.Form
    {
        public System.Windows.Forms.Label label1;
        public System.Windows.Forms.Button button1;
        public System.Windows.Forms.Button button2;
        public System.Windows.Forms.Button button4;
        public System.Windows.Forms.Label label2;
        public System.Windows.Forms.StatusStrip statusStrip1;
        public System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        public System.Windows.Forms.Button button3;
        public System.Windows.Forms.NumericUpDown numericUpDown1;
        public System.Windows.Forms.NumericUpDown s_text;
        public System.Windows.Forms.Label label3;
        public System.Windows.Forms.Button button5;
        public System.Windows.Forms.NumericUpDown e_text;
        public System.Windows.Forms.TextBox txt_ret;
        public System.Windows.Forms.Button but_stop;
        public System.Windows.Forms.Button but_clr;
        public System.Windows.Forms.Label label4;
        public System.Windows.Forms.Label label5;
        public System.Windows.Forms.Label label6;
        public System.Windows.Forms.NumericUpDown txt_nid;
        public System.Windows.Forms.NumericUpDown txt_layer;
        public System.Windows.Forms.NumericUpDown txt_col;
        public System.Windows.Forms.NumericUpDown txt_motor_round_time;
        public System.Windows.Forms.NumericUpDown txt_max_current;
        public System.Windows.Forms.NumericUpDown txt_min_current;
        public System.Windows.Forms.Label label7;
        public System.Windows.Forms.Label label8;
        public System.Windows.Forms.Label label9;
        public System.Windows.Forms.Button button7;
        public System.Windows.Forms.Button button8;
        public System.Windows.Forms.NumericUpDown txt_max_release_time;
        public System.Windows.Forms.Label label10;
        public System.Windows.Forms.Label label11;
        public System.Windows.Forms.Label label12;
        public System.Windows.Forms.Label label13;
        public System.Windows.Forms.Label label14;
        public System.Windows.Forms.Label label15;
        public System.Windows.Forms.ComboBox txt_use_485;
        public System.Windows.Forms.Button but_getIRcheck;
        public System.Windows.Forms.TextBox txt_hex;
        public System.Windows.Forms.CheckBox check_useirchk;
        public System.Windows.Forms.Label lab_data;
        public System.Windows.Forms.Button but_relay1;
        public System.Windows.Forms.Button but_relay2;
        public System.Windows.Forms.Button but_clrhex;
        public System.Windows.Forms.Button but_getTemperature;
        public System.Windows.Forms.CheckBox chk_LoopSend;
        public System.Windows.Forms.Timer timer1;
        public System.Windows.Forms.Button but_relay3;
        public System.Windows.Forms.Button but_relay4;
        public System.Windows.Forms.CheckBox chk_saveContent;
        public System.Windows.Forms.CheckBox chk_GetTemperLoop;
        public System.Windows.Forms.Timer tim_temperloop;
        public System.Windows.Forms.ComboBox combo_SlotType;
        public System.Windows.Forms.Label label17;
        public System.Windows.Forms.CheckBox chk_UseElevator;
        public System.Windows.Forms.Button but_DcsByTime;
        public System.Windows.Forms.NumericUpDown txt_DcsTime;
        public System.Windows.Forms.Label label16;
        public System.Windows.Forms.RadioButton radio_cv138191;
        public System.Windows.Forms.RadioButton radio_cv152100;
        public System.Windows.Forms.Label label18;
        public System.Windows.Forms.CheckBox checkBox1;
        public System.Windows.Forms.Button btnSave;

        public string sqL;

        public System.Windows.Forms.Form Form2;
        /// <summary>
        /// A TextBox despite its name, holding port text such as "COM3"; DriveBoard2 fills it at
        /// load and btnSave_Click stores it.
        /// </summary>
        private System.Windows.Forms.TextBox cmbComPort;
        private System.Windows.Forms.Label label19;
        /// <summary>
        /// Every slot check accepts 0 through 300 inclusive; the designer also caps the slot boxes
        /// at 299.
        /// </summary>
        private readonly int MAX_SLOT_COUNT = 300;
        /// <summary>
        /// Set only by but_stop_Click; it stays set until a loop reads it. button4_Click and
        /// but_DcsByTime_Click clear it when they break, and button5_Click clears it once its slot
        /// loop ends.
        /// </summary>
        private bool needstop = false;
        /// <summary>
        /// Relay 2 state sent by timer1_Tick, alternating 1, 0, 1… starting with 1 on the first
        /// tick.
        /// </summary>
        private int RelayState = 0;

        /// <summary>
        /// Log file writer. It is opened and closed by chk_saveContent_Click, closed by Dispose if
        /// still open, and is null while saving is off.
        /// </summary>
        System.IO.StreamWriter s = null;

        /// <summary>
        /// Holds timer1 and tim_temperloop, so disposing it in Dispose also disposes both timers.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Only builds the controls; enabled states, slot-type items and the saved port are set
        /// later in Form1_Load.
        /// </summary>
        public frmDriveBoard2()
        {
            InitializeComponent();
        }

        /// <summary>
        /// USB(232)1号串口
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // Drops the first three characters, so "COM3" gives 3. Text of three characters or
            // fewer gives 0, which the port-0 check reports.
            int port = clsTools.StringToInt(cmbComPort.Text.Substring(Math.Min(3, cmbComPort.Text.Length)));
            // A text with no number after the first three characters yields 0, which is rejected
            // here before any open is tried.
            int ret = 0;
            if (port == 0)
            {
                toolStripStatusLabel1.Text = "串口参数不正确！";
                return;
            }

            // Opens at a fixed 9600 baud; 0 means success, and any other code is appended to the
            // status text.
            ret = Api.EF_OpenDev(port, 9600);
            if (ret == 0)
            {
                // Locking the port box keeps it matching the open port; this enable list mirrors
                // the disable list in button2_Click and must stay in step with it.
                cmbComPort.Enabled = false;
                button1.Enabled = false;
                button2.Enabled = true;
                button3.Enabled = true;
                button4.Enabled = true;
                button5.Enabled = true;
                but_stop.Enabled = true;
                but_getIRcheck.Enabled = true;
                but_relay1.Enabled = true;
                but_relay2.Enabled = true;
                but_relay3.Enabled = true;
                but_relay4.Enabled = true;
                but_getTemperature.Enabled = true;
                toolStripStatusLabel1.Text = "串口打开成功！";
            }
            else
            {
                toolStripStatusLabel1.Text = string.Format("串口不存在或已经打开！{0}", ret);
            }
        }

        /// <summary>
        /// USB(232)关闭1号串口
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            int ret = 0;

            // Only a 0 return puts the form back into the closed state; on failure every button
            // stays as it was.
            ret = Api.EF_CloseDev();
            if (ret == 0)
            {
                cmbComPort.Enabled = true;
                button1.Enabled = true;
                button2.Enabled = false;
                button3.Enabled = false;
                button4.Enabled = false;
                button5.Enabled = false;
                but_stop.Enabled = false;
                but_getIRcheck.Enabled = false;
                but_relay1.Enabled = false;
                but_relay2.Enabled = false;
                but_relay3.Enabled = false;
                but_relay4.Enabled = false;
                but_getTemperature.Enabled = false;
                toolStripStatusLabel1.Text = "串口关闭成功！";
            }
            else
            {
                toolStripStatusLabel1.Text = string.Format("串口关闭失败！{0}", ret);
            }
        }

        /// <summary>
        /// 出货
        /// </summary>
        public void button4_Click(object sender, EventArgs e)
        {
            int fault = 0;
            int ret = 0;
            short current = 0;

            // The slot number doubles as the board address for both the transfer and the poll.
            int slot_number = (int)(this.numericUpDown1.Value);
            if (slot_number < 0 || slot_number > MAX_SLOT_COUNT)
            {
                toolStripStatusLabel1.Text = string.Format("起始货道号必须大于或者等于0，小于{0}！", MAX_SLOT_COUNT);
                return;
            }

            // With the list style, the text is one of the three entries added in Form1_Load; they
            // map in order to 0, 1 and 3, and any other text would keep 0.
            int iSlottype = 0;
            if(combo_SlotType.Text.Equals("弹簧货道"))
            {
                iSlottype = 0;
            }
            else if(combo_SlotType.Text.Equals("电磁锁"))
            {
                iSlottype = 1;
            }
            else if(combo_SlotType.Text.Equals("履带"))
            {
                iSlottype = 3;
            }
            // The two check boxes go over as 1 or 0. A 0 return only means the command was
            // accepted; the result comes from polling.
            ret = Api.EF_DoTransforUseDropChkAndElevator(slot_number, iSlottype, check_useirchk.Checked ? 1 : 0, ref fault, this.chk_UseElevator.Checked ? 1 : 0);
            if (ret == 0)
            {
                // DoEvents inside the loop lets clicks run mid-dispense, so these buttons are
                // disabled to keep them from starting another board command while polling.
                button4.Enabled = false;
                button2.Enabled = false;
                button3.Enabled = false;
                button5.Enabled = false;
                but_stop.Enabled = false;
                but_getIRcheck.Enabled = false;
                but_relay1.Enabled = false;
                but_relay2.Enabled = false;
                but_relay3.Enabled = false;
                but_relay4.Enabled = false;
                but_getTemperature.Enabled = false;
                // Start stamp; the difference from it is logged with an ms label as the turning
                // time.
                long ds = clsTools.GetStamp(DateTime.Now);

                // Each pass sleeps 200 ms, checks the stop flag, pumps messages and polls. Only a
                // poll return of 10 ends the loop; any other return just refreshes the current
                // reading, so a dispense ending after about 1.1 s is polled five or six times.
                while (true)
                {
                    System.Threading.Thread.Sleep(200);
                    if (needstop)
                    {
                        needstop = false;
                        break;
                    }
                    System.Windows.Forms.Application.DoEvents();
                    ret = Api.EF_Slot_Poll((byte)slot_number, ref current, ref fault);
                    if (ret == 10)
                    {
                        // A nonzero fault at completion is logged with the extra tag; fault 0
                        // counts as a successful dispense.
                        if (fault != 0)
                        {
                            toolStripStatusLabel1.Text = "货道故障[" + fault.ToString() + "]";
                            WriteLog(string.Format("货道编号:{0:00},货道故障:{1},转动时间:{2}ms,有故障\r\n", slot_number, fault, clsTools.GetStamp(DateTime.Now) - ds));
                        }
                        else
                        {
                            toolStripStatusLabel1.Text = "出货成功";
                            WriteLog(string.Format("货道编号:{0:00},货道故障:{1},转动时间:{2}ms\r\n", slot_number, fault, clsTools.GetStamp(DateTime.Now) - ds));
                        }
                        break;
                    }
                    else
                    {
                        toolStripStatusLabel1.Text = string.Format("出货中,瞬时电流:{0}mA", current);
                    }
                }

                // Runs after a stop break as well as after completion, restoring the same buttons
                // disabled above.
                button4.Enabled = true;
                button2.Enabled = true;
                button3.Enabled = true;
                button5.Enabled = true;
                but_stop.Enabled = true;
                but_getIRcheck.Enabled = true;
                but_relay1.Enabled = true;
                but_relay2.Enabled = true;
                but_relay3.Enabled = true;
                but_relay4.Enabled = true;
                but_getTemperature.Enabled = true;
            }
            else
            {
                // The transfer was not accepted, so polling is skipped and no button state
                // changes.
                toolStripStatusLabel1.Text = string.Format("驱动板链接错误！{0}", ret);
            }
        }

        /// <summary>
        /// 加载控件
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            // Starts in the closed-port state, with only the open button usable.
            button2.Enabled = false;
            button3.Enabled = false;
            button4.Enabled = false;
            button5.Enabled = false;
            but_stop.Enabled = false;
            but_getIRcheck.Enabled = false;
            but_relay1.Enabled = false;
            but_relay2.Enabled = false;
            but_relay3.Enabled = false;
            but_relay4.Enabled = false;
            but_getTemperature.Enabled = false;

            button1.Enabled = true;

            // Selects the second entry; the box is disabled in the designer, so afterwards only
            // button7_Click changes it.
            txt_use_485.SelectedIndex = 1;

            // Hands the hex box's window handle to Api as a 32-bit integer, so sent and received
            // bytes can appear there.
            Api.EF_SetTextHand(txt_hex.Handle.ToInt32());

            GetComList();

            // Items must exist before SelectedIndex = 0 below, which would throw on an empty list.
            this.combo_SlotType.Items.AddRange(new object[] {"弹簧货道", "电磁锁" ,"履带"});

            // Guidance text shown first; WriteLog appends after it.
            this.txt_ret.Text = "1、请选择正确的串口\r\n" +
                "2、建议使用板载串口或者采用FT232方案的USB转串口\r\n" +
                "3、一定不要使用PL2303方案的USB转串口";

            this.combo_SlotType.SelectedIndex = 0;


            // Runs last, so the stored port text lands in the otherwise empty port box.
            DriveBoard2();
        }

        /// <summary>
        /// Reads ComPort from the first row of the driveboard table only. With no row, the box is
        /// left as it was. Any exception, such as a missing file or table, is swallowed, so the box
        /// stays empty and button1_Click then reports bad port parameters.
        /// </summary>
        private void DriveBoard2()
        {
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(connBuilderData()))
                {
                    conn.Open();

                    string sqlQuery = "SELECT ComPort FROM driveboard";

                    using (SQLiteCommand cmd = new SQLiteCommand(sqlQuery, conn))
                    {
                        using (SQLiteDataReader reader = cmd.ExecuteReader())
                        {
                            if (reader.Read())
                            {
                                cmbComPort.Text = reader["ComPort"].ToString();
                            }

                            reader.Close();
                        }
                    }

                    conn.Close();
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Shared by the load and the save, so both open the same SQLite file: version 3, 1024-byte
        /// pages, WAL journal. The data source is a relative path, so it resolves against the
        /// process's current directory.
        /// </summary>
        public string connBuilderData()
        {
            SQLiteConnectionStringBuilder builder = new SQLiteConnectionStringBuilder();
            builder.DataSource = "hksswvendor.db";
            builder.Version = 3;
            builder.PageSize = 1024;
            builder.JournalMode = SQLiteJournalModeEnum.Wal;
            return builder.ToString();
        }

        /// <summary>
        /// 儲存設定: stores the port box as driveboard.ComPort, which DriveBoard2 reads at load.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(connBuilderData()))
                {
                    conn.Open();
                    // Without a WHERE clause every row is updated; on an empty table nothing is
                    // stored, yet success is still shown, since the row count is not checked.
                    using (SQLiteCommand cmd = new SQLiteCommand("UPDATE driveboard SET ComPort = @ComPort", conn))
                    {
                        cmd.Parameters.AddWithValue("@ComPort", cmbComPort.Text);
                        cmd.ExecuteNonQuery();
                    }
                }
                toolStripStatusLabel1.Text = "儲存設定成功";
            }
            catch (Exception ex)
            {
                // Any failure, such as a missing file or table, only shows the exception message
                // in the status bar.
                toolStripStatusLabel1.Text = ex.Message;
            }
        }

        /// <summary>
        /// Runs open, dispense and close in that order with the current box values. button4_Click
        /// returns only after polling ends, so the close follows the dispense. The handlers report
        /// failures in the status bar instead of throwing, so a failed open does not stop the next
        /// two calls. The catch only sees exceptions. Passing null for e works because none of the
        /// three handlers reads it.
        /// </summary>
        public void delivery2()
        {
            try {
                this.button1_Click(this, null);
                this.button4_Click(this,null);
                this.button2_Click(this, null);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 握手
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            int ret = 0;
            int version = 0;

            int slot_number = (int)(numericUpDown1.Value);
            if (slot_number < 0 || slot_number > MAX_SLOT_COUNT)
            {
                toolStripStatusLabel1.Text = string.Format("起始货道号必须大于或者等于0，小于{0}！", MAX_SLOT_COUNT);
                return;
            }

            // The slot number is used as the board address; version is filled only by the call.
            ret = Api.EF_HandShake(slot_number, ref version);
            if (ret == 0)
            {
                toolStripStatusLabel1.Text = string.Format("链路测试成功,固件版本：{0}", version);
            }
            else
            {
                toolStripStatusLabel1.Text = string.Format("链路测试失败！{0}", ret);
            }
        }

        private void numericUpDown1_ValueChanged(object sender, EventArgs e) { }

        /// <summary>
        /// 测试
        /// </summary>
        private void button5_Click(object sender, EventArgs e)
        {
            int fault = 0;
            int ret = 0;
            short current = 0;

            // The start is inclusive and the end exclusive, so 0 to 60 tests slots 0 through 59,
            // and a start at or past the end runs no slot.
            int s_slot_number = (int)(s_text.Value);
            int e_slot_number = (int)(e_text.Value);
            if (s_slot_number < 0 || s_slot_number > MAX_SLOT_COUNT)
            {
                toolStripStatusLabel1.Text = string.Format("起始货道号必须大于或者等于0，小于{0}！", MAX_SLOT_COUNT);
            }
            else if (e_slot_number < 0 || e_slot_number > MAX_SLOT_COUNT)
            {
                toolStripStatusLabel1.Text = string.Format("截止货道号必须大于或者等于0，小于{0}！", MAX_SLOT_COUNT);
            }
            else
            {
                for (int i = s_slot_number; i < e_slot_number; i++)
                {
                    // The stop flag is checked only between slots; the inner poll loop has no stop
                    // check, so the current slot always runs to completion.
                    if (needstop) 
                        break;

                    // Shows the slot under test in the single-slot box.
                    numericUpDown1.Value = i;

                    int iSlotType = 0;
                    // Stamped before the transfer call, so the logged time includes sending the
                    // command.
                    long ds = clsTools.GetStamp(DateTime.Now);
                    if (combo_SlotType.Text.Equals("弹簧货道"))
                    {
                        iSlotType = 0;
                    }
                    else if (combo_SlotType.Text.Equals("电磁锁"))
                    {
                        iSlotType = 1;
                    }
                    else if (combo_SlotType.Text.Equals("履带"))
                    {
                        iSlotType = 3;
                    }
                    ret = Api.EF_DoTransforUseDropChkAndElevator(i, iSlotType, check_useirchk.Checked ? 1 : 0, ref fault, chk_UseElevator.Checked ? 1 : 0);
                    // A refused command is reported in the status bar and the loop moves on to the
                    // next slot.
                    if (ret == 0)
                    {
                        // Unlike button4_Click, but_stop is left enabled here, so a stop click can
                        // run through DoEvents and end the batch at the next slot boundary.
                        button4.Enabled = false;
                        button2.Enabled = false;
                        button3.Enabled = false;
                        button5.Enabled = false;
                        button5.Enabled = false;
                        but_getIRcheck.Enabled = false;
                        but_relay1.Enabled = false;
                        but_relay2.Enabled = false;
                        but_relay3.Enabled = false;
                        but_relay4.Enabled = false;
                        but_getTemperature.Enabled = false;
                        while (true)
                        {
                            System.Threading.Thread.Sleep(200);
                            System.Windows.Forms.Application.DoEvents();
                            ret = Api.EF_Slot_Poll((byte)i, ref current, ref fault);
                            if (ret == 10)
                            {
                                if (fault != 0)
                                {
                                    toolStripStatusLabel1.Text = "货道故障[" + fault.ToString() + "]";
                                    WriteLog(string.Format("货道编号:{0:00},货道故障:{1},转动时间:{2}ms,有故障\r\n", i, fault, clsTools.GetStamp(DateTime.Now) - ds));
                                }
                                else
                                {
                                    toolStripStatusLabel1.Text = "出货成功";
                                    int time = (int)(clsTools.GetStamp(DateTime.Now) - ds);
                                    
                                    // Completions under 2300 ms get a warning tag: 1800 ms is
                                    // flagged, while exactly 2300 ms is logged as normal.
                                    if (time < 2300)
                                    {
                                        WriteLog(string.Format("货道编号:{0:00},货道故障:{1},转动时间:{2}ms,时间过短，请检查\r\n", i, fault, time));
                                    }
                                    else
                                    {
                                        WriteLog(string.Format("货道编号:{0:00},货道故障:{1},转动时间:{2}ms\r\n", i, fault, time));
                                    }
                                }
                                
                                break;
                            }
                            else
                            {
                                toolStripStatusLabel1.Text = string.Format("出货中,瞬时电流:{0}mA", current);
                            }
                        }

                        // Re-enabled after every slot, so controls briefly become usable between
                        // slots of a batch.
                        button4.Enabled = true;
                        button2.Enabled = true;
                        button3.Enabled = true;
                        button5.Enabled = true;
                        but_stop.Enabled = true;
                        but_getIRcheck.Enabled = true;
                        but_relay1.Enabled = true;
                        but_relay2.Enabled = true;
                        but_relay3.Enabled = true;
                        but_relay4.Enabled = true;
                        but_getTemperature.Enabled = true;
                    }
                    else
                    {
                        toolStripStatusLabel1.Text = string.Format("驱动板链接错误！{0}", ret);
                    }
                }

                // Cleared whether or not a stop happened, so the next batch starts fresh.
                needstop = false;
            }

            // When the repeat box is checked, the whole batch restarts: this handler is queued to
            // run once the current call returns, so repeats do not nest, and it continues after a
            // stop or a range error until the box is unchecked.
            if (checkBox1.Checked == true)
            {
                BeginInvoke(new EventHandler(button5_Click), button5, new EventArgs());
            }
        }



        /// <summary>
        /// Only raises the flag; a loop acts on it at its next check, after its current sleep or
        /// slot.
        /// </summary>
        private void but_stop_Click(object sender, EventArgs e)
        {
            needstop = true;
        }

        /// <summary>
        /// Wired to but_clr; it clears the result box only and leaves the log file untouched.
        /// </summary>
        private void button6_Click(object sender, EventArgs e)
        {
            txt_ret.Text = "";
        }

        /// <summary>
        /// 获取货道参数
        /// </summary>
        private void button7_Click(object sender, EventArgs e)
        {
            int DriveBoardID = 0;
            int layer = 0;
            int column = 0;
            int min_current = 0;
            int max_current = 0;
            int motor_round_time = 0;
            int max_release_time = 0;
            int option = 0;

            // Reads from board address 255; every output stays 0 unless the call fills it.
            int ret = Api.EF_Slot_ReadPara(255, ref DriveBoardID, ref layer, ref column, ref min_current, ref max_current, ref motor_round_time, ref max_release_time, ref option);
            if (ret == 0)
            {
                // Setting a Value outside its box's Minimum or Maximum throws, and this catch
                // swallows it. A motor time of 3500 (below the 4000 minimum) stops the assignments
                // there, leaving the option and release time as they were, while success is still
                // reported.
                try
                {
                    txt_nid.Value = DriveBoardID;
                    txt_col.Value = column;
                    txt_layer.Value = layer;
                    txt_min_current.Value = min_current;
                    txt_max_current.Value = max_current;
                    txt_motor_round_time.Value = motor_round_time;
                    // Option 0 selects the first entry; any other value selects the second.
                    if (option == 0)
                        txt_use_485.SelectedIndex = 0;
                    else 
                        txt_use_485.SelectedIndex = 1;
                    txt_max_release_time.Value = max_release_time;
                }
                catch (Exception) { }
                toolStripStatusLabel1.Text = "驱动板链参数获取成功";
            }
            else
            {
                toolStripStatusLabel1.Text = string.Format("驱动板错误！{0}", ret);
            }
        }

        /// <summary>
        /// 写入货道参数
        /// </summary>
        private void button8_Click(object sender, EventArgs e)
        {
            // The designer limits bound each value, for example layer 1–6 and column 1–10.
            int DriveBoardID = (int)(txt_nid.Value);
            int column = (int)(txt_col.Value);
            int layer = (int)(txt_layer.Value);
            int min_current = (int)(txt_min_current.Value);
            int max_current = (int)(txt_max_current.Value);
            int motor_round_time = (int)(txt_motor_round_time.Value);
            int max_release_time = (int)(txt_max_release_time.Value);
            int option = 0;
            // Index 0 sends 0; every other index, including -1 for no selection, sends 1.
            if (txt_use_485.SelectedIndex == 0) option = 0;
            else option = 1;

            // Column is passed before layer here, the reverse of the order used by
            // EF_Slot_ReadPara.
            int ret = Api.EF_Slot_SetPara(255, DriveBoardID, column, layer, min_current, max_current, motor_round_time, max_release_time, option);
            if (ret == 0)
            {
                toolStripStatusLabel1.Text = "驱动板链参数写入成功";
            }
            else
            {
                toolStripStatusLabel1.Text = string.Format("驱动板错误！{0}", ret);
            }
        }

        private void but_getIRcheck_Click(object sender, EventArgs e)
        {
            int ret;
            int irstate = 0;

            int slot_number = (int)(numericUpDown1.Value);
            if (slot_number < 0 || slot_number > MAX_SLOT_COUNT)
            {
                toolStripStatusLabel1.Text = string.Format("起始货道号必须大于或者等于0，小于{0}！", MAX_SLOT_COUNT);
                return;
            }

            // Only irstate 1 counts as triggered; any other value is logged as not triggered.
            ret = Api.EF_GetIrChkState(slot_number, ref irstate);
            if (ret == 0)
            {
                if (irstate == 1) WriteLog("掉货检测被触发过，已经自动清0\r\n");
                else WriteLog("掉货检测没有被触发，请检查\r\n");
                toolStripStatusLabel1.Text = string.Format("获取掉货检测状态成功");
            }
            else
            {
                toolStripStatusLabel1.Text = string.Format("获取掉货检测状态失败！{0}", ret);
            }

        }

        /// <summary>
        /// Shared Click handler for all four relay buttons; the button's Name picks relay id 1–4.
        /// If the button text contains 开, it sends 0 and the text switches to the 关 form; otherwise
        /// it sends 1 and switches to 开. The designer text has neither character, so the first
        /// click sends 1.
        /// </summary>
        private void but_relay1_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.Button h = (System.Windows.Forms.Button)sender;
            int id = 0, state = 0;
            if (h.Name.Equals("but_relay1"))
            {
                id = 1;
                if (h.Text.Contains("开"))
                {
                    state = 0;
                    h.Text = "继电器1-关";
                }
                else
                {
                    state = 1;
                    h.Text = "继电器1-开";
                }
            }
            else if (h.Name.Equals("but_relay2"))
            {
                id = 2;
                if (h.Text.Contains("开"))
                {
                    state = 0;
                    h.Text = "继电器2-关";
                }
                else
                {
                    state = 1;
                    h.Text = "继电器2-开";
                }
            }
            else if (h.Name.Equals("but_relay3"))
            {
                id = 3;
                if (h.Text.Contains("开"))
                {
                    state = 0;
                    h.Text = "继电器3-关";
                }
                else
                {
                    state = 1;
                    h.Text = "继电器3-开";
                }
            }
            else if (h.Name.Equals("but_relay4"))
            {
                id = 4;
                if (h.Text.Contains("开"))
                {
                    state = 0;
                    h.Text = "继电器4-关";
                }
                else
                {
                    state = 1;
                    h.Text = "继电器4-开";
                }
            }

            int ret;

            int slot_number = (int)(numericUpDown1.Value);
            if (slot_number < 0 || slot_number > MAX_SLOT_COUNT)
            {
                toolStripStatusLabel1.Text = string.Format("起始货道号必须大于或者等于0，小于{0}！", MAX_SLOT_COUNT);
                return;
            }

            // The slot number again acts as the board address, with id and state set from the
            // button above.
            ret = Api.EF_SetRelayState(slot_number, id, state);
            if (ret == 0)
            {
                WriteLog("继电器设置成功\r\n");
                toolStripStatusLabel1.Text = string.Format("继电器设置成功");
            }
            else
            {
                toolStripStatusLabel1.Text = string.Format("继电器设置失败！{0}", ret);
            }

        }


        private void but_clrhex_Click(object sender, EventArgs e)
        {
            txt_hex.Text = "";
        }

        private void but_getTemperature_Click(object sender, EventArgs e)
        {
            int ret;
            int Temperature = 0;

            int slot_number = (int)(numericUpDown1.Value);
            if (slot_number < 0 || slot_number > MAX_SLOT_COUNT)
            {
                toolStripStatusLabel1.Text = string.Format("起始货道号必须大于或者等于0，小于{0}！", MAX_SLOT_COUNT);
                return;
            }

            // The reading is in tenths of a degree: a raw 253 is logged as 25.3.
            ret = Api.EF_Pc_GetTemperature(slot_number, ref Temperature);
            if (ret == 0)
            {
                WriteLog(string.Format("当前测试温度:{0:0.0}\r\n", (double)Temperature / 10));
                toolStripStatusLabel1.Text = string.Format("获取温度成功");
            }
            else
            {
                toolStripStatusLabel1.Text = string.Format("获取温度失败！{0}", ret);
            }
        }

        /// <summary>
        /// timer1 ticks every 50 ms, so while checked, relay 2 is set about twenty times a second.
        /// </summary>
        private void chk_LoopSend_CheckedChanged(object sender, EventArgs e)
        {
            timer1.Enabled = chk_LoopSend.Checked;
        }

        /// <summary>
        /// Runs on the UI thread and does no slot range check before calling the board.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            int ret;

            int slot_number = (int)(numericUpDown1.Value);

            if (RelayState == 0) RelayState = 1;
            else RelayState = 0;

            ret = Api.EF_SetRelayState(slot_number, 2, RelayState);
            if (ret == 0)
            {
                WriteLog("继电器设置成功\r\n");
            }
            else
            {
                WriteLog("继电器设置失败\r\n");
            }
        }

        /// <summary>
        /// Handled on Click, by which point the box has already toggled, so Checked is the new
        /// state; tim_temperloop ticks every 200 ms.
        /// </summary>
        private void chk_GetTemperLoop_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.CheckBox h = (System.Windows.Forms.CheckBox)sender;
            tim_temperloop.Enabled = h.Checked;
        }

        /// <summary>
        /// Same steps as but_getTemperature_Click, appending one log line per 200 ms tick while
        /// enabled.
        /// </summary>
        private void tim_temperloop_Tick(object sender, EventArgs e)
        {
            int ret;
            int Temperature = 0;

            int slot_number = (int)(numericUpDown1.Value);
            if (slot_number < 0 || slot_number > MAX_SLOT_COUNT)
            {
                toolStripStatusLabel1.Text = string.Format("起始货道号必须大于或者等于0，小于{0}！", MAX_SLOT_COUNT);
                return;
            }

            ret = Api.EF_Pc_GetTemperature(slot_number, ref Temperature);
            if (ret == 0)
            {
                WriteLog(string.Format("当前测试温度:{0:0.0}\r\n", (double)Temperature / 10));
                toolStripStatusLabel1.Text = string.Format("获取温度成功");
            }
            else
            {
                toolStripStatusLabel1.Text = string.Format("获取温度失败！{0}", ret);
            }
        }

        /// <summary>
        /// Always appends to the result box, and also writes to s while the save box is checked.
        /// Text stays buffered in the writer until the uncheck flushes it or Dispose closes it.
        /// </summary>
        private void WriteLog(string log)
        {
            txt_ret.AppendText(log);
            if (chk_saveContent.Checked == true)
            {
                s.Write(log);
            }
        }

        public void GetComList()
        {
        }

        /// <summary>
        /// Checking opens the log file in append mode with UTF-8, keeping earlier runs; unchecking
        /// flushes and closes it and resets s to null.
        /// </summary>
        private void chk_saveContent_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.CheckBox h = (System.Windows.Forms.CheckBox)sender;
            if (h.Checked == true)
            {
                s = new StreamWriter(@"c:/cv_log.txt", true, System.Text.Encoding.UTF8);
            }
            else
            {
                s.Flush();
                s.Close();
                s = null;
            }
        }

        private void but_DcsByTime_Click(object sender, EventArgs e)
        {
            int fault = 0;
            int ret = 0;
            short current = 0;

            int slot_number = (int)(numericUpDown1.Value);
            // The lock time comes from the box, limited to 0–3000 by the designer.
            int contral_time = (int)(txt_DcsTime.Value);
            if (slot_number < 0 || slot_number > MAX_SLOT_COUNT)
            {
                toolStripStatusLabel1.Text = string.Format("起始货道号必须大于或者等于0，小于{0}！", MAX_SLOT_COUNT);
                return;
            }
            // Same accept-then-poll flow as button4_Click, but the board is given a lock time
            // instead of a slot type. The log lines carry no elapsed time.
            ret = Api.EF_DoTransforDcsByTime(slot_number, contral_time, ref fault);
            if (ret == 0)
            {
                // Also disables itself, since DoEvents would otherwise let it start a second timed
                // command mid-poll.
                but_DcsByTime.Enabled = false;
                button4.Enabled = false;
                button2.Enabled = false;
                button3.Enabled = false;
                button5.Enabled = false;
                but_stop.Enabled = false;
                but_getIRcheck.Enabled = false;
                but_relay1.Enabled = false;
                but_relay2.Enabled = false;
                but_relay3.Enabled = false;
                but_relay4.Enabled = false;
                but_getTemperature.Enabled = false;
                long ds = clsTools.GetStamp(DateTime.Now);

                while (true)
                {
                    System.Threading.Thread.Sleep(200);
                    if (needstop)
                    {
                        needstop = false;
                        break;
                    }
                    System.Windows.Forms.Application.DoEvents();
                    ret = Api.EF_Slot_Poll((byte)slot_number, ref current, ref fault);
                    if (ret == 10)
                    {
                        if (fault != 0)
                        {
                            toolStripStatusLabel1.Text = "货道故障[" + fault.ToString() + "]";
                            WriteLog(string.Format("货道编号:{0:00},货道故障:{1},有故障\r\n", slot_number, fault));
                        }
                        else
                        {
                            toolStripStatusLabel1.Text = "出货成功";
                            WriteLog(string.Format("货道编号:{0:00},货道故障:{1}\r\n", slot_number, fault));
                        }
                        break;
                    }
                    else
                    {
                        toolStripStatusLabel1.Text = string.Format("出货中,瞬时电流:{0}mA", current);
                    }
                }
                button4.Enabled = true;
                button2.Enabled = true;
                but_DcsByTime.Enabled = true;
                button3.Enabled = true;
                button5.Enabled = true;
                but_stop.Enabled = true;
                but_getIRcheck.Enabled = true;
                but_relay1.Enabled = true;
                but_relay2.Enabled = true;
                but_relay3.Enabled = true;
                but_relay4.Enabled = true;
                but_getTemperature.Enabled = true;
            }
            else
            {
                toolStripStatusLabel1.Text = string.Format("驱动板链接错误！{0}", ret);
            }

        }

        /// <summary>
        /// CheckedChanged fires when a radio button is cleared as well as when it is checked, so
        /// each of these handlers also runs when its button loses the selection and sends its code
        /// then too.
        /// </summary>
        private void radio_cv152100_CheckedChanged(object sender, EventArgs e)
        {
            Api.EF_SetDevType(2);
        }

        /// <summary>
        /// radio_cv138191 is checked in InitializeComponent before this handler is attached, so no
        /// device type is sent at startup until the choice changes.
        /// </summary>
        private void radio_cv138191_CheckedChanged(object sender, EventArgs e)
        {
            Api.EF_SetDevType(1);
        }

        private void chk_saveContent_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Disposing components also disposes the two timers, so no tick can run against a disposed
        /// form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Closes the test-result file if saving is still on, so buffered lines reach it.
            if (disposing && s != null)
                s.Close();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout and event wiring. All four relay buttons share but_relay1_Click, and
        /// but_clr uses button6_Click. The save box has both Click and CheckedChanged handlers.
        /// txt_nid and the interface box start disabled. The timers are set to 50 ms and 200 ms.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDriveBoard2));
            this.label1 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.button3 = new System.Windows.Forms.Button();
            this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.s_text = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.button5 = new System.Windows.Forms.Button();
            this.e_text = new System.Windows.Forms.NumericUpDown();
            this.txt_ret = new System.Windows.Forms.TextBox();
            this.but_stop = new System.Windows.Forms.Button();
            this.but_clr = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.txt_nid = new System.Windows.Forms.NumericUpDown();
            this.txt_layer = new System.Windows.Forms.NumericUpDown();
            this.txt_col = new System.Windows.Forms.NumericUpDown();
            this.txt_motor_round_time = new System.Windows.Forms.NumericUpDown();
            this.txt_max_current = new System.Windows.Forms.NumericUpDown();
            this.txt_min_current = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.button7 = new System.Windows.Forms.Button();
            this.button8 = new System.Windows.Forms.Button();
            this.txt_max_release_time = new System.Windows.Forms.NumericUpDown();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.txt_use_485 = new System.Windows.Forms.ComboBox();
            this.but_getIRcheck = new System.Windows.Forms.Button();
            this.txt_hex = new System.Windows.Forms.TextBox();
            this.check_useirchk = new System.Windows.Forms.CheckBox();
            this.lab_data = new System.Windows.Forms.Label();
            this.but_relay1 = new System.Windows.Forms.Button();
            this.but_relay2 = new System.Windows.Forms.Button();
            this.but_clrhex = new System.Windows.Forms.Button();
            this.but_getTemperature = new System.Windows.Forms.Button();
            this.chk_LoopSend = new System.Windows.Forms.CheckBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.but_relay3 = new System.Windows.Forms.Button();
            this.but_relay4 = new System.Windows.Forms.Button();
            this.chk_saveContent = new System.Windows.Forms.CheckBox();
            this.chk_GetTemperLoop = new System.Windows.Forms.CheckBox();
            this.tim_temperloop = new System.Windows.Forms.Timer(this.components);
            this.combo_SlotType = new System.Windows.Forms.ComboBox();
            this.label17 = new System.Windows.Forms.Label();
            this.chk_UseElevator = new System.Windows.Forms.CheckBox();
            this.but_DcsByTime = new System.Windows.Forms.Button();
            this.txt_DcsTime = new System.Windows.Forms.NumericUpDown();
            this.label16 = new System.Windows.Forms.Label();
            this.radio_cv138191 = new System.Windows.Forms.RadioButton();
            this.radio_cv152100 = new System.Windows.Forms.RadioButton();
            this.label18 = new System.Windows.Forms.Label();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.cmbComPort = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.s_text)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.e_text)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_nid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_layer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_col)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_motor_round_time)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_max_current)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_min_current)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_max_release_time)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_DcsTime)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(19, 16);
            this.label1.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(89, 20);
            this.label1.TabIndex = 1;
            this.label1.Text = "串口编号";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(236, 4);
            this.button1.Margin = new System.Windows.Forms.Padding(5);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(113, 45);
            this.button1.TabIndex = 2;
            this.button1.Text = "打开串口";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(359, 4);
            this.button2.Margin = new System.Windows.Forms.Padding(5);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(113, 45);
            this.button2.TabIndex = 3;
            this.button2.Text = "关闭串口";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(236, 59);
            this.button4.Margin = new System.Windows.Forms.Padding(5);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(113, 45);
            this.button4.TabIndex = 6;
            this.button4.Text = "出货";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(19, 50);
            this.label2.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(89, 20);
            this.label2.TabIndex = 5;
            this.label2.Text = "货道编号";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 663);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1109, 22);
            this.statusStrip1.TabIndex = 7;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(85, 17);
            this.toolStripStatusLabel1.Text = "请先打开串口";
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(552, 52);
            this.button3.Margin = new System.Windows.Forms.Padding(5);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(113, 45);
            this.button3.TabIndex = 8;
            this.button3.Text = "握手";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // numericUpDown1
            // 
            this.numericUpDown1.Location = new System.Drawing.Point(117, 47);
            this.numericUpDown1.Maximum = new decimal(new int[] {
            299,
            0,
            0,
            0});
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Size = new System.Drawing.Size(110, 30);
            this.numericUpDown1.TabIndex = 9;
            this.numericUpDown1.ValueChanged += new System.EventHandler(this.numericUpDown1_ValueChanged);
            // 
            // s_text
            // 
            this.s_text.Location = new System.Drawing.Point(117, 85);
            this.s_text.Maximum = new decimal(new int[] {
            299,
            0,
            0,
            0});
            this.s_text.Name = "s_text";
            this.s_text.Size = new System.Drawing.Size(47, 30);
            this.s_text.TabIndex = 11;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(19, 88);
            this.label3.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(89, 20);
            this.label3.TabIndex = 10;
            this.label3.Text = "货道编号";
            // 
            // button5
            // 
            this.button5.Location = new System.Drawing.Point(236, 114);
            this.button5.Margin = new System.Windows.Forms.Padding(5);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(113, 45);
            this.button5.TabIndex = 12;
            this.button5.Text = "全部测试";
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // e_text
            // 
            this.e_text.Location = new System.Drawing.Point(170, 85);
            this.e_text.Maximum = new decimal(new int[] {
            299,
            0,
            0,
            0});
            this.e_text.Name = "e_text";
            this.e_text.Size = new System.Drawing.Size(57, 30);
            this.e_text.TabIndex = 13;
            this.e_text.Value = new decimal(new int[] {
            60,
            0,
            0,
            0});
            // 
            // txt_ret
            // 
            this.txt_ret.Font = new System.Drawing.Font("SimSun", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txt_ret.Location = new System.Drawing.Point(12, 316);
            this.txt_ret.Multiline = true;
            this.txt_ret.Name = "txt_ret";
            this.txt_ret.ReadOnly = true;
            this.txt_ret.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txt_ret.Size = new System.Drawing.Size(531, 317);
            this.txt_ret.TabIndex = 14;
            // 
            // but_stop
            // 
            this.but_stop.Location = new System.Drawing.Point(359, 114);
            this.but_stop.Margin = new System.Windows.Forms.Padding(5);
            this.but_stop.Name = "but_stop";
            this.but_stop.Size = new System.Drawing.Size(113, 45);
            this.but_stop.TabIndex = 12;
            this.but_stop.Text = "停止测试";
            this.but_stop.UseVisualStyleBackColor = true;
            this.but_stop.Click += new System.EventHandler(this.but_stop_Click);
            // 
            // but_clr
            // 
            this.but_clr.Location = new System.Drawing.Point(482, 5);
            this.but_clr.Margin = new System.Windows.Forms.Padding(5);
            this.but_clr.Name = "but_clr";
            this.but_clr.Size = new System.Drawing.Size(60, 154);
            this.but_clr.TabIndex = 15;
            this.but_clr.Text = "清空";
            this.but_clr.UseVisualStyleBackColor = true;
            this.but_clr.Click += new System.EventHandler(this.button6_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(675, 117);
            this.label4.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(29, 20);
            this.label4.TabIndex = 18;
            this.label4.Text = "列";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(675, 62);
            this.label5.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(29, 20);
            this.label5.TabIndex = 17;
            this.label5.Text = "层";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(675, 7);
            this.label6.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(69, 20);
            this.label6.TabIndex = 16;
            this.label6.Text = "新编号";
            // 
            // txt_nid
            // 
            this.txt_nid.Enabled = false;
            this.txt_nid.Location = new System.Drawing.Point(752, 1);
            this.txt_nid.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.txt_nid.Name = "txt_nid";
            this.txt_nid.Size = new System.Drawing.Size(130, 30);
            this.txt_nid.TabIndex = 19;
            // 
            // txt_layer
            // 
            this.txt_layer.Location = new System.Drawing.Point(752, 52);
            this.txt_layer.Maximum = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.txt_layer.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txt_layer.Name = "txt_layer";
            this.txt_layer.Size = new System.Drawing.Size(130, 30);
            this.txt_layer.TabIndex = 20;
            this.txt_layer.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // txt_col
            // 
            this.txt_col.Location = new System.Drawing.Point(752, 107);
            this.txt_col.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.txt_col.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txt_col.Name = "txt_col";
            this.txt_col.Size = new System.Drawing.Size(130, 30);
            this.txt_col.TabIndex = 21;
            this.txt_col.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // txt_motor_round_time
            // 
            this.txt_motor_round_time.Location = new System.Drawing.Point(1008, 105);
            this.txt_motor_round_time.Maximum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.txt_motor_round_time.Minimum = new decimal(new int[] {
            4000,
            0,
            0,
            0});
            this.txt_motor_round_time.Name = "txt_motor_round_time";
            this.txt_motor_round_time.Size = new System.Drawing.Size(95, 30);
            this.txt_motor_round_time.TabIndex = 27;
            this.txt_motor_round_time.Value = new decimal(new int[] {
            4000,
            0,
            0,
            0});
            // 
            // txt_max_current
            // 
            this.txt_max_current.Location = new System.Drawing.Point(1008, 50);
            this.txt_max_current.Maximum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.txt_max_current.Minimum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.txt_max_current.Name = "txt_max_current";
            this.txt_max_current.Size = new System.Drawing.Size(95, 30);
            this.txt_max_current.TabIndex = 26;
            this.txt_max_current.Value = new decimal(new int[] {
            3000,
            0,
            0,
            0});
            // 
            // txt_min_current
            // 
            this.txt_min_current.Location = new System.Drawing.Point(1008, -1);
            this.txt_min_current.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.txt_min_current.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.txt_min_current.Name = "txt_min_current";
            this.txt_min_current.Size = new System.Drawing.Size(95, 30);
            this.txt_min_current.TabIndex = 25;
            this.txt_min_current.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("SimSun", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label7.Location = new System.Drawing.Point(919, 115);
            this.label7.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(91, 14);
            this.label7.TabIndex = 24;
            this.label7.Text = "最长转动时间";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(919, 60);
            this.label8.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(89, 20);
            this.label8.TabIndex = 23;
            this.label8.Text = "最大电流";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(919, 5);
            this.label9.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(89, 20);
            this.label9.TabIndex = 22;
            this.label9.Text = "最小电流";
            // 
            // button7
            // 
            this.button7.Location = new System.Drawing.Point(593, 201);
            this.button7.Margin = new System.Windows.Forms.Padding(5);
            this.button7.Name = "button7";
            this.button7.Size = new System.Drawing.Size(151, 42);
            this.button7.TabIndex = 28;
            this.button7.Text = "获取";
            this.button7.UseVisualStyleBackColor = true;
            this.button7.Click += new System.EventHandler(this.button7_Click);
            // 
            // button8
            // 
            this.button8.Location = new System.Drawing.Point(746, 201);
            this.button8.Margin = new System.Windows.Forms.Padding(5);
            this.button8.Name = "button8";
            this.button8.Size = new System.Drawing.Size(145, 42);
            this.button8.TabIndex = 29;
            this.button8.Text = "写入";
            this.button8.UseVisualStyleBackColor = true;
            this.button8.Click += new System.EventHandler(this.button8_Click);
            // 
            // txt_max_release_time
            // 
            this.txt_max_release_time.Location = new System.Drawing.Point(916, 154);
            this.txt_max_release_time.Maximum = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this.txt_max_release_time.Minimum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.txt_max_release_time.Name = "txt_max_release_time";
            this.txt_max_release_time.Size = new System.Drawing.Size(95, 30);
            this.txt_max_release_time.TabIndex = 33;
            this.txt_max_release_time.Value = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("SimSun", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label10.Location = new System.Drawing.Point(810, 164);
            this.label10.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(105, 14);
            this.label10.TabIndex = 32;
            this.label10.Text = "电磁锁吸合时间";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label11.Location = new System.Drawing.Point(581, 161);
            this.label11.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(71, 16);
            this.label11.TabIndex = 30;
            this.label11.Text = "接口类型";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(1286, -54);
            this.label12.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(29, 20);
            this.label12.TabIndex = 34;
            this.label12.Text = "mA";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(1286, -2);
            this.label13.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(29, 20);
            this.label13.TabIndex = 35;
            this.label13.Text = "mA";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(1286, 58);
            this.label14.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(29, 20);
            this.label14.TabIndex = 35;
            this.label14.Text = "mS";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(1015, 164);
            this.label15.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(29, 20);
            this.label15.TabIndex = 35;
            this.label15.Text = "mS";
            // 
            // txt_use_485
            // 
            this.txt_use_485.Enabled = false;
            this.txt_use_485.FormattingEnabled = true;
            this.txt_use_485.Items.AddRange(new object[] {
            "232",
            "485"});
            this.txt_use_485.Location = new System.Drawing.Point(660, 155);
            this.txt_use_485.Name = "txt_use_485";
            this.txt_use_485.Size = new System.Drawing.Size(130, 28);
            this.txt_use_485.TabIndex = 36;
            // 
            // but_getIRcheck
            // 
            this.but_getIRcheck.Location = new System.Drawing.Point(361, 166);
            this.but_getIRcheck.Margin = new System.Windows.Forms.Padding(5);
            this.but_getIRcheck.Name = "but_getIRcheck";
            this.but_getIRcheck.Size = new System.Drawing.Size(181, 40);
            this.but_getIRcheck.TabIndex = 38;
            this.but_getIRcheck.Text = "获取货道检测状态";
            this.but_getIRcheck.UseVisualStyleBackColor = true;
            this.but_getIRcheck.Click += new System.EventHandler(this.but_getIRcheck_Click);
            // 
            // txt_hex
            // 
            this.txt_hex.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txt_hex.Location = new System.Drawing.Point(549, 271);
            this.txt_hex.Multiline = true;
            this.txt_hex.Name = "txt_hex";
            this.txt_hex.ReadOnly = true;
            this.txt_hex.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txt_hex.Size = new System.Drawing.Size(497, 362);
            this.txt_hex.TabIndex = 39;
            // 
            // check_useirchk
            // 
            this.check_useirchk.AutoSize = true;
            this.check_useirchk.Font = new System.Drawing.Font("SimSun", 10F);
            this.check_useirchk.Location = new System.Drawing.Point(24, 177);
            this.check_useirchk.Name = "check_useirchk";
            this.check_useirchk.Size = new System.Drawing.Size(110, 18);
            this.check_useirchk.TabIndex = 40;
            this.check_useirchk.Text = "启用掉货检测";
            this.check_useirchk.UseVisualStyleBackColor = true;
            // 
            // lab_data
            // 
            this.lab_data.AutoSize = true;
            this.lab_data.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lab_data.Location = new System.Drawing.Point(551, 249);
            this.lab_data.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.lab_data.Name = "lab_data";
            this.lab_data.Size = new System.Drawing.Size(111, 16);
            this.lab_data.TabIndex = 42;
            this.lab_data.Text = "收发字节[HEX]";
            // 
            // but_relay1
            // 
            this.but_relay1.Location = new System.Drawing.Point(23, 213);
            this.but_relay1.Margin = new System.Windows.Forms.Padding(5);
            this.but_relay1.Name = "but_relay1";
            this.but_relay1.Size = new System.Drawing.Size(96, 30);
            this.but_relay1.TabIndex = 43;
            this.but_relay1.Text = "继电器1";
            this.but_relay1.UseVisualStyleBackColor = true;
            this.but_relay1.Click += new System.EventHandler(this.but_relay1_Click);
            // 
            // but_relay2
            // 
            this.but_relay2.Location = new System.Drawing.Point(120, 213);
            this.but_relay2.Margin = new System.Windows.Forms.Padding(5);
            this.but_relay2.Name = "but_relay2";
            this.but_relay2.Size = new System.Drawing.Size(96, 30);
            this.but_relay2.TabIndex = 44;
            this.but_relay2.Text = "继电器2";
            this.but_relay2.UseVisualStyleBackColor = true;
            this.but_relay2.Click += new System.EventHandler(this.but_relay1_Click);
            // 
            // but_clrhex
            // 
            this.but_clrhex.Location = new System.Drawing.Point(901, 201);
            this.but_clrhex.Margin = new System.Windows.Forms.Padding(5);
            this.but_clrhex.Name = "but_clrhex";
            this.but_clrhex.Size = new System.Drawing.Size(145, 42);
            this.but_clrhex.TabIndex = 45;
            this.but_clrhex.Text = "清空收发字节";
            this.but_clrhex.UseVisualStyleBackColor = true;
            this.but_clrhex.Click += new System.EventHandler(this.but_clrhex_Click);
            // 
            // but_getTemperature
            // 
            this.but_getTemperature.Enabled = false;
            this.but_getTemperature.Location = new System.Drawing.Point(237, 166);
            this.but_getTemperature.Margin = new System.Windows.Forms.Padding(5);
            this.but_getTemperature.Name = "but_getTemperature";
            this.but_getTemperature.Size = new System.Drawing.Size(111, 40);
            this.but_getTemperature.TabIndex = 46;
            this.but_getTemperature.Text = "获取温度";
            this.but_getTemperature.UseVisualStyleBackColor = true;
            this.but_getTemperature.Click += new System.EventHandler(this.but_getTemperature_Click);
            // 
            // chk_LoopSend
            // 
            this.chk_LoopSend.AutoSize = true;
            this.chk_LoopSend.Font = new System.Drawing.Font("SimSun", 10F);
            this.chk_LoopSend.Location = new System.Drawing.Point(437, 214);
            this.chk_LoopSend.Name = "chk_LoopSend";
            this.chk_LoopSend.Size = new System.Drawing.Size(82, 18);
            this.chk_LoopSend.TabIndex = 47;
            this.chk_LoopSend.Text = "循环测试";
            this.chk_LoopSend.UseVisualStyleBackColor = true;
            this.chk_LoopSend.CheckedChanged += new System.EventHandler(this.chk_LoopSend_CheckedChanged);
            // 
            // timer1
            // 
            this.timer1.Interval = 50;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // but_relay3
            // 
            this.but_relay3.Location = new System.Drawing.Point(217, 213);
            this.but_relay3.Margin = new System.Windows.Forms.Padding(5);
            this.but_relay3.Name = "but_relay3";
            this.but_relay3.Size = new System.Drawing.Size(96, 30);
            this.but_relay3.TabIndex = 48;
            this.but_relay3.Text = "继电器3";
            this.but_relay3.UseVisualStyleBackColor = true;
            this.but_relay3.Click += new System.EventHandler(this.but_relay1_Click);
            // 
            // but_relay4
            // 
            this.but_relay4.Location = new System.Drawing.Point(314, 213);
            this.but_relay4.Margin = new System.Windows.Forms.Padding(5);
            this.but_relay4.Name = "but_relay4";
            this.but_relay4.Size = new System.Drawing.Size(96, 30);
            this.but_relay4.TabIndex = 49;
            this.but_relay4.Text = "继电器4";
            this.but_relay4.UseVisualStyleBackColor = true;
            this.but_relay4.Click += new System.EventHandler(this.but_relay1_Click);
            // 
            // chk_saveContent
            // 
            this.chk_saveContent.AutoSize = true;
            this.chk_saveContent.Font = new System.Drawing.Font("SimSun", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.chk_saveContent.Location = new System.Drawing.Point(437, 233);
            this.chk_saveContent.Name = "chk_saveContent";
            this.chk_saveContent.Size = new System.Drawing.Size(110, 18);
            this.chk_saveContent.TabIndex = 50;
            this.chk_saveContent.Text = "保存测试结果";
            this.chk_saveContent.UseVisualStyleBackColor = true;
            this.chk_saveContent.CheckedChanged += new System.EventHandler(this.chk_saveContent_CheckedChanged);
            this.chk_saveContent.Click += new System.EventHandler(this.chk_saveContent_Click);
            // 
            // chk_GetTemperLoop
            // 
            this.chk_GetTemperLoop.AutoSize = true;
            this.chk_GetTemperLoop.Font = new System.Drawing.Font("SimSun", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.chk_GetTemperLoop.Location = new System.Drawing.Point(437, 253);
            this.chk_GetTemperLoop.Name = "chk_GetTemperLoop";
            this.chk_GetTemperLoop.Size = new System.Drawing.Size(110, 18);
            this.chk_GetTemperLoop.TabIndex = 51;
            this.chk_GetTemperLoop.Text = "循环获取温度";
            this.chk_GetTemperLoop.UseVisualStyleBackColor = true;
            this.chk_GetTemperLoop.Click += new System.EventHandler(this.chk_GetTemperLoop_Click);
            // 
            // tim_temperloop
            // 
            this.tim_temperloop.Interval = 200;
            this.tim_temperloop.Tick += new System.EventHandler(this.tim_temperloop_Tick);
            // 
            // combo_SlotType
            // 
            this.combo_SlotType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_SlotType.FormattingEnabled = true;
            this.combo_SlotType.Location = new System.Drawing.Point(116, 131);
            this.combo_SlotType.Name = "combo_SlotType";
            this.combo_SlotType.Size = new System.Drawing.Size(112, 28);
            this.combo_SlotType.TabIndex = 55;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(19, 136);
            this.label17.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(89, 20);
            this.label17.TabIndex = 54;
            this.label17.Text = "货道类型";
            // 
            // chk_UseElevator
            // 
            this.chk_UseElevator.AutoSize = true;
            this.chk_UseElevator.Font = new System.Drawing.Font("SimSun", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.chk_UseElevator.Location = new System.Drawing.Point(137, 177);
            this.chk_UseElevator.Name = "chk_UseElevator";
            this.chk_UseElevator.Size = new System.Drawing.Size(96, 18);
            this.chk_UseElevator.TabIndex = 56;
            this.chk_UseElevator.Text = "使用升降机";
            this.chk_UseElevator.UseVisualStyleBackColor = true;
            // 
            // but_DcsByTime
            // 
            this.but_DcsByTime.Location = new System.Drawing.Point(23, 249);
            this.but_DcsByTime.Margin = new System.Windows.Forms.Padding(5);
            this.but_DcsByTime.Name = "but_DcsByTime";
            this.but_DcsByTime.Size = new System.Drawing.Size(181, 32);
            this.but_DcsByTime.TabIndex = 57;
            this.but_DcsByTime.Text = "靠时长控制电磁锁";
            this.but_DcsByTime.UseVisualStyleBackColor = true;
            this.but_DcsByTime.Click += new System.EventHandler(this.but_DcsByTime_Click);
            // 
            // txt_DcsTime
            // 
            this.txt_DcsTime.Location = new System.Drawing.Point(217, 249);
            this.txt_DcsTime.Maximum = new decimal(new int[] {
            3000,
            0,
            0,
            0});
            this.txt_DcsTime.Name = "txt_DcsTime";
            this.txt_DcsTime.Size = new System.Drawing.Size(147, 30);
            this.txt_DcsTime.TabIndex = 58;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(372, 255);
            this.label16.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(29, 20);
            this.label16.TabIndex = 59;
            this.label16.Text = "mS";
            // 
            // radio_cv138191
            // 
            this.radio_cv138191.AutoSize = true;
            this.radio_cv138191.Checked = true;
            this.radio_cv138191.Font = new System.Drawing.Font("SimSun", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.radio_cv138191.Location = new System.Drawing.Point(132, 290);
            this.radio_cv138191.Name = "radio_cv138191";
            this.radio_cv138191.Size = new System.Drawing.Size(137, 18);
            this.radio_cv138191.TabIndex = 60;
            this.radio_cv138191.TabStop = true;
            this.radio_cv138191.Text = "CV138191(60货道)";
            this.radio_cv138191.UseVisualStyleBackColor = true;
            this.radio_cv138191.CheckedChanged += new System.EventHandler(this.radio_cv138191_CheckedChanged);
            // 
            // radio_cv152100
            // 
            this.radio_cv152100.AutoSize = true;
            this.radio_cv152100.Font = new System.Drawing.Font("SimSun", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.radio_cv152100.Location = new System.Drawing.Point(271, 290);
            this.radio_cv152100.Name = "radio_cv152100";
            this.radio_cv152100.Size = new System.Drawing.Size(144, 18);
            this.radio_cv152100.TabIndex = 61;
            this.radio_cv152100.Text = "CV152100(100货道)";
            this.radio_cv152100.UseVisualStyleBackColor = true;
            this.radio_cv152100.CheckedChanged += new System.EventHandler(this.radio_cv152100_CheckedChanged);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(20, 287);
            this.label18.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(109, 20);
            this.label18.TabIndex = 62;
            this.label18.Text = "驱动板类型";
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Font = new System.Drawing.Font("SimSun", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.checkBox1.Location = new System.Drawing.Point(437, 277);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(110, 18);
            this.checkBox1.TabIndex = 63;
            this.checkBox1.Text = "循环测试货道";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(359, 57);
            this.btnSave.Margin = new System.Windows.Forms.Padding(5);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(113, 45);
            this.btnSave.TabIndex = 64;
            this.btnSave.Text = "儲存設定";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // cmbComPort
            // 
            this.cmbComPort.Location = new System.Drawing.Point(116, 7);
            this.cmbComPort.Name = "cmbComPort";
            this.cmbComPort.Size = new System.Drawing.Size(110, 30);
            this.cmbComPort.TabIndex = 65;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label19.ForeColor = System.Drawing.Color.Red;
            this.label19.Location = new System.Drawing.Point(550, 10);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(226, 57);
            this.label19.TabIndex = 67;
            this.label19.Text = "2, CV 138191\r\n3, CV 9290\r\n4, CV 11582 (Click two times)\r\n";
            // 
            // frmDriveBoard2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1109, 685);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.cmbComPort);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.radio_cv152100);
            this.Controls.Add(this.radio_cv138191);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.txt_DcsTime);
            this.Controls.Add(this.but_DcsByTime);
            this.Controls.Add(this.chk_UseElevator);
            this.Controls.Add(this.combo_SlotType);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.chk_GetTemperLoop);
            this.Controls.Add(this.chk_saveContent);
            this.Controls.Add(this.but_relay4);
            this.Controls.Add(this.but_relay3);
            this.Controls.Add(this.chk_LoopSend);
            this.Controls.Add(this.but_getTemperature);
            this.Controls.Add(this.but_clrhex);
            this.Controls.Add(this.but_relay2);
            this.Controls.Add(this.but_relay1);
            this.Controls.Add(this.lab_data);
            this.Controls.Add(this.check_useirchk);
            this.Controls.Add(this.txt_hex);
            this.Controls.Add(this.but_getIRcheck);
            this.Controls.Add(this.txt_use_485);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.txt_max_release_time);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.button8);
            this.Controls.Add(this.button7);
            this.Controls.Add(this.txt_motor_round_time);
            this.Controls.Add(this.txt_max_current);
            this.Controls.Add(this.txt_min_current);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.txt_col);
            this.Controls.Add(this.txt_layer);
            this.Controls.Add(this.txt_nid);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.but_clr);
            this.Controls.Add(this.txt_ret);
            this.Controls.Add(this.e_text);
            this.Controls.Add(this.but_stop);
            this.Controls.Add(this.button5);
            this.Controls.Add(this.s_text);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.numericUpDown1);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("SimSun", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDriveBoard2";
            this.Text = "驱动板测试程序 ";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.s_text)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.e_text)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_nid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_layer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_col)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_motor_round_time)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_max_current)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_min_current)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_max_release_time)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_DcsTime)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

}
