/*
 * Wraps a list of Element objects, each cast to TimberElement, so several timber members can be
 * read and edited as one. The base class holds the list as _elemements. Most getters read element
 * 0, and Profile first checks every element for a null profile. Each setter writes the same value
 * to every element in list order. An element that is not a TimberElement makes any property throw
 * InvalidCastException.
 */
namespace TrussConnectionModule.BusinessObjects.Elements
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.Serialization;
    using BaseConnectionModule.BusinessObjects.Elements;    
    using DALite;
    using BaseConnectionModule.Enums;
    using System.Collections.Generic;

    /// <summary>
    /// The class adds no fields, so serialization is handled entirely by the base through
    /// GetObjectData and the info/context constructor below.
    /// </summary>
    [Serializable]
    public class TimberElementProxy : BaseTimberElementProxy
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TimberElementProxy(List<Element> elemements) : base(elemements) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TimberElementProxy(List<Element> elemements, string index) : base(elemements, index) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TimberElementProxy(SerializationInfo info, StreamingContext context) : base(info, context) { }

        public WoodProfile Profile
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Returns null when any element has no profile, otherwise the first value.
                foreach (var e in _elemements)
                {
                    // A mixed set returns null rather than the first profile. For example, with
                    // three elements where only the second lacks a profile, the result is null.
                    if (((TimberElement)e).Profile == null) return null;
                }

                // On an empty list the loop is skipped and this index throws
                // ArgumentOutOfRangeException.
                return ((TimberElement)_elemements[0]).Profile;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // On an empty list nothing is written and no exception is raised, unlike the
                // getter.
                foreach (var e in _elemements)
                    ((TimberElement)e).Profile = value;
            }
        }

        public Material Wood
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Returns always the first value
                return ((TimberElement)_elemements[0]).Wood;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                foreach (var e in _elemements)
                    ((TimberElement)e).Wood = value as Material;
            }
        }

        public WoodMaterialThermEnum WoodType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Returns always the first value
                return ((TimberElement)_elemements[0]).WoodType;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                foreach (var e in _elemements)
                    ((TimberElement)e).WoodType = value;
            }
        }

        public Double Kh
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Returns always the first value
                return ((TimberElement)_elemements[0]).Kh;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Setting Kh does not change KhAvailable or KhEnabled. Each of these properties is
                // written on its own here.
                foreach (var e in _elemements)
                    ((TimberElement)e).Kh = value;
            }
        }

        public Double W
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Returns always the first value
                return ((TimberElement)_elemements[0]).W;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                foreach (var e in _elemements)
                    ((TimberElement)e).W = value;
            }
        }


        public Boolean KhAvailable
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Returns always the first value
                return ((TimberElement)_elemements[0]).KhAvailable;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                foreach (var e in _elemements)
                    ((TimberElement)e).KhAvailable = value;
            }
        }

        public Boolean KhEnabled
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Returns always the first value
                return ((TimberElement)_elemements[0]).KhEnabled;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                foreach (var e in _elemements)
                    ((TimberElement)e).KhEnabled = value;
            }
        }
    }
}
