/*
 * Declares the managed side of a COM control library: a dual interface for calling a tree control,
 * coclass interfaces that let managed code create controls with new, and, for each control, a
 * dispatch source interface with matching delegates and an event interface. A managed caller adds
 * a delegate to an event on one of the _Event interfaces. The runtime then uses the provider type
 * named in ComEventInterface to advise a sink on the control. The control's dispatch calls arrive
 * by DispId and are passed on to the delegate. The easyAppKind enum is a COM-visible set of
 * integer constants.
 */
namespace SymbolIconLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Dual interface, so a call can go through the vtable or through IDispatch; its Guid equals
    /// the one on SymbolTreeBox, which makes it the default interface that coclass interface stands
    /// for.
    /// </summary>
    [ComImport, Guid("DE939569-AC0B-4025-9480-1913CC072C12"), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface _SymbolTreeBox
    {
        /// <summary>
        /// InternalCall means there is no managed body: the runtime forwards the call to the COM
        /// object, and late-bound callers reach it by the DispId below, so that number has to match
        /// the control.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6003002A)]
        void SetTextDevName();
    }

    /// <summary>
    /// Coclass interface: it carries the default interface's Guid, and CoClass lets a caller write
    /// new SymbolTreeBox() to create a SymbolTreeBoxClass.
    /// </summary>
    [ComImport, Guid("DE939569-AC0B-4025-9480-1913CC072C12"), CoClass(typeof(SymbolTreeBoxClass))]
    public interface SymbolTreeBox : _SymbolTreeBox, __SymbolTreeBox_Event
    {
    }

    /// <summary>
    /// Same pattern as SymbolTreeBox: new NodeListBox() creates a NodeListBoxClass, and its events
    /// are reached through __NodeListBox_Event.
    /// </summary>
    [ComImport, Guid("F532B735-D7D7-4F72-8700-7DD7A8F65F00"), CoClass(typeof(NodeListBoxClass))]
    public interface NodeListBox : _NodeListBox, __NodeListBox_Event
    {
    }

    /// <summary>
    /// InterfaceIsIDispatch marks a dispatch-only source interface: events are matched by DispId,
    /// so the DispIds here must stay as they are.
    /// </summary>
    [Guid("DA681CF7-A69B-494F-9141-373E0FE728E7"), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), ComImport]
    public interface __DataTypeTextBox
    {
        /// <summary>
        /// Takes no arguments, so a handler receives no data about the change itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(1)]
        void OnDataTypeChanged();
    }

    /// <summary>
    /// ComVisible(false) keeps the delegate out of COM, so only managed subscribers use it; its
    /// empty parameter list mirrors OnDataTypeChanged.
    /// </summary>
    [ComVisible(false)]
    public delegate void __DataTypeTextBox_OnDataTypeChangedEventHandler();

    /// <summary>
    /// Event interface of a control: whoever subscribes on the control finds through
    /// ComEventInterface the provider that advises a sink on the source interface.
    /// </summary>
    [ComEventInterface(typeof(__DataTypeTextBox), typeof(__DataTypeTextBox_EventProvider)), ComVisible(false)]
    public interface __DataTypeTextBox_Event
    {
        event __DataTypeTextBox_OnDataTypeChangedEventHandler OnDataTypeChanged;
    }

    /// <summary>
    /// Both methods pass strings as BSTR by reference with In and Out, so a value a handler assigns
    /// is marshaled back to the control after the handler returns.
    /// </summary>
    [Guid("650C99C2-B82D-4A2F-BFDE-4B2DF84069A1"), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), ComImport]
    public interface __MachineListBox
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(1)]
        void OnlstMachineClick([In, Out, MarshalAs(UnmanagedType.BStr)] ref string MachineName, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string MachineAddress);
        /// <summary>
        /// ErrNumber is also an in/out reference, so a handler may overwrite the error number as
        /// well as the two strings.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(2)]
        void OnError([In, Out, MarshalAs(UnmanagedType.BStr)] ref string ErrSource, [In, Out] ref int ErrNumber, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string ErrMessage);
    }

    [ComVisible(false)]
    public delegate void __MachineListBox_OnlstMachineClickEventHandler(ref string MachineName, ref string MachineAddress);

    /// <summary>
    /// Mirrors OnError's three ref parameters in the same order, so a handler's writes land in the
    /// sink's arguments.
    /// </summary>
    [ComVisible(false)]
    public delegate void __MachineListBox_OnErrorEventHandler(ref string ErrSource, ref int ErrNumber, ref string ErrMessage);

    [ComEventInterface(typeof(__MachineListBox), typeof(__MachineListBox_EventProvider)), ComVisible(false)]
    public interface __MachineListBox_Event
    {
        event __MachineListBox_OnlstMachineClickEventHandler OnlstMachineClick;
        event __MachineListBox_OnErrorEventHandler OnError;
    }

    /// <summary>
    /// OnError has DispId 1 and the click has DispId 2, the reverse of the numbering in
    /// __SymbolTreeBox; DispIds are scoped to each interface, not shared.
    /// </summary>
    [Guid("E25FDDDF-4B07-43B0-B9BA-ED88F84F7B70"), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), ComImport]
    public interface __NodeListBox
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(1)]
        void OnError([In, Out, MarshalAs(UnmanagedType.BStr)] ref string ErrSource, [In, Out] ref int ErrNumber, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string ErrMessage);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(2)]
        void OnlstNodeClicked();
    }

    [ComVisible(false)]
    public delegate void __NodeListBox_OnlstNodeClickedEventHandler();

    [ComVisible(false)]
    public delegate void __NodeListBox_OnErrorEventHandler(ref string ErrSource, ref int ErrNumber, ref string ErrMessage);

    [ComEventInterface(typeof(__NodeListBox), typeof(__NodeListBox_EventProvider)), ComVisible(false)]
    public interface __NodeListBox_Event
    {
        event __NodeListBox_OnErrorEventHandler OnError;
        event __NodeListBox_OnlstNodeClickedEventHandler OnlstNodeClicked;
    }

    /// <summary>
    /// ValueChanged carries no arguments, so a handler has to read the current value from the
    /// control itself.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), Guid("127EEB34-4E86-4C18-898D-FA9D7FCD2C95"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface __NumericUpDown
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(1)]
        void ValueChanged();
    }

    [ComVisible(false)]
    public delegate void __NumericUpDown_ValueChangedEventHandler();

    [ComEventInterface(typeof(__NumericUpDown), typeof(__NumericUpDown_EventProvider)), ComVisible(false)]
    public interface __NumericUpDown_Event
    {
        event __NumericUpDown_ValueChangedEventHandler ValueChanged;
    }

    /// <summary>
    /// Three events with DispIds 1 to 3; OnError shares the BSTR and int in/out signature used by
    /// the other list controls.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), Guid("965A17C4-2691-4DB3-A9F4-EFF048FFF654")]
    public interface __SymbolTreeBox
    {
        [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void AfterSymbolSelect();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(2)]
        void InputSymbolError();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(3)]
        void OnError([In, Out, MarshalAs(UnmanagedType.BStr)] ref string ErrSource, [In, Out] ref int ErrNumber, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string ErrMessage);
    }

    [ComVisible(false)]
    public delegate void __SymbolTreeBox_AfterSymbolSelectEventHandler();

    [ComVisible(false)]
    public delegate void __SymbolTreeBox_InputSymbolErrorEventHandler();

    [ComVisible(false)]
    public delegate void __SymbolTreeBox_OnErrorEventHandler(ref string ErrSource, ref int ErrNumber, ref string ErrMessage);

    [ComEventInterface(typeof(__SymbolTreeBox), typeof(__SymbolTreeBox_EventProvider)), ComVisible(false)]
    public interface __SymbolTreeBox_Event
    {
        event __SymbolTreeBox_AfterSymbolSelectEventHandler AfterSymbolSelect;
        event __SymbolTreeBox_InputSymbolErrorEventHandler InputSymbolError;
        event __SymbolTreeBox_OnErrorEventHandler OnError;
    }

    /// <summary>
    /// Members are listed out of numeric order; the explicit numbers, not the order, define each
    /// member, so reordering is harmless but changing a value alters what crosses to COM.
    /// </summary>
    [Guid("978F5046-0E67-4ECB-8E90-54684B5871F2")]
    public enum easyAppKind
    {
        easyBCDDWord = 0x9,
        easyBCDWord = 5,
        easyBit = 1,
        /// <summary>
        /// easyBOOL is 0x201, which is 513, that is 0x200 above easyBit's value of 1.
        /// </summary>
        easyBOOL = 0x201,
        easyFloat = 10,
        easyHexDWord = 8,
        easyHexWord = 4,
        /// <summary>
        /// easygroup (32768) and easySymbolSheet (36864) sit far above the other members, which run
        /// from 0 to 12 apart from easyBOOL at 513.
        /// </summary>
        easygroup = 0x8000,
        /// <summary>
        /// easyNULL is 0, which is the value an unassigned easyAppKind field holds by default.
        /// </summary>
        easyNULL = 0,
        easyReal = 11,
        easySignedDWord = 6,
        easySignedWord = 2,
        easyStr = 12,
        easySymbolSheet = 0x9000,
        easyUnsignedDWord = 7,
        easyUnsignedWord = 3
    }
}
