/*
 * Keyless read model for rows of the Goods table: goods ID, display name, code and main measure
 * unit.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations.Schema;

namespace AlteTix.Models
{
    [Table("Goods")]
    [Keyless]
    public class GoodsDict
    {
        public int ID { get; set; } = 0; //ID объекта
        public string? DisplayName { get; set; } = null!;
        public string? Code { get; set; } = null!;
        public string? MeasureMain { get; set; }
    }
}
