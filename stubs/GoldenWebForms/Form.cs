// Stand-in for the absent GoldenWebForms library: only the type that GoldenTrack's interop
// declarations name. No member is called from this product's code.
namespace GoldenWebForms
{
    public interface Form
    {
    }
}
