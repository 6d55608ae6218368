/*
 * Collects identifying values about the machine for CryptoHelper. Each getter computes its value
 * on the first call, stores it in a flag-and-value pair, and returns the stored value on later
 * calls. Most values come from enumerating the instances of a management class through
 * System.Management and keeping the first usable property value. The two serial getters share one
 * class, and the three hardware readers share another, differing only in the property they read.
 * Exceptions are swallowed per instance and per query, and empty results are replaced by fallback
 * strings from StringTable.Messages.
 */
using System.Management;
using System.Runtime.CompilerServices;

namespace App.Collections
{
    internal sealed partial class CryptoHelper
    {
        /// <summary>
        /// Returns the serial from the first instance of the management class whose boolean
        /// property is true and whose serial property is set, with entry 3868 removed. The query
        /// runs only on the first call, while the empty-to-fallback check below runs on every call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetFirstSerialNumber()
        {
            if (!cachedFlagEight)
            {
                try
                {
                    // Starts empty because the loop uses emptiness as its "not found yet" test.
                    string serial = string.Empty;
                    ManagementClass managementClass = new ManagementClass(StringTable.Messages.iAGT7PZUW(3752));
                    ManagementObjectCollection instances = managementClass.GetInstances();
                    foreach (ManagementObject item in instances)
                    {
                        // Stops at the first instance that produced a non-empty value. An instance
                        // whose value converts to an empty string leaves serial empty, so the
                        // search moves on to the next instance.
                        if (serial != string.Empty)
                        {
                            break;
                        }
                        // The per-instance catch keeps one bad instance, such as a property that
                        // does not cast to bool, from ending the whole search.
                        try
                        {
                            if (item[StringTable.Messages.iAGT7PZUW(3822)] != null
                                && (bool)item[StringTable.Messages.iAGT7PZUW(3822)]
                                && item[StringTable.Messages.iAGT7PZUW(3844)] != null)
                            {
                                serial = item[StringTable.Messages.iAGT7PZUW(3844)].ToString();
                                // Removes every occurrence of entry 3868, so the cached serial
                                // never contains that text.
                                serial = serial.Replace(StringTable.Messages.iAGT7PZUW(3868), string.Empty);
                            }
                        }
                        catch
                        {
                        }
                    }
                    cachedValueEight = serial;
                }
                catch
                {
                }
                // Set even when the query threw, so a failed query is not retried; the cached
                // value then keeps whatever it held before.
                cachedFlagEight = true;
            }
            // Sits outside the first-call block, so an empty stored value is replaced by fallback
            // entry 20 on whichever call sees it.
            if ((string)cachedValueEight == string.Empty)
            {
                cachedValueEight = StringTable.Messages.iAGT7PZUW(20);
            }
            return (string)cachedValueEight;
        }

