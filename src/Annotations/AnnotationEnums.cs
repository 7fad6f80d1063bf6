using System;

namespace Ixlavio.Calculation.Isokorb.KST.Main.Annotations
{
    /// <summary>
    /// Values are fixed explicitly, so reordering members does not change their meaning.
    /// </summary>
    public enum AssertionConditionType
    {
        IS_TRUE = 0,
        IS_FALSE = 1,
        IS_NULL = 2,
        IS_NOT_NULL = 3,
    }

    /// <summary>
    ///     Provides a value to define
    ///     how the collection method invocation affects the contents of the collection.
    /// </summary>
    [Flags]
    public enum CollectionAccessType {
        
        /// <summary>Method does not use or modify content of the collection.</summary>
        None = 0,
        
        /// <summary>Method only reads content of the collection but does not modify it.</summary>
        Read = 1,
        
        /// <summary>Method can change content of the collection but does not add new elements.</summary>
        ModifyExistingContent = 2,
        
        /// <summary>Method can add new elements to the collection.</summary>
        UpdatedContent = 6,
    }

    /// <summary>
    /// Default (7) combines Access, Assign and InstantiatedWithFixedConstructorSignature.
    /// </summary>
    [Flags]
    public enum ImplicitUseKindFlags
    {
        Default = 7,
        Access = 1,
        Assign = 2,
        InstantiatedWithFixedConstructorSignature = 4,
        InstantiatedNoFixedConstructorSignature = 8,
    }

    [Flags]
    public enum ImplicitUseTargetFlags {
        /// <summary>
        /// Default and Itself share the value 1; WithMembers (3) is Itself plus Members.
        /// </summary>
        Default = 1,
        Itself = 1,
        Members = 2,
        WithMembers = 3,
    }
}
