/*
 * Keyless read model that maps each OperationsTypes row to an ID and a name.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations.Schema;

namespace AlteTix.Models
{
    [Table("OperationsTypes")]
    [Keyless]
    public class OperTypeDict
    {
        public int ID { get; set; } = 0;
        public string Name { get; set; } = null!;
    }
}
