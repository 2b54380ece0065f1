/*
 * Declares an attribute that can be repeated on assemblies, types, members, parameters and
 * delegates, and that derived types do not inherit. It carries three boolean flags, each set to
 * true by the constructor and read or changed only through Get/Set method pairs, not properties.
 * The shared runtime initializer is called before any flag is set.
 */
using System;

namespace BoltedConnectionModule.Runtime.Attributes
{
	[global::System.Runtime.InteropServices.ComVisible(true)]
	[global::System.AttributeUsage(global::System.AttributeTargets.Assembly | global::System.AttributeTargets.Class | global::System.AttributeTargets.Struct | global::System.AttributeTargets.Enum | global::System.AttributeTargets.Method | global::System.AttributeTargets.Property | global::System.AttributeTargets.Field | global::System.AttributeTargets.Event | global::System.AttributeTargets.Interface | global::System.AttributeTargets.Parameter | global::System.AttributeTargets.Delegate, AllowMultiple = true, Inherited = false)]
	internal sealed partial class ObfuscationOptionsAttribute : global::System.Attribute
	{
		private bool exclude;

		private bool stripAfterObfuscation;

		private bool applyToMembers;


		public ObfuscationOptionsAttribute()
		{
			BoltedConnectionModule.Runtime.RuntimeInitializer.Initialize();
			exclude = true;
			stripAfterObfuscation = true;
			applyToMembers = true;
			Attach(this);
		}

		public bool GetExclude()
		{
			return exclude;
		}

		public void SetExclude(bool value)
		{
			exclude = value;
		}

		public bool GetStripAfterObfuscation()
		{
			return stripAfterObfuscation;
		}

		public void SetStripAfterObfuscation(bool value)
		{
			stripAfterObfuscation = value;
		}

		public bool GetApplyToMembers()
		{
			return applyToMembers;
		}

		public void SetApplyToMembers(bool value)
		{
			applyToMembers = value;
		}

		/// <summary>
		/// Both helpers ignore all state, so every call returns the same constant.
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
