/*
 * Reads selected properties from the first instance of each of three WMI classes into a report
 * record and serializes it to bytes. It also provides SHA-256 helpers, a writer that saves a
 * hardware inventory to a file, and two builders that join chosen values with a separator. Every
 * hash helper encodes its input with EncodeString and GetUnicodeEncoding, prefers
 * SHA256CryptoServiceProvider and falls back to SHA256Managed, then hashes. They differ only in
 * one extra byte step and in the output form: raw bytes, Base64, or CompressAndEncode text. The
 * two builders differ only in where their first value comes from.
 */
using System.IO;
using System.Management;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;

namespace App.Collections {
  internal sealed partial class CryptoHelper
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public byte[] CollectWmiReport()
    {
      // Each block below adds at most one LicenseRecord to this report through
      // InvokeConsumer(InvokeGetter(report), ...).
      ChildRecord report = new ChildRecord();
      ManagementClass managementClass = new ManagementClass(StringTable.Messages.GetString(3000));
      ManagementObjectCollection moc = managementClass.GetInstances();
      // The break means only the first instance is read. A class with no instances adds no record,
      // so the report can hold fewer than three records.
      foreach (ManagementObject mo in moc)
      {
        LicenseRecord hwParameters = new LicenseRecord(StringTable.Messages.GetString(3024));
        // A null property is stored as an empty string, so every record carries all of its
        // property names whatever WMI returns.
        if (mo.GetPropertyValue(StringTable.Messages.GetString(3036)) == null)
        {
          InvokeTripleAction(hwParameters, StringTable.Messages.GetString(3036), "", "");
        }
        else
        {
          InvokeTripleAction(hwParameters, StringTable.Messages.GetString(3036), mo.GetPropertyValue(StringTable.Messages.GetString(3036)).ToString(), "");
        }
        if (mo.GetPropertyValue(StringTable.Messages.GetString(3064)) == null)
        {
          InvokeTripleAction(hwParameters, StringTable.Messages.GetString(3064), "", "");
        }
        else
        {
          InvokeTripleAction(hwParameters, StringTable.Messages.GetString(3064), mo.GetPropertyValue(StringTable.Messages.GetString(3064)).ToString(), "");
        }
        if (mo.GetPropertyValue(StringTable.Messages.GetString(3082)) == null)
        {
          InvokeTripleAction(hwParameters, StringTable.Messages.GetString(3082), "", "");
        }
        else
        {
          InvokeTripleAction(hwParameters, StringTable.Messages.GetString(3082), mo.GetPropertyValue(StringTable.Messages.GetString(3082)).ToString(), "");
        }
        // Adds the finished record to the report before the loop exits.
        InvokeConsumer(InvokeGetter(report), hwParameters);
        break;
      }
      managementClass = new ManagementClass(StringTable.Messages.GetString(3120));
      moc = managementClass.GetInstances();
      foreach (ManagementObject mo in moc)
      {
        // Same pattern for the second class, with a single property.
        LicenseRecord hwParameters = new LicenseRecord(StringTable.Messages.GetString(3154));
        if (mo.GetPropertyValue(StringTable.Messages.GetString(3036)) == null)
        {
          InvokeTripleAction(hwParameters, StringTable.Messages.GetString(3036), "", "");
        }
        else
        {
          InvokeTripleAction(hwParameters, StringTable.Messages.GetString(3036), mo.GetPropertyValue(StringTable.Messages.GetString(3036)).ToString(), "");
        }
        InvokeConsumer(InvokeGetter(report), hwParameters);
        break;
      }
      managementClass = new ManagementClass(StringTable.Messages.GetString(3168));
      moc = managementClass.GetInstances();
      foreach (ManagementObject mo in moc)
      {
        // Third class, three properties, again taken from the first instance only.
        LicenseRecord hwParameters = new LicenseRecord(StringTable.Messages.GetString(3202));
        if (mo.GetPropertyValue(StringTable.Messages.GetString(3036)) == null)
        {
          InvokeTripleAction(hwParameters, StringTable.Messages.GetString(3036), "", "");
        }
        else
        {
          InvokeTripleAction(hwParameters, StringTable.Messages.GetString(3036), mo.GetPropertyValue(StringTable.Messages.GetString(3036)).ToString(), "");
        }
        if (mo.GetPropertyValue(StringTable.Messages.GetString(528)) == null)
        {
          InvokeTripleAction(hwParameters, StringTable.Messages.GetString(528), "", "");
        }
        else
        {
          InvokeTripleAction(hwParameters, StringTable.Messages.GetString(528), mo.GetPropertyValue(StringTable.Messages.GetString(528)).ToString(), "");
        }
        if (mo.GetPropertyValue(StringTable.Messages.GetString(3224)) == null)
        {
          InvokeTripleAction(hwParameters, StringTable.Messages.GetString(3224), "", "");
        }
        else
        {
          InvokeTripleAction(hwParameters, StringTable.Messages.GetString(3224), mo.GetPropertyValue(StringTable.Messages.GetString(3224)).ToString(), "");
        }
        InvokeConsumer(InvokeGetter(report), hwParameters);
        break;
      }
      // The returned array holds whatever bytes the stream contains once WriteReportTo has
      // returned.
      MemoryStream stream = new MemoryStream();
      StreamWriter writer = new StreamWriter(stream);
      WriteReportTo(report, writer);
      return (byte[])stream.ToArray();
    }

[MethodImpl(MethodImplOptions.NoInlining)]
    public static string ComputeObjectHashString(object input)
    {
      // The input goes through the same Unicode encoding in all four hash helpers, so for one
      // input they hash the same bytes.
      byte[] textToHash = (byte[])EncodeString(GetUnicodeEncoding(), input);
      HashAlgorithm hashAlgorithm = null;
      // If the CSP provider cannot be constructed, SHA256Managed is used instead. Both compute
      // standard SHA-256, so the digest does not depend on which one was chosen.
      try
      {
        hashAlgorithm = new SHA256CryptoServiceProvider();
      }
      catch
      {
        hashAlgorithm = new SHA256Managed();
      }
      // SHA-256 always yields a 32-byte digest.
      byte[] hashedBytes = hashAlgorithm.ComputeHash(textToHash);

      // This returns the text form from CompressAndEncode. ComputeObjectHashText hashes the same
      // bytes but returns Base64, so the two strings for one input are not interchangeable.
      return CompressAndEncode(hashedBytes);
    }

[MethodImpl(MethodImplOptions.NoInlining)]
    public static byte[] ComputeSha256Bytes(object input)
    {
      // Same steps as ComputeObjectHashString, but the 32 raw digest bytes are returned with no
      // text conversion.
      byte[] textToHash = (byte[])EncodeString(GetUnicodeEncoding(), input);
      HashAlgorithm hashAlgorithm = null;
      try
      {
        hashAlgorithm = new SHA256CryptoServiceProvider();
      }
      catch
      {
        hashAlgorithm = new SHA256Managed();
      }
      return hashAlgorithm.ComputeHash(textToHash);
    }

[MethodImpl(MethodImplOptions.NoInlining)]
    public static byte[] ComputeSha256Digest(object input)
    {
      byte[] textToHash = (byte[])EncodeString(GetUnicodeEncoding(), input);
      // Applying ReverseArray to the encoded bytes before hashing is the only difference from
      // ComputeSha256Bytes, so the two results must not be mixed up.
      ReverseArray(textToHash);
      HashAlgorithm hashAlgorithm = null;
      try
      {
        hashAlgorithm = new SHA256CryptoServiceProvider();
      }
      catch
      {
        hashAlgorithm = new SHA256Managed();
      }
      return hashAlgorithm.ComputeHash(textToHash);
    }

[MethodImpl(MethodImplOptions.NoInlining)]
    public static string ComputeObjectHashText(object input)
    {
      byte[] textToHash = (byte[])EncodeString(GetUnicodeEncoding(), input);
      HashAlgorithm hashAlgorithm = null;
      try
      {
        hashAlgorithm = new SHA256CryptoServiceProvider();
      }
      catch
      {
        hashAlgorithm = new SHA256Managed();
      }
      byte[] hashedBytes = hashAlgorithm.ComputeHash(textToHash);

      // Same digest as ComputeObjectHashString, returned in Base64 form.
      return (string)ToBase64(hashedBytes);
    }

[MethodImpl(MethodImplOptions.NoInlining)]
    public static void WriteBytesToFile(object data)
    {
      byte[] content = null;
      FileStream fileStream;
      // The inventory is serialized to bytes by ResolveInstance. The data argument must be a
      // string path, otherwise the cast at the FileStream call throws.
      ChildRecord record = (ChildRecord)QueryHardwareInventory();
      content = (byte[])ResolveInstance(record);
      // FileMode.Create replaces an existing file, truncating it, so earlier content is lost.
      fileStream = new FileStream((string)data, FileMode.Create, FileAccess.ReadWrite);
      try
      {
        // The finally block closes the stream even if Write throws.
        fileStream.Write(content, 0, content.Length);
      }
      finally
      {
        fileStream.Close();
      }
    }

[MethodImpl(MethodImplOptions.NoInlining)]
    internal static string BuildOptionsString(bool includePrimary, bool includeSecondary, bool includeTertiary, bool includeQuaternary)
    {
      // A separator is added only when the text so far is non-empty, so the result never starts
      // with one. Example: (false, true, true, false) gives secondary + separator + tertiary. If a
      // selected getter returns an empty string, the next part gets no separator before it.
      string s = "";
      if (includePrimary)
      {
        s = (string)GetPrimaryConnection();
      }
      if (includeSecondary)
      {
        if (s.Length > 0)
        {
          s = s + StringTable.Messages.GetString(3250);
        }
        s = s + GetSecondaryConnection();
      }
      if (includeTertiary)
      {
        if (s.Length > 0)
        {
          s = s + StringTable.Messages.GetString(3250);
        }
        s = s + GetTertiaryValue();
      }
      if (includeQuaternary)
      {
        if (s.Length > 0)
        {
          s = s + StringTable.Messages.GetString(3250);
        }
        s = s + GetQuaternaryValue();
      }
      return s;
    }

[MethodImpl(MethodImplOptions.NoInlining)]
    internal static string BuildOptionsText(bool includeQuinary, bool includeSecondary, bool includeTertiary, bool includeQuaternary)
    {
      // Same joining rules as BuildOptionsString, but the first slot comes from GetQuinaryValue
      // instead of GetPrimaryConnection.
      string rs = "";
      if (includeQuinary)
      {
        rs = (string)GetQuinaryValue();
      }
      if (includeSecondary)
      {
        if (rs.Length > 0)
        {
          rs = rs + StringTable.Messages.GetString(3250);
        }
        rs = rs + GetSecondaryConnection();
      }
      if (includeTertiary)
      {
        if (rs.Length > 0)
        {
          rs = rs + StringTable.Messages.GetString(3250);
        }
        rs = rs + GetTertiaryValue();
      }
      if (includeQuaternary)
      {
        if (rs.Length > 0)
        {
          rs = rs + StringTable.Messages.GetString(3250);
        }
        rs = rs + GetQuaternaryValue();
      }
      return rs;
    }

  }
}
