/*
 * Release stages stored as a byte, with Unknown as the zero default.
 */
namespace Net.Tortevik.PRINORA.Defs.Def
{
    public enum Stage : byte
    {
        Unknown = 0,
        Alpha = 1,
        Beta = 2,
        Release = 3,
    }
}
