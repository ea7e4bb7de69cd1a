using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;

namespace DALVOVIK.Utility
{
    /// <summary>
    /// Class for performing memory option
    /// </summary>
    public static unsafe class UnsafeMemory
    {
		/// <summary>
		/// Allocates memory based on C scan size for obtaining C scan
		/// </summary>
		/// <param name="width">The number of C scan x-array which is widthIndex + 1</param>
		/// <param name="height">The number of C scan y-array which is heightIndex + 1</param>
		/// <param name="depth">The number of C scan z-array which is depthIndex + 1</param>
		/// <returns>address</returns>
		[DllImport("CScanPreProcess.dll", EntryPoint = "allocate_cscan_memory", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
		private static extern float* _allocateCScanMemory(int width, int height, int depth);
		/// <summary>
		/// Free memory with given address
		/// </summary>
		/// <param name="memoryBlock">The address to be freed.</param>
		[DllImport("CScanPreProcess.dll", EntryPoint = "free_memory", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
		private static extern void _freeMemory(void* memoryBlock);

        /// <summary>
        /// The buffer comes from the native library and must be released with Free below, not with
        /// Memory.Free.
        /// </summary>
        public static float* AllocateCScanMemory(int width, int height, int depth)
        {
			PerformanceCounter ramCounter = new PerformanceCounter("Memory", "% Committed Bytes in Use");

			return _allocateCScanMemory(width, height, depth);
		}
        public static void Free(IntPtr ptr)
        {
			PerformanceCounter ramCounter = new PerformanceCounter("Memory", "% Committed Bytes in Use");

			_freeMemory(ptr.ToPointer());
			// Only the local copy is cleared; the caller's pointer still holds the freed address.
			ptr = IntPtr.Zero;
        }
		public static void Copy(float* src, float[] dst, int count)
		{
			// count is a byte count, not a float count: 100 floats need count 400.
			Memory.Copy(new IntPtr((void*)src), dst, 0, count);
		}
	}



	/// <summary>
	/// Class for performing memory operations.
	/// </summary>
	public static partial class Memory
	{
		#region Native Methods
        [DllImport("kernel32.dll", EntryPoint = "RtlMoveMemory")]
		private static extern void CopyMemory(
			IntPtr dest,
            IntPtr src,
			uint count);

		[DllImport("kernel32.dll", EntryPoint = "RtlZeroMemory")]
		private static extern void RtlZeroMemory(
			IntPtr dst,
			int length);

		[DllImport("kernel32.dll", EntryPoint = "SetProcessWorkingSetSize")]
		private static extern int SetProcessWorkingSetSize(
			IntPtr process,
			int minSize,
			int maxSize);
		#endregion

		#region Public Methods
		/// <summary>
		/// Allocates memory based on the specified length.
		/// </summary>
		/// <param name="size">The amount of memory to allocate.</param>
		/// <returns>The address to the allocated memory.</returns>
		public static IntPtr Allocate(int size)
        {
			return Marshal.AllocHGlobal(size);
        }

		/// <summary>
		/// Frees memory at the specified address.
		/// </summary>
		/// <param name="memory">The pointer.</param>
		public static void Free(ref IntPtr memory)
		{
            if (memory == IntPtr.Zero)
                return;

			Marshal.FreeHGlobal(memory);
			memory = IntPtr.Zero;
		}
		public static void Free(IntPtr memory)
		{
            if (memory == IntPtr.Zero)
                return;

			Marshal.FreeHGlobal(memory);
			memory = IntPtr.Zero;
		}


		public static int GetDataTypeSize(Type type)
		{
			return Marshal.SizeOf(type);
		}
		/// <summary>
		/// Gets the address to the object with an optional offset.
		/// </summary>
		/// <param name="memory">The pointer.</param>
		/// <param name="offset">The memory offset to add to the address.</param>
		/// <returns>The address to the specified object.</returns>
		public static IntPtr GetAddress(IntPtr memory, int offset = 0)
		{
			// The offset is in bytes and the address is widened to 64 bits, so the same sum works
			// in 32- and 64-bit processes.
			return new IntPtr(memory.ToInt64() + offset);
		}

		/// <summary>
		/// Gets the address of the specified object.
		/// </summary>
		/// <typeparam name="T">The type of the object.</typeparam>
		/// <param name="value">The object.</param>
		/// <returns>The address to the specified object.</returns>
		public static IntPtr GetAddress<T>(T[] value)
		{
			return GetAddress(value, 0);
		}

		/// <summary>Address of the array's first element plus offset bytes (the array must not move meanwhile).</summary>
		public static IntPtr GetAddress<T>(T[] value, int offset)
		{
			return GetAddress(Marshal.UnsafeAddrOfPinnedArrayElement(value, 0), offset);
		}

		/// <summary>
		/// The parameter order is source first, which is the reverse of CopyMemory; count is in
		/// bytes and no bounds are checked.
		/// </summary>
		public static void Copy(IntPtr src, IntPtr desc, int count)
		{
			CopyMemory(desc, src, (uint)count);
		}

		public static void Copy<T>(T[] src, IntPtr dest)
		{
			if (src == null || src.Length == 0)
				return;

			// Byte length is elements times marshalled element size, e.g. 10 floats give 10 * 4 =
			// 40 bytes.
			Copy(GetAddress(src), dest, src.Length * _sizeof(src[0]));
		}
		public static void Copy<T>(T[] src, IntPtr dest, int offset, int count)
		{
			// offset and count are bytes; offset moves the destination, while the source always
			// starts at element 0.
			CopyMemory(GetAddress(dest, offset), GetAddress(src), (uint)count);
		}

		public static void Copy<T>(IntPtr src, T[] dest)
		{
			// An empty array copies nothing, and reading dest[0] for the size would otherwise
			// throw.
			int byteCount = dest.Length == 0 ? 0 : dest.Length * _sizeof(dest[0]);
			CopyMemory(GetAddress(dest), src, (uint)byteCount);
		}
		public static void Copy<T>(IntPtr src, T[] dest, int offset, int count)
		{
			// offset is applied to the managed destination, not to the source address.
			CopyMemory(GetAddress(dest, offset), src, (uint)count);
		}

		public static T[] Copy<T>(T[] array)
		{
			if (array == null)
				return null;

			// This is a shallow copy: reference elements are shared with the source array.
			T[] ret = new T[array.Length];
			for (int i = 0; i < array.Length; i++)
				ret[i] = array[i];
			return ret;
		}

		public static void Copy(float[] src, byte[] desc)
        {
			// count is the byte array's length, so the float source must hold at least desc.Length
			// / 4 floats.
			Copy(src, GetAddress(desc), 0, desc.Length);
		}
		public static void Copy(byte[] srcData, byte[] destData)
		{
			Copy(srcData, destData, 0);
		}
		/// <summary>
		/// Returns the offset just past the copied bytes, so calls can be chained to pack several
		/// arrays one after another.
		/// </summary>
		public static int Copy(byte[] srcData, byte[] destData, int destOffset)
		{
			Buffer.BlockCopy(srcData, 0, destData, destOffset, srcData.Length);
			destOffset += srcData.Length;

			return destOffset;
		}

		public static void Copy(byte[] src, int srcOffset, byte[] desc, int descOffset, int count)
		{
			// Both offsets are in bytes, even when the source is a float array.
			CopyMemory(GetAddress(desc, descOffset), GetAddress(src, srcOffset), (uint)count);
		}
		public static void Copy(float[] src, int srcOffset, byte[] desc, int descOffset, int count)
		{
			CopyMemory(GetAddress(desc, descOffset), GetAddress(src, srcOffset), (uint)count);
		}




		public static object Clone(object obj)
		{
			return Clone(obj, new Dictionary<object, object>(new ReferenceComparer()));
		}

		private static object Clone(object obj, Dictionary<object, object> visited)
        {
            if (obj == null)
                return null;
			object existing;
			if (visited.TryGetValue(obj, out existing))
				return existing;
			var t = obj.GetType();

			// Value type or simple type.
			if (t.IsValueType || t == typeof(string))
			{
				return obj;
			}
			// Array
			if (t.IsArray)
			{
				// The element type is taken from the array type itself.
				Type et = t.GetElementType();
				Array a = obj as Array;
				Array subArray = Array.CreateInstance(et, a.Length);
				visited[obj] = subArray;
				for (int i = 0; i < a.Length; i++)
				{
					// Get the deep clone of the element in the original array and assign the
					// clone to the new array.
					subArray.SetValue(Clone(a.GetValue(i), visited), i);
				}
				return Convert.ChangeType(subArray, obj.GetType());
			}
			// General object.
			if (t.IsClass)
			{
				// Create a new object of the current type; we will fill it soon.
				object copiedObject;
				// Compares with the runtime type of Type itself, which has no public parameterless
				// constructor.
				if (t == typeof(Type).GetType())
				{
					copiedObject = System.Runtime.Serialization.FormatterServices.GetUninitializedObject(t);
				}
				else
				{
					// Needs a parameterless constructor; otherwise the call throws.
					copiedObject = Activator.CreateInstance(t);
				}
				visited[obj] = copiedObject;
				// Get the list of member fields of the current type. We will iterate over this list
				// and copy the fields one by one.
				var fields = t.GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
				foreach (var field in fields)
				{
					// Get the field value in the current object instance.
					var fieldValue = field.GetValue(obj);
					// If not null then recursively invoke this function to get the deep clone
					// of the field.
					if (fieldValue != null)
						field.SetValue(copiedObject, Clone(fieldValue, visited));
				}
				// Return the fully cloned object.
				return copiedObject;
			}
			throw new ArgumentException("Unknown type");
		}

		public static void Clear<T>(T[] data)
		{
			if (data != null )
				Array.Clear(data,0,data.Length);
		}
		public static void WriteToFile(IntPtr address, int size, string path)
		{
			var buffer = new byte[size];
			// Copies exactly size bytes from native memory before anything is written to disk.
			Marshal.Copy(address, buffer, 0, size);

			// FileMode.Create overwrites an existing file at the path.
			var stream = new System.IO.FileStream(path, System.IO.FileMode.Create);
			foreach (var val in buffer)
			{
				stream.WriteByte(val);
			}
			stream.Flush();
			stream.Close();
		}

		public static void Clear(IntPtr data, int length)
		{
			if (data == IntPtr.Zero)
				return;

			RtlZeroMemory(data, length);
		}
		
		/// <summary>
		/// Collects this instance.
		/// </summary>
		public static void Collect()
		{
			GC.Collect();

			// Finalizers can free further objects, so the wait must come after the first
			// collection.
			GC.WaitForPendingFinalizers();

			if (Environment.OSVersion.Platform == PlatformID.Win32NT)
			{
				// Trimming the working set to its minimum pages memory out without freeing it.
				SetProcessWorkingSetSize(
					Process.GetCurrentProcess().Handle,
					1,
					1);
			}
		}
		#endregion

		public static void CopyClass<T>(T copyFrom, T copyTo)
		{
			if (copyFrom == null || copyTo == null)
			{
				throw new Exception("Must not specify null parameters");
			}
			// Only properties that are both readable and writable are copied; fields are skipped,
			// and reference values are shared, not cloned.
			var properties = copyFrom.GetType().GetProperties().Where(prop => prop.CanRead && prop.CanWrite);
			foreach (var prop in properties)
			{
				var value = prop.GetValue(copyFrom);
				prop.SetValue(copyTo, value);
			}
		}

		public static void CopyClass<T>(T copyFrom, T copyTo, bool copyChildren)
		{
			if (copyFrom == null || copyTo == null)
			{
				throw new Exception("Must not specify null parameters");
			}

			var properties = copyFrom.GetType().GetProperties().Where(prop => prop.CanRead && prop.CanWrite);
			foreach (var prop in properties)
			{
				// With copyChildren false, class-typed properties keep whatever value the target
				// already has.
				if (prop.PropertyType.IsClass && (prop.PropertyType != typeof(string)))
				{
					if (copyChildren)
					{
						// Each child needs a parameterless constructor, and a null source child
						// is copied as null.
						var originalValueThingy = prop.GetValue(copyFrom);
						if (originalValueThingy == null)
						{
							prop.SetValue(copyTo, null);
							continue;
						}
						var destinationChild = Activator.CreateInstance(prop.PropertyType);

						CopyClass(originalValueThingy, destinationChild, copyChildren);

						prop.SetValue(copyTo, destinationChild);
					}
				}
				else
				{
					var value = prop.GetValue(copyFrom);
					prop.SetValue(copyTo, value);
				}
			}
		}


		public static void CopyFuncUnitTest(int arrayLenght)
		{			
			byte[] byteArray = new byte[arrayLenght];
			float[] floatArray = new float[arrayLenght];
			double[] doubleArray = new double[arrayLenght];
			int[] intArray = new int[arrayLenght];
			ushort[] ushortArray = new ushort[arrayLenght];

			for (int i = 0; i < arrayLenght; ++i)
			{
				byteArray[i] = (byte)i;
				floatArray[i] = i * 2f;
				doubleArray[i] = i / 2d;
				intArray[i] = i * 6;
				ushortArray[i] = (ushort)(i / 3);
			}

			Console.WriteLine("[Byte]");
			_testArrayCopy(byteArray);

			Console.WriteLine("[Float]");
			_testArrayCopy(floatArray);

			Console.WriteLine("[double]");
			_testArrayCopy(doubleArray);


			Console.WriteLine("[int]");
			_testArrayCopy(intArray);

			Console.WriteLine("[ushort]");
			_testArrayCopy(ushortArray);
		}
		private static void _testArrayCopy<T>(T[] originalArray)
		{

			T[] newArray = new T[originalArray.Length];
			Copy(originalArray, GetAddress(newArray));
			Console.WriteLine($"Case1:{(originalArray.SequenceEqual(newArray) ? "Pass" : "Fail")}");


			newArray = new T[originalArray.Length];
			// Cases 2 to 4 pass a byte length, not an element count.
			Copy(originalArray, GetAddress(newArray), 0, originalArray.Length * _sizeof(originalArray[0]));
			Console.WriteLine($"Case2:{(originalArray.SequenceEqual(newArray) ? "Pass" : "Fail")}");

			newArray = new T[originalArray.Length];
			Copy(GetAddress(originalArray), newArray, 0, originalArray.Length * _sizeof(originalArray[0]));
			Console.WriteLine($"Case3:{(originalArray.SequenceEqual(newArray) ? "Pass" : "Fail")}");

			newArray = new T[originalArray.Length];
			Copy(GetAddress(originalArray), GetAddress(newArray), originalArray.Length * _sizeof(originalArray[0]));
			Console.WriteLine($"Case4:{(originalArray.SequenceEqual(newArray) ? "Pass" : "Fail")}");
		}


		private sealed class ReferenceComparer : IEqualityComparer<object>
		{
			bool IEqualityComparer<object>.Equals(object x, object y)
			{
				return ReferenceEquals(x, y);
			}
			int IEqualityComparer<object>.GetHashCode(object obj)
			{
				return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(obj);
			}
		}

		private static int _sizeof<T>(T arr)
		{
			return Marshal.SizeOf(arr);
		}
	}




}
