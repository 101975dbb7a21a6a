// Stand-in for the endurance testing machine (a device, not rebuilt here). It simulates one
// machine on each port that src/ECP.cs connects to: 502 (ASCII "#...#", 3-digit speed),
// 1050 (ASCII, 5-digit speed x10) and 1025 (binary word frames built from the MC_ strings).
// Usage: MachineStub.exe ADDRESS [TICK_MS]. ADDRESS is the "ETM IpAddress" setting; while
// running, the count goes up by one every TICK_MS (50 by default). It ends when stdin closes.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace MachineStub
{
    /// <summary>
    /// One simulated machine. Start runs it only while the count is below the count target, and
    /// it stops by itself when the count reaches the target.
    /// </summary>
    class Machine
    {
        public int Count;
        public int CountTarget;
        public int SpeedTarget;
        public bool Running;

        public Machine(int speedTarget)
        {
            SpeedTarget = speedTarget;
        }

        public void Start()
        {
            Running = Count < CountTarget;
        }

        public void Tick()
        {
            if (Running && ++Count >= CountTarget)
            {
                Running = false;
            }
        }
    }

    static class Program
    {
        static void Main(string[] args)
        {
            IPAddress address = IPAddress.Parse(args[0]);
            int tick = args.Length > 1 ? Convert.ToInt32(args[1]) : 50;

            Machine ascii = new Machine(60);
            Machine ascii10 = new Machine(1200);
            Machine binary = new Machine(1200);

            Listen(address, 502, stream => ServeAscii(stream, ascii, 3));
            Listen(address, 1050, stream => ServeAscii(stream, ascii10, 5));
            Listen(address, 1025, stream => ServeBinary(stream, binary));

            new Thread(() =>
            {
                while (true)
                {
                    Thread.Sleep(tick);
                    foreach (Machine machine in new[] { ascii, ascii10, binary })
                    {
                        lock (machine)
                        {
                            machine.Tick();
                        }
                    }
                }
            }) { IsBackground = true }.Start();

            Console.WriteLine("listening");
            Console.In.ReadToEnd();
        }

        /// <summary>
        /// Serves one client at a time on the port until the process ends.
        /// </summary>
        static void Listen(IPAddress address, int port, Action<NetworkStream> serve)
        {
            TcpListener listener = new TcpListener(address, port);
            listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            listener.Start();

            new Thread(() =>
            {
                while (true)
                {
                    using (TcpClient client = listener.AcceptTcpClient())
                    {
                        try
                        {
                            serve(client.GetStream());
                        }
                        catch (IOException)
                        {
                        }
                    }
                }
            }) { IsBackground = true }.Start();
        }

        static void ServeAscii(NetworkStream stream, Machine machine, int speedDigits)
        {
            byte[] buffer = new byte[256];
            string text = "";
            int size;

            while ((size = stream.Read(buffer, 0, buffer.Length)) > 0)
            {
                text += Encoding.ASCII.GetString(buffer, 0, size);

                int start;
                int end;
                while ((start = text.IndexOf('#')) >= 0 && (end = text.IndexOf('#', start + 1)) > 0)
                {
                    string reply;
                    lock (machine)
                    {
                        reply = Answer(text.Substring(start + 1, end - start - 1), machine, speedDigits);
                    }
                    if (reply != null)
                    {
                        byte[] bytes = Encoding.ASCII.GetBytes(reply);
                        stream.Write(bytes, 0, bytes.Length);
                    }
                    text = text.Substring(end + 1);
                }
            }
        }

        /// <summary>
        /// Applies one ASCII command and returns its reply: "#" + name + fields + "#".
        /// </summary>
        static string Answer(string command, Machine machine, int speedDigits)
        {
            if (command.Length < 4)
            {
                return null;
            }

            string name = command.Substring(0, 4);
            string value = command.Substring(4);

            switch (name)
            {
                case "WCOS":
                    machine.CountTarget = Convert.ToInt32(value);
                    break;
                case "WSPS":
                    machine.SpeedTarget = Convert.ToInt32(value);
                    break;
                case "WWCS":
                    machine.CountTarget = Convert.ToInt32(value.Substring(0, 8));
                    machine.SpeedTarget = Convert.ToInt32(value.Substring(8));
                    break;
                case "WST1":
                    if (value == "1")
                    {
                        machine.Start();
                    }
                    else
                    {
                        machine.Running = false;
                    }
                    return "#" + command + "#";
            }

            string state = machine.Running ? "1" : "0";
            string speed = machine.SpeedTarget.ToString("D" + speedDigits);

            switch (name)
            {
                case "RALL":
                    return "#RALL" + state + machine.Count.ToString("D8") + speed + "2#";
                case "RAL2":
                    return "#RAL2" + state + machine.CountTarget.ToString("D8") + speed + "2#";
                case "RCOS":
                case "WCOS":
                    return "#" + name + machine.CountTarget.ToString("D8") + "#";
                case "RSPS":
                case "RSPP":
                case "WSPS":
                    return "#" + name + speed + "#";
                case "RWCS":
                case "WWCS":
                    return "#" + name + machine.CountTarget.ToString("D8") + machine.SpeedTarget.ToString("D5") + "#";
                case "RST1":
                    return "#RST1" + state + "#";
            }
            return null;
        }

        /// <summary>
        /// Word addresses written by the program (PA, NA, count target, speed target, pitch,
        /// positioning) and the read-back words that the command 0x8000 copies them into.
        /// </summary>
        static readonly int[] WrittenWords = { 2000, 2004, 2008, 2014, 2024, 2030 };
        static readonly int[] SetWords = { 2050, 2052, 2054, 2056, 2058, 2060 };

        static void ServeBinary(NetworkStream stream, Machine machine)
        {
            int[] words = new int[4096];
            byte[] head = new byte[9];

            // Request: 50 00 00 FF FF 03 00, length of the rest, timer, command, subcommand,
            // word address (3 bytes), device code, word count, then the words of a write.
            while (ReadFully(stream, head))
            {
                byte[] body = new byte[head[7] | head[8] << 8];
                if (!ReadFully(stream, body))
                {
                    return;
                }

                int command = body[2] | body[3] << 8;
                int address = body[6] | body[7] << 8 | body[8] << 16;
                int count = body[10] | body[11] << 8;
                MemoryStream data = new MemoryStream();

                lock (machine)
                {
                    SetLong(words, 2010, machine.Count);
                    SetLong(words, 2016, machine.SpeedTarget);
                    words[2020] = machine.Running ? 5 : 6;
                    SetLong(words, 2054, machine.CountTarget);
                    SetLong(words, 2056, machine.SpeedTarget);

                    for (int i = 0; i < count; i++)
                    {
                        if (command == 0x1401)
                        {
                            words[address + i] = body[12 + 2 * i] | body[13 + 2 * i] << 8;
                        }
                        else
                        {
                            data.WriteByte((byte)words[address + i]);
                            data.WriteByte((byte)(words[address + i] >> 8));
                        }
                    }

                    if (command == 0x1401 && address == 2018)
                    {
                        Operate(words, machine);
                    }
                }

                // Reply: D0 00 00 FF FF 03 00, length of the rest, end code 00 00, the words read.
                byte[] reply = new byte[11 + data.Length];
                new byte[] { 0xD0, 0x00, 0x00, 0xFF, 0xFF, 0x03, 0x00 }.CopyTo(reply, 0);
                reply[7] = (byte)(data.Length + 2);
                reply[8] = (byte)((data.Length + 2) >> 8);
                data.ToArray().CopyTo(reply, 11);
                stream.Write(reply, 0, reply.Length);
            }
        }

        /// <summary>
        /// Command word 2018: 1 starts, 2 stops, 0x8000 takes the written set values over.
        /// </summary>
        static void Operate(int[] words, Machine machine)
        {
            switch (words[2018])
            {
                case 1:
                    machine.Start();
                    break;
                case 2:
                    machine.Running = false;
                    break;
                case 0x8000:
                    for (int i = 0; i < WrittenWords.Length; i++)
                    {
                        words[SetWords[i]] = words[WrittenWords[i]];
                        words[SetWords[i] + 1] = words[WrittenWords[i] + 1];
                    }
                    machine.CountTarget = words[2054] | words[2055] << 16;
                    machine.SpeedTarget = words[2056] | words[2057] << 16;
                    break;
            }
        }

        static void SetLong(int[] words, int address, int value)
        {
            words[address] = value & 0xFFFF;
            words[address + 1] = (value >> 16) & 0xFFFF;
        }

        static bool ReadFully(Stream stream, byte[] buffer)
        {
            int done = 0;
            while (done < buffer.Length)
            {
                int size = stream.Read(buffer, done, buffer.Length - done);
                if (size == 0)
                {
                    return false;
                }
                done += size;
            }
            return true;
        }
    }
}
