namespace Net.Tortevik.PRINORA.Context.Model.Destination.File
{
    /// <summary>A backup file on this computer, as a restore job's source.</summary>
    public class FileDestinationTypeItemModel : DestinationTypeItemModel
    {
        public FileDestinationTypeItemModel(DestinationTypesModel owner) : base(new DestinationItemModel(DestinationType.File))
        {
            Owner = owner;
        }

        public DestinationTypesModel Owner { get; }
    }
}
