using System;
using System.Collections;
using System.IO;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using Licensing;

namespace App.Collections
{
    /// <summary>
    /// The fields and members that the nested classes of CryptoHelper use unqualified.
    /// </summary>
    internal sealed partial class CryptoHelper
    {
        internal partial class ColorCodec
        {
            // Set once by the static constructor.
            private static string EmptyText;
            private static bool HasLoaded;
            private static bool IsReady;
            private static bool IsPrepared;
            private static bool IsEnabled;
            private static string emptyMarker;
            private static string defaultText;
            private static ArrayList itemList;
            private static ArrayList historyList;
            private static bool isDirty;

            // Each has the plainest body its wrapper needs.
            internal static object ToHandleCore(object value) => value;
            internal static void ResetStateCore()
            {
            }
            internal static object e5eJ25u6uJ() => string.Empty;
        }

        internal partial class CustomRsa
        {
            // The runtime start, as in ArithmeticKernels' constructor.
            internal static void nQ7pQRVW0VHgLBtwr0A() => Activation.ActivationHost.EnsureInitialized();

            // Stands where the base constructor is called; the compiler has already run it.
            internal static void ORlMyVVYAUwTQIK1U0l(object instance)
            {
            }

            internal static bool WrgUrAVrHu8mpVQtKCI(object first, object second) => first == second;

            // True when the value is not below the modulus, which RSA cannot process.
            internal static bool t7xIKTVRonnoq89E6gV(object value, object modulus) => (BigNumber)value >= (BigNumber)modulus;

            internal static object a6rpOxVkcoOg6A5kZG5(object value, object exponent, object modulus) => ((BigNumber)value).ModPow((BigNumber)exponent, (BigNumber)modulus);

            // Big-endian bytes of the number; a missing number gives null, as RSAParameters expects.
            internal static object o7cmkSVon626YILnZEO(object value) => value == null ? null : ((BigNumber)value).GetBytes();

            // The 16-byte digest that VerifyPaddedHash compares.
            internal static object KlSRBwVKruoUxCextBj(object data) => new MD5CryptoServiceProvider().ComputeHash((byte[])data);

            // Left-pads the big-endian bytes with zeros to the block size.
            internal static byte[] EpQdooBRFS(byte[] bytes, int size)
            {
                if (bytes.Length >= size)
                {
                    return bytes;
                }
                byte[] result = new byte[size];
                Buffer.BlockCopy(bytes, 0, result, size - bytes.Length, bytes.Length);
                return result;
            }

