namespace App.Collections
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Cryptographic helpers used by license checking
	/// </summary>
	internal sealed partial class CryptoHelper
	{
		/// <summary>
		/// Arithmetic routines on big numbers
		/// </summary>
		private sealed partial class ArithmeticKernels
		{
			/// <summary>
			/// Multiplies a big number by a single word
			/// </summary>
			/// <param name="value"></param>
			/// <param name="multiplier"></param>
			/// <returns></returns>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public static BigNumber MultiplyByUInt(object value, uint multiplier)
			{
				// Needs Length >= 1: the do-while reads the limb at index 0 before it tests the
				// length.
				BigNumber source = (BigNumber)value;
				// One extra limb is reserved because a product of an n-limb value and a word fits
				// in n + 1 limbs.
				BigNumber result = new BigNumber(Sign.Positive, source.Length + 1u);
				ulong carry = 0uL;
				uint index = 0u;
				do
				{
					// Fits in 64 bits: (2^32-1)^2 + (2^32-1) = 2^64 - 2^32. For example,
					// 0xFFFFFFFF * 2 gives limb 0xFFFFFFFE and a carry of 1.
					carry += (ulong)source.Limbs[index] * (ulong)multiplier;
					result.Limbs[index] = (uint)carry;
					carry >>= 32;
				}
				while (++index < source.Length);
				// The final carry goes into the spare top limb. Normalizing the result can drop
				// that limb when the carry is zero.
				result.Limbs[index] = (uint)carry;
				Normalize(result);
				return result;
			}

			/// <summary>
			/// Greatest common divisor of two big numbers
			/// </summary>
			/// <param name="first"></param>
			/// <param name="second"></param>
			/// <returns></returns>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public static BigNumber Gcd(object first, object second)
			{
				BigNumber x = (BigNumber)first;
				BigNumber y = (BigNumber)second;
				BigNumber previous = y;
				// Euclid's steps run on big numbers until x fits in one word. The pair is then
				// finished with 32-bit arithmetic.
				while (x.Length > 1u)
				{
					previous = x;
					x = (BigNumber)Remainder(y, x);
					y = previous;
				}
				// If the last remainder is zero, the value before it is the divisor, so it is the
				// GCD.
				if (IsEqualTo(x, 0u))
				{
					return previous;
				}
				uint a = x.Limbs[0];
				uint b = RemainderUInt(y, a);
				int shift = 0;
				// Shared factors of two are removed once and restored by the shift at the end. For
				// example, gcd(12, 8) gives shift 2, and the odd parts 3 and 2 reduce to 1, so the
				// result is 1 << 2 = 4.
				while (((b | a) & 1u) == 0u)
				{
					b >>= 1;
					a >>= 1;
					shift++;
				}
				while (b != 0u)
				{
					while ((b & 1u) == 0u)
					{
						b >>= 1;
					}
					while ((a & 1u) == 0u)
					{
						a >>= 1;
					}
					if (b < a)
					{
						// Both values are odd here, so their difference is even and the extra
						// halving keeps the GCD unchanged.
						a = a - b >> 1;
					}
					else
					{
						b = b - a >> 1;
					}
				}
				return (BigNumber)BoxUInt(a << shift);
			}

			/// <summary>
			/// Modular inverse of a big number modulo a single word
			/// </summary>
			/// <param name="value"></param>
			/// <param name="modulus"></param>
			/// <returns></returns>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public static uint ComputeInverseMod(object value, uint modulus)
			{
				// Extended Euclid with the signs dropped. x and y hold coefficient magnitudes
				// whose signs alternate. That is why one exit returns y and the other returns
				// modulus - x.
				uint u = modulus;
				uint v = RemainderUInt(value, modulus);
				uint x = 0u;
				uint y = 1u;
				while (v != 0u)
				{
					if (v == 1u)
					{
						return y;
					}
					x += u / v * y;
					u %= v;
					// A zero remainder before reaching 1 means the inputs share a factor, and 0
					// signals that no inverse exists. This also covers a value that is a multiple
					// of the modulus.
					if (u == 0u)
					{
						return 0u;
					}
					if (u == 1u)
					{
						return modulus - x;
					}
					y += v / u * x;
					v %= u;
				}
				return 0u;
			}

			/// <summary>
			/// Modular inverse of a big number modulo another big number
			/// </summary>
			/// <param name="value"></param>
			/// <param name="modulus"></param>
			/// <returns></returns>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public static BigNumber ModInverse(object value, object modulus)
			{
				// A single-limb modulus uses the 32-bit routine.
				if (((BigNumber)modulus).Length == 1u)
				{
					return (BigNumber)BoxUInt(InverseMod(value, ((BigNumber)modulus).Limbs[0]));
				}
				BigNumber[] p = new BigNumber[2];
				p[0] = (BigNumber)BoxInt(0);
				p[1] = (BigNumber)BoxInt(1);
				BigNumber[] q = new BigNumber[2];
				BigNumber[] r = new BigNumber[2];
				r[0] = (BigNumber)BoxInt(0);
				r[1] = (BigNumber)BoxInt(0);
				int step = 0;
				BigNumber a = (BigNumber)modulus;
				BigNumber b = (BigNumber)value;
				ModularContext context = new ModularContext((BigNumber)modulus);
				while (IsNotEqualTo(b, 0u))
				{
					// The p recurrence p[i] = p[i-2] - p[i-1]*q[i-2] (mod modulus) starts only from the
					// third step, because it needs two quotients of history.
					if (step > 1)
					{
						BigNumber next = (BigNumber)SubtractMod(context, p[0], Multiply(p[1], q[0]));
						p[0] = p[1];
						p[1] = next;
					}
					BigNumber[] quotientAndRemainder = (BigNumber[])QuotientAndRemainder(a, b);
					q[0] = q[1];
					q[1] = quotientAndRemainder[0];
					r[0] = r[1];
					r[1] = quotientAndRemainder[1];
					a = b;
					b = quotientAndRemainder[1];
					step++;
				}
				// r[0] holds the last nonzero remainder, which is the GCD. The inverse exists only
				// if it is 1.
				if (IsNotEqualTo(r[0], 1u))
				{
					throw new ArithmeticException(StringTable.Messages.GetString(4610));
				}
				// Applies one more recurrence step after the loop ends, to produce the final
				// coefficient.
				return (BigNumber)SubtractMod(context, p[0], Multiply(p[1], q[0]));
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public ArithmeticKernels()
			{
				Initialize();
				InitializeInstance(this);
			}

			/// <summary>
			/// Normalizes a big number
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void Normalize(object e)
			{
				((BigNumber)e).Normalize();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static bool ReturnTrue()
			{
				return true;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static bool ReturnFalse()
			{
				return false;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object BoxUInt(uint e)
			{
				return (BigNumber)e;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static Sign Compare(object e, object o)
			{
				return CompareCore(e, o);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object BoxInt(int e)
			{
				return (BigNumber)e;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object ShiftUInt(object e, uint o)
			{
				return ShiftUIntCore(e, o);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object ShiftLeft(object e, int o)
			{
				return (BigNumber)e << o;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object ShiftRight(object e, int o)
			{
				return (BigNumber)e >> o;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object Remainder(object e, object o)
			{
				return (BigNumber)e % (BigNumber)o;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static bool IsEqualTo(object e, uint o)
			{
				return (BigNumber)e == o;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static uint RemainderUInt(object e, uint o)
			{
				return (BigNumber)e % o;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static uint InverseMod(object e, uint o)
			{
				return ComputeInverseMod(e, o);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object Multiply(object e, object o)
			{
				return (BigNumber)e * (BigNumber)o;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object SubtractMod(object e, object o, object s)
			{
				return ((ModularContext)e).SubtractMod((BigNumber)o, (BigNumber)s);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object QuotientAndRemainder(object e, object o)
			{
				return DivideWithRemainder(e, o);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static bool IsNotEqualTo(object e, uint o)
			{
				return (BigNumber)e != o;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void Initialize()
			{
				Activation.ActivationHost.EnsureInitialized();
			}
		}

		/// <summary>
		/// Machine information
		/// </summary>
		internal partial class SystemInfo
		{
			/// <summary>
			/// Get Adapters
			/// </summary>
			/// <returns></returns>
			[DllImport("iphlpapi.dll", EntryPoint = "GetAdaptersInfo", CharSet = CharSet.Ansi)]
			public static extern int GetAdaptersInfo(IntPtr ptr, ref long size);

			/// <summary>
			/// Hardware address of the first network adapter
			/// </summary>
			/// <returns></returns>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static string GetAdapterAddress()
			{
				string result = string.Empty;
				try
				{
					// Starts with room for one record. Error 111 (buffer overflow) returns the
					// needed size in ulOutBufLen, and the buffer is regrown once from that size.
					long ulOutBufLen = Marshal.SizeOf(typeof(AdapterInfo));
					IntPtr intPtr = Marshal.AllocHGlobal(new IntPtr(ulOutBufLen));
					int num2 = GetAdaptersInfo(intPtr, ref ulOutBufLen);
					if (num2 == 111)
					{
						intPtr = Marshal.ReAllocHGlobal(intPtr, new IntPtr(ulOutBufLen));
						num2 = GetAdaptersInfo(intPtr, ref ulOutBufLen);
					}
					if (num2 != 0)
					{
						Marshal.FreeHGlobal(intPtr);
					}
					else
					{
						AdapterInfo adapterInfo = (AdapterInfo)Marshal.PtrToStructure(intPtr, typeof(AdapterInfo));
						// Only the first record in the returned list is read, and only its first
						// AddressLength bytes.
						for (int num3 = 0; num3 < adapterInfo.AddressLength; num3++)
						{
							result += adapterInfo.Address[num3].ToString(StringTable.Messages.GetString(3256));
						}
						Marshal.FreeHGlobal(intPtr);
					}
				}
				catch
				{
				}
				if (result == string.Empty)
				{
					result = "";
				}
				return result;
			}
		}
	}
}
