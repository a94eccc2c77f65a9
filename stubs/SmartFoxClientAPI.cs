// Stand-in for the SmartFox client library: the code only imports the namespace
// SmartFoxClientAPI.Data, so it exists and holds nothing usable.
namespace SmartFoxClientAPI.Data
{
    internal static class Placeholder
    {
    }
}
