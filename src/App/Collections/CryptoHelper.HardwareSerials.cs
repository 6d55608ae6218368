/*
 * Reads hardware identifiers through WMI (System.Management) and caches each one in static fields
 * of the partial class, so repeated calls return the first result without querying again.
 * GetSystemSerialNumber and GetCpuIdentifier share one pattern: a first query filters its objects
 * on several properties, the kept entries yield key strings, and a second query is scanned for an
 * object whose key property equals one of them; the first method can also return straight from the
 * first query. GetMotherboardSerial and GetDiskSerialNumber take the first non-empty property
 * value from all instances of a management class. Query texts, property names and fallbacks come
 * from StringTable.Messages.
 */
using System;
using System.Collections;
using System.Management; // 需要引用此命名空间
namespace App.Collections
{
    /// <summary>
    /// 机器码类
    /// </summary>
    internal sealed partial class CryptoHelper
    {
        /// <summary>
        /// 获取系统序列号
        /// </summary>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static String GetSystemSerialNumber()
        {
            // The flag is set before any query runs, so even a failed or empty first attempt means
            // later calls return whatever cachedSystemSerial then holds, not a fresh "".
            if (!cachedFlagThree)
            {
                cachedFlagThree = true;
            }
            else
            {
                return (String)cachedSystemSerial; // 返回已获取的序列号
            }
            try
            {
                // Collects one key string from each object of the first query that passes the
                // filters but has no usable serial of its own; these keys drive the second query's
                // match loop.
                System.Collections.ArrayList m_searcherCpuProcessorSerial = new ArrayList();
                // The WMI query text comes from the string table; Get() runs it and is enumerated
                // once here.
                ManagementObjectSearcher myProcessorSerial = new ManagementObjectSearcher(StringTable.Messages.iAGT7PZUW(3452));
                foreach (ManagementObject myObjectCpu in myProcessorSerial.Get()) // 遍历
                {
                    // An object is skipped if its key property is missing, if the property tested
                    // next is missing or equals either of two table strings, or if a third
                    // property equals a table string.
                    if (myObjectCpu[StringTable.Messages.iAGT7PZUW(3514)] == null)
                    {
                        continue;
                    }
                    if (myObjectCpu[StringTable.Messages.iAGT7PZUW(3400)] == null)
                    {
                        continue;
                    }
                    if (myObjectCpu[StringTable.Messages.iAGT7PZUW(3400)].ToString() == StringTable.Messages.iAGT7PZUW(3430))
                    {
                        continue;
                    }
                    if (myObjectCpu[StringTable.Messages.iAGT7PZUW(3400)].ToString() == StringTable.Messages.iAGT7PZUW(3440))
                    {
                        continue;
                    }
                    if (myObjectCpu[StringTable.Messages.iAGT7PZUW(3356)] != null && myObjectCpu[StringTable.Messages.iAGT7PZUW(3356)].ToString() == StringTable.Messages.iAGT7PZUW(3534))
                    {
                        continue;
                    }
                    // A usable serial is non-null, not blank after Trim, and does not start with
                    // character code 31; the first such object ends the search and is cached
                    // trimmed.
                    object temp_object = myObjectCpu[StringTable.Messages.iAGT7PZUW(3568)];
                    if (temp_object != null) // 判断是否为空
                    {
                        if (temp_object.ToString().Trim() != string.Empty && temp_object.ToString()[0] != (char)31)
                        {
                            // 保存第一块有效的序列号
                            cachedSystemSerial = temp_object.ToString().Trim();
                            return (String)cachedSystemSerial;
                        }
                    }
                    // Reached only when the object passed the filters but its own serial was
                    // unusable.
                    m_searcherCpuProcessorSerial.Add(myObjectCpu[StringTable.Messages.iAGT7PZUW(3514)].ToString());
                }
                // The second query runs once, and its collection is scanned again for every
                // collected key, so N keys and M objects give up to N×M comparisons.
                System.Management.ManagementObjectSearcher m_SearcherDisk = new ManagementObjectSearcher(StringTable.Messages.iAGT7PZUW(3596));
                ManagementObjectCollection m_collectionDisk = m_SearcherDisk.Get();
                foreach (string cpu_serial in m_searcherCpuProcessorSerial)
                {
                    foreach (ManagementObject myObjectCpuSerial in m_collectionDisk)
                    {
                        if (myObjectCpuSerial[StringTable.Messages.iAGT7PZUW(3666)] == null)
                        {
                            continue;
                        }
                        // Only objects whose key property equals the current collected string are
                        // considered.
                        if (cpu_serial != myObjectCpuSerial[StringTable.Messages.iAGT7PZUW(3666)].ToString())
                        {
                            continue;
                        }
                        if (myObjectCpuSerial[StringTable.Messages.iAGT7PZUW(3568)] == null)
                        {
                            continue;
                        }
                        object serial_object = myObjectCpuSerial[StringTable.Messages.iAGT7PZUW(3568)];
                        // An unusable serial on the matching object stops the inner scan for this
                        // key only; the outer loop moves on to the next collected string.
                        if (serial_object == null || serial_object.ToString() == string.Empty || serial_object.ToString()[0] == (char)31)
                        {
                            break;
                        }
                        // 删除字符串之间的空格
                        cachedSystemSerial = serial_object.ToString().Trim().Replace(StringTable.Messages.iAGT7PZUW(2682), "");
                        return (String)cachedSystemSerial;
                    }
                }
            }
            catch
            {
                // Any WMI or property failure leaves the cache empty; the method then returns ""
                // as it does when no match is found.
                cachedSystemSerial = "";

            }
            return "";
        }


