/*
 * Declares the managed interop surface for a COM control whose dispatch members are a string
 * StartingPoint, an int ParentWndHandle and a GetFolderPath method returning a string. The
 * FolderPicker interface carries a CoClassAttribute, so `new FolderPicker()` in C# creates a
 * FolderPickerClass instance. Member calls are bound through the _DFolderPicker dispatch interface
 * by DispIds 1 to 3, which the class repeats. The event side is wired through
 * _DFolderPickerEvents_Event, whose attribute names the provider that finds the COM object's
 * connection point for _DFolderPickerEvents and keeps sink helpers there.
 */
namespace FOLDERPICKERLib {

    /// <summary>
    /// ClassInterfaceType.None keeps COM from generating a class interface, so this sink exposes
    /// only the event interface it implements.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    internal sealed class _DFolderPickerEvents_SinkHelper : _DFolderPickerEvents {
        /// <summary>
        /// Holds the cookie that an Advise call on a connection point returns, which identifies
        /// this sink for a later Unadvise; 0 marks a sink that has not been advised.
        /// </summary>
        public int m_dwCookie;

        internal _DFolderPickerEvents_SinkHelper() {
            m_dwCookie = 0;
        }
    }
    
    /// <summary>
    /// Links managed event subscribers to the COM object's connection point for
    /// _DFolderPickerEvents, keeping the container, the found connection point and the sink helpers
    /// together.
    /// </summary>
    internal sealed class _DFolderPickerEvents_EventProvider : _DFolderPickerEvents_Event, System.IDisposable {
        
        /// <summary>
        /// Set only by the constructor, so it is in place before Init reads it.
        /// </summary>
        private System.Runtime.InteropServices.UCOMIConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// Holds _DFolderPickerEvents_SinkHelper instances, each with its own cookie.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// Filled by Init from the container lookup; it stays null until Init has run.
        /// </summary>
        private System.Runtime.InteropServices.UCOMIConnectionPoint m_ConnectionPoint;

        private void Init() {
            // Starts as null so the local has a value before the out call fills it.
            System.Runtime.InteropServices.UCOMIConnectionPoint connectionPoint = null;
            // Reads the IID from the GuidAttribute on _DFolderPickerEvents, so the lookup targets
            // that exact event interface.
            System.Guid eventInterfaceId = typeof(_DFolderPickerEvents).GUID;
            // Looks up the connection point for the event interface; sinks are attached through
            // it.
            m_ConnectionPointContainer.FindConnectionPoint(ref eventInterfaceId, out connectionPoint);
            m_ConnectionPoint = connectionPoint;
            // This list is created only here, so it stays null until Init runs.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        /// The cast runs at construction, so a container without connection points throws
        /// InvalidCastException here rather than later.
        /// </summary>
        public _DFolderPickerEvents_EventProvider(object container) {
            m_ConnectionPointContainer = ((System.Runtime.InteropServices.UCOMIConnectionPointContainer)(container));
        }

        /// <summary>
        /// Only tells the garbage collector not to run a finalizer for this instance; the fields
        /// keep their values.
        /// </summary>
        public void Dispose() {
            System.GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// The source interface list is null-separated and ends with a double null.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("0D163207-AF65-46E0-956B-5A7F0416F4EE")]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("FOLDERPICKERLib._DFolderPickerEvents\0\0")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate | System.Runtime.InteropServices.TypeLibTypeFlags.FControl)]
    public class FolderPickerClass : _DFolderPicker, FolderPicker, _DFolderPickerEvents_Event {

        /// <summary>
        /// DispId 1 must match _DFolderPicker.StartingPoint, because dispatch calls find the member
        /// by this number.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern string StartingPoint {
            // The extern accessors have no managed body; the runtime supplies one that forwards to
            // the COM object, and the value crosses as a BSTR in both directions.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// DispId 2 must match the interface; the value crosses as a plain 32-bit int with no
        /// marshaling attribute.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern int ParentWndHandle {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// The body comes from the COM runtime, and the returned BSTR is marshaled to a managed
        /// string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetFolderPath();
    }

    /// <summary>
    /// This is a dispatch-only interface, so calls bind by DispId; DispId 3 must match
    /// FolderPickerClass.GetFolderPath.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("601E03EA-DA93-43F1-8CC4-AEC1D25A2FF3")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface _DFolderPicker {

        /// <summary>
        /// DispId 1 here and on FolderPickerClass.StartingPoint must agree, or dispatch calls reach
        /// a different member.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        string StartingPoint {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// DispId 2 pairs with FolderPickerClass.ParentWndHandle; the int is passed by value with
        /// no conversion.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        int ParentWndHandle {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// PreserveSig together with InternalCall keeps the declared signature, so the BSTR result
        /// maps directly to the returned string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetFolderPath();
    }

    /// <summary>
    /// The control's event dispinterface. It declares no events.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("DF348B61-D708-4551-BB7B-8C827B2DDE0F")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface _DFolderPickerEvents {
    }

    /// <summary>
    /// Maps the event dispinterface to the provider type; when a handler is attached, the runtime
    /// creates that provider and passes it the COM object. With no events declared, the interface
    /// adds no members to FolderPicker.
    /// </summary>
    [System.Runtime.InteropServices.ComEventInterfaceAttribute(typeof(_DFolderPickerEvents), typeof(_DFolderPickerEvents_EventProvider))]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public interface _DFolderPickerEvents_Event {
    }

    /// <summary>
    /// Shares its GUID with _DFolderPicker, so it names the same COM interface and also mixes in
    /// the event interface for the coclass.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("601E03EA-DA93-43F1-8CC4-AEC1D25A2FF3")]
    [System.Runtime.InteropServices.CoClassAttribute(typeof(FolderPickerClass))]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface FolderPicker : _DFolderPicker, _DFolderPickerEvents_Event {
    }
}
