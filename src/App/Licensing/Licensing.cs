namespace Licensing
{
    /// <summary>
    /// The kind of trial limit a licence record names. LicenseChecker falls back to Trial_Days
    /// when the record names none or one it does not know.
    /// </summary>
    internal enum TrialLimit
    {
        Trial_Days,
    }

    /// <summary>
    /// The source of the bytes LicenseChecker takes when the licence record does not carry them.
    /// It holds no key material, so it gives no bytes.
    /// </summary>
    internal sealed class CryptoProvider
    {
        internal byte[] GetBytes()
        {
            return new byte[0];
        }
    }
}
