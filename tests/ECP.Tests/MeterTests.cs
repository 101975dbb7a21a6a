/*
 * Tests the resistance-meter part of the form by driving controls by name through a Driver, then
 * reading text boxes, CSV logs and collected dialog texts. Two tests cover a single TEST click:
 * values appear only in checked channel boxes, and a meter that does not answer ends in one error
 * dialog within the configured time-out. The automatic-run tests first call ConnectBoth to connect
 * the meter and the machine. They then check the logged rows with AssertMeasured or against the
 * kept program steps. Each Driver is disposed by its using block.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ECP.Tests
{
    /// <summary>
    /// Jobs 9, 10 and the measured automatic run, against the meter stand-in.
    /// </summary>
    public class MeterTests
    {
        [Fact]
        public void TestShowsOneValuePerCheckedChannel()
        {
            using (Driver d = new Driver())
            {
                d.StartMeter();
                d.Click("RmConnectButton");
                // The dialog texts become the failure message, so a failed connect shows why.
                Assert.True(d.Get<Button>("RmDisconnectButton").Visible, string.Join(" | ", d.Dialogs));

                // Unchecking channel 2 is why its box must stay empty, while channels 1, 3 and 4
                // each get a value starting with their own number.
                d.Get<CheckBox>("RmCh2CheckBox").Checked = false;
                d.Click("RmTestOperationButton");

                d.WaitFor(() => d.Text("RmCh4TextBox") != "", "the meter's values");
                Assert.StartsWith("1.", d.Text("RmCh1TextBox"));
                Assert.Equal("", d.Text("RmCh2TextBox"));
                Assert.StartsWith("3.", d.Text("RmCh3TextBox"));
                Assert.StartsWith("4.", d.Text("RmCh4TextBox"));
                Assert.Equal("", d.Text("RmCh5TextBox"));

                d.Click("RmDisconnectButton");
                Assert.True(d.Get<Button>("RmConnectButton").Visible);
                // No dialog may appear anywhere from connect through disconnect.
                Assert.Empty(d.Dialogs);
            }
        }

        [Fact]
        public void TestEndsWithAnErrorWhenTheMeterDoesNotAnswer()
        {
            using (Driver d = new Driver())
            {
                // This test relies on the true argument to keep the meter from answering.
                d.StartMeter(true);
                d.Click("RmConnectButton");
                // The stopwatch covers only the TEST click; for example, an RM3545 TimeOut setting
                // of 3 allows anything under 8 seconds.
                Stopwatch watch = Stopwatch.StartNew();
                d.Click("RmTestOperationButton");

                Assert.True(watch.Elapsed.TotalSeconds < int.Parse(Driver.Setting("RM3545 TimeOut")) + 5,
                    "TEST waited longer than the meter's time-out");
                Assert.StartsWith("The resistance meter connection error", Assert.Single(d.Dialogs));
                // TEST must be enabled again after the failure.
                Assert.True(d.Get<Button>("RmTestOperationButton").Enabled);
            }
        }

            /// <summary>
        /// Connects the meter, then the machine (which selects Automatic), with two steps.
        /// </summary>
        static void ConnectBoth(Driver d, int tickMilliseconds)
        {
            d.StartMeter();
            d.StartMachine(tickMilliseconds);
            // Keeping two program steps fixes how many rows an automatic run logs.
            MachineTests.KeepSteps(d, 2);
            d.Click("RmConnectButton");
            d.Connect("DMLHB");
            Assert.True(d.Get<RadioButton>("LhOperationStateAutoRadioButton").Checked);
        }

        /// <summary>
        /// Field 0 is skipped, fields 1 and 2 are count and speed, fields 3 to 6 must begin with
        /// "1." to "4.", and every later field must be empty.
        /// </summary>
        static void AssertMeasured(string line, string count, string speed)
        {
            string[] fields = line.Split(',');
            Assert.Equal(new[] { count, speed }, fields.Skip(1).Take(2));
            Assert.Equal(new[] { "1.", "2.", "3.", "4." }, fields.Skip(3).Take(4).Select(v => v.Substring(0, 2)));
            Assert.All(fields.Skip(7), v => Assert.Equal("", v));
        }

        [Fact]
        public void MeasuredRunLogsAFirstRowThenEachStep()
        {
            using (Driver d = new Driver())
            {
                // A 5 ms tick keeps the run short.
                ConnectBoth(d, 5);
                string log = d.FreshLogPath();

                d.Click("LhOperationStartButton");
                // Row 1 is logged before the first step with count and speed 0, then one row
                // follows per kept step; row 0 is not checked.
                string[] lines = d.CsvLines(log, 4);

                AssertMeasured(lines[1], "0", "0");
                AssertMeasured(lines[2], "100", "60");
                AssertMeasured(lines[3], "200", "90");
                // Exactly four lines means no row beyond the two steps.
                Assert.Equal(4, lines.Length);
                Assert.Empty(d.Dialogs);
            }
        }

        [Fact]
        public void FreshRunAfterMeterDisconnectStartsAtStepOne()
        {
            using (Driver d = new Driver())
            {
                // A 20 ms tick is slow enough to stop the run while step 1 is still going.
                ConnectBoth(d, 20);
                d.FreshLogPath();
                d.Click("LhOperationStartButton");
                // Waiting past a read count of 10 ensures step 1 is under way before stopping.
                d.WaitFor(() => int.Parse(d.Text("LhReadCountTextBox")) > 10, "step 1 to run");
                d.Click("LhOperationStopButton");
                d.Click("RmDisconnectButton");

                // A new log path lets the second run's rows be read on their own.
                string log = d.FreshLogPath();
                d.Click("LhOperationStartButton");
                string[] lines = d.CsvLines(log, 3);

                // Rows ending with steps 0 and 1 show the run restarted at the first step instead
                // of resuming.
                Assert.EndsWith(MachineTests.Step(d, 0), lines[1]);
                Assert.EndsWith(MachineTests.Step(d, 1), lines[2]);
                Assert.Empty(d.Dialogs);
            }
        }
    }
}
