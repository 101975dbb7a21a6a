/*
 * Property holders for TCP work: one carries a client with its stream for reading and writing, the
 * other the address, port and timeout used to open a connection.
 */
using System.Net.Sockets;
using System.Net;
using System;

namespace ECP
{
    #region ECP_Object //
    class Object
    {

    }

    class TcpObject
    {
        public TcpClient Client
        {
            get; set;
        }

        /// <summary>
        /// Read sizes its buffer from Client.Available, then reads from this stream.
        /// </summary>
        public NetworkStream Stm
        {
            get; set;
        }
    }

    class ConnectionObject
    {
        public IPAddress IpAdd      // IP 주소
        {
            get;
            set;
        }

        public int Port             // 포트번호
        {
            get;
            set;
        }

        /// <summary>
        /// Counted in seconds: Connect waits Timeout * 1000 ms.
        /// </summary>
        public int Timeout          // 타임아웃
        {
            get;
            set;
        }
    }
    #endregion
}
