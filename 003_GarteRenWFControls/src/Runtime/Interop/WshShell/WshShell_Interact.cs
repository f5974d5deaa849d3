/*
 * Declares two scripting-host COM interfaces: a read-only collection indexed by a VARIANT, and an
 * environment table indexed by name that can also be written and have entries removed. Both turn
 * their COM enumerator into a managed IEnumerator for foreach, and both offer the count as a Count
 * method and a length property.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.CustomMarshalers;
namespace GarteRen.WF.Controls.Runtime.Interop.WshShell
{
	[ComImport, TypeLibType(4160)]
	[Guid("F935DC27-1CF0-11D0-ADB9-00C04FD58A0B")]
	[DefaultMember("Item")]
	public interface IWshCollection : IEnumerable
	{
		/// <summary>
		/// Index goes by reference as a VARIANT, so callers pass a boxed number or string held in a
		/// variable, and DefaultMember makes Item the default for late-bound callers.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object Item([In, MarshalAs(UnmanagedType.Struct)] ref object Index);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
		int Count();


		[DispId(2)]
		int length
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
			get;
		}

		/// <summary>
		/// Redeclared with new so that EnumeratorToEnumVariantMarshaler wraps the returned COM
		/// enumerator as an IEnumerator.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(EnumeratorToEnumVariantMarshaler))]
		new IEnumerator GetEnumerator();

	}
	[ComImport, TypeLibType(4160)]
	[Guid("F935DC29-1CF0-11D0-ADB9-00C04FD58A0B")]
	public interface IWshEnvironment : IEnumerable
	{
		/// <summary>
		/// Reading or assigning through the indexer passes both the name and the value as BSTRs.
		/// </summary>
		[DispId(0)]
		 string this[string Name]
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(0)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(0)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
		int Count();

		[DispId(2)]
		int length
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
			get;
		}

		[MethodImpl(MethodImplOptions.InternalCall), DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef =typeof(EnumeratorToEnumVariantMarshaler))]
		new IEnumerator GetEnumerator();

		[MethodImpl(MethodImplOptions.InternalCall), DispId(1001)]
		void Remove([In] [MarshalAs(UnmanagedType.BStr)] string Name);

	}
}
