/*
 * Checks what the form shows as soon as the Driver opens it. The program grid must match the
 * program file line by line, and the IP address and machine type must match their settings.
 * Channel check boxes follow the UseChannel setting.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ECP.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartLoadsSettingsProgramAndChannels()
        {
            using (Driver d = new Driver())
            {
                DataGridView grid = d.Get<DataGridView>("LhProgramDataGridView");
                string[] steps = File.ReadAllLines(Driver.Setting("ETM ProgramData"));

                // The grid holds one row more than the file has lines, so 3 steps give RowCount 4.
                Assert.Equal(steps.Length, grid.RowCount - 1);
                // The first two cells of each row, joined by a comma, must equal that step's file
                // line.
                Assert.Equal(steps, grid.Rows.Cast<DataGridViewRow>().Take(steps.Length)
                    .Select(r => r.Cells[0].Value + "," + r.Cells[1].Value));
                Assert.Equal(Driver.Setting("ETM IpAddress"), d.Text("LhIpAddTextBox"));
                Assert.Equal(Driver.Setting("Machine Type"), d.Text("LhNameComboBox1"));

                int useChannel = int.Parse(Driver.Setting("RM3545 UseChannel"));
                // For example, UseChannel 4 checks channels 1 to 4 and leaves 5 to 8 clear.
                for (int ch = 1; ch <= 8; ch++)
                {
                    Assert.Equal(ch <= useChannel, d.Get<CheckBox>("RmCh" + ch + "CheckBox").Checked);
                }
                Assert.Empty(d.Dialogs);
            }
        }
    }
}
