/*
 * Keyless read model for the Objects table, pairing each object ID with its display name.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations.Schema;

namespace AlteTix.Models
{
    [Table("Objects")]
    [Keyless]
    public class ObjectDict
    {
        public int ID { get; set; } = 0; //ID объекта
        public string? DisplayName { get; set; } = null!;
    }
}
