/*
 * Fills a LicenseChecker's fields from a license record, and can also feed it from a byte payload.
 * Populate reads one record out of the root of the given ChildRecord. It then copies each known
 * entry into a property, with each entry guarded on its own so that a missing or unreadable value
 * falls back to a fixed default and does not stop the rest. Decompress copies raw bytes into a
 * stream and passes them through CryptoHelper's Transform. It wraps the result as a ChildRecord
 * and hands that to LoadLicenseFields.
 */
using System;
using System.Runtime.CompilerServices;
using System.IO;
using Licensing;

namespace App.Collections
{
    internal sealed partial class CryptoHelper
    {
        internal sealed partial class LicenseChecker
        {
            /// <summary>
            /// Reads every field from the record fetched at the start. Most entries follow one
            /// pattern: a null entry or a failed conversion gives a fixed default. The defaults are
            /// false for IsOptionNinetySeven, HasExpiry, IsBeta, IsOptionNinetyThree and
            /// IsOptionNinetySix. They are true for IsOptionSixtySix, IsLocked, IsOffline and
            /// IsOptionNinetyFour. Kind defaults to Trial_Days, CounterOneHundredFour and
            /// CounterSeventySeven to 1, and CounterSeventyEight to 5.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Populate(ChildRecord source)
            {
                // The record is looked up under a key taken from the root of source; every later
                // read indexes this one record.
                LicenseRecord record = (LicenseRecord)ReadRecord(GetRoot(source), StringTable.Messages.GetString(13982));
                try
                {
                    // IsOptionOneHundred is set only when the entry exists and is non-empty, so an
                    // absent or empty entry leaves its earlier value untouched; only a thrown
                    // exception forces it to false.
                    if (record[StringTable.Messages.GetString(11980)] != null)
                    {
                        if (GetLength(record[StringTable.Messages.GetString(11980)]) > 0)
                        {
                            IsOptionOneHundred = ToBoolean(record[StringTable.Messages.GetString(11980)]);
                        }
                    }
                }
                catch
                {
                    IsOptionOneHundred = false;
                }
                try
                {
                    if (record[StringTable.Messages.GetString(12022)] != null)
                    {
                        // The text is read as year in characters 0–3, month in characters 4–5 and
                        // day in characters 6–7. The day is cut before the month, but the DateTime
                        // constructor gets year, month, day in the right order. A short or
                        // non-numeric value throws and leaves ExpiryDate unchanged.
                        string yearText = (string)Substring(record[StringTable.Messages.GetString(12022)], 0, 4);
                        string dayText = (string)Substring(record[StringTable.Messages.GetString(12022)], 6, 2);
                        string monthText = (string)Substring(record[StringTable.Messages.GetString(12022)], 4, 2);
                        ExpiryDate = new DateTime(ToInt32(yearText),
                            ToInt32(monthText), ToInt32(dayText));
                    }
                }
                catch
                {
                }

                // Unlike the other reads, this one has no try block around it.
                SetValue(Owner,
                    record[StringTable.Messages.GetString(10884)]);

                try
                {
                    if (record[StringTable.Messages.GetString(13034)] != null)
                    {
                        IsOptionNinetySeven = ToBoolean(record[StringTable.Messages.GetString(13034)]);
                    }
                    else IsOptionNinetySeven = false;
                }
                catch
                {
                    IsOptionNinetySeven = false;
                }

                try
                {
                    if (record[StringTable.Messages.GetString(11824)] != null)
                    {
                        HasExpiry = ToBoolean(record[StringTable.Messages.GetString(11824)]);
                    }
                    else HasExpiry = false;
                }
                catch
                {
                    HasExpiry = false;
                }

                try
                {
                    if (record[StringTable.Messages.GetString(11862)] != null)
                    {
                        IsOptionSixtySix = ToBoolean(record[StringTable.Messages.GetString(11862)]);
                    }
                    else IsOptionSixtySix = true;
                }
                catch
                {
                    IsOptionSixtySix = true;
                }

                try
                {
                    if (record[StringTable.Messages.GetString(11900)] != null)
                    {
                        IsLocked = ToBoolean(record[StringTable.Messages.GetString(11900)]);
                    }
                    else IsLocked = true;
                }
                catch
                {
                    IsLocked = true;
                }

                try
                {
                    if (record[StringTable.Messages.GetString(11942)] != null)
                    {
                        IsOffline = ToBoolean(record[StringTable.Messages.GetString(11942)]);
                    }
                    else IsOffline = true;
                }
                catch
                {
                    IsOffline = true;
                }

                try
                {
                    if (record[StringTable.Messages.GetString(13084)] != null)
                    {
                        IsBeta = ToBoolean(record[StringTable.Messages.GetString(13084)]);
                    }
                    else IsBeta = false;
                }
                catch
                {
                    IsBeta = false;
                }

                try
                {
                    if (record[StringTable.Messages.GetString(13138)] != null)
                    {
                        // The entry text is parsed as a TrialLimit member by name or value through
                        // ParseEnum. An unknown name throws, so Kind falls back to Trial_Days.
                        Kind = (TrialLimit)ParseEnum(GetTypeFromHandle(typeof(TrialLimit).TypeHandle), record[StringTable.Messages.GetString(13138)]);
                    }
                    else Kind = TrialLimit.Trial_Days;
                }
                catch
                {
                    Kind = TrialLimit.Trial_Days;
                }

                try
                {
                    if (record[StringTable.Messages.GetString(13188)] != null)
                    {
                        CounterOneHundredFour = ToInt32(record[StringTable.Messages.GetString(13188)]);
                    }
                    else CounterOneHundredFour = 1;
                }
                catch
                {
                    CounterOneHundredFour = 1;
                }

                try
                {
                    if (record[StringTable.Messages.GetString(12820)] != null)
                    {
                        IsOptionNinetyThree = ToBoolean(record[StringTable.Messages.GetString(12820)]);
                    }
                    else IsOptionNinetyThree = false;
                }
                catch
                {
                    IsOptionNinetyThree = false;
                }

                try
                {
                    if (record[StringTable.Messages.GetString(12882)] != null)
                    {
                        IsOptionNinetyFour = ToBoolean(record[StringTable.Messages.GetString(12882)]);
                    }
                    else IsOptionNinetyFour = true;
                }
                catch
                {
                    IsOptionNinetyFour = true;
                }

                // IsOptionNinetyFour is resolved just above, and it decides where BytesNinetyFive
                // comes from. When true, fresh bytes come from a new CryptoProvider. When false,
                // they are converted from a record entry that is read without a fallback.
                if (IsOptionNinetyFour)
                {
                    BytesNinetyFive = new CryptoProvider().GetBytes();
                }
                else
                {
                    BytesNinetyFive = ConvertToBytes(record[StringTable.Messages.GetString(14018)]);
                }

                try
                {
                    if (record[StringTable.Messages.GetString(12954)] != null)
                    {
                        IsOptionNinetySix = ToBoolean(record[StringTable.Messages.GetString(12954)]);
                    }
                    else IsOptionNinetySix = false;
                }
                catch
                {
                    IsOptionNinetySix = false;
                }

                try
                {
                    if (record[StringTable.Messages.GetString(12510)] != null)
                    {
                        CounterSeventySeven = ToInt32(record[StringTable.Messages.GetString(12510)]);
                    }
                    else CounterSeventySeven = 1;
                }
                catch
                {
                    CounterSeventySeven = 1;
                }

                try
                {
                    if (record[StringTable.Messages.GetString(12558)] != null)
                    {
                        CounterSeventyEight = ToInt32(record[StringTable.Messages.GetString(12558)]);
                    }
                    else CounterSeventyEight = 5;
                }
                catch
                {
                    CounterSeventyEight = 5;
                }

                try
                {
                    Holder = record[StringTable.Messages.GetString(13938)];
                }
                catch
                {
                    Holder = "";
                }

                try
                {
                    // CompressedData is cleared first, so a missing entry or a failure partway
                    // through decoding leaves it null rather than holding a value from an earlier
                    // call.
                    CompressedData = null;
                    if (record[StringTable.Messages.GetString(14066)] != null)
                    {
                        string encodedText = (string)record[StringTable.Messages.GetString(14066)];
                        // Every three characters of the text become one byte, and integer division
                        // drops any remainder. For example, a 10-character text gives 3 bytes from
                        // characters 0–8, and the tenth character is ignored.
                        byte[] bytes = new byte[GetLength(encodedText) / 3];
                        int index;
                        string chunk;
                        for (index = 0; index < bytes.Length; ++index)
                        {
                            chunk = (string)Substring(encodedText, index * 3, 3);
                            bytes[index] = ToByte(chunk);
                        }

                        // The decoded bytes are written into a new stream and rewound to position
                        // 0, so the ChildRecord built from it reads from the first byte.
                        MemoryStream stream = new MemoryStream();
                        WriteStream(stream, bytes, 0, bytes.Length);
                        SetPosition(stream, 0L);
                        CompressedData = new ChildRecord(stream);
                    }
                }
                catch
                {
                }

                try
                {
                    // The Source collection is emptied before the entries are added, so calling
                    // Populate again replaces the earlier entries instead of piling up duplicates.
                    ClearCollection(Source);
                    string pairsText = (string)record[StringTable.Messages.GetString(11020)];
                    // The text holds alternating key and value parts separated by '|'. Only
                    // pairs.Length / 2 whole pairs are added: "a|b|c" gives one entry, a→b, and
                    // "c" is dropped.
                    string[] pairs = (string[])SplitString(pairsText, new char[] { '|' });
                    int pairIndex = 0;

                    while (pairIndex < pairs.Length / 2)
                    {
                        // Each key and value passes through two ReplaceText substitutions in a
                        // fixed order before it is added. Swapping the order could change the
                        // result if one substitution makes text the other matches.
                        AddEntry(Source,
                            ColorCodec.ReplaceText(ColorCodec.ReplaceText(pairs[pairIndex * 2], StringTable.Messages.GetString(10976), StringTable.Messages.GetString(1974)), StringTable.Messages.GetString(10992), StringTable.Messages.GetString(4720)),
                            ColorCodec.ReplaceText(ColorCodec.ReplaceText(pairs[pairIndex * 2 + 1], StringTable.Messages.GetString(10976), StringTable.Messages.GetString(1974)), StringTable.Messages.GetString(10992), StringTable.Messages.GetString(4720)));

                        ++pairIndex;
                    }
                }
                catch
                {
                }
            }

            /// <summary>
            /// Turns a byte payload into a ChildRecord and loads fields from it. It does this
            /// through LoadLicenseFields, not Populate.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Decompress(byte[] data)
            {
                MemoryStream input = new MemoryStream();
                WriteStream(input, data, 0, data.Length);
                CryptoHelper helper = new CryptoHelper();
                // Transform is called with the helper, the filled input stream and true, and its
                // result is cast to a byte array.
                byte[] inflated = (byte[])Transform(helper, input, true);
                // The output stream is sized to the transformed length up front, so writing the
                // bytes does not need to grow its buffer.
                MemoryStream output = new MemoryStream(inflated.Length);
                SetPosition(output, 0L);
                WriteStream(output, inflated, 0, inflated.Length);
                // After the write the position sits at the end, and rewinding here lets
                // ChildRecord read the content from the first byte.
                SetPosition(output, 0L);
                ChildRecord child = new ChildRecord(output);
                CloseStream(output);

                LoadLicenseFields(child);
            }
        }
    }
}
