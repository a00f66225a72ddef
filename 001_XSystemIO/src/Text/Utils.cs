/*
 * Joins the values' string forms, with the separator between each pair, through string.Join.
 */
namespace XSystem.Text
{
    public static class Utils
    {
        public static string Join<T>(T[] values, string separator)
        {
            return string.Join(separator, values);
        }
    }
}
