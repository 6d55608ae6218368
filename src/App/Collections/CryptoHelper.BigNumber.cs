/*
 * Unsigned integers of any size for RSA work. Each value keeps its limbs low first, and every
 * operation reads only the limbs that Used counts, so unnormalized values are safe to pass in.
 * Results are normalized before they are returned. Long division carries the remainder operator,
 * and ModPow is built from multiplication and that remainder. Values enter from big-endian bytes
 * or from uint and int conversions, and leave through GetBytes.
 */
using System;

namespace App.Collections
{
    internal sealed partial class CryptoHelper
    {
        /// <summary>
        /// A non-negative integer of any size, held as 32-bit limbs, least significant first. Only
        /// the first Length limbs count; Normalize drops the zero limbs at the top, and zero keeps
        /// one limb.
        /// </summary>
        internal sealed class BigNumber
        {
            /// <summary>
            /// The array can be longer than Length, for example after Normalize has lowered Length;
            /// limbs past Length are never read.
            /// </summary>
            internal uint[] Limbs;

            /// <summary>
            /// Number of limbs that count, always at least 1. Normalize only lowers it.
            /// </summary>
            internal uint Length;

            /// <summary>
            /// A zero with room for the given number of limbs, all of which count until Normalize.
            /// The type holds no negative values, so the sign must not be Negative.
            /// </summary>
            internal BigNumber(Sign sign, uint length)
            {
                if (sign == Sign.Negative)
                {
                    throw new ArgumentOutOfRangeException(nameof(sign));
                }
                // A requested length of 0 still gets one limb, so Limbs[0] always exists.
                Length = Math.Max(length, 1u);
                Limbs = new uint[Length];
            }

            /// <summary>
            /// The value of big-endian bytes, as RSAParameters holds them.
            /// </summary>
            internal BigNumber(byte[] bigEndian)
            {
                // Four bytes per limb, rounded up: 5 bytes need 2 limbs. An empty array gets one
                // limb and stands for zero.
                Limbs = new uint[Math.Max((bigEndian.Length + 3) / 4, 1)];
                for (int i = 0; i < bigEndian.Length; i++)
                {
                    // The i-th byte from the end goes into limb i/4 at bit 8*(i%4). For bytes
                    // {01,02,03,04,05}, limb 0 is 0x02030405 and limb 1 is 0x01.
                    Limbs[i / 4] |= (uint)bigEndian[bigEndian.Length - 1 - i] << (8 * (i % 4));
                }
                Length = (uint)Limbs.Length;
                // Leading zero bytes in the input become zero top limbs, and Normalize removes
                // them here.
                Normalize();
            }

            public static implicit operator BigNumber(uint value)
            {
                BigNumber result = new BigNumber(Sign.Positive, 1u);
                result.Limbs[0] = value;
                return result;
            }

            public static implicit operator BigNumber(int value)
            {
                // Non-negative ints go through the uint conversion, so 7 and 7u give the same
                // value.
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException(nameof(value));
                }
                return (uint)value;
            }

            /// <summary>
            /// Trims zero limbs from the top but stops at one, so zero ends with Length 1 and
            /// Limbs[0] == 0.
            /// </summary>
            internal void Normalize()
            {
                while (Length > 1u && Limbs[Length - 1] == 0u)
                {
                    Length--;
                }
            }

            // The limbs in use without any zero limbs at the top, at least one.
            private static int Used(BigNumber value)
            {
                // Same trimming as Normalize, but it leaves the value unchanged, so operators can
                // take values that were never normalized.
                int count = (int)value.Length;
                while (count > 1 && value.Limbs[count - 1] == 0u)
                {
                    count--;
                }
                return count;
            }

            /// <summary>
            /// The value with more used limbs is larger. Only when the counts match are limbs
            /// compared from the top down. {0,1} against {5} returns Positive, because of the count
            /// alone.
            /// </summary>
            internal static Sign Compare(BigNumber a, BigNumber b)
            {
                int lengthA = Used(a);
                int lengthB = Used(b);
                if (lengthA != lengthB)
                {
                    return lengthA > lengthB ? Sign.Positive : Sign.Negative;
                }
                for (int i = lengthA - 1; i >= 0; i--)
                {
                    if (a.Limbs[i] != b.Limbs[i])
                    {
                        return a.Limbs[i] > b.Limbs[i] ? Sign.Positive : Sign.Negative;
                    }
                }
                return Sign.Zero;
            }

