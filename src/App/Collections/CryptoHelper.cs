/*
 * Encrypts and decrypts byte data with a symmetric cipher in CBC mode, using either one of two
 * built-in key and IV pairs or a key the caller supplies. The constructor loads both pairs as text
 * from StringTable.Messages, and each method picks a pair with its bool argument: false takes the
 * first pair and true the second. File methods read the whole file into memory, copy it into a
 * MemoryStream and pass it to the stream methods. Text is stored as Unicode-encoded bytes, so
 * EncryptTextToFile and DecryptFileToText form a matching pair. Encryption failures are shown
 * through ShowMessage and give a one-byte array, while decryption failures are thrown.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace App.Collections
{
internal sealed partial class CryptoHelper
{
    /// <summary>
    /// Key and IV text for both pairs is set once in the constructor and is turned into bytes one
    /// character at a time on each call, so a text of n characters gives a key or IV of n bytes.
    /// </summary>
    private object FirstKeyText;
    private object SecondKeyText;
    private object FirstIvText;
    private object SecondIvText;

    private static object cachedSerial;
    private static bool cachedFlagOne;
    
    private static object cachedFallbackSerial;
    private static bool cachedFlagTwo;
    
    private static object cachedSystemSerial;
    private static bool cachedFlagThree;
    
    private static object cachedComputerIdentifier;
    private static bool cachedFlagFour;
    
    private static object cachedCpuIdentifier;
    private static bool cachedFlagFive;
    
    private static object cachedMotherboardSerial;
    private static bool cachedFlagSix;
    
    private static object cachedDiskSerial;
    private static bool cachedFlagSeven;
    
    private static object cachedValueEight;
    private static bool cachedFlagEight;
    
    private static object cachedValueNine;
    private static bool cachedFlagNine;
    
    private static object cachedValueTen;
    private static bool cachedFlagTen;
    
    private static object cachedValueEleven;
    private static bool cachedFlagEleven;
    
    private static object cachedValueTwelve;
    private static bool cachedFlagTwelve;
    
    private static object cachedValueThirteen;
    private static bool cachedFlagThirteen;
    
    private static object cachedValueFourteen;
    private static bool cachedFlagFourteen;
    
    internal void PrepareKeyMaterial()
    {
        // Reads one string table entry and, only when it is 12 characters long, joins a second
        // entry to it; the result is kept in the local q.
        string q = StringTable.Messages.GetString(2696);
        if (GetTextLength(q) == 12)
            q = (string) ConcatPair(q, StringTable.Messages.GetString(2748));
    }
    
    public CryptoHelper()
    {
        // TriggerSetup runs before the four key and IV fields are assigned, so it sees them still
        // null.
        TriggerSetup();
        FirstKeyText = StringTable.Messages.GetString(2754);
        FirstIvText = StringTable.Messages.GetString(2822);
        SecondKeyText = StringTable.Messages.GetString(2858);
        SecondIvText = StringTable.Messages.GetString(2926);
    }

    
    /// <summary>
    /// Reads the whole file under FileShare.Read, so other readers may keep it open, and encrypts
    /// its bytes with the pair chosen by Key.
    /// </summary>
    public byte[] EncryptFileToBytes(string FileName, bool Key)
    {
        FileStream fileStream = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.Read);
        byte[] buffer = new byte[GetStreamLength(fileStream)];
        ReadStreamBytes(fileStream, buffer, 0, buffer.Length);
        CloseStream(fileStream);
        MemoryStream memoryStream = new MemoryStream();
        WriteStreamBytes(memoryStream, buffer, 0, buffer.Length);
        return EncryptStream(memoryStream, Key);
    }
    
    /// <summary>
    /// Unicode-encodes Text, encrypts it with the second pair and writes it to FileName, first
    /// creating the parent directory. FileMode.Create replaces any file already there.
    /// DecryptFileToText reverses this.
    /// </summary>
    public void EncryptTextToFile(string Text, string FileName)
    {
        MemoryStream memoryStream = new MemoryStream();
        byte[] Decrypted = (byte[]) EncodeString(GetUnicodeEncoding(), Text);
        WriteStreamBytes(memoryStream, Decrypted, 0, Decrypted.Length);
        byte[] EncryptedFile = EncryptStream(memoryStream, true);
        CreateDirectory(GetParentDirectory(FileName));
        FileStream fileStream = new FileStream(FileName, FileMode.Create, FileAccess.ReadWrite);
        WriteStreamBytes(fileStream, EncryptedFile, 0, EncryptedFile.Length);
        CloseStream(fileStream);
    }
    
    /// <summary>
    /// Decrypts the whole file with the second pair and decodes the result as Unicode text, so it
    /// reads only what EncryptTextToFile wrote. A wrong pair or corrupt data throws from
    /// DecryptStreamToBytes.
    /// </summary>
    public string DecryptFileToText(string Path)
    {
        MemoryStream memoryStream = new MemoryStream();
        FileStream fileStream = new FileStream(Path, FileMode.Open, FileAccess.Read);
        byte[] buffer = new byte[GetStreamLength(fileStream)];
        ReadStreamBytes(fileStream, buffer, 0, buffer.Length);
        CloseStream(fileStream);
        WriteStreamBytes(memoryStream, buffer, 0, buffer.Length);
        byte[] DecryptedFile = DecryptStreamToBytes(memoryStream, true);
        return (string) DecodeBytes(GetUnicodeEncoding(), DecryptedFile, 0, DecryptedFile.Length);
    }
    
    /// <summary>
    /// Reads the entire file and returns what EncryptToBytes makes of its bytes and the caller's
    /// Key.
    /// </summary>
    public byte[] ReadFileBytesWithKey(string Path, byte[] Key)
    {
        FileStream fileStream = new FileStream(Path, FileMode.Open, FileAccess.Read, FileShare.Read);
        byte[] buffer = new byte[GetStreamLength(fileStream)];
        ReadStreamBytes(fileStream, buffer, 0, buffer.Length);
        CloseStream(fileStream);
        return EncryptToBytes(buffer, Key);
    }
    
    /// <summary>
    /// Encrypts the whole contents of msInput with the pair chosen by blnKey; true selects
    /// SecondKeyText and SecondIvText.
    /// </summary>
    public byte[] EncryptStream(MemoryStream msInput, bool blnKey)
    {
        int i = 0;
        try
        {
            string pwd = (string) FirstKeyText;
            string iv = (string) FirstIvText;
            if (blnKey)
            {
                pwd = (string) SecondKeyText;
                iv = (string) SecondIvText;
            }
            // Each character becomes one byte, so a 16-character text gives a 16-byte key. The
            // byte count has to be a key size the provider accepts, or CreateEncryptor throws and
            // the catch below takes over.
            byte[] key = new byte[GetTextLength(pwd)];
            for (int j = 0; j < GetTextLength(pwd); j++)
            {
                key[j] = CharToByte(GetCharAt(pwd, j));
            }
            byte[] ivc = new byte[GetTextLength(iv)];
            for (int num = 0; num < GetTextLength(iv); num++)
            {
                ivc[num] = CharToByte(GetCharAt(iv, num));
            }
            SymmetricAlgorithm symmetricAlgorithm = (SymmetricAlgorithm) GetCryptoProvider();
            SetCipherMode(symmetricAlgorithm, CipherMode.CBC);
            ICryptoTransform transform = (ICryptoTransform) CreateEncryptor(symmetricAlgorithm, key, ivc);
            MemoryStream memoryStream = new MemoryStream();
            CryptoStream cs = new CryptoStream(memoryStream, transform, CryptoStreamMode.Write);
            byte[] inputBytes = (byte[]) ToByteArray(msInput);
            WriteStreamBytes(cs, inputBytes, 0, inputBytes.Length);
            // The copy of memoryStream is taken only after this flush, so it can include the final
            // padded block.
            FlushCryptoStream(cs);
            byte[] array = (byte[]) ToByteArray(memoryStream);
            CloseStream(memoryStream);
            CloseStream(cs);
            return array;
        }
        catch (Exception value)
        {
            // If showing the message fails too, that failure is ignored, so no exception ever
            // leaves this method.
            try
            {
                ShowMessage(ConcatFour(StringTable.Messages.GetString(2962), i.ToString(), StringTable.Messages.GetString(2682), value.ToString()));
            }
            catch
            {
            }
        }
        // Reached only after an exception: the caller gets a one-byte array instead of cipher
        // text.
        return new byte[1];
    }
    
    /// <summary>
    /// Uses the caller's Key and IV bytes directly, with no conversion from text. A key or IV size
    /// the provider rejects ends in the same one-byte result as EncryptStream.
    /// </summary>
    public byte[] EncryptBytesWithKey(byte[] msInput, byte[] Key, byte[] IV)
    {
        int i = 0;
        try
        {
            SymmetricAlgorithm symmetricAlgorithm = (SymmetricAlgorithm) GetCryptoProvider();
            SetCipherMode(symmetricAlgorithm, CipherMode.CBC);
            ICryptoTransform transform = (ICryptoTransform) CreateEncryptor(symmetricAlgorithm, Key, IV);
            MemoryStream memoryStream = new MemoryStream();
            CryptoStream cs = new CryptoStream(memoryStream, transform, CryptoStreamMode.Write);
            WriteStreamBytes(cs, msInput, 0, msInput.Length);
            FlushCryptoStream(cs);
            byte[] array = (byte[]) ToByteArray(memoryStream);
            CloseStream(memoryStream);
            CloseStream(cs);
            return array;
        }
        catch (Exception value)
        {
            try
            {
                ShowMessage(ConcatFour(StringTable.Messages.GetString(2962), i.ToString(), StringTable.Messages.GetString(2682), value.ToString()));
            }
            catch
            {
            }
        }
        return new byte[1];
    }
    
    /// <summary>
    /// Works like EncryptStream but takes a byte array, so no MemoryStream copy is needed first.
    /// </summary>
    public byte[] EncryptBytes(byte[] msInput, bool blnKey)
    {
        int i = 0;
        try
        {
            string pwd = (string) FirstKeyText;
            string iv = (string) FirstIvText;
            if (blnKey)
            {
                pwd = (string) SecondKeyText;
                iv = (string) SecondIvText;
            }
            byte[] key = new byte[GetTextLength(pwd)];
            for (int j = 0; j < GetTextLength(pwd); j++)
            {
                key[j] = CharToByte(GetCharAt(pwd, j));
            }
            byte[] ivc = new byte[GetTextLength(iv)];
            for (int num = 0; num < GetTextLength(iv); num++)
            {
                ivc[num] = CharToByte(GetCharAt(iv, num));
            }
            SymmetricAlgorithm symmetricAlgorithm = (SymmetricAlgorithm) GetCryptoProvider();
            SetCipherMode(symmetricAlgorithm, CipherMode.CBC);
            ICryptoTransform transform = (ICryptoTransform) CreateEncryptor(symmetricAlgorithm, key, ivc);
            MemoryStream memoryStream = new MemoryStream();
            CryptoStream cs = new CryptoStream(memoryStream, transform, CryptoStreamMode.Write);
            WriteStreamBytes(cs, msInput, 0, msInput.Length);
            FlushCryptoStream(cs);
            byte[] array = (byte[]) ToByteArray(memoryStream);
            CloseStream(memoryStream);
            CloseStream(cs);
            return array;
        }
        catch (Exception value)
        {
            try
            {
                ShowMessage(ConcatFour(StringTable.Messages.GetString(2962), i.ToString(), StringTable.Messages.GetString(2682), value.ToString()));
            }
            catch
            {
            }
        }
        return new byte[1];
    }
    
    /// <summary>
    /// Takes the key from the caller but the IV from the pair chosen by blnKey. Data encrypted here
    /// can only be decrypted with that same key and IV.
    /// </summary>
    public byte[] EncryptStreamWithKey(MemoryStream msInput, byte[] Key, bool blnKey)
    {
        int i = 0;
        try
        {
            string iv = (string) FirstIvText;
            if (blnKey)
                iv = (string) SecondIvText;
            // Each IV character becomes one byte. The provider needs an IV of one block, so an IV
            // text of any other length makes CreateEncryptor throw.
            byte[] ivc = new byte[GetTextLength(iv)];
            for (int j = 0; j < GetTextLength(iv); j++)
            {
                ivc[j] = CharToByte(GetCharAt(iv, j));
            }
            SymmetricAlgorithm symmetricAlgorithm = (SymmetricAlgorithm) GetCryptoProvider();
            SetCipherMode(symmetricAlgorithm, CipherMode.CBC);
            ICryptoTransform transform = (ICryptoTransform) CreateEncryptor(symmetricAlgorithm, Key, ivc);
            MemoryStream memoryStream = new MemoryStream();
            CryptoStream cs = new CryptoStream(memoryStream, transform, CryptoStreamMode.Write);
            byte[] inputBytes = (byte[]) ToByteArray(msInput);
            WriteStreamBytes(cs, inputBytes, 0, inputBytes.Length);
            FlushCryptoStream(cs);
            byte[] array = (byte[]) ToByteArray(memoryStream);
            CloseStream(memoryStream);
            CloseStream(cs);
            return array;
        }
        catch (Exception value)
        {
            try
            {
                ShowMessage(ConcatFour(StringTable.Messages.GetString(2962), i.ToString(), StringTable.Messages.GetString(2682), value.ToString()));
            }
            catch
            {
            }
        }
        return new byte[1];
    }
    
    /// <summary>
    /// The file stream is closed only after its bytes are copied into memoryStream. The pair chosen
    /// by Key must match the one used for encryption.
    /// </summary>
    public byte[] DecryptFileToBytes(string Path, bool Key)
    {
        FileStream fileStream = new FileStream(Path, FileMode.Open, FileAccess.Read, FileShare.Read);
        byte[] buffer = new byte[GetStreamLength(fileStream)];
        ReadStreamBytes(fileStream, buffer, 0, buffer.Length);
        MemoryStream memoryStream = new MemoryStream();
        WriteStreamBytes(memoryStream, buffer, 0, buffer.Length);
        CloseStream(fileStream);
        return DecryptStreamToBytes(memoryStream, Key);
    }
    
    /// <summary>
    /// Decrypts by writing cipher text through a CryptoStream in write mode, so the plain text
    /// collects in memoryStream. The pair chosen by blnKey must be the one used to encrypt.
    /// </summary>
    public byte[] DecryptStreamToBytes(MemoryStream msInput, bool blnKey)
    {
        try
        {
            string pwd = (string) FirstKeyText;
            string iv = (string) FirstIvText;
            if (blnKey)
            {
                pwd = (string) SecondKeyText;
                iv = (string) SecondIvText;
            }
            // Builds the key and IV bytes the same way the encrypt methods do, so text from the
            // same pair gives identical bytes.
            byte[] key = new byte[GetTextLength(pwd)];
            for (int j = 0; j < GetTextLength(pwd); j++)
            {
                key[j] = CharToByte(GetCharAt(pwd, j));
            }
            byte[] ivc = new byte[GetTextLength(iv)];
            for (int num = 0; num < GetTextLength(iv); num++)
            {
                ivc[num] = CharToByte(GetCharAt(iv, num));
            }
            SymmetricAlgorithm symmetricAlgorithm = (SymmetricAlgorithm) GetCryptoProvider();
            SetCipherMode(symmetricAlgorithm, CipherMode.CBC);
            ICryptoTransform transform = (ICryptoTransform) CreateDecryptor(symmetricAlgorithm, key, ivc);
            MemoryStream memoryStream = new MemoryStream();
            CryptoStream cs = new CryptoStream(memoryStream, transform, CryptoStreamMode.Write);
            byte[] inputBytes = (byte[]) ToByteArray(msInput);
            WriteStreamBytes(cs, inputBytes, 0, inputBytes.Length);
            // With the wrong pair or damaged input, the error usually shows up here or during the
            // write, when the padding of the last block is checked.
            FlushCryptoStream(cs);
            byte[] array = (byte[]) ToByteArray(memoryStream);
            CloseStream(memoryStream);
            CloseStream(cs);
            return array;
        }
        catch
        {
            // Corrupt data or the other key reaches the caller as the exception, not as a
            // one-byte array that passes for the plain text.
            throw;
        }
    }
}
} //end of root namespace
