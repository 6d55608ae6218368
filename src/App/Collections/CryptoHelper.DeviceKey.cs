/*
 * Builds a text key from machine-derived strings and reads a device identifier through WMI.
 * AssembleKey runs four sections in a fixed order. In each one it encodes a source string, or the
 * key built so far when that section's flag is false, passes the bytes to ResolveKeyFromStore, and
 * appends two chosen bytes of the resulting array plus a separator. Because skipped sections hash
 * the key so far, the bytes appended later depend on everything appended earlier. QueryDeviceId
 * and QueryDeviceIdFallback each scan instances of one WMI class once per process and keep the
 * result in their own static cache fields, guarded by a flag.
 */
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using DevExpress.Utils;
using System.Security.Cryptography;
using System.IO.Compression;
using System.Windows;
using System.Management;
using System.Security.Principal;

namespace App.Collections
{
    internal sealed partial class CryptoHelper
    {
        /// <summary>
        /// The result is the concatenation of four sections followed by two closing bytes. With
        /// every flag true, the layout is primary[3] primary[11] sep, senary[3] senary[11] sep,
        /// septenary[3] septenary[11] sep, cached[3] cached[11] sep, then final[1] final[9]. Each
        /// byte is formatted with the same string-table format, and the closing pair has no
        /// separator. Every array ResolveKeyFromStore returns must hold at least 16 bytes, since
        /// index 15 is read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string AssembleKey(bool includePrimary, bool includeSenary, bool includeSeptenary, bool includeCached)
        {
            string key = "";
            // This call comes before every ResolveKeyFromStore call in the method. Keep it ahead
            // of them when reordering.
            SetMachineKeyStore(true);

            if (includePrimary)
            {
                byte[] primaryHash = (byte[])ResolveKeyFromStore(EncodeString(GetUnicodeEncoding(), GetPrimaryConnection()));
                key = (string)ConcatPair(key, primaryHash[3].ToString(StringTable.Messages.iAGT7PZUW(3256)));
                key = (string)ConcatThree(key, primaryHash[11].ToString(StringTable.Messages.iAGT7PZUW(3256)), StringTable.Messages.iAGT7PZUW(3250));
            }
            else
            {
                // When the primary section is skipped, the key starts as this table string alone,
                // with no bytes and no separator. The later self-hash branches then hash that
                // string.
                key = StringTable.Messages.iAGT7PZUW(3264);
            }

            if (includeSenary)
            {
                byte[] senaryHash = (byte[])ResolveKeyFromStore(EncodeString(GetUnicodeEncoding(), GetSenaryValue()));
                key = (string)ConcatPair(key, senaryHash[3].ToString(StringTable.Messages.iAGT7PZUW(3256)));
                key = (string)ConcatThree(key, senaryHash[11].ToString(StringTable.Messages.iAGT7PZUW(3256)), StringTable.Messages.iAGT7PZUW(3250));
            }
            else
            {
                // With no senary source, the key built so far is hashed instead. Bytes 15 and 7
                // are taken rather than 3 and 11, so the section still adds two bytes and a
                // separator.
                byte[] senaryHash = (byte[])ResolveKeyFromStore(EncodeString(GetUnicodeEncoding(), key));
                key = (string)ConcatPair(key, senaryHash[15].ToString(StringTable.Messages.iAGT7PZUW(3256)));
                key = (string)ConcatThree(key, senaryHash[7].ToString(StringTable.Messages.iAGT7PZUW(3256)), StringTable.Messages.iAGT7PZUW(3250));
            }

            if (includeSeptenary)
            {
                byte[] septenaryHash = (byte[])ResolveKeyFromStore(EncodeString(GetUnicodeEncoding(), GetSeptenaryValue()));
                key = (string)ConcatPair(key, septenaryHash[3].ToString(StringTable.Messages.iAGT7PZUW(3256)));
                key = (string)ConcatThree(key, septenaryHash[11].ToString(StringTable.Messages.iAGT7PZUW(3256)), StringTable.Messages.iAGT7PZUW(3250));
            }
            else
            {
                // The same self-hash fallback as the senary section, using bytes 2 and 14. It
                // hashes a key that already contains the senary bytes, so changing an earlier
                // section changes this one too.
                byte[] septenaryHash = (byte[])ResolveKeyFromStore(EncodeString(GetUnicodeEncoding(), key));
                key = (string)ConcatPair(key, septenaryHash[2].ToString(StringTable.Messages.iAGT7PZUW(3256)));
                key = (string)ConcatThree(key, septenaryHash[14].ToString(StringTable.Messages.iAGT7PZUW(3256)), StringTable.Messages.iAGT7PZUW(3250));
            }

            if (includeCached)
            {
                byte[] cachedHash = (byte[])ResolveKeyFromStore(EncodeString(GetUnicodeEncoding(), ColorCodec.GetCachedValue()));
                key = (string)ConcatPair(key, cachedHash[3].ToString(StringTable.Messages.iAGT7PZUW(3256)));
                key = (string)ConcatThree(key, cachedHash[11].ToString(StringTable.Messages.iAGT7PZUW(3256)), StringTable.Messages.iAGT7PZUW(3250));
            }
            else
            {
                // The self-hash fallback for the cached value takes bytes 1 and 9 of the hash of
                // the whole key so far.
                byte[] cachedHash = (byte[])ResolveKeyFromStore(EncodeString(GetUnicodeEncoding(), key));
                key = (string)ConcatPair(key, cachedHash[1].ToString(StringTable.Messages.iAGT7PZUW(3256)));
                key = (string)ConcatThree(key, cachedHash[9].ToString(StringTable.Messages.iAGT7PZUW(3256)), StringTable.Messages.iAGT7PZUW(3250));
            }

            // The closing hash covers every section. Any change to a flag or source therefore also
            // changes these last two bytes.
            byte[] finalHash = (byte[])ResolveKeyFromStore(EncodeString(GetUnicodeEncoding(), key));
            key = (string)ConcatPair(key, finalHash[1].ToString(StringTable.Messages.iAGT7PZUW(3256)));
            // Unlike the sections above, the closing bytes get no trailing separator.
            key = (string)ConcatPair(key, finalHash[9].ToString(StringTable.Messages.iAGT7PZUW(3256)));
            return key;
        }

