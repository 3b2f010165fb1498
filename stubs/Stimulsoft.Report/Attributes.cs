// Stand-in for the report engine: the attributes and enums that mark its static options.
using System;

namespace Stimulsoft.Base.Serializing
{
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class StiSerializableAttribute : Attribute
    {
    }
}

namespace Stimulsoft.Base
{
    public enum StiLevel
    {
        Basic,
        Standard,
        Professional
    }
}

namespace Stimulsoft.Report
{
    public enum StiOptionsUniversalType
    {
        Enum
    }

    [AttributeUsage(AttributeTargets.Property)]
    public sealed class StiOptionsFontHelperAttribute : Attribute
    {
        public int Index { get; private set; }

        public StiOptionsFontHelperAttribute(int index)
        {
            Index = index;
        }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public sealed class StiOptionsUniversalTypeObjectAttribute : Attribute
    {
        public StiOptionsUniversalType UniversalType { get; private set; }

        public StiOptionsUniversalTypeObjectAttribute(StiOptionsUniversalType universalType)
        {
            UniversalType = universalType;
        }
    }
}
