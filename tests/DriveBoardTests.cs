/*
 * Drives the two drive-board forms by pressing their buttons in code and reading back their status
 * labels and result boxes. The forms talk to the static Api board, so port state and slot
 * parameters carry over from one form to the next and from one test to the next. Each test resets
 * both the database and the port through Shown and then asserts on the texts the forms report.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using TEST.View.DriveBoard2;
using TEST.View.DriveBoard3;
using Xunit;

namespace TEST.Tests
{
    /// <summary>
    /// The drive-board forms against the simulated board in stubs/, each shown so that Load reads
    /// the port from the test database (COM1).
    /// </summary>
    public class DriveBoardTests
    {
        /// <summary>
        /// Use this for every form a test opens. It closes the port, builds a fresh database and
        /// then shows the form, in that order.
        /// </summary>
        static T Shown<T>(T form) where T : Form
        {
            // A test that failed half way may have left the simulated port open.
            TEST.View.Api.EF_CloseDev();
            // The database must exist before Show, because Load reads the port from it (COM1).
            TestDatabase.Create();
            form.Show();
            return form;
        }

        /// <summary>
        /// A click as the user makes it, for a control that has no PerformClick (a check box).
        /// </summary>
        static void Click(Control control)
        {
            // OnClick is protected, so it is called through reflection. For a check box it toggles
            // Checked and raises Click, so the form's Click handler runs as it would for a real
            // click.
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
        }

        static Control PortBox(Form form)
        {
            // The search covers nested containers, and [0] throws when the form has no control of
            // that name.
            return form.Controls.Find("cmbComPort", true)[0];
        }

        /// <summary>
        /// A successful open enables button4 and a close disables it again. Both "COMX" and an
        /// empty box must then give the parameter-error status.
        /// </summary>
        [Fact]
        public void OpenAndCloseThePortAndRejectAPortThatParsesToZero()
        {
            using (var form = Shown(new frmDriveBoard2()))
            {
                form.button1.PerformClick();
                Assert.Equal("串口打开成功！", form.toolStripStatusLabel1.Text);
                Assert.True(form.button4.Enabled);
                form.button2.PerformClick();
                Assert.Equal("串口关闭成功！", form.toolStripStatusLabel1.Text);
                Assert.False(form.button4.Enabled);

                PortBox(form).Text = "COMX";
                form.button1.PerformClick();
                Assert.Equal("串口参数不正确！", form.toolStripStatusLabel1.Text);
                PortBox(form).Text = "";
                form.button1.PerformClick();
                Assert.Equal("串口参数不正确！", form.toolStripStatusLabel1.Text);
            }
        }

        [Fact]
        public void DispensePollsUntilTheBoardFinishesAndReportsASlotOffTheBoard()
        {
            using (var form = Shown(new frmDriveBoard2()))
            {
                // The save box writes the results to c:/cv_log.txt, kept until the form goes.
                Directory.CreateDirectory("c:");
                // The log is deleted first so that the final assertion can only match lines
                // written in this test.
                File.Delete("c:/cv_log.txt");
                Click(form.chk_saveContent);
                form.button1.PerformClick();
                form.numericUpDown1.Value = 3;
                // With drop check on, Api sets irState to 1 after a run that has no fault. The IR
                // button reads that flag and clears it.
                form.check_useirchk.Checked = true;
                form.button4.PerformClick();
                Assert.Equal("出货成功", form.toolStripStatusLabel1.Text);
                Assert.Contains("货道编号:03,货道故障:0,转动时间:", form.txt_ret.Text);

                form.but_getIRcheck.PerformClick();
                Assert.Contains("掉货检测被触发过", form.txt_ret.Text);

                // Api defaults to 6 layers × 10 columns, so Run gives fault 1 for any slot of 60
                // or above. Slot 61 therefore ends at once with 货道故障[1].
                form.numericUpDown1.Value = 61;
                form.button4.PerformClick();
                Assert.Equal("货道故障[1]", form.toolStripStatusLabel1.Text);

                form.but_stop.PerformClick();
                form.button3.PerformClick();
                form.button4.PerformClick();
                Assert.StartsWith("链路测试成功", form.toolStripStatusLabel1.Text);
                form.button2.PerformClick();
            }
            // The log is read only after the using block has disposed the form, once the form has
            // gone.
            Assert.Contains("货道编号:03,货道故障:0,转动时间:", File.ReadAllText("c:/cv_log.txt"));
        }

        [Fact]
        public void RangeTestAndLockByTimeDispenseEachSlot()
        {
            using (var form = Shown(new frmDriveBoard3()))
            {
                form.button1.PerformClick();
                form.s_text.Value = 0;
                form.e_text.Value = 2;
                form.button5.PerformClick();
                // The range 0 to 2 must give result lines for slots 00 and 01. The test does not
                // check slot 02.
                Assert.Contains("货道编号:00,货道故障:0,转动时间:", form.txt_ret.Text);
                Assert.Contains("货道编号:01,货道故障:0,转动时间:", form.txt_ret.Text);

                form.numericUpDown1.Value = 4;
                form.txt_DcsTime.Value = 300;
                // A timed run lasts the 300 ms given here. Its result line ends straight after the
                // fault code, with no turning time.
                form.but_DcsByTime.PerformClick();
                Assert.Equal("出货成功", form.toolStripStatusLabel1.Text);
                Assert.Contains("货道编号:04,货道故障:0\r\n", form.txt_ret.Text);
                form.button2.PerformClick();
            }
        }

        [Fact]
        public void RangeTestStopsOnRequestAndRepeatsWhileTheLoopBoxIsTicked()
        {
            // A Windows Forms timer ticks on this thread, so it can fire only while the range test
            // is processing messages. At 100 ms it lands inside slot 00's 2400 ms run, so slot 01
            // must never start.
            using (var form = Shown(new frmDriveBoard3()))
            using (var stop = new Timer { Interval = 100 })
            {
                form.button1.PerformClick();
                form.s_text.Value = 0;
                form.e_text.Value = 3;
                stop.Tick += delegate { stop.Stop(); form.but_stop.PerformClick(); };
                stop.Start();
                form.button5.PerformClick();
                Assert.Contains("货道编号:00,", form.txt_ret.Text);
                Assert.DoesNotContain("货道编号:01,", form.txt_ret.Text);

                form.e_text.Value = 1;
                form.checkBox1.Checked = true;
                form.button5.PerformClick();
                // The loop box is cleared as soon as the click returns. DoEvents then lets pending
                // messages run before the slot 00 lines are counted.
                form.checkBox1.Checked = false;
                Application.DoEvents();
                Assert.Equal(3, Regex.Matches(form.txt_ret.Text, "货道编号:00,").Count);
                form.button2.PerformClick();
            }
        }

        [Fact]
        public void RelaysAndTemperatureAreReported()
        {
            using (var form = Shown(new frmDriveBoard3()))
            {
                // An empty port box must fail to open before COM1 is put back.
                PortBox(form).Text = "";
                form.button1.PerformClick();
                Assert.Equal("串口参数不正确！", form.toolStripStatusLabel1.Text);
                PortBox(form).Text = "COM1";
                form.button1.PerformClick();
                form.but_relay1.PerformClick();
                Assert.Equal("继电器1-开", form.but_relay1.Text);
                Assert.Equal("继电器设置成功", form.toolStripStatusLabel1.Text);

                form.but_getTemperature.PerformClick();
                Assert.Contains("当前测试温度:", form.txt_ret.Text);
                Assert.Equal("获取温度成功", form.toolStripStatusLabel1.Text);
                form.button2.PerformClick();
            }
        }

        [Fact]
        public void ParametersWrittenInOneFormReadBackInTheOtherKeepLayerAndColumn()
        {
            // Both forms share Api's static parameters. SetPara takes column before layer but
            // ReadPara hands back layer before column, so these checks catch a form that swaps the
            // two.
            using (var form2 = Shown(new frmDriveBoard2()))
            using (var form3 = Shown(new frmDriveBoard3()))
            {
                form2.button1.PerformClick();
                form2.txt_layer.Value = 4;
                form2.txt_col.Value = 7;
                form2.button8.PerformClick();
                form3.button7.PerformClick();
                Assert.Equal(4, form3.txt_layer.Value);
                Assert.Equal(7, form3.txt_col.Value);

                form3.txt_layer.Value = 5;
                form3.txt_col.Value = 3;
                form3.button8.PerformClick();
                form2.button7.PerformClick();
                Assert.Equal(5, form2.txt_layer.Value);
                Assert.Equal(3, form2.txt_col.Value);
                // Api's fields outlive the test, and Shown only closes the port, so the defaults
                // of 6 layers and 10 columns are written back. Without this, later tests would see
                // other slot limits.
                form3.txt_layer.Value = 6;
                form3.txt_col.Value = 10;
                form3.button8.PerformClick();
                form2.button2.PerformClick();
            }
        }

        [Fact]
        public void SavedPortIsLoadedByANewForm()
        {
            using (var form = Shown(new frmDriveBoard3()))
            {
                PortBox(form).Text = "COM7";
                form.btnSave.PerformClick();
            }
            // These forms are shown directly rather than through Shown, so the database is not
            // rebuilt and the port saved by the previous form is the one that Load finds.
            using (var form = new frmDriveBoard2())
            {
                form.Show();
                Assert.Equal("COM7", PortBox(form).Text);
                PortBox(form).Text = "COM8";
                form.btnSave.PerformClick();
            }
            using (var form = new frmDriveBoard3())
            {
                form.Show();
                Assert.Equal("COM8", PortBox(form).Text);
            }
        }

        [Fact]
        public void UnattendedDeliveryOpensThePortFromTheDatabaseDispensesAndCloses()
        {
            TestDatabase.Create();
            // The port is put into the database before the form exists. The check of the port box
            // then shows that delivery3 read COM4 from there.
            TestDatabase.Scalar("UPDATE driveboard SET ComPort = @p0", "COM4");
            // frmDriveBoard3 is never shown, so Load does not run. delivery3 must open the port,
            // dispense slot 5 and close the port by itself.
            using (var form = new frmDriveBoard3())
            {
                form.numericUpDown1.Value = 5;
                form.delivery3();
                Assert.Equal("COM4", PortBox(form).Text);
                Assert.Contains("货道编号:05,货道故障:0,转动时间:", form.txt_ret.Text);
                Assert.Equal("串口关闭成功！", form.toolStripStatusLabel1.Text);
            }
            using (var form = new frmDriveBoard2())
            {
                form.Show();
                form.numericUpDown1.Value = 6;
                form.delivery2();
                Assert.Contains("货道编号:06,货道故障:0,转动时间:", form.txt_ret.Text);
                Assert.Equal("串口关闭成功！", form.toolStripStatusLabel1.Text);
            }
        }
    }
}
