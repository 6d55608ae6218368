// Stand-in for the protection runtime's start, which is not in the project. There is nothing to
// start here: both calls return at once, and neither checks nor grants anything.
namespace Activation
{
    public static class ActivationHost
    {
        public static void NwQEWFlzY33qk()
        {
        }

        public static void EnsureInitialized()
        {
        }
    }
}
