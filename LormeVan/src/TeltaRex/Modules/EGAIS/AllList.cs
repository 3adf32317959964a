/*
 * Declares an empty internal class AllList that has no members and no behavior.
 */
namespace LormeVan.TeltaRex.Modules.EGAIS
{
    class AllList
    {
    }
}
