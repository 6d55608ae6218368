using System;
using System.Collections;
using System.IO;
using System.IO.Compression;
using System.Management;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;

namespace App.Collections
{
    /// <summary>
    /// The members that the CryptoHelper partials call unqualified from the outer class. Each
    /// helper wraps the one framework call its name says; the copies that some nested classes hold
    /// under the same name are out of reach there without qualification.
    /// </summary>
    internal sealed partial class CryptoHelper
    {
        // Start of the protection runtime, which the stand-in in stubs/Protection makes a no-op.
        internal static void TriggerSetup() => Activation.ActivationHost.EnsureInitialized();

        // Shows the text in the project's own message box and waits until it is closed.
        internal static void ShowMessage(object text)
        {
            using (ProgressDialog.MessageBoxForm form = new ProgressDialog.MessageBoxForm())
            {
                form.MessageBoxText = (string)text;
                form.ShowDialog();
            }
        }

        // Strings and characters.
        internal static object ConcatPair(object first, object second) => (string)first + (string)second;
        internal static object ConcatThree(object first, object second, object third) => (string)first + (string)second + (string)third;
        internal static object ConcatFour(object first, object second, object third, object fourth) => (string)first + (string)second + (string)third + (string)fourth;
        internal static object JoinParts(object parts) => string.Concat((string[])parts);
        internal static int GetTextLength(object text) => ((string)text).Length;
        internal static char GetCharAt(object text, int index) => ((string)text)[index];
        internal static object Slice(object text, int startIndex, int length) => ((string)text).Substring(startIndex, length);
        internal static bool AreStringsEqual(object first, object second) => (string)first == (string)second;
        internal static int FindSubstringIndex(object text, object value) => ((string)text).IndexOf((string)value);
        internal static object SplitText(object text, char[] separators) => ((string)text).Split(separators);

        // Conversions.
        internal static byte CharToByte(char value) => Convert.ToByte(value);
        internal static byte IntToByte(int value) => Convert.ToByte(value);
        internal static byte ParseByte(object text) => Convert.ToByte((string)text);
        internal static int ParseInt(object text) => int.Parse((string)text);
        internal static object ToBase64(object bytes) => Convert.ToBase64String((byte[])bytes);
        internal static void ReverseArray(object array) => Array.Reverse((Array)array);

        // The text the Base64 step gives back is the payload as it is; nothing is decoded here.
        internal static object ExtractPayload(object text) => text;

        // Encodings.
        internal static object GetUnicodeEncoding() => Encoding.Unicode;
        internal static object EncodeString(object encoding, object text) => ((Encoding)encoding).GetBytes((string)text);
        internal static object DecodeBytes(object encoding, object bytes, int index, int count) => ((Encoding)encoding).GetString((byte[])bytes, index, count);

        // Streams, files and folders.
        internal static long GetStreamLength(object stream) => ((Stream)stream).Length;
        internal static int ReadStreamBytes(object stream, object buffer, int offset, int count) => ((Stream)stream).Read((byte[])buffer, offset, count);
        internal static void WriteStreamBytes(object stream, object buffer, int offset, int count) => ((Stream)stream).Write((byte[])buffer, offset, count);
        internal static void SetStreamPosition(object stream, long position) => ((Stream)stream).Position = position;
        internal static void CloseStream(object stream) => ((Stream)stream).Close();
        internal static object ToByteArray(object stream) => ((MemoryStream)stream).ToArray();
        internal static object GetParentDirectory(object path) => Path.GetDirectoryName((string)path);
        internal static void CreateDirectory(object path) => Directory.CreateDirectory((string)path);

        // Reads the stream from its current position to the end through an inflating DeflateStream.
        // The helper instance is not needed for this.
        internal static object InflateStream(object helper, object stream, bool leaveOpen)
        {
            using (System.IO.Compression.DeflateStream inflater = new System.IO.Compression.DeflateStream((Stream)stream, CompressionMode.Decompress, leaveOpen))
            {
                MemoryStream output = new MemoryStream();
                inflater.CopyTo(output);
                return output.ToArray();
            }
        }

        // Compresses the stream from its current position to the end through a DeflateStream and
        // returns the compressed bytes. The helper instance is not needed for this.
        internal static object DeflateStream(object helper, object stream, bool leaveOpen)
        {
            MemoryStream output = new MemoryStream();
            using (System.IO.Compression.DeflateStream deflater = new System.IO.Compression.DeflateStream(output, CompressionMode.Compress, leaveOpen))
            {
                ((Stream)stream).CopyTo(deflater);
            }
            return output.ToArray();
        }

        // Symmetric encryption.
        internal static object GetCryptoProvider() => SymmetricAlgorithm.Create();
        internal static void SetCipherMode(object algorithm, CipherMode mode) => ((SymmetricAlgorithm)algorithm).Mode = mode;
        internal static object CreateEncryptor(object algorithm, byte[] key, byte[] iv) => ((SymmetricAlgorithm)algorithm).CreateEncryptor(key, iv);
        internal static object CreateDecryptor(object algorithm, byte[] key, byte[] iv) => ((SymmetricAlgorithm)algorithm).CreateDecryptor(key, iv);
        internal static void FlushCryptoStream(object cryptoStream) => ((CryptoStream)cryptoStream).FlushFinalBlock();

        // Encrypts the bytes with the given key, through EncryptStreamWithKey and its second IV.
        private byte[] EncryptToBytes(byte[] data, byte[] key) => EncryptStreamWithKey(new MemoryStream(data), key, true);

