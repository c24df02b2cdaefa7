// Stand-in for FTDI's FTD2XX_NET wrapper, with only what QualaraDeviceSet calls.
// The attached docks are read from a plain file named by the environment variable
// QUALARA_DOCKS, one dock a line: serial number, description, port path (comma separated).
// The file is read on every GetNumberOfDevices, so a dock can appear and go while DockMan runs.
using System;
using System.Collections.Generic;
using System.IO;

namespace FTD2XX_NET
{
    public class FTDI
    {
        public enum FT_STATUS
        {
            FT_OK = 0,
            FT_INVALID_HANDLE,
            FT_DEVICE_NOT_FOUND,
            FT_DEVICE_NOT_OPENED,
        }

        public class FT_DEVICE_INFO_NODE
        {
            public uint Flags;
            public string SerialNumber;
            public string Description;
        }

        private List<FT_DEVICE_INFO_NODE> m_Devices = new List<FT_DEVICE_INFO_NODE>();
        private List<string> m_Ports = new List<string>();
        private string m_OpenPort;

        private void ReadDocks()
        {
            m_Devices.Clear();
            m_Ports.Clear();
            string file = Environment.GetEnvironmentVariable("QUALARA_DOCKS");
            if (string.IsNullOrEmpty(file) || !File.Exists(file))
                return;
            foreach (string line in File.ReadAllLines(file))
            {
                string[] f = line.Split(',');
                if (f.Length < 3)
                    continue;
                m_Devices.Add(new FT_DEVICE_INFO_NODE { SerialNumber = f[0].Trim(), Description = f[1].Trim() });
                m_Ports.Add(f[2].Trim());
            }
        }

        public FT_STATUS GetNumberOfDevices(ref uint devcount)
        {
            ReadDocks();
            devcount = (uint)m_Devices.Count;
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS GetDeviceList(FT_DEVICE_INFO_NODE[] devicelist)
        {
            for (int i = 0; i < devicelist.Length && i < m_Devices.Count; i++)
                devicelist[i] = m_Devices[i];
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS OpenByIndex(uint index)
        {
            if (index >= m_Ports.Count || !File.Exists(m_Ports[(int)index]))
                return FT_STATUS.FT_DEVICE_NOT_FOUND;
            m_OpenPort = m_Ports[(int)index];
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS GetCOMPort(out string ComPortName)
        {
            ComPortName = m_OpenPort;
            return m_OpenPort == null ? FT_STATUS.FT_DEVICE_NOT_OPENED : FT_STATUS.FT_OK;
        }

        public FT_STATUS Close()
        {
            m_OpenPort = null;
            return FT_STATUS.FT_OK;
        }
    }
}
