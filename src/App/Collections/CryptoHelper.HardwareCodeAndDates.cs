/*
 * Gathers a few WMI readings into record objects, and turns dates and byte arrays into compact
 * text and back. QueryHardwareInventory runs three independent WMI queries, each adding at most
 * one LicenseRecord to the ChildRecord it returns. GetHardwareCode formats the bytes from
 * CollectWmiReport into one string. EncodeDate packs a date into four bytes and hands them to
 * CompressAndEncode, which deflates them and formats the result through BytesToHex; DecodeDate
 * reads text back in three-character groups and inflates it. EncryptString and DecryptString map
 * each character to a byte, stream the bytes through a routine given the second argument, and
 * build Base64-based text.
 */
using System;
using System.IO;
using System.Management;
using System.Runtime.CompilerServices;

namespace App.Collections
{
	internal sealed partial class CryptoHelper
	{
		/// <summary>
		/// Builds a ChildRecord from three WMI classes, each queried in its own try block, so a
		/// class that fails to load or enumerate is simply left out while the others still run;
		/// records are added in query order.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static ChildRecord QueryHardwareInventory()
		{
			// Created before any query so the method returns an empty but non-null record even
			// when all three queries fail.
			ChildRecord result = new ChildRecord();
			LicenseRecord licenseRecord;
			LicenseRecord licenseRecord2;
			LicenseRecord licenseRecord3;
			ManagementClass managementClass;
			ManagementObjectCollection managementObjectCollection;
			ManagementObject managementObject;
			ManagementObject managementObject2;
			ManagementObject managementObject3;
			// The catch below is empty, so any exception here, including one from a property
			// lookup, drops this record silently.
			try
			{
				managementClass = new ManagementClass(StringTable.Messages.GetString(3000));
				managementObjectCollection = (ManagementObjectCollection)GetManagementInstances(managementClass);
				ManagementObjectCollection.ManagementObjectEnumerator managementObjectEnumerator = (ManagementObjectCollection.ManagementObjectEnumerator)GetCollectionEnumerator(managementObjectCollection);
				try
				{
					// Only the first instance of the class is read; further instances are ignored,
					// and with no instances no record is added.
					if (MoveToNextItem(managementObjectEnumerator))
					{
						managementObject = (ManagementObject)GetCurrentObject(managementObjectEnumerator);
						licenseRecord = new LicenseRecord(StringTable.Messages.GetString(3024));
						// Each property is looked up twice, once for the null test and once for
						// its value; a null value is stored as an empty string so the property
						// name is always recorded with a value.
						if (GetPropertyValue(GetPropertyByName(GetProperties(managementObject), StringTable.Messages.GetString(3036))) != null)
						{
							InvokeTripleAction(licenseRecord, StringTable.Messages.GetString(3036), GetPropertyValue(GetPropertyByName(GetProperties(managementObject), StringTable.Messages.GetString(3036))).ToString(), "");
						}
						else
						{
							InvokeTripleAction(licenseRecord, StringTable.Messages.GetString(3036), "", "");
						}
						if (GetPropertyValue(GetPropertyByName(GetProperties(managementObject), StringTable.Messages.GetString(3064))) != null)
						{
							InvokeTripleAction(licenseRecord, StringTable.Messages.GetString(3064), GetPropertyValue(GetPropertyByName(GetProperties(managementObject), StringTable.Messages.GetString(3064))).ToString(), "");
						}
						else
						{
							InvokeTripleAction(licenseRecord, StringTable.Messages.GetString(3064), "", "");
						}
						if (GetPropertyValue(GetPropertyByName(GetProperties(managementObject), StringTable.Messages.GetString(3082))) != null)
						{
							InvokeTripleAction(licenseRecord, StringTable.Messages.GetString(3082), GetPropertyValue(GetPropertyByName(GetProperties(managementObject), StringTable.Messages.GetString(3082))).ToString(), "");
						}
						else
						{
							InvokeTripleAction(licenseRecord, StringTable.Messages.GetString(3082), "", "");
						}
						// The record is passed to the consumer only after all its properties are
						// set, so a failure partway through adds nothing for this class.
						InvokeConsumer(InvokeGetter(result), licenseRecord);
					}
				}
				finally
				{
					// Disposes the enumerator whether or not reading succeeded, before the outer
					// catch swallows any error.
					if (managementObjectEnumerator != null)
					{
						DisposeObject(managementObjectEnumerator);
					}
				}
			}
			catch
			{
			}
			// Second query: the same pattern, reading only the property that all three queries
			// share.
			try
			{
				managementClass = new ManagementClass(StringTable.Messages.GetString(3120));
				managementObjectCollection = (ManagementObjectCollection)GetManagementInstances(managementClass);
				ManagementObjectCollection.ManagementObjectEnumerator managementObjectEnumerator2 = (ManagementObjectCollection.ManagementObjectEnumerator)GetCollectionEnumerator(managementObjectCollection);
				try
				{
					if (MoveToNextItem(managementObjectEnumerator2))
					{
						managementObject2 = (ManagementObject)GetCurrentObject(managementObjectEnumerator2);
						licenseRecord2 = new LicenseRecord(StringTable.Messages.GetString(3154));
						if (GetPropertyValue(GetPropertyByName(GetProperties(managementObject2), StringTable.Messages.GetString(3036))) != null)
						{
							InvokeTripleAction(licenseRecord2, StringTable.Messages.GetString(3036), GetPropertyValue(GetPropertyByName(GetProperties(managementObject2), StringTable.Messages.GetString(3036))).ToString(), "");
						}
						else
						{
							InvokeTripleAction(licenseRecord2, StringTable.Messages.GetString(3036), "", "");
						}
						InvokeConsumer(InvokeGetter(result), licenseRecord2);
					}
				}
				finally
				{
					if (managementObjectEnumerator2 != null)
					{
						DisposeObject(managementObjectEnumerator2);
					}
				}
			}
			catch
			{
			}
			// Third query: reads the shared property plus two more, again from the first instance
			// only.
			try
			{
				managementClass = new ManagementClass(StringTable.Messages.GetString(3168));
				managementObjectCollection = (ManagementObjectCollection)GetManagementInstances(managementClass);
				ManagementObjectCollection.ManagementObjectEnumerator managementObjectEnumerator3 = (ManagementObjectCollection.ManagementObjectEnumerator)GetCollectionEnumerator(managementObjectCollection);
				try
				{
					if (MoveToNextItem(managementObjectEnumerator3))
					{
						managementObject3 = (ManagementObject)GetCurrentObject(managementObjectEnumerator3);
						licenseRecord3 = new LicenseRecord(StringTable.Messages.GetString(3202));
						if (GetPropertyValue(GetPropertyByName(GetProperties(managementObject3), StringTable.Messages.GetString(3036))) != null)
						{
							InvokeTripleAction(licenseRecord3, StringTable.Messages.GetString(3036), GetPropertyValue(GetPropertyByName(GetProperties(managementObject3), StringTable.Messages.GetString(3036))).ToString(), "");
						}
						else
						{
							InvokeTripleAction(licenseRecord3, StringTable.Messages.GetString(3036), "", "");
						}
						if (GetPropertyValue(GetPropertyByName(GetProperties(managementObject3), StringTable.Messages.GetString(528))) != null)
						{
							InvokeTripleAction(licenseRecord3, StringTable.Messages.GetString(528), GetPropertyValue(GetPropertyByName(GetProperties(managementObject3), StringTable.Messages.GetString(528))).ToString(), "");
						}
						else
						{
							InvokeTripleAction(licenseRecord3, StringTable.Messages.GetString(528), "", "");
						}
						if (GetPropertyValue(GetPropertyByName(GetProperties(managementObject3), StringTable.Messages.GetString(3224))) != null)
						{
							InvokeTripleAction(licenseRecord3, StringTable.Messages.GetString(3224), GetPropertyValue(GetPropertyByName(GetProperties(managementObject3), StringTable.Messages.GetString(3224))).ToString(), "");
						}
						else
						{
							InvokeTripleAction(licenseRecord3, StringTable.Messages.GetString(3224), "", "");
						}
						InvokeConsumer(InvokeGetter(result), licenseRecord3);
					}
				}
				finally
				{
					if (managementObjectEnumerator3 != null)
					{
						DisposeObject(managementObjectEnumerator3);
					}
				}
			}
			catch
			{
			}
			return result;
		}

