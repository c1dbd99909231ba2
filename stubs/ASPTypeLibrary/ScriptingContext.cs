// Stand-in for the absent ASP type library: only the type that GoldenTrack's interop declarations
// name. No member is called from this product's code.
namespace ASPTypeLibrary
{
    public interface ScriptingContext
    {
    }
}
