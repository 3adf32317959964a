/*
 * Defines string-only settings holders, one per Excel import kind, and two reflection helpers that
 * copy values between such a holder and a Name/Text/Value DataTable like the ones CreateTables
 * builds. ClassSettings groups one holder of each kind. FillDataTableFromClass writes property
 * values into the Value column of rows whose Name equals a property name, and
 * FillClassFromDataTable reads them back the same way. Property names are therefore the only link
 * between the two shapes: a table row with no property of the same name, such as Sheet or EndRow,
 * is left out in both directions.
 */
namespace LormeVan.TeltaRex.Modules.ImportExcel
{
    using System;
    using System.Data;
    using System.Windows.Forms;
    using System.Reflection;

    /// <summary>
    /// Holds one settings object per import kind; none is created here, so each property is null
    /// until a caller assigns it.
    /// </summary>
    public class ClassSettings
    {
        public CreateClasses.CreateAttributes CreateAttributes { get; set; }
        public CreateClasses.CreatePartners CreatePartners { get; set; }
        public CreateClasses.CreateExcise CreateExcise { get; set; }
        public CreateClasses.CreateGoods CreateGoods { get; set; }
        public CreateClasses.CreateGoods CreateOperations { get; set; }
        public CreateClasses.CreateShortsOperations CreateShortsOperations { get; set; }
        public CreateClasses.CreateAlcoGoods CreateAlcoGoods { get; set; }
        public CreateClasses.CreatePartnerBonuses CreatePartnerBonuses { get; set; }
        public CreateClasses.CreatePartnerOborot CreatePartnerOborot { get; set; }

    }
    public class CreateClasses
    {
        /// <summary>
        /// Every member of these nested classes is a string, numbers such as StartRow and prices
        /// included, so Convert.ChangeType in FillClassFromDataTable only ever converts to string;
        /// StartRow is in each class because CreateTables adds a StartRow row in both of its modes.
        /// </summary>
        public class CreateAttributes
        {
            public string StartRow { get; set; }
            public string GoodName { get; set; }
            public string Value { get; set; }
            public string Barcode { get; set; }
            public string PriceIN { get; set; }
            public string PriceOut { get; set; }
            public string TypeID { get; set; }
            public string ExpDate { get; set; }
            public string Grouping { get; set; }
            public string GoodGroup { get; set; }
        }

        /// <summary>
        /// Each property name here matches one Name value of the partners table built by
        /// CreateTables.CreatePartners, so all twenty-eight field rows plus StartRow round-trip
        /// through the fill helpers.
        /// </summary>
        public class CreatePartners
        {
            public string StartRow { get; set; }
            public string Code { get; set; }
            public string DisplayName { get; set; }
            public string PrintName { get; set; }
            public string Address { get; set; }
            public string AddressBusiness { get; set; }
            public string IdentityNumber { get; set; }
            public string TaxNumber { get; set; }
            public string RegistrationNumber { get; set; }
            public string UniqueCode { get; set; }
            public string ResponsiblePerson { get; set; }
            public string Director { get; set; }
            public string Accountant { get; set; }
            public string Phone { get; set; }
            public string Email { get; set; }
            public string CardNumber { get; set; }
            public string BankName { get; set; }
            public string BankCode { get; set; }
            public string BankSwift { get; set; }
            public string BankAccount { get; set; }
            public string BankAccount2 { get; set; }
            public string ClassifierCode { get; set; }
            public string PublicCode { get; set; }
            public string Discount { get; set; }
            public string TypeID { get; set; }
            public string PriceGroupID { get; set; }
            public string Note { get; set; }
            public string GroupID { get; set; }
            public string Status { get; set; }
        }

        public class CreateExcise
        {
            public string StartRow { get; set; }
            public string AlcoCode { get; set; }
            public string ObjectCode { get; set; }
            public string FormA { get; set; }
            public string FormB { get; set; }
            public string Excise { get; set; }
        }

        public class CreateGoods
        {
            public string StartRow { get; set; }
            public string Code { get; set; }
            public string Article { get; set; }
            public string DisplayName { get; set; }
            public string PrintName { get; set; }
            public string Description { get; set; }
            public string Barcode { get; set; }
            public string OtherBarcode { get; set; }
            public string BarcodeWeight { get; set; }
            public string MeasureMain { get; set; }
            public string MeasureAdv { get; set; }
            public string Ratio { get; set; }
            public string VatGroupID { get; set; }
            public string Tags { get; set; }
            public string Quantity { get; set; }
            public string Image { get; set; }
            public string GroupID { get; set; }
            public string TypeID { get; set; }
            public string Status { get; set; }
            /// <summary>
            /// Only PriceGroup1 and PriceGroup2 exist as properties, matching the settings-mode
            /// goods table, which keeps just the price groups with ID 1 or 2; a PriceGroup3 row
            /// finds no property and is skipped.
            /// </summary>
            public string PriceGroup2 { get; set; }
            public string PriceGroup1 { get; set; }

