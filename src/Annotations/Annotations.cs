/*
 * Declares marker attributes that contain no logic: each one only stores its constructor arguments
 * in read-only properties, so any effect comes from tools that read them from metadata. The
 * AttributeUsage on each attribute sets which kinds of declarations may carry it.
 */
using System;

namespace Ixlavio.Calculation.Isokorb.KST.Main.Annotations
{
	[AttributeUsage(
		AttributeTargets.Class | AttributeTargets.Method | AttributeTargets.Property |
		AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Interface |
		AttributeTargets.Parameter | AttributeTargets.Delegate | AttributeTargets.GenericParameter)]
	public sealed class CanBeNullAttribute : Attribute { }


	[AttributeUsage(
		AttributeTargets.Class | AttributeTargets.Method | AttributeTargets.Property |
		AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Interface |
		AttributeTargets.Parameter | AttributeTargets.Delegate | AttributeTargets.GenericParameter)]
	public sealed class NotNullAttribute : Attribute { }


	/// <summary>
	/// The item variants accept fewer targets than the plain nullability markers: they drop
	/// classes, interfaces, events and generic parameters, so only methods, properties, fields,
	/// parameters and delegates can carry them.
	/// </summary>
	[AttributeUsage(
		AttributeTargets.Method | AttributeTargets.Property |
		AttributeTargets.Field | AttributeTargets.Parameter | AttributeTargets.Delegate)]
	public sealed class ItemNotNullAttribute : Attribute { }


	[AttributeUsage(
		AttributeTargets.Method | AttributeTargets.Property |
		AttributeTargets.Field | AttributeTargets.Parameter | AttributeTargets.Delegate)]
	public sealed class ItemCanBeNullAttribute : Attribute { }


	[AttributeUsage(AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Property |
	                AttributeTargets.Delegate)]
	public sealed class StringFormatMethodAttribute : Attribute
	{
		/// <summary>
		/// The name is stored as given; the [NotNull] mark on the parameter adds no runtime check,
		/// so a null argument would be kept.
		/// </summary>
		public StringFormatMethodAttribute([NotNull] string formatParameterName)
		{
			FormatParameterName = formatParameterName;
		}

		[NotNull]
		public string FormatParameterName { get; private set; }
	}


	[AttributeUsage(AttributeTargets.Parameter)]
	public sealed class InvokerParameterNameAttribute : Attribute
	{
	}


	[AttributeUsage(AttributeTargets.Method)]
	public sealed class NotifyPropertyChangedInvocatorAttribute : Attribute
	{
		/// <summary>
		/// This constructor leaves ParameterName null. That is why the property is marked
		/// [CanBeNull], even though the other constructor always sets it.
		/// </summary>
		public NotifyPropertyChangedInvocatorAttribute()
		{
		}

		public NotifyPropertyChangedInvocatorAttribute([NotNull] string parameterName)
		{
			ParameterName = parameterName;
		}

		[CanBeNull]
		public string ParameterName { get; private set; }
	}


	[AttributeUsage(AttributeTargets.All)]
	public sealed class LocalizationRequiredAttribute : Attribute
	{
		/// <summary>
		/// Chains to the bool constructor, so the attribute written without arguments ends up with
		/// Required set to true.
		/// </summary>
		public LocalizationRequiredAttribute() : this(true)
		{
		}

		public LocalizationRequiredAttribute(bool required)
		{
			Required = required;
		}

		public bool Required { get; private set; }
	}


	/// <summary>
	/// An empty marker, limited to classes, structs and interfaces.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Interface)]
	public sealed class CannotApplyEqualityOperatorAttribute : Attribute
	{
	}


	/// <summary>
	/// AllowMultiple lets one class carry several required base types. The attribute is also
	/// applied to its own class, naming Attribute as the base type for classes that carry it.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	[BaseTypeRequired(typeof (Attribute))]
	public sealed class BaseTypeRequiredAttribute : Attribute
	{
		public BaseTypeRequiredAttribute([NotNull] Type baseType)
		{
			BaseType = baseType;
		}

		[NotNull] public Type BaseType { get; private set; }
	}

	[AttributeUsage(AttributeTargets.All)]
	public sealed class UsedImplicitlyAttribute : Attribute
	{
		/// <summary>
		/// All three shorter constructors chain to the two-argument one and fill any omitted flag
		/// set with Default, so both properties are set on every construction path.
		/// </summary>
		public UsedImplicitlyAttribute()
			: this(ImplicitUseKindFlags.Default, ImplicitUseTargetFlags.Default)
		{
		}

		public UsedImplicitlyAttribute(ImplicitUseKindFlags useKindFlags)
			: this(useKindFlags, ImplicitUseTargetFlags.Default)
		{
		}

		public UsedImplicitlyAttribute(ImplicitUseTargetFlags targetFlags)
			: this(ImplicitUseKindFlags.Default, targetFlags)
		{
		}

		public UsedImplicitlyAttribute(ImplicitUseKindFlags useKindFlags, ImplicitUseTargetFlags targetFlags)
		{
			UseKindFlags = useKindFlags;
			TargetFlags = targetFlags;
		}

		public ImplicitUseKindFlags UseKindFlags { get; private set; }

		public ImplicitUseTargetFlags TargetFlags { get; private set; }
	}
}
