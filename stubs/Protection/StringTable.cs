// Stand-in for the protection runtime's store of hidden strings, which is not in the project.
// It decodes nothing and holds no text: every look-up returns empty text.
namespace StringTable
{
    public static class Messages
    {
        public static string GetString(int id)
        {
            return string.Empty;
        }

        public static string iAGT7PZUW(int id)
        {
            return string.Empty;
        }

        public static object eRUfYuvJc(object value)
        {
            return string.Empty;
        }
    }
}
