using System;
using System.IO;

namespace UdpLib
{
    /// <summary>The files, beside the program, that the remote window reads on load and writes on close.</summary>
    public static class Constant
    {
        /// <summary>The saved parameter list with its mappings.</summary>
        public static readonly string FcConfigFileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FC2005Parameters.xml");

        /// <summary>The saved link settings.</summary>
        public static readonly string UdpConfigFileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FC2005Udp.xml");
    }
}
