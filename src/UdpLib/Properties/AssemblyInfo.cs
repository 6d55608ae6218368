using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("UdpLib.Tests")]
