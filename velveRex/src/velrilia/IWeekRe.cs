/*
 * Declares a COM interface for seven read-write double values, Day0 through Day6, held by a COM
 * object. It also carries the Count and indexed Next members that share dispatch ids with the
 * other interfaces here. All calls are runtime-forwarded to the COM object, with no managed
 * storage.
 */
namespace velrilia {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// This GUID is what the runtime requests from the COM object, and TypeIdentifier matches
    /// interfaces by it, so it must stay fixed.
    /// </summary>
    [ComImport()]
    [TypeIdentifier()]
    [Guid("4D65B41B-595E-4B55-8F25-77B8114B4ACA")]
    public interface IWeekRe : ITInterfaceBase {

        [DispId(91012)]
        int Count {
            [DispId(91012)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Next sends the index into the COM object and returns nothing, so its effect can only be
        /// observed through later property reads.
        /// </summary>
        [DispId(91016)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Next([In()] int idx);

        /// <summary>
        /// Day0 to Day6 use consecutive DispIds 201 to 207, so DayN has id 201 plus N, for example
        /// Day3 gets 204. Late-bound callers find a member by its id, so ids must stay unique here.
        /// </summary>
        [DispId(201)]
        double Day0 {
            [DispId(201)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(201)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }        
        
        [DispId(202)]
        double Day1 {
            [DispId(202)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(202)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }        
        
        [DispId(203)]
        double Day2 {
            [DispId(203)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(203)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }        
        
        [DispId(204)]
        double Day3 {
            [DispId(204)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(204)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }        
        
        [DispId(205)]
        double Day4 {
            [DispId(205)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(205)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }        
        
        [DispId(206)]
        double Day5 {
            [DispId(206)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(206)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }        
        
        [DispId(207)]
        double Day6 {
            [DispId(207)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            // [param: In] on a setter marshals the new value only into the COM object.
            [DispId(207)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
    }
}
