// Stand-in for COMPONENTS, the generator maker's runtime library, which can't be had.
namespace COMPONENTS.Data
{
    /// <summary>The kinds of value a field holds.</summary>
    public enum FieldType
    {
        Text,
        Memo,
        Integer,
        Long,
        Float,
        DateTime,
        Boolean,
        Binary
    }
}
