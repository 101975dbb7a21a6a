using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ECP.Tests
{
    /// <summary>
    /// Opens the form as Program does and drives it as a user would: buttons found by name,
    /// messages pumped until the expected text shows. Starts the stand-ins a test asks for and
    /// stops them on Dispose. Any dialog that opens is recorded and answered, so none stays open.
    /// </summary>
    public sealed class Driver : IDisposable
    {
        public readonly ECP Form;

        /// <summary>Text of each dialog that opened, title first.</summary>
        public readonly List<string> Dialogs = new List<string>();

        /// <summary>The button text a dialog is answered with; otherwise it is closed.</summary>
        public string Answer;

        readonly List<Process> _processes = new List<Process>();
        readonly List<string> _logs = new List<string>();
        readonly System.Windows.Forms.Timer _dialogTimer = new System.Windows.Forms.Timer();
        Process _machine;
        System.Threading.Timer _resume;

        public Driver()
        {
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);

            _dialogTimer.Interval = 200;
            _dialogTimer.Tick += AnswerDialogs;
            _dialogTimer.Start();

            Form = new ECP();
            Form.Show();
            Pump(300);
        }

        public static string Setting(string key)
        {
            return ConfigurationManager.AppSettings[key];
        }

        public T Get<T>(string name) where T : Control
        {
            return (T)Form.Controls.Find(name, true).Single();
        }

        public string Text(string name)
        {
            return Get<Control>(name).Text;
        }

        public void Click(string name)
        {
            Get<Button>(name).PerformClick();
            Pump(100);
        }

        /// <summary>Types each character into the control as the keyboard would (WM_CHAR).</summary>
        public void Type(Control control, string keys)
        {
            MethodInfo wndProc = control.GetType().GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);
            foreach (char key in keys)
            {
                object[] message = { Message.Create(control.Handle, 0x0102, (IntPtr)key, IntPtr.Zero) };
                wndProc.Invoke(control, message);
            }
            Pump(50);
        }

        /// <summary>Pumps messages until the condition holds; fails the test after the limit.</summary>
        public void WaitFor(Func<bool> condition, string what, int seconds = 30)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(watch.Elapsed.TotalSeconds < seconds,
                    "Timed out waiting for " + what + ". Dialogs: " + string.Join(" | ", Dialogs));
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public void Pump(int milliseconds)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>Selects the model, connects, and waits for the first read of the set values.</summary>
        public void Connect(string model)
        {
            Get<ComboBox>("LhNameComboBox1").Text = model;
            Click("LhConnectButton");
            WaitFor(() => Get<Button>("LhDisconnectButton").Visible && Text("LhReadSpeedSPTextBox") != "0",
                "the first read after connecting");
        }

        /// <summary>Starts the machine stand-in on the "ETM IpAddress" setting.</summary>
        public void StartMachine(int tickMilliseconds = 5)
        {
            _machine = Start("mono", Quote(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MachineStub.exe"))
                + " " + Setting("ETM IpAddress") + " " + tickMilliseconds);
            Assert.Equal("listening", _machine.StandardOutput.ReadLine());
        }

        /// <summary>
        /// Freezes the machine stand-in, so that it takes commands but answers none, until
        /// ResumeMachine or, at the latest, the given seconds: a form that hangs on it then
        /// fails its test instead of hanging it.
        /// </summary>
        public void PauseMachine(int seconds)
        {
            Signal("STOP");
            _resume = new System.Threading.Timer(state => Signal("CONT"), null, seconds * 1000, Timeout.Infinite);
        }

        public void ResumeMachine()
        {
            _resume.Dispose();
            Signal("CONT");
        }

        void Signal(string signal)
        {
            Process.Start("kill", "-" + signal + " " + _machine.Id).WaitForExit();
        }

        /// <summary>Ends the machine stand-in, so that the form's link to it drops.</summary>
        public void StopMachine()
        {
            _machine.Kill();
            _machine.WaitForExit();
        }

        /// <summary>
        /// Starts socat with the meter stand-in on the "RM3545 Port" setting. A silent meter takes
        /// what is sent and answers nothing; it hangs up after 20 s without traffic, so that a
        /// form that waits on it for ever fails its test instead of hanging it.
        /// </summary>
        public void StartMeter(bool silent = false)
        {
            string link = Setting("RM3545 Port");
            File.Delete(link);
            string meter = "\"EXEC:mono " + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MeterStub.exe") + "\"";
            Start("socat", (silent ? "-T 20 " : "") + "pty,link=" + link + ",raw,echo=0 " + (silent ? "STDIO" : meter));
            WaitFor(() => File.Exists(link), "the meter's serial link");
        }

        /// <summary>Lines of the CSV log once the run has written that many and ended.</summary>
        public string[] CsvLines(string path, int count)
        {
            WaitFor(() => File.Exists(path) && File.ReadAllLines(path).Length >= count, count + " CSV lines");
            WaitFor(() => Get<Button>("LhOperationStartButton").Visible, "the run to end");
            return File.ReadAllLines(path);
        }

        /// <summary>A new, not yet existing log path, put into the Save File box.</summary>
        public string FreshLogPath()
        {
            string path = Path.Combine(Path.GetTempPath(), "ecp-" + Guid.NewGuid().ToString("N") + ".csv");
            Get<TextBox>("FilePathTextBox").Text = path;
            _logs.Add(path);
            return path;
        }

        Process Start(string fileName, string arguments)
        {
            ProcessStartInfo info = new ProcessStartInfo(fileName, arguments)
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
            };
            Process process = Process.Start(info);
            _processes.Add(process);
            return process;
        }

        static string Quote(string path)
        {
            return "\"" + path + "\"";
        }

        void AnswerDialogs(object sender, EventArgs e)
        {
            foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f != Form).ToList())
            {
                Dialogs.Add(dialog.Text + ": " + string.Join(" ", AllControls(dialog).Select(c => c.Text)));
                Button button = AllControls(dialog).OfType<Button>().FirstOrDefault(b => b.Text == Answer);
                if (button != null)
                {
                    button.PerformClick();
                }
                else
                {
                    dialog.Close();
                }
            }
        }

        static IEnumerable<Control> AllControls(Control parent)
        {
            foreach (Control control in parent.Controls)
            {
                yield return control;
                foreach (Control child in AllControls(control))
                {
                    yield return child;
                }
            }
        }

        public void Dispose()
        {
            Form.Close();
            Form.Dispose();
            _dialogTimer.Dispose();
            if (_resume != null)
            {
                _resume.Dispose();
            }
            _logs.ForEach(File.Delete);

            // The machine stand-in ends when its stdin closes; socat is ended, and the meter
            // stand-in that it runs ends with it.
            foreach (Process process in _processes)
            {
                process.StandardInput.Close();
                if (!process.HasExited && (process.StartInfo.FileName == "socat" || !process.WaitForExit(5000)))
                {
                    process.Kill();
                    process.WaitForExit();
                }
            }
        }
    }
}