		/// <summary>
		/// Produces the same text as BytesToHex applied to CollectWmiReport, using the same
		/// per-byte format and pairwise concatenation; an empty report gives an empty string.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetHardwareCode()
		{
			byte[] array = CollectWmiReport();
			string text = "";
			int num = 0;
			while (num < array.Length)
			{
				text = (string)ConcatPair(text, array[num].ToString(StringTable.Messages.GetString(3892)));
				num++;
			}
			return text;
		}

		/// <summary>
		/// Packs the date as four bytes: two from halves of the formatted year, then month and day,
		/// which always fit in a byte (1 to 12 and 1 to 31).
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string EncodeDate(DateTime e)
		{
			byte[] array = new byte[4];
			// Slice takes characters 0 to 1 and 2 to 3, so the formatted year must be at least
			// four characters long.
			array[0] = ParseByte(Slice(e.Year.ToString(StringTable.Messages.GetString(3900)), 0, 2));
			array[1] = ParseByte(Slice(e.Year.ToString(StringTable.Messages.GetString(3900)), 2, 2));
			array[2] = IntToByte(e.Month);
			array[3] = IntToByte(e.Day);
			return (string)CompressAndEncode(array);
		}

		/// <summary>
		/// Reverses EncodeDate: groups of three characters become bytes, the bytes are inflated,
		/// and the first four inflated bytes are read as year halves, month and day.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static DateTime DecodeDate(object e)
		{
			// Integer division drops a trailing partial group; for example, a 13-character input
			// yields 4 bytes and its last character is ignored.
			byte[] array = new byte[GetTextLength(e) / 3];
			int num = 0;
			while (num < GetTextLength(e) / 3)
			{
				array[num] = ParseByte(Slice(e, num * 3, 3));
				num++;
			}
			MemoryStream o = new MemoryStream();
			WriteStreamBytes(o, array, 0, array.Length);
			// Rewinds the stream after writing so inflation reads from the first byte rather than
			// from the end.
			SetStreamPosition(o, 0L);
			CryptoHelper cryptoHelper = new CryptoHelper();
			array = (byte[])InflateStream(cryptoHelper, o, true);
			// The two year bytes are formatted and joined, then parsed as the year; DateTime
			// throws if the month or day is out of range.
			return new DateTime(ParseInt(ConcatPair(array[0].ToString(StringTable.Messages.GetString(3908)), array[1].ToString(StringTable.Messages.GetString(3908)))), array[2], array[3]);
		}

