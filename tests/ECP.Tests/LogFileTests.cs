/*
 * Checks the log file. Browse, answered with Open, puts the configured CSV folder and file name
 * into the Save File box. Starting a two-step automatic run onto an existing log shows a Caution
 * dialog. Answering No leaves the file unchanged and shows Start again. Answering Yes appends the
 * step lines after the earlier content, with no header line.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace ECP.Tests
{
    /// <summary>
    /// Job 11: the log file's path and what a run does with an existing file.
    /// </summary>
    public class LogFileTests
    {
        [Fact]
        public void BrowsePicksTheLogPath()
        {
            using (Driver d = new Driver())
            {
                d.Answer = "Open";
                d.Click("SelectCsvFileButton");

                Assert.Equal(Path.Combine(Driver.Setting("CSV FilePath"), Driver.Setting("CSV FileName")),
                    d.Text("FilePathTextBox"));
                Assert.Single(d.Dialogs);
            }
        }

        [Fact]
        public void ExistingLogIsAppendedOnlyWhenConfirmed()
        {
            using (Driver d = new Driver())
            {
                d.StartMachine();
                MachineTests.KeepSteps(d, 2);
                d.Connect("DMLHB");
                d.Get<RadioButton>("LhOperationStateAutoRadioButton").PerformClick();
                string log = d.FreshLogPath();
                File.WriteAllText(log, "earlier run\r\n");

                d.Answer = "No";
                d.Click("LhOperationStartButton");
                d.WaitFor(() => d.Get<Button>("LhOperationStartButton").Visible, "Start shown again");
                Assert.Equal(new[] { "earlier run" }, File.ReadAllLines(log));
                Assert.StartsWith("Caution", Assert.Single(d.Dialogs));

                d.Answer = "Yes";
                d.Click("LhOperationStartButton");
                string[] lines = d.CsvLines(log, 3);
                // No header line is written when the file already exists, so the step lines follow
                // the earlier content directly.
                Assert.Equal("earlier run", lines[0]);
                Assert.EndsWith(MachineTests.Step(d, 0), lines[1]);
                Assert.EndsWith(MachineTests.Step(d, 1), lines[2]);
                // The Caution dialog opens on each Start, so the confirmed run brings the count to
                // two.
                Assert.Equal(2, d.Dialogs.Count);
            }
        }
    }
}