            // Свойства товаров
            public string Prop1 { get; set; }
            /// <summary>
            /// A table row named Prop plus an ID, such as Prop7, that has no property of that name
            /// in this list is ignored by both fill helpers.
            /// </summary>
            public string Prop2 { get; set; }
            public string Prop3 { get; set; }
            public string Prop4 { get; set; }
            public string Prop5 { get; set; }
            public string Prop10 { get; set; }
            public string Prop13 { get; set; }
            public string Prop15 { get; set; }
            public string Prop16 { get; set; }
        }

        /// <summary>
        /// The shorts-operations table also carries VatIn and VatOut rows; with no properties of
        /// those names here, their values are never copied in or out.
        /// </summary>
        public class CreateShortsOperations
        {
            public string StartRow { get; set; }
            public string Code { get; set; }
            public string DisplayName { get; set; }
            public string PriceIn { get; set; }
            public string PriceOut { get; set; }
            public string Quantity { get; set; }
        }

        public class CreateAlcoGoods
        {
            public string StartRow { get; set; }
            public string Code { get; set; }
            public string DisplayName { get; set; }
            public string Barcode { get; set; }
            public string MeasureMain { get; set; }
            public string MeasureAdv { get; set; }
            public string Ratio { get; set; }
            public string VatGroupID { get; set; }
            public string GroupID { get; set; }
            public string AlcoCode { get; set; }
            public string CodeAP { get; set; }
            public string Importer { get; set; }
            public string Producer { get; set; }
            public string Volume { get; set; }
            public string Capacity { get; set; }
            public string PriceGroup2 { get; set; }
            public string PriceGroup1 { get; set; }

            // Свойства товаров
            public string Prop10 { get; set; }
            /// <summary>
            /// Only the Prop10 and Prop15 rows of the alco goods table reach this class; any other
            /// Prop row there is dropped by the name matching.
            /// </summary>
            public string Prop15 { get; set; }
        }

        public class CreatePartnerBonuses
        {
            public string StartRow { get; set; }
            public string Code { get; set; }
            public string Name { get; set; }
            public string CardNumber { get; set; }
            public string Sum { get; set; }
        }
        public class CreatePartnerOborot
        {
            public string StartRow { get; set; }
            public string Code { get; set; }
            public string Name { get; set; }
            public string PartnerType { get; set; }
            public string Sum { get; set; }
        }


        /// <summary>
        /// Walks the table rows, reads column 0 as a property name and column 2 as the value, and
        /// sets the first public property whose name is exactly equal (case-sensitive). A row with
        /// no matching name or a DBNull value leaves the object untouched, while an empty string is
        /// assigned as an empty string. Example: row {StartRow, Начальная строка, 5} sets StartRow
        /// to "5".
        /// </summary>
        public static void FillClassFromDataTable(object obj, DataTable dataTable)
        {
            var properties = obj.GetType().GetProperties();

            foreach (DataRow row in dataTable.Rows)
            {
                var property = Array.Find(properties, p => p.Name == row[0].ToString());
                // Skipping DBNull keeps the round trip with FillDataTableFromClass stable: a null
                // property written out as DBNull stays unset when read back.
                if (property != null && row[2] != DBNull.Value)
                {
                    // ChangeType converts the cell to the property's declared type; for the string
                    // properties above it yields the cell's text.
                    var convertedValue = Convert.ChangeType(row[2], property.PropertyType);
                    property.SetValue(obj, convertedValue);
                }
            }
        }

        /// <summary>
        /// Inverse of FillClassFromDataTable: for each row whose column 0 names a property, writes
        /// that property's value into column 2, turning null into DBNull. Rows with no matching
        /// property keep whatever column 2 already held, so Sheet and EndRow values entered
        /// elsewhere survive.
        /// </summary>
        public static void FillDataTableFromClass(object obj, DataTable dataTable)
        {
            var properties = obj.GetType().GetProperties();

            foreach (DataRow row in dataTable.Rows)
            {
                var name = row[0].ToString();
                foreach (var property in properties)
                {
                    if (property.Name == name)
                    {
                        // The break ends the search at the first matching property, so each row
                        // receives at most one value.
                        row[2] = property.GetValue(obj) ?? DBNull.Value;
                        break;
                    }
                }
            }
        }

    }

}
