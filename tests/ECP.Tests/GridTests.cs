using System.Windows.Forms;
using Xunit;

namespace ECP.Tests
{
    /// <summary>
    /// Jobs 12 and 13: editing the program grid once connected, and the Write boxes.
    /// </summary>
    public class GridTests
    {
        /// <summary>
        /// Edits one cell as a user would and leaves it; returns the row's error text.
        /// </summary>
        static string Edit(Driver d, int column, int row, string keys)
        {
            DataGridView grid = d.Get<DataGridView>("LhProgramDataGridView");
            // BeginEdit acts on the current cell, so the target cell has to be made current first.
            grid.CurrentCell = grid[column, row];
            Assert.True(grid.BeginEdit(true), "the cell takes an edit");
            // Typing goes through the editing control's WndProc, so whatever key filtering the
            // form attaches to the editor applies, as it would for a user.
            d.Type(grid.EditingControl, keys);
            grid.EndEdit();
            d.Pump(50);
            // EndEdit runs the form's validation, so the row's error text is read after the commit
            // and before the edit is cancelled.
            string error = grid.Rows[row].ErrorText;
            // CancelEdit discards text still held in the editor, so a rejected value does not
            // carry into the next Edit or into the checks of the stored value.
            grid.CancelEdit();
            return error;
        }

        [Fact]
        public void EditsAreCheckedAgainstTheRowAboveAndTheModelsLimits()
        {
            using (Driver d = new Driver())
            {
                d.StartMachine();
                d.Connect("DMLHB");
                DataGridView grid = d.Get<DataGridView>("LhProgramDataGridView");

                // The 'x' is dropped as it is typed, so the cell ends up holding 250 with no
                // error.
                Assert.Equal("", Edit(d, 0, 1, "25x0"));
                Assert.Equal("250", grid[0, 1].Value);

                // Row 0 holds 100, so a count of 100 in row 1 is not above the row before it.
                Assert.Equal("Invalid set value", Edit(d, 0, 1, "100"));
                Assert.Equal("Invalid set value", Edit(d, 0, 0, "0"));
                // 121 is one over the DMLHB speed limit of 120 that the write test clamps to.
                Assert.Equal("Invalid set value", Edit(d, 1, 0, "121"));
                Assert.Equal("250", grid[0, 1].Value);
                Assert.Equal("100", grid[0, 0].Value);
                Assert.Equal("60", grid[1, 0].Value);

                // Row 3 is the new-entry row, and a rejected value there adds no step.
                Assert.Equal("Invalid set value", Edit(d, 0, 3, "50"));
                Assert.Equal(4, grid.RowCount);

                Assert.Equal("", Edit(d, 0, 3, "400"));
                Assert.Equal("", Edit(d, 1, 3, "90"));
                Assert.Equal(5, grid.RowCount);
                Assert.Equal("400", grid[0, 3].Value);

                // A step with only its speed leaves the count below it nothing to be above but 0.
                Assert.Equal("", Edit(d, 1, 4, "90"));
                Assert.Equal("", Edit(d, 0, 5, "500"));
                Assert.Equal("500", grid[0, 5].Value);
                Assert.Empty(d.Dialogs);
            }
        }

        [Fact]
        public void StepAddedInTheNewEntryRowStaysForTheNextRun()
        {
            using (Driver d = new Driver())
            {
                d.StartMachine();
                // One step plus the new-entry row, so the two edits below fill row 1 as a second
                // step.
                MachineTests.KeepSteps(d, 1);
                d.Connect("DMLHB");
                DataGridView grid = d.Get<DataGridView>("LhProgramDataGridView");
                Assert.Equal("", Edit(d, 0, 1, "200"));
                Assert.Equal("", Edit(d, 1, 1, "90"));
                // Enter leaves the current cell in the new-entry row.
                grid.CurrentCell = grid[1, 2];
                d.Get<RadioButton>("LhOperationStateAutoRadioButton").PerformClick();

                string first = d.FreshLogPath();
                d.Click("LhOperationStartButton");
                d.CsvLines(first, 3);
                Assert.Equal("200", grid[0, 1].Value);
                // The two steps plus the new-entry row give 3.
                Assert.Equal(3, grid.RowCount);

                // The DR11MR machine counts from 0, so both steps run again; step 1's count is the
                // one the first run last held as the previous step's.
                d.Click("LhDisconnectButton");
                d.Connect("DR11MR");
                d.WaitFor(() => d.Text("LhWriteSpeedSPTextBox") == "120", "the DR11MR machine's first read");
                string second = d.FreshLogPath();
                d.Click("LhOperationStartButton");
                string[] lines = d.CsvLines(second, 3);
                // The CSV line ends with row 1's count and speed, so the edited step ran in the
                // second run.
                Assert.EndsWith(MachineTests.Step(d, 1), lines[2]);
                Assert.Empty(d.Dialogs);
            }
        }

        [Fact]
        public void WriteBoxesTakeDigitsOnly()
        {
            using (Driver d = new Driver())
            {
                d.StartMachine();
                d.Connect("DMLHB");
                TextBox count = d.Get<TextBox>("LhWriteCountSPTextBox");
                TextBox speed = d.Get<TextBox>("LhWriteSpeedSPTextBox");
                // Connect filled these boxes from the machine, so they are cleared before the
                // typing is checked.
                count.Text = "";
                speed.Text = "";

                // Setting Text would skip the key filter, so the keys are sent as WM_CHAR
                // messages; the letters, '-' and '.' are refused.
                d.Type(count, "1a2-3");
                d.Type(speed, "4.5");

                Assert.Equal("123", count.Text);
                Assert.Equal("45", speed.Text);
            }
        }
    }
}
