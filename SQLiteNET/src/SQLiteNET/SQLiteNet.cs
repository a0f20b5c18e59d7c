/*
 * Declares a public class with only an empty parameterless constructor.
 */
namespace SQLiteNET
{
    public class SQLiteNet
    {
        public SQLiteNet()
        {
        }
    }
}