        /// <summary>
        /// Prefers the adapter address from SystemInfo and searches the same management class as
        /// GetFirstSerialNumber only when that address is empty. Unlike the first getter, it also
        /// requires a non-empty serial and uppercases it before removing entry 3868.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetSecondSerialNumber()
        {
            if (!cachedFlagNine)
            {
                try
                {
                    // A null from GetAdapterAddress makes the Length check throw. The outer catch
                    // absorbs this, leaving cachedValueNine unchanged but marked as computed.
                    string serial = (string)SystemInfo.GetAdapterAddress();
                    if (serial.Length == 0)
                    {
                        serial = string.Empty;
                        ManagementClass managementClass = new ManagementClass(StringTable.Messages.iAGT7PZUW(3752));
                        ManagementObjectCollection instances = managementClass.GetInstances();
                        foreach (ManagementObject item in instances)
                        {
                            if (serial != string.Empty)
                            {
                                break;
                            }
                            try
                            {
                                if (item[StringTable.Messages.iAGT7PZUW(3822)] != null
                                    && (bool)item[StringTable.Messages.iAGT7PZUW(3822)]
                                    && item[StringTable.Messages.iAGT7PZUW(3844)] != null
                                    && item[StringTable.Messages.iAGT7PZUW(3844)].ToString().Length > 0)
                                {
                                    // Uppercasing comes before the removal, so entry 3868 is
                                    // matched against the uppercased text.
                                    serial = item[StringTable.Messages.iAGT7PZUW(3844)].ToString().ToUpper();
                                    serial = serial.Replace(StringTable.Messages.iAGT7PZUW(3868), string.Empty);
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                    cachedValueNine = serial;
                }
                catch
                {
                }
                cachedFlagNine = true;
            }
            if ((string)cachedValueNine == string.Empty)
            {
                cachedValueNine = StringTable.Messages.iAGT7PZUW(20);
            }
            return (string)cachedValueNine;
        }

        /// <summary>
        /// Builds a key from the machine name, separator entry 3250 and the user name, computed
        /// once. If the concatenation throws or yields an empty string, fallback entry 19 is
        /// returned instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetMachineKey()
        {
            if (!cachedFlagTen)
            {
                try
                {
                    cachedValueTen = string.Concat(GetMachineName(), StringTable.Messages.iAGT7PZUW(3250), GetUserName());
                }
                catch
                {
                }
                cachedFlagTen = true;
            }
            if ((string)cachedValueTen == string.Empty)
            {
                cachedValueTen = StringTable.Messages.iAGT7PZUW(19);
            }
            return (string)cachedValueTen;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetJoinedIdentifiers()
        {
            if (!cachedFlagEleven)
            {
                try
                {
                    // Holds the machine name, user name and volume serial, interleaved with two
                    // copies of separator entry 3250; JoinParts turns the array into the cached
                    // string.
                    string[] parts = new string[5];
                    parts[0] = (string)GetMachineName();
                    parts[1] = StringTable.Messages.iAGT7PZUW(3250);
                    parts[2] = (string)GetUserName();
                    parts[3] = StringTable.Messages.iAGT7PZUW(3250);
                    parts[4] = (string)GetVolumeSerial();
                    cachedValueEleven = JoinParts(parts);
                }
                catch
                {
                }
                cachedFlagEleven = true;
            }
            if ((string)cachedValueEleven == string.Empty)
            {
                cachedValueEleven = StringTable.Messages.iAGT7PZUW(19);
            }
            return (string)cachedValueEleven;
        }

        /// <summary>
        /// Caches whatever ReadHardwareIdProperty returns. This includes the empty string it
        /// returns when the query fails, so that outcome is neither retried nor given a fallback
        /// here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetProcessorId()
        {
            if (!cachedFlagTwelve)
            {
                cachedValueTwelve = ReadHardwareIdProperty();
                cachedFlagTwelve = true;
            }
            return (string)cachedValueTwelve;
        }

        /// <summary>
        /// Enumerates the instances of management class entry 3120 and returns the first non-empty
        /// value of property entry 3874. It returns fallback entry 19 when no instance has such a
        /// value, or an empty string when the query itself throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string ReadHardwareIdProperty()
        {
            try
            {
                string value = string.Empty;
                ManagementClass managementClass = new ManagementClass(StringTable.Messages.iAGT7PZUW(3120));
                ManagementObjectCollection instances = managementClass.GetInstances();
                foreach (ManagementObject item in instances)
                {
                    try
                    {
                        // The value == string.Empty test lets only the first usable instance
                        // count. For instances whose values are null, "" and "X1" in that order,
                        // the first is skipped, the second leaves value empty, and the third is
                        // returned.
                        if (item.Properties[StringTable.Messages.iAGT7PZUW(3874)] != null
                            && item.Properties[StringTable.Messages.iAGT7PZUW(3874)].Value != null
                            && value == string.Empty)
                        {
                            value = item.Properties[StringTable.Messages.iAGT7PZUW(3874)].Value.ToString();
                            if (value.Length != 0)
                            {
                                break;
                            }
                            value = string.Empty;
                        }
                    }
                    catch
                    {
                    }
                }
                // Separates "nothing found", which gets fallback entry 19, from a failed query,
                // which the outer catch reports as an empty string.
                if (value == string.Empty)
                {
                    value = StringTable.Messages.iAGT7PZUW(19);
                }
                return value;
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Caches ReadHardwareIdFallback once, the same way GetProcessorId caches its reader.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetCachedDiskIdentifier()
        {
            if (!cachedFlagThirteen)
            {
                cachedValueThirteen = ReadHardwareIdFallback();
                cachedFlagThirteen = true;
            }
            return (string)cachedValueThirteen;
        }

        /// <summary>
        /// Runs the same search as ReadHardwareIdProperty over the same management class, but reads
        /// property entry 3036. It returns fallback entry 19 when nothing is found and an empty
        /// string when the query throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string ReadHardwareIdFallback()
        {
            try
            {
                string value = string.Empty;
                ManagementClass managementClass = new ManagementClass(StringTable.Messages.iAGT7PZUW(3120));
                ManagementObjectCollection instances = managementClass.GetInstances();
                foreach (ManagementObject item in instances)
                {
                    try
                    {
                        if (value == string.Empty
                            && item.Properties[StringTable.Messages.iAGT7PZUW(3036)] != null
                            && item.Properties[StringTable.Messages.iAGT7PZUW(3036)].Value != null)
                        {
                            value = item.Properties[StringTable.Messages.iAGT7PZUW(3036)].Value.ToString();
                            if (value.Length != 0)
                            {
                                break;
                            }
                            value = string.Empty;
                        }
                    }
                    catch
                    {
                    }
                }
                if (value == string.Empty)
                {
                    value = StringTable.Messages.iAGT7PZUW(19);
                }
                return value;
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Caches ReadHardwareIdAlternate's result once, including an empty string from a failed
        /// query.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetCachedBoardIdentifier()
        {
            if (!cachedFlagFourteen)
            {
                cachedValueFourteen = ReadHardwareIdAlternate();
                cachedFlagFourteen = true;
            }
            return (string)cachedValueFourteen;
        }

        /// <summary>
        /// Third reader over management class entry 3120; it takes property entry 3568 using the
        /// same first-non-empty rule, fallback and failure result as the other two readers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string ReadHardwareIdAlternate()
        {
            try
            {
                string value = string.Empty;
                ManagementClass managementClass = new ManagementClass(StringTable.Messages.iAGT7PZUW(3120));
                ManagementObjectCollection instances = managementClass.GetInstances();
                foreach (ManagementObject item in instances)
                {
                    try
                    {
                        if (value == string.Empty
                            && item.Properties[StringTable.Messages.iAGT7PZUW(3568)] != null
                            && item.Properties[StringTable.Messages.iAGT7PZUW(3568)].Value != null)
                        {
                            value = item.Properties[StringTable.Messages.iAGT7PZUW(3568)].Value.ToString();
                            if (value.Length != 0)
                            {
                                break;
                            }
                            value = string.Empty;
                        }
                    }
                    catch
                    {
                    }
                }
                if (value == string.Empty)
                {
                    value = StringTable.Messages.iAGT7PZUW(19);
                }
                return value;
            }
            catch
            {
                // Reached when the class cannot be created or enumerated at all;
                // GetCachedBoardIdentifier then stores this empty string permanently.
                return string.Empty;
            }
        }
    }
}
