using System;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using System.Text.RegularExpressions;


namespace ECP
{
    #region ECP_Library //
    class Module
    {
        //비동기식 처리를 위해 선언
        private ManualResetEvent _mre;

        //접속 시도하는 메서드
        //접속 시도가 끝나면 ConnectCallback함수 호출
        public TcpClient Connect(ConnectionObject cntObj)
        {
            // One event per instance, so a Connect on another instance does not set it.
            _mre = new ManualResetEvent(false);
            _mre.Reset();

            TcpClient client = new TcpClient();

            try
            {
                IAsyncResult result = client.BeginConnect(cntObj.IpAdd, cntObj.Port, new AsyncCallback(ConnectCallback), client);
                // Timeout is in seconds; a value of 5 waits 5000 ms. On expiry a 10060 timeout
                // error is raised, and a refused or unreachable host raises its error at
                // EndConnect; either way the unconnected client is still returned.
                if (!_mre.WaitOne(cntObj.Timeout * 1000))
                {
                    throw new SocketException(10060);
                }
                client.EndConnect(result);
            }
            catch (SocketException ie)
            {
                MessageBox.Show(ie.Message);
            }
            catch (AggregateException ae)
            {
                MessageBox.Show(ae.Message);
            }

            return client;
        }

        //접속 시도가 끝나면 대기 중인 Connect를 깨움
        private void ConnectCallback(IAsyncResult ar)
        {
            _mre.Set();
        }

        //전송
        public void Write(TcpObject tcpObject, string order)
        {
            if (tcpObject.Stm.CanWrite)
            {
                int i = 0;
                // Two hex characters make one byte, so "0A1B" gives 2 bytes; an odd trailing
                // character is dropped.
                byte[] byteOrder = new byte[order.Length / 2];

                foreach (Match m in Regex.Matches(order, "(..)"))
                {
                    byteOrder[i] = (byte)Convert.ToInt32(m.Value, 16);
                    i++;
                }

                try
                {
                    tcpObject.Stm.FlushAsync();
                    tcpObject.Stm.Write(byteOrder, 0, byteOrder.GetLength(0));
                }
                catch (System.Exception exception)
                {
                    // Any send failure is shown and closes the stream, so later writes on this
                    // object see CanWrite as false.
                    tcpObject.Stm.Close();
                    MessageBox.Show(exception.Message);
                }
            }
        }

        //수신
        public string Read(TcpObject tcpObject)
        {
            string rtnValue = "";

            if (tcpObject.Stm.CanRead)
            {
                if (tcpObject.Client.Available == 0)
                {
                    // An empty receive buffer returns this literal text rather than hex, so
                    // callers must check for it before parsing.
                    return rtnValue = "Read Error";
                }

                // Only the bytes that the stream returned are turned into hex pairs.
                byte[] readByte = new byte[tcpObject.Client.Available];
                int size = tcpObject.Stm.Read(readByte, 0, readByte.GetLength(0));
                string[] str = new string[readByte.Length];

                string hexStr = BitConverter.ToString(readByte, 0, size).Replace("-", string.Empty);

                int i = 0;

                foreach (Match m in Regex.Matches(hexStr, "(..)"))
                {
                    str[i] = m.Value;
                    i++;
                    rtnValue += m.Value;
                }
            }

            return rtnValue;
        }
    }
    #endregion
}
