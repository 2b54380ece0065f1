/*
 * Defines an internal, non-inherited attribute that may appear many times on nearly any target and
 * carries three boolean options. The constructor first calls ModuleInitializer.Initialize, whose
 * body is empty, and then sets all three options to true, so every new instance starts with all of
 * them on. Each Get and Set pair reads or overwrites exactly one field. The NoInlining marks keep
 * each of these methods a separate call rather than letting the JIT fold it into its caller.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using ModuleRuntime;

namespace Markers
{
    [System.AttributeUsage(System.AttributeTargets.Assembly | System.AttributeTargets.Class | System.AttributeTargets.Struct | System.AttributeTargets.Enum | System.AttributeTargets.Method | System.AttributeTargets.Property | System.AttributeTargets.Field | System.AttributeTargets.Event | System.AttributeTargets.Interface | System.AttributeTargets.Parameter | System.AttributeTargets.Delegate, AllowMultiple = true, Inherited = false), System.Runtime.InteropServices.ComVisible(true)]
    internal sealed partial class MarkerAttribute : System.Attribute
    { 
        /// <summary>
        /// The three options are false only until the constructor runs, then true until a setter
        /// changes them.
        /// </summary>
        private bool firstOption;
        private bool secondOption;
        private bool thirdOption;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool GetFirstOption()
        {
            return firstOption;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetFirstOption(bool value)
        {
            firstOption = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool GetSecondOption()
        {
            return secondOption;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetSecondOption(bool value)
        {
            secondOption = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool GetThirdOption()
        {
            return thirdOption;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetThirdOption(bool value)
        {
            thirdOption = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MarkerAttribute()
        {
            // Runs before the fields are set.
            ModuleInitializer.Initialize();
            firstOption = true;
            secondOption = true;
            thirdOption = true;
        }

        /// <summary>
        /// Returns the constant true; AlwaysFalse below returns false. Neither reads any instance
        /// state.
        /// </summary>
        internal static bool AlwaysTrue()
        {
            return true;
        }

        internal static bool AlwaysFalse()
        {
            return false;
        }
    }
}
