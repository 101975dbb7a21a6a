// Stand-in for the RM3545 resistance meter (a device, not rebuilt here). socat runs it on the
// other end of the pseudo-terminal that the "RM3545 Port" setting names; it reads CRLF-ended
// lines of ';'-separated commands on stdin and answers on stdout. "CH:STAT ON,n" and
// "CH:STAT OFF,n" switch channel n (1 to 8); "READ?" answers one value per channel that is on,
// in channel order: channel n reads n ohms plus a drift that grows with each reading.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace MeterStub
{
    static class Program
    {
        static void Main()
        {
            bool[] channelOn = new bool[8];
            int readings = 0;
            string line;

            while ((line = Console.ReadLine()) != null)
            {
                foreach (string command in line.Trim().Split(';'))
                {
                    if (command.StartsWith("CH:STAT "))
                    {
                        string[] fields = command.Substring(8).Split(',');
                        channelOn[Convert.ToInt32(fields[1]) - 1] = fields[0] == "ON";
                    }
                    else if (command == "READ?")
                    {
                        readings++;
                        List<string> values = new List<string>();
                        for (int n = 1; n <= 8; n++)
                        {
                            if (channelOn[n - 1])
                            {
                                values.Add((n + 0.0001 * n * readings).ToString("0.0000E+00", CultureInfo.InvariantCulture));
                            }
                        }
                        Console.Write(string.Join(",", values) + "\r\n");
                        Console.Out.Flush();
                    }
                }
            }
        }
    }
}
