/*
 * Declares embedded COM interop types for a device-communication library: one interface and a set
 * of event delegates. The interface exposes connection settings (CommName, BaudRate, Port, Host,
 * Mode), a device list keyed by MacId strings, and bool-returning operations such as Write, Read,
 * UpDate, SyncDateTime and ClearPLU. Each upload kind has three delegate shapes: progress (Max,
 * Value, MacId), complete (MacId plus the bool t) and error (MacId, ErrId, ErrMessage). All
 * cross-boundary strings use BSTR marshalling, and every type's identity rests on its GUID and
 * type-name strings, not on its C# shape.
 */
namespace velrilia
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// TypeIdentifier with the library GUID and full type name lets this embedded delegate stand in
    /// for the library's own type; changing either string breaks the match at run time.
    /// </summary>
    [TypeIdentifier("dde16172-ddaf-489b-8006-26665ffbb767", "velrilia.ITDepartmentEvents_OnProgressEventHandler")]
    public delegate void ITDepartmentEvents_OnProgressEventHandler([In] int Max, [In] int Value, [In, MarshalAs(UnmanagedType.BStr)] string MacId);

    /// <summary>
    /// [In] on every parameter means values flow only from the library into the handler, and the
    /// void return sends nothing back.
    /// </summary>
    [TypeIdentifier("dde16172-ddaf-489b-8006-26665ffbb767", "velrilia.ITDiscountEvents_OnProgressEventHandler")]
    public delegate void ITDiscountEvents_OnProgressEventHandler([In] int Max, [In] int Value, [In, MarshalAs(UnmanagedType.BStr)] string MacId);

    /// <summary>
    /// Every delegate here shares one library GUID, which differs from the Guid on ITInterfaceBase;
    /// the two identify different things and must not be swapped.
    /// </summary>
    [TypeIdentifier("dde16172-ddaf-489b-8006-26665ffbb767", "velrilia.ITGroupEvents_OnProgressEventHandler")]
    public delegate void ITGroupEvents_OnProgressEventHandler([In] int Max, [In] int Value, [In, MarshalAs(UnmanagedType.BStr)] string MacId);

    /// <summary>
    /// Max and Value form a pair, so a handler can show completion as Value over Max; for example,
    /// Value 50 with Max 200 is 25 percent.
    /// </summary>
    [TypeIdentifier("dde16172-ddaf-489b-8006-26665ffbb767", "velrilia.ITHotKeyEvents_OnProgressEventHandler")]
    public delegate void ITHotKeyEvents_OnProgressEventHandler([In] int Max, [In] int Value, [In, MarshalAs(UnmanagedType.BStr)] string MacId);

    /// <summary>
    /// Nothing here keeps Max above zero, so a handler that divides Value by Max must guard against
    /// a Max of 0 itself.
    /// </summary>
    [TypeIdentifier("dde16172-ddaf-489b-8006-26665ffbb767", "velrilia.ITIAdMessageEvents_OnProgressEventHandler")]
    public delegate void ITIAdMessageEvents_OnProgressEventHandler([In] int Max, [In] int Value, [In, MarshalAs(UnmanagedType.BStr)] string MacId);

    /// <summary>
    /// The MacId string arrives as a BSTR converted to a managed string, so a handler can compare
    /// it with the values passed to AddDevice.
    /// </summary>
    [TypeIdentifier("dde16172-ddaf-489b-8006-26665ffbb767", "velrilia.ITIngredientEvents_OnProgressEventHandler")]
    public delegate void ITIngredientEvents_OnProgressEventHandler([In] int Max, [In] int Value, [In, MarshalAs(UnmanagedType.BStr)] string MacId);

    /// <summary>
    /// Embedded COM interop type matched to the library by GUID, so no interop assembly ships with
    /// the program; only members declared here can be called, and their DispIds must match the
    /// library's.
    /// </summary>
    [ComImport, Guid("530CD032-DE59-445E-A7C9-B3DB9363FFB8"), TypeIdentifier]
    public interface ITInterfaceBase
    {
        /// <summary>
        /// BSTR marshalling on both accessors is part of the COM contract; dropping MarshalAs would
        /// change how strings cross the boundary.
        /// </summary>
        [DispId(91003)]
        string CommName { [return: MarshalAs(UnmanagedType.BStr)] [DispId(91003), MethodImpl(MethodImplOptions.InternalCall)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [DispId(91003), MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// BaudRate is a plain int that goes to the library unchecked; this interface does no
        /// validation.
        /// </summary>
        [DispId(91004)]
        int BaudRate { [DispId(91004), MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [DispId(91004), MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// Port and Host are separate settable members; the interface does not tie either one to a
        /// particular Mode value.
        /// </summary>
        [DispId(91005)]
        int Port { [DispId(91005), MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [DispId(91005), MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// Host uses the same BSTR marshalling as CommName on both accessors.
        /// </summary>
        [DispId(91006)]
        string Host { [return: MarshalAs(UnmanagedType.BStr)] [DispId(91006), MethodImpl(MethodImplOptions.InternalCall)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [DispId(91006), MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// Mode is a plain int here; its allowed values come from the library, not this interface.
        /// </summary>
        [DispId(91007)]
        int Mode { [DispId(91007), MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [DispId(91007), MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// Read-only: connection state can be queried through this interface but not set.
        /// </summary>
        [DispId(91008)]
        bool Connected { [DispId(91008), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// MethodImpl InternalCall marks a member with no managed body; the runtime sends the call
        /// through COM. The DispId gap from 91008 to 91013 comes from the library and must stay.
        /// </summary>
        [DispId(91013), MethodImpl(MethodImplOptions.InternalCall)]
        void Clear();
        /// <summary>
        /// Write takes no parameters and returns only a bool; no error code is exposed on this
        /// interface.
        /// </summary>
        [DispId(91017), MethodImpl(MethodImplOptions.InternalCall)]
        bool Write();
        /// <summary>
        /// Count is passed straight to the library; the shown code places no range on it.
        /// </summary>
        [DispId(91019), MethodImpl(MethodImplOptions.InternalCall)]
        bool Read([In] int Count);
        /// <summary>
        /// MacId is a read-write BSTR property on the interface itself, separate from the MacId
        /// argument taken by AddDevice and CheckStatus.
        /// </summary>
        [DispId(91020)]
        string MacId { [return: MarshalAs(UnmanagedType.BStr)] [DispId(91020), MethodImpl(MethodImplOptions.InternalCall)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [DispId(91020), MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// DispIds jump from the 91000 range to 920023 here; each value is fixed by the library and
        /// must not be renumbered to look consistent.
        /// </summary>
        [DispId(920023)]
        bool Multithreading { [DispId(920023), MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [DispId(920023), MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// Devices are identified by the same MacId string that progress callbacks report, so a
        /// caller can match callbacks to added devices.
        /// </summary>
        [DispId(920024), MethodImpl(MethodImplOptions.InternalCall)]
        void AddDevice([In, MarshalAs(UnmanagedType.BStr)] string MacId);
        /// <summary>
        /// CheckStatus asks about one device by its MacId string and reduces the answer to a bool.
        /// </summary>
        [DispId(920025), MethodImpl(MethodImplOptions.InternalCall)]
        bool CheckStatus([In, MarshalAs(UnmanagedType.BStr)] string MacId);
        /// <summary>
        /// UpDate keeps its spelling as declared, since the member name is part of the matched
        /// contract. Its DispId is 920026, and Abort's is 920028.
        /// </summary>
        [DispId(920026), MethodImpl(MethodImplOptions.InternalCall)]
        bool UpDate();
        /// <summary>
        /// Abort returns nothing, so a caller cannot learn from this call alone whether anything
        /// was stopped.
        /// </summary>
        [DispId(920028), MethodImpl(MethodImplOptions.InternalCall)]
        void Abort();
        /// <summary>
        /// SyncDateTime takes no time argument, so the interface exposes no way to pass in a
        /// particular time.
        /// </summary>
        [DispId(920029), MethodImpl(MethodImplOptions.InternalCall)]
        bool SyncDateTime();
        /// <summary>
        /// Without an InterfaceType attribute the interface is treated as dual, so declaration
        /// order also maps to vtable slots; reordering members changes which slot each call uses.
        /// </summary>
        [DispId(920030), MethodImpl(MethodImplOptions.InternalCall)]
        bool ClearPLU();
    }

    /// <summary>
    /// Same signature as the other progress delegates; each upload kind has its own embedded type
    /// so events bind to the right source interface.
    /// </summary>
    [TypeIdentifier("dde16172-ddaf-489b-8006-26665ffbb767", "velrilia.ITOtherMsgEvents_OnProgressEventHandler")]
    public delegate void ITOtherMsgEvents_OnProgressEventHandler([In] int Max, [In] int Value, [In, MarshalAs(UnmanagedType.BStr)] string MacId);

    /// <summary>
    /// The PLU progress delegate has the same Max, Value, MacId shape as the others; only the
    /// type-name string sets it apart.
    /// </summary>
    [TypeIdentifier("dde16172-ddaf-489b-8006-26665ffbb767", "velrilia.ITPLUEvents_OnProgressEventHandler")]
    public delegate void ITPLUEvents_OnProgressEventHandler([In] int Max, [In] int Value, [In, MarshalAs(UnmanagedType.BStr)] string MacId);

    /// <summary>
    /// The type-name string must match this delegate's namespace-qualified name exactly, character
    /// for character.
    /// </summary>
    [TypeIdentifier("dde16172-ddaf-489b-8006-26665ffbb767", "velrilia.ITProgramEvents_OnProgressEventHandler")]
    public delegate void ITProgramEvents_OnProgressEventHandler([In] int Max, [In] int Value, [In, MarshalAs(UnmanagedType.BStr)] string MacId);

    /// <summary>
    /// Taretable is kept as written in both the C# name and the identifier string; correcting only
    /// one of them would break the match.
    /// </summary>
    [TypeIdentifier("dde16172-ddaf-489b-8006-26665ffbb767", "velrilia.ITTaretableEvents_OnProgressEventHandler")]
    public delegate void ITTaretableEvents_OnProgressEventHandler([In] int Max, [In] int Value, [In, MarshalAs(UnmanagedType.BStr)] string MacId);

    /// <summary>
    /// The UnitWeight progress handler receives int counters, so fractional progress exists only if
    /// the handler computes it.
    /// </summary>
    [TypeIdentifier("dde16172-ddaf-489b-8006-26665ffbb767", "velrilia.ITUnitWeightEvents_OnProgressEventHandler")]
    public delegate void ITUnitWeightEvents_OnProgressEventHandler([In] int Max, [In] int Value, [In, MarshalAs(UnmanagedType.BStr)] string MacId);

    /// <summary>
    /// XcLabel progress is the last progress delegate in this file; it follows the same parameter
    /// order as every other progress handler.
    /// </summary>
    [TypeIdentifier("dde16172-ddaf-489b-8006-26665ffbb767", "velrilia.ITXcLabelEvents_OnProgressEventHandler")]
    public delegate void ITXcLabelEvents_OnProgressEventHandler([In] int Max, [In] int Value, [In, MarshalAs(UnmanagedType.BStr)] string MacId);

    /// <summary>
    /// Complete and error events of the other kinds, in the shape of the receipt's: MacId, then the
    /// result, or MacId, ErrId and ErrMessage.
    /// </summary>
    [TypeIdentifier("dde16172-ddaf-489b-8006-26665ffbb767", "velrilia.ITDepartmentEvents_OnErrorEventHandler")]
    public delegate void ITDepartmentEvents_OnErrorEventHandler([In, MarshalAs(UnmanagedType.BStr)] string MacId, [In] int ErrId, [In, MarshalAs(UnmanagedType.BStr)] string ErrMessage);

    /// <summary>
    /// A complete handler receives the device's MacId first and then the bool t, and returns
    /// nothing to the library.
    /// </summary>
    [TypeIdentifier("dde16172-ddaf-489b-8006-26665ffbb767", "velrilia.ITDiscountEvents_OnCompleteEventHandler")]
    public delegate void ITDiscountEvents_OnCompleteEventHandler([In, MarshalAs(UnmanagedType.BStr)] string MacId, [In] bool t);

    /// <summary>
    /// An error handler receives ErrId as an int and ErrMessage as a BSTR-marshalled string; this
    /// code defines no meaning for particular ErrId values.
    /// </summary>
    [TypeIdentifier("dde16172-ddaf-489b-8006-26665ffbb767", "velrilia.ITDiscountEvents_OnErrorEventHandler")]
    public delegate void ITDiscountEvents_OnErrorEventHandler([In, MarshalAs(UnmanagedType.BStr)] string MacId, [In] int ErrId, [In, MarshalAs(UnmanagedType.BStr)] string ErrMessage);

    /// <summary>
    /// Group complete handler: the bool t is marshalled as a COM boolean and is handed on without
    /// being checked.
    /// </summary>
    [TypeIdentifier("dde16172-ddaf-489b-8006-26665ffbb767", "velrilia.ITGroupEvents_OnCompleteEventHandler")]
    public delegate void ITGroupEvents_OnCompleteEventHandler([In, MarshalAs(UnmanagedType.BStr)] string MacId, [In] bool t);

    /// <summary>
    /// Group error handler: the MacId lets one handler tell apart failures from several devices
    /// added earlier.
    /// </summary>
    [TypeIdentifier("dde16172-ddaf-489b-8006-26665ffbb767", "velrilia.ITGroupEvents_OnErrorEventHandler")]
    public delegate void ITGroupEvents_OnErrorEventHandler([In, MarshalAs(UnmanagedType.BStr)] string MacId, [In] int ErrId, [In, MarshalAs(UnmanagedType.BStr)] string ErrMessage);

    /// <summary>
    /// HotKey complete uses the shared complete shape; binding relies on the name string, not on
    /// this signature.
    /// </summary>
    [TypeIdentifier("dde16172-ddaf-489b-8006-26665ffbb767", "velrilia.ITHotKeyEvents_OnCompleteEventHandler")]
    public delegate void ITHotKeyEvents_OnCompleteEventHandler([In, MarshalAs(UnmanagedType.BStr)] string MacId, [In] bool t);

    /// <summary>
    /// HotKey error carries the same three parameters, in the same order, as every other error
    /// handler.
    /// </summary>
    [TypeIdentifier("dde16172-ddaf-489b-8006-26665ffbb767", "velrilia.ITHotKeyEvents_OnErrorEventHandler")]
    public delegate void ITHotKeyEvents_OnErrorEventHandler([In, MarshalAs(UnmanagedType.BStr)] string MacId, [In] int ErrId, [In, MarshalAs(UnmanagedType.BStr)] string ErrMessage);

    /// <summary>
    /// IAdMessage complete keeps the library's naming as it stands in both places.
    /// </summary>
    [TypeIdentifier("dde16172-ddaf-489b-8006-26665ffbb767", "velrilia.ITIAdMessageEvents_OnCompleteEventHandler")]
    public delegate void ITIAdMessageEvents_OnCompleteEventHandler([In, MarshalAs(UnmanagedType.BStr)] string MacId, [In] bool t);

    /// <summary>
    /// IAdMessage error passes ErrMessage as text, so a handler can log it without mapping ErrId
    /// first.
    /// </summary>
    [TypeIdentifier("dde16172-ddaf-489b-8006-26665ffbb767", "velrilia.ITIAdMessageEvents_OnErrorEventHandler")]
    public delegate void ITIAdMessageEvents_OnErrorEventHandler([In, MarshalAs(UnmanagedType.BStr)] string MacId, [In] int ErrId, [In, MarshalAs(UnmanagedType.BStr)] string ErrMessage);

    /// <summary>
    /// Ingredient complete follows the MacId-then-bool shape.
    /// </summary>
    [TypeIdentifier("dde16172-ddaf-489b-8006-26665ffbb767", "velrilia.ITIngredientEvents_OnCompleteEventHandler")]
    public delegate void ITIngredientEvents_OnCompleteEventHandler([In, MarshalAs(UnmanagedType.BStr)] string MacId, [In] bool t);

    /// <summary>
    /// Ingredient error follows the MacId, ErrId, ErrMessage shape.
    /// </summary>
    [TypeIdentifier("dde16172-ddaf-489b-8006-26665ffbb767", "velrilia.ITIngredientEvents_OnErrorEventHandler")]
    public delegate void ITIngredientEvents_OnErrorEventHandler([In, MarshalAs(UnmanagedType.BStr)] string MacId, [In] int ErrId, [In, MarshalAs(UnmanagedType.BStr)] string ErrMessage);

    /// <summary>
    /// OtherMsg complete reports per device through MacId.
    /// </summary>
    [TypeIdentifier("dde16172-ddaf-489b-8006-26665ffbb767", "velrilia.ITOtherMsgEvents_OnCompleteEventHandler")]
    public delegate void ITOtherMsgEvents_OnCompleteEventHandler([In, MarshalAs(UnmanagedType.BStr)] string MacId, [In] bool t);

    /// <summary>
    /// OtherMsg error reports per device through MacId.
    /// </summary>
    [TypeIdentifier("dde16172-ddaf-489b-8006-26665ffbb767", "velrilia.ITOtherMsgEvents_OnErrorEventHandler")]
    public delegate void ITOtherMsgEvents_OnErrorEventHandler([In, MarshalAs(UnmanagedType.BStr)] string MacId, [In] int ErrId, [In, MarshalAs(UnmanagedType.BStr)] string ErrMessage);

    /// <summary>
    /// PLU complete shares the shape of the other complete handlers.
    /// </summary>
    [TypeIdentifier("dde16172-ddaf-489b-8006-26665ffbb767", "velrilia.ITPLUEvents_OnCompleteEventHandler")]
    public delegate void ITPLUEvents_OnCompleteEventHandler([In, MarshalAs(UnmanagedType.BStr)] string MacId, [In] bool t);

    /// <summary>
    /// PLU error shares the shape of the other error handlers.
    /// </summary>
    [TypeIdentifier("dde16172-ddaf-489b-8006-26665ffbb767", "velrilia.ITPLUEvents_OnErrorEventHandler")]
    public delegate void ITPLUEvents_OnErrorEventHandler([In, MarshalAs(UnmanagedType.BStr)] string MacId, [In] int ErrId, [In, MarshalAs(UnmanagedType.BStr)] string ErrMessage);

    /// <summary>
    /// Program complete: the identifier string names the Program event source.
    /// </summary>
    [TypeIdentifier("dde16172-ddaf-489b-8006-26665ffbb767", "velrilia.ITProgramEvents_OnCompleteEventHandler")]
    public delegate void ITProgramEvents_OnCompleteEventHandler([In, MarshalAs(UnmanagedType.BStr)] string MacId, [In] bool t);

    /// <summary>
    /// Program error: the identifier string names the Program event source.
    /// </summary>
    [TypeIdentifier("dde16172-ddaf-489b-8006-26665ffbb767", "velrilia.ITProgramEvents_OnErrorEventHandler")]
    public delegate void ITProgramEvents_OnErrorEventHandler([In, MarshalAs(UnmanagedType.BStr)] string MacId, [In] int ErrId, [In, MarshalAs(UnmanagedType.BStr)] string ErrMessage);

    /// <summary>
    /// Taretable complete keeps the same spelling as its progress delegate.
    /// </summary>
    [TypeIdentifier("dde16172-ddaf-489b-8006-26665ffbb767", "velrilia.ITTaretableEvents_OnCompleteEventHandler")]
    public delegate void ITTaretableEvents_OnCompleteEventHandler([In, MarshalAs(UnmanagedType.BStr)] string MacId, [In] bool t);

    /// <summary>
    /// Taretable error keeps the same spelling as its progress delegate.
    /// </summary>
    [TypeIdentifier("dde16172-ddaf-489b-8006-26665ffbb767", "velrilia.ITTaretableEvents_OnErrorEventHandler")]
    public delegate void ITTaretableEvents_OnErrorEventHandler([In, MarshalAs(UnmanagedType.BStr)] string MacId, [In] int ErrId, [In, MarshalAs(UnmanagedType.BStr)] string ErrMessage);

    /// <summary>
    /// UnitWeight complete follows the shared shape.
    /// </summary>
    [TypeIdentifier("dde16172-ddaf-489b-8006-26665ffbb767", "velrilia.ITUnitWeightEvents_OnCompleteEventHandler")]
    public delegate void ITUnitWeightEvents_OnCompleteEventHandler([In, MarshalAs(UnmanagedType.BStr)] string MacId, [In] bool t);

    /// <summary>
    /// UnitWeight error follows the shared shape.
    /// </summary>
    [TypeIdentifier("dde16172-ddaf-489b-8006-26665ffbb767", "velrilia.ITUnitWeightEvents_OnErrorEventHandler")]
    public delegate void ITUnitWeightEvents_OnErrorEventHandler([In, MarshalAs(UnmanagedType.BStr)] string MacId, [In] int ErrId, [In, MarshalAs(UnmanagedType.BStr)] string ErrMessage);

    /// <summary>
    /// XcLabel complete follows the shared shape.
    /// </summary>
    [TypeIdentifier("dde16172-ddaf-489b-8006-26665ffbb767", "velrilia.ITXcLabelEvents_OnCompleteEventHandler")]
    public delegate void ITXcLabelEvents_OnCompleteEventHandler([In, MarshalAs(UnmanagedType.BStr)] string MacId, [In] bool t);

    /// <summary>
    /// XcLabel error is the last delegate declared; a new event type would need its own library
    /// GUID and type-name pair.
    /// </summary>
    [TypeIdentifier("dde16172-ddaf-489b-8006-26665ffbb767", "velrilia.ITXcLabelEvents_OnErrorEventHandler")]
    public delegate void ITXcLabelEvents_OnErrorEventHandler([In, MarshalAs(UnmanagedType.BStr)] string MacId, [In] int ErrId, [In, MarshalAs(UnmanagedType.BStr)] string ErrMessage);
}
