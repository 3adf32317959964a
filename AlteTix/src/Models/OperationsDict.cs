/*
 * Keyless read model for rows of the Operations table, one row per goods line in a document.
 * Object, Good and operTypeDict are not mapped, so they stay null until calling code fills them.
 * ObjectName, GoodsName and OperName then return the related name, or an empty string while the
 * reference is null.
 */
using System;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AlteTix.Models
{
    [Table("Operations")]
    [Keyless]
    public class OperationsDict
    {
        public int ObjectID { get; set; } = 0;
        public int OperType { get; set; } = 0;
        public decimal Quantity { get; set; } = 0;
        public decimal PriceOut { get; set; } = 0;
        public decimal Pricein { get; set; } = 0;
        /// <summary>
        /// Discount is a double, so the decimal-to-float convention in DatabaseContext does not
        /// apply to it.
        /// </summary>
        public double Discount { get; set; } = 0;
        public int GoodID { get; set; } = 0;
        public DateTime CreatedDateTime { get; set; } = DateTime.MinValue;
        public int DocNumber { get; set; } = 0;
        [NotMapped]
        public ObjectDict Object { get; set; }
        /// <summary>
        /// EF Core does not map a property that has only a getter, so this needs no NotMapped
        /// attribute.
        /// </summary>
        public string ObjectName
        {
            get
            {
                if (Object != null)
                {
                    // This can still return null when the object row has no display name, because
                    // DisplayName is nullable.
                    return Object.DisplayName;
                }
                else
                {
                    return string.Empty;
                }
            }
        }
        [NotMapped]
        public GoodsDict Good { get; set; }
        public string GoodsName
        {
            get
            {
                if (Good != null)
                {
                    return Good.DisplayName;
                }
                else
                {
                    return string.Empty;
                }
            }
        }
        [NotMapped]
        public OperTypeDict operTypeDict { get; set; }
        public string OperName
        {
            get
            {
                if (operTypeDict != null)
                {
                    return operTypeDict.Name;
                }
                else
                {
                    return string.Empty;
                }
            }
        }            
    }
}
