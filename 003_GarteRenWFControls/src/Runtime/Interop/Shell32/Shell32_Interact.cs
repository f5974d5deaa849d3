/*
 * Declares two COM interfaces that let managed code read and write a shell shortcut's path,
 * description, working folder, arguments, hotkey, show command and icon, and then resolve and save
 * it. Both are ComImport declarations with no managed bodies, so each call goes through the
 * runtime's COM interop to the object behind the interface, and strings cross as BSTRs. The second
 * interface repeats every base member in the same order and adds a read-only Target. Member order
 * follows the COM layout, so reordering or removing members sends later calls to the wrong slots.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using GarteRen.WF.Runtime.Interop.Shell32;
namespace GarteRen.WF.Controls.Runtime.Interop.Shell32
{
	/// <summary>
	/// Usable only by casting a COM object that implements this GUID, since a ComImport interface
	/// cannot be implemented or created in managed code.
	/// </summary>
	[ComImport, TypeLibType(4176)]
	[Guid("88A05C00-F000-11CE-8350-444553540000")]
	internal interface IShellLinkDual
	{
		/// <summary>
		/// Each accessor repeats the property's DispId, so late-bound callers reach the same member
		/// as direct calls, and the setter converts the managed string into a BSTR.
		/// </summary>
		[DispId(1610743808)]
		string Path
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(1610743808)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(1610743808)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(1610743810)]
		string Description
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(1610743810)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(1610743810)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(1610743812)]
		string WorkingDirectory
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(1610743812)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(1610743812)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(1610743814)]
		string Arguments
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(1610743814)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(1610743814)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// Hotkey and ShowCommand pass plain ints with no marshaling attribute, so the value
		/// crosses unchanged and its meaning is left to the COM object.
		/// </summary>
		[DispId(1610743816)]
		int Hotkey
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(1610743816)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(1610743816)]
			[param: In]
			set;
		}

		[DispId(1610743818)]
		int ShowCommand
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(1610743818)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(1610743818)]
			[param: In]
			set;
		}

		/// <summary>
		/// The fFlags value is handed to the COM object as is, with no checking on the managed
		/// side.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(1610743820)]
		void Resolve([In] int fFlags);

		/// <summary>
		/// Returns the icon file through pbs and an int as the result, which are the same two
		/// values that SetIconLocation takes as arguments.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(1610743821)]
		int GetIconLocation([MarshalAs(UnmanagedType.BStr)] out string pbs);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(1610743822)]
		void SetIconLocation([In, MarshalAs(UnmanagedType.BStr)] string bs, [In] int iIcon);

		/// <summary>
		/// vWhere is marshaled as a VARIANT, and because of Optional, C# callers may omit it and
		/// the runtime then passes a missing value.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(1610743823)]
		void Save([In, Optional, MarshalAs(UnmanagedType.Struct)] object vWhere);

	}
	/// <summary>
	/// Each base member is redeclared with new because a ComImport interface does not take its
	/// base's slots, and leaving them out would move Target onto the first base slot.
	/// </summary>
	[ComImport, TypeLibType(4176)]
	[Guid("317EE249-F12E-11D2-B1E4-00C04F8EEB3E")]
	internal interface IShellLinkDual2 : IShellLinkDual
	{
		[DispId(1610743808)]
		new string Path
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(1610743808)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(1610743808)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(1610743810)]
		new string Description
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(1610743810)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(1610743810)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}
		
		[DispId(1610743812)]
		new string WorkingDirectory
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(1610743812)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(1610743812)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(1610743814)]
		new string Arguments
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(1610743814)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(1610743814)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(1610743816)]
		new int Hotkey
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(1610743816)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(1610743816)]
			[param: In]
			set;
		}

		[DispId(1610743818)]
		new int ShowCommand
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(1610743818)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(1610743818)]
			[param: In]
			set;
		}

		[MethodImpl(MethodImplOptions.InternalCall), DispId(1610743820)]
		new void Resolve([In] int fFlags);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(1610743821)]
		new int GetIconLocation([MarshalAs(UnmanagedType.BStr)] out string pbs);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(1610743822)]
		new void SetIconLocation([In, MarshalAs(UnmanagedType.BStr)] string bs, [In] int iIcon);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(1610743823)]
		new void Save([In, Optional, MarshalAs(UnmanagedType.Struct)] object vWhere);

		/// <summary>
		/// Getter only, and the result is marshaled as an interface pointer to FolderItem.
		/// </summary>
		[DispId(1610809344)]
		FolderItem Target
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(1610809344)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

	}
}
