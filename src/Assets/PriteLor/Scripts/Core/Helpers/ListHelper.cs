/*
 * General collection utilities: byte packing of fixed-size records, several list-equality checks,
 * enum range selection, unique adds, list conversion and joining, queue-style use of List,
 * wrap-around index stepping, and set-like intersection and difference. Most methods run linear
 * scans with the collection's own Contains or a supplied comparer. Several of them are therefore
 * quadratic on large inputs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Assets.PriteLor.Scripts.Core.Configuration.BinarySerialization;

namespace Assets.PriteLor.Scripts.Core.Helpers
{
	public static class ListHelper
	{
		/// <summary>
		/// Concatenates each object's Serialize output in enumeration order, so the result is the
		/// records laid end to end.
		/// </summary>
		public static byte[] FixedSizeObjectsToByteArray<TFixedSizeObject> (IEnumerable<TFixedSizeObject> list)
			where TFixedSizeObject : FixedSizeObject, new()
		{
			var allData = new List<byte>();
            foreach (TFixedSizeObject x in list)
            {
                allData.AddRange(x.Serialize());
            }
            return allData.ToArray();
		}
		
		/// <summary>
		/// Reads consecutive records of obj.Sizeof bytes each, starting at offset 0, so record n
		/// starts at n times the size. An empty array gives an empty list.
		/// </summary>
		public static List<TFixedSizeObject> ByteArrayToTFixedSizeObjectList<TFixedSizeObject>(byte[] bArray)
			 where TFixedSizeObject : FixedSizeObject, new()
		{
			var result = new List<TFixedSizeObject>();
            
			int offset = 0;
			while(offset < bArray.Length)
			{
				var obj = new TFixedSizeObject();
				obj.Deserialize(bArray, from: offset, count: obj.Sizeof);
				offset += obj.Sizeof;

				result.Add(obj);
			}

			return result;
		}

		public static bool Equals<T>(IList<T> list1, IList<T> list2)
		{
			return Equals(list1, list2, EqualityComparer<T>.Default);
		}
		
		public static bool Equals<T>(IList<T> list1, IList<T> list2, EqualityComparer<T> comparer)
		{
			return Equals(list1, list2, comparer.Equals);
		}
		
		/// <summary>
		/// Compares in order: lists of different length differ at once; otherwise element i of one
		/// list is compared only with element i of the other.
		/// </summary>
		public static bool Equals<T>(IList<T> list1, IList<T> list2, Func<T, T, bool> comparerFunc)
		{
			// сравнение размеров
			if (list1.Count != list2.Count)
			{
				return false;
			}

			// поэлементное сравнение
			for (var i = 0; i < list1.Count; i++)
			{
				if (!comparerFunc(list1[i], list2[i]))
				{
					return false;
				}
			}

			return true;
		}
		
		public static bool EqualsWithoutPosition<T>(IList<T> list1, IList<T> list2)
		{
			return EqualsWithoutPosition(list1, list2, EqualityComparer<T>.Default);
		}
		
		/// <summary>
		/// Compares without regard to order but respects how many times each element occurs.
		/// alreadyFillList holds the indices of list2 already paired, so each list2 element matches
		/// at most one element of list1. For [1,1,2] against [1,2,2], the second 1 finds no free
		/// match and the result is false.
		/// </summary>
		public static bool EqualsWithoutPosition<T>(IList<T> list1, IList<T> list2, EqualityComparer<T> comparer)
		{
			// сравнение размеров
			if (list1.Count != list2.Count)
			{
				return false;
			}

			// поэлементное сравнение
			var alreadyFillList = new List<int>();
			
			foreach (var t1 in list1)
			{
				var i = 0;
				for (; i < list2.Count; i++)
				{
					if (alreadyFillList.Contains(i))
						continue;
					
					if (comparer.Equals(t1, list2[i]))
					{
						alreadyFillList.Add(i);
						break;
					}
				}
				
				// элемент не найден в таргетном списке
				if (i == list2.Count)
				{
					return false;
				}
			}

			return true;
		}
		
		/// <summary>
		/// Equals that skip all the elements equals to skipValue
		/// </summary>
		public static bool EqualsOrdering<T>(IList<T> list1, IList<T> list2, T skipValue, EqualityComparer<T> comparer)
		{
			// Two cursors each skip elements equal to skipValue and then compare the next kept
			// pair. With skip 0, [0,1,0,2] against [1,2,0] compares 1 with 1 and then 2 with 2, so
			// the result is true.
			var list1Index = 0;
			var list2Index = 0;
			
			while (true)
			{
				for(;list1Index < list1.Count && comparer.Equals(list1[list1Index], skipValue) ; list1Index++);
				for(;list2Index < list2.Count && comparer.Equals(list2[list2Index], skipValue) ; list2Index++);
				
				if (list1Index >= list1.Count)
					break;
				
				if ( list2Index >= list2.Count)
					break;
				
				if (!comparer.Equals(list1[list1Index], list2[list2Index]))
					return false;
				
				list1Index++;
				list2Index++;
			}
			
			// Once either list runs out, trailing skip values are consumed. The lists are equal
			// only if both cursors then reach the end, so an extra non-skip element in either list
			// gives false.
			for(;list1Index < list1.Count && comparer.Equals(list1[list1Index], skipValue) ; list1Index++);
			for(;list2Index < list2.Count && comparer.Equals(list2[list2Index], skipValue) ; list2Index++);

			return list1Index == list1.Count && list2Index == list2.Count;
		}

		/// <summary>
		/// from is always the first item; each integer after it up to to is added only if it names
		/// a defined member. For an enum with A=0, B=2 and C=3, going from A to C tries 1, 2 and 3
		/// and returns A, B, C. If to is below from, only from is returned.
		/// </summary>
		public static List<T> SelectFromEnum<T>(T from, T to) where T : struct
		{
			if (!typeof(T).IsEnum) throw new ArgumentException("T is not Enum");
            var resultList = new List<T> {from};
            
            for (int i = Convert.ToInt32(from) + 1; i <= Convert.ToInt32(to); i++)
            {
                T obj = (T)Enum.ToObject(typeof (T), i);
                if (Enum.IsDefined(typeof (T), obj))
                    resultList.Add(obj);
            }
            
			return resultList;
		}

		public static void AddUnique<T>(ICollection<T> list, T item)
		{
			if (!list.Contains(item))
			{
				list.Add(item);
			}
		}

		/// <summary>
		/// Contains is checked against the collection as it grows, so duplicates inside items are
		/// added only once.
		/// </summary>
		public static void AddRangeUnique<T>(ICollection<T> list, IEnumerable<T> items)
		{
			foreach (var item in items)
			{
				if (!list.Contains(item))
				{
					list.Add(item);
				}
			}
		}

		/// <summary>
		/// Walks list from its last element, so the result is in reverse order: [a,b,c] becomes
		/// [f(c), f(b), f(a)].
		/// </summary>
		public static List<T> ConvertList<T>(IList list, Func<object, T> convertionFunc)
		{
			var resultList = new List<T>();
			for (int i = list.Count-1; i >=0; i--)
			{
				resultList.Add(convertionFunc(list[i]));
			}
			return resultList;
		}

		public static List<T> Create<T>(params T[] objs)
		{
			return new List<T>(objs);
		}

		public static List<T> Create<T>(params List<T>[] lists)
		{
			var list = new List<T>();

			foreach (var o in lists)
			{
				list.AddRange(o);
			}

			return list;
		}

		public static string ToString<T>(IList<T> list)
		{
			return ToString(", ", list);
		}
		
		public static string ToString<T>(string separator, IList<T> list)
		{
			var strings = new string[list.Count];
			for (int i = 0; i < list.Count; i++)
			{
				strings[i] = list[i].ToString();
			}
           
			return string.Join(separator, strings);
		}
		
		public static string ToString<T>(string separator, IList<T> list, Func<T, string> formatter)
		{
			var strings = new string[list.Count];
			for (int i = 0; i < list.Count; i++)
			{
				strings[i] = formatter(list[i]);
			}
           
			return string.Join(separator, strings);
		}
		
		/// <summary>
		/// An ICollection answers through its Count; any other sequence is tested by starting a
		/// fresh enumerator and asking for one element.
		/// </summary>
		public static bool IsEmpty(this IEnumerable enumerable)
		{
			var col = enumerable as ICollection;
            return col != null ? (col.Count == 0) : !enumerable.GetEnumerator().MoveNext();
		}
		
		/// <summary>
		/// Like ConvertList, this fills the result in the reverse order of list.
		/// </summary>
		public static List<string> ToStringsList(List<object> list)
		{
			var resultlist = new List<string>(list.Count);
			for (int i = list.Count-1; i >=0; i--)
			{
				resultlist.Add(list[i].ToString());
			}
			return resultlist;
		}
		
		/// <summary>
		/// Together with Enqueue, this uses the list as a first-in, first-out queue. Removing index
		/// 0 shifts every later element. An empty list yields default(T), which a caller cannot
		/// tell apart from a stored default value.
		/// </summary>
		public static T Dequeue<T>(this List<T> list)
		{
			if (!list.IsEmpty())
			{
				var result = list[0];
				list.RemoveAt(0);
				return result;
			}
			return default(T);
		}
		
		public static void Enqueue<T>(this List<T> list, T item)
		{
			list.Add(item);
		}
		
		public static bool Contains<T>(this List<T> list, T element, Func<T, T, bool> equalityFunc)
		{
			for (int i = 0; i < list.Count; i++)
			{
				if (equalityFunc(list[i], element))
				{
					return true;
				}
			}
			return false;
		}

		public static bool IsValidIndex(this ICollection collection, int index)
		{
			return index >= 0 && index < collection.Count;
		}
		
		/// <summary>
		/// Steps forward with wrap-around: with three items, index 2 or any larger index gives 0.
		/// An empty collection gives -1.
		/// </summary>
		public static int GetNextIndex(this ICollection collection, int index)
		{
			if (collection.IsEmpty())
				return -1;
			return index >= collection.Count - 1 ? 0 : (index + 1);
		}
		
		/// <summary>
		/// Steps back with wrap-around: with three items, index 0 or any negative index gives 2. An
		/// empty collection gives -1.
		/// </summary>
		public static int GetPreviousIndex(this ICollection collection, int index)
		{
			if (collection.IsEmpty())
				return -1;
			return index <= 0 ? collection.Count - 1 : (index-1);
		}

		/// <summary>
		/// A null or empty input on either side gives an empty list. Items keep the order of
		/// items1, and duplicates in items1 are kept when they are present in items2.
		/// </summary>
		public static List<T> GetCommonItems<T>(ICollection<T> items1, ICollection<T> items2)
		{
			var result = new List<T>();
			if (items1 != null && !items1.IsEmpty() && items2 != null && !items2.IsEmpty())
			{
				foreach (var item in items1)
				{
					if (items2.Contains(item))
					{
						result.Add(item);
					}
				}
			}
			return result;
		}
		
		/// <summary>
		/// With no forbidden items, a copy of sourceItems is returned, and a null or empty source
		/// gives an empty list. The items that remain keep the source order.
		/// </summary>
		public static List<T> GetExceptItems<T>(ICollection<T> sourceItems, ICollection<T> forbiddenItems)
		{
			var result = new List<T>();
			if (sourceItems != null && !sourceItems.IsEmpty())
			{
				if (forbiddenItems != null && !forbiddenItems.IsEmpty())
				{
					foreach (var item in sourceItems)
					{ 
						if (!forbiddenItems.Contains(item))
						{
							result.Add(item);
						}
					}
				}
				else
				{
					result = new List<T>(sourceItems);
				}
			}
			return result;
		}
	}
}
