/*
 * Declares a COM interface through which managed code reads and writes a set of totals held by a
 * COM object. It offers a read-only Count, a Next call that takes an index, and read-write integer
 * and double properties. Every member is an InternalCall with no managed body, so the runtime
 * forwards each call to the COM object and nothing is stored on the managed side. Count and Next
 * use the same dispatch ids as in the other two interfaces of this namespace.
 */
namespace velrilia {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// The GUID is the interface identity the runtime asks the COM object for. TypeIdentifier makes
    /// any interface declared with the same GUID count as the same type, so the GUID must not
    /// change.
    /// </summary>
    [ComImport()]
    [TypeIdentifier()]
    [Guid("043B42CC-9570-4FAC-8799-B0215396CA42")]
    public interface ITotalRe : ITInterfaceBase {
        
        /// <summary>
        /// Members of a ComImport interface take vtable slots in declaration order, so reordering
        /// or inserting members changes which slot an early-bound call reaches.
        /// </summary>
        [DispId(91012)]
        int Count {
            [DispId(91012)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The index travels into the COM object only and nothing is returned, so any effect of the
        /// call shows only in the properties read afterwards.
        /// </summary>
        [DispId(91016)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Next([In()] int idx);

        /// <summary>
        /// Each read-write property puts one DispId on both accessors, because COM dispatch tells a
        /// read from a write by invocation kind rather than by id.
        /// </summary>
        [DispId(301)]
        int Buyernum {
            [DispId(301)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(301)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }        
        
        
        [DispId(302)]
        int CancelTime {
            [DispId(302)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(302)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }        
        
        [DispId(303)]
        int ItemTime {
            [DispId(303)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(303)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }        
        
        
        /// <summary>
        /// PluDis, Ptime, SaleTotal, TotalDis and WeightTotal are doubles, while Buyernum,
        /// CancelTime, ItemTime and Times are ints, so values cross as 8-byte floating point or
        /// 32-bit integers.
        /// </summary>
        [DispId(304)]
        double PluDis {
            [DispId(304)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(304)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }        
        
        [DispId(305)]
        double Ptime {
            [DispId(305)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(305)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }        
        
        [DispId(306)]
        double SaleTotal {
            [DispId(306)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(306)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }        
        
        [DispId(307)]
        int Times {
            [DispId(307)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(307)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }        
        
        [DispId(308)]
        double TotalDis {
            [DispId(308)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(308)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }        
        
        [DispId(309)]
        double WeightTotal {
            [DispId(309)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(309)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
    }
}
