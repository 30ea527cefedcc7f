using System;
using System.Runtime.InteropServices;

namespace CalraLor
{
	/// <summary>
	/// CoClass lets callers write `new ExifControl()`, which creates ExifControlClass through COM.
	/// </summary>
	[ComImport, Guid("FF566DCB-17AE-45EE-BC90-5179F18308B2"), CoClass(typeof(ExifControlClass))]
	public interface ExifControl : IExifControl, _IExifControlEvents_Event
	{
	}

	/// <summary>
	/// The control's source interface; its Guid is the one _IExifControlEvents_EventProvider.Init
	/// builds from bytes.
	/// </summary>
	[ComImport, Guid("CFCADEC5-886A-4E75-9354-DCB778C5BEC7"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
	public interface _IExifControlEvents
	{
	}

	[ComEventInterface(typeof(_IExifControlEvents), typeof(_IExifControlEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
	public interface _IExifControlEvents_Event
	{
	}

	sealed internal partial class _IExifControlEvents_EventProvider
	{
		public void Finalize()
		{
			if (this.m_ConnectionPoint != null)
			{
				foreach (_IExifControlEvents_SinkHelper sinkHelper in this.m_aEventSinkHelpers)
				{
					this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
				}
			}
		}
	}
}
