// Stand-in for the Boo language runtime, which NuGet doesn't serve: the two services the scripts call.
namespace Boo.Lang.Runtime;

public static class RuntimeServices
{
    public static bool EqualityOperator(object lhs, object rhs) => Equals(lhs, rhs);

    // Fails on null, as nothing can be unboxed from it.
    public static float UnboxSingle(object value) => ((IConvertible)value).ToSingle(null);
}