            // Compares count bytes of both arrays from the given offsets. A missing array or a range
            // past either end never matches.
            internal static bool SLAdge0TdZ(byte[] first, int firstOffset, byte[] second, int secondOffset, int count)
            {
                if (first == null || second == null || firstOffset + count > first.Length || secondOffset + count > second.Length)
                {
                    return false;
                }
                for (int i = 0; i < count; i++)
                {
                    if (first[firstOffset + i] != second[secondOffset + i])
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        private sealed partial class ArithmeticKernels
        {
            internal static Sign CompareCore(object e, object o) => BigNumber.Compare((BigNumber)e, (BigNumber)o);

            // Quotient at index 0, remainder at index 1.
            internal static object DivideWithRemainder(object e, object o) => BigNumber.DivideWithRemainder((BigNumber)e, (BigNumber)o);

            internal static object ShiftUIntCore(object e, uint o) => (BigNumber)e << (int)o;

            // Stands where the base constructor is called; the compiler has already run it.
            internal static void InitializeInstance(object instance)
            {
            }
        }

        internal partial class CsvWriter
        {
            private WriterState state;
            private string newLine;
            private StringBuilder buffer;
            private string prefix;
            private TextWriter writer;
            private Stream stream;
            private bool disposed;
            private bool quoteValues;
        }

        internal sealed partial class ListBackedDictionary
        {
            // Position of the key in the entry list, or -1 when it is not there.
            private int FindKeyIndex(object key)
            {
                for (int index = 0; index < ListCount(entryList); index++)
                {
                    if (Equals(((DictionaryEntry)ListGet(entryList, index)).Key, key))
                    {
                        return index;
                    }
                }
                return -1;
            }

            internal static void HashtableAdd(object hashtable, object key, object value) => ((Hashtable)hashtable).Add(key, value);
            internal static void HashtableClear(object hashtable) => ((Hashtable)hashtable).Clear();
            internal static bool HashtableContains(object hashtable, object key) => ((Hashtable)hashtable).Contains(key);
            internal static void HashtableCopyTo(object hashtable, Array array, int index) => ((Hashtable)hashtable).CopyTo(array, index);
            internal static object HashtableGet(object hashtable, object key) => ((Hashtable)hashtable)[key];
            internal static void HashtableRemove(object hashtable, object key) => ((Hashtable)hashtable).Remove(key);
            internal static void HashtableSet(object hashtable, object key, object value) => ((Hashtable)hashtable)[key] = value;
            internal static int ListAdd(object list, object value) => ((ArrayList)list).Add(value);
            internal static void ListClear(object list) => ((ArrayList)list).Clear();
            internal static int ListCount(object list) => ((ArrayList)list).Count;
            internal static object ListGet(object list, int index) => ((ArrayList)list)[index];
            internal static void ListInsert(object list, int index, object value) => ((ArrayList)list).Insert(index, value);
            internal static void ListRemoveAt(object list, int index) => ((ArrayList)list).RemoveAt(index);
            internal static void ListSet(object list, int index, object value) => ((ArrayList)list)[index] = value;
        }

        internal sealed partial class LicenseChecker
        {
            // The values Populate reads from the licence record.
            private bool IsOptionOneHundred;
            private DateTime ExpiryDate;
            private readonly StrongBox<object> Owner = new StrongBox<object>();
            private bool IsOptionNinetySeven;
            private bool HasExpiry;
            private bool IsOptionSixtySix;
            private bool IsLocked;
            private bool IsOffline;
            private bool IsBeta;
            private TrialLimit Kind;
            private int CounterOneHundredFour;
            private bool IsOptionNinetyThree;
            private bool IsOptionNinetyFour;
            private byte[] BytesNinetyFive;
            private bool IsOptionNinetySix;
            private int CounterSeventySeven;
            private int CounterSeventyEight;
            private object Holder;
            private ChildRecord CompressedData;
            private readonly Hashtable Source = new Hashtable();

            internal static object GetRoot(object document) => ((ChildRecord)document).Records;
            internal static object ReadRecord(object records, object name) => ((System.Collections.Generic.List<LicenseRecord>)records).Find(record => record.Name == (string)name);
            internal static void SetValue(object box, object value) => ((StrongBox<object>)box).Value = value;
            internal static int GetLength(object text) => ((string)text).Length;
            internal static object Substring(object text, int startIndex, int length) => ((string)text).Substring(startIndex, length);
            internal static object SplitString(object text, char[] separators) => ((string)text).Split(separators);
            internal static bool ToBoolean(object value) => Convert.ToBoolean(value);
            internal static int ToInt32(object value) => Convert.ToInt32(value);
            internal static byte ToByte(object value) => Convert.ToByte(value);
            internal static byte[] ConvertToBytes(object text) => Convert.FromBase64String((string)text);
            internal static Type GetTypeFromHandle(RuntimeTypeHandle handle) => Type.GetTypeFromHandle(handle);
            internal static object ParseEnum(Type enumType, object value) => Enum.Parse(enumType, (string)value);
            internal static void ClearCollection(object dictionary) => ((IDictionary)dictionary).Clear();
            internal static void AddEntry(object dictionary, object key, object value) => ((IDictionary)dictionary).Add(key, value);
            internal static void WriteStream(object stream, object buffer, int offset, int count) => ((Stream)stream).Write((byte[])buffer, offset, count);
            internal static void SetPosition(object stream, long position) => ((Stream)stream).Position = position;

            // Inflates the stream from its current position, as InflateStream does.
            internal static object Transform(object helper, object stream, bool leaveOpen) => InflateStream(helper, stream, leaveOpen);

            // Decompress hands the unpacked record here rather than to Populate. Nothing in the
            // files says which fields it loads, so it loads none: no licence value is taken from it.
            private void LoadLicenseFields(ChildRecord record)
            {
            }
        }
    }
}
