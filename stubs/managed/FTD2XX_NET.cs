// Stand-in for FTD2XX_NET, FTDI's managed D2XX wrapper, and for the FT230X USB serial adapters it
// drives: only the members LS_Tool calls. Each adapter is reached over TCP on this machine; the
// setting LS_FTDI_DEVICES lists them as "SERIAL=host:port;SERIAL=host:port" (default: one adapter,
// FT230X01 at 127.0.0.1:7601). An adapter counts as attached while its endpoint accepts a
// connection. As in D2XX, every call answers with a status code and throws nothing.
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Text;

namespace FTD2XX_NET
{
    public class FTDI
    {
        public enum FT_STATUS { FT_OK, FT_DEVICE_NOT_FOUND, FT_DEVICE_NOT_OPENED, FT_IO_ERROR, FT_INVALID_PARAMETER }
        public enum FT_DEVICE { FT_DEVICE_X_SERIES }
        public enum FT_DATA_BITS { FT_BITS_8 = 8 }
        public enum FT_STOP_BITS { FT_STOP_BITS_1 = 0 }
        public enum FT_PARITY { FT_PARITY_NONE = 0 }
        public enum FT_FLOW_CONTROL { FT_FLOW_XON_XOFF = 0x400 }

        public class FT_DEVICE_INFO_NODE
        {
            public uint Flags;
            public FT_DEVICE Type;
            public string SerialNumber;
            public string Description;
        }

        // Adapters opened by any FTDI object of this process, by serial number.
        private static readonly Dictionary<string, FTDI> opened = new Dictionary<string, FTDI>();

        private Socket socket;
        private string serial;
        private int comIndex;
        private uint readTimeout;

        private static List<string[]> Configured()
        {
            string setting = Environment.GetEnvironmentVariable("LS_FTDI_DEVICES");
            if (string.IsNullOrEmpty(setting)) setting = "FT230X01=127.0.0.1:7601";
            List<string[]> list = new List<string[]>();
            foreach (string entry in setting.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] sn = entry.Split('=');
                string[] hp = sn[1].Split(':');
                list.Add(new[] { sn[0].Trim(), hp[0].Trim(), hp[1].Trim(), (list.Count + 3).ToString() });
            }
            return list;
        }

        private static Socket Connect(string[] device)
        {
            Socket s = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            try
            {
                IAsyncResult ar = s.BeginConnect(device[1], int.Parse(device[2]), null, null);
                if (ar.AsyncWaitHandle.WaitOne(500)) { s.EndConnect(ar); s.NoDelay = true; return s; }
            }
            catch (Exception) { }
            s.Close();
            return null;
        }

        private static List<string[]> Attached()
        {
            List<string[]> list = new List<string[]>();
            foreach (string[] device in Configured())
            {
                Socket probe = Connect(device);
                if (probe == null) continue;
                probe.Close();
                list.Add(device);
            }
            return list;
        }

        // A connection whose far end went away reads as readable with nothing to read.
        private bool Alive()
        {
            try { return socket != null && !(socket.Poll(0, SelectMode.SelectRead) && socket.Available == 0); }
            catch (Exception) { return false; }
        }

        private static bool IsOpen(string sn)
        {
            lock (opened)
            {
                FTDI owner;
                if (!opened.TryGetValue(sn, out owner)) return false;
                if (owner.Alive()) return true;
                opened.Remove(sn);
                return false;
            }
        }

