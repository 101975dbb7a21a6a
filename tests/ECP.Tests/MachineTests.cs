using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ECP.Tests
{
    /// <summary>
    /// Jobs 2 to 8 against the machine stand-in.
    /// </summary>
    public class MachineTests
    {
        [Theory]
        [InlineData("DMLHB", "60", "r/min")]
        [InlineData("DMLHP", "60", "r/min")]
        [InlineData("DR11MR", "120", "deg/s")]
        [InlineData("DR11MR Ver.1.4.4-3~", "120", "deg/s")]
        public void ConnectReadsSetValuesThenPollsAndDisconnects(string model, string speed, string unit)
        {
            using (Driver d = new Driver())
            {
                d.StartMachine();
                d.Connect(model);

                d.WaitFor(() => d.Text("LhWriteSpeedSPTextBox") == speed, "the speed set value");
                Assert.Equal("0", d.Text("LhWriteCountSPTextBox"));
                Assert.Equal(unit, d.Text("SpeedValueLabel"));
                d.WaitFor(() => d.Get<Button>("LhOperationStartButton").Visible, "Start shown for a stopped machine");

                d.Click("LhDisconnectButton");
                Assert.True(d.Get<Button>("LhConnectButton").Visible);
                Assert.False(d.Get<Button>("LhOperationStartButton").Visible);
                Assert.Empty(d.Dialogs);
            }
        }

        [Fact]
        public void ReloadReadsTheMachinesSetValues()
        {
            using (Driver d = new Driver())
            {
                d.StartMachine();
                d.Connect("DMLHB");
                d.WaitFor(() => d.Text("LhWriteSpeedSPTextBox") == "60", "the first read");

                // The boxes are overwritten first, so that only a fresh read can bring 0 and 60
                // back.
                d.Get<TextBox>("LhWriteCountSPTextBox").Text = "7";
                d.Get<TextBox>("LhWriteSpeedSPTextBox").Text = "7";
                d.Click("ReadSpButton");

                d.WaitFor(() => d.Text("LhWriteCountSPTextBox") == "0" && d.Text("LhWriteSpeedSPTextBox") == "60",
                    "the reloaded set values");
                Assert.Equal("60", d.Text("LhReadSpeedSPTextBox"));
                Assert.Empty(d.Dialogs);
            }
        }

        /// <summary>
        /// Each model clamps the typed speed to its own limit: 500 becomes 120 on DMLHB and 90 on
        /// DMLHP, and 1500 becomes 1200 on both DR11MR entries.
        /// </summary>
        [Theory]
        [InlineData("DMLHB", "500", "120")]
        [InlineData("DMLHP", "500", "90")]
        [InlineData("DR11MR", "1500", "1200")]
        [InlineData("DR11MR Ver.1.4.4-3~", "1500", "1200")]
        public void WriteClampsTheSpeedAndSetsTheMachine(string model, string typed, string clamped)
        {
            using (Driver d = new Driver())
            {
                d.StartMachine();
                d.Connect(model);
                d.WaitFor(() => d.Text("LhWriteCountSPTextBox") == "0" && d.Get<Button>("WriteSpButton").Enabled,
                    "the first read");

                d.Get<TextBox>("LhWriteCountSPTextBox").Text = "1234";
                d.Get<TextBox>("LhWriteSpeedSPTextBox").Text = typed;
                d.Click("WriteSpButton");
                // Read becomes enabled again only once the write has ended, so that serves as the
                // signal.
                d.WaitFor(() => d.Get<Button>("ReadSpButton").Enabled, "the write to end");

                // The count box is cleared, so 1234 can only come back from the machine.
                d.Get<TextBox>("LhWriteCountSPTextBox").Text = "";
                d.Click("ReadSpButton");
                d.WaitFor(() => d.Text("LhWriteCountSPTextBox") == "1234", "the written count read back");
                d.WaitFor(() => d.Text("LhWriteSpeedSPTextBox") == clamped, "the clamped speed read back");
                Assert.Empty(d.Dialogs);
            }
        }

        [Fact]
        public void ManualStartRunsAndStopHaltsTheMachine()
        {
            using (Driver d = new Driver())
            {
                // With 20 ms ticks the count rises slowly enough to watch it stop.
                d.StartMachine(20);
                d.Connect("DMLHB");
                d.WaitFor(() => d.Get<Button>("WriteSpButton").Enabled, "the first read");
                d.Get<TextBox>("LhWriteCountSPTextBox").Text = "100000";
                d.Click("WriteSpButton");

                d.Click("LhOperationStartButton");
                d.WaitFor(() => int.Parse(d.Text("LhReadCountTextBox")) > 0, "the count to rise");
                Assert.True(d.Get<Button>("LhOperationStopButton").Visible);

                d.Click("LhOperationStopButton");
                d.WaitFor(() => d.Get<Button>("LhOperationStartButton").Visible, "Start shown again");
                // An unchanged count across a second shows that the machine stopped, and not just
                // that the button changed.
                d.Pump(1000);
                string stopped = d.Text("LhReadCountTextBox");
                d.Pump(1000);
                Assert.Equal(stopped, d.Text("LhReadCountTextBox"));
                Assert.Empty(d.Dialogs);
            }
        }

        [Fact]
        public void AutomaticWritesCountTargetZeroAndLocksTheSetValues()
        {
            using (Driver d = new Driver())
            {
                d.StartMachine();
                d.Connect("DMLHB");
                d.WaitFor(() => d.Get<Button>("WriteSpButton").Enabled, "the first read");
                d.Get<TextBox>("LhWriteCountSPTextBox").Text = "500";
                d.Click("WriteSpButton");
                // The read box already shows 500 with no wait, so the write updates it before the
                // click returns.
                Assert.Equal("500", d.Text("LhReadCountSPTextBox"));

                d.Get<RadioButton>("LhOperationStateAutoRadioButton").PerformClick();
                // Switching to automatic writes a count target of 0 to the machine, and the Write
                // button stays disabled while automatic is chosen.
                d.WaitFor(() => d.Text("LhReadCountSPTextBox") == "0", "count target 0 written");
                Assert.False(d.Get<Button>("WriteSpButton").Enabled);

                d.Get<RadioButton>("LhOperationStateManualRadioButton").PerformClick();
                Assert.True(d.Get<Button>("WriteSpButton").Enabled);
                Assert.Empty(d.Dialogs);
            }
        }

        /// <summary>
        /// Leaves the first steps of the shipped program in the grid, as many as count.
        /// </summary>
        internal static void KeepSteps(Driver d, int count)
        {
            DataGridView grid = d.Get<DataGridView>("LhProgramDataGridView");
            // RowCount includes the new-entry row, so count steps leave count + 1 rows. Removing
            // at index count drops the first step past those kept; for example, 4 rows with count
            // 2 lose row 2 once. The new-entry row itself is never removed.
            while (grid.RowCount > count + 1)
            {
                grid.Rows.RemoveAt(count);
            }
        }

        internal static string Step(Driver d, int row)
        {
            DataGridViewRow step = d.Get<DataGridView>("LhProgramDataGridView").Rows[row];
            // The line's Date field varies, so only its tail is matched: count, speed and the
            // eight empty channel fields of a run with no meter.
            return "," + step.Cells[0].Value + "," + step.Cells[1].Value + ",,,,,,,,";
        }

        [Theory]
        [InlineData("DMLHB")]
        [InlineData("DMLHP")]
        [InlineData("DR11MR")]
        [InlineData("DR11MR Ver.1.4.4-3~")]
        public void AutomaticRunLogsEachStepAndEnds(string model)
        {
            using (Driver d = new Driver())
            {
                d.StartMachine();
                // Two steps give a header and two step lines, and no line more once the run ends.
                KeepSteps(d, 2);
                d.Connect(model);
                d.Get<RadioButton>("LhOperationStateAutoRadioButton").PerformClick();
                string log = d.FreshLogPath();

                d.Click("LhOperationStartButton");
                string[] lines = d.CsvLines(log, 3);

                Assert.Equal("Date,Count,Speed,CH1,CH2,CH3,CH4,CH5,CH6,CH7,CH8", lines[0]);
                Assert.EndsWith(Step(d, 0), lines[1]);
                Assert.EndsWith(Step(d, 1), lines[2]);
                Assert.Equal(3, lines.Length);
                Assert.Empty(d.Dialogs);
            }
        }

        /// <summary>
        /// The form goes on answering while the program waits in the given state for a silent
        /// machine, and the state holds until the machine answers.
        /// </summary>
        static void AssertWaitsWithoutFreezing(Driver d, string state)
        {
            Stopwatch watch = Stopwatch.StartNew();
            d.WaitFor(() => d.Text("textBox1") == state, "program state " + state);
            d.Pump(1000);
            Assert.Equal(state, d.Text("textBox1"));
            Assert.True(watch.Elapsed.TotalSeconds < 8, "the form froze while the machine was silent");
        }

        /// <summary>
        /// Starts an automatic one-step run on a DR11MR machine that has just gone silent;
        /// returns the log path.
        /// </summary>
        static string StartOnASilentMachine(Driver d)
        {
            d.StartMachine();
            KeepSteps(d, 1);
            d.Connect("DR11MR");
            d.Get<RadioButton>("LhOperationStateAutoRadioButton").PerformClick();
            string log = d.FreshLogPath();
            d.PauseMachine(15);
            d.Click("LhOperationStartButton");
            return log;
        }

        [Fact]
        public void AutomaticRunWaitsOutASilentMachine()
        {
            using (Driver d = new Driver())
            {
                // Silent while the written step is checked (state 5), then from the step's count
                // on, while the stop is checked (33).
                string log = StartOnASilentMachine(d);
                AssertWaitsWithoutFreezing(d, "5");
                d.ResumeMachine();
                // The step's count is read from the grid as text, to compare with the count box.
                string count = (string)d.Get<DataGridView>("LhProgramDataGridView")[0, 0].Value;
                d.WaitFor(() => d.Text("LhReadCountTextBox") == count, "the step's count");
                d.PauseMachine(15);
                AssertWaitsWithoutFreezing(d, "33");
                d.ResumeMachine();

                // Header plus the one kept step.
                string[] lines = d.CsvLines(log, 2);
                Assert.EndsWith(Step(d, 0), lines[1]);
                Assert.Empty(d.Dialogs);
            }
        }

        [Fact]
        public void DroppedLinkShowsOneErrorAndHaltsTheRun()
        {
            using (Driver d = new Driver())
            {
                StartOnASilentMachine(d);
                d.WaitFor(() => d.Text("textBox1") == "5", "the written step to be checked");
                d.StopMachine();
                d.WaitFor(() => d.Dialogs.Count > 0, "the connection error");
                // The extra two seconds give a second error dialog time to open, which
                // Assert.Single would then catch.
                d.Pump(2000);

                Assert.StartsWith("Endurance Tesing Machine connection error", Assert.Single(d.Dialogs));
                d.Click("LhOperationStopButton");
                Assert.True(d.Get<Button>("LhOperationStartButton").Visible);
            }
        }

        [Fact]
        public void StoppedAutomaticRunResumesOnStart()
        {
            using (Driver d = new Driver())
            {
                d.StartMachine(20);
                KeepSteps(d, 2);
                d.Connect("DMLHB");
                d.Get<RadioButton>("LhOperationStateAutoRadioButton").PerformClick();
                string first = d.FreshLogPath();

                d.Click("LhOperationStartButton");
                // With 20 ms ticks, a count over 10 means step 1 is under way.
                d.WaitFor(() => int.Parse(d.Text("LhReadCountTextBox")) > 10, "step 1 to run");
                d.Click("LhOperationStopButton");
                d.Pump(1000);
                int stopped = int.Parse(d.Text("LhReadCountTextBox"));
                // The shipped program's first step counts to 100, so a count below 100 shows the
                // run stopped part-way through step 1.
                Assert.True(stopped < 100, "stopped within step 1");

                string second = d.FreshLogPath();
                d.Click("LhOperationStartButton");
                string[] lines = d.CsvLines(second, 3);

                // The stopped run left only the header in its log, since it finished no step.
                Assert.Single(File.ReadAllLines(first));
                // The resumed run logs both steps into the new file, beginning again with step 1.
                Assert.EndsWith(Step(d, 0), lines[1]);
                Assert.EndsWith(Step(d, 1), lines[2]);
                Assert.Empty(d.Dialogs);
            }
        }
    }
}
