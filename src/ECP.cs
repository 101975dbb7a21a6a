/*
 * Runs an endurance testing machine over TCP and a resistance meter over a serial port from one
 * Windows Forms window, and appends measurement rows to a CSV file. Buttons and timers never talk
 * to the machine directly; they queue a command number in _lhReadWriteState, and LhSendDataTimer
 * sends it through ReadWriteLh and hands the reply to GetLhData, which updates the form and, for
 * chained reads or writes, queues the next command. GetAllDataTimer queues a status read whenever
 * nothing else is pending, with _taken and a monitor on _syncObject as the pending marker. In
 * automatic mode ProgramOperationTimer walks the program grid step by step: it writes the step's
 * count and speed, starts the machine, waits for the count, confirms the stop, measures resistance
 * on a worker thread and logs a row. The type chosen in LhNameComboBox1 selects the TCP port, the
 * command set (hex frames for "DR11MR Ver.1.4.4-3~", ASCII '#' commands for the rest) and how
 * replies are parsed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Configuration;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using System.Text;
using System.IO;
using System.IO.Ports;
using System.Text.RegularExpressions;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;


namespace ECP
{
    /// <summary>
    /// ETM's main form class
    /// </summary>
    public class ECP : Form
    {
        /// <summary>
        /// Command number that LhSendDataTimer sends on its next tick; 0 means nothing is pending.
        /// SendMessage and GetAllDataTimer_Tick set it, and GetLhData moves it along a chain while
        /// one of the *_take flags is set. The same number can mean different commands per command
        /// set, e.g. 4 is the hex status read for "DR11MR Ver.1.4.4-3~" but RST1 for the ASCII
        /// types.
        /// </summary>
        private static int _lhReadWriteState = 0;
        /// <summary>
        /// SendMessage and GetAllDataTimer_Tick enter this with Monitor.TryEnter and record the
        /// result in _taken; LhGetDataTimer_Tick exits it once no chain is running. All three run
        /// on the UI thread. LhConnectionButton_Click replaces it with a fresh object on each
        /// connect.
        /// </summary>
        private static object _syncObject = new object();
        /// <summary>
        /// True while a queued command is outstanding. GetAllDataTimer_Tick queues its periodic
        /// status read only when this is false, so polling does not replace a command that is still
        /// waiting to go out.
        /// </summary>
        private static bool _taken = false;
        /// <summary>
        /// While true, ProgramOperationTimer_Tick does nothing. The program sets it after queuing a
        /// chained exchange, and LhGetDataTimer_Tick clears it when the chain ends, so a program
        /// step waits until the device exchange has finished.
        /// </summary>
        private static bool _taken2 = false;
        /// <summary>
        /// For "DR11MR Ver.1.4.4-3~" this carries the set-value read from state 2 (count target) on
        /// to state 14 (speed target); state 14 clears it.
        /// </summary>
        private static bool _rwcs_take = false;     //RWCSの実行待ち
        /// <summary>
        /// For "DR11MR Ver.1.4.4-3~" this carries the read-all chain 4, 15, 14, 20, 21, 22, 23;
        /// state 23 clears it.
        /// </summary>
        private static bool _rall_take = false;     //RALLの実行待ち
        /// <summary>
        /// For "DR11MR Ver.1.4.4-3~" this carries the write chain 10, 11, 16, 17, 18, 19, 24; state
        /// 24 clears it.
        /// </summary>
        private static bool _wwcs_take = false;     //WWCSの実行待ち
        /// <summary>
        /// While this or _wwcs_take is set, GetLhData skips ReceivedDataExchange, so replies to the
        /// start and stop writes are not parsed as values; states 5 and 6 clear it.
        /// </summary>
        private static bool _wst_take = false;      //WST1の実行待ち
        /// <summary>
        /// Set by the Reload button; the reply that ends the read re-enables the manual buttons and
        /// clears it.
        /// </summary>
        private static bool _rb_click = false;      //Readボタン用
        /// <summary>
        /// Set by the Write button; the reply that ends the write re-enables the manual buttons and
        /// clears it.
        /// </summary>
        private static bool _wb_click = false;      //Writeボタン用
        /// <summary>
        /// While set, DisplayOperationStop leaves the start controls as they are. It is cleared
        /// when the device reports running, when a manual stop status is handled, on Stop, or at
        /// the end of a run.
        /// </summary>
        private static bool _start = false;         //Start中は他動作禁止
        /// <summary>
        /// Set by ReadProgram when a stopped run is resumed; state 1 of ProgramOperationTimer_Tick
        /// clears it together with _rall_take.
        /// </summary>
        private static bool _aorestart = false;     //自動運転状態から	cボタンを押した場合に動作用

        /// <summary>
        /// True when no run is in progress, so Start reads the grid again from step 1; false while
        /// a run is going or stopped part-way, so Start resumes it. Disconnects, grid edits and
        /// switching to manual set it back to true.
        /// </summary>
        private bool _prorgramReset = true;

        /// <summary>
        /// True until the first full read after connecting; while true, replies also copy the read
        /// set values into the write text boxes.
        /// </summary>
        private static bool _first = true;

        /// <summary>
        /// Start in manual mode sets 1 and in automatic mode sets 2; Stop in automatic mode sets 3
        /// when the meter port is open and 0 when there is no meter port. While it is 2, RALL
        /// replies do not toggle the start and stop buttons.
        /// </summary>
        private static int _operationState = 0;     //自動運転状態：1，プログラム運転状態：2

        //DR11 MRV1.4.4-3
        private static string MC_RAPS = "500000FFFF03000C00100001040000020800A80200";               //PA Set(r15298)(RAPS)
        /// <summary>
        /// Each MC_ value is a request written as hex text; ReadWriteLh turns every pair of
        /// characters into one byte. The read requests are sent as they stand; the write requests
        /// get an 8-character value from SendDataExchange appended, and MC_WOCS a 4-character
        /// literal chosen in LhGetDataTimer_Tick.
        /// </summary>
        private static string MC_RANS = "500000FFFF03000C00100001040000040800A80200";               //NA Set(r15300)(RANS)
        private static string MC_RCOS = "500000FFFF03000C00100001040000060800A80200";               //Cycle Target(r15302)(RCOS)
        private static string MC_RSPS = "500000FFFF03000C00100001040000080800A80200";               //Speed Target(r15304)(RSPS)
        private static string MC_RPIS = "500000FFFF03000C001000010400000A0800A80200";               //Pitch Target(r15306)(RPIS)
        private static string MC_RPOS = "500000FFFF03000C001000010400000C0800A80200";               //Positioning Target(r15308)(RPOS)
        private static string MC_RCOP = "500000FFFF03000C00100001040000DA0700A80200";               //TX CycleCount(r12266)(RCOP)
        private static string MC_RSPP = "500000FFFF03000C00100001040000E00700A80200";               //Speed Feedback(r12270)(RSPP)
        private static string MC_ROSP = "500000FFFF03000C00100001040000E40700A80100";               //State Monitor(r12274)(ROSP)
        private static string MC_WAPS = "500000FFFF03001000100001140000D00700A80200";               //PA Set(w12160)(WAPS)
        private static string MC_WANS = "500000FFFF03001000100001140000D40700A80200";               //NA Set(w12164)(WANS)
        private static string MC_WCOS = "500000FFFF03001000100001140000D80700A80200";               //Cycle Target(w12152)(WCOS)
        private static string MC_WSPS = "500000FFFF03001000100001140000DE0700A80200";               //Speed Target(w12154)(WSPS)
        private static string MC_WPIS = "500000FFFF03001000100001140000E80700A80200";               //Pitch Target(w12170)(WPIS)
        private static string MC_WPOS = "500000FFFF03001000100001140000EE0700A80200";               //Positioning Target(w12176)(WPOS)
        private static string MC_WOCS = "500000FFFF03000E00100001140000E20700A80100";               //Operation Command Set(w12162)(WOCS)

        /// <summary>
        /// 1 while a resistance measurement thread runs, 0 otherwise. GetRmDataThread sets and
        /// clears it; ProgramOperationTimer states 10 and 98 wait for 0, and Start is ignored while
        /// it is 1.
        /// </summary>
        private static int _rmOperationState = 0;

        private static int _dr11mrState = 0;
        private static int _dr11mrSpeed = 0;

        /// <summary>
        /// Target count of the current program step as text, set in state 0 and compared with the
        /// live count in states 1 and 2; state 99 empties it.
        /// </summary>
        private static string stepCount = "0";
        /// <summary>
        /// One program step: the count at which the step ends and the speed to run at. For the
        /// DR11MR types ReadProgram stores the speed times ten, e.g. grid speed 30 becomes 300.
        /// </summary>
        public class programData
        {
            public int count;
            public int speed;
            
            public programData(int count,int speed)
            {
                this.count = count;
                this.speed = speed;
            }
        }
        /// <summary>
        /// Built by ReadProgram from the grid when a new run starts and indexed by
        /// _currentProgramNo.
        /// </summary>
        private System.Collections.Generic.List<programData> _programDataList;      //プログラム運転のデータリスト
        /// <summary>
        /// Zero-based index of the step in progress; it also picks the highlighted grid row and the
        /// row CreateCsvData logs.
        /// </summary>
        private int _currentProgramNo;      //現在のプログラムNo.
        /// <summary>
        /// Number of steps: the grid's RowCount minus its new-entry row.
        /// </summary>
        private int _programLength;     //プログラム長

        private Module _etmModule;  //ETM MRのフォーマット通りにコマンドを送る
        private TcpObject _tcpObject;

        /// <summary>
        /// Created by LhConnect and set to null after a failed connect; SendMessage ignores
        /// requests while it is null.
        /// </summary>
        private TcpClient _tc;  //ETM用
        /// <summary>
        /// Stream of _tc, with 1 s read and write time-outs set in LhConnect.
        /// </summary>
        private NetworkStream _objStm;  //ETM用
        /// <summary>
        /// Opened by RmConnect and set to null after a failed connect. Elsewhere "not null and
        /// open" is the test for a connected meter.
        /// </summary>
        private SerialPort _rmPort;     //RM用
        /// <summary>
        /// These defaults come from the application's settings through ReadDefaultSetting and fill
        /// the connection boxes at load.
        /// </summary>
        private static string _defaultLhIpAdd;
        private static string _defaultLhPort;
        private static string _defaultLhTimeOut;
        private static string _defaultRmPort;
        private static string _defaultRmTimeOut;
        private static string _defaultFilePath;
        private static string _defaultFileName;
        /// <summary>
        /// Number of channels checked at load, counted from CH1 upward.
        /// </summary>
        private static int _defaultUseCh;
        private static string _defaultProgramData;
        /// <summary>
        /// Milliseconds ProgramOperationTimer sleeps after a step's count is reached, before it
        /// stops the machine or checks for the stop.
        /// </summary>
        private static int _defaultDelayTimer;
        private static string _defaultMachineType;            //ETM MRのフォーマット設定スイッチ

        //DR11MR用書き込み用値
        private static string _writeAngleP;
        /// <summary>
        /// _writeAngleP to _writePositioning hold values the read-all chain (states 20 to 23) takes
        /// from the device, so the write chain (states 16 to 19) can send them back unchanged with
        /// a new count and speed. _writeCount and _writeSpeed hold the decimal text to be written.
        /// </summary>
        private static string _writeAngleN;
        private static string _writeCount;
        private static string _writeSpeed;
        private static string _writePitch;
        private static string _writePositioning;

        /// <summary>
        /// State of ProgramOperationTimer_Tick. Main path: 0 write step, 5 verify, 50 start, 51
        /// confirm start, 1 wait for count, 2 stop, 33 confirm stop, 3 measure, 10 wait for meter,
        /// 4 log and next step; 98 is the measurement before the first step and 99 the end. DMLHP
        /// and DMLHPR skip 5 and 51; the remaining ASCII types also skip 33.
        /// </summary>
        private static int _programOperationState = 0;

        /// <summary>
        /// Read from the RALL reply for DMLHP and DMLHPR, otherwise 2. When it is 0 or 2, states 1
        /// and 2 move on one count before the step target.
        /// </summary>
        private static int _stopPosition;

        /// <summary>
        /// Append writer held open between LockCsvFile and ReleaseCsvFile; null when no file is
        /// open.
        /// </summary>
        private StreamWriter _swCsv;

        /// <summary>
        /// Signalled by ConnectCallback when BeginConnect completes; LhConnect waits on it for at
        /// most the time-out.
        /// </summary>
        private System.Threading.ManualResetEvent _connect =
            new System.Threading.ManualResetEvent(false);

        private IContainer components;
        private Label LhTitelLabel;
        private Label LhTimeOutSecLabel;
        private Label LhIpAddLabel;
        private TextBox LhIpAddTextBox;
        private Label LhTimeOutLabel;
        private TextBox LhTimeOutTextBox;
        private Button LhConnectButton;
        private Button LhDisconnectButton;
        private Label RmTitelLabel;
        private Label RmTimeOutSecLabel;
        private Label RmTimeOutLabel;
        private TextBox RmTimeOutTextBox;
        private Label RmPortLabel;
        private TextBox RmPortTextBox;
        private Button RmConnectButton;
        private Button RmDisconnectButton;
        private TextBox FilePathTextBox;
        private Label FilePathLabel;
        private System.Windows.Forms.Timer LhSendDataTimer;
        private Button SelectCsvFileButton;
        private TextBox LhReadCountTextBox;
        private Label CountValueLabel;
        private Label CountLabel;
        private TextBox LhbReadCountTextBox;
        private PictureBox pictureBox2;
        private PictureBox pictureBox1;
        private Label SpeedValueLabel;
        private Label SpeedLabel;
        private TextBox LhReadSpeedTextBox;
        private PictureBox pictureBox4;
        private PictureBox pictureBox3;
        private System.Windows.Forms.Timer GetAllDataTimer;
        private TextBox LhWriteCountSPTextBox;
        private TextBox LhWriteSpeedSPTextBox;
        private TextBox LhReadCountSPTextBox;
        private TextBox LhReadSpeedSPTextBox;
        private Label CountSpLabel;
        private Label SpeedSpLabel;
        private Label ReadSpLabel;
        private Label WriteSpLabel;
        private Button WriteSpButton;
        private RadioButton LhOperationStateAutoRadioButton;
        private RadioButton LhOperationStateManualRadioButton;
        private Button LhOperationStartButton;
        private Button LhOperationStopButton;
        private Label ResistanceLabel;
        private PictureBox pictureBox6;
        private TextBox RmCh8TextBox;
        private TextBox RmCh7TextBox;
        private TextBox RmCh6TextBox;
        private TextBox RmCh5TextBox;
        private CheckBox RmCh8CheckBox;
        private CheckBox RmCh7CheckBox;
        private CheckBox RmCh6CheckBox;
        private CheckBox RmCh5CheckBox;
        private TextBox RmCh4TextBox;
        private TextBox RmCh3TextBox;
        private TextBox RmCh2TextBox;
        private TextBox RmCh1TextBox;
        private CheckBox RmCh4CheckBox;
        private CheckBox RmCh3CheckBox;
        private CheckBox RmCh2CheckBox;
        private CheckBox RmCh1CheckBox;
        private PictureBox pictureBox5;
        private Button RmTestOperationButton;
        private Button ReadSpButton;
        private DataGridView LhProgramDataGridView;
        private System.Windows.Forms.Timer ProgramOperationTimer;
        private CheckBox EtmCheckBox;
        private Label label1;
        private TextBox testTextBox;
        private TextBox test2TextBox;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn Column3;
        private TextBox LhReadSpeed2TextBox;
        private TextBox textBox1;
        private ComboBox LhNameComboBox1;

        //_rmChCheckBox[n]とString[n]を同じにしなければならない
        /// <summary>
        /// チャンネルのチェックボックス　CH1から順番に格納
        /// </summary>
        private CheckBox[] _rmChCheckBox = new CheckBox[8];

        /// <summary>
        /// チャンネルの値のテキストボックス　CH1から順番に格納
        /// </summary>
        private TextBox[] _rmChTextBox = new TextBox[8];

        /// <summary>
        /// ETMMain Constructor.
        /// </summary>
        public ECP()
        {
            // Builds the controls only; settings, program data and the channel arrays are loaded
            // in DLDM111LH_Load.
            InitializeComponent();
        }

        /// <summary>
        /// Read default setting. 
        /// </summary>
        public void ReadDefaultSetting()
        {
            // A missing key comes back as null; Convert.ToInt16 below turns a null channel count
            // or delay into 0.
            NameValueCollection appSettings = ConfigurationManager.AppSettings;
            _defaultLhIpAdd = appSettings["ETM IpAddress"];
            _defaultLhPort =appSettings["ETM Port"];
            _defaultLhTimeOut = appSettings["ETM TimeOut"];
            _defaultRmPort = appSettings["RM3545 Port"];
            _defaultRmTimeOut = appSettings["RM3545 TimeOut"];

            _defaultFilePath = appSettings["CSV FilePath"];
            _defaultMachineType = appSettings["Machine Type"];

            // Only an empty value falls back to the working directory; a missing key leaves the
            // path null.
            if(_defaultFilePath == "")
            {
                _defaultFilePath = new DirectoryInfo(Directory.GetCurrentDirectory()) + @"";
            }

            _defaultFileName = appSettings["CSV FileName"];
            _defaultProgramData = appSettings["ETM ProgramData"];
            _defaultUseCh = Convert.ToInt16(appSettings["RM3545 UseChannel"]);
            _defaultDelayTimer = Convert.ToInt16(appSettings["Delay Timer"]);
            
            LhIpAddTextBox.Text = _defaultLhIpAdd;
            LhTimeOutTextBox.Text = _defaultLhTimeOut;
            RmPortTextBox.Text = _defaultRmPort;
            RmTimeOutTextBox.Text = _defaultRmTimeOut;
            // The box shows folder and file name joined with a backslash; LockCsvFile later uses
            // this text as the path.
            FilePathTextBox.Text = _defaultFilePath + @"\" + _defaultFileName;
            LhNameComboBox1.Text = _defaultMachineType;
        }

        /// <summary>
        /// Check default setting.
        /// </summary>
        public bool CheckDefaultSetting()
        {

            // Always returns false; DLDM111LH_Load ignores the result.
            return false;
        }

        /// <summary>
        /// Read default ETM program data. 
        /// </summary>
        public void ReadProgramData()
        {
            // The wider row header leaves room for the step numbers drawn in
            // LhProgramDataGridView_RowPostPaint.
            LhProgramDataGridView.Font = new Font("Segoe UI Symbol", 10);
            LhProgramDataGridView.RowTemplate.Height = 20;
            LhProgramDataGridView.RowHeadersWidth = 100;

            try
            {
                // Each line is "count,speed" and only the first two fields are used. A line
                // without a comma throws IndexOutOfRangeException, which the general catch shows,
                // and the rows added before it stay in the grid.
                using (StreamReader sr = new StreamReader(_defaultProgramData))
                {
                    LhProgramDataGridView.AllowUserToAddRows = true;
                    LhProgramDataGridView.AllowUserToDeleteRows = true;
                    while (!sr.EndOfStream)
                    {
                        string line = sr.ReadLine();
                        // CSVファイルの一行を読み込む
                        string[] values = line.Split(',');

                        int rowIndex = LhProgramDataGridView.Rows.Add();
                        LhProgramDataGridView.Rows[rowIndex].Cells[0].Value = values[0];
                        LhProgramDataGridView.Rows[rowIndex].Cells[1].Value = values[1];
                    }
                }
            }
            catch (FileNotFoundException)
            {
            }
            catch(Exception exception)
            {
                // A missing program file is passed over silently and the grid starts empty; any
                // other failure, such as a null path from the settings, is shown here.
                MessageBox.Show(exception.Message + "\n", "Connection Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // The grid keeps its new-entry row as the last row; ReadProgram and
                // CheckProgramData rely on that row being last and skip it.
                LhProgramDataGridView.AllowUserToAddRows = true;
                LhProgramDataGridView.AllowUserToDeleteRows = false;
            }
            
        }

        /// <summary>
        /// Order matters: settings must be read before the loop below uses _defaultUseCh, and the
        /// channel arrays must be filled before any connect or meter handler uses them.
        /// </summary>
        private void DLDM111LH_Load(object sender, EventArgs e)
        {
            ReadDefaultSetting();
            CheckDefaultSetting();
            
            ReadProgramData();

            //チェックボックスをそれぞれの配列に入れる
            //後で管理しやすいように配列にして実行する.
            //それぞれのチェックボックスの状態に依存する操作は
            //formMainクラスのButtonが押されたメソッドで呼び出して実行する

            _rmChCheckBox[0] = RmCh1CheckBox;     //CH1
            _rmChCheckBox[1] = RmCh2CheckBox;     //CH2
            _rmChCheckBox[2] = RmCh3CheckBox;     //CH3
            _rmChCheckBox[3] = RmCh4CheckBox;     //CH4
            _rmChCheckBox[4] = RmCh5CheckBox;     //CH5
            _rmChCheckBox[5] = RmCh6CheckBox;     //CH6
            _rmChCheckBox[6] = RmCh7CheckBox;     //CH7
            _rmChCheckBox[7] = RmCh8CheckBox;     //CH8

            _rmChTextBox[0] = RmCh1TextBox;     //CH1
            _rmChTextBox[1] = RmCh2TextBox;     //CH2
            _rmChTextBox[2] = RmCh3TextBox;     //CH3
            _rmChTextBox[3] = RmCh4TextBox;     //CH4
            _rmChTextBox[4] = RmCh5TextBox;     //CH5
            _rmChTextBox[5] = RmCh6TextBox;     //CH6
            _rmChTextBox[6] = RmCh7TextBox;     //CH7
            _rmChTextBox[7] = RmCh8TextBox;     //CH8

            //デフォルトのクリック状態
            for (int i = 0; i < _defaultUseCh; i++)
            {
                // With _defaultUseCh 3, CH1 to CH3 are checked here; the designer already checks
                // CH1 to CH4, so a smaller value still leaves those four checked.
                _rmChCheckBox[i].Checked = true;
            }
        }

        private void DLDM111LH_Shown(object sender, EventArgs e)
        {
            // Clearing ActiveControl leaves no control focused when the window first appears; many
            // handlers below do the same after changing the layout.
            ActiveControl = null;
        }

        /// <summary>
        /// Make a TCP/IP connection with ETM with the connect button. 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LhConnectionButton_Click(object sender, EventArgs e)
        {
            // Every flag is static and survives a disconnect, so all are reset here; leftovers
            // from a previous session could otherwise keep a chain going or keep polling blocked.
            _lhReadWriteState = 0;

            _syncObject = new object();
            _taken = false;
            _taken2 = false;
            _rwcs_take = false;
            _rall_take = false;
            _wwcs_take = false;
            _wst_take = false;
            _rb_click = false;
            _wb_click = false;
            _start = false;
            _aorestart = false;

            _first = true;

            _rmOperationState = 0;

            // EtmCheckBox is hidden; its Checked value records whether the selected type is one of
            // these four.
            if(LhNameComboBox1.Text == "DMLHP" || LhNameComboBox1.Text == "DMLHPR" ||
                LhNameComboBox1.Text == "DR11MR" || LhNameComboBox1.Text == "DR11MR Ver.1.4.4-3~")
            {
                EtmCheckBox.Checked = true;
            }
            else
            {
                EtmCheckBox.Checked = false;
            }

            // LhConnect blocks the UI thread for up to the time-out while it waits for the
            // connection.
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                LhConnect();
            }
            catch (SocketException)
            {
                MessageBox.Show("Failed to connect to Endurance Tesing Machine.\nCheck the power and the LAN connection.",
                    "Endurance Tesing Machine connection error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Leaving _tc null makes SendMessage ignore requests until a later connect
                // succeeds.
                _tc = null;
                return;
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message + "\nFailed to connect to Endurance Tesing Machine.\nCheck the power and the LAN connection.",
                    "Endurance Tesing Machine connection error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                if (_tc != null)
                {
                    _tc.Close();
                }
                _tc = null;
                return;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }

            DisplayLhConnect();

            // LhSendDataTimer (150 ms) sends whatever is queued; GetAllDataTimer queues a status
            // read whenever nothing is pending.
            LhSendDataTimer.Enabled = true;
            GetAllDataTimer.Enabled = true;

            // First read of the set values: "DR11MR Ver.1.4.4-3~" runs the chain 2 then 14 (count
            // target, then speed target); DR11MR reads the count target only; the other types read
            // the count target and, 300 ms later, the speed through Send2Message.
            if (LhNameComboBox1.Text == "DR11MR Ver.1.4.4-3~")
            {
                SpeedValueLabel.Text = "deg/s";
                //State取得
                SendMessage(2);
                _rwcs_take = true;
            }
            else if (LhNameComboBox1.Text == "DR11MR")
            {
                SpeedValueLabel.Text = "deg/s";
                //State取得
                SendMessage(2);
            }

            else
            {
                SpeedValueLabel.Text = "r/min";
                //State取得
                Send2Message(2, 3);
            }
        }

        /// <summary>
        /// Disconnect with ETM with the disconnect button.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LhDisconnectButton_Click(object sender, EventArgs e)
        {
            // A run in progress is dropped: its highlight is cleared and the next Start reads the
            // program from step 1.
            if (!_prorgramReset)
            {
                LhProgramDataGridView[0, _currentProgramNo].Style.BackColor = Color.White;
                LhProgramDataGridView[1, _currentProgramNo].Style.BackColor = Color.White;

                _prorgramReset = true;
                _operationState = 0;
            }

            // Polling stops, and with state 0 every LhSendDataTimer tick returns at once.
            GetAllDataTimer.Enabled = false;
            _rwcs_take = true;
            _rall_take = false;
            _lhReadWriteState = 0;

            Cursor.Current = Cursors.WaitCursor;
            _tc.Close();
            _objStm.Close();
            Cursor.Current = Cursors.Default;

            DisplayLhDisconnect();
        }

        /// <summary>
        /// set the IP address and port.
        /// </summary>
        public void LhConnect()
        {
            // ECP MR側のポート番号
            IPAddress LhIp = IPAddress.Parse(LhIpAddTextBox.Text);
            // The port is fixed by type: 1025 for "DR11MR Ver.1.4.4-3~", 1050 for DR11MR and 502
            // for all others.
            int LhPort = Convert.ToInt32(_defaultLhPort);
            if (LhNameComboBox1.Text == "DR11MR Ver.1.4.4-3~")
            {
                LhPort = 1025;
            }
             else if(LhNameComboBox1.Text == "DR11MR")
            {
                LhPort = 1050;
            }
            else
            {
                LhPort = 502;
            }

            // Timeoutの秒数に1000掛けたミリ秒数を格納
            int lhTimeOut = Convert.ToInt32(LhTimeOutTextBox.Text) * 1000;

            // Reset before each attempt so a signal left from an earlier attempt cannot end the
            // wait early. Example: a time-out box of 3 makes the wait 3000 ms.
            _connect.Reset();

            // IP Addressとport番号の設定
            _tc = new TcpClient();
            // ConnectCallback runs when the attempt completes, whether it succeeded or not, so a
            // refused connection ends the wait early and then fails in GetStream, which the
            // connect button's general catch reports.
            _tc.BeginConnect(LhIp, LhPort, ConnectCallback, _tc);
            // On time-out the client is closed and a SocketException thrown, which
            // LhConnectionButton_Click reports as a connection failure.
            if (!_connect.WaitOne(lhTimeOut))
            {
                // 接続失敗の場合は接続を閉じる
                _tc.Close();
                // エラーを表示
                throw new SocketException();
            }

            // データを受信ストリームを設定
            _objStm = _tc.GetStream();

            // Reads and writes on the stream give up after 1 s; ReadWriteLh reports the resulting
            // IOException and stops the timers.
            _objStm.WriteTimeout = 1000;
            _objStm.ReadTimeout = 1000;
        }

        private void ConnectCallback(IAsyncResult result)
        {
            // Only wakes LhConnect's wait; whether the connection exists is found out when
            // LhConnect calls GetStream.
            _connect.Set();
        }

        /// <summary>
        /// Make a connection with RM3545 with the connect button. 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RmConnectButton_Click(object sender, EventArgs e)
        {
            // Connecting the meter drops a run in progress, as the machine connect and disconnect
            // buttons do.
            if (!_prorgramReset)
            {
                LhProgramDataGridView[0, _currentProgramNo].Style.BackColor = Color.White;
                LhProgramDataGridView[1, _currentProgramNo].Style.BackColor = Color.White;

                _prorgramReset = true;
                _operationState = 0;
            }

            Cursor.Current = Cursors.WaitCursor;
            try
            {
                RmConnect();
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message + "\nFailed to connect to the resistance meter.\nCheck the power and the USB cable connection.",
                    "The resistance meter connection error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // A null port marks the meter as disconnected for the checks elsewhere.
                _rmPort = null;
                return;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }

            DisplayRmConnect();
        }

        /// <summary>
        /// Disconnect with RM3545 with the disconnect button.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RmDisconnectButton_Click(object sender, EventArgs e)
        {
            // Same run reset as the other connect and disconnect buttons.
            if (!_prorgramReset)
            {
                LhProgramDataGridView[0, _currentProgramNo].Style.BackColor = Color.White;
                LhProgramDataGridView[1, _currentProgramNo].Style.BackColor = Color.White;

                _prorgramReset = true;
                _operationState = 0;
            }
            Cursor.Current = Cursors.WaitCursor;
            // The port is closed but the object is kept, so later checks see it as not null but
            // not open.
            _rmPort.Close();
            Cursor.Current = Cursors.Default;

            DisplayRmDisconnect();
        }

        /// <summary>
        /// set serial communication setting for RM.
        /// </summary>
        public void RmConnect()
        {
            // The port name is used exactly as typed in the box.
            string rmPortName = RmPortTextBox.Text;
            int rmBaudRate = 9600;
            Parity rmParity = Parity.None;
            int rmDataBit = 8;
            StopBits rmSBit = StopBits.One;

            // Seconds to wait for a reply. A non-numeric entry throws here, before the port opens.
            int rmTimeOut = Convert.ToInt32(RmTimeOutTextBox.Text);

            // Fixed at 9600 baud, 8 data bits, no parity, 1 stop bit. Only the port name and the
            // read time-out come from the form.
            _rmPort = new SerialPort(rmPortName, rmBaudRate, rmParity, rmDataBit, rmSBit);
            // Example: a time-out box of 2 gives a 2000 ms read time-out, which limits how long
            // ReadWriteRm waits for the reply line.
            _rmPort.ReadTimeout = rmTimeOut * 1000;
            _rmPort.Open();
        }

        /// <summary>
        /// Create a CSV file or select one already created and open it exclusively.
        /// When RM measurement record start
        /// </summary>

        public bool LockCsvFile()
        {
            // The path comes from FilePathTextBox, so a file picked with Browse is the one used.
            string filePath = FilePathTextBox.Text;

            // 存在しない場合、ファイルを新規作成し、パスとヘッダーを記述
            if (!File.Exists(filePath))
            {
                try
                {
                    // A new file starts with a header matching the eleven fields CreateCsvData
                    // writes: date, count, speed and CH1 to CH8.
                    using (StreamWriter sw = new StreamWriter(filePath, false))
                    {
                        string header = string.Format("Date,Count,Speed,CH1,CH2,CH3,CH4,CH5,CH6,CH7,CH8");
                        sw.WriteLine(header);
                        sw.Close();
                    }
                }
                catch (Exception exception)
                {
                    MessageBox.Show(exception.Message, "File Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            // 存在する場合、確認メッセージを表示し、Yesの場合追記書き込み可能な状態でファイルを開く
            else if (MessageBox.Show("File already exists." + "\nAppend existing file?",
                "Caution", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
            {
                
                // Declining to append cancels the start; the Start handler then releases the file
                // and clears _start.
                return false;
            }

            try
            {
                // The writer stays open until ReleaseCsvFile, so every record of the run goes
                // through this one stream.
                _swCsv = new StreamWriter(filePath, true);
                return true;
            }
            catch (DirectoryNotFoundException exception)
            {
                MessageBox.Show(exception.Message, "File Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (UnauthorizedAccessException exception)
            {
                MessageBox.Show(exception.Message, "File Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (ArgumentException exception)
            {
                MessageBox.Show(exception.Message, "File Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (PathTooLongException exception)
            {
                MessageBox.Show(exception.Message, "File Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (IOException exception)
            {
                MessageBox.Show(exception.Message, "File Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Reached after one of the listed errors has been shown; other exception types
            // propagate to the caller.
            return false;
        }

        /// <summary>
        /// CSV記録中に記述
        /// </summary>
        /// <param name="outputData"></param>
        public void WriteCSV(string outputData)
        {
            string filePath = FilePathTextBox.Text;

           // Needs the writer opened by LockCsvFile; every caller runs during an automatic run
           // that opened it.
           _swCsv.WriteLine(outputData);
            // Flushing after each line puts each record in the file as soon as it is written
            // rather than when the writer closes.
            _swCsv.Flush();
        }

        /// <summary>
        /// CSVが記録終了状態
        /// </summary>
        public void ReleaseCsvFile()
        {
            // Does nothing when no file is open, so the stop, failure and end-of-run paths can all
            // call it.
            if (_swCsv != null)
            {
                _swCsv.Close();
                _swCsv = null;
            }
        }

        private void SelectCsvFileButton_Click(object sender, EventArgs e)
        {
            // Only picks a path; the file is created or opened at Start by LockCsvFile. With
            // CheckFileExists off, a name that does not exist yet can be entered.
            using (var ofd = new OpenFileDialog())
            {
                //最初に選択されるファイル名
                ofd.FileName = _defaultFileName;
                //起動時のディレクトリ
                ofd.InitialDirectory = _defaultFilePath;
                //フィルタ
                ofd.Filter = "CSV file(*.csv)|*.csv|All file(*.*)|*.*";
                //フィルタのインデックス
                ofd.FilterIndex = 1;
                //表示される文字列
                ofd.Title = "Input file name";
                //ダイアログが表示されるときに一回前に開いていたファイルを表示する.
                ofd.RestoreDirectory = true;
                //存在しないファイル名が指定されたら警告を表示する.
                ofd.CheckFileExists = false;
                ofd.CheckPathExists = true;

                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    FilePathTextBox.Text = ofd.FileName;
                }
            }
        }

        /// <summary>
        /// State 1 is the measurement taken before the first step: the live count and speed 0. Any
        /// other state logs the current step's count and speed as shown in the grid, so a DR11MR
        /// speed is written without the times-ten ReadProgram applies.
        /// </summary>
        public string CreateCsvData(int state)
        {
            // 現在日時を取得
            DateTime dt = DateTime.Now;
            string outputData;
            object count;
            object speed;

            if (state == 1)
            {
                count = LhReadCountTextBox.Text;
                speed = 0;
            }
            else
            {
                count = LhProgramDataGridView[0, _currentProgramNo].Value;
                speed = LhProgramDataGridView[1, _currentProgramNo].Value;
            }

            // Each record is the date and time, count, speed, then the eight channel texts in CH1
            // to CH8 order; an unchecked channel's box is empty, leaving an empty field.
            outputData = string.Format("{0}",
                    dt.ToString("yyyy/MM/dd HH:mm:ss"));

            outputData += string.Format(",{0},{1}", count, speed);

            foreach (TextBox textBox in _rmChTextBox)
            {
                outputData += string.Format(",{0}", textBox.Text);
            }

            return outputData;
        }

        /// <summary>
        /// Indicate ETM connection.
        /// </summary>
        public void DisplayLhConnect()
        {
            // Connection settings and the type are locked while connected, since the port, the
            // command set and the reply parsing all depend on the type.
            LhIpAddTextBox.Enabled = false;
            LhTimeOutTextBox.Enabled = false;
            LhConnectButton.Visible = false;
            LhDisconnectButton.Visible = true;
            LhNameComboBox1.Enabled = false;

            // ECPを繋いだ時に使用できる部分
            LhReadCountTextBox.Visible = true;
            CountValueLabel.Visible = true;
            LhReadSpeedTextBox.Visible = true;
            // The second speed box is used only by the DR11MR types, whose speed is shown with one
            // decimal.
            if (LhNameComboBox1.Text == "DR11MR" || LhNameComboBox1.Text == "DR11MR Ver.1.4.4-3~")
            {
                LhReadSpeed2TextBox.Visible = true;
            }
            
            SpeedValueLabel.Visible = true;
            LhProgramDataGridView.ReadOnly = false;     //DataGridViewの読み取り状態
            LhProgramDataGridView.AllowUserToAddRows = true;
            LhProgramDataGridView.AllowUserToDeleteRows = true;

            foreach (DataGridViewRow row in LhProgramDataGridView.Rows)
            {
                row.Visible = true;
            }

            LhOperationStateManualRadioButton.Visible = true;
            LhOperationStateAutoRadioButton.Visible = true;

            LhReadCountSPTextBox.Visible = true;
            LhReadSpeedSPTextBox.Visible = true;
            LhWriteCountSPTextBox.Visible = true;
            LhWriteSpeedSPTextBox.Visible = true;
            WriteSpButton.Visible = true;
            ReadSpButton.Visible = true;
            ReadSpLabel.Visible = true;
            WriteSpLabel.Visible = true;
            CountSpLabel.Visible = true;
            SpeedSpLabel.Visible = true;

            LhOperationStopButton.Visible = true;
            LhOperationStartButton.Visible = false;

            // With the meter connected only automatic mode is offered. Setting Checked raises the
            // shared CheckedChanged handler, which queues a count target of 0.
            if(_rmPort != null)
            {
                if (_rmPort.IsOpen)
                {
                    //Manualは消されて描画
                    LhOperationStateManualRadioButton.Visible = false;

                    LhOperationStateAutoRadioButton.Checked = true;
                }
            }


            // Applies the enabled state of the set-value controls for whichever mode is now
            // selected.
            if (LhOperationStateManualRadioButton.Checked)
            {
                DisplayManualOperation();
            }
            else if (LhOperationStateAutoRadioButton.Checked)
            {
                DisplayAutomaticOperation();
            }

            ActiveControl = null;
        }

        /// <summary>
        /// Indicate ETM disconnection.
        /// </summary>
        public void DisplayLhDisconnect()
        {
            // Reverses DisplayLhConnect: settings editable again, readouts hidden, grid editing
            // off.
            LhIpAddTextBox.Enabled = true;
            LhTimeOutTextBox.Enabled = true;
            LhConnectButton.Visible = true;
            LhDisconnectButton.Visible = false;
            LhNameComboBox1.Enabled = true;

            LhReadCountTextBox.Visible = false;
            CountValueLabel.Visible = false;
            LhReadSpeedTextBox.Visible = false;
            if (LhNameComboBox1.Text == "DR11MR" || LhNameComboBox1.Text == "DR11MR Ver.1.4.4-3~")
            {
                LhReadSpeed2TextBox.Visible = false;
            }
            SpeedValueLabel.Visible = false;

            LhProgramDataGridView.ReadOnly = true;
            // CancelEdit drops an unfinished cell edit so it is not committed into the now
            // read-only grid.
            LhProgramDataGridView.CancelEdit();
            LhProgramDataGridView.AllowUserToAddRows = false;
            LhProgramDataGridView.AllowUserToDeleteRows = false;

            LhOperationStateManualRadioButton.Visible = false;
            LhOperationStateAutoRadioButton.Visible = false;

            LhReadCountSPTextBox.Visible = false;
            LhReadSpeedSPTextBox.Visible = false;
            LhWriteCountSPTextBox.Visible = false;
            LhWriteSpeedSPTextBox.Visible = false;
            WriteSpButton.Visible = false;
            ReadSpButton.Visible = false;
            ReadSpLabel.Visible = false;
            WriteSpLabel.Visible = false;
            CountSpLabel.Visible = false;
            SpeedSpLabel.Visible = false;

            LhOperationStopButton.Visible = false;
            LhOperationStartButton.Visible = false;

            // If the meter is still connected, automatic mode is reselected, which also raises the
            // CheckedChanged handler.
            if(_rmPort != null)
            {
                if (_rmPort.IsOpen)
                {
                    LhOperationStateAutoRadioButton.Checked = true;
                    DisplayAutomaticOperation();
                }
            }

            ActiveControl = null;
        }

        /// <summary>
        /// Indicate RM connection.
        /// </summary>
        public void DisplayRmConnect()
        {
            // When the machine is also connected, manual mode is hidden and automatic mode forced,
            // as in DisplayLhConnect.
            if (_tc != null)
            {
                if (_tc.Connected)
                {
                    LhOperationStateManualRadioButton.Visible = false;

                    LhOperationStateAutoRadioButton.Checked = true;
                }
            }


            RmPortTextBox.Enabled = false;
            RmTimeOutTextBox.Enabled = false;
            RmConnectButton.Visible = false;
            RmDisconnectButton.Visible = true;

            // The channel check boxes and value boxes are shown; both arrays are in CH1 to CH8
            // order.
            foreach (var item in _rmChCheckBox)
            {
                item.Visible = true;
            }
            foreach (var item in _rmChTextBox)
            {
                item.Visible = true;
            }
            RmTestOperationButton.Visible = true;

            ActiveControl = null;
        }

        /// <summary>
        /// Indicate RM disconnection.
        /// </summary>
        public void DisplayRmDisconnect()
        {
            // Manual mode comes back only if the machine is still connected; automatic stays
            // selected.
            if (_tc != null)
            {
                if (_tc.Connected)
                {
                    LhOperationStateManualRadioButton.Visible = true;
                }
            }

            RmPortTextBox.Enabled = true;
            RmTimeOutTextBox.Enabled = true;
            RmConnectButton.Visible = true;
            RmDisconnectButton.Visible = false;

            foreach (var item in _rmChCheckBox)
            {
                item.Visible = false;
            }
            foreach (var item in _rmChTextBox)
            {
                item.Visible = false;
            }
            RmTestOperationButton.Visible = false;

            ActiveControl = null;
        }

        /// <summary>
        /// Display for manual operation.
        /// </summary>
        public void DisplayManualOperation()
        {
            // Manual mode lets the user read and write the count and speed set values directly.
            LhReadCountSPTextBox.Enabled = true;
            LhReadSpeedSPTextBox.Enabled = true;
            LhWriteCountSPTextBox.Enabled = true;
            LhWriteSpeedSPTextBox.Enabled = true;
            WriteSpButton.Enabled = true;
            ReadSpButton.Enabled = true;
            LhOperationStartButton.Visible = true;
            LhOperationStopButton.Visible = false;
        }

        /// <summary>
        /// Display for automatic operation.
        /// </summary>
        public void DisplayAutomaticOperation()
        {
            // In automatic mode the set values come from the program grid, so their boxes and
            // buttons are disabled.
            LhReadCountSPTextBox.Enabled = false;
            LhReadSpeedSPTextBox.Enabled = false;
            LhWriteCountSPTextBox.Enabled = false;
            LhWriteSpeedSPTextBox.Enabled = false;
            WriteSpButton.Enabled = false;
            ReadSpButton.Enabled = false;
            LhOperationStartButton.Visible = true;
            LhOperationStopButton.Visible = false;
        }

        /// <summary>
        /// Display ETM operation start.
        /// </summary>
        public void DisplayOperationStart()
        {
            // Mode, disconnect and grid editing are locked while running, so the program list
            // cannot change under ProgramOperationTimer.
            LhOperationStartButton.Visible = false;
            LhOperationStopButton.Visible = true;
            LhOperationStopButton.Enabled = true;
            LhDisconnectButton.Enabled = false;
            LhOperationStateManualRadioButton.Enabled = false;
            LhOperationStateAutoRadioButton.Enabled = false;
            LhProgramDataGridView.ReadOnly = true;
            LhProgramDataGridView.CancelEdit();
            LhProgramDataGridView.AllowUserToAddRows = false;
            LhProgramDataGridView.AllowUserToDeleteRows = false;

            // The meter controls are locked here only when no measurement is running; during one,
            // DisplayRmStart has already disabled them.
            if (_rmOperationState == 0)
            {
                RmConnectButton.Enabled = false;
                RmDisconnectButton.Enabled = false;

                foreach (CheckBox item in _rmChCheckBox)
                {
                    item.Enabled = false;
                }
                RmTestOperationButton.Enabled = false;
            }

        }


        /// <summary>
        /// Display ETM operation stop/completion.
        /// </summary>
        public void DisplayOperationStop()
        {
            // Nothing on the machine side is re-enabled while ProgramOperationTimer runs, since
            // the machine stops between steps as part of a run.
            if (!ProgramOperationTimer.Enabled)
            {
                // Also skipped while _start is set, so a stopped status that arrives just after
                // Start does not bring the start button back.
                if (!_start)
                {

                    LhOperationStartButton.Visible = true;
                    LhOperationStartButton.Enabled = true;
                    LhOperationStopButton.Visible = false;
                    LhDisconnectButton.Enabled = true;
                    LhOperationStateManualRadioButton.Enabled = true;
                    LhOperationStateAutoRadioButton.Enabled = true;
                    LhProgramDataGridView.ReadOnly = false;
                    LhProgramDataGridView.AllowUserToAddRows = true;
                    LhProgramDataGridView.AllowUserToDeleteRows = true;

                    if (LhOperationStateManualRadioButton.Checked)
                    {
                        ReadSpButton.Enabled = true;
                        WriteSpButton.Enabled = true;
                    }
                }

                // In manual mode the flag is cleared here, so the next stopped status does restore
                // the controls.
                if (LhOperationStateManualRadioButton.Checked)
                {
                _start = false;
                }

            }

            // The meter controls come back only when no measurement is running.
            if (_rmOperationState == 0)
            {
                RmConnectButton.Enabled = true;
                RmDisconnectButton.Enabled = true;

                foreach (CheckBox item in _rmChCheckBox)
                {
                    item.Enabled = true;
                }

            
                RmTestOperationButton.Enabled = true;
            }
        }

        /// <summary>
        /// Display RM operation start.
        /// </summary>
        public void DisplayRmStart()
        {
            // Runs on the measurement thread, so each change goes through Invoke to the UI thread;
            // ChangeControlStatus turns "false" into Enabled = false.
            this.Invoke((MyDelegate)(ChangeControlStatus), "false", RmDisconnectButton);
            this.Invoke((MyDelegate)(ChangeControlStatus), "false", RmDisconnectButton);

            foreach (CheckBox item in _rmChCheckBox)
            {
                this.Invoke((MyDelegate)(ChangeControlStatus), "false", item);
            }
            foreach (TextBox item in _rmChTextBox)
            {
                this.Invoke((MyDelegate)(ChangeControlStatus), "false", item);
            }
            this.Invoke((MyDelegate)(ChangeControlStatus), "false", RmTestOperationButton);
            this.Invoke((MyDelegate)(ChangeControlStatus), "false", LhOperationStartButton);
        }

        /// <summary>
        /// Display RM operation completion.
        /// </summary>
        public void DisplayRmCompletion()
        {
            // Reverse of DisplayRmStart, also through Invoke. ProgramOperationTimer and the Stop
            // button call it on the UI thread as well, where Invoke runs the change directly.
            this.Invoke((MyDelegate)(ChangeControlStatus), "true", RmDisconnectButton);
            this.Invoke((MyDelegate)(ChangeControlStatus), "true", RmDisconnectButton);

            foreach (CheckBox item in _rmChCheckBox)
            {
                this.Invoke((MyDelegate)(ChangeControlStatus), "true", item);
            }
            foreach (TextBox item in _rmChTextBox)
            {
                this.Invoke((MyDelegate)(ChangeControlStatus), "true", item);
            }
            this.Invoke((MyDelegate)(ChangeControlStatus), "true", RmTestOperationButton);
            this.Invoke((MyDelegate)(ChangeControlStatus), "true", LhOperationStartButton);
        }

        /// <summary>
        /// Display RM auto operation stop.
        /// </summary>
        public void DisplayRmAutoCompletion()
        {
            // After a measurement inside an automatic run only the value boxes and Start come
            // back; the check boxes and meter buttons stay disabled until DisplayRmCompletion runs
            // at the end.
            foreach (TextBox item in _rmChTextBox)
            {
                this.Invoke((MyDelegate)(ChangeControlStatus), "true", item);
            }
            this.Invoke((MyDelegate)(ChangeControlStatus), "true", LhOperationStartButton);
        }

        /// <summary>
        /// This timer is mainly used for writing/reading communication,
        /// if status >= 1 then read/write.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LhGetDataTimer_Tick(object sender, EventArgs e)
        {
            // Each tick sends at most one command: it maps _lhReadWriteState to a request, runs
            // ReadWriteLh, and passes any reply to GetLhData.
            string order = "";
            string data = "";
            string valueString = "";

            if (LhNameComboBox1.Text == "DR11MR Ver.1.4.4-3~")
            {
                // Hex requests for "DR11MR Ver.1.4.4-3~". The value written in states 10 to 19
                // passes through SendDataExchange first, e.g. count 1000 is appended as
                // "E8030000".
                switch (_lhReadWriteState)
                {
                    //制御がない場合，何もせずスキップ
                    case 0:
                        return;

                    //ECP MR固有設定
                    //自動運転状態CSV
                    case 2:
                        // States 2 to 6 keep the same roles as in the ASCII table below: count
                        // target, speed, status, start, stop.
                        order = MC_RCOS;
                        break;
                    case 3:
                        order = MC_RSPP;
                        break;
                    case 4:
                        order = MC_ROSP;
                        break;
                    case 5:
                        order = MC_WOCS + "0100";   //1バイト書き込み
                        break;
                    case 6:
                        order = MC_WOCS + "0200";   //1バイト書き込み
                        break;


                    //プログラム運転状態
                    case 10:
                        valueString = _writeCount;
                        SendDataExchange(ref valueString);       //10進数から16進数，4バイト別順
                        order = MC_WCOS + valueString;
                        break;
                    case 11:
                        valueString = _writeSpeed;
                        SendDataExchange(ref valueString);       //10進数から16進数，4バイト別順
                        order = MC_WSPS + valueString;
                        break;

                    //手動運転状態DR11MR固有設定
                    case 14:
                        order = MC_RSPS;
                        break;
                    case 15:
                        order = MC_RCOP;
                        break;
                    case 16:
                        valueString = _writeAngleP;
                        SendDataExchange(ref valueString);       //10進数から16進数，4バイト別順
                        order = MC_WAPS + valueString;
                        break;
                    case 17:
                        valueString = _writeAngleN;
                        SendDataExchange(ref valueString);       //10進数から16進数，4バイト別順
                        order = MC_WANS + valueString;
                        break;
                    case 18:
                        valueString = _writePitch;
                        SendDataExchange(ref valueString);       //10進数から16進数，4バイト別順
                        order = MC_WPIS + valueString;
                        break;
                    case 19:
                        valueString = _writePositioning;
                        SendDataExchange(ref valueString);       //10進数から16進数，4バイト別順
                        order = MC_WPOS + valueString;
                        break;
                    case 20:
                        order = MC_RAPS;
                        break;
                    case 21:
                        order = MC_RANS;
                        break;
                    case 22:
                        order = MC_RPIS;
                        break;
                    case 23:
                        order = MC_RPOS;
                        break;
                    case 24:
                        order = MC_WOCS + "0080";   //1バイト書き込み  直値反映
                        break;
                }
            }
            else
            {
                // ASCII commands framed by '#' for every other type.
                switch (_lhReadWriteState)
                {
                    case 0:
                        return;

                    case 1:
                        // Full status read, queued by GetAllDataTimer_Tick whenever nothing else
                        // is pending.
                        order = "#RALL#";
                        break;


                    //自動運転状態
                    case 2:
                        order = "#RCOS#";
                        break;
                    case 3:
                        if(LhNameComboBox1.Text == "DMLHP" || LhNameComboBox1.Text == "DMLHPR" ||
                            LhNameComboBox1.Text == "DR11MR")
                        {
                            order = "#RSPS#";
                        }
                        else
                        {
                            order = "#RSPP#";
                        }
                        break;
                    case 4:
                        order = "#RST1#";
                        break;
                    // Start (WST11) and stop (WST10), queued by the Start and Stop buttons and by
                    // the program.
                    case 5:
                        order = "#WST11#";
                        break;
                    case 6:
                        order = "#WST10#";
                        break;

                    //手動運転状態
                    case 10:
                        valueString = _writeCount;
                        // The count is padded to 8 digits, e.g. 1234 gives "#WCOS00001234#".
                        order = "#WCOS"
                            + valueString.PadLeft(8, '0') + "#";
                        break;
                    case 11:
                        valueString = _writeSpeed;
                        // The speed is padded to 3 digits, e.g. 45 gives "#WSPS045#".
                        order = "#WSPS"
                            + valueString.PadLeft(3, '0') + "#";
                        break;
                    case 12:
                        order = "#RWCS#";
                        break;
                    case 13:
                        // Count and speed in one command, 8 and 5 digits: count 1000 and speed 300
                        // give "#WWCS0000100000300#".
                        order = "#WWCS";
                        order += _writeCount.PadLeft(8, '0');
                        order += _writeSpeed.PadLeft(5, '0') + "#";
                        break;
                }
            }

            // On a reply, GetLhData parses it and may move the state on. Without a reply the state
            // is kept, so the same command goes out again next tick.
            if (ReadWriteLh(order, ref data))
            {
                string readData = "";

                try
                {
                    // A reply that fails to parse is dropped; the state below is still cleared
                    // unless a chain is running.
                    GetLhData(_lhReadWriteState, data, ref readData);
                }
                catch (Exception)
                {

                }
                // Back to idle only when no chain is running; during a chain GetLhData has already
                // set the next state.
                if (!_rwcs_take && !_rall_take && !_wwcs_take)
                {
                    _lhReadWriteState = 0;
                }
            }


    

            // When no chain is running, the pending marker is cleared and the monitor exited,
            // whether or not this tick got a reply. That lets GetAllDataTimer queue its next
            // status read and, with _taken2 cleared, lets ProgramOperationTimer continue.
            if (_taken && !_rwcs_take && !_rall_take && !_wwcs_take)
            {
                for (int i = 0; i < 5; i++)
                {
                    _taken = false;
                    if (_taken2)
                    {
                        _taken2 = false;
                    }
                }
                Monitor.Exit(_syncObject);
            }
        }


        /// <summary>
        /// receive data.
        /// </summary>
        /// <param name="data"></param>
        public void GetLhData(int orderState, string data, ref string readData)
        {
            // "DR11MR Ver.1.4.4-3~" replies arrive as hex text; ReceivedDataExchange pulls out the
            // value and the state that sent the request decides what to do with it. Any exception
            // here is caught by LhGetDataTimer_Tick.
            if (LhNameComboBox1.Text == "DR11MR Ver.1.4.4-3~")
            {
                string resultValue = "";

                // While a write chain or start/stop write is pending the reply is not converted,
                // since ReceivedDataExchange expects a read reply's layout; resultValue then stays
                // empty.
                if ((!_wwcs_take) && (!_wst_take))
                {
                    ReceivedDataExchange(ref data);   //16進数から10進数，4バイト別順
                    resultValue = data;
                }

                switch (orderState)
                {
                    case 0:
                        return;
                    //ECP MR固有設定
                    //自動運転状態CSV
                    case 2:
                        // Count target: shown in the read box, and copied to the write box on the
                        // first read after connect and during a set-value read.
                        LhReadCountSPTextBox.Text = resultValue;
                        if (_first)
                        {
                            LhWriteCountSPTextBox.Text = resultValue;
                        }

                        if (_rwcs_take)
                        {
                            LhWriteCountSPTextBox.Text = resultValue;
                            _lhReadWriteState = 14;
                        }

                        break;
                    case 3:
                        break;
                    case 4:
                        if (_rall_take)
                        {
                            _lhReadWriteState = 15;
                        }


                        // Keeps the two lowest bits of the status as a number: 6 is 110 in binary
                        // and its last two digits give 10, handled as stopped; 5 is 101 and gives
                        // 1, handled as running.
                        int operationState = Convert.ToInt32(Convert.ToString(Convert.ToInt32(resultValue), 2).Substring(
                            Convert.ToString(Convert.ToInt32(resultValue), 2).Length - 2, 2));

                        if (operationState == 10)
                        {
                            DisplayOperationStop();
                        }

                        if (operationState == 1)
                        {
                            _start = false;
                            DisplayOperationStart();
                        }
                        
                            break;
                    case 5:
                        // Start reply during a manual run brings back the set-value buttons.
                        if (_operationState == 1)
                        {
                            ReadSpButton.Enabled = true;
                            WriteSpButton.Enabled = true;
                        }

                        _wst_take = false;
                        break;
                    case 6:
                        _wst_take = false;
                        break;

                    //プログラム運転状態
                    case 10:
                        // In the write chain the count write is followed by the speed (11), the
                        // kept values (16 to 19) and the MC_WOCS write of state 24.
                        if (_wwcs_take)
                        {
                            _lhReadWriteState = 11;
                        }
                        break;
                    case 11:
                        if (_wwcs_take)
                        {
                            _lhReadWriteState = 16;
                        }
                        break;

                    //手動運転状態
                    case 14:

                        // Speed comes in tenths: 120 becomes "12.0" for the read box and "12" for
                        // the write box, which takes whole units.
                        resultValue = resultValue.Insert(resultValue.Length - 1, ".");

                        if (_rwcs_take)
                        {
                            LhReadSpeedSPTextBox.Text = resultValue;
                            LhWriteSpeedSPTextBox.Text = resultValue.Substring(0, resultValue.Length - 2);
                            _rwcs_take = false;

                            if(_rb_click)
                            {
                                if (LhOperationStateManualRadioButton.Checked)
                                {
                                    _rb_click = false;
                                    ReadSpButton.Enabled = true;
                                    WriteSpButton.Enabled = true;
                                }
                                LhOperationStartButton.Enabled = true;
                                LhOperationStopButton.Enabled = true;
                            }
                        }

                        if (_rall_take)
                        {
                            // In the read-all chain the speed goes to the second speed box and the
                            // chain moves on to the reads of states 20 to 23.
                            LhReadSpeed2TextBox.Text = resultValue;
                            _lhReadWriteState = 20;
                        }

                        if (_first)
                        {
                            LhWriteSpeedSPTextBox.Text = resultValue.Substring(0, resultValue.Length - 2);
                        }

                        break;
                    case 15:
                        // Live count; the read-all chain continues with the speed target (14).
                        LhReadCountTextBox.Text = resultValue;

                        if (_rall_take)
                        {
                            _lhReadWriteState = 14;
                        }
                        break;
                    case 16:
                        if (_wwcs_take)
                        {
                            _lhReadWriteState = 17;
                        }
                        break;
                    case 17:
                        if (_wwcs_take)
                        {
                            _lhReadWriteState = 18;
                        }
                        break;
                    case 18:
                        if (_wwcs_take)
                        {
                            _lhReadWriteState = 19;
                        }
                        break;
                    case 19:
                        if (_wwcs_take)
                        {
                            _lhReadWriteState = 24;
                        }
                        break;
                    case 20:
                        // Kept so the write chain can send it back unchanged.
                        _writeAngleP = resultValue;

                        if (_rall_take)
                        {
                            _lhReadWriteState = 21;
                        }
                        break;
                    case 21:
                        _writeAngleN = resultValue;

                        if (_rall_take)
                        {
                            _lhReadWriteState = 22;
                        }
                        break;
                    case 22:
                        _writePitch = resultValue;

                        if (_rall_take)
                        {
                            _lhReadWriteState = 23;
                        }
                        break;
                    case 23:
                        _writePositioning = resultValue;

                        // End of the read-all chain; LhGetDataTimer_Tick then goes idle and
                        // releases the pending marker.
                        if (_rall_take)
                        {
                            _rall_take = false;
                        }
                        if (_first)
                        {
                            _first = false;
                        }
                        break;

                    //直値反映時
                    case 24:
                        
                        // End of the write chain; when the Write button started it, the manual
                        // buttons come back.
                        if (_wwcs_take)
                        {
                            _wwcs_take = false;
                        }

                        if (_wb_click)
                        {
                            if (LhOperationStateManualRadioButton.Checked)
                            {
                                _wb_click = false;
                                ReadSpButton.Enabled = true;
                                WriteSpButton.Enabled = true;
                            }
                            LhOperationStartButton.Enabled = true;
                            LhOperationStopButton.Enabled = true;
                        }
                        break;
                }
            }
            else
            {
                // ASCII replies are told apart by fixed positions. RALL: "RALL" at 1 to 4, state
                // digit at 5, 8-digit count at 6 to 13, speed from 14 (5 digits for DR11MR, else
                // 3). Example "#RALL1000012340302#": running, count 1234, speed 30, stop position
                // 2.
                if (data.Substring(1, 4) == "RALL")
                {
                    int operationState = Convert.ToInt16(data.Substring(5, 1));
                    int readCount = Convert.ToInt32(data.Substring(6, 8));

                    //speed_targetとspeed_sourceはnotで16bit変数なので3バイトで受ける
                    int readSpeed = 0;

                    if (LhNameComboBox1.Text == "DR11MR")
                    {
                        // DR11MR speed is 5 digits in tenths: "00300" gives 300, shown as "30.0".
                        readSpeed = Convert.ToInt16(data.Substring(14, 5));

                        string displaySpeed = readSpeed.ToString().Insert(readSpeed.ToString().Length - 1, ".");

                        LhReadSpeed2TextBox.Text = displaySpeed;

                        if (_first)
                        {
                            LhReadSpeedSPTextBox.Text = displaySpeed;
                            LhWriteSpeedSPTextBox.Text = displaySpeed.Substring(0, displaySpeed.Length - 2);
                            _first = false;
                        }

                        if (LhOperationStateManualRadioButton.Checked)
                        {
                            ReadSpButton.Enabled = true;
                            WriteSpButton.Enabled = true;
                        }
                    }
                    else
                    {
                        readSpeed = Convert.ToInt16(data.Substring(14, 3));
                    }
                    
                    //停止位置
                    if (LhNameComboBox1.Text == "DMLHP" || LhNameComboBox1.Text == "DMLHPR")
                    {
                        _stopPosition = Convert.ToInt16(data.Substring(17, 1));
                    }
                    else
                    {
                        // Types without a stop-position digit use 2, which makes states 1 and 2
                        // act one count early.
                        _stopPosition = 2;
                    }


                    LhReadCountTextBox.Text = readCount.ToString();
                    LhReadSpeedTextBox.Text = readSpeed.ToString();

                    //プログラム運転中はOperation停止ボタン制御はしない
                    if (_operationState == 2)
                    {
                        // During a run the start and stop buttons are left to
                        // ProgramOperationTimer.
                        return;
                    }

                    // State digit 0 is handled as stopped and 1 as running.
                    if (operationState == 0)
                    {
                        DisplayOperationStop();
                    }

                    if (operationState == 1)
                    {
                        DisplayOperationStart();


                    }
                }
                else if (data.Substring(2, 3) == "WCS")
                {
                    // RWCS or WWCS reply: 8-digit count at 5 to 12, 5-digit speed in tenths at 13
                    // to 17. The checks at position 2 match read and write forms alike, e.g.
                    // "#RCOS" and "#WCOS" both have "CO" there.
                    int readCount = Convert.ToInt32(data.Substring(5, 8));

                    LhReadCountSPTextBox.Text = readCount.ToString();
                    LhWriteCountSPTextBox.Text = readCount.ToString();

                    int readSpeed = Convert.ToInt16(data.Substring(13, 5));

                    string displaySpeed = readSpeed.ToString().Insert(readSpeed.ToString().Length - 1, ".");

                    LhReadSpeedSPTextBox.Text = displaySpeed;
                    LhWriteSpeedSPTextBox.Text = displaySpeed.Substring(0, displaySpeed.Length - 2);
                }
                else if (data.Substring(2, 2) == "CO")
                {
                    // Count reply, e.g. "#RCOS00001234#" gives 1234.
                    int readCount = Convert.ToInt32(data.Substring(5, 8));

                    LhReadCountSPTextBox.Text = readCount.ToString();
                    LhWriteCountSPTextBox.Text = readCount.ToString();


                    // A Reload or Write request ends with this reply, so the manual buttons come
                    // back.
                    if (_rb_click || _wb_click)
                    {
                        if (LhOperationStateManualRadioButton.Checked)
                        {
                            _rb_click = false;
                            _wb_click = false;
                            ReadSpButton.Enabled = true;
                            WriteSpButton.Enabled = true;
                        }
                    }
                        LhOperationStartButton.Enabled = true;
                        LhOperationStopButton.Enabled = true;

                }
                else if (data.Substring(2, 2) == "SP")
                {
                    // DR11MR sends 5 digits in tenths; other types send 3 whole digits, e.g.
                    // "#WSPS030#" gives 30.
                    if (LhNameComboBox1.Text == "DR11MR")
                    {
                        int readSpeed = Convert.ToInt16(data.Substring(5, 5));
                        string displaySpeed = readSpeed.ToString().Insert(readSpeed.ToString().Length - 1, ".");
                        LhReadSpeedSPTextBox.Text = displaySpeed;
                        LhWriteSpeedSPTextBox.Text = displaySpeed.Substring(0, displaySpeed.Length - 2);
                    }
                    else
                    {
                        int readSpeed = Convert.ToInt32(data.Substring(5, 3));
                        LhReadSpeedSPTextBox.Text = readSpeed.ToString();
                        LhWriteSpeedSPTextBox.Text = readSpeed.ToString();
                    }

                    if (_rb_click || _wb_click)
                    {
                        if (LhOperationStateManualRadioButton.Checked)
                        {
                            _rb_click = false;
                            _wb_click = false;
                            ReadSpButton.Enabled = true;
                            WriteSpButton.Enabled = true;
                        }
                    }

                        LhOperationStartButton.Enabled = true;
                        LhOperationStopButton.Enabled = true;

                }
                else if (data.Substring(2, 3) == "ST1")
                {
                    // "ST1" covers RST1 and the WST10 and WST11 echoes; only the buttons are
                    // updated.
                    if (LhOperationStateManualRadioButton.Checked)
                    {
                        ReadSpButton.Enabled = true;
                        WriteSpButton.Enabled = true;
                    }
                    LhOperationStartButton.Enabled = true;
                    LhOperationStopButton.Enabled = true;

                    int operationState = Convert.ToInt16(data.Substring(5, 1));

                }
            }
        }

        /// <summary>
        /// Send order and receive data.
        /// </summary>
        /// <param name="order"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool ReadWriteLh(string order, ref string data)
        {
            // Sends one command and waits on the UI thread for its reply: 100 ms for "DR11MR
            // Ver.1.4.4-3~" and RALL, 500 ms otherwise. Returns false when nothing has arrived by
            // then, when the connection has closed, or after a reported stream error.
            if (LhNameComboBox1.Text == "DR11MR Ver.1.4.4-3~")
            {
                //送る命令内容の設定と送信をここで実施
                _etmModule = new Module();

                //送る命令内容の設定と送信
                int count = 0;
                // Two hex characters per byte, e.g. "5000" becomes 0x50, 0x00.
                byte[] MC_order = new byte[order.Length / 2];
                foreach (Match m in Regex.Matches(order, "(..)"))
                {
                    MC_order[count] = (byte)(Convert.ToInt32(m.Value, 16));
                    count++;
                }

                try
                {
                    _objStm.FlushAsync();
                    _objStm.Write(MC_order, 0, MC_order.GetLength(0));
                }
                catch (Exception exception)
                {
                    LhSendDataTimer.Enabled = false;
                    ProgramOperationTimer.Enabled = false;
                    _lhReadWriteState = 0;

                    // Stream errors stop both timers and clear the pending command before the
                    // message is shown; any other exception type is rethrown to the caller.
                    if (exception is ObjectDisposedException ||
                        exception is ArgumentOutOfRangeException ||
                        exception is ArgumentNullException ||
                        exception is IOException)
                    {
                        MessageBox.Show(exception.Message + "\nFailed to connect to Endurance Tesing Machine.\nCheck the connection and soft restart.",
                            "Endurance Tesing Machine connection error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        throw;
                    }

                    return false;
                }
            }
            else
            {
                //送る命令内容の設定と送信をここで実施
                byte[] lh_order = System.Text.Encoding.ASCII.GetBytes(Convert.ToString(order));
                try
                {
                    _objStm.FlushAsync();
                    // Before any command other than RALL, up to 50 waiting bytes are read and
                    // discarded, so a late reply to an earlier command is not taken as this one's.
                    if (order != "#RALL#")
                    {
                        if (_objStm.DataAvailable)
                        {
                            Byte[] buffer = new Byte[50];
                            _objStm.Read(buffer, 0, buffer.GetLength(0));
                        }
                    }
                    _objStm.Write(lh_order, 0, lh_order.GetLength(0));
                }
                catch (Exception exception)
                {
                    LhSendDataTimer.Enabled = false;
                    ProgramOperationTimer.Enabled = false;
                    _lhReadWriteState = 0;

                    if (exception is ObjectDisposedException ||
                        exception is ArgumentOutOfRangeException ||
                        exception is ArgumentNullException ||
                        exception is IOException)
                    {
                        MessageBox.Show(exception.Message + "\nFailed to connect to Endurance Tesing Machine.\nCheck the connection and soft restart.",
                            "Endurance Tesing Machine connection error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        throw;
                    }

                    return false;
                }
            }

            if (LhNameComboBox1.Text == "DR11MR Ver.1.4.4-3~" || order == "#RALL#")
            {
                Thread.Sleep(100);
            }
            else
            {
                Thread.Sleep(500);
            }

                //送った命令に対して，受信データがあるかどうか確認.
                if (_tc.Available == 0)
            {
                return false;
            }

            if (LhNameComboBox1.Text == "DR11MR Ver.1.4.4-3~")
            {
                //受信データ受取
                byte[] buffer = new byte[_tc.Available + 1];
                // The buffer is one byte longer than Available; ReceivedDataExchange drops that
                // last byte's pair from the hex text.
                _objStm.Read(buffer, 0, buffer.GetLength(0));

                string[] fieldData = new string[buffer.Length];
                // BitConverter writes "D0-00"; removing the dashes gives plain hex text such as
                // "D000".
                string hexString = BitConverter.ToString(buffer).Replace("-", string.Empty);

                int count = 0;

                data = "";
                foreach (Match m in Regex.Matches(hexString, "(..)"))
                {
                    fieldData[count] = m.Value.ToString();
                    count++;

                    data += m.Value.ToString();
                }

                testTextBox.Text = data;
            }
            else
            {
                byte[] buffer = new byte[50];
                MemoryStream ms = new MemoryStream();
                int size = 0;

                // Reads 50-byte chunks until nothing more is waiting and the last byte read is
                // '#', so a reply split across several TCP reads is joined.
                do
                {
                    try
                    {
                        size = _objStm.Read(buffer, 0, buffer.GetLength(0));
                    }
                    catch (Exception exception)
                    {
                        LhSendDataTimer.Enabled = false;
                        ProgramOperationTimer.Enabled = false;
                        _lhReadWriteState = 0;

                        if (exception is ObjectDisposedException ||
                            exception is ArgumentOutOfRangeException ||
                            exception is ArgumentNullException ||
                            exception is IOException)
                        {
                            MessageBox.Show(exception.Message + "\nFailed to connect to Endurance Tesing Machine.\nCheck the connection and soft restart.",
                                "Endurance Tesing Machine connection error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else
                        {
                            throw;
                        }

                        return false;
                    }

                    // A read of 0 bytes means the other side closed the connection.
                    if (size == 0)
                    {
                        return false;
                    }

                    ms.Write(buffer, 0, size);

                } while (_objStm.DataAvailable || buffer[size - 1] != '#');

                data = "";
                // The collected bytes are decoded with code page 932.
                data = System.Text.Encoding.GetEncoding(932).GetString(ms.ToArray(), 0, (int)ms.Length);

                testTextBox.Text = data;

                ms.Close();
            }

            return true;
        }

        /// <summary>
        /// Turns a hex read reply into decimal text: skips the first 22 characters, drops the last
        /// pair, and reads the rest with its bytes reversed. Example: a 32-character reply leaves
        /// "E8030000", reversed to "000003E8", which is 1000. A 28-character reply leaves 4
        /// characters, one 16-bit value.
        /// </summary>
        public void ReceivedDataExchange(ref string data)
        {
            string tempData;
            string newData;
            string decimalData;

            tempData = data.Substring(22);
            newData = tempData.Remove(tempData.Length - 2);


            decimalData = "";
            do
            {
                int newDataLength = newData.Length;
                decimalData += newData.Substring(newDataLength - 2);
                newData = newData.Remove(newDataLength - 2);
            } while (newData != "");

            data = Convert.ToInt32(decimalData, 16).ToString();
        }

        /// <summary>
        /// Inverse of ReceivedDataExchange for writes: decimal text to 8 hex digits with the lowest
        /// byte first. Example: "300" gives "12C", padded to "0000012C", then "2C010000".
        /// Non-numeric text throws FormatException.
        /// </summary>
        public void SendDataExchange(ref string data)
        {
            string convertData;
            string newData;
            string changeData;

            convertData = Convert.ToInt32(data, 10).ToString("X").PadLeft(8, '0');

            changeData = "";

            do
            {
                int convertDataLength = convertData.Length;
                changeData += convertData.Substring(convertDataLength - 2);
                convertData = convertData.Remove(convertDataLength - 2);
            } while (convertData != "");

            data = changeData;

        }


        /// <summary>
        /// Send ECP message.
        /// </summary>
        /// <param name="state"></param>
        public void SendMessage(int state)
        {
            // Does nothing while _tc is null, that is before the first successful connect or after
            // a failed one.
            if (_tc == null)
            {
                return;
            }

            // Cleared first because Monitor.TryEnter requires its lockTaken argument to be false
            // on entry.
            _taken = false;
            Monitor.TryEnter(_syncObject, ref _taken);

            // Replaces whatever command was pending; the next LhSendDataTimer tick sends it.
            _lhReadWriteState = state;
        }

        /// <summary>
        /// Queues state1, waits 300 ms on a pool thread so the UI thread stays free and the timer
        /// can send state1, then queues state2 back on the UI thread. Being async void, callers do
        /// not wait for the second request.
        /// </summary>
        public async void Send2Message(int state1,int state2)
        {
            SendMessage(state1);
            await Task.Run(() =>
            {

                Thread.Sleep(300);
            });
            SendMessage(state2);
        }


        /// <summary>
        /// Send ECP all data reading Message.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GetAllDataTimer_Tick(object sender, EventArgs e)
        {
            // Runs at the Timer default of 100 ms. Only when nothing is pending does it queue a
            // status read: RALL (state 1) for the ASCII types, or the read-all chain starting at
            // state 4 for "DR11MR Ver.1.4.4-3~".
            if (!_taken)
            {
                Monitor.TryEnter(_syncObject, ref _taken);


                if(LhNameComboBox1.Text == "DR11MR Ver.1.4.4-3~")
                {
                    _lhReadWriteState = 4;
                    _rall_take = true;
                }
                else
                {
                    _lhReadWriteState = 1;
                }

            }

        }


        /// <summary>
        /// Write count and speed value from setting value to ETM.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WriteSpButton_Click(object sender, EventArgs e)
        {
            // The buttons stay disabled until the reply that ends the write clears _wb_click.
            string order = "";
            string data = "";

            _wb_click = true;

            ReadSpButton.Enabled = false;
            WriteSpButton.Enabled = false;
            LhOperationStartButton.Enabled = false;
            LhOperationStopButton.Enabled = false;

            // An empty count becomes "0"; counts are not range-limited.
            _writeCount = CheckSpValue(LhWriteCountSPTextBox.Text, 0);

            if (LhNameComboBox1.Text == "DR11MR Ver.1.4.4-3~")
            {
                LhWriteCountSPTextBox.Text = _writeCount;
                LhReadCountSPTextBox.Text = _writeCount;

                _writeSpeed = CheckSpValue(LhWriteSpeedSPTextBox.Text, 1);

                LhWriteSpeedSPTextBox.Text = _writeSpeed;

                // The DR11MR types take speed in tenths: "30" becomes "300", shown as "30.0".
                _writeSpeed = _writeSpeed + "0";

                LhReadSpeedSPTextBox.Text = _writeSpeed.Insert(_writeSpeed.ToString().Length - 1, ".");

                // Starts the write chain with the count target; state 24 ends it. Clearing
                // _rall_take keeps a read-all in progress from running on into the write.
                SendMessage(10);

                _wwcs_take = true;
                _rall_take = false;
                return;
            }
            else if (LhNameComboBox1.Text == "DR11MR")
            {

                LhWriteCountSPTextBox.Text = _writeCount;
                LhReadCountSPTextBox.Text = _writeCount;

                _writeSpeed = CheckSpValue(LhWriteSpeedSPTextBox.Text, 1);

                LhWriteSpeedSPTextBox.Text = _writeSpeed;

                _writeSpeed = _writeSpeed + "0";

                LhReadSpeedSPTextBox.Text = _writeSpeed.Insert(_writeSpeed.ToString().Length - 1, ".");

                // DR11MR writes count and speed in one WWCS command.
                SendMessage(13);
            }
            else
            {
                _writeSpeed = CheckSpValue(LhWriteSpeedSPTextBox.Text, 1);

                // Other types write directly here, outside the timer, five times over. Echo
                // replies are recognised by length: "#WCOS00001234#" is 14 characters and
                // "#WSPS030#" is 9.
                for (int i = 0; i < 5; i++)
                {
                    order = "#WCOS"
                                + _writeCount.PadLeft(8, '0') + "#";
                    ReadWriteLh(order, ref data);

                    if (data != null)
                    {
                        if (data.Length == 14)
                        {
                            int readCount = Convert.ToInt32(data.Substring(5, 8));
                            LhReadCountSPTextBox.Text = readCount.ToString();
                            LhWriteCountSPTextBox.Text = readCount.ToString();
                        }
                    }

                    order = "#WSPS"
                                + _writeSpeed.PadLeft(3, '0') + "#";
                    ReadWriteLh(order, ref data);

                    if (data != null)
                    {
                        if (data.Length == 9)
                        {
                            int readSpeed = Convert.ToInt32(data.Substring(5, 3));
                            LhReadSpeedSPTextBox.Text = readSpeed.ToString();
                            LhWriteSpeedSPTextBox.Text = readSpeed.ToString();
                        }
                    }
                }
            }

            // For the types that reach here the buttons come back at once in manual mode, without
            // waiting for the timer.
            if (LhOperationStateManualRadioButton.Checked)
            {
                _rb_click = false;
                _wb_click = false;

                ReadSpButton.Enabled = true;
                WriteSpButton.Enabled = true;
                LhOperationStartButton.Enabled = true;
                LhOperationStopButton.Enabled = true;
            }

        }

        /// <summary>
        /// Normalises a count (state 0) or speed (state 1) typed as text. Empty gives "0" or "10".
        /// Speed is clamped to 10 up to a maximum of 90 for DMLHP and DMLHPR, 1200 for the DR11MR
        /// types and 120 otherwise: "5" gives "10", "150" on DMLHP gives "90". Counts are parsed
        /// only, so "0012" gives "12"; non-numeric text throws FormatException.
        /// </summary>
        public string CheckSpValue(string value, int state)
        {
            if(value == "")
            {
                switch (state)
                {
                    case 0:
                        return "0";
                    case 1:
                        return "10";
                }
            }

            int value_int = Convert.ToInt32(value);
            int maxSpeed = 120;

            if (LhNameComboBox1.Text == "DMLHP" || LhNameComboBox1.Text == "DMLHPR")
            {
                maxSpeed = 90;
            }
            else if (LhNameComboBox1.Text == "DR11MR" || LhNameComboBox1.Text == "DR11MR Ver.1.4.4-3~")
            {
                maxSpeed = 1200;
            }

            if (state == 1)
            {
                if (value_int < 10)
                {
                    value_int = 10;
                }

                else if (maxSpeed < value_int)
                {
                    value_int = maxSpeed;
                }
            }

            return value_int.ToString();
        }

        /// <summary>
        /// Read count and speed value from ETM to the Set textbox.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ReadSpButton_Click(object sender, EventArgs e)
        {
            // The buttons stay disabled until the reply that ends the read clears _rb_click. The
            // timer is stopped and the UI thread sleeps 500 ms before the read is queued.
            _rb_click = true;

            ReadSpButton.Enabled = false;
            WriteSpButton.Enabled = false;
            LhOperationStartButton.Enabled = false;
            LhOperationStopButton.Enabled = false;
            LhSendDataTimer.Stop();

            Thread.Sleep(500);

            if (LhNameComboBox1.Text == "DR11MR Ver.1.4.4-3~")
            {
                //State取得
                SendMessage(2);
                _rwcs_take = true;

                //受信するデータはRCOSのだから，_rall_takeを受けた時のためにrall_takeをfalseにしておく
                _rall_take = false;
            }
            else
            {
                Send2Message(2, 3);
            }

            LhSendDataTimer.Start();

        }

        /// <summary>
        /// Manual Operation Start with the check ON event of the manual operation radio button.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LhOperationStateManualRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Both radio buttons are wired to this handler, so it runs for the button being
            // cleared and for the one being set; each branch checks the current state.
            if (LhOperationStateManualRadioButton.Checked)
            {

                DisplayManualOperation();

                // Switching to manual drops the run in progress, so Automatic next starts from
                // step 1.
                if (!_prorgramReset)
                {
                    LhProgramDataGridView[0, _currentProgramNo].Style.BackColor = Color.White;
                    LhProgramDataGridView[1, _currentProgramNo].Style.BackColor = Color.White;

                    _prorgramReset = true;
                    _operationState = 0;
                }



            }

            if (LhOperationStateAutoRadioButton.Checked)
            {
                // Entering automatic mode queues a count target of 0 (state 10); each step writes
                // its own target later.
                _writeCount = "0";

                for (int i = 0; i < 5; i++)
                {
                    SendMessage(10);
                    Thread.Sleep(100);
                }

                DisplayAutomaticOperation();

                if (LhNameComboBox1.Text == "DR11MR Ver.1.4.4-3~")
                {
                    _rall_take = false;
                }
            }
        }

        /// <summary>
        /// Start ETM.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LhOperationStartButton_Click(object sender, EventArgs e)
        {
            // Ignored while a meter measurement runs.
            if (_rmOperationState == 1)
            {
                return;
            }

            LhOperationStopButton.Enabled = true;    //Stopボタン制御はこの下
            LhOperationStopButton.Visible = true;
            ReadSpButton.Enabled = false;
            WriteSpButton.Enabled = false;
            LhOperationStateManualRadioButton.Enabled = false;
            LhOperationStateAutoRadioButton.Enabled = false;

            // _start stays set until the device reports running or the run is stopped; see
            // DisplayOperationStop.
            _start = true;

            //Manual
            if (LhOperationStateManualRadioButton.Checked)
            {
                _operationState = 1;
                LhOperationStartButton.Enabled = false;
                LhOperationStartButton.Visible = false;

                for (int i = 0; i < 5; i++)
                {
                    // The UI thread sleeps between calls, so the timer does not tick in between;
                    // the last call leaves state 5 (start) queued for the next tick.
                    SendMessage(5);
                    Thread.Sleep(100);
                }


                if (LhNameComboBox1.Text == "DR11MR Ver.1.4.4-3~")
                {
                    // The start reply is then not parsed as a value, and any read-all chain is cut
                    // off.
                    _wst_take = true;
                    _rall_take = false;
                }

            }
            //Auto
            if (LhOperationStateAutoRadioButton.Checked)
            {

                LhOperationStartButton.Enabled = false;
                LhOperationStartButton.Visible = false;

                // Automatic mode needs the CSV file; ReadProgram then starts a new run or resumes
                // a stopped one, depending on _prorgramReset.
                if (LockCsvFile())
                {
                    _operationState = 2;
                    ReadProgram();
                }
                else
                {
                    ReleaseCsvFile();
                    _start = false;
                }
            }

        }

        /// <summary>
        /// Stop ETM.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LhOperationStopButton_Click(object sender, EventArgs e)
        {
            // Stopping in automatic mode leaves _prorgramReset false, so the next Start resumes at
            // the saved step instead of step 1.
            LhOperationStartButton.Enabled = true;
            LhOperationStartButton.Visible = true;
            ReadSpButton.Enabled = false;
            WriteSpButton.Enabled = false;
            _start = false;

            //Manual
            if (LhOperationStateManualRadioButton.Checked)
            {
                LhOperationStopButton.Enabled = false;
                LhOperationStopButton.Visible = false;

                for (int i = 0; i < 5; i++)
                {
                    SendMessage(6);
                    Thread.Sleep(100);
                }
                if (LhNameComboBox1.Text == "DR11MR Ver.1.4.4-3~")
                {
                    _wst_take = true;
                    _rall_take = false;
                }
                DisplayRmCompletion();

                _operationState = 0;
            }

            //Auto. Stop the Counter/timer operation when the Stop button is pressed
            if (LhOperationStateAutoRadioButton.Checked)
            {
                // The CSV is closed at once; a resumed run opens it again through LockCsvFile,
                // which then asks whether to append.
                ReleaseCsvFile();

                LhOperationStopButton.Enabled = false;
                LhOperationStopButton.Visible = false;

                // _operationState becomes 3 with the meter port open and 0 with no meter port; a
                // closed port object leaves it unchanged.
                if(_rmPort != null)
                {
                    if (_rmPort.IsOpen)
                    {
                        _operationState = 3;
                    }
                }
                else
                {
                    _operationState = 0;
                }

                LhOperationStopButton.Enabled = false;

                for (int i = 0; i < 10; i++)
                {
                    SendMessage(6);
                    Thread.Sleep(100);
                }

                DisplayRmCompletion();

                // Freezes ProgramOperationTimer with _programOperationState kept, for the resume
                // path in ReadProgram.
                ProgramOperationTimer.Enabled = false;
                if (LhNameComboBox1.Text == "DR11MR Ver.1.4.4-3~")
                {
                    _wst_take = true;
                    _rall_take = false;
                }
            }
        }

        /// <summary>
        /// Read data program.
        /// </summary>
        public void ReadProgram()
        {
            // New run: check the grid, clear old readings and build the step list. Resume: only
            // queue the start again.
            if (_prorgramReset)
            {
                if (!CheckProgramData())
                {
                    ReleaseCsvFile();
                    return;
                }

                foreach (TextBox item in _rmChTextBox)
                {
                    item.Text = "";
                }

                _programDataList = new List<programData>();
                // The last grid row is the new-entry row, so 5 rows mean 4 steps.
                _programLength = LhProgramDataGridView.RowCount - 1;

                int count = 0;

                // Stops before the new-entry row; a cell that is not a number throws
                // FormatException from Convert.ToInt32.
                foreach (DataGridViewRow row in LhProgramDataGridView.Rows)
                {
                    if (_programLength == count)
                    {
                        break;
                    }

                    int newCount = Convert.ToInt32(row.Cells[0].Value);


                    int newSpeed=0;

                    if (LhNameComboBox1.Text == "DR11MR" || LhNameComboBox1.Text == "DR11MR Ver.1.4.4-3~")
                    {
                        newSpeed = Convert.ToInt32(row.Cells[1].Value);
                        // Appending "0" multiplies by ten for the DR11MR types' tenths, e.g. 30
                        // becomes 300.
                        newSpeed = Convert.ToInt32(Convert.ToString(newSpeed) + "0");
                    }
                    else
                    {
                        newSpeed = Convert.ToInt32(row.Cells[1].Value);
                    }
                

                    programData newProgramDataList = new programData(newCount, newSpeed);

                    _programDataList.Add(newProgramDataList);

                    count++;
                }

                _prorgramReset = false;
                _currentProgramNo = 0;
                _programOperationState = 0;
                // No previous step yet; state 5 skips its old-count check while this is "0".
                beforeCount = "0";

                // With the meter connected, a measurement is taken before the first step; state 98
                // waits for it and logs it with the live count.
                if(_rmPort != null)
                {
                    if (_rmPort.IsOpen)
                    {
                        _rmOperationState = 1;
                        _programOperationState = 98;

                        Thread RmGetDataThread = new Thread(GetRmDataThread);

                        // Argument 1 marks a measurement inside an automatic run.
                        RmGetDataThread.Start(1);
                    }
                }
                else
                {
                    _programOperationState = 0;
                }

                ActiveControl = null;
            }
            else
            {
                LhOperationStartButton.Enabled = false;

                for (int i = 0; i<5; i++)
                {
                    SendMessage(5);
                    Thread.Sleep(100);
                }

                // Tells state 1 of ProgramOperationTimer_Tick that the run was resumed.
                _aorestart = true;
            }

            DisplayOperationStart();


            // From here the run advances in ProgramOperationTimer_Tick every 300 ms.
            ProgramOperationTimer.Enabled = true;

            ActiveControl = null;
        }
        /// <summary>
        /// Count target of the previous step as text; state 5 treats a read-back equal to it as the
        /// new target not yet applied.
        /// </summary>
        string beforeCount = "0";

        /// <summary>
        /// Program state machine, stepped every 300 ms. Several states poll the device in loops on
        /// the UI thread; a read with no reply ends the tick, and the next tick asks again.
        /// </summary>
        private void ProgramOperationTimer_Tick(object sender, EventArgs e)
        {
            // Shows the state number in a hidden text box.
            textBox1.Text = _programOperationState.ToString();

            // _taken2 pauses the program while LhSendDataTimer finishes a chained exchange.
            if (!_taken2)
            {
                switch (_programOperationState)
                {
                    //プログラム開始 :0
                    case 0:

                        //最初及び，最後のステップを判別
                        {
                            if (_currentProgramNo != 0)
                            {
                                // Remembers the previous step's target for the check in state 5.
                                programData beforeProgramDataList = _programDataList[_currentProgramNo - 1];

                                beforeCount = beforeProgramDataList.count.ToString();
                            }

                            programData programDataList = _programDataList[_currentProgramNo];

                            stepCount = programDataList.count.ToString();

                            // A step whose target has already been reached is skipped, e.g. target
                            // 1000 with the live count at 1200; after the last step the machine is
                            // stopped and the run ends (99).
                            if (Convert.ToInt32(stepCount)
                            <= Convert.ToInt32(LhReadCountTextBox.Text))
                            {
                                _currentProgramNo++;

                                if (_programLength <= _currentProgramNo)
                                {
                                    //色を白に戻す，プログラム操作の終了はRM側で処理中
                                    LhProgramDataGridView[0, _currentProgramNo - 1].Style.BackColor = Color.White;
                                    LhProgramDataGridView[1, _currentProgramNo - 1].Style.BackColor = Color.White;

                                    // Queues the stop; as elsewhere, the last call leaves state 6
                                    // for the next LhSendDataTimer tick.
                                    for (int i = 0; i < 10; i++)
                                    {
                                        SendMessage(6);
                                        Thread.Sleep(100);
                                    }

                                    DisplayRmCompletion();
                                    _programOperationState = 99;
                                }
                            }
                            else
                            {
                                //色変更
                                if (_currentProgramNo != 0)
                                {
                                    LhProgramDataGridView[0, _currentProgramNo - 1].Style.BackColor = Color.White;
                                    LhProgramDataGridView[1, _currentProgramNo - 1].Style.BackColor = Color.White;
                                }

                                // The active step is highlighted and scrolled into view.
                                LhProgramDataGridView[0, _currentProgramNo].Style.BackColor = Color.SpringGreen;
                                LhProgramDataGridView[1, _currentProgramNo].Style.BackColor = Color.SpringGreen;
                                LhProgramDataGridView.FirstDisplayedScrollingRowIndex = _currentProgramNo;

                                _writeCount = programDataList.count.ToString();
                                _writeSpeed = programDataList.speed.ToString();

                                // "DR11MR Ver.1.4.4-3~": the whole write chain is queued and the
                                // program waits (_taken2) until it ends, then checks the result in
                                // state 5.
                                if (LhNameComboBox1.Text == "DR11MR Ver.1.4.4-3~")
                                {
                                    for (int i = 0; i < 8; i++)
                                    {
                                        SendMessage(10);
                                        Thread.Sleep(100);
                                    }

                                    _wwcs_take = true;
                                    _rall_take = false;
                                    _taken2 = true;
                                    _programOperationState = 5;
                                }
                                else if (LhNameComboBox1.Text == "DR11MR")
                                {
                                    // DR11MR: one WWCS command, checked in state 5.
                                    for (int i = 0; i < 8; i++)
                                    {
                                        SendMessage(13);
                                        Thread.Sleep(100);
                                    }

                                    _programOperationState = 5;
                                }
                                else
                                {
                                    // Other types write directly and go on to start (50) without a
                                    // read-back.
                                    string order = "";
                                    string data = "";

                                    // Example: speed "150" on DMLHP is written as 90.
                                    _writeCount = CheckSpValue(_writeCount, 0);
                                    _writeSpeed = CheckSpValue(_writeSpeed, 1);

                                    for (int i = 0; i < 5; i++)
                                    {
                                        order = "#WCOS"
                                                    + _writeCount.PadLeft(8, '0') + "#";
                                        ReadWriteLh(order, ref data);

                                        if (data != null)
                                        {
                                            if (data.Length == 14)
                                            {
                                                int readCount = Convert.ToInt32(data.Substring(5, 8));
                                                LhReadCountSPTextBox.Text = readCount.ToString();
                                            }
                                        }

                                        order = "#WSPS"
                                                    + _writeSpeed.PadLeft(3, '0') + "#";
                                        ReadWriteLh(order, ref data);

                                        if (data != null)
                                        {
                                            if (data.Length == 9)
                                            {
                                                int readSpeed = Convert.ToInt32(data.Substring(5, 3));
                                                LhReadSpeedSPTextBox.Text = readSpeed.ToString();
                                            }
                                        }
                                    }

                                    _programOperationState = 50;
                                }

                                ActiveControl = null;
                            }
                        }

                        break;
                    //プログラム運転状態：5
                    case 5:
                        if (LhNameComboBox1.Text == "DR11MR Ver.1.4.4-3~")
                        {
                            test2TextBox.Text = "";

                            int count = 0;

                            string readOrder = MC_RCOS;
                            string readSpeedOrder = MC_RSPS;

                            string readData = "";
                            string readSpeedData = "";

                            int readCount = 0;   //反映前の値
                            int readSpeed = 0;

                            // Polls until the device's speed set value equals the written one. If
                            // the old count or a different speed comes back, the state returns to
                            // 0 so the step is written again. A read with no reply ends the tick,
                            // and the next tick asks again.
                            do
                            {
                                // Each pass reads the count target and then the speed target.
                                if (!ReadWriteLh(readOrder, ref readData) || !ReadWriteLh(readSpeedOrder, ref readSpeedData))
                                {
                                    return;
                                }

                                if (readData != null && readSpeedData != null)
                                {
                                    // A 32-character reply carries one 32-bit value; shorter
                                    // replies are skipped and the loop reads again.
                                    if (readData.Length == 32 && readSpeedData.Length == 32)
                                    {
                                        ReceivedDataExchange(ref readData);
                                        ReceivedDataExchange(ref readSpeedData);

                                        readCount = Convert.ToInt32(readData);
                                        readSpeed = Convert.ToInt32(readSpeedData);

                                        if (beforeCount != "0" && readCount.ToString() == beforeCount)
                                        {
                                            _programOperationState = 0;
                                            break;
                                        }
                                        if (readSpeed.ToString() != _writeSpeed)
                                        {
                                            _programOperationState = 0;
                                            break;
                                        }

                                        count++;
                                    }
                                }

                            } while (readSpeed.ToString() != _writeSpeed);


                            if (_programOperationState == 0)
                            {
                                return;
                            }

                            _programOperationState = 50;

                        }
                        else
                        {
                            test2TextBox.Text = "";

                            int count = 0;

                            string order = "#RAL2#";
                            string serverData = "";

                            int readCount = 0;   //反映前の値
                            int readSpeed = 0;

                            // RAL2 reply: count at 6 to 13 and 5-digit speed at 14. Only replies
                            // 21 characters long are parsed. A read with no reply ends the tick.
                            do
                            {
                                if (!ReadWriteLh(order, ref serverData))
                                {
                                    return;
                                }

                                if (serverData != null)
                                {
                                    test2TextBox.Text = serverData;

                                    if (serverData.Length == 21)
                                    {
                                        readCount = Convert.ToInt32(serverData.Substring(6, 8));
                                        readSpeed = Convert.ToInt32(serverData.Substring(14, 5));

                                        if (beforeCount != "0" && readCount.ToString() == beforeCount)
                                        {
                                            _programOperationState = 0;
                                            break;
                                        }
                                        if (readSpeed.ToString() != _writeSpeed)
                                        {
                                            _programOperationState = 0;
                                            break;
                                        }

                                        count++;
                                    }
                                }


                            } while (readSpeed.ToString() != _writeSpeed);

                            if (_programOperationState == 0)
                            {
                                return;
                            }
                            else
                            {
                                _programOperationState = 50;
                            }
                        }
                        break;

                    //運転状態取得 : 1
                    case 1:
                        //運転完了しているか運転状態取得
                        bool rmPortOpen = false;
                        // With the meter open, the ASCII types other than DMLHP and DMLHPR set
                        // speed 10 (state 11) and go through state 2; without it they need an
                        // exact count match and go straight to logging (4).
                        if(_rmPort != null)
                        {
                            if (_rmPort.IsOpen)
                            {
                                rmPortOpen = true;
                            }
                        }

                        int rmStartPosition = 0;

                        // Example: target 1000 with stop position 0 or 2 moves on at a live count
                        // of 999.
                        if (_stopPosition == 2 || _stopPosition == 0)
                        {
                            rmStartPosition = 1;
                        }

                        if (rmPortOpen)
                        {
                                if (LhNameComboBox1.Text == "DMLHP" || LhNameComboBox1.Text == "DMLHPR")
                                {

                                    if (Convert.ToInt32(LhReadCountTextBox.Text)
                                        >= Convert.ToInt32(stepCount) - rmStartPosition)
                                    {
                                        _programOperationState = 2;
                                    }

                                }
                                else if (LhNameComboBox1.Text == "DR11MR" || LhNameComboBox1.Text == "DR11MR Ver.1.4.4-3~")
                                {
                                    if (Convert.ToInt32(LhReadCountTextBox.Text)
                                        >= Convert.ToInt32(stepCount))
                                    {
                                        _programOperationState = 2;
                                    }
                                }
                                else
                                {
                                    if (Convert.ToInt32(LhReadCountTextBox.Text)
                                      >= Convert.ToInt32(stepCount) - rmStartPosition)
                                    {
                                        _writeSpeed = "10";
                                        SendMessage(11);

                                        _programOperationState = 2;
                                    }
                                }
                        }
                        else
                        {
                            if (LhNameComboBox1.Text == "DMLHP" || LhNameComboBox1.Text == "DMLHPR")
                            {
                                if (Convert.ToInt32(LhReadCountTextBox.Text)
                                    >= Convert.ToInt32(stepCount) - rmStartPosition)
                                {
                                    _programOperationState = 2;
                                }
                            }
                            else if (LhNameComboBox1.Text == "DR11MR" || LhNameComboBox1.Text == "DR11MR Ver.1.4.4-3~")
                            {
                                if (Convert.ToInt32(LhReadCountTextBox.Text)
                                    >= Convert.ToInt32(stepCount))
                                {
                                    _programOperationState = 2;
                                }
                            }
                            else
                            {
                                if (Convert.ToInt32(LhReadCountTextBox.Text)
                                == Convert.ToInt32(stepCount))
                                {
                                    _programOperationState = 4;
                                }
                            }
                        }

                        //手動(Manualに切り替えると放射状態に切り替わり，その状態からAutoを再開してもAutoの放射確認状態に戻らないので，ここで改修）
                        if (_aorestart)
                        {
                            // After a resume the read-all flag is dropped; for "DR11MR
                            // Ver.1.4.4-3~" the program then waits (_taken2) for the pending start
                            // exchange to finish.
                            _rall_take = false;
                            _aorestart = false;

                            if(LhNameComboBox1.Text == "DR11MR Ver.1.4.4-3~")
                            {
                                _taken2 = true;
                            }

                        }


                        break;

                    //ecpmr:運転完了判定
                    case 2:
                        if (LhNameComboBox1.Text == "DR11MR Ver.1.4.4-3~")
                        {
                            // No stop command is sent for this type; state 33 polls until the
                            // device reports stopped.
                            Thread.Sleep(_defaultDelayTimer);

                            _programOperationState = 33;

                        }
                        else if (LhNameComboBox1.Text == "DMLHP" || LhNameComboBox1.Text == "DMLHPR" ||LhNameComboBox1.Text == "DR11MR")
                        {
                            int startPosition = 0;

                            if (_stopPosition == 2 || _stopPosition == 0)
                            {
                                startPosition = 1;
                            }

                            // Same one-count-early rule as state 1.
                            if (Convert.ToInt32(LhReadCountTextBox.Text)
                                >= Convert.ToInt32(stepCount) - startPosition)
                            {

                                if (LhNameComboBox1.Text == "DR11MR")
                                {

                                    string WST10data = "";

                                    Thread.Sleep(_defaultDelayTimer);

                                    // DR11MR sends the stop (WST10) directly, outside the timer.
                                    ReadWriteLh("#WST10#", ref WST10data);

                                    //自動運転→アラーム停止でアラーム解除
                                    _programOperationState = 33;
                                }
                                else
                                {
                                    // DMLHP and DMLHPR queue the stop (state 6) instead.
                                    for (int i = 0; i < 7; i++)
                                    {
                                        SendMessage(6);
                                        Thread.Sleep(100);

                                        //自動運転→アラーム停止でアラーム解除
                                        _programOperationState = 33;
                                    }
                                }
                            }
                        }
                        else
                        {
                            //自動運転→プログラム運転中なら操作完了を待つ

                            if (Convert.ToInt32(LhReadCountTextBox.Text)
                                    == Convert.ToInt32(stepCount))
                            {

                                // Other types: exact count match, delay, queued stop, then
                                // measurement (3).
                                Thread.Sleep(_defaultDelayTimer);

                                SendMessage(6);
                                DisplayRmCompletion();
                                _programOperationState = 3;
                            }
                        }
                        break;

                    //自動運転(プログラム運転開始で判定)→ーー アラーム解除順番待ち(ecpmr)
                    case 33:
                        if (LhNameComboBox1.Text == "DR11MR Ver.1.4.4-3~")
                        {
                            int count = 0;

                            string order = MC_ROSP;
                            string data = "";

                            int readState = 0;   //反映前の値

                            // Loops until bits 1:0 read 10 (stopped). If they read 01 (still
                            // running), the state goes back to 2 to wait again. A read with no
                            // reply, or any other status, ends the tick, and the next tick asks
                            // again.
                            do
                            {
                                if (!ReadWriteLh(order, ref data))
                                {
                                    return;
                                }

                                if (data != null)
                                {
                                    if (data.Length == 28)
                                    {
                                        ReceivedDataExchange(ref data);

                                        readState = Convert.ToInt32(Convert.ToString(Convert.ToInt32(data), 2).Substring(
                                        Convert.ToString(Convert.ToInt32(data), 2).Length - 2, 2));


                                        if (readState == 1)
                                        {
                                            _programOperationState = 2;
                                            break;
                                        }

                                        if (readState != 10)
                                        {
                                            return;
                                        }

                                        count++;
                                    }
                                }
                            } while (readState != 10);


                            if (_programOperationState == 2)
                            {
                                return;
                            }

                            if (readState == 0)
                            {
                                return;
                            }
                        }
                        else
                        {
                            int count = 0;

                            string order = "#RALL#";
                            string serverData = "";

                            // Starts at 9 so the loop keeps polling until a valid reply arrives. A
                            // read with no reply, or a state other than 0, ends the tick, and the
                            // next tick asks again.
                            int readState = 9;   //反映前の値

                            do
                            {
                                if (!ReadWriteLh(order, ref serverData))
                                {
                                    return;
                                }

                                if (serverData != null)
                                {
                                    if (LhNameComboBox1.Text == "DR11MR")
                                    {
                                        if (serverData.Length == 21)
                                        {
                                            readState = Convert.ToInt32(serverData.Substring(5, 1));

                                            if (readState == 1)
                                            {
                                                _programOperationState = 2;
                                                break;
                                            }

                                            if (readState != 0)
                                            {
                                                return;
                                            }

                                            count++;
                                        }
                                    }
                                    else
                                    {
                                        if (serverData.Length == 19)
                                        {
                                            readState = Convert.ToInt32(serverData.Substring(5, 1));

                                            if (readState != 0)
                                            {
                                                return;
                                            }

                                            count++;
                                        }
                                    }
                                }
                            } while (readState != 0);

                            if (_programOperationState == 2)
                            {
                                return;
                            }
                        }


                        // Stop confirmed: the meter controls come back, then the state measures
                        // (3) when the meter is open or logs at once (4).
                        DisplayRmCompletion();

                        bool flag = false;

                        if (_rmPort != null)
                        {
                            if (_rmPort.IsOpen)
                            {
                                flag = true;
                            }
                        }

                        if (flag)
                        {
                            _programOperationState = 3;
                        }
                        else
                        {
                            _programOperationState = 4;
                        }

                        break;
                    //プログラム状態：3
                    //RMが測定開始：10
                    case 3:
                        // State 10 is set before the thread starts, so a tick that re-enters
                        // through Application.DoEvents only reaches case 10, which returns while
                        // the measurement runs.
                        _programOperationState = 10;
                        _rmOperationState = 1;

                        Thread RmGetDataThread = new Thread(GetRmDataThread);

                        RmGetDataThread.Start(1);

                        // The UI thread keeps pumping messages until the thread ends, so the
                        // thread's Invoke calls can run.
                        while (RmGetDataThread.IsAlive)
                        {
                            Application.DoEvents();
                        }
                        break;

                    //プログラム状態：4
                    //CSV記録
                    //currentProgramNo++
                    //再度プログラム開始
                    case 4:
                        // Logs the step just finished; _currentProgramNo still points at it.
                        WriteCSV(CreateCsvData(0));

                        _currentProgramNo++;

                        // More steps: back to 0. After the last: clear the highlight, queue the
                        // stop and end the run (99).
                        if (_currentProgramNo < _programLength)
                        {
                            _programOperationState = 0;
                        }
                        else
                        {
                            LhProgramDataGridView[0, _currentProgramNo - 1].Style.BackColor = Color.White;
                            LhProgramDataGridView[1, _currentProgramNo - 1].Style.BackColor = Color.White;

                            for (int i = 0; i < 8; i++)
                            {
                                SendMessage(6);
                                Thread.Sleep(100);
                            }

                            DisplayRmCompletion();
                            _programOperationState = 99;

                        }
                        break;

                    //計測状態スキップ
                    case 10:
                        // Waits for the measurement thread to clear _rmOperationState.
                        if (_rmOperationState != 0)
                        {
                            return;
                        }

                        _programOperationState = 4;
                        break;


                    //書き込み再設定
                    case 50:
                        // Queues the start (5) for the step just written.
                        for (int i = 0; i < 8; i++)
                        {
                            SendMessage(5);
                            Thread.Sleep(100);
                        }
                        _rall_take = false;

                        // The DR11MR types confirm the start in state 51 after the pending
                        // exchange (_taken2); the others go to counting (1) only while the Stop
                        // button is visible, i.e. the run has not been stopped.
                        if (LhNameComboBox1.Text == "DR11MR" || LhNameComboBox1.Text == "DR11MR Ver.1.4.4-3~")
                        {
                            //自動運転に戻る
                            _programOperationState = 51;
                            _taken2 = true;
                        }
                        else if(LhOperationStopButton.Visible)
                        {
                            _programOperationState = 1;
                        }
                        break;
                    case 51:
                        if (LhNameComboBox1.Text == "DR11MR Ver.1.4.4-3~")
                        {
                            string VOLP = MC_ROSP;     //自動運転状態の値
                            string VCOP = MC_RCOP;     //運転CNT
                            string serverVOLPData = "";
                            string serverVCOPData = "";
                            int VOLPreadState = 0;

                            // Exits when the live count equals the written target, or when bits
                            // 1:0 read 01 (running). If it reads 10 (stopped), the state goes back
                            // to 50 to restart. A read with no reply, or any other status, ends the
                            // tick, and the next tick asks again.
                            do
                            {
                                if (!ReadWriteLh(VOLP, ref serverVOLPData) || !ReadWriteLh(VCOP, ref serverVCOPData))
                                {
                                    return;
                                }

                                if (serverVOLPData != null && serverVCOPData != null)
                                {
                                    // The status reply is 28 characters (one 16-bit value) and the
                                    // count reply 32.
                                    if (serverVOLPData.Length == 28 && serverVCOPData.Length == 32)
                                    {
                                        ReceivedDataExchange(ref serverVOLPData);
                                        ReceivedDataExchange(ref serverVCOPData);

                                        VOLPreadState = Convert.ToInt32(Convert.ToString(Convert.ToInt32(serverVOLPData), 2).Substring(
                                        Convert.ToString(Convert.ToInt32(serverVOLPData), 2).Length - 2, 2));


                                        if (Convert.ToInt32(serverVCOPData) == Convert.ToInt32(_writeCount))
                                        {
                                            break;
                                        }

                                        if(VOLPreadState == 10)
                                        {
                                            _programOperationState = 50;
                                            break;
                                        }

                                        if (VOLPreadState != 1)
                                        {
                                            return;
                                        }
                                    }
                                }
                            } while (VOLPreadState != 1);




                            if (_programOperationState == 50)
                            {
                                return;
                            }

                            _programOperationState = 1;
                            _taken2 = true;
                        }
                        else
                        {
                            int count = 0;

                            string order = "#RALL#";
                            string serverData = "";

                            int readState = 9;   //反映前の値

                            // A read with no reply, or a DR11MR state other than 0 or 1, ends the
                            // tick, and the next tick asks again.
                            do
                            {
                                if (!ReadWriteLh(order, ref serverData))
                                {
                                    return;
                                }

                                if (serverData != null)
                                {
                                    if (LhNameComboBox1.Text == "DR11MR")
                                    {
                                        if (serverData.Length == 21)
                                        {
                                            readState = Convert.ToInt32(serverData.Substring(5, 1));

                                            if (Convert.ToInt32(serverData.Substring(6, 8)) == Convert.ToInt32(_writeCount))
                                            {
                                                break;
                                            }

                                            if (readState == 0)
                                            {
                                                _programOperationState = 50;                              
                                                break;
                                            }

                                            if (readState != 1)
                                            {
                                                return;
                                            }

                                            count++;
                                        }
                                    }
                                    else
                                    {
                                        if (serverData.Length == 19)
                                        {
                                            readState = Convert.ToInt32(serverData.Substring(5, 1));

                                            if (Convert.ToInt32(serverData.Substring(6, 8)) == Convert.ToInt32(_writeCount))
                                            {
                                                break;
                                            }

                                            if (readState == 0)
                                            {
                                                _programOperationState = 50;
                                                break;
                                            }

                                            count++;

                                        }
                                    }
                                }
                            } while (readState != 1);

                            if (_programOperationState == 50)
                            {
                                return;
                            }


                            _programOperationState = 1;
                        }
                        break;
                    case 98:
                        if (_rmOperationState != 0)
                        {
                            return;
                        }

                        // Logs the measurement taken before the first step, with the live count
                        // and speed 0.
                        WriteCSV(CreateCsvData(1));

                        _programOperationState = 0;
                        break;
                    //プログラム終了
                    case 99:
                        // Run finished: the next Start begins a new run from step 1, and the CSV
                        // file is closed.
                        stepCount = "";
                        _prorgramReset = true;

                        ProgramOperationTimer.Enabled = false;
                        _programOperationState = 0;
                        _operationState = 0;
                        _start = false;
                        _taken = false;

                        ReleaseCsvFile();
                        break;
                }
            }
        }

        /// <summary>
        /// CHECK if matching the set value with the program data.
        /// </summary>

        public bool CheckProgramData()
        {
            // Rows minus the new-entry row; a grid holding only that row has no program. Each step
            // needs both cells filled, and the first empty one is reported by its 1-based number.
            int programLength = LhProgramDataGridView.RowCount - 1;

            if (programLength == 0)
            {
                MessageBox.Show("Program of automatic operation is not set."
                    + "\nInput program data.",
                    "Automatic Operation Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            //NUMが入っているか確認
            for (int i = 0; i < programLength; i++)
            {
                if (LhProgramDataGridView.Rows[i].Cells[0].Value == null ||
                        LhProgramDataGridView.Rows[i].Cells[1].Value == null)
                {
                    MessageBox.Show("No." + (i + 1).ToString()
                        + " is not set", "Progarm Operation Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

            }

            return true;
        }

        /// <summary>
        /// Setting for the use channel and turn on the generator with the test button.
        /// </summary>
        /// <returns></returns>
        public bool RmWriteStatus()
        {
            // Builds one line switching each of the eight channels on or off, joined by ';'. With
            // CH1 and CH2 checked: "CH:STAT ON,1;CH:STAT ON,2;CH:STAT OFF,3;" and so on to
            // "CH:STAT OFF,8". At least one channel must be checked.
            string sendMessage = "";
            string receiveMessage = "";

            int count = 0;
            int checkChCount = 0;

            foreach (CheckBox item in _rmChCheckBox)
            {
                if (item.Checked == true)
                {
                    sendMessage += "CH:STAT ON,";
                    checkChCount++;
                }
                else
                {
                    sendMessage += "CH:STAT OFF,";
                }

                sendMessage += Convert.ToString(count + 1);

                if (count != 7)
                {
                    sendMessage += ";";
                }

                count++;
            }

            if (checkChCount == 0)
            {
                MessageBox.Show("Use channel is not set.\nSelect the use channel and try again.",
                    "Connection Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Sent with status 1, so no reply is read.
            return ReadWriteRm(1, sendMessage, ref receiveMessage);
        }

        /// <summary>
        /// Get value from RM with the test button.
        /// </summary>
        /// <returns></returns>
        public bool RmReadStatus(ref string receiveMessage)
        {
            // Sends "READ?" and returns the reply line, without its CR LF, in receiveMessage.
            string sendMessage = "READ?";
            receiveMessage = "";

            return ReadWriteRm(0, sendMessage, ref receiveMessage);
        }

        /// <summary>
        /// Send and receive with RM with the test button.
        /// </summary>
        /// <param name="sendMessage"></param>
        /// <param name="receiveMessage"></param>
        /// <returns></returns>
        public bool ReadWriteRm(int status, string sendMessage, ref string receiveMessage)
        {
            // Writes the message with CR LF; for status 0 it then reads up to the next CR LF,
            // waiting at most the port's read time-out. Each failure is shown and returns false.
            if (_rmPort == null)
            {
                MessageBox.Show("Failed to connect to the resistance meter.\nCheck the power and the USB cable connection.",
                     "The resistance meter connection error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // DiscardOutBuffer clears unsent output only; bytes already waiting in the input
                // buffer stay.
                _rmPort.DiscardOutBuffer();

                _rmPort.Write(sendMessage + "\r\n");

                if (status == 0)
                {
                    receiveMessage = _rmPort.ReadTo("\r\n");
                }
            }
            catch (IOException exception)
            {
                MessageBox.Show(exception.Message + "\nFailed to connect to the resistance meter.\nCheck the power and the USB cable connection.",
                     "The resistance meter connection error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (InvalidOperationException exception)
            {
                MessageBox.Show(exception.Message + "\nFailed to connect to the resistance meter.\nCheck the power and the USB cable connection.",
                     "The resistance meter connection error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (TimeoutException exception)
            {
                // Thrown by ReadTo when the meter does not answer within the read time-out.
                MessageBox.Show(exception.Message + "\nFailed to connect to the resistance meter.\nCheck the power and the USB cable connection.",
                     "The resistance meter connection error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (ArgumentException exception)
            {
                MessageBox.Show(exception.Message + "\nFailed to send message. Soft restart.",
                     "The resistance meter connection error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }

            return true;
        }

        /// <summary>
        /// Get from RM.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RmTestOperationButton_Click(object sender, EventArgs e)
        {
            // Test measurement: runs GetRmDataThread with 0 and pumps messages until it ends, so
            // its Invoke calls reach the UI thread.
            if (_rmPort == null)
            {
                MessageBox.Show("Failed to connect to the resistance meter.\nCheck the power and the USB cable connection.",
                     "The resistance meter connection error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (!_rmPort.IsOpen)
            {
                MessageBox.Show("Failed to connect to the resistance meter.\nCheck the power and the USB cable connection.",
                     "The resistance meter connection error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            Thread RmGetDataThread = new Thread(GetRmDataThread);

            RmGetDataThread.Start(0);

            while (RmGetDataThread.IsAlive)
            {
                Application.DoEvents();
            }
        }

        /// <summary>
        /// RM operation start.
        /// </summary>
        /// <param name="lockState"></param>

        public void GetRmDataThread(object lockState)
        {
            // Runs on a worker thread. lockState 1 marks a measurement inside an automatic run,
            // which ends with DisplayRmAutoCompletion; 0 is the test button, which ends with
            // DisplayRmCompletion.
            string receiveMessage = "";

            bool auto;

            if ((int)lockState == 1)
            {
                auto = true;
            }
            else
            {
                auto = false;
            }

            _rmOperationState = 1;
            DisplayRmStart();

            // Channel setup, then READ?; a failure in either skips the rest but still restores the
            // controls and clears _rmOperationState.
            bool flag = RmWriteStatus();

            if (flag)
            {
                flag = RmReadStatus(ref receiveMessage);
            }
            if (flag)
            {
                GetRmData(receiveMessage);
            }

            if (!auto)
            {
                DisplayRmCompletion();
            }
            else if (auto)
            {
                DisplayRmAutoCompletion();
            }

            // Clearing this releases states 10 and 98 of ProgramOperationTimer_Tick.
            _rmOperationState = 0;
            this.Invoke((MethodInvoker)delegate { ActiveControl = null; });

        }

        /// <summary>
        /// Set count value to text box.
        /// </summary>
        /// <param name="text"></param>
        /// <param name="control"></param>

        private delegate void MyDelegate(string _rmChText, Control _rmControl);
        /// <summary>
        /// Called through Invoke from GetRmData so the text box changes on the UI thread.
        /// </summary>
        internal void WriteRmChText(string text, Control control)
        {
            control.Text = text;
        }


        /// <summary>
        /// Set status to each label.
        /// </summary>
        /// <param name="state"></param>
        /// <param name="control"></param>

        internal void ChangeControlStatus(string state, Control control)
        {
            // "true" or "false" in any letter case is parsed; other text throws FormatException.
            control.Enabled = Convert.ToBoolean(state);
        }

        /// <summary>
        /// Write data to text box.
        /// </summary>
        /// <param name="receiveMessage"></param>

        public void GetRmData(string receiveMessage)
        {
            // The reply holds one comma-separated value per checked channel, in channel order, and
            // values go to checked channels only. Example: reply "1.2,3.4" with CH1 and CH3
            // checked gives CH1 1.2, CH2 empty, CH3 3.4.
            string[] tempStr = receiveMessage.Split(',');

            int count = 0;
            int count2 = 0;

            foreach (CheckBox item in _rmChCheckBox)
            {
                if (item.Checked)
                {
                    this.Invoke((MyDelegate)(WriteRmChText), tempStr[count2], _rmChTextBox[count]);
                    count2++;
                }
                else
                {
                    this.Invoke((MyDelegate)(WriteRmChText), "", _rmChTextBox[count]);
                }
                count++;
            }
        }

        /// <summary>
        /// Only digits and Backspace (8) are accepted, so no sign or decimal point can be typed;
        /// pasted text does not pass through this handler.
        /// </summary>
        private void LhWriteCountSPTextBox_KeyPress(object sender,
            KeyPressEventArgs e)
        {
            //テンキーでは[0]が[NumPad0]として区別される
            if ((e.KeyChar < '0' || '9' < e.KeyChar)
                && e.KeyChar != 8)
            {
                //押されたキーが 0～9でない場合は、
                //そのキー入力をキャンセルする
                e.Handled = true;
            }
        }

        /// <summary>
        /// Same rule for the speed box, whose value is in whole units.
        /// </summary>
        private void LhWriteSpeedSPTextBox_KeyPress(object sender,
            KeyPressEventArgs e)
        {
            //テンキーでは[0]が[NumPad0]として区別される
            if ((e.KeyChar < '0' || '9' < e.KeyChar)
                && e.KeyChar != 8)
            {
                //押されたキーが 0～9でない場合は、
                //そのキー入力をキャンセルする
                e.Handled = true;
            }
        }

        /// <summary>
        ///　セルの編集が終わったときのイベント
        /// </summary>
        private void LhProgramDataGridView_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            // エラーを示すアイコンが表示されていたら、もとに戻す
            ((DataGridView)sender).Rows[e.RowIndex].ErrorText = null;
        }

        /// <summary>
        /// セルの編集が終わろうとするときのイベント
        /// </summary>
        private void LhProgramDataGridView_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {

            // A rejected value is rolled back and, with e.Cancel, focus stays in the cell.
            DataGridView dgv = (DataGridView)sender;

            if (!CheckDataGridView(dgv, e))
            {
                //エラーを示すアイコンを表示させる
                dgv.Rows[e.RowIndex].ErrorText = "Invalid set value";
                //入力値を前の状態に戻す
                dgv.CancelEdit();
                e.Cancel = true;
            }
        }

        public bool CheckDataGridView(DataGridView dgv,
            DataGridViewCellValidatingEventArgs e)
        {

            // An empty new-entry row always passes, so leaving it does not trigger errors.
            if (e.RowIndex == dgv.NewRowIndex && e.FormattedValue.ToString() == "")
            {
                return true;
            }

            // A value passes only if CheckSpValue returns it unchanged: "0100" becomes "100" and
            // fails, speed "5" becomes "10" and fails. Counts must also be non-zero and larger
            // than the row above, e.g. 900 under 1000 fails.
            string columns = dgv.Columns[e.ColumnIndex].Name;
            string returnValue = "";

            //Count
            if (columns == "Column2")
            {
                returnValue = CheckSpValue(e.FormattedValue.ToString(), 0);

                if (e.RowIndex != 0)
                {
                    // An empty count in the row above converts to 0.
                    object lastValue = dgv.Rows[e.RowIndex - 1].Cells[e.ColumnIndex].Value;

                    if (returnValue == "")
                    {
                        returnValue = "0";
                    }

                    if (Convert.ToInt32(returnValue) <= Convert.ToInt32(lastValue))
                    {
                        return false;
                    }
                }

                if(returnValue == "0")
                {
                    return false;
                }
            }

            //Speed
            if (columns == "Column3")
            {
                returnValue = CheckSpValue(e.FormattedValue.ToString(), 1);
            }

            if (e.FormattedValue.ToString() != returnValue)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The grid reuses one editing text box, so the handler is removed before it is added to
        /// keep it attached only once.
        /// </summary>
        private void LhProgramDataGridView_EditingControlShowing(object sender,
           DataGridViewEditingControlShowingEventArgs e)
        {
            if (e.Control is DataGridViewTextBoxEditingControl)
            {
                DataGridView dgv = (DataGridView)sender;

                DataGridViewTextBoxEditingControl tb =
                    (DataGridViewTextBoxEditingControl)e.Control;
                //以前付けたハンドラを削除する
                tb.KeyPress -= new KeyPressEventHandler(dataGridViewTextBox_KeyPress);
                //KeyPressイベントハンドラを追加する
                tb.KeyPress += new KeyPressEventHandler(dataGridViewTextBox_KeyPress);
            }
        }

        //入力できる文字の制限を行うためキーイベントをハンドルする
        private void dataGridViewTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            //押されたキーが 0～9 と バックスペース 以外のときは、イベントをキャンセルする
            if ((e.KeyChar < '0' || '9' < e.KeyChar)
                && (e.KeyChar != '\b') && e.KeyChar != 8)
            {
                // Digits and Backspace only, so the speed column takes whole numbers although it
                // displays with format N1.
                e.Handled = true;
            }
        }

        /// <summary>
        /// プログラムの番号を自動的に振る
        /// </summary>
        private void LhProgramDataGridView_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            // Draws the 1-based step number right-aligned in the row header, 2 px inside its
            // edges.
            DataGridView dgv = (DataGridView)sender;

            //RowHeadersVisibleがfalseなら、すぐに抜ける
            if (!dgv.RowHeadersVisible)
            {
                return;
            }

            //行番号を描画する範囲を設定する
            Rectangle rect = new Rectangle(
                e.RowBounds.Left,
                e.RowBounds.Top,
                dgv.RowHeadersWidth,
                e.RowBounds.Height);
            rect.Inflate(-2, -2);
            //行番号を描画する
            TextRenderer.DrawText(e.Graphics,
                (e.RowIndex + 1).ToString(),
                dgv.Font,
                rect,
                dgv.ForeColor,
                TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
        }

        /// <summary>
        /// Any edit to the program drops a stopped run, so the next Start reads the grid again from
        /// step 1.
        /// </summary>
        private void LhProgramDataGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (!_prorgramReset)
            {
                LhProgramDataGridView[0, _currentProgramNo].Style.BackColor = Color.White;
                LhProgramDataGridView[1, _currentProgramNo].Style.BackColor = Color.White;

                _prorgramReset = true;
                _operationState = 0;
            }
        }

        //*====================not use==========================*//
        private void statusTextBox_TextChanged(object sender, EventArgs e)
        {

        }
        //*====================not use==========================*//
        private void LhProgramDataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Disposes the designer container, which holds the three timers.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. LhSendDataTimer ticks every 150 ms, ProgramOperationTimer every 300 ms
        /// and GetAllDataTimer at the default; both mode radio buttons share one CheckedChanged
        /// handler; the grid starts read-only with columns named "Column2" (count) and "Column3"
        /// (speed, N1), names CheckDataGridView matches; CH1 to CH4 start checked.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ECP));
            this.LhTitelLabel = new System.Windows.Forms.Label();
            this.LhTimeOutSecLabel = new System.Windows.Forms.Label();
            this.LhIpAddLabel = new System.Windows.Forms.Label();
            this.LhIpAddTextBox = new System.Windows.Forms.TextBox();
            this.LhTimeOutLabel = new System.Windows.Forms.Label();
            this.LhTimeOutTextBox = new System.Windows.Forms.TextBox();
            this.LhConnectButton = new System.Windows.Forms.Button();
            this.LhDisconnectButton = new System.Windows.Forms.Button();
            this.RmTitelLabel = new System.Windows.Forms.Label();
            this.RmTimeOutSecLabel = new System.Windows.Forms.Label();
            this.RmTimeOutLabel = new System.Windows.Forms.Label();
            this.RmTimeOutTextBox = new System.Windows.Forms.TextBox();
            this.RmPortLabel = new System.Windows.Forms.Label();
            this.RmPortTextBox = new System.Windows.Forms.TextBox();
            this.RmConnectButton = new System.Windows.Forms.Button();
            this.RmDisconnectButton = new System.Windows.Forms.Button();
            this.FilePathTextBox = new System.Windows.Forms.TextBox();
            this.FilePathLabel = new System.Windows.Forms.Label();
            this.LhSendDataTimer = new System.Windows.Forms.Timer(this.components);
            this.SelectCsvFileButton = new System.Windows.Forms.Button();
            this.LhReadCountTextBox = new System.Windows.Forms.TextBox();
            this.CountValueLabel = new System.Windows.Forms.Label();
            this.CountLabel = new System.Windows.Forms.Label();
            this.LhbReadCountTextBox = new System.Windows.Forms.TextBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.SpeedValueLabel = new System.Windows.Forms.Label();
            this.SpeedLabel = new System.Windows.Forms.Label();
            this.LhReadSpeedTextBox = new System.Windows.Forms.TextBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.GetAllDataTimer = new System.Windows.Forms.Timer(this.components);
            this.LhWriteCountSPTextBox = new System.Windows.Forms.TextBox();
            this.LhWriteSpeedSPTextBox = new System.Windows.Forms.TextBox();
            this.LhReadCountSPTextBox = new System.Windows.Forms.TextBox();
            this.LhReadSpeedSPTextBox = new System.Windows.Forms.TextBox();
            this.CountSpLabel = new System.Windows.Forms.Label();
            this.SpeedSpLabel = new System.Windows.Forms.Label();
            this.ReadSpLabel = new System.Windows.Forms.Label();
            this.WriteSpLabel = new System.Windows.Forms.Label();
            this.WriteSpButton = new System.Windows.Forms.Button();
            this.LhOperationStateAutoRadioButton = new System.Windows.Forms.RadioButton();
            this.LhOperationStateManualRadioButton = new System.Windows.Forms.RadioButton();
            this.LhOperationStartButton = new System.Windows.Forms.Button();
            this.LhOperationStopButton = new System.Windows.Forms.Button();
            this.ResistanceLabel = new System.Windows.Forms.Label();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.RmCh8TextBox = new System.Windows.Forms.TextBox();
            this.RmCh7TextBox = new System.Windows.Forms.TextBox();
            this.RmCh6TextBox = new System.Windows.Forms.TextBox();
            this.RmCh5TextBox = new System.Windows.Forms.TextBox();
            this.RmCh8CheckBox = new System.Windows.Forms.CheckBox();
            this.RmCh7CheckBox = new System.Windows.Forms.CheckBox();
            this.RmCh6CheckBox = new System.Windows.Forms.CheckBox();
            this.RmCh5CheckBox = new System.Windows.Forms.CheckBox();
            this.RmCh4TextBox = new System.Windows.Forms.TextBox();
            this.RmCh3TextBox = new System.Windows.Forms.TextBox();
            this.RmCh2TextBox = new System.Windows.Forms.TextBox();
            this.RmCh1TextBox = new System.Windows.Forms.TextBox();
            this.RmCh4CheckBox = new System.Windows.Forms.CheckBox();
            this.RmCh3CheckBox = new System.Windows.Forms.CheckBox();
            this.RmCh2CheckBox = new System.Windows.Forms.CheckBox();
            this.RmCh1CheckBox = new System.Windows.Forms.CheckBox();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.RmTestOperationButton = new System.Windows.Forms.Button();
            this.ReadSpButton = new System.Windows.Forms.Button();
            this.LhProgramDataGridView = new System.Windows.Forms.DataGridView();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ProgramOperationTimer = new System.Windows.Forms.Timer(this.components);
            this.EtmCheckBox = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.testTextBox = new System.Windows.Forms.TextBox();
            this.test2TextBox = new System.Windows.Forms.TextBox();
            this.LhReadSpeed2TextBox = new System.Windows.Forms.TextBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.LhNameComboBox1 = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LhProgramDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // LhTitelLabel
            // 
            this.LhTitelLabel.AutoSize = true;
            this.LhTitelLabel.Font = new System.Drawing.Font("Segoe UI Symbol", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LhTitelLabel.Location = new System.Drawing.Point(360, 9);
            this.LhTitelLabel.Name = "LhTitelLabel";
            this.LhTitelLabel.Size = new System.Drawing.Size(311, 32);
            this.LhTitelLabel.TabIndex = 69;
            this.LhTitelLabel.Text = "Endurance Testing Machine";
            // 
            // LhTimeOutSecLabel
            // 
            this.LhTimeOutSecLabel.AutoSize = true;
            this.LhTimeOutSecLabel.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LhTimeOutSecLabel.Location = new System.Drawing.Point(480, 83);
            this.LhTimeOutSecLabel.Name = "LhTimeOutSecLabel";
            this.LhTimeOutSecLabel.Size = new System.Drawing.Size(24, 15);
            this.LhTimeOutSecLabel.TabIndex = 74;
            this.LhTimeOutSecLabel.Text = "sec";
            // 
            // LhIpAddLabel
            // 
            this.LhIpAddLabel.AutoSize = true;
            this.LhIpAddLabel.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LhIpAddLabel.Location = new System.Drawing.Point(370, 53);
            this.LhIpAddLabel.Name = "LhIpAddLabel";
            this.LhIpAddLabel.Size = new System.Drawing.Size(65, 15);
            this.LhIpAddLabel.TabIndex = 73;
            this.LhIpAddLabel.Text = "IP Address:";
            // 
            // LhIpAddTextBox
            // 
            this.LhIpAddTextBox.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LhIpAddTextBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LhIpAddTextBox.Location = new System.Drawing.Point(440, 49);
            this.LhIpAddTextBox.MaxLength = 15;
            this.LhIpAddTextBox.Name = "LhIpAddTextBox";
            this.LhIpAddTextBox.Size = new System.Drawing.Size(80, 23);
            this.LhIpAddTextBox.TabIndex = 72;
            // 
            // LhTimeOutLabel
            // 
            this.LhTimeOutLabel.AutoSize = true;
            this.LhTimeOutLabel.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LhTimeOutLabel.Location = new System.Drawing.Point(370, 83);
            this.LhTimeOutLabel.Name = "LhTimeOutLabel";
            this.LhTimeOutLabel.Size = new System.Drawing.Size(58, 15);
            this.LhTimeOutLabel.TabIndex = 71;
            this.LhTimeOutLabel.Text = "Time out:";
            // 
            // LhTimeOutTextBox
            // 
            this.LhTimeOutTextBox.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LhTimeOutTextBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LhTimeOutTextBox.Location = new System.Drawing.Point(440, 79);
            this.LhTimeOutTextBox.MaxLength = 3;
            this.LhTimeOutTextBox.Name = "LhTimeOutTextBox";
            this.LhTimeOutTextBox.Size = new System.Drawing.Size(30, 23);
            this.LhTimeOutTextBox.TabIndex = 70;
            this.LhTimeOutTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // LhConnectButton
            // 
            this.LhConnectButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.LhConnectButton.Font = new System.Drawing.Font("Segoe UI Symbol", 12F);
            this.LhConnectButton.Location = new System.Drawing.Point(690, 50);
            this.LhConnectButton.Name = "LhConnectButton";
            this.LhConnectButton.Size = new System.Drawing.Size(140, 60);
            this.LhConnectButton.TabIndex = 75;
            this.LhConnectButton.Text = "Connect/\r\nDisconnect";
            this.LhConnectButton.UseVisualStyleBackColor = true;
            this.LhConnectButton.Click += new System.EventHandler(this.LhConnectionButton_Click);
            // 
            // LhDisconnectButton
            // 
            this.LhDisconnectButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.LhDisconnectButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.LhDisconnectButton.Font = new System.Drawing.Font("Segoe UI Symbol", 12F);
            this.LhDisconnectButton.Location = new System.Drawing.Point(690, 50);
            this.LhDisconnectButton.Name = "LhDisconnectButton";
            this.LhDisconnectButton.Size = new System.Drawing.Size(140, 60);
            this.LhDisconnectButton.TabIndex = 76;
            this.LhDisconnectButton.Text = "Connect/\r\nDisconnect";
            this.LhDisconnectButton.UseVisualStyleBackColor = false;
            this.LhDisconnectButton.Visible = false;
            this.LhDisconnectButton.Click += new System.EventHandler(this.LhDisconnectButton_Click);
            // 
            // RmTitelLabel
            // 
            this.RmTitelLabel.AutoSize = true;
            this.RmTitelLabel.Font = new System.Drawing.Font("Segoe UI Symbol", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RmTitelLabel.Location = new System.Drawing.Point(850, 9);
            this.RmTitelLabel.Name = "RmTitelLabel";
            this.RmTitelLabel.Size = new System.Drawing.Size(210, 32);
            this.RmTitelLabel.TabIndex = 82;
            this.RmTitelLabel.Text = "Digital Multimeter";
            // 
            // RmTimeOutSecLabel
            // 
            this.RmTimeOutSecLabel.AutoSize = true;
            this.RmTimeOutSecLabel.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RmTimeOutSecLabel.Location = new System.Drawing.Point(970, 83);
            this.RmTimeOutSecLabel.Name = "RmTimeOutSecLabel";
            this.RmTimeOutSecLabel.Size = new System.Drawing.Size(24, 15);
            this.RmTimeOutSecLabel.TabIndex = 81;
            this.RmTimeOutSecLabel.Text = "sec";
            this.RmTimeOutSecLabel.Visible = false;
            // 
            // RmTimeOutLabel
            // 
            this.RmTimeOutLabel.AutoSize = true;
            this.RmTimeOutLabel.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RmTimeOutLabel.Location = new System.Drawing.Point(860, 83);
            this.RmTimeOutLabel.Name = "RmTimeOutLabel";
            this.RmTimeOutLabel.Size = new System.Drawing.Size(58, 15);
            this.RmTimeOutLabel.TabIndex = 80;
            this.RmTimeOutLabel.Text = "Time out:";
            this.RmTimeOutLabel.Visible = false;
            // 
            // RmTimeOutTextBox
            // 
            this.RmTimeOutTextBox.Enabled = false;
            this.RmTimeOutTextBox.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RmTimeOutTextBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.RmTimeOutTextBox.Location = new System.Drawing.Point(930, 79);
            this.RmTimeOutTextBox.MaxLength = 3;
            this.RmTimeOutTextBox.Name = "RmTimeOutTextBox";
            this.RmTimeOutTextBox.Size = new System.Drawing.Size(30, 23);
            this.RmTimeOutTextBox.TabIndex = 79;
            this.RmTimeOutTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.RmTimeOutTextBox.Visible = false;
            // 
            // RmPortLabel
            // 
            this.RmPortLabel.AutoSize = true;
            this.RmPortLabel.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RmPortLabel.Location = new System.Drawing.Point(860, 53);
            this.RmPortLabel.Name = "RmPortLabel";
            this.RmPortLabel.Size = new System.Drawing.Size(32, 15);
            this.RmPortLabel.TabIndex = 78;
            this.RmPortLabel.Text = "Port:";
            // 
            // RmPortTextBox
            // 
            this.RmPortTextBox.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RmPortTextBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.RmPortTextBox.Location = new System.Drawing.Point(930, 49);
            this.RmPortTextBox.MaxLength = 15;
            this.RmPortTextBox.Name = "RmPortTextBox";
            this.RmPortTextBox.Size = new System.Drawing.Size(80, 23);
            this.RmPortTextBox.TabIndex = 77;
            // 
            // RmConnectButton
            // 
            this.RmConnectButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.RmConnectButton.Font = new System.Drawing.Font("Segoe UI Symbol", 12F);
            this.RmConnectButton.Location = new System.Drawing.Point(1040, 50);
            this.RmConnectButton.Name = "RmConnectButton";
            this.RmConnectButton.Size = new System.Drawing.Size(140, 60);
            this.RmConnectButton.TabIndex = 83;
            this.RmConnectButton.Text = "Connect/\r\nDisconnect";
            this.RmConnectButton.UseVisualStyleBackColor = true;
            this.RmConnectButton.Click += new System.EventHandler(this.RmConnectButton_Click);
            // 
            // RmDisconnectButton
            // 
            this.RmDisconnectButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.RmDisconnectButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.RmDisconnectButton.Font = new System.Drawing.Font("Segoe UI Symbol", 12F);
            this.RmDisconnectButton.Location = new System.Drawing.Point(1040, 50);
            this.RmDisconnectButton.Name = "RmDisconnectButton";
            this.RmDisconnectButton.Size = new System.Drawing.Size(140, 60);
            this.RmDisconnectButton.TabIndex = 84;
            this.RmDisconnectButton.Text = "Connect/\r\nDisconnect";
            this.RmDisconnectButton.UseVisualStyleBackColor = false;
            this.RmDisconnectButton.Visible = false;
            this.RmDisconnectButton.Click += new System.EventHandler(this.RmDisconnectButton_Click);
            // 
            // FilePathTextBox
            // 
            this.FilePathTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.FilePathTextBox.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FilePathTextBox.Location = new System.Drawing.Point(30, 22);
            this.FilePathTextBox.Multiline = true;
            this.FilePathTextBox.Name = "FilePathTextBox";
            this.FilePathTextBox.ReadOnly = true;
            this.FilePathTextBox.Size = new System.Drawing.Size(210, 30);
            this.FilePathTextBox.TabIndex = 85;
            // 
            // FilePathLabel
            // 
            this.FilePathLabel.AutoSize = true;
            this.FilePathLabel.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FilePathLabel.Location = new System.Drawing.Point(20, 5);
            this.FilePathLabel.Name = "FilePathLabel";
            this.FilePathLabel.Size = new System.Drawing.Size(55, 15);
            this.FilePathLabel.TabIndex = 86;
            this.FilePathLabel.Text = "Save File:";
            // 
            // LhSendDataTimer
            // 
            this.LhSendDataTimer.Interval = 150;
            this.LhSendDataTimer.Tick += new System.EventHandler(this.LhGetDataTimer_Tick);
            // 
            // SelectCsvFileButton
            // 
            this.SelectCsvFileButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.SelectCsvFileButton.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SelectCsvFileButton.Location = new System.Drawing.Point(240, 11);
            this.SelectCsvFileButton.Name = "SelectCsvFileButton";
            this.SelectCsvFileButton.Size = new System.Drawing.Size(100, 40);
            this.SelectCsvFileButton.TabIndex = 90;
            this.SelectCsvFileButton.Text = "Browse...";
            this.SelectCsvFileButton.UseVisualStyleBackColor = true;
            this.SelectCsvFileButton.Click += new System.EventHandler(this.SelectCsvFileButton_Click);
            // 
            // LhReadCountTextBox
            // 
            this.LhReadCountTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(91)))), ((int)(((byte)(74)))));
            this.LhReadCountTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.LhReadCountTextBox.Font = new System.Drawing.Font("Arial Narrow", 72F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LhReadCountTextBox.ForeColor = System.Drawing.Color.White;
            this.LhReadCountTextBox.Location = new System.Drawing.Point(370, 149);
            this.LhReadCountTextBox.MaxLength = 8;
            this.LhReadCountTextBox.Name = "LhReadCountTextBox";
            this.LhReadCountTextBox.ReadOnly = true;
            this.LhReadCountTextBox.Size = new System.Drawing.Size(370, 111);
            this.LhReadCountTextBox.TabIndex = 96;
            this.LhReadCountTextBox.Text = "0";
            this.LhReadCountTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.LhReadCountTextBox.Visible = false;
            // 
            // CountValueLabel
            // 
            this.CountValueLabel.AutoSize = true;
            this.CountValueLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(91)))), ((int)(((byte)(74)))));
            this.CountValueLabel.Enabled = false;
            this.CountValueLabel.Font = new System.Drawing.Font("Segoe UI Symbol", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CountValueLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(138)))), ((int)(((byte)(18)))), ((int)(((byte)(4)))));
            this.CountValueLabel.Location = new System.Drawing.Point(740, 219);
            this.CountValueLabel.Name = "CountValueLabel";
            this.CountValueLabel.Size = new System.Drawing.Size(73, 32);
            this.CountValueLabel.TabIndex = 95;
            this.CountValueLabel.Text = "times";
            this.CountValueLabel.Visible = false;
            // 
            // CountLabel
            // 
            this.CountLabel.AutoSize = true;
            this.CountLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(68)))), ((int)(((byte)(52)))));
            this.CountLabel.Font = new System.Drawing.Font("Segoe UI Symbol", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CountLabel.ForeColor = System.Drawing.Color.White;
            this.CountLabel.Location = new System.Drawing.Point(370, 123);
            this.CountLabel.Name = "CountLabel";
            this.CountLabel.Size = new System.Drawing.Size(52, 21);
            this.CountLabel.TabIndex = 92;
            this.CountLabel.Text = "Count";
            // 
            // LhbReadCountTextBox
            // 
            this.LhbReadCountTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(91)))), ((int)(((byte)(74)))));
            this.LhbReadCountTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.LhbReadCountTextBox.Font = new System.Drawing.Font("Arial Narrow", 72F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LhbReadCountTextBox.ForeColor = System.Drawing.Color.White;
            this.LhbReadCountTextBox.Location = new System.Drawing.Point(370, 149);
            this.LhbReadCountTextBox.MaxLength = 8;
            this.LhbReadCountTextBox.Name = "LhbReadCountTextBox";
            this.LhbReadCountTextBox.ReadOnly = true;
            this.LhbReadCountTextBox.Size = new System.Drawing.Size(370, 111);
            this.LhbReadCountTextBox.TabIndex = 91;
            this.LhbReadCountTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(68)))), ((int)(((byte)(52)))));
            this.pictureBox2.Location = new System.Drawing.Point(360, 119);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(470, 30);
            this.pictureBox2.TabIndex = 94;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(91)))), ((int)(((byte)(74)))));
            this.pictureBox1.Location = new System.Drawing.Point(360, 139);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(470, 140);
            this.pictureBox1.TabIndex = 93;
            this.pictureBox1.TabStop = false;
            // 
            // SpeedValueLabel
            // 
            this.SpeedValueLabel.AutoSize = true;
            this.SpeedValueLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(248)))), ((int)(((byte)(196)))));
            this.SpeedValueLabel.Font = new System.Drawing.Font("Segoe UI Symbol", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SpeedValueLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(4)))), ((int)(((byte)(138)))), ((int)(((byte)(98)))));
            this.SpeedValueLabel.Location = new System.Drawing.Point(740, 409);
            this.SpeedValueLabel.Name = "SpeedValueLabel";
            this.SpeedValueLabel.Size = new System.Drawing.Size(73, 32);
            this.SpeedValueLabel.TabIndex = 99;
            this.SpeedValueLabel.Text = "r/min";
            this.SpeedValueLabel.Visible = false;
            // 
            // SpeedLabel
            // 
            this.SpeedLabel.AutoSize = true;
            this.SpeedLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(210)))), ((int)(((byte)(164)))));
            this.SpeedLabel.Font = new System.Drawing.Font("Segoe UI Symbol", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SpeedLabel.ForeColor = System.Drawing.Color.White;
            this.SpeedLabel.Location = new System.Drawing.Point(370, 293);
            this.SpeedLabel.Name = "SpeedLabel";
            this.SpeedLabel.Size = new System.Drawing.Size(53, 21);
            this.SpeedLabel.TabIndex = 98;
            this.SpeedLabel.Text = "Speed";
            // 
            // LhReadSpeedTextBox
            // 
            this.LhReadSpeedTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(248)))), ((int)(((byte)(196)))));
            this.LhReadSpeedTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.LhReadSpeedTextBox.Font = new System.Drawing.Font("Arial Narrow", 72F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LhReadSpeedTextBox.ForeColor = System.Drawing.Color.White;
            this.LhReadSpeedTextBox.Location = new System.Drawing.Point(440, 339);
            this.LhReadSpeedTextBox.Name = "LhReadSpeedTextBox";
            this.LhReadSpeedTextBox.ReadOnly = true;
            this.LhReadSpeedTextBox.Size = new System.Drawing.Size(300, 111);
            this.LhReadSpeedTextBox.TabIndex = 97;
            this.LhReadSpeedTextBox.Text = "0";
            this.LhReadSpeedTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.LhReadSpeedTextBox.Visible = false;
            // 
            // pictureBox4
            // 
            this.pictureBox4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(210)))), ((int)(((byte)(164)))));
            this.pictureBox4.Location = new System.Drawing.Point(360, 289);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(470, 30);
            this.pictureBox4.TabIndex = 101;
            this.pictureBox4.TabStop = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(248)))), ((int)(((byte)(196)))));
            this.pictureBox3.Location = new System.Drawing.Point(360, 319);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(470, 140);
            this.pictureBox3.TabIndex = 100;
            this.pictureBox3.TabStop = false;
            // 
            // GetAllDataTimer
            // 
            this.GetAllDataTimer.Tick += new System.EventHandler(this.GetAllDataTimer_Tick);
            // 
            // LhWriteCountSPTextBox
            // 
            this.LhWriteCountSPTextBox.Font = new System.Drawing.Font("Arial Narrow", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LhWriteCountSPTextBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LhWriteCountSPTextBox.Location = new System.Drawing.Point(530, 541);
            this.LhWriteCountSPTextBox.MaxLength = 8;
            this.LhWriteCountSPTextBox.Multiline = true;
            this.LhWriteCountSPTextBox.Name = "LhWriteCountSPTextBox";
            this.LhWriteCountSPTextBox.Size = new System.Drawing.Size(120, 40);
            this.LhWriteCountSPTextBox.TabIndex = 102;
            this.LhWriteCountSPTextBox.Text = "0";
            this.LhWriteCountSPTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.LhWriteCountSPTextBox.Visible = false;
            this.LhWriteCountSPTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.LhWriteCountSPTextBox_KeyPress);
            // 
            // LhWriteSpeedSPTextBox
            // 
            this.LhWriteSpeedSPTextBox.Font = new System.Drawing.Font("Arial Narrow", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LhWriteSpeedSPTextBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LhWriteSpeedSPTextBox.Location = new System.Drawing.Point(650, 541);
            this.LhWriteSpeedSPTextBox.MaxLength = 4;
            this.LhWriteSpeedSPTextBox.Multiline = true;
            this.LhWriteSpeedSPTextBox.Name = "LhWriteSpeedSPTextBox";
            this.LhWriteSpeedSPTextBox.Size = new System.Drawing.Size(75, 40);
            this.LhWriteSpeedSPTextBox.TabIndex = 103;
            this.LhWriteSpeedSPTextBox.Text = "0";
            this.LhWriteSpeedSPTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.LhWriteSpeedSPTextBox.Visible = false;
            this.LhWriteSpeedSPTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.LhWriteSpeedSPTextBox_KeyPress);
            // 
            // LhReadCountSPTextBox
            // 
            this.LhReadCountSPTextBox.Enabled = false;
            this.LhReadCountSPTextBox.Font = new System.Drawing.Font("Arial Narrow", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LhReadCountSPTextBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LhReadCountSPTextBox.Location = new System.Drawing.Point(530, 499);
            this.LhReadCountSPTextBox.MaxLength = 8;
            this.LhReadCountSPTextBox.Multiline = true;
            this.LhReadCountSPTextBox.Name = "LhReadCountSPTextBox";
            this.LhReadCountSPTextBox.ReadOnly = true;
            this.LhReadCountSPTextBox.Size = new System.Drawing.Size(120, 40);
            this.LhReadCountSPTextBox.TabIndex = 105;
            this.LhReadCountSPTextBox.Text = "0";
            this.LhReadCountSPTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.LhReadCountSPTextBox.Visible = false;
            // 
            // LhReadSpeedSPTextBox
            // 
            this.LhReadSpeedSPTextBox.Enabled = false;
            this.LhReadSpeedSPTextBox.Font = new System.Drawing.Font("Arial Narrow", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LhReadSpeedSPTextBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LhReadSpeedSPTextBox.Location = new System.Drawing.Point(650, 499);
            this.LhReadSpeedSPTextBox.MaxLength = 3;
            this.LhReadSpeedSPTextBox.Multiline = true;
            this.LhReadSpeedSPTextBox.Name = "LhReadSpeedSPTextBox";
            this.LhReadSpeedSPTextBox.ReadOnly = true;
            this.LhReadSpeedSPTextBox.Size = new System.Drawing.Size(75, 40);
            this.LhReadSpeedSPTextBox.TabIndex = 106;
            this.LhReadSpeedSPTextBox.Text = "0";
            this.LhReadSpeedSPTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.LhReadSpeedSPTextBox.Visible = false;
            // 
            // CountSpLabel
            // 
            this.CountSpLabel.AutoSize = true;
            this.CountSpLabel.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CountSpLabel.Location = new System.Drawing.Point(560, 479);
            this.CountSpLabel.Name = "CountSpLabel";
            this.CountSpLabel.Size = new System.Drawing.Size(56, 15);
            this.CountSpLabel.TabIndex = 109;
            this.CountSpLabel.Text = "Count SP";
            this.CountSpLabel.Visible = false;
            // 
            // SpeedSpLabel
            // 
            this.SpeedSpLabel.AutoSize = true;
            this.SpeedSpLabel.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SpeedSpLabel.Location = new System.Drawing.Point(660, 479);
            this.SpeedSpLabel.Name = "SpeedSpLabel";
            this.SpeedSpLabel.Size = new System.Drawing.Size(55, 15);
            this.SpeedSpLabel.TabIndex = 110;
            this.SpeedSpLabel.Text = "Speed SP";
            this.SpeedSpLabel.Visible = false;
            // 
            // ReadSpLabel
            // 
            this.ReadSpLabel.AutoSize = true;
            this.ReadSpLabel.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ReadSpLabel.Location = new System.Drawing.Point(490, 509);
            this.ReadSpLabel.Name = "ReadSpLabel";
            this.ReadSpLabel.Size = new System.Drawing.Size(36, 15);
            this.ReadSpLabel.TabIndex = 111;
            this.ReadSpLabel.Text = "Read:";
            this.ReadSpLabel.Visible = false;
            // 
            // WriteSpLabel
            // 
            this.WriteSpLabel.AutoSize = true;
            this.WriteSpLabel.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.WriteSpLabel.Location = new System.Drawing.Point(490, 551);
            this.WriteSpLabel.Name = "WriteSpLabel";
            this.WriteSpLabel.Size = new System.Drawing.Size(38, 15);
            this.WriteSpLabel.TabIndex = 112;
            this.WriteSpLabel.Text = "Write:";
            this.WriteSpLabel.Visible = false;
            // 
            // WriteSpButton
            // 
            this.WriteSpButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.WriteSpButton.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.WriteSpButton.Location = new System.Drawing.Point(730, 541);
            this.WriteSpButton.Name = "WriteSpButton";
            this.WriteSpButton.Size = new System.Drawing.Size(100, 40);
            this.WriteSpButton.TabIndex = 113;
            this.WriteSpButton.Text = "Write";
            this.WriteSpButton.UseVisualStyleBackColor = true;
            this.WriteSpButton.Visible = false;
            this.WriteSpButton.Click += new System.EventHandler(this.WriteSpButton_Click);
            // 
            // LhOperationStateAutoRadioButton
            // 
            this.LhOperationStateAutoRadioButton.AutoSize = true;
            this.LhOperationStateAutoRadioButton.Font = new System.Drawing.Font("Segoe UI Symbol", 18F);
            this.LhOperationStateAutoRadioButton.Location = new System.Drawing.Point(480, 654);
            this.LhOperationStateAutoRadioButton.Name = "LhOperationStateAutoRadioButton";
            this.LhOperationStateAutoRadioButton.Size = new System.Drawing.Size(142, 36);
            this.LhOperationStateAutoRadioButton.TabIndex = 115;
            this.LhOperationStateAutoRadioButton.Text = "Automatic";
            this.LhOperationStateAutoRadioButton.UseVisualStyleBackColor = true;
            this.LhOperationStateAutoRadioButton.Visible = false;
            this.LhOperationStateAutoRadioButton.CheckedChanged += new System.EventHandler(this.LhOperationStateManualRadioButton_CheckedChanged);
            // 
            // LhOperationStateManualRadioButton
            // 
            this.LhOperationStateManualRadioButton.AutoSize = true;
            this.LhOperationStateManualRadioButton.Checked = true;
            this.LhOperationStateManualRadioButton.Font = new System.Drawing.Font("Segoe UI Symbol", 18F);
            this.LhOperationStateManualRadioButton.Location = new System.Drawing.Point(480, 614);
            this.LhOperationStateManualRadioButton.Name = "LhOperationStateManualRadioButton";
            this.LhOperationStateManualRadioButton.Size = new System.Drawing.Size(113, 36);
            this.LhOperationStateManualRadioButton.TabIndex = 114;
            this.LhOperationStateManualRadioButton.TabStop = true;
            this.LhOperationStateManualRadioButton.Text = "Manual";
            this.LhOperationStateManualRadioButton.UseVisualStyleBackColor = true;
            this.LhOperationStateManualRadioButton.Visible = false;
            this.LhOperationStateManualRadioButton.CheckedChanged += new System.EventHandler(this.LhOperationStateManualRadioButton_CheckedChanged);
            // 
            // LhOperationStartButton
            // 
            this.LhOperationStartButton.BackColor = System.Drawing.SystemColors.Control;
            this.LhOperationStartButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.LhOperationStartButton.Font = new System.Drawing.Font("Segoe UI Symbol", 27.75F);
            this.LhOperationStartButton.ForeColor = System.Drawing.Color.Black;
            this.LhOperationStartButton.Location = new System.Drawing.Point(630, 610);
            this.LhOperationStartButton.Name = "LhOperationStartButton";
            this.LhOperationStartButton.Size = new System.Drawing.Size(200, 80);
            this.LhOperationStartButton.TabIndex = 116;
            this.LhOperationStartButton.Text = "Start/Stop";
            this.LhOperationStartButton.UseVisualStyleBackColor = false;
            this.LhOperationStartButton.Visible = false;
            this.LhOperationStartButton.Click += new System.EventHandler(this.LhOperationStartButton_Click);
            // 
            // LhOperationStopButton
            // 
            this.LhOperationStopButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.LhOperationStopButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.LhOperationStopButton.Font = new System.Drawing.Font("Segoe UI Symbol", 27.75F);
            this.LhOperationStopButton.ForeColor = System.Drawing.Color.Black;
            this.LhOperationStopButton.Location = new System.Drawing.Point(630, 610);
            this.LhOperationStopButton.Name = "LhOperationStopButton";
            this.LhOperationStopButton.Size = new System.Drawing.Size(200, 80);
            this.LhOperationStopButton.TabIndex = 118;
            this.LhOperationStopButton.Text = "Start/Stop";
            this.LhOperationStopButton.UseVisualStyleBackColor = false;
            this.LhOperationStopButton.Visible = false;
            this.LhOperationStopButton.Click += new System.EventHandler(this.LhOperationStopButton_Click);
            // 
            // ResistanceLabel
            // 
            this.ResistanceLabel.AutoSize = true;
            this.ResistanceLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(56)))), ((int)(((byte)(56)))));
            this.ResistanceLabel.Font = new System.Drawing.Font("Segoe UI Symbol", 12F);
            this.ResistanceLabel.ForeColor = System.Drawing.Color.White;
            this.ResistanceLabel.Location = new System.Drawing.Point(860, 124);
            this.ResistanceLabel.Name = "ResistanceLabel";
            this.ResistanceLabel.Size = new System.Drawing.Size(49, 21);
            this.ResistanceLabel.TabIndex = 138;
            this.ResistanceLabel.Text = "Value";
            // 
            // pictureBox6
            // 
            this.pictureBox6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(56)))), ((int)(((byte)(56)))));
            this.pictureBox6.Location = new System.Drawing.Point(850, 119);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new System.Drawing.Size(330, 30);
            this.pictureBox6.TabIndex = 137;
            this.pictureBox6.TabStop = false;
            // 
            // RmCh8TextBox
            // 
            this.RmCh8TextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(89)))), ((int)(((byte)(89)))));
            this.RmCh8TextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.RmCh8TextBox.Enabled = false;
            this.RmCh8TextBox.Font = new System.Drawing.Font("Arial Narrow", 27.75F);
            this.RmCh8TextBox.ForeColor = System.Drawing.Color.White;
            this.RmCh8TextBox.Location = new System.Drawing.Point(950, 574);
            this.RmCh8TextBox.Name = "RmCh8TextBox";
            this.RmCh8TextBox.ReadOnly = true;
            this.RmCh8TextBox.Size = new System.Drawing.Size(210, 43);
            this.RmCh8TextBox.TabIndex = 134;
            // 
            // RmCh7TextBox
            // 
            this.RmCh7TextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(89)))), ((int)(((byte)(89)))));
            this.RmCh7TextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.RmCh7TextBox.Enabled = false;
            this.RmCh7TextBox.Font = new System.Drawing.Font("Arial Narrow", 27.75F);
            this.RmCh7TextBox.ForeColor = System.Drawing.Color.White;
            this.RmCh7TextBox.Location = new System.Drawing.Point(950, 514);
            this.RmCh7TextBox.Name = "RmCh7TextBox";
            this.RmCh7TextBox.ReadOnly = true;
            this.RmCh7TextBox.Size = new System.Drawing.Size(210, 43);
            this.RmCh7TextBox.TabIndex = 133;
            // 
            // RmCh6TextBox
            // 
            this.RmCh6TextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(89)))), ((int)(((byte)(89)))));
            this.RmCh6TextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.RmCh6TextBox.Enabled = false;
            this.RmCh6TextBox.Font = new System.Drawing.Font("Arial Narrow", 27.75F);
            this.RmCh6TextBox.ForeColor = System.Drawing.Color.White;
            this.RmCh6TextBox.Location = new System.Drawing.Point(950, 454);
            this.RmCh6TextBox.Name = "RmCh6TextBox";
            this.RmCh6TextBox.ReadOnly = true;
            this.RmCh6TextBox.Size = new System.Drawing.Size(210, 43);
            this.RmCh6TextBox.TabIndex = 132;
            // 
            // RmCh5TextBox
            // 
            this.RmCh5TextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(89)))), ((int)(((byte)(89)))));
            this.RmCh5TextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.RmCh5TextBox.Enabled = false;
            this.RmCh5TextBox.Font = new System.Drawing.Font("Arial Narrow", 27.75F);
            this.RmCh5TextBox.ForeColor = System.Drawing.Color.White;
            this.RmCh5TextBox.Location = new System.Drawing.Point(950, 394);
            this.RmCh5TextBox.Name = "RmCh5TextBox";
            this.RmCh5TextBox.ReadOnly = true;
            this.RmCh5TextBox.Size = new System.Drawing.Size(210, 43);
            this.RmCh5TextBox.TabIndex = 131;
            // 
            // RmCh8CheckBox
            // 
            this.RmCh8CheckBox.AutoSize = true;
            this.RmCh8CheckBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(89)))), ((int)(((byte)(89)))));
            this.RmCh8CheckBox.Font = new System.Drawing.Font("Arial Narrow", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RmCh8CheckBox.ForeColor = System.Drawing.Color.White;
            this.RmCh8CheckBox.Location = new System.Drawing.Point(864, 581);
            this.RmCh8CheckBox.Name = "RmCh8CheckBox";
            this.RmCh8CheckBox.Size = new System.Drawing.Size(71, 33);
            this.RmCh8CheckBox.TabIndex = 130;
            this.RmCh8CheckBox.Text = "CH8";
            this.RmCh8CheckBox.UseVisualStyleBackColor = false;
            // 
            // RmCh7CheckBox
            // 
            this.RmCh7CheckBox.AutoSize = true;
            this.RmCh7CheckBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(89)))), ((int)(((byte)(89)))));
            this.RmCh7CheckBox.Font = new System.Drawing.Font("Arial Narrow", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RmCh7CheckBox.ForeColor = System.Drawing.Color.White;
            this.RmCh7CheckBox.Location = new System.Drawing.Point(864, 520);
            this.RmCh7CheckBox.Name = "RmCh7CheckBox";
            this.RmCh7CheckBox.Size = new System.Drawing.Size(71, 33);
            this.RmCh7CheckBox.TabIndex = 129;
            this.RmCh7CheckBox.Text = "CH7";
            this.RmCh7CheckBox.UseVisualStyleBackColor = false;
            // 
            // RmCh6CheckBox
            // 
            this.RmCh6CheckBox.AutoSize = true;
            this.RmCh6CheckBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(89)))), ((int)(((byte)(89)))));
            this.RmCh6CheckBox.Font = new System.Drawing.Font("Arial Narrow", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RmCh6CheckBox.ForeColor = System.Drawing.Color.White;
            this.RmCh6CheckBox.Location = new System.Drawing.Point(864, 460);
            this.RmCh6CheckBox.Name = "RmCh6CheckBox";
            this.RmCh6CheckBox.Size = new System.Drawing.Size(71, 33);
            this.RmCh6CheckBox.TabIndex = 128;
            this.RmCh6CheckBox.Text = "CH6";
            this.RmCh6CheckBox.UseVisualStyleBackColor = false;
            // 
            // RmCh5CheckBox
            // 
            this.RmCh5CheckBox.AutoSize = true;
            this.RmCh5CheckBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(89)))), ((int)(((byte)(89)))));
            this.RmCh5CheckBox.Font = new System.Drawing.Font("Arial Narrow", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RmCh5CheckBox.ForeColor = System.Drawing.Color.White;
            this.RmCh5CheckBox.Location = new System.Drawing.Point(864, 400);
            this.RmCh5CheckBox.Name = "RmCh5CheckBox";
            this.RmCh5CheckBox.Size = new System.Drawing.Size(71, 33);
            this.RmCh5CheckBox.TabIndex = 127;
            this.RmCh5CheckBox.Text = "CH5";
            this.RmCh5CheckBox.UseVisualStyleBackColor = false;
            // 
            // RmCh4TextBox
            // 
            this.RmCh4TextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(89)))), ((int)(((byte)(89)))));
            this.RmCh4TextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.RmCh4TextBox.Font = new System.Drawing.Font("Arial Narrow", 27.75F);
            this.RmCh4TextBox.ForeColor = System.Drawing.Color.White;
            this.RmCh4TextBox.Location = new System.Drawing.Point(950, 334);
            this.RmCh4TextBox.Name = "RmCh4TextBox";
            this.RmCh4TextBox.ReadOnly = true;
            this.RmCh4TextBox.Size = new System.Drawing.Size(210, 43);
            this.RmCh4TextBox.TabIndex = 126;
            // 
            // RmCh3TextBox
            // 
            this.RmCh3TextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(89)))), ((int)(((byte)(89)))));
            this.RmCh3TextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.RmCh3TextBox.Font = new System.Drawing.Font("Arial Narrow", 27.75F);
            this.RmCh3TextBox.ForeColor = System.Drawing.Color.White;
            this.RmCh3TextBox.Location = new System.Drawing.Point(950, 274);
            this.RmCh3TextBox.Name = "RmCh3TextBox";
            this.RmCh3TextBox.ReadOnly = true;
            this.RmCh3TextBox.Size = new System.Drawing.Size(210, 43);
            this.RmCh3TextBox.TabIndex = 125;
            // 
            // RmCh2TextBox
            // 
            this.RmCh2TextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(89)))), ((int)(((byte)(89)))));
            this.RmCh2TextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.RmCh2TextBox.Font = new System.Drawing.Font("Arial Narrow", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RmCh2TextBox.ForeColor = System.Drawing.Color.White;
            this.RmCh2TextBox.Location = new System.Drawing.Point(950, 214);
            this.RmCh2TextBox.Name = "RmCh2TextBox";
            this.RmCh2TextBox.ReadOnly = true;
            this.RmCh2TextBox.Size = new System.Drawing.Size(210, 43);
            this.RmCh2TextBox.TabIndex = 124;
            // 
            // RmCh1TextBox
            // 
            this.RmCh1TextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(89)))), ((int)(((byte)(89)))));
            this.RmCh1TextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.RmCh1TextBox.Font = new System.Drawing.Font("Arial Narrow", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RmCh1TextBox.ForeColor = System.Drawing.Color.White;
            this.RmCh1TextBox.Location = new System.Drawing.Point(950, 154);
            this.RmCh1TextBox.Name = "RmCh1TextBox";
            this.RmCh1TextBox.ReadOnly = true;
            this.RmCh1TextBox.Size = new System.Drawing.Size(210, 43);
            this.RmCh1TextBox.TabIndex = 123;
            // 
            // RmCh4CheckBox
            // 
            this.RmCh4CheckBox.AutoSize = true;
            this.RmCh4CheckBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(89)))), ((int)(((byte)(89)))));
            this.RmCh4CheckBox.Checked = true;
            this.RmCh4CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.RmCh4CheckBox.Font = new System.Drawing.Font("Arial Narrow", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RmCh4CheckBox.ForeColor = System.Drawing.Color.White;
            this.RmCh4CheckBox.Location = new System.Drawing.Point(864, 340);
            this.RmCh4CheckBox.Name = "RmCh4CheckBox";
            this.RmCh4CheckBox.Size = new System.Drawing.Size(71, 33);
            this.RmCh4CheckBox.TabIndex = 122;
            this.RmCh4CheckBox.Text = "CH4";
            this.RmCh4CheckBox.UseVisualStyleBackColor = false;
            // 
            // RmCh3CheckBox
            // 
            this.RmCh3CheckBox.AutoSize = true;
            this.RmCh3CheckBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(89)))), ((int)(((byte)(89)))));
            this.RmCh3CheckBox.Checked = true;
            this.RmCh3CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.RmCh3CheckBox.Font = new System.Drawing.Font("Arial Narrow", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RmCh3CheckBox.ForeColor = System.Drawing.Color.White;
            this.RmCh3CheckBox.Location = new System.Drawing.Point(864, 280);
            this.RmCh3CheckBox.Name = "RmCh3CheckBox";
            this.RmCh3CheckBox.Size = new System.Drawing.Size(71, 33);
            this.RmCh3CheckBox.TabIndex = 121;
            this.RmCh3CheckBox.Text = "CH3";
            this.RmCh3CheckBox.UseVisualStyleBackColor = false;
            // 
            // RmCh2CheckBox
            // 
            this.RmCh2CheckBox.AutoSize = true;
            this.RmCh2CheckBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(89)))), ((int)(((byte)(89)))));
            this.RmCh2CheckBox.Checked = true;
            this.RmCh2CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.RmCh2CheckBox.Font = new System.Drawing.Font("Arial Narrow", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RmCh2CheckBox.ForeColor = System.Drawing.Color.White;
            this.RmCh2CheckBox.Location = new System.Drawing.Point(864, 221);
            this.RmCh2CheckBox.Name = "RmCh2CheckBox";
            this.RmCh2CheckBox.Size = new System.Drawing.Size(71, 33);
            this.RmCh2CheckBox.TabIndex = 120;
            this.RmCh2CheckBox.Text = "CH2";
            this.RmCh2CheckBox.UseVisualStyleBackColor = false;
            // 
            // RmCh1CheckBox
            // 
            this.RmCh1CheckBox.AutoSize = true;
            this.RmCh1CheckBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(89)))), ((int)(((byte)(89)))));
            this.RmCh1CheckBox.Checked = true;
            this.RmCh1CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.RmCh1CheckBox.Font = new System.Drawing.Font("Arial Narrow", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RmCh1CheckBox.ForeColor = System.Drawing.Color.White;
            this.RmCh1CheckBox.Location = new System.Drawing.Point(864, 160);
            this.RmCh1CheckBox.Name = "RmCh1CheckBox";
            this.RmCh1CheckBox.Size = new System.Drawing.Size(71, 33);
            this.RmCh1CheckBox.TabIndex = 119;
            this.RmCh1CheckBox.Text = "CH1";
            this.RmCh1CheckBox.UseVisualStyleBackColor = false;
            // 
            // pictureBox5
            // 
            this.pictureBox5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(89)))), ((int)(((byte)(89)))));
            this.pictureBox5.Location = new System.Drawing.Point(850, 144);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(330, 545);
            this.pictureBox5.TabIndex = 136;
            this.pictureBox5.TabStop = false;
            // 
            // RmTestOperationButton
            // 
            this.RmTestOperationButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.RmTestOperationButton.Location = new System.Drawing.Point(850, 639);
            this.RmTestOperationButton.Name = "RmTestOperationButton";
            this.RmTestOperationButton.Size = new System.Drawing.Size(330, 50);
            this.RmTestOperationButton.TabIndex = 139;
            this.RmTestOperationButton.Text = "TEST";
            this.RmTestOperationButton.UseVisualStyleBackColor = true;
            this.RmTestOperationButton.Click += new System.EventHandler(this.RmTestOperationButton_Click);
            // 
            // ReadSpButton
            // 
            this.ReadSpButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ReadSpButton.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ReadSpButton.Location = new System.Drawing.Point(730, 499);
            this.ReadSpButton.Name = "ReadSpButton";
            this.ReadSpButton.Size = new System.Drawing.Size(100, 40);
            this.ReadSpButton.TabIndex = 140;
            this.ReadSpButton.Text = "Reload";
            this.ReadSpButton.UseVisualStyleBackColor = true;
            this.ReadSpButton.Visible = false;
            this.ReadSpButton.Click += new System.EventHandler(this.ReadSpButton_Click);
            // 
            // LhProgramDataGridView
            // 
            this.LhProgramDataGridView.AllowUserToResizeColumns = false;
            this.LhProgramDataGridView.AllowUserToResizeRows = false;
            this.LhProgramDataGridView.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(224)))), ((int)(((byte)(216)))));
            this.LhProgramDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.LhProgramDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column2,
            this.Column3});
            this.LhProgramDataGridView.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LhProgramDataGridView.Location = new System.Drawing.Point(20, 60);
            this.LhProgramDataGridView.Name = "LhProgramDataGridView";
            this.LhProgramDataGridView.ReadOnly = true;
            this.LhProgramDataGridView.RowHeadersWidth = 40;
            this.LhProgramDataGridView.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.LhProgramDataGridView.RowTemplate.Height = 21;
            this.LhProgramDataGridView.Size = new System.Drawing.Size(320, 630);
            this.LhProgramDataGridView.TabIndex = 141;
            this.LhProgramDataGridView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.LhProgramDataGridView_CellContentClick);
            this.LhProgramDataGridView.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.LhProgramDataGridView_CellValidated);
            this.LhProgramDataGridView.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.LhProgramDataGridView_CellValidating);
            this.LhProgramDataGridView.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.LhProgramDataGridView_CellValueChanged);
            this.LhProgramDataGridView.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.LhProgramDataGridView_EditingControlShowing);
            this.LhProgramDataGridView.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.LhProgramDataGridView_RowPostPaint);
            // 
            // Column2
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle1.NullValue = null;
            this.Column2.DefaultCellStyle = dataGridViewCellStyle1;
            this.Column2.HeaderText = "Count";
            this.Column2.MaxInputLength = 8;
            this.Column2.Name = "Column2";
            this.Column2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column2.Width = 130;
            // 
            // Column3
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle2.Format = "N1";
            dataGridViewCellStyle2.NullValue = null;
            this.Column3.DefaultCellStyle = dataGridViewCellStyle2;
            this.Column3.HeaderText = "Speed";
            this.Column3.MaxInputLength = 5;
            this.Column3.Name = "Column3";
            this.Column3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column3.Width = 70;
            // 
            // ProgramOperationTimer
            // 
            this.ProgramOperationTimer.Interval = 300;
            this.ProgramOperationTimer.Tick += new System.EventHandler(this.ProgramOperationTimer_Tick);
            // 
            // EtmCheckBox
            // 
            this.EtmCheckBox.AutoSize = true;
            this.EtmCheckBox.Font = new System.Drawing.Font("Segoe UI Symbol", 9F);
            this.EtmCheckBox.Location = new System.Drawing.Point(535, 85);
            this.EtmCheckBox.Name = "EtmCheckBox";
            this.EtmCheckBox.Size = new System.Drawing.Size(67, 19);
            this.EtmCheckBox.TabIndex = 142;
            this.EtmCheckBox.Text = "DMLHP";
            this.EtmCheckBox.UseVisualStyleBackColor = true;
            this.EtmCheckBox.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(530, 55);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 15);
            this.label1.TabIndex = 143;
            this.label1.Text = "ETM name";
            // 
            // testTextBox
            // 
            this.testTextBox.Location = new System.Drawing.Point(360, 440);
            this.testTextBox.Name = "testTextBox";
            this.testTextBox.Size = new System.Drawing.Size(470, 19);
            this.testTextBox.TabIndex = 145;
            this.testTextBox.Visible = false;
            // 
            // test2TextBox
            // 
            this.test2TextBox.Location = new System.Drawing.Point(360, 460);
            this.test2TextBox.Name = "test2TextBox";
            this.test2TextBox.Size = new System.Drawing.Size(470, 19);
            this.test2TextBox.TabIndex = 146;
            this.test2TextBox.Visible = false;
            // 
            // LhReadSpeed2TextBox
            // 
            this.LhReadSpeed2TextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(248)))), ((int)(((byte)(196)))));
            this.LhReadSpeed2TextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.LhReadSpeed2TextBox.Font = new System.Drawing.Font("Arial Narrow", 72F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LhReadSpeed2TextBox.ForeColor = System.Drawing.Color.White;
            this.LhReadSpeed2TextBox.Location = new System.Drawing.Point(440, 329);
            this.LhReadSpeed2TextBox.Name = "LhReadSpeed2TextBox";
            this.LhReadSpeed2TextBox.ReadOnly = true;
            this.LhReadSpeed2TextBox.Size = new System.Drawing.Size(300, 111);
            this.LhReadSpeed2TextBox.TabIndex = 147;
            this.LhReadSpeed2TextBox.Text = "0";
            this.LhReadSpeed2TextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.LhReadSpeed2TextBox.Visible = false;
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(360, 505);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(100, 19);
            this.textBox1.TabIndex = 148;
            this.textBox1.Visible = false;
            // 
            // LhNameComboBox1
            // 
            this.LhNameComboBox1.Font = new System.Drawing.Font("Segoe UI Symbol", 9F);
            this.LhNameComboBox1.FormattingEnabled = true;
            this.LhNameComboBox1.Items.AddRange(new object[] {
            "DMLHB",
            "DMLHP",
            "DMLHPR",
            "DR11MR",
            "DR11MR Ver.1.4.4-3~",
            "TCD11L",
            "DLD11L"});
            this.LhNameComboBox1.Location = new System.Drawing.Point(600, 50);
            this.LhNameComboBox1.Name = "LhNameComboBox1";
            this.LhNameComboBox1.Size = new System.Drawing.Size(80, 23);
            this.LhNameComboBox1.TabIndex = 149;
            // 
            // ECP
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1199, 701);
            this.Controls.Add(this.LhNameComboBox1);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.LhReadSpeed2TextBox);
            this.Controls.Add(this.test2TextBox);
            this.Controls.Add(this.testTextBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.EtmCheckBox);
            this.Controls.Add(this.FilePathTextBox);
            this.Controls.Add(this.LhProgramDataGridView);
            this.Controls.Add(this.ReadSpButton);
            this.Controls.Add(this.RmTestOperationButton);
            this.Controls.Add(this.ResistanceLabel);
            this.Controls.Add(this.pictureBox6);
            this.Controls.Add(this.RmCh8TextBox);
            this.Controls.Add(this.RmCh7TextBox);
            this.Controls.Add(this.RmCh6TextBox);
            this.Controls.Add(this.RmCh5TextBox);
            this.Controls.Add(this.RmCh8CheckBox);
            this.Controls.Add(this.RmCh7CheckBox);
            this.Controls.Add(this.RmCh6CheckBox);
            this.Controls.Add(this.RmCh5CheckBox);
            this.Controls.Add(this.RmCh4TextBox);
            this.Controls.Add(this.RmCh3TextBox);
            this.Controls.Add(this.RmCh2TextBox);
            this.Controls.Add(this.RmCh1TextBox);
            this.Controls.Add(this.RmCh4CheckBox);
            this.Controls.Add(this.RmCh3CheckBox);
            this.Controls.Add(this.RmCh2CheckBox);
            this.Controls.Add(this.RmCh1CheckBox);
            this.Controls.Add(this.pictureBox5);
            this.Controls.Add(this.LhOperationStartButton);
            this.Controls.Add(this.LhOperationStopButton);
            this.Controls.Add(this.LhOperationStateAutoRadioButton);
            this.Controls.Add(this.LhOperationStateManualRadioButton);
            this.Controls.Add(this.WriteSpButton);
            this.Controls.Add(this.WriteSpLabel);
            this.Controls.Add(this.ReadSpLabel);
            this.Controls.Add(this.SpeedSpLabel);
            this.Controls.Add(this.CountSpLabel);
            this.Controls.Add(this.LhReadSpeedSPTextBox);
            this.Controls.Add(this.LhReadCountSPTextBox);
            this.Controls.Add(this.LhWriteSpeedSPTextBox);
            this.Controls.Add(this.LhWriteCountSPTextBox);
            this.Controls.Add(this.SpeedValueLabel);
            this.Controls.Add(this.SpeedLabel);
            this.Controls.Add(this.LhReadSpeedTextBox);
            this.Controls.Add(this.pictureBox4);
            this.Controls.Add(this.pictureBox3);
            this.Controls.Add(this.LhReadCountTextBox);
            this.Controls.Add(this.CountValueLabel);
            this.Controls.Add(this.CountLabel);
            this.Controls.Add(this.LhbReadCountTextBox);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.RmConnectButton);
            this.Controls.Add(this.LhConnectButton);
            this.Controls.Add(this.SelectCsvFileButton);
            this.Controls.Add(this.FilePathLabel);
            this.Controls.Add(this.RmTitelLabel);
            this.Controls.Add(this.RmTimeOutSecLabel);
            this.Controls.Add(this.RmTimeOutLabel);
            this.Controls.Add(this.RmTimeOutTextBox);
            this.Controls.Add(this.RmPortLabel);
            this.Controls.Add(this.RmPortTextBox);
            this.Controls.Add(this.LhTimeOutSecLabel);
            this.Controls.Add(this.LhIpAddLabel);
            this.Controls.Add(this.LhIpAddTextBox);
            this.Controls.Add(this.LhTimeOutLabel);
            this.Controls.Add(this.LhTimeOutTextBox);
            this.Controls.Add(this.LhTitelLabel);
            this.Controls.Add(this.RmDisconnectButton);
            this.Controls.Add(this.LhDisconnectButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "ECP";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "ECP Ver.2.1.0";
            this.Load += new System.EventHandler(this.DLDM111LH_Load);
            this.Shown += new System.EventHandler(this.DLDM111LH_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LhProgramDataGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