		/// <summary>
		/// Appends each byte's formatted text in order; an empty array returns an empty string.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string BytesToHex(object e)
		{
			string result = "";
			int num = 0;
			while (num < ((Array)e).Length)
			{
				result = (string)ConcatPair(result, ((byte[])e)[num].ToString(StringTable.Messages.GetString(3892)));
				num++;
			}
			return result;
		}

		/// <summary>
		/// Copies the bytes into a stream, rewinds it so the deflate routine starts at the
		/// beginning, and formats the deflated bytes as text.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string CompressAndEncode(object e)
		{
			MemoryStream memoryStream = new MemoryStream();
			WriteStreamBytes(memoryStream, e, 0, ((Array)e).Length);
			SetStreamPosition(memoryStream, 0L);
			CryptoHelper cryptoHelper = new CryptoHelper();
			return (string)BytesToHex(DeflateStream(cryptoHelper, memoryStream, true));
		}

		/// <summary>
		/// Turns each character of the first argument into one byte, streams the bytes through the
		/// routine with the second argument, then applies ExtractPayload to the Base64 form of the
		/// output.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string DecryptString(object e, object o)
		{
			byte[] array = new byte[GetTextLength(e)];
			int num = 0;
			while (num < GetTextLength(e))
			{
				// One byte per character, so the byte array has exactly the text's length.
				array[num] = CharToByte(GetCharAt(e, num));
				num++;
			}
			MemoryStream memoryStream = new MemoryStream();
			WriteStreamBytes(memoryStream, array, 0, array.Length);
			SetStreamPosition(memoryStream, 0L);
			CryptoHelper cryptoHelper = new CryptoHelper();
			// A fresh CryptoHelper is made for each call, so no state carries over between calls.
			byte[] array2 = (byte[])DecryptStream(cryptoHelper, memoryStream, o, true);
			return (string)ExtractPayload(ToBase64(array2));
		}

		/// <summary>
		/// Builds the byte stream the same way as DecryptString, but returns the Base64 text
		/// directly, without the ExtractPayload step.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string EncryptString(object e, object o)
		{
			byte[] array = new byte[GetTextLength(e)];
			int num = 0;
			while (num < GetTextLength(e))
			{
				array[num] = CharToByte(GetCharAt(e, num));
				num++;
			}
			MemoryStream memoryStream = new MemoryStream();
			WriteStreamBytes(memoryStream, array, 0, array.Length);
			SetStreamPosition(memoryStream, 0L);
			CryptoHelper cryptoHelper = new CryptoHelper();
			byte[] array2 = (byte[])DecryptStream(cryptoHelper, memoryStream, o, true);
			return (string)ToBase64(array2);
		}
	}
}
