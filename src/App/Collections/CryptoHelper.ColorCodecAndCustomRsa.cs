/*
 * Two helpers. ColorCodec is a set of static one-call wrappers that take and return object and
 * cast inside. They cover string work, System.Drawing calls, System.Management object enumeration
 * and calls out to other members, and its static constructor starts services and sets shared
 * fields before any member runs. CustomRsa is an RSA subclass. It holds key parts imported from
 * RSAParameters as BigNumber values and applies raw block operations to inputs of exactly
 * blockSize bytes. It also checks a padded-hash signature layout on top of the public operation.
 * ImportParameters has to run before the block or verify methods, because they read the imported
 * modulus and exponents.
 */
namespace App.Collections
{
    internal sealed partial class CryptoHelper
    {
        internal partial class ColorCodec
        {
            /// <summary>
            /// Runs once, before the first use of any ColorCodec member. StartServices comes first,
            /// so anything it reaches of the fields below still sees their default values.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            static ColorCodec()
            {
                StartServices();
                EmptyText = "";
                HasLoaded = true;
                IsReady = true;
                IsPrepared = true;
                IsEnabled = false;
                emptyMarker = "";
                defaultText = "";
                // Both lists start empty. Callers work on lists through ListContains and
                // AddToList, which take the list as an argument.
                itemList = new System.Collections.ArrayList();
                historyList = new System.Collections.ArrayList();
                isDirty = false;
            }
            /// <summary>
            /// Passes the four flags to BuildOptionsString in the same order and returns its result
            /// unchanged.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object BuildPrimaryRecord(bool includeFirst, bool includeSecond, bool includeThird, bool includeFourth)
            {
                return BuildOptionsString(includeFirst, includeSecond, includeThird, includeFourth);
            }
            /// <summary>
            /// Forwards the value to ToHandleCore and returns its result as it is.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object ToHandle(object value)
            {
                return ToHandleCore(value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void FlushStore()
            {
                ValueStore.Flush();
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object ReadFromStore(object value)
            {
                return ValueStore.Read(value);
            }
            /// <summary>
            /// Each argument must be a string or null, and anything else throws
            /// InvalidCastException. A null string adds nothing to the result.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object ConcatStrings(object first, object second)
            {
                return (string)first + (string)second;
            }
            /// <summary>
            /// Throws ArgumentOutOfRangeException when startIndex plus length runs past the end of
            /// the text.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object SubstringOf(object text, int startIndex, int length) => ((string)text).Substring(startIndex, length);
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object ConcatAll(object parts)
            {
                return string.Concat((string[])parts);
            }
            /// <summary>
            /// Constant result, with no side effects.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static bool AlwaysTrue() => true;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static bool AlwaysFalse() => false;
            /// <summary>
            /// Each of the Build...Record methods passes the same four flags, in order, to a
            /// different builder.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object BuildSecondaryRecord(bool includeFirst, bool includeSecond, bool includeThird, bool includeFourth)
            {
                return BuildOptionsText(includeFirst, includeSecond, includeThird, includeFourth);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object BuildTertiaryRecord(bool includeFirst, bool includeSecond, bool includeThird, bool includeFourth)
            {
                return BuildPrimary(includeFirst, includeSecond, includeThird, includeFourth);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object BuildQuaternaryRecord(bool includeFirst, bool includeSecond, bool includeThird, bool includeFourth)
            {
                return ComposeHexDigest(includeFirst, includeSecond, includeThird, includeFourth);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object BuildQuinaryRecord(bool includeFirst, bool includeSecond, bool includeThird, bool includeFourth)
            {
                return ComposeHexChecksum(includeFirst, includeSecond, includeThird, includeFourth);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object BuildSenaryRecord(bool includeFirst, bool includeSecond, bool includeThird, bool includeFourth)
            {
                return AssembleKey(includeFirst, includeSecond, includeThird, includeFourth);
            }
            /// <summary>
            /// The static constructor calls this before it sets any field.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void StartServices()
            {
                Activation.ActivationHost.NwQEWFlzY33qk();
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object ConcatThree(object first, object second, object third)
            {
                return (string)first + (string)second + (string)third;
            }
            /// <summary>
            /// Decimal text from 0 to 255 parses, using the current culture. Other text throws
            /// FormatException or OverflowException, and null gives 0.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static byte ParseByte(object text)
            {
                return System.Convert.ToByte((string)text);
            }
            /// <summary>
            /// Alpha is fixed at 255. A channel outside 0 to 255 throws ArgumentException.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static System.Drawing.Color MakeColor(int red, int green, int blue)
            {
                return System.Drawing.Color.FromArgb(red, green, blue);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void DrawIconAt(object graphics, object icon, int x, int y) => ((System.Drawing.Graphics)graphics).DrawIcon((System.Drawing.Icon)icon, x, y);
            /// <summary>
            /// Upper-casing follows the current culture.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object ToUpperText(object text) => ((string)text).ToUpper();
            /// <summary>
            /// An empty oldValue throws ArgumentException. A null newValue removes every match.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object ReplaceText(object text, object oldValue, object newValue) => ((string)text).Replace((string)oldValue, (string)newValue);
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object TrimText(object text) => ((string)text).Trim();
            /// <summary>
            /// Counts UTF-16 code units, so a surrogate pair counts as 2.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static int TextLength(object text) => ((string)text).Length;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void ResetState()
            {
                ResetStateCore();
            }
            /// <summary>
            /// Case-sensitive, ordinal value comparison. Two nulls count as equal.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static bool NotEqualText(object first, object second)
            {
                return (string)first != (string)second;
            }
            /// <summary>
            /// A linear search that compares with each item's Equals.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static bool ListContains(object list, object item) => ((System.Collections.ArrayList)list).Contains(item);
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetUnicodeEncoding()
            {
                // UTF-16 little-endian. EncodeText with this encoding turns "AB" into 41 00 42 00,
                // with no byte order mark.
                return System.Text.Encoding.Unicode;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object LoadEncoding()
            {
                // Returns GetMotherboardSerial's result unchanged. Nothing in this body reads an
                // encoding.
                return GetMotherboardSerial();
            }
            /// <summary>
            /// The first argument must be an Encoding, such as the one GetUnicodeEncoding returns.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object EncodeText(object encoding, object text) => ((System.Text.Encoding)encoding).GetBytes((string)text);
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object ResolveValue(object value)
            {
                return StringTable.Messages.eRUfYuvJc(value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetCachedValue()
            {
                return e5eJ25u6uJ();
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetCachedEntry()
            {
                return SystemInfo.GetAdapterAddress();
            }
            /// <summary>
            /// Returns the index at which the item was added.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static int AddToList(object list, object item) => ((System.Collections.ArrayList)list).Add(item);
            /// <summary>
            /// Enumeration goes GetManagementInstances, then GetCollectionEnumerator, then
            /// MoveToNextObject, GetCurrentObject and GetPropertyValue for each object, and finally
            /// DisposeObject.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetManagementInstances(object managementClass) => ((System.Management.ManagementClass)managementClass).GetInstances();
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetCollectionEnumerator(object collection) => ((System.Management.ManagementObjectCollection)collection).GetEnumerator();
            /// <summary>
            /// Valid only after MoveToNextObject has returned true.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetCurrentObject(object enumerator) => ((System.Management.ManagementObjectCollection.ManagementObjectEnumerator)enumerator).Current;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetPropertyValue(object managementObject, object propertyName) => ((System.Management.ManagementBaseObject)managementObject)[(string)propertyName];
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static bool MoveToNextObject(object enumerator) => ((System.Management.ManagementObjectCollection.ManagementObjectEnumerator)enumerator).MoveNext();
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void DisposeObject(object disposable) => ((System.IDisposable)disposable).Dispose();
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetSearchQuery()
            {
                return GetCpuIdentifier();
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetSearchScope()
            {
                return QueryDeviceIdFallback();
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetSearchOptions()
            {
                return GetSystemSerialNumber();
            }
            /// <summary>
            /// Runs the searcher's query and returns a ManagementObjectCollection, which can then
            /// be enumerated as above.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object RunSearch(object searcher) => ((System.Management.ManagementObjectSearcher)searcher).Get();
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static bool EqualsText(object first, object second)
            {
                return (string)first == (string)second;
            }
            /// <summary>
            /// An index outside the text throws IndexOutOfRangeException.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static char CharAt(object text, int index) => ((string)text)[index];
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static char ToChar(int value)
            {
                // Values outside 0 to 65535 throw OverflowException.
                return System.Convert.ToChar(value);
            }
        }
        internal partial class CustomRsa : System.Security.Cryptography.RSA
        {
            /// <summary>
            /// Shared by all instances. VerifyPaddedHash reads it as a byte array and compares its
            /// first 18 bytes.
            /// </summary>
            private static object packetHeader;
            /// <summary>
            /// Exact byte length required of every block input. EpQdooBRFS also receives it.
            /// </summary>
            private int blockSize;
            /// <summary>
            /// This field and the ones below are typed object but hold BigNumber values. Fields for
            /// optional key parts stay null when ImportParameters is given none.
            /// </summary>
            private object modulusValue;
            private object exponentValue;
            private object primeP;
            private object primeQ;
            private object dpValue;
            private object dqValue;
            private object inverseQValue;
            private object privateExponent;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public CustomRsa()
            {
                // Both constructors make the same two calls, in the same order, before they set
                // blockSize.
                nQ7pQRVW0VHgLBtwr0A();
                ORlMyVVYAUwTQIK1U0l(this);
                // 128 bytes, the same value CustomRsa(1024) computes.
                blockSize = 128;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public CustomRsa(int keySize)
            {
                nQ7pQRVW0VHgLBtwr0A();
                ORlMyVVYAUwTQIK1U0l(this);
                // Integer division: 2048 gives 256, and 1020 truncates to 127.
                blockSize = keySize / 8;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public override void ImportParameters(System.Security.Cryptography.RSAParameters parameters)
            {
                // Modulus and Exponent are always converted. The byte constructor reads the
                // array's Length, so a null array here throws NullReferenceException.
                modulusValue = new CryptoHelper.BigNumber(parameters.Modulus);
                exponentValue = new CryptoHelper.BigNumber(parameters.Exponent);
                // Each optional part is converted only when WrgUrAVrHu8mpVQtKCI(part, null) is
                // false. Otherwise the field is set to null.
                primeP = !WrgUrAVrHu8mpVQtKCI(parameters.P, null) ? new CryptoHelper.BigNumber(parameters.P) : null;
                primeQ = !WrgUrAVrHu8mpVQtKCI(parameters.Q, null) ? new CryptoHelper.BigNumber(parameters.Q) : null;
                dpValue = !WrgUrAVrHu8mpVQtKCI(parameters.DP, null) ? new CryptoHelper.BigNumber(parameters.DP) : null;
                dqValue = !WrgUrAVrHu8mpVQtKCI(parameters.DQ, null) ? new CryptoHelper.BigNumber(parameters.DQ) : null;
                inverseQValue = !WrgUrAVrHu8mpVQtKCI(parameters.InverseQ, null) ? new CryptoHelper.BigNumber(parameters.InverseQ) : null;
                privateExponent = !WrgUrAVrHu8mpVQtKCI(parameters.D, null) ? new CryptoHelper.BigNumber(parameters.D) : null;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public override System.Security.Cryptography.RSAParameters ExportParameters(bool includePrivateParameters)
            {
                // When private parameters are not requested, their members keep the default null.
                System.Security.Cryptography.RSAParameters result = default(System.Security.Cryptography.RSAParameters);
                result.Modulus = (byte[])o7cmkSVon626YILnZEO(modulusValue);
                result.Exponent = (byte[])o7cmkSVon626YILnZEO(exponentValue);
                if (includePrivateParameters)
                {
                    result.P = (byte[])o7cmkSVon626YILnZEO(primeP);
                    result.Q = (byte[])o7cmkSVon626YILnZEO(primeQ);
                    result.DP = (byte[])o7cmkSVon626YILnZEO(dpValue);
                    result.DQ = (byte[])o7cmkSVon626YILnZEO(dqValue);
                    result.InverseQ = (byte[])o7cmkSVon626YILnZEO(inverseQValue);
                    result.D = (byte[])o7cmkSVon626YILnZEO(privateExponent);
                }
                return result;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public byte[] EncryptPublic(byte[] data)
            {
                // The input must be exactly blockSize bytes, and leading zero bytes count toward
                // that length.
                if (data.Length != blockSize)
                {
                    throw new System.ArgumentException(StringTable.Messages.iAGT7PZUW(4142));
                }
                // ImportParameters must have run before this call.
                if (WrgUrAVrHu8mpVQtKCI(modulusValue, null))
                {
                    throw new System.ArgumentException(StringTable.Messages.iAGT7PZUW(4214));
                }
                // The block is read as a big-endian number, so leading zero bytes do not change
                // its value.
                CryptoHelper.BigNumber number = new CryptoHelper.BigNumber(data);
                if (t7xIKTVRonnoq89E6gV(number, modulusValue))
                {
                    throw new System.ArgumentException(StringTable.Messages.iAGT7PZUW(4240));
                }
                number = (CryptoHelper.BigNumber)a6rpOxVkcoOg6A5kZG5(number, exponentValue, modulusValue);
                byte[] bytes = (byte[])o7cmkSVon626YILnZEO(number);
                // GetBytes strips leading zeros, so the bytes given to EpQdooBRFS here can be
                // shorter than blockSize.
                return EpQdooBRFS(bytes, blockSize);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public byte[] DecryptPrivate(byte[] data)
            {
                if (data.Length != blockSize)
                {
                    throw new System.ArgumentException(StringTable.Messages.iAGT7PZUW(4142));
                }
                // Only D is required. The P, Q, DP, DQ and InverseQ fields are not read on this
                // path.
                if (WrgUrAVrHu8mpVQtKCI(privateExponent, null))
                {
                    throw new System.ArgumentException(StringTable.Messages.iAGT7PZUW(4286));
                }
                CryptoHelper.BigNumber number = new CryptoHelper.BigNumber(data);
                if (t7xIKTVRonnoq89E6gV(number, modulusValue))
                {
                    throw new System.ArgumentException(StringTable.Messages.iAGT7PZUW(4240));
                }
                number = (CryptoHelper.BigNumber)a6rpOxVkcoOg6A5kZG5(number, privateExponent, modulusValue);
                byte[] bytes = (byte[])o7cmkSVon626YILnZEO(number);
                return EpQdooBRFS(bytes, blockSize);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool VerifyPaddedHash(byte[] hash, byte[] signature)
            {
                int signatureLength = signature.Length;
                // A wrong length returns false before EncryptPublic is called. Exceptions from
                // EncryptPublic, such as a missing modulus, still propagate.
                if (signatureLength != blockSize)
                {
                    return false;
                }
                byte[] block = EncryptPublic(signature);
                // The decoded block must start 00 01, then a run of 0xFF bytes ended by one 00.
                if (block[0] != 0)
                {
                    return false;
                }
                if (block[1] != 1)
                {
                    return false;
                }
                int blockLength = block.Length;
                int index = 2;
                while (index < blockLength - 1)
                {
                    byte current = block[index];
                    if (current == 0)
                    {
                        index++;
                        int remaining = blockLength - index;
                        // 34 is the 18 header bytes plus the 16 hash bytes checked below. In a
                        // 128-byte block, that leaves 128 - 2 - 1 - 34 = 91 bytes of 0xFF.
                        if (remaining != 34)
                        {
                            return false;
                        }
                        if (block[index + 13] != 5)
                        {
                            return false;
                        }
                        // The byte at offset 13 must be 5. It is then set to 0 in the block, so
                        // the header comparison needs 0 at that position of packetHeader.
                        block[index + 13] = 0;
                        if (!SLAdge0TdZ(block, index, (byte[])packetHeader, 0, 18))
                        {
                            return false;
                        }
                        // The last 16 bytes of the block are compared with the first 16 bytes of
                        // hash.
                        return SLAdge0TdZ(block, index + 18, hash, 0, 16);
                    }
                    // A byte other than 0 or 0xFF inside the padding rejects the signature.
                    if (current != 255)
                    {
                        return false;
                    }
                    index++;
                }
                // The block ended without the 00 separator.
                return false;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool VerifyEncodedHash(byte[] data, byte[] signature)
            {
                // Hashes data with KlSRBwVKruoUxCextBj, then runs the same padded-hash check.
                byte[] hash = (byte[])KlSRBwVKruoUxCextBj(data);
                return VerifyPaddedHash(hash, signature);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public override byte[] EncryptValue(byte[] rgb) => EncryptPublic(rgb);
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public override byte[] DecryptValue(byte[] rgb) => DecryptPrivate(rgb);
        }
    }
}