        public FT_STATUS GetNumberOfDevices(ref uint devcount)
        {
            // Counts configured TCP endpoints that accept a connection within 500 ms, whereas the
            // real library counts attached USB devices.
            devcount = (uint)Attached().Count;
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS GetDeviceList(FT_DEVICE_INFO_NODE[] devicelist)
        {
            List<string[]> attached = Attached();
            if (devicelist.Length < attached.Count) return FT_STATUS.FT_INVALID_PARAMETER;
            for (int i = 0; i < attached.Count; i++)
            {
                // The description is a fixed string here; the real library reports the string
                // stored in each device.
                devicelist[i] = new FT_DEVICE_INFO_NODE
                {
                    Flags = IsOpen(attached[i][0]) ? 1u : 0u,
                    Type = FT_DEVICE.FT_DEVICE_X_SERIES,
                    SerialNumber = attached[i][0],
                    Description = "FT230X Basic UART"
                };
            }
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS OpenBySerialNumber(string serialnumber)
        {
            if (socket != null) return FT_STATUS.FT_INVALID_PARAMETER;
            string[] device = Configured().Find(d => d[0] == serialnumber);
            if (device == null || IsOpen(serialnumber)) return FT_STATUS.FT_DEVICE_NOT_FOUND;
            socket = Connect(device);
            if (socket == null) return FT_STATUS.FT_DEVICE_NOT_FOUND;
            serial = serialnumber;
            comIndex = int.Parse(device[3]);
            readTimeout = 0;
            lock (opened) opened[serial] = this;
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS Close()
        {
            if (socket == null) return FT_STATUS.FT_DEVICE_NOT_OPENED;
            lock (opened) { if (opened.ContainsKey(serial) && opened[serial] == this) opened.Remove(serial); }
            socket.Close();
            socket = null;
            return FT_STATUS.FT_OK;
        }

        private FT_STATUS Ready()
        {
            if (socket == null) return FT_STATUS.FT_DEVICE_NOT_OPENED;
            return Alive() ? FT_STATUS.FT_OK : FT_STATUS.FT_IO_ERROR;
        }

        public FT_STATUS GetSerialNumber(out string SerialNumber)
        {
            FT_STATUS status = Ready();
            SerialNumber = status == FT_STATUS.FT_OK ? serial : "";
            return status;
        }

        public FT_STATUS GetCOMPort(out string ComPortName)
        {
            FT_STATUS status = Ready();
            // The name is COM followed by 3 plus the device's position in the setting, not the
            // port Windows assigned to the adapter.
            ComPortName = status == FT_STATUS.FT_OK ? "COM" + comIndex : "";
            return status;
        }

        /// <summary>
        /// These three only check that the connection is open and alive. Baud rate, data format and
        /// flow control are ignored, whereas the real library sets them on the chip.
        /// </summary>
        public FT_STATUS SetBaudRate(uint BaudRate) { return Ready(); }
        public FT_STATUS SetDataCharacteristics(FT_DATA_BITS DataBits, FT_STOP_BITS StopBits, FT_PARITY Parity) { return Ready(); }
        public FT_STATUS SetFlowControl(FT_FLOW_CONTROL FlowControl, byte Xon, byte Xoff) { return Ready(); }

        // Timeouts in milliseconds; 0 waits without limit.
        public FT_STATUS SetTimeouts(uint ReadTimeout, uint WriteTimeout)
        {
            // Only the read timeout is kept; the write timeout is ignored, so sends are never
            // limited by time.
            readTimeout = ReadTimeout;
            return Ready();
        }

        public FT_STATUS GetRxBytesAvailable(ref uint RxQueue)
        {
            FT_STATUS status = Ready();
            RxQueue = status == FT_STATUS.FT_OK ? (uint)socket.Available : 0;
            return status;
        }

        public FT_STATUS Write(byte[] dataBuffer, int numBytesToWrite, ref uint numBytesWritten)
        {
            numBytesWritten = 0;
            FT_STATUS status = Ready();
            if (status != FT_STATUS.FT_OK) return status;
            try { numBytesWritten = (uint)socket.Send(dataBuffer, 0, numBytesToWrite, SocketFlags.None); }
            catch (Exception) { return FT_STATUS.FT_IO_ERROR; }
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS Write(string dataBuffer, int numBytesToWrite, ref uint numBytesWritten)
        {
            return Write(Encoding.ASCII.GetBytes(dataBuffer), numBytesToWrite, ref numBytesWritten);
        }

        // Waits up to the read timeout for the bytes asked for; on timeout, returns those that came.
        public FT_STATUS Read(byte[] dataBuffer, uint numBytesToRead, ref uint numBytesRead)
        {
            numBytesRead = 0;
            FT_STATUS status = Ready();
            if (status != FT_STATUS.FT_OK) return status;
            DateTime end = DateTime.UtcNow.AddMilliseconds(readTimeout == 0 ? int.MaxValue : readTimeout);
            try
            {
                while (numBytesRead < numBytesToRead)
                {
                    int wait = (int)Math.Max(0, Math.Min(100, (end - DateTime.UtcNow).TotalMilliseconds));
                    if (socket.Poll(wait * 1000, SelectMode.SelectRead))
                    {
                        int n = socket.Receive(dataBuffer, (int)numBytesRead, (int)(numBytesToRead - numBytesRead), SocketFlags.None);
                        if (n == 0) return FT_STATUS.FT_IO_ERROR;
                        numBytesRead += (uint)n;
                    }
                    else if (DateTime.UtcNow >= end) break;
                }
            }
            catch (Exception) { return FT_STATUS.FT_IO_ERROR; }
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS Read(out string dataBuffer, uint numBytesToRead, ref uint numBytesRead)
        {
            byte[] buffer = new byte[numBytesToRead];
            FT_STATUS status = Read(buffer, numBytesToRead, ref numBytesRead);
            dataBuffer = Encoding.ASCII.GetString(buffer, 0, (int)numBytesRead);
            return status;
        }
    }
}
