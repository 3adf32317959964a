/*
 * Keyless read models for payment types and for rows of the Payments table. A PaymentsDict row
 * holds the object, operation type, document number, sum and payment type IDs. Its unmapped
 * ObjectDict, OperTypeDict and PayTypeDict references, once calling code sets them, supply
 * ObjectName, OperName and PayName. Each of these returns an empty string while its reference is
 * null.
 */
using System;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations.Schema;

namespace AlteTix.Models
{
    [Table("PaymentsTypes")]
    [Keyless]
    public class PayTypeDict
    {
        public int ID { get; set; } = 0;
        public string Name { get; set; } = null!;
    }

    /// <summary>
    /// There is no key, so EF Core returns these rows without change tracking.
    /// </summary>
    [Table("Payments")]
    [Keyless]
    public class PaymentsDict
    {
        public int ObjectID { get; set; } = 0;
        public int OperType { get; set; } = 0;
        public int DocNumber { get; set; } = 0;
        /// <summary>
        /// Stored as a float column through the decimal convention in DatabaseContext.
        /// </summary>
        public decimal PaySum { get; set; } = 0;
        public int PayType { get; set; } = 0;
        /// <summary>
        /// The date property is named CreatedDate here but CreatedDateTime in OperationsDict.
        /// </summary>
        public DateTime CreatedDate { get; set; } = DateTime.MinValue;
        [NotMapped]
        public ObjectDict Object { get; set; }
        public string ObjectName
        {
            get
            {
                if (Object != null)
                {
                    return Object.DisplayName;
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
        [NotMapped]
        public PayTypeDict payTypeDict { get; set; }
        public string PayName
        {
            get
            {
                if (payTypeDict != null)
                {
                    return payTypeDict.Name;
                }
                else
                {
                    return string.Empty;
                }
            }
        }
    }
}
