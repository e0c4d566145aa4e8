using System;
using System.Text;

namespace GaldaRa
{
    public static class MyConvert
    {
        // lowest byte first, as the library holds the address
        public static String IPToString(UInt32 ip)
        {
            StringBuilder str = new StringBuilder();
            str.Append(ip & 0xff).Append(".");
            str.Append((ip >> 8) & 0xff).Append(".");
            str.Append((ip >> 16) & 0xff).Append(".");
            str.Append((ip >> 24) & 0xff);
            return str.ToString();
        }

        // link speed in Mbps, 0 = no link
        public static String UInt32ToSpeed(UInt32 speed)
        {
            if (speed == 0) return "";
            if (speed < 1000) return speed.ToString() + " Mbps";
            // 2500 gives "2.5 Gbps" and 1000 gives "1 Gbps".
            return (speed / 1000.0).ToString() + " Gbps";
        }
    }
}
