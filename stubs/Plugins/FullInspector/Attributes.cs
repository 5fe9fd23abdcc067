// Stand-in for FullInspector: the inspector attributes the game puts on its balance types. They only carry their values.
using System;

namespace FullInspector
{
    public sealed class InspectorNameAttribute : Attribute
    {
        public readonly string DisplayName;
        public InspectorNameAttribute(string displayName) { DisplayName = displayName; }
    }

    public sealed class InspectorDropdownNameAttribute : Attribute
    {
        public readonly string DisplayName;
        public InspectorDropdownNameAttribute(string displayName) { DisplayName = displayName; }
    }

    public sealed class InspectorShowIfAttribute : Attribute
    {
        public readonly string MemberName;
        public readonly object[] Values;
        public InspectorShowIfAttribute(string memberName, params object[] values) { MemberName = memberName; Values = values; }
    }

    public sealed class InspectorHideIfAttribute : Attribute
    {
        public readonly string MemberName;
        public readonly object[] Values;
        public InspectorHideIfAttribute(string memberName, params object[] values) { MemberName = memberName; Values = values; }
    }

    public sealed class InspectorOrderAttribute : Attribute, IInspectorAttributeOrder
    {
        public double Order { get; private set; }
        public InspectorOrderAttribute(double order) { Order = order; }
    }

    public sealed class InspectorButtonAttribute : Attribute { }

    public sealed class ShowInInspectorAttribute : Attribute { }

    public sealed class NotSerializedAttribute : Attribute { }
}
