/*
 * Turns text messages of the form "> a|b|count|name value|...<" into named parameter values. Start
 * empties the parameter store before the base engine starts. ProcessMessage strips the two
 * markers, splits on "|", and stores the first three fields as system parameters. It then stores
 * up to count readings as name-number pairs. Any parse error is caught and written to the console,
 * and values stored before it stay set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Management;
using System.Runtime.CompilerServices;

namespace UdpLib
{
    [LicenseProvider(typeof(LicenseProviders.LicenseKeyProvider))]
    public class UdpClass : UdpBaseEngine
    {
        /// <summary>
        /// Runs once, before the type is first used; if the license check throws, the type cannot
        /// be used.
        /// </summary>
        static UdpClass()
        {
            LicenseManager.Validate(typeof(UdpClass));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Start()
        {
            FcParameterManager.Clear();
            base.Start();
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ProcessMessage(string msg)
        {
            string[] list = null;
            bool isParameterBlock = false;
            int i = 0;
            try
            {
                if (msg.StartsWith("> ") && msg.EndsWith("<")) //System Parameters
                {
                    msg = msg.Remove(0, "> ".Length);
                    // The end marker may follow the last reading directly, so it goes before the
                    // split.
                    msg = msg.Remove(msg.Length - "<".Length);
                    list = msg.Split(new[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                    // With fewer than three fields, nothing at all is stored.
                    isParameterBlock = list.Length > 2;
                    if (isParameterBlock)
                    {
                        FcParameterManager.SetValue("SYS_Param0", list[0]);
                        FcParameterManager.SetValue("SYS_Param1", list[1]);
                        FcParameterManager.SetValue("SYS_ImagingTime", list[2]);
                        // For "> A|B|2|x 1.5|y 2<", count is 2 and the readings are list[3] and
                        // list[4]. Readings beyond count are ignored, and the loop stops early if
                        // fewer readings arrive.
                        int count = int.Parse(list[2]);
                        for (i = 0; i < count && i + 3 < list.Length; i++)
                        {
                            bool isDataContain = list.Length > (i + 3);
                            if (isDataContain)
                            {
                                // Each reading is a name and a number with a decimal point, separated
                                // by spaces, whatever the culture the program runs under.
                                string[] pair = list[i + 3].Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                                // A reading with no number throws here, which ends the loop.
                                FcParameterManager.SetValue(pair[0], double.Parse(pair[1], CultureInfo.InvariantCulture));
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                SmartFrameWork.Console.WriteLine(e, "Error");
            }
        }
    }
}