        /// <summary>
        /// Decrypts the stream with the given key, reading from the stream's current position, so
        /// the caller must rewind it first. The IV is built from the helper's IV texts the way
        /// EncryptStreamWithKey builds it, one byte per character.
        /// </summary>
        internal static object DecryptStream(object helper, object stream, object key, bool blnKey)
        {
            CryptoHelper cryptoHelper = (CryptoHelper)helper;
            string iv = (string)(blnKey ? cryptoHelper.SecondIvText : cryptoHelper.FirstIvText);
            byte[] ivc = new byte[GetTextLength(iv)];
            for (int j = 0; j < ivc.Length; j++)
            {
                ivc[j] = CharToByte(GetCharAt(iv, j));
            }
            SymmetricAlgorithm symmetricAlgorithm = (SymmetricAlgorithm)GetCryptoProvider();
            SetCipherMode(symmetricAlgorithm, CipherMode.CBC);
            ICryptoTransform transform = (ICryptoTransform)CreateDecryptor(symmetricAlgorithm, (byte[])key, ivc);
            using (CryptoStream cs = new CryptoStream((Stream)stream, transform, CryptoStreamMode.Read))
            {
                MemoryStream output = new MemoryStream();
                cs.CopyTo(output);
                return output.ToArray();
            }
        }

        // Hashing for AssembleKey: it reads bytes up to index 15 of each hash, which is an MD5 digest.
        internal static void SetMachineKeyStore(bool value) => RSACryptoServiceProvider.UseMachineKeyStore = value;
        internal static object ResolveKeyFromStore(object bytes) => new MD5CryptoServiceProvider().ComputeHash((byte[])bytes);

        // System.Management. Mono has no WMI, so these throw NotImplementedException there.
        internal static object GetManagementInstances(object managementClass) => ((ManagementClass)managementClass).GetInstances();
        internal static object GetCollectionEnumerator(object collection) => ((ManagementObjectCollection)collection).GetEnumerator();
        internal static bool MoveToNextItem(object enumerator) => ((ManagementObjectCollection.ManagementObjectEnumerator)enumerator).MoveNext();
        internal static object GetCurrentObject(object enumerator) => ((ManagementObjectCollection.ManagementObjectEnumerator)enumerator).Current;
        internal static object GetProperties(object managementObject) => ((ManagementBaseObject)managementObject).Properties;
        internal static object GetPropertyByName(object properties, object name) => ((PropertyDataCollection)properties)[(string)name];
        internal static object GetPropertyValue(object propertyData) => ((PropertyData)propertyData).Value;
        internal static void DisposeObject(object disposable) => ((IDisposable)disposable).Dispose();

        // The record documents of the hardware report.
        internal static void InvokeTripleAction(object record, object name, object value, object comment) => ((LicenseRecord)record).Add((string)name, (string)value, (string)comment);
        internal static object InvokeGetter(object report) => ((ChildRecord)report).Records;
        internal static void InvokeConsumer(object records, object record) => ((IList)records).Add(record);
        internal static void WriteReportTo(object report, object writer) => ((ChildRecord)report).Save((TextWriter)writer);

        // The bytes of a record document, in the form that ChildRecord(Stream) reads back.
        internal static object ResolveInstance(object report)
        {
            MemoryStream stream = new MemoryStream();
            WriteReportTo(report, new StreamWriter(stream));
            return stream.ToArray();
        }

        // Machine identity.
        internal static object GetMachineName() => Environment.MachineName;
        internal static object GetUserName() => Environment.UserName;

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool GetVolumeInformation(string rootPathName, StringBuilder volumeNameBuffer, int volumeNameSize, out uint volumeSerialNumber, out uint maximumComponentLength, out uint fileSystemFlags, StringBuilder fileSystemNameBuffer, int fileSystemNameSize);

        // The serial number of the system volume, or empty text when Windows does not give it.
        internal static object GetVolumeSerial()
        {
            uint serial, maximumComponentLength, fileSystemFlags;
            if (!GetVolumeInformation(Path.GetPathRoot(Environment.SystemDirectory), null, 0, out serial, out maximumComponentLength, out fileSystemFlags, null, 0))
            {
                return string.Empty;
            }
            return serial.ToString();
        }

        // Nothing in the files says which machine value each of these slots holds, so each one
        // gives empty text, which BuildOptionsString, BuildOptionsText and AssembleKey accept.
        internal static object GetPrimaryConnection() => string.Empty;
        internal static object GetSecondaryConnection() => string.Empty;
        internal static object GetTertiaryValue() => string.Empty;
        internal static object GetQuaternaryValue() => string.Empty;
        internal static object GetQuinaryValue() => string.Empty;
        internal static object GetSenaryValue() => string.Empty;
        internal static object GetSeptenaryValue() => string.Empty;
        internal static object GetTemplateText() => string.Empty;

        // The builders that ColorCodec's BuildTertiaryRecord, BuildQuaternaryRecord and
        // BuildQuinaryRecord wrap. Nothing in the files says what they compose, so each gives empty
        // text.
        internal static object BuildPrimary(bool includeFirst, bool includeSecond, bool includeThird, bool includeFourth) => string.Empty;
        internal static object ComposeHexDigest(bool includeFirst, bool includeSecond, bool includeThird, bool includeFourth) => string.Empty;
        internal static object ComposeHexChecksum(bool includeFirst, bool includeSecond, bool includeThird, bool includeFourth) => string.Empty;
    }
}