            /// <summary>
            /// Only &gt;= and &lt;= are defined, so strict comparisons have to call Compare.
            /// </summary>
            public static bool operator >=(BigNumber a, BigNumber b) => Compare(a, b) != Sign.Negative;

            public static bool operator <=(BigNumber a, BigNumber b) => Compare(a, b) != Sign.Positive;

            /// <summary>
            /// True only when one limb is used and it equals b, so 2^32 never equals any uint.
            /// </summary>
            public static bool operator ==(BigNumber a, uint b) => Used(a) == 1 && a.Limbs[0] == b;

            public static bool operator !=(BigNumber a, uint b) => !(a == b);

            /// <summary>
            /// Value equality that ignores zero top limbs. It agrees with GetHashCode, which also
            /// stops at Used.
            /// </summary>
            public override bool Equals(object obj) => obj is BigNumber other && Compare(this, other) == Sign.Zero;

            public override int GetHashCode()
            {
                int hash = 0;
                for (int i = 0; i < Used(this); i++)
                {
                    // Folds the used limbs from the lowest up, so {5} and {5,0} hash the same.
                    hash = hash * 31 + (int)Limbs[i];
                }
                return hash;
            }

            /// <summary>
            /// a - b. The result cannot be negative, so b must not be larger than a.
            /// </summary>
            public static BigNumber operator -(BigNumber a, BigNumber b)
            {
                // A negative result is refused with ArithmeticException. Equal operands give zero.
                if (Compare(a, b) == Sign.Negative)
                {
                    throw new ArithmeticException();
                }
                int lengthA = Used(a);
                int lengthB = Used(b);
                // a >= b, so the result never needs more limbs than a.
                BigNumber result = new BigNumber(Sign.Positive, (uint)lengthA);
                long borrow = 0;
                for (int i = 0; i < lengthA; i++)
                {
                    // The long holds values from -2^32 to 2^32-1. When the value is negative, the
                    // uint cast keeps difference + 2^32. Example: {0,1} - {1}: limb 0 is 0-1 = -1,
                    // stored as 0xFFFFFFFF with borrow 1; limb 1 is 1-0-1 = 0.
                    long difference = (long)a.Limbs[i] - (i < lengthB ? b.Limbs[i] : 0u) - borrow;
                    borrow = difference < 0 ? 1 : 0;
                    result.Limbs[i] = (uint)difference;
                }
                result.Normalize();
                return result;
            }

            public static BigNumber operator *(BigNumber a, BigNumber b)
            {
                int lengthA = Used(a);
                int lengthB = Used(b);
                // A product of lengthA and lengthB limbs never needs more than lengthA + lengthB
                // limbs.
                BigNumber result = new BigNumber(Sign.Positive, (uint)(lengthA + lengthB));
                for (int i = 0; i < lengthA; i++)
                {
                    ulong limb = a.Limbs[i];
                    ulong carry = 0;
                    for (int j = 0; j < lengthB; j++)
                    {
                        // At most (2^32-1)^2 + 2(2^32-1) = 2^64-1, so the sum cannot overflow
                        // ulong.
                        ulong product = limb * b.Limbs[j] + result.Limbs[i + j] + carry;
                        result.Limbs[i + j] = (uint)product;
                        carry = product >> 32;
                    }
                    // Row i-1 wrote only up to index i+lengthB-1, so this slot still holds zero
                    // and the carry can be stored directly.
                    result.Limbs[i + lengthB] = (uint)carry;
                }
                result.Normalize();
                return result;
            }

            /// <summary>
            /// The remainder half of DivideWithRemainder. A zero divisor throws
            /// DivideByZeroException.
            /// </summary>
            public static BigNumber operator %(BigNumber a, BigNumber b) => DivideWithRemainder(a, b)[1];

            public static uint operator %(BigNumber a, uint b)
            {
                if (b == 0u)
                {
                    throw new DivideByZeroException();
                }
                ulong remainder = 0;
                for (int i = Used(a) - 1; i >= 0; i--)
                {
                    // Horner's rule from the top limb. The remainder stays below b < 2^32, so
                    // shifting it 32 bits left still fits in 64.
                    remainder = ((remainder << 32) | a.Limbs[i]) % b;
                }
                return (uint)remainder;
            }

