/*
 * Declares managed bindings for a COM control that reads, parses and writes EXIF and IPTC image
 * metadata. ExifControlClass and IExifControl have no managed bodies; the runtime forwards each
 * call to the COM object, matching members by DispId. _IExifControlEvents_EventProvider wraps a
 * connection point container, and Init must run before its connection point or sink list is
 * usable. Sink helpers carry a cookie value alongside the provider.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CalraLor
{
	/// <summary>
	/// Hidden from type library browsers, and ClassInterfaceType.None exposes only the implemented
	/// event interface to COM, not a generated class interface.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class _IExifControlEvents_SinkHelper : _IExifControlEvents
	{
		/// <summary>
		/// Set to zero by the constructor, and nothing in this file assigns it another value.
		/// </summary>
		public int m_dwCookie;
		internal _IExifControlEvents_SinkHelper()
		{
			this.m_dwCookie = 0;
		}
	}

	sealed internal partial class _IExifControlEvents_EventProvider : _IExifControlEvents_Event, IDisposable
	{
		/// <summary>
		/// The constructor does not call this, so m_ConnectionPoint and m_aEventSinkHelpers stay
		/// null until Init runs.
		/// </summary>
		private void Init()
		{
			// These 16 bytes form the interface ID that is looked up on the container.
			Guid IID_IExifControlEvents = new Guid(new byte[]
			{
				197, 222, 202, 207, 106, 136, 117, 78, 
				147, 84, 220, 183, 120, 197, 190, 199
			});
			// If the container does not expose this interface, the COM call fails and interop
			// raises a COMException instead of returning a null connection point.
			this.m_ConnectionPointContainer.FindConnectionPoint(ref IID_IExifControlEvents, out this.m_ConnectionPoint);
			this.m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;

		System.Collections.ArrayList m_aEventSinkHelpers;

		System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// The cast throws InvalidCastException when the object does not implement
		/// IConnectionPointContainer, so callers must pass the control instance itself.
		/// </summary>
		public _IExifControlEvents_EventProvider(object container)
		{
			this.m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container;
		}

		/// <summary>
		/// Runs the Finalize cleanup directly, then suppresses finalization so the garbage
		/// collector does not run it a second time.
		/// </summary>
		public void Dispose()
		{
			this.Finalize();
			GC.SuppressFinalize(this);
		}
	}
	/// <summary>
	/// ComImport with this GUID makes `new` create the registered COM class, and the double NUL
	/// ends the list of source interface names.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("CalraLor._IExifControlEvents\0\0"), Guid("58A246F0-C455-4416-8557-14B44257BAC3"), TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl), ComImport]
	public class ExifControlClass : IExifControl, ExifControl, _IExifControlEvents_Event
	{
		/// <summary>
		/// Struct on an object return marshals a VARIANT, so callers must check the runtime type of
		/// the result.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Struct)]
		[MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
		public virtual extern object GetAllExifData();

		[DispId(8)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void WriteExifInfo([In][MarshalAs(UnmanagedType.BStr)] string FileName);

		[DispId(9)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetParam([In][MarshalAs(UnmanagedType.BStr)] string Name, [In][MarshalAs(UnmanagedType.BStr)] string Value);

		[return: MarshalAs(UnmanagedType.Struct)]
		[MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
		public virtual extern object ReadExifInfo([In][MarshalAs(UnmanagedType.BStr)] string FileName);

		[return: MarshalAs(UnmanagedType.Struct)]
		[DispId(11)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern object ParseText([In][MarshalAs(UnmanagedType.BStr)] string TheText);

		/// <summary>
		/// Unlike the other string arguments, Name carries no explicit [In], but strings marshal in
		/// only by default.
		/// </summary>
		[DispId(12)]
		[return: MarshalAs(UnmanagedType.Struct)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern object GetParam([MarshalAs(UnmanagedType.BStr)] string Name);

		[DispId(13)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ClearExif();

		[MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
		public virtual extern void ClearIptc();

		[return: MarshalAs(UnmanagedType.Struct)]
		[MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
		public virtual extern object WriteMetaDataToImage([In][MarshalAs(UnmanagedType.BStr)] string FileName);

		[return: MarshalAs(UnmanagedType.Struct)]
		[MethodImpl(MethodImplOptions.InternalCall), DispId(16)]
		public virtual extern object WriteExifToImage([In][MarshalAs(UnmanagedType.BStr)] string FileName);

		[DispId(17)]
		[return: MarshalAs(UnmanagedType.Struct)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern object WriteIptcToImage([In][MarshalAs(UnmanagedType.BStr)] string FileName);
	}

	/// <summary>
	/// For a ComImport interface, declaration order fixes the vtable slots, so reordering,
	/// inserting or removing members breaks early-bound calls even when DispIds still match.
	/// </summary>
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), Guid("FF566DCB-17AE-45EE-BC90-5179F18308B2")]
	public interface IExifControl
	{
		[DispId(4)]
		[return: MarshalAs(UnmanagedType.Struct)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		object GetAllExifData();

		[DispId(8)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void WriteExifInfo([In][MarshalAs(UnmanagedType.BStr)] string FileName);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
		void SetParam([In][MarshalAs(UnmanagedType.BStr)] string Name, [MarshalAs(UnmanagedType.BStr), In] string Value);

		[return: MarshalAs(UnmanagedType.Struct)]
		[MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
		object ReadExifInfo([In][MarshalAs(UnmanagedType.BStr)] string FileName);

		[DispId(11)]
		[return: MarshalAs(UnmanagedType.Struct)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		object ParseText([MarshalAs(UnmanagedType.BStr), In] string TheText);

		[return: MarshalAs(UnmanagedType.Struct)]
		[MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
		object GetParam([MarshalAs(UnmanagedType.BStr)] string Name);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
		void ClearExif();

		[MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
		void ClearIptc();

		[DispId(15)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object WriteMetaDataToImage([In][MarshalAs(UnmanagedType.BStr)] string FileName);

		[return: MarshalAs(UnmanagedType.Struct)]
		[MethodImpl(MethodImplOptions.InternalCall), DispId(16)]
		object WriteExifToImage([MarshalAs(UnmanagedType.BStr), In] string FileName);

		/// <summary>
		/// Takes the file path as a BSTR and returns a VARIANT, like the other Write methods except
		/// WriteExifInfo, which returns nothing.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(17)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object WriteIptcToImage([In][MarshalAs(UnmanagedType.BStr)] string FileName);
	}
}