        /// <summary>
        /// Returns the first acceptable value of one property across the instances of a WMI class,
        /// trimmed to the part after its last backslash. An empty string means nothing passed the
        /// filters or the query threw. The result is cached in cachedSerial.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string QueryDeviceId()
        {
            if (cachedFlagOne)
            {
                return (string)cachedSerial;
            }
            // The flag is raised before querying. Later calls, even after a failure, return
            // cachedSerial without touching WMI again.
            cachedFlagOne = true;
            try
            {
                string serial = string.Empty;
                // The class name, property names and comparison strings all come from the string
                // table. The filters below depend on those entries, not on literals in this file.
                System.Management.ManagementClass managementClass = new System.Management.ManagementClass(StringTable.Messages.iAGT7PZUW(3278));
                System.Management.ManagementObjectCollection instances = (System.Management.ManagementObjectCollection)GetManagementInstances(managementClass);
                System.Management.ManagementObject instance; string[] parts;
                System.Management.ManagementObjectCollection.ManagementObjectEnumerator enumerator = (System.Management.ManagementObjectCollection.ManagementObjectEnumerator)GetCollectionEnumerator(instances);
                try
                {
                    // The loop stops at the first instance whose value survives every filter.
                    // Otherwise the value is reset to empty and scanning continues.
                    while (MoveToNextItem(enumerator))
                    {
                        instance = (System.Management.ManagementObject)GetCurrentObject(enumerator);
                        // An exception from one instance is swallowed, so a single unreadable
                        // instance does not end the scan.
                        try
                        {
                            if (AreStringsEqual(serial, string.Empty))
                            {
                                // The property must exist and have a non-null value before its
                                // text is taken.
                                if (GetPropertyByName(GetProperties(instance), StringTable.Messages.iAGT7PZUW(3312)) != null
                                    && GetPropertyValue(GetPropertyByName(GetProperties(instance), StringTable.Messages.iAGT7PZUW(3312))) != null)
                                {
                                    serial = GetPropertyValue(GetPropertyByName(GetProperties(instance), StringTable.Messages.iAGT7PZUW(3312))).ToString();
                                    // A value containing this table substring is rejected.
                                    if (GetTextLength(serial) > 0 && FindSubstringIndex(serial, StringTable.Messages.iAGT7PZUW(3338)) >= 0)
                                    {
                                        serial = "";
                                    }
                                    // Rejects the instance when a second property, upper-cased,
                                    // contains a table substring. This check is the only filter
                                    // QueryDeviceIdFallback does not apply.
                                    if (GetPropertyByName(GetProperties(instance), StringTable.Messages.iAGT7PZUW(3356)) != null
                                        && GetPropertyValue(GetPropertyByName(GetProperties(instance), StringTable.Messages.iAGT7PZUW(3356))) != null
                                        && FindSubstringIndex(ColorCodec.ToUpperText(GetPropertyValue(GetPropertyByName(GetProperties(instance), StringTable.Messages.iAGT7PZUW(3356))).ToString()), StringTable.Messages.iAGT7PZUW(3378)) >= 0)
                                    {
                                        serial = "";
                                    }
                                    // A third property equal to either of two table values also
                                    // rejects the instance. Both comparisons run, and either one
                                    // alone clears the value.
                                    if (GetPropertyByName(GetProperties(instance), StringTable.Messages.iAGT7PZUW(3400)) != null
                                        && GetPropertyValue(GetPropertyByName(GetProperties(instance), StringTable.Messages.iAGT7PZUW(3400))) != null)
                                    {
                                        if (AreStringsEqual(GetPropertyValue(GetPropertyByName(GetProperties(instance), StringTable.Messages.iAGT7PZUW(3400))).ToString(), StringTable.Messages.iAGT7PZUW(3430)))
                                        {
                                            serial = "";
                                        }
                                        if (AreStringsEqual(GetPropertyValue(GetPropertyByName(GetProperties(instance), StringTable.Messages.iAGT7PZUW(3400))).ToString(), StringTable.Messages.iAGT7PZUW(3440)))
                                        {
                                            serial = "";
                                        }
                                    }
                                    // A value still non-empty here passed every filter, so the
                                    // scan ends with it.
                                    if (GetTextLength(serial) != 0)
                                    {
                                        break;
                                    }
                                    serial = string.Empty;
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                }
                finally { if (enumerator != null) DisposeObject(enumerator); }
                // The enumerator is already disposed by the finally block before the result is
                // stored.
                cachedSerial = serial;
                if (GetTextLength(cachedSerial) > 0)
                {
                    // Only the text after the last backslash is kept. For example, "A\B\C" becomes
                    // "C", a value without a backslash stays whole, and "X\" becomes empty because
                    // the last split part is empty.
                    object value = cachedSerial; char[] separators = new char[1]; separators[0] = '\\';
                    parts = (string[])SplitText(value, separators);
                    cachedSerial = parts[parts.Length - 1];
                }
            }
            catch
            {
                // Any failure outside the per-instance handler, such as creating the class or
                // enumerating, leaves an empty cached value.
                cachedSerial = "";
            }
            return (string)cachedSerial;
        }

        /// <summary>
        /// Runs the same WMI scan as QueryDeviceId but without the upper-cased substring filter, so
        /// it can accept an instance QueryDeviceId rejects. It keeps its own flag and cache, so the
        /// two methods may hold different values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string QueryDeviceIdFallback()
        {
            if (cachedFlagTwo)
            {
                return (string)cachedFallbackSerial;
            }
            // As in QueryDeviceId, the flag is set before the query runs. A failed first call is
            // therefore not retried.
            cachedFlagTwo = true;
            try
            {
                string serial = string.Empty;
                System.Management.ManagementClass managementClass = new System.Management.ManagementClass(StringTable.Messages.iAGT7PZUW(3278));
                System.Management.ManagementObjectCollection instances = (System.Management.ManagementObjectCollection)GetManagementInstances(managementClass);
                System.Management.ManagementObject instance; string[] parts;
                System.Management.ManagementObjectCollection.ManagementObjectEnumerator enumerator = (System.Management.ManagementObjectCollection.ManagementObjectEnumerator)GetCollectionEnumerator(instances);
                try
                {
                    while (MoveToNextItem(enumerator))
                    {
                        instance = (System.Management.ManagementObject)GetCurrentObject(enumerator);
                        try
                        {
                            if (AreStringsEqual(serial, string.Empty))
                            {
                                if (GetPropertyByName(GetProperties(instance), StringTable.Messages.iAGT7PZUW(3312)) != null
                                    && GetPropertyValue(GetPropertyByName(GetProperties(instance), StringTable.Messages.iAGT7PZUW(3312))) != null)
                                {
                                    serial = GetPropertyValue(GetPropertyByName(GetProperties(instance), StringTable.Messages.iAGT7PZUW(3312))).ToString();
                                    if (GetTextLength(serial) > 0 && FindSubstringIndex(serial, StringTable.Messages.iAGT7PZUW(3338)) >= 0)
                                    {
                                        serial = "";
                                    }
                                    // Only the third-property check follows the substring check
                                    // here. The upper-cased filter from QueryDeviceId is absent.
                                    if (GetPropertyByName(GetProperties(instance), StringTable.Messages.iAGT7PZUW(3400)) != null
                                        && GetPropertyValue(GetPropertyByName(GetProperties(instance), StringTable.Messages.iAGT7PZUW(3400))) != null)
                                    {
                                        if (AreStringsEqual(GetPropertyValue(GetPropertyByName(GetProperties(instance), StringTable.Messages.iAGT7PZUW(3400))).ToString(), StringTable.Messages.iAGT7PZUW(3430)))
                                        {
                                            serial = "";
                                        }
                                        if (AreStringsEqual(GetPropertyValue(GetPropertyByName(GetProperties(instance), StringTable.Messages.iAGT7PZUW(3400))).ToString(), StringTable.Messages.iAGT7PZUW(3440)))
                                        {
                                            serial = "";
                                        }
                                    }
                                    if (GetTextLength(serial) != 0)
                                    {
                                        break;
                                    }
                                    serial = string.Empty;
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                }
                finally { if (enumerator != null) DisposeObject(enumerator); }
                // The value is stored in this method's own cache field, independent of
                // cachedSerial.
                cachedFallbackSerial = serial;
                if (GetTextLength(cachedFallbackSerial) > 0)
                {
                    // The same last-backslash trimming as QueryDeviceId, so a trailing backslash
                    // again yields an empty result.
                    object value = cachedFallbackSerial; char[] separators = new char[1]; separators[0] = '\\';
                    parts = (string[])SplitText(value, separators);
                    cachedFallbackSerial = parts[parts.Length - 1];
                }
            }
            catch
            {
                cachedFallbackSerial = "";
            }
            return (string)cachedFallbackSerial;
        }
    }
}