            public static BigNumber operator <<(BigNumber a, int bits)
            {
                // A negative count shifts the other way, so a << -3 equals a >> 3.
                if (bits < 0)
                {
                    return a >> -bits;
                }
                int length = Used(a);
                int words = bits / 32;
                int shift = bits % 32;
                // One extra limb takes the bits pushed out of the old top limb.
                BigNumber result = new BigNumber(Sign.Positive, (uint)(length + words + 1));
                for (int i = 0; i < length; i++)
                {
                    // Shifting 0xF0000001 by 4 gives 0xF_00000010: the low half 0x10 stays at
                    // i+words, and 0xF moves into the next limb.
                    ulong value = (ulong)a.Limbs[i] << shift;
                    result.Limbs[i + words] |= (uint)value;
                    result.Limbs[i + words + 1] |= (uint)(value >> 32);
                }
                result.Normalize();
                return result;
            }

            public static BigNumber operator >>(BigNumber a, int bits)
            {
                if (bits < 0)
                {
                    return a << -bits;
                }
                int length = Used(a);
                int words = bits / 32;
                int shift = bits % 32;
                // Shifting by at least the whole used width leaves nothing, so the result is zero.
                if (words >= length)
                {
                    return 0u;
                }
                BigNumber result = new BigNumber(Sign.Positive, (uint)(length - words));
                for (int i = 0; i < length - words; i++)
                {
                    ulong value = a.Limbs[i + words];
                    // The next limb fills the high half, so its low bits slide into this limb.
                    // shift is at most 31.
                    if (i + words + 1 < length)
                    {
                        value |= (ulong)a.Limbs[i + words + 1] << 32;
                    }
                    result.Limbs[i] = (uint)(value >> shift);
                }
                result.Normalize();
                return result;
            }

            /// <summary>
            /// The quotient at index 0 and the remainder at index 1, by long division on limbs
            /// (Knuth's algorithm D).
            /// </summary>
            internal static BigNumber[] DivideWithRemainder(BigNumber dividend, BigNumber divisor)
            {
                int n = Used(divisor);
                int m = Used(dividend);
                // A divisor with one used limb equal to 0 is zero.
                if (n == 1 && divisor.Limbs[0] == 0u)
                {
                    throw new DivideByZeroException();
                }
                // When the dividend is smaller, the quotient is 0 and the remainder is the
                // dividend itself.
                if (Compare(dividend, divisor) == Sign.Negative)
                {
                    // A shift by zero gives a normalized copy of the dividend.
                    return new BigNumber[] { 0u, dividend >> 0 };
                }
                if (n == 1)
                {
                    uint single = divisor.Limbs[0];
                    BigNumber smallQuotient = new BigNumber(Sign.Positive, (uint)m);
                    ulong rest = 0;
                    // Short division from the top limb. Because rest < single, current / single
                    // always fits a uint.
                    for (int i = m - 1; i >= 0; i--)
                    {
                        ulong current = (rest << 32) | dividend.Limbs[i];
                        smallQuotient.Limbs[i] = (uint)(current / single);
                        rest = current % single;
                    }
                    smallQuotient.Normalize();
                    return new BigNumber[] { smallQuotient, (uint)rest };
                }

                // Shift both so the divisor's top limb has its high bit set.
                int s = 0;
                // s counts the leading zero bits of the divisor's top limb, 0 to 31. With n >= 2,
                // Used makes that limb non-zero, so the loop ends.
                while ((divisor.Limbs[n - 1] << s & 0x80000000u) == 0u)
                {
                    s++;
                }
                uint[] vn = new uint[n];
                for (int i = n - 1; i > 0; i--)
                {
                    // The s == 0 case is needed because C# masks uint shift counts to 5 bits: x >>
                    // 32 gives x, not 0.
                    vn[i] = divisor.Limbs[i] << s | (s == 0 ? 0u : divisor.Limbs[i - 1] >> (32 - s));
                }
                vn[0] = divisor.Limbs[0] << s;
                uint[] un = new uint[m + 1];
                // An extra top limb takes the bits shifted out of the dividend's top limb.
                un[m] = s == 0 ? 0u : dividend.Limbs[m - 1] >> (32 - s);
                for (int i = m - 1; i > 0; i--)
                {
                    un[i] = dividend.Limbs[i] << s | (s == 0 ? 0u : dividend.Limbs[i - 1] >> (32 - s));
                }
                un[0] = dividend.Limbs[0] << s;

                // A dividend of m limbs and a divisor of n limbs give at most m-n+1 quotient
                // limbs.
                BigNumber quotient = new BigNumber(Sign.Positive, (uint)(m - n + 1));
                for (int j = m - n; j >= 0; j--)
                {
                    // Estimate the quotient limb from the top two limbs, then correct it.
                    ulong top = (ulong)un[j + n] << 32 | un[j + n - 1];
                    // With the divisor normalized, this first guess is never too small and at most
                    // 2 too large.
                    ulong qhat = top / vn[n - 1];
                    ulong rhat = top % vn[n - 1];
                    while (qhat > 0xFFFFFFFFuL || qhat * vn[n - 2] > (rhat << 32 | un[j + n - 2]))
                    {
                        qhat--;
                        rhat += vn[n - 1];
                        // Once rhat reaches 2^32, the second-limb test can no longer fail, so no
                        // more correction is needed here.
                        if (rhat > 0xFFFFFFFFuL)
                        {
                            break;
                        }
                    }

                    // Subtract qhat times the divisor.
                    long carry = 0;
                    long t;
                    for (int i = 0; i < n; i++)
                    {
                        ulong product = qhat * vn[i];
                        // The long t can go negative. The arithmetic t >> 32 is then -1, and
                        // subtracting it adds 1 to the next carry as a borrow.
                        t = (long)un[i + j] - carry - (long)(product & 0xFFFFFFFFuL);
                        un[i + j] = (uint)t;
                        carry = (long)(product >> 32) - (t >> 32);
                    }
                    // A negative top limb means qhat times the divisor was larger than the window,
                    // so the guess was one too large.
                    t = (long)un[j + n] - carry;
                    un[j + n] = (uint)t;

                    // The estimate was one too large: add the divisor back.
                    if (t < 0)
                    {
                        qhat--;
                        ulong sum = 0;
                        for (int i = 0; i < n; i++)
                        {
                            sum += (ulong)un[i + j] + vn[i];
                            un[i + j] = (uint)sum;
                            sum >>= 32;
                        }
                        // The final carry is truncated to 32 bits, and that cancels the borrow
                        // left in the top limb.
                        un[j + n] = (uint)(un[j + n] + sum);
                    }
                    quotient.Limbs[j] = (uint)qhat;
                }

                BigNumber remainder = new BigNumber(Sign.Positive, (uint)n);
                for (int i = 0; i < n; i++)
                {
                    // Undoes the normalizing shift. The s == 0 guard again avoids a shift by 32.
                    remainder.Limbs[i] = un[i] >> s | (s == 0 ? 0u : un[i + 1] << (32 - s));
                }
                quotient.Normalize();
                remainder.Normalize();
                return new BigNumber[] { quotient, remainder };
            }

