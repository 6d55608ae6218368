namespace UdpLib
{
    /// <summary>
    /// The controller's commands. Each command's text is its own name; SEND_CTRL carries its six
    /// values after the name, in SendControl's argument order: mode, speed, torque, throttle, load, time.
    /// </summary>
    public static class FC2005Cmd
    {
        public const string SEND_CTRL = "SEND_CTRL|{0}|{1}|{2}|{3}|{4}|{5}";
        public const string RECORD_ONECE = "RECORD_ONECE";
        public const string RECORD_QUICK = "RECORD_QUICK";
    }
}
