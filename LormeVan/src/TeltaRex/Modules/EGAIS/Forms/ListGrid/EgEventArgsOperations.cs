
/*
 * Holds one integer status, set in the constructor and read-only afterwards.
 */
namespace LormeVan.TeltaRex.Modules.EGAIS.Forms.ListGrid
{
    public class EgEventArgsOperations
	{
		public int StatusInt { get; }

		public EgEventArgsOperations(int statusInt)
		{
			StatusInt = statusInt;
		}
	}
}
