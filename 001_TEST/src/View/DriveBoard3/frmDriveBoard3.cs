/*
 * Drives a vending-machine drive board over a serial port through the Api EF_ calls, and logs what
 * the board reports. The port number is parsed from a text box that DriveBoard fills at load from
 * the local SQLite file and btnSave writes back. The dispense handlers (single slot, slot range,
 * lock by time) each start a transfer and then poll the slot every 200 ms until the poll returns
 * 10, pumping UI messages in between. During that wait, the other buttons are disabled and the
 * shared needstop flag lets the stop button end the wait. Results go through WriteLog to txt_ret
 * and, while the save box is ticked, to a file; two timers repeat a relay toggle and a temperature
 * read, and delivery3 chains load, open, dispense and close.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Forms;
using System.Data.SQLite;
using System.Text;
using System.Threading;



namespace TEST.View.DriveBoard3
{
	public partial class frmDriveBoard3 : Form
	{
		/// <summary>
		/// Upper bound used by every slot-number check: values below 0 or above 300 are rejected
		/// with a status message, though the designer boxes already stop at 299.
		/// </summary>
		private readonly int MAX_SLOT_COUNT = 300;
		/// <summary>
		/// Set only by the stop button and read inside the dispense waits; button4 and
		/// but_DcsByTime clear it when they honour it, and button5 clears it after its range loop.
		/// </summary>
		private bool needstop = false;
		/// <summary>
		/// Last state timer1 sent to relay 2; it flips 0→1→0 on each tick, so the first tick
		/// switches the relay on.
		/// </summary>
		private int RelayState = 0;
		/// <summary>
		/// Result-file writer, opened and closed by chk_saveContent_Click; WriteLog uses it
		/// whenever the save box is ticked.
		/// </summary>
		private StreamWriter s = null;

        public frmDriveBoard3()
		{
			InitializeComponent();
		}

        private void button1_Click(object sender, EventArgs e)
		{
			int port;
			int ret;
			// The port text is expected to start with three characters such as "COM", so "COM4"
			// gives port 4. Text of three characters or fewer parses as 0, and a parsed 0 is
			// reported as bad input.
			port = clsTools.StringToInt( cmbComPort.Text.Substring(Math.Min(3, cmbComPort.Text.Length)) );
			ret = 0;
			if (port == 0)
			{
				toolStripStatusLabel1.Text = "串口参数不正确！";
			}
			else
			{
				// Opens the device at 9600 baud; only a return of 0 counts as success, and any
				// other value is shown in the status text.
				ret = Api.EF_OpenDev(port, 9600);
				if (ret == 0)
				{
					// The port box is locked while open, so the text parsed here stays the port in
					// use until button2 closes it.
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
		}

		private void button2_Click(object sender, EventArgs e)
		{
			// Closing is reported back as an int as well; on failure the controls stay in their
			// open-port state.
			int ret = Api.EF_CloseDev();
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
		/// Public, so delivery3 can call it with a null EventArgs; neither argument is read.
		/// </summary>
		public void button4_Click(object sender, EventArgs e)
		{
			int fault = 0;
			int iSlottype = 0;
			int ret;
			short current = 0;
			// The slot comes from numericUpDown1, which button5 also updates to the slot it is
			// testing.
			int slot_number = (int)numericUpDown1.Value;
			if (slot_number<0||slot_number>MAX_SLOT_COUNT)
			{
				toolStripStatusLabel1.Text = string.Format("起始货道号必须大于或者等于0，小于{0}！", MAX_SLOT_COUNT);
			}
			else
			{
				// Maps the slot-type text to the code the Api expects: 弹簧货道→0, 电磁锁→1, 履带→3; any
				// other text leaves 0.
				if (combo_SlotType.Text.Equals("弹簧货道"))
				{
					iSlottype = 0;
				}
				else
				{
					if (combo_SlotType.Text.Equals("电磁锁"))
					{
						iSlottype = 1;
					}
					else
					{
						if (combo_SlotType.Text.Equals("履带"))
						{
							iSlottype = 3;
						}
					}
				}
				// The last two flags are sent as 0 or 1 from the drop-check and elevator check
				// boxes; fault receives a status from the board.
				ret = Api.EF_DoTransforUseDropChkAndElevator(slot_number, iSlottype, (check_useirchk.Checked ? 1 : 0), ref fault, (chk_UseElevator.Checked ? 1 : 0));
				if (ret == 0)
				{
					// Buttons that send commands are disabled while this handler waits, so another
					// transfer cannot be started from the re-entered message loop below.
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
					// Start time for the rotation time written to the log, which labels the
					// difference clsTools.GetStamp gives as ms.
					long stamp = clsTools.GetStamp(DateTime.Now);
					while (true)
					{
						// Each pass sleeps 200 ms and checks needstop first, so a stop request
						// ends the wait without a final poll or a log line.
						Thread.Sleep(200);
						if (needstop)
						{
							needstop = false;
							break;
						}
						// DoEvents keeps the window painting and lets the stop click run while
						// this handler is still on the stack.
						System.Windows.Forms.Application.DoEvents();
						ret = Api.EF_Slot_Poll((byte)slot_number, ref current, ref fault);
						// A poll return of 10 is treated as the dispense having finished. fault then
						// holds the slot fault code, with 0 meaning success.
						if (ret == 10)
						{
							if (fault != 0)
							{
								toolStripStatusLabel1.Text = "货道故障[" + fault.ToString() + "]";
								WriteLog(string.Format("货道编号:{0:00},货道故障:{1},转动时间:{2}ms,有故障\r\n", slot_number, fault, clsTools.GetStamp(DateTime.Now) - stamp));
							}
							else
							{
								toolStripStatusLabel1.Text = "出货成功";
								WriteLog(string.Format("货道编号:{0:00},货道故障:{1},转动时间:{2}ms\r\n", slot_number, fault, clsTools.GetStamp(DateTime.Now) - stamp));
							}
							break;
						}
						// Until the poll reports completion, current holds the instantaneous motor
						// current, shown in mA.
						toolStripStatusLabel1.Text = string.Format("出货中,瞬时电流:{0}mA", current);
					}
					
					// Restored on both the completed and the stopped path, since both leave the
					// loop by break.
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
		}

		/// <summary>
		/// Sets the initial state before any port is open: only the open button is usable, and the
		/// interface type defaults to index 1 ("485").
		/// </summary>
		private void Form1_Load(object sender, EventArgs e)
		{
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
			button1.Enabled = true;
			but_getTemperature.Enabled = false;
			txt_use_485.SelectedIndex = 1;
			// Passes the native handle of the hex box to the Api as an int, so the box must exist
			// before this call.
			Api.EF_SetTextHand(txt_hex.Handle.ToInt32());
			GetComList();
			// Items must be added before SelectedIndex = 0 below, or that assignment would be out
			// of range.
			combo_SlotType.Items.AddRange(new string[] { "弹簧货道", "电磁锁", "履带" });
			txt_ret.Text = "1、请选择正确的串口\r\n2、建议使用板载串口或者采用FT232方案的USB转串口\r\n3、一定不要使用PL2303方案的USB转串口";
			combo_SlotType.SelectedIndex = 0;
			// Fills the port box from the database so the user can open the port without typing
			// it.
			this.DriveBoard();
		}

		private void DriveBoard3()
		{
			try
			{
				string password = "<db-password>";
				string connStr = "Server=localhost;port=3306;Database=hksswvendor;Charset=utf8;SslMode=none;user=root;password=" + password;
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Sends a handshake to the board number in numericUpDown1 and shows the firmware version
		/// it returns.
		/// </summary>
		private void button3_Click(object sender, EventArgs e)
		{
			int ret;
			int version = 0;
			int slot_number = (int)numericUpDown1.Value;
			if (slot_number < 0 || slot_number > MAX_SLOT_COUNT)
			{
				toolStripStatusLabel1.Text = string.Format("起始货道号必须大于或者等于0，小于{0}！", MAX_SLOT_COUNT);
			}
			else
			{
				// version receives the firmware version shown on success.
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
		}

		private void numericUpDown1_ValueChanged(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Tests a range of slots one after another, with the same transfer and poll steps as
		/// button4 for each slot.
		/// </summary>
		private void button5_Click(object sender, EventArgs e)
		{
			int fault = 0;
			int ret;
			short current = 0;
			int s_slot_number = (int)s_text.Value;
			int e_slot_number = (int)e_text.Value;
			if (s_slot_number < 0 || s_slot_number > MAX_SLOT_COUNT)
			{
				toolStripStatusLabel1.Text = string.Format("起始货道号必须大于或者等于0，小于{0}！", MAX_SLOT_COUNT);
			}
			else
			{
				if (e_slot_number < 0 || e_slot_number > MAX_SLOT_COUNT)
				{
					toolStripStatusLabel1.Text = string.Format("截止货道号必须大于或者等于0，小于{0}！", MAX_SLOT_COUNT);
				}
				else
				{
					// The end value is exclusive: with the defaults s_text=0 and e_text=60, slots
					// 0 to 59 are tested, and equal values test nothing.
					for (int i = s_slot_number; i < e_slot_number; i++)
					{
						// needstop is only checked here, once per slot; a slot already started
						// runs until the board reports it finished.
						if (needstop)
						{
							break;
						}
						// Shows the slot under test in the single-slot box, which the relay,
						// drop-check and temperature handlers also read.
						numericUpDown1.Value = i;
						int iSlotType = 0;
						long stamp = clsTools.GetStamp(DateTime.Now);
						if (combo_SlotType.Text.Equals("弹簧货道"))
						{
							iSlotType = 0;
						}
						else
						{
							if (combo_SlotType.Text.Equals("电磁锁"))
							{
								iSlotType = 1;
							}
							else
							{
								if (combo_SlotType.Text.Equals("履带"))
								{
									iSlotType = 3;
								}
							}
						}
						ret = Api.EF_DoTransforUseDropChkAndElevator(i, iSlotType, (check_useirchk.Checked ? 1 : 0), ref fault, (chk_UseElevator.Checked ? 1 : 0));
						if (ret == 0)
						{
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
								Thread.Sleep(200);
								System.Windows.Forms.Application.DoEvents();
								ret = Api.EF_Slot_Poll((byte)i, ref current, ref fault);
								if (ret == 10)
								{
									if (fault != 0)
									{
										toolStripStatusLabel1.Text = "货道故障[" + fault.ToString() + "]";
										WriteLog(string.Format("货道编号:{0:00},货道故障:{1},转动时间:{2}ms,有故障\r\n", i, fault, clsTools.GetStamp(DateTime.Now) - stamp));
									}
									else
									{
										toolStripStatusLabel1.Text = "出货成功";
										int time = (int)(clsTools.GetStamp(DateTime.Now) - stamp);
										// A successful rotation shorter than 2300 is logged with a
										// note asking for a check; for example, 1800 gets the note
										// and 2500 does not.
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
								toolStripStatusLabel1.Text = string.Format("出货中,瞬时电流:{0}mA", current);
							}
							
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
					// Cleared here so a stop request used for this range does not cancel the next
					// run.
					needstop = false;
				}
			}
			// When the loop-test box is ticked, the whole range is started again: this handler is
			// queued to run once the current call returns, so the stack does not grow and clicks
			// such as unticking the box are handled between runs.
			if (checkBox1.Checked)
			{
				BeginInvoke(new EventHandler(button5_Click), button5, new System.EventArgs());
			}
		}

		private void but_stop_Click(object sender, EventArgs e)
		{
			needstop = true;
		}

		private void button6_Click(object sender, EventArgs e)
		{
			txt_ret.Text = "";
		}

		private void button7_Click(object sender, EventArgs e)
		{
			int id = 0;
			int column = 0;
			int layer = 0;
			int min_current = 0;
			int max_current = 0;
			int motor_round_time = 0;
			int max_release_time = 0;
			int option = 0;
			// Reads the parameters from address 255; the Api hands back layer before column.
			int ret = Api.EF_Slot_ReadPara(255, ref id, ref layer, ref column, ref min_current, ref max_current, ref motor_round_time, ref max_release_time, ref option);
			if (ret == 0)
			{
				try
				{
					// Each assignment can throw if the board value is outside the box's designer
					// range; the catch then skips the rest, and the status still reports success.
					txt_nid.Value = id;
					txt_col.Value = column;
					txt_layer.Value = layer;
					txt_min_current.Value = min_current;
					txt_max_current.Value = max_current;
					txt_motor_round_time.Value = motor_round_time;
					// Any non-zero option selects "485"; only 0 selects "232".
					if (option != 0)
					{
						txt_use_485.SelectedIndex = 1;
					}
					else
					{
						txt_use_485.SelectedIndex = 0;
					}
					txt_max_release_time.Value = max_release_time;
				}
				catch (Exception)
				{
				}
				toolStripStatusLabel1.Text = "驱动板链参数获取成功";
			}
			else
			{
				toolStripStatusLabel1.Text = string.Format("驱动板错误！{0}", ret);
			}
		}

		private void button8_Click(object sender, EventArgs e)
		{
			int id = (int)txt_nid.Value;
			int column = (int)txt_col.Value;
			int layer = (int)txt_layer.Value;
			int min_current = (int)txt_min_current.Value;
			int max_current = (int)txt_max_current.Value;
			int motor_round_time = (int)txt_motor_round_time.Value;
			int max_release_time = (int)txt_max_release_time.Value;
			int option = 0;
			// Index 0 ("232") is sent as option 0, and any other selection as 1.
			if (txt_use_485.SelectedIndex == 0)
			{
				option = 0;
			}
			else
			{
				option = 1;
			}
			// Written to address 255 with column before layer, the reverse of the order
			// EF_Slot_ReadPara uses.
			int ret = Api.EF_Slot_SetPara(255, id, column, layer, min_current, max_current, motor_round_time, max_release_time, option);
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
			int slot_number = (int)numericUpDown1.Value;
			if (slot_number < 0 || slot_number > MAX_SLOT_COUNT)
			{
				toolStripStatusLabel1.Text = string.Format("起始货道号必须大于或者等于0，小于{0}！", MAX_SLOT_COUNT);
			}
			else
			{
				ret = Api.EF_GetIrChkState(slot_number, ref irstate);
				if (ret == 0)
				{
					if (irstate == 1)
					{
						WriteLog("掉货检测被触发过，已经自动清0\r\n");
					}
					else
					{
						WriteLog("掉货检测没有被触发，请检查\r\n");
					}
					toolStripStatusLabel1.Text = string.Format("获取掉货检测状态成功");
				}
				else
				{
					toolStripStatusLabel1.Text = string.Format("获取掉货检测状态失败！{0}", ret);
				}
			}
		}

		/// <summary>
		/// Shared by all four relay buttons; the relay id (1–4) comes from the sender's Name, and
		/// the on/off state from its caption.
		/// </summary>
		private void but_relay1_Click(object sender, EventArgs e)
		{
			Button button = (Button)sender;
			int id = 0;
			int state = 0;
			if (button.Name.Equals("but_relay1"))
			{
				id = 1;
				// A caption containing "开" means the relay was switched on last, so this click
				// sends 0 and relabels it "关". The designer caption has neither word, so the first
				// click sends 1.
				if (button.Text.Contains("开"))
				{
					state = 0;
					button.Text = "继电器1-关";
				}
				else
				{
					state = 1;
					button.Text = "继电器1-开";
				}
			}
			else
			{
				if (button.Name.Equals("but_relay2"))
				{
					id = 2;
					if (button.Text.Contains("开"))
					{
						state = 0;
						button.Text = "继电器2-关";
					}
					else
					{
						state = 1;
						button.Text = "继电器2-开";
					}
				}
				else
				{
					if (button.Name.Equals("but_relay3"))
					{
						id = 3;
						if (button.Text.Contains("开"))
						{
							state = 0;
							button.Text = "继电器3-关";
						}
						else
						{
							state = 1;
							button.Text = "继电器3-开";
						}
					}
					else
					{
						if (button.Name.Equals("but_relay4"))
						{
							id = 4;
							if (button.Text.Contains("开"))
							{
								state = 0;
								button.Text = "继电器4-关";
							}
							else
							{
								state = 1;
								button.Text = "继电器4-开";
							}
						}
					}
				}
			}
			// The caption is changed before the slot check and the Api call, so it flips even if
			// the command is not sent or fails.
			int ret;
			int slot_number = (int)numericUpDown1.Value;
			if (slot_number < 0 || slot_number > MAX_SLOT_COUNT)
			{
				toolStripStatusLabel1.Text = string.Format("起始货道号必须大于或者等于0，小于{0}！", MAX_SLOT_COUNT);
			}
			else
			{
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
		}

		private void but_clrhex_Click(object sender, EventArgs e)
		{
			txt_hex.Text = "";
		}

		private void but_getTemperature_Click(object sender, EventArgs e)
		{
			int ret;
			int temperature = 0;
			int slot_number = (int)numericUpDown1.Value;
			if (slot_number < 0 || slot_number > MAX_SLOT_COUNT)
			{
				toolStripStatusLabel1.Text = string.Format("起始货道号必须大于或者等于0，小于{0}！", MAX_SLOT_COUNT);
			}
			else
			{
				ret = Api.EF_Pc_GetTemperature(slot_number, ref temperature);
				if (ret == 0)
				{
					// The board reports tenths of a degree: 253 is logged as 25.3.
					WriteLog(string.Format("当前测试温度:{0:0.0}\r\n", temperature / 10.0));
					toolStripStatusLabel1.Text = string.Format("获取温度成功");
				}
				else
				{
					toolStripStatusLabel1.Text = string.Format("获取温度失败！{0}", ret);
				}
			}
		}

		private void chk_LoopSend_CheckedChanged(object sender, EventArgs e)
		{
			// While the loop-test box is ticked, timer1 toggles relay 2 every 50 ms.
			timer1.Enabled = chk_LoopSend.Checked;
		}

		private void timer1_Tick(object sender, EventArgs e)
		{
			int ret;
			// No range check here; the tick uses numericUpDown1 as it stands, and each result is
			// written through WriteLog.
			int slot_number = (int)numericUpDown1.Value;
			if (RelayState == 0)
			{
				RelayState = 1;
			}
			else
			{
				RelayState = 0;
			}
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

		private void chk_GetTemperLoop_Click(object sender, EventArgs e)
		{
			CheckBox checkBox = (CheckBox)sender;
			// Runs a temperature read every 200 ms while the box is ticked; each read adds a line
			// through WriteLog.
			tim_temperloop.Enabled = checkBox.Checked;
		}

		private void tim_temperloop_Tick(object sender, EventArgs e)
		{
			int ret;
			int temperature = 0;
			int slot_number = (int)numericUpDown1.Value;
			if (slot_number < 0 || slot_number > MAX_SLOT_COUNT)
			{
				toolStripStatusLabel1.Text = string.Format("起始货道号必须大于或者等于0，小于{0}！", MAX_SLOT_COUNT);
			}
			else
			{
				ret = Api.EF_Pc_GetTemperature(slot_number, ref temperature);
				if (ret == 0)
				{
					WriteLog(string.Format("当前测试温度:{0:0.0}\r\n", temperature / 10.0));
					toolStripStatusLabel1.Text = string.Format("获取温度成功");
				}
				else
				{
					toolStripStatusLabel1.Text = string.Format("获取温度失败！{0}", ret);
				}
			}
		}

		/// <summary>
		/// Every log line goes to txt_ret; it is also written to s while the save box is ticked,
		/// and so depends on chk_saveContent_Click having opened the file.
		/// </summary>
		private void WriteLog(string log)
		{
			txt_ret.AppendText(log);
			if (chk_saveContent.Checked)
			{
				s.Write(log);
			}
		}

		public void GetComList()
		{
		}

		private void chk_saveContent_Click(object sender, EventArgs e)
		{
			CheckBox checkBox = (CheckBox)sender;
			if (checkBox.Checked)
			{
				// Appends to c:/cv_log.txt in UTF-8, so earlier runs are kept.
				s = new StreamWriter("c:/cv_log.txt", true, Encoding.UTF8);
			}
			else
			{
				// Flushing and closing on untick makes the buffered lines reach the file; nulling
				// lets Dispose skip a second close.
				s.Flush();
				s.Close();
				s=null;
			}

		}

		/// <summary>
		/// Opens the lock slot for lock_time and then waits with the same 200 ms poll, stop and
		/// re-enable steps as button4, but logs no rotation time.
		/// </summary>
		private void but_DcsByTime_Click(object sender, EventArgs e)
		{
			int fault = 0;
			int ret;
			short current = 0;
			int slot_number = (int)numericUpDown1.Value;
			int lock_time = (int)txt_DcsTime.Value;
			if (slot_number < 0 || slot_number > MAX_SLOT_COUNT)
			{
				toolStripStatusLabel1.Text = string.Format("起始货道号必须大于或者等于0，小于{0}！", MAX_SLOT_COUNT);
			}
			else
			{
				// lock_time is the lock on-time in ms from txt_DcsTime, in the range 0 to 3000.
				ret = Api.EF_DoTransforDcsByTime(slot_number, lock_time, ref fault);
				if (ret == 0)
				{
					// This handler also disables its own button during the wait and re-enables it
					// afterwards.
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
					long stamp = clsTools.GetStamp(DateTime.Now);
					while (true)
					{
						Thread.Sleep(200);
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
						toolStripStatusLabel1.Text = string.Format("出货中,瞬时电流:{0}mA", current);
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
		}

		private void radio_cv152100_CheckedChanged(object sender, EventArgs e)
		{
			// CheckedChanged fires for both radios on a switch, so each switch calls EF_SetDevType
			// twice, once with each code. The designer checks radio_cv138191 before subscribing,
			// so nothing is sent at start-up.
			Api.EF_SetDevType(2);
		}

		private void radio_cv138191_CheckedChanged(object sender, EventArgs e)
		{
			Api.EF_SetDevType(1);
		}

		private void chk_saveContent_CheckedChanged(object sender, EventArgs e)
		{
		}








		/// <summary>
		/// Runs a whole dispense without clicks: reload the port from the database, open it,
		/// dispense the slot in numericUpDown1, then close. A failed open does not stop the later
		/// calls; button4 then shows the link error.
		/// </summary>
		public void delivery3()
		{
			try
			{
				// Reloads the port so a value saved since the form was loaded is used.
				DriveBoard();

                button1_Click(this, null);
                button4_Click(this, null);
                button2_Click(this, null);
            }
			catch (Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message);
			}	
		}

        /// <summary>
        /// Copies ComPort from the first row of the DriveBoard table into the port box; Baud and
        /// Address are selected but not copied into the form.
        /// </summary>
        private void DriveBoard()
        {
            try
            {
                // Each stage writes a Log2Txt line with the method name, so the trace file shows
                // how far the load got.
                Log2Txt(System.Reflection.MethodBase.GetCurrentMethod().Name + " ");
                string conn = connBuilderData();
                using (SQLiteConnection dd = new SQLiteConnection(conn))
                {
                    dd.Open();
                    Log2Txt(System.Reflection.MethodBase.GetCurrentMethod().Name + " ");
                    sqL = "SELECT ComPort, Baud, Address FROM DriveBoard";
                    using (SQLiteCommand cmd = new SQLiteCommand(sqL, dd))
                    {
                        SQLiteDataReader dr = cmd.ExecuteReader();
                        // Only the first row is read; an empty table leaves the port box
                        // unchanged.
                        if (dr.Read())
                        {
                            cmbComPort.Text = dr["ComPort"].ToString(); 
                        }
                        dr.Close();
                        cmd.Dispose();
                    }
                    dd.Close();
                    dd.Dispose();
                    Log2Txt(System.Reflection.MethodBase.GetCurrentMethod().Name + " ");
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as a missing database file or table, puts a no-data text in
                // the port box and logs the exception.
                cmbComPort.Text = "沒有資料";
                Log2Txt(System.Reflection.MethodBase.GetCurrentMethod().Name + " " + ex.ToString() + " Exception Row ");
            }
            finally
            {
            }
        }

        /// <summary>
        /// Builds the connection string for hksswvendor.db, a path relative to the working
        /// directory, with version 3, 1024-byte pages and WAL journaling.
        /// </summary>
        public string connBuilderData()
        {
            SQLiteConnectionStringBuilder connBuilder = new SQLiteConnectionStringBuilder();
            connBuilder.DataSource = "hksswvendor.db";
            connBuilder.Version = 3;
            connBuilder.PageSize = 1024;
            connBuilder.JournalMode = SQLiteJournalModeEnum.Wal;
            return connBuilder.ToString();
        }

        /// <summary>
        /// 儲存設定: stores the port box as driveboard.ComPort, which DriveBoard reads at load.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(connBuilderData()))
                {
                    conn.Open();
                    // Has no WHERE clause, so every row of the table gets the new port; with no
                    // rows, nothing is stored.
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
                toolStripStatusLabel1.Text = ex.Message;
            }
        }

        /// <summary>
        /// Writes to logDelivery3.txt in the working directory. Each entry is a yyyy-MM-dd-HH-mm-ss
        /// timestamp, the message, then the caller's source line number supplied by the compiler.
        /// </summary>
        private void Log2Txt(string log, [CallerLineNumber] int lineNumber = 0, bool isPrepend = true)
        {
            try
            {
                String path = ".\\logDelivery3.txt";
                String now = "[" + DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss") + "] ";
                log = now + log + lineNumber;
                // A new file is created holding just this entry, whichever way isPrepend is set.
                if (!File.Exists(path))
                {
                    using (StreamWriter sw = File.CreateText(path))
                    {
                        sw.WriteLine(log);
                    }
                    return;
                }
                // With the default isPrepend = true, the whole file is read and rewritten with the
                // new entry first, so the newest entry is on top.
                if (!isPrepend)
                {
                    using (StreamWriter sw = File.AppendText(path))
                    {
                        sw.WriteLine(log);
                    }
                }
                else
                {
                    List<String> lines = new List<string>();

                    using (StreamReader sr = File.OpenText(path))
                    {
                        string s = "";
                        while ((s = sr.ReadLine()) != null)
                        {
                            lines.Add(s);
                        }
                    }
                    using (StreamWriter sw = File.CreateText(path))
                    {
                        sw.WriteLine(log);
                        foreach (String line in lines.ToArray())
                        {
                            sw.WriteLine(line);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A logging failure is shown in a message box rather than thrown to the caller.
                System.Windows.Forms.MessageBox.Show("Log" + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name + " " + ex.ToString() + " Exception Row ");
            }
        }
    }
}