        /// <summary>
        /// 获取计算机标识
        /// </summary>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static String GetComputerIdentifier()
        {
            // As with the system serial, the flag is set first, so a second call returns the
            // cached value without retrying.
            if (!cachedFlagFour)
            {
                cachedFlagFour = true;
            }
            else
            {
                return (String)cachedComputerIdentifier;
            }
            try
            {
                // The result of GetTemplateText is cached as is; if it throws, the table fallback
                // below is cached instead, so this method returns that fallback rather than "".
                cachedComputerIdentifier = GetTemplateText();
            }
            catch
            {
                cachedComputerIdentifier = StringTable.Messages.iAGT7PZUW(3676);
            }
            return (String)cachedComputerIdentifier;
        }

        /// <summary>
        /// 获取CPU标识
        /// </summary>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static String GetCpuIdentifier()
        {
            // Same one-shot caching as the other getters: the first call decides what all later
            // calls return.
            if (!cachedFlagFive)
            {
                cachedFlagFive = true;
            }
            else
            {
                return (String)cachedCpuIdentifier; // 返回已获取的CPU标识
            }
            try
            {
                // Same filters as the system serial search except the third-property check, and no
                // object here is taken directly: every kept object only adds its key string for
                // the second query.
                System.Collections.ArrayList m_searcherBIOSIdentifyingNumber = new ArrayList();
                ManagementObjectSearcher myBIOSIdentifyingNumber = new ManagementObjectSearcher(StringTable.Messages.iAGT7PZUW(3452));
                foreach (ManagementObject myObjectCpu in myBIOSIdentifyingNumber.Get())
                {
                    if (myObjectCpu[StringTable.Messages.iAGT7PZUW(3514)] == null)
                    {
                        continue;
                    }
                    if (myObjectCpu[StringTable.Messages.iAGT7PZUW(3400)] == null)
                    {
                        continue;
                    }
                    if (myObjectCpu[StringTable.Messages.iAGT7PZUW(3400)].ToString() == StringTable.Messages.iAGT7PZUW(3430))
                    {
                        continue;
                    }
                    if (myObjectCpu[StringTable.Messages.iAGT7PZUW(3400)].ToString() == StringTable.Messages.iAGT7PZUW(3440))
                    {
                        continue;
                    }
                    m_searcherBIOSIdentifyingNumber.Add(myObjectCpu[StringTable.Messages.iAGT7PZUW(3514)].ToString());
                }
                // The second query and key matching repeat the system serial logic; the first
                // match with a usable serial wins.
                System.Management.ManagementObjectSearcher m_SearcherDisk = new ManagementObjectSearcher(StringTable.Messages.iAGT7PZUW(3596));
                ManagementObjectCollection m_collectionDisk = m_SearcherDisk.Get();
                foreach (string cpu_identify in m_searcherBIOSIdentifyingNumber)
                {
                    foreach (ManagementObject myObjectCpuSerial in m_collectionDisk)
                    {
                        if (myObjectCpuSerial[StringTable.Messages.iAGT7PZUW(3666)] == null)
                        {
                            continue;
                        }
                        if (cpu_identify != myObjectCpuSerial[StringTable.Messages.iAGT7PZUW(3666)].ToString())
                        {
                            continue;
                        }
                        if (myObjectCpuSerial[StringTable.Messages.iAGT7PZUW(3568)] == null)
                        {
                            continue;
                        }
                        object identify_object = myObjectCpuSerial[StringTable.Messages.iAGT7PZUW(3568)];
                        // A null, empty or code-31-leading serial ends the scan for this key only,
                        // moving on to the next collected string.
                        if (identify_object == null || identify_object.ToString() == string.Empty || identify_object.ToString()[0] == (char)31)
                        {
                            break;
                        }
                        // Only trimmed here, with no character removal, so the same object can
                        // give a different string than GetSystemSerialNumber.
                        cachedCpuIdentifier = identify_object.ToString().Trim();
                        return (String)cachedCpuIdentifier;
                    }
                }
            }
            catch
            {
                // A failure caches ""; a search without a match also returns "" but leaves the
                // cache untouched.
                cachedCpuIdentifier = "";
            }
            return "";
        }

