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
        private static ManualResetEvent _mre;

        //접속 시도하는 메서드
        //접속 시도가 끝나면 ConnectCallback함수 호출
        public TcpClient Connect(ConnectionObject cntObj)
        {
            // Static, so overlapping Connect calls on any instance share one event.
            _mre = new ManualResetEvent(false);
            _mre.Reset();

            TcpClient client = new TcpClient();

            try
            {
                client.BeginConnect(cntObj.IpAdd, cntObj.Port, new AsyncCallback(ConnectCallback), client);
                // Timeout is in seconds; a value of 5 waits 5000 ms. On expiry a 10060 timeout
                // error is raised and the unconnected client is still returned.
                if (!_mre.WaitOne(cntObj.Timeout * 1000))
                {
                    throw new SocketException(10060);
                }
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
                catch (System.Exception)
                {
                    // Any send failure closes the stream, so later writes on this object see
                    // CanWrite as false.
                    tcpObject.Stm.Close();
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

                // Sized one byte past Available, so the last byte may be a zero the stream never
                // sent; its hex pair is still appended to the result.
                byte[] readByte = new byte[tcpObject.Client.Available + 1];
                tcpObject.Stm.Read(readByte, 0, readByte.GetLength(0));
                string[] str = new string[readByte.Length];

                string hexStr = BitConverter.ToString(readByte).Replace("-", string.Empty);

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
