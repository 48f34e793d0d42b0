/*
 * Declares a COM interface exposing a Count, an indexed Next and five read-write properties,
 * group, IsPcsFlag, SaleTimes, TotalPrice and WeightPcs. The runtime forwards each call to the COM
 * object, and nothing is stored in managed code.
 */
namespace velrilia {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// The GUID identifies the interface to the COM object and, with TypeIdentifier, to other
    /// assemblies declaring the same GUID.
    /// </summary>
    [ComImport()]
    [TypeIdentifier()]
    [Guid("576E8EAD-CF5C-452C-A2B1-D68A1C6908AE")]
    public interface IZuRe : ITInterfaceBase {

        [DispId(91012)]
        int Count {
            [DispId(91012)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(91016)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Next([In()] int idx);

        /// <summary>
        /// Ids 201 to 205 also appear in IWeekRe. DispIds only need to be unique within one
        /// interface, so the reuse does not clash.
        /// </summary>
        [DispId(201)]
        int group {
            [DispId(201)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(201)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }        
        
        /// <summary>
        /// IsPcsFlag is declared as int, not bool, so it marshals as a 32-bit integer.
        /// </summary>
        [DispId(202)]
        int IsPcsFlag {
            [DispId(202)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(202)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }        
        
        [DispId(203)]
        int SaleTimes {
            [DispId(203)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(203)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }        
        
        /// <summary>
        /// TotalPrice and WeightPcs are doubles and cross as 8-byte floating point.
        /// </summary>
        [DispId(204)]
        double TotalPrice {
            [DispId(204)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(204)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }        
        
        [DispId(205)]
        double WeightPcs {
            [DispId(205)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(205)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
    }
}