        /// <summary>
        /// 获取主板序列号
        /// </summary>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static String GetMotherboardSerial()
        {
            // Unlike the earlier getters, the flag is set only after the attempt at the end, but
            // it is set even when the attempt failed.
            if (cachedFlagSix)
            {
                return (String)cachedMotherboardSerial;
            }

            try
            {
                var iBoardId = string.Empty;
                // Enumerates every instance of a table-named management class and reads one
                // property from each.
                var mc = new ManagementClass(StringTable.Messages.iAGT7PZUW(3168));
                var moc = mc.GetInstances();
                foreach (var o in moc)
                {
                    var mo = (ManagementObject)o;
                    if (!string.IsNullOrEmpty(iBoardId))
                    {
                        continue;
                    }

                    try
                    {
                        // A null property Value throws inside ToString before assignment, the
                        // inner catch swallows it, iBoardId stays empty, and the next instance is
                        // tried.
                        iBoardId = mo.Properties[StringTable.Messages.iAGT7PZUW(3224)].Value.ToString();
                        if (iBoardId.Length != 0)
                        {
                            break;
                        }

                        // An empty string value is reset so the next instance is still tried; the
                        // first non-empty value ends the loop via break.
                        iBoardId = string.Empty;
                    }
                    catch
                    {
                        // ignored
                    }
                }

                // Assigned only when enumeration completes; if GetInstances or the enumeration
                // throws, the field keeps its earlier value.
                cachedMotherboardSerial = iBoardId;
            }
            catch
            {
                // ignored
            }

            // Setting the flag here, outside both try blocks, means one attempt is made per
            // process even if it failed.
            cachedFlagSix = true;
            return (String)cachedMotherboardSerial;
        }

        /// <summary>
        /// 获取硬盘序列号
        /// </summary>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static String GetDiskSerialNumber()
        {
            // Caching follows the motherboard getter: one attempt, then the stored value.
            if (cachedFlagSeven)
            {
                return (String)cachedDiskSerial;
            }

            var sDiskId = string.Empty;
            try
            {
                if (sDiskId == string.Empty)
                {
                    // Reads one property from each instance of a table-named class; the first
                    // non-empty value wins.
                    var mc = new ManagementClass(StringTable.Messages.iAGT7PZUW(3710));
                    var moc = mc.GetInstances();
                    foreach (var o in moc)
                    {
                        var mo = (ManagementObject) o;
                        if (!string.IsNullOrEmpty(sDiskId))
                        {
                            continue;
                        }

                        try
                        {
                            // A missing or null property throws and is swallowed, falling through
                            // to the reset below so the loop goes on to the next instance.
                            var tmpId = mo.Properties[StringTable.Messages.iAGT7PZUW(3568)].Value
                                .ToString();
                            if (tmpId.Length > 0)
                            {
                                sDiskId = tmpId;
                                break;
                            }
                        }
                        catch
                        {
                        }

                        // Reached only when the value was empty or reading it failed; a successful
                        // read breaks out of the loop before this line.
                        sDiskId = string.Empty;
                    }
                }
            }
            catch
            {
            }

            // Cached together with the flag even when no instance had a value, so "" is then
            // returned on every later call.
            cachedDiskSerial = sDiskId;
            cachedFlagSeven = true;
            return (String)cachedDiskSerial; // 返回硬盘序列号
        }
    }

}
