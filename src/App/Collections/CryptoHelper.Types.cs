using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Runtime.InteropServices;

namespace App.Collections
{
    internal sealed partial class CryptoHelper
    {
        /// <summary>
        /// Order of two big numbers, and the sign a big number is made with.
        /// </summary>
        internal enum Sign
        {
            Negative = -1,
            Zero = 0,
            Positive = 1,
        }

        /// <summary>
        /// The modulus that ArithmeticKernels.ModInverse reduces by.
        /// </summary>
        internal sealed class ModularContext
        {
            private readonly BigNumber modulus;

            internal ModularContext(BigNumber modulus)
            {
                this.modulus = modulus;
            }

            /// <summary>
            /// (a - b) mod m, kept in the range 0 to m - 1 when b is the larger.
            /// </summary>
            internal BigNumber SubtractMod(BigNumber a, BigNumber b)
            {
                BigNumber x = a % modulus;
                BigNumber y = b % modulus;
                if (x >= y)
                {
                    return x - y;
                }
                return modulus - (y - x);
            }
        }

        /// <summary>
        /// A named record of text entries, kept in the order they are added. Reading a name it does
        /// not hold gives null.
        /// </summary>
        internal sealed class LicenseRecord
        {
            private readonly OrderedDictionary entries = new OrderedDictionary();

            internal LicenseRecord(string name)
            {
                Name = name;
            }

            internal string Name { get; }

            internal object this[string name] => entries[name];

            internal ICollection Entries => entries;

            /// <summary>
            /// Sets the entry. A name already held keeps its place and takes the new value. The
            /// callers always pass an empty comment, and it is not kept.
            /// </summary>
            internal void Add(string name, string value, string comment)
            {
                entries[name] = value;
            }
        }

        /// <summary>
        /// An ordered list of records, which it writes as text and reads back from a stream. Each
        /// line holds one escaped text: the record count, then per record its name, its entry count
        /// and each entry's name and value.
        /// </summary>
        internal sealed class ChildRecord
        {
            internal ChildRecord()
            {
            }

            /// <summary>
            /// Reads the records from the stream's current position. The stream is left open. An
            /// empty stream gives no records.
            /// </summary>
            internal ChildRecord(Stream stream)
            {
                StreamReader reader = new StreamReader(stream);
                string countLine = reader.ReadLine();
                if (countLine == null)
                {
                    return;
                }
                int count = int.Parse(countLine);
                for (int i = 0; i < count; i++)
                {
                    LicenseRecord record = new LicenseRecord(ReadText(reader));
                    int entryCount = int.Parse(reader.ReadLine());
                    for (int j = 0; j < entryCount; j++)
                    {
                        string name = ReadText(reader);
                        record.Add(name, ReadText(reader), string.Empty);
                    }
                    Records.Add(record);
                }
            }

            internal List<LicenseRecord> Records { get; } = new List<LicenseRecord>();

            /// <summary>
            /// Writes every record and flushes the writer, so the bytes are in its stream when this
            /// returns.
            /// </summary>
            internal void Save(TextWriter writer)
            {
                writer.WriteLine(Records.Count);
                foreach (LicenseRecord record in Records)
                {
                    writer.WriteLine(Uri.EscapeDataString(record.Name));
                    writer.WriteLine(record.Entries.Count);
                    foreach (DictionaryEntry entry in record.Entries)
                    {
                        writer.WriteLine(Uri.EscapeDataString((string)entry.Key));
                        writer.WriteLine(Uri.EscapeDataString((string)entry.Value));
                    }
                }
                writer.Flush();
            }

            private static string ReadText(TextReader reader)
            {
                string line = reader.ReadLine();
                if (line == null)
                {
                    throw new EndOfStreamException();
                }
                return Uri.UnescapeDataString(line);
            }
        }

        /// <summary>
        /// Walks a list of DictionaryEntry items in order.
        /// </summary>
        internal sealed class DictionaryEnumerator : IDictionaryEnumerator
        {
            private readonly ArrayList entries;
            private int index = -1;

            internal DictionaryEnumerator(ArrayList entries)
            {
                this.entries = entries;
            }

            public DictionaryEntry Entry
            {
                get
                {
                    if (index < 0 || index >= entries.Count)
                    {
                        throw new InvalidOperationException();
                    }
                    return (DictionaryEntry)entries[index];
                }
            }

            public object Key => Entry.Key;

            public object Value => Entry.Value;

            public object Current => Entry;

            public bool MoveNext()
            {
                if (index < entries.Count)
                {
                    index++;
                }
                return index < entries.Count;
            }

            public void Reset()
            {
                index = -1;
            }
        }

        /// <summary>
        /// The states of a CsvWriter.
        /// </summary>
        internal enum WriterState
        {
            None,
            Started,
            Completed,
            Closed,
        }

        /// <summary>
        /// The leading fields of the IP_ADAPTER_INFO record that GetAdaptersInfo fills, up to the
        /// hardware address, which is all GetAdapterAddress reads. The record is larger, so the first
        /// call reports the size it needs and the buffer is grown.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct AdapterInfo
        {
            public IntPtr Next;
            public uint ComboIndex;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 260)]
            public byte[] AdapterName;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 132)]
            public byte[] Description;
            public uint AddressLength;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] Address;
        }

        /// <summary>
        /// The store behind ColorCodec's FlushStore and ReadFromStore. It holds nothing: there is
        /// nothing to flush, and every read finds nothing.
        /// </summary>
        internal static class ValueStore
        {
            internal static void Flush()
            {
            }

            internal static object Read(object value) => null;
        }
    }
}