            /// <summary>
            /// this ^ exponent mod modulus, by square-and-multiply from the top bit.
            /// </summary>
            internal BigNumber ModPow(BigNumber exponent, BigNumber modulus)
            {
                // Starts at 1 reduced by the modulus, so a modulus of 1 gives 0 for every
                // exponent.
                BigNumber result = (BigNumber)1u % modulus;
                BigNumber power = this % modulus;
                int limbs = Used(exponent);
                // Leading zero bits only square 1. Exponent 5 (101b): bit 2 gives p, bit 1 gives
                // p^2, bit 0 gives p^4·p = p^5.
                for (int bit = limbs * 32 - 1; bit >= 0; bit--)
                {
                    result = result * result % modulus;
                    if ((exponent.Limbs[bit / 32] >> (bit % 32) & 1u) != 0u)
                    {
                        result = result * power % modulus;
                    }
                }
                return result;
            }

            /// <summary>
            /// The value as big-endian bytes without leading zero bytes; zero gives one zero byte.
            /// </summary>
            internal byte[] GetBytes()
            {
                int length = Used(this);
                // Four bytes per used limb, with limb 0 at the end of the array.
                byte[] bytes = new byte[length * 4];
                for (int i = 0; i < length; i++)
                {
                    int at = bytes.Length - 1 - 4 * i;
                    bytes[at] = (byte)Limbs[i];
                    bytes[at - 1] = (byte)(Limbs[i] >> 8);
                    bytes[at - 2] = (byte)(Limbs[i] >> 16);
                    bytes[at - 3] = (byte)(Limbs[i] >> 24);
                }
                int skip = 0;
                // Strips leading zero bytes but keeps the last one. 0x0102 becomes {01,02}, and
                // zero becomes {00}.
                while (skip < bytes.Length - 1 && bytes[skip] == 0)
                {
                    skip++;
                }
                byte[] result = new byte[bytes.Length - skip];
                Buffer.BlockCopy(bytes, skip, result, 0, result.Length);
                return result;
            }
        }
    }
}
