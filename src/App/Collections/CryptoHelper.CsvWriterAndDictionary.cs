/*
 * Writes text records through a TextWriter and keeps an ordered, key-indexed collection. CsvWriter
 * tracks a state value (None, Started, Completed, Closed): public writes reject Closed and move
 * None to Started. Every record is the buffer contents, then the text, then the line end. Dispose
 * closes the writer and then the stream, once. ListBackedDictionary holds each entry twice, in a
 * hashtable for lookup by key and in an ordered list of DictionaryEntry for position. Each
 * mutating method updates both stores so they stay in step.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;

namespace App.Collections
{
	internal sealed partial class CryptoHelper
	{
		internal partial class CsvWriter : IDisposable
		{
			/// <summary>
			/// The first call moves None to Started, and later calls keep the state. Each call
			/// writes an empty record, which is the buffer contents followed by the line end.
			/// </summary>
			public void Open()
			{
				ThrowIfClosed();
				if (state == WriterState.None)
				{
					state = WriterState.Started;
				}
				WriteText("");
			}

			/// <summary>
			/// Handles state as Open does. A non-null message is written as the prefix, a fixed
			/// table string and then the message. A null message writes an empty record, the same
			/// output as Open.
			/// </summary>
			public void WriteLine(string message)
			{
				ThrowIfClosed();
				if (state == WriterState.None)
				{
					state = WriterState.Started;
				}
				if (message != null)
				{
					WriteText((string)ConcatObjects(prefix, StringTable.Messages.iAGT7PZUW(2682), message));
				}
				else
				{
					WriteText("");
				}
			}

			/// <summary>
			/// Goes through DisposeWriter with disposing set to true, so SuppressFinalize runs
			/// after the writer and stream are closed.
			/// </summary>
			public void Dispose()
			{
				DisposeWriter(this, true);
			}

			/// <summary>
			/// The disposed flag makes repeat calls do nothing. The writer is closed before its
			/// stream, so it can push buffered text while the stream is still open. When disposing
			/// is false, only the finalizer suppression is skipped.
			/// </summary>
			protected virtual void Dispose(bool disposing)
			{
				if (disposed)
				{
					return;
				}
				CloseWriter(writer);
				CloseStream(stream);
				disposed = true;
				if (!disposing)
				{
					return;
				}
				SuppressFinalize(this);
			}

			private string QuoteValue(string message)
			{
				string result;
				// When quoteValues is set, the quotes are added before stripping, so stripping runs
				// over the quoted text as a whole.
				if (quoteValues)
				{
					result = StripValue((string)ConcatObjects('"', message, '"'));
				}
				else
				{
					result = StripValue(message);
				}
				return result;
			}

			/// <summary>
			/// Returns quietly only in Completed. None and Started throw one message, and Closed
			/// throws another.
			/// </summary>
			private void Finish()
			{
				ThrowIfClosed();
				switch (state)
				{
				case WriterState.None:
				case WriterState.Started:
					throw new InvalidOperationException(StringTable.Messages.iAGT7PZUW(5564));
				case WriterState.Closed:
					throw new InvalidOperationException(StringTable.Messages.iAGT7PZUW(5626));
				case WriterState.Completed:
					return;
				}
			}

			/// <summary>
			/// Closed is the only state rejected here, and Open and WriteLine call this before
			/// touching state.
			/// </summary>
			private void ThrowIfClosed()
			{
				if (state == WriterState.Closed)
				{
					throw new InvalidOperationException(StringTable.Messages.iAGT7PZUW(5626));
				}
			}

			/// <summary>
			/// A null message gives an empty string. Otherwise the result is table string, prefix,
			/// the same table string, then the message.
			/// </summary>
			private string FormatRecord(string message)
			{
				if (message == null)
				{
					return "";
				}
				object[] o = new object[4];
				o[0] = StringTable.Messages.iAGT7PZUW(2682);
				o[1] = prefix;
				o[2] = StringTable.Messages.iAGT7PZUW(2682);
				o[3] = message;
				return (string)ConcatArray(o);
			}

			/// <summary>
			/// The buffer is read with ToString and never cleared here, so its contents lead every
			/// write.
			/// </summary>
			private void AppendBuffer(string message)
			{
				WriteString(writer, ConcatTwo(buffer.ToString(), message));
			}

			/// <summary>
			/// The line end is attached before the buffer is prepended. For example, buffer "x",
			/// message "a" and newLine "\n" produce "xa\n".
			/// </summary>
			private void WriteText(string message)
			{
				AppendBuffer((string)ConcatTwo(message, newLine));
			}

			/// <summary>
			/// Removes every occurrence of one fixed table string, not only at the ends.
			/// </summary>
			private string StripValue(string value)
			{
				return (string)ReplaceText(value, StringTable.Messages.iAGT7PZUW(5670), "");
			}

			/// <summary>
			/// The builder helpers cast their object argument, so passing anything but a
			/// StringBuilder throws InvalidCastException.
			/// </summary>
			internal static int GetBuilderLength(object builder)
			{
				return ((StringBuilder)builder).Length;
			}

			internal static object RemoveBuilderRange(object builder, int startIndex, int length)
			{
				return ((StringBuilder)builder).Remove(startIndex, length);
			}

			internal static object AppendChar(object builder, char value)
			{
				return ((StringBuilder)builder).Append(value);
			}

			internal static bool IsTrue()
			{
				return true;
			}

			internal static bool IsFalse()
			{
				return false;
			}

			internal static void ResetStaticState()
			{
				Activation.ActivationHost.NwQEWFlzY33qk();
			}

			internal static object GetBaseStream(object streamWriter)
			{
				return ((StreamWriter)streamWriter).BaseStream;
			}

			internal static void CloseWriter(object textWriter)
			{
				((TextWriter)textWriter).Close();
			}

			internal static void FlushWriter(object textWriter)
			{
				((TextWriter)textWriter).Flush();
			}

			/// <summary>
			/// These helpers cast every argument to string, so a non-string argument throws.
			/// </summary>
			internal static object ConcatThree(object first, object second, object third)
			{
				return (string)first + (string)second + (string)third;
			}

			internal static object ConcatFour(object first, object second, object third, object fourth)
			{
				return (string)first + (string)second + (string)third + (string)fourth;
			}

			internal static object ConcatArray(object values)
			{
				return string.Concat((object[])values);
			}

			/// <summary>
			/// Uses string.Concat over objects, which formats each argument. QuoteValue depends on
			/// this to join char quotes with a string.
			/// </summary>
			internal static object ConcatObjects(object first, object second, object third)
			{
				return string.Concat(first, second, third);
			}

			internal static void DisposeWriter(object target, bool disposing)
			{
				((CsvWriter)target).Dispose(disposing);
			}

			internal static void CloseStream(object stream)
			{
				((Stream)stream).Close();
			}

			internal static void SuppressFinalize(object obj)
			{
				GC.SuppressFinalize(obj);
			}

			internal static object ConcatTwo(object first, object second)
			{
				return (string)first + (string)second;
			}

			internal static void WriteString(object textWriter, object value)
			{
				((TextWriter)textWriter).Write((string)value);
			}

			internal static object ReplaceText(object text, object oldValue, object newValue)
			{
				return ((string)text).Replace((string)oldValue, (string)newValue);
			}
		}

		internal sealed partial class ListBackedDictionary : IDictionary, ICollection, IEnumerable
		{
			/// <summary>
			/// Maps each key to its value and serves Contains and the indexer getter.
			/// </summary>
			private object hashtableStore;

			/// <summary>
			/// ArrayList of DictionaryEntry in insertion order. The enumerators cast it to
			/// ArrayList.
			/// </summary>
			private object entryList;

			public int Count
			{
				get
				{
					return ListCount(entryList);
				}
			}

			public bool IsFixedSize
			{
				get
				{
					return false;
				}
			}

			public bool IsReadOnly
			{
				get
				{
					return false;
				}
			}

			public bool IsSynchronized
			{
				get
				{
					return false;
				}
			}

			public object GetValueAt(int index)
			{
				return ((DictionaryEntry)ListGet(entryList, index)).Value;
			}

			/// <summary>
			/// Replaces the value at an existing position and keeps its key, with index limited to
			/// 0 through Count-1. For example, [(a,1),(b,2)] with index 1 and value 5 becomes
			/// [(a,1),(b,5)], and b maps to 5.
			/// </summary>
			public void InsertEntry(int index, object value)
			{
				if (index < 0)
				{
					throw new ArgumentOutOfRangeException(StringTable.Messages.iAGT7PZUW(5676));
				}
				if (index >= Count)
				{
					throw new ArgumentOutOfRangeException(StringTable.Messages.iAGT7PZUW(5676));
				}
				DictionaryEntry dictionaryEntry = (DictionaryEntry)ListGet(entryList, index);
				object key = dictionaryEntry.Key;
				ListSet(entryList, index, new DictionaryEntry(key, value));
				HashtableSet(hashtableStore, key, value);
			}

			public object this[object key]
			{
				get
				{
					return HashtableGet(hashtableStore, key);
				}
				// A new key is appended at the end through Add. An existing key keeps its position
				// and has its value updated in both stores.
				set
				{
					if (!HashtableContains(hashtableStore, key))
					{
						Add(key, value);
						return;
					}
					HashtableSet(hashtableStore, key, value);
					ListSet(entryList, FindKeyIndex(key), new DictionaryEntry(key, value));
				}
			}

			/// <summary>
			/// Keys and Values build fresh ArrayList snapshots in list order, so later changes
			/// don't show up in them.
			/// </summary>
			public ICollection Keys
			{
				get
				{
					ArrayList arrayList = new ArrayList();
					for (int num = 0; num < ListCount(entryList); num++)
					{
						ListAdd(arrayList, ((DictionaryEntry)ListGet(entryList, num)).Key);
					}
					return arrayList;
				}
			}

			public ICollection Values
			{
				get
				{
					ArrayList arrayList = new ArrayList();
					for (int num = 0; num < ListCount(entryList); num++)
					{
						ListAdd(arrayList, ((DictionaryEntry)ListGet(entryList, num)).Value);
					}
					return arrayList;
				}
			}

			public object SyncRoot
			{
				get
				{
					return this;
				}
			}

			/// <summary>
			/// Appending to the list puts the entry last, so list order follows the order of Add
			/// and setter calls.
			/// </summary>
			public void Add(object key, object value)
			{
				HashtableAdd(hashtableStore, key, value);
				ListAdd(entryList, new DictionaryEntry(key, value));
			}

			public void Clear()
			{
				HashtableClear(hashtableStore);
				ListClear(entryList);
			}

			public bool Contains(object key)
			{
				return HashtableContains(hashtableStore, key);
			}

			/// <summary>
			/// Copies from the hashtable, so the copied order follows the hashtable and not the
			/// list.
			/// </summary>
			public void CopyTo(Array array, int index)
			{
				HashtableCopyTo(hashtableStore, array, index);
			}

			public void CopyEntriesTo(DictionaryEntry[] array, int index)
			{
				HashtableCopyTo(hashtableStore, array, index);
			}

			/// <summary>
			/// An index equal to Count appends the entry, and any larger index throws.
			/// </summary>
			public void InsertAt(int index, object key, object value)
			{
				if (index > Count)
				{
					throw new ArgumentOutOfRangeException(StringTable.Messages.iAGT7PZUW(5676));
				}
				HashtableAdd(hashtableStore, key, value);
				ListInsert(entryList, index, new DictionaryEntry(key, value));
			}

			/// <summary>
			/// The position is found by FindKeyIndex searching the list, separately from the
			/// hashtable removal.
			/// </summary>
			public void Remove(object key)
			{
				HashtableRemove(hashtableStore, key);
				ListRemoveAt(entryList, FindKeyIndex(key));
			}

			public void RemoveAt(int index)
			{
				if (index >= Count)
				{
					throw new ArgumentOutOfRangeException(StringTable.Messages.iAGT7PZUW(5676));
				}
				// The key is read from the list entry before that entry is removed, so the
				// hashtable drops the matching key.
				HashtableRemove(hashtableStore, ((DictionaryEntry)ListGet(entryList, index)).Key);
				ListRemoveAt(entryList, index);
			}

			/// <summary>
			/// All three enumerators walk the entry list, so enumeration follows list order.
			/// </summary>
			public IEnumerator GetEntryEnumerator()
			{
				return new DictionaryEnumerator((ArrayList)entryList);
			}

			IDictionaryEnumerator IDictionary.GetEnumerator()
			{
				return new DictionaryEnumerator((ArrayList)entryList);
			}

			IEnumerator IEnumerable.GetEnumerator()
			{
				return new DictionaryEnumerator((ArrayList)entryList);
			}
		}
	}
}
