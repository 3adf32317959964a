/*
 * Holds the shared in-memory tables of the EGAIS module as static fields, so every caller reads
 * and writes the same DataTable, DataSet and BindingSource instances. Tables builds each schema
 * lazily and skips any table that already has columns. It joins the six goods tables into DsTTN
 * with names and Identity-based relations, and, given a non-empty Identity, loads one goods row
 * and its child rows into the dr* fields. TablesClear empties the rows of the document tables and
 * keeps their columns, names and relations. Tables must run before any code relies on those
 * columns, names or relations, and again whenever the dr* fields should point at another goods
 * row.
 */
using System.Data;
using System.Windows.Forms;

namespace LormeVan.TeltaRex.Modules.EGAIS
{
    public class Datatables
    {
        /// <summary>
        /// Each of these three tables gets a single string column named url and nothing else.
        /// </summary>
        public static DataTable DT_ArrayWaybill = new DataTable();
        public static DataTable DT_ArrayForm2RegInfo = new DataTable();
        public static DataTable DT_ArrayTTNHistoryF2Reg = new DataTable();
        public static DataTable DTFormaB = new DataTable();
        public static DataTable DTGoods = new DataTable();
        public static DataTable DTGoodsProperties = new DataTable();
        public static DataTable DTProducer = new DataTable();
        public static DataTable DTBoxNum = new DataTable();
        public static DataTable DTAkciz = new DataTable();
        public static DataTable DTShipper = new DataTable();
        public static DataTable DTConsigne = new DataTable();
        public static DataTable DTDetailTTN = new DataTable();
        public static DataTable DTGetNotProcessedTTN = new DataTable();
        /// <summary>
        /// Created empty here and not bound to DTGetNotProcessedTTN anywhere in this class.
        /// </summary>
        public static BindingSource BSGetNotProcessedTTN = new BindingSource();

        public static DataTable DtTTNNotProcessed = new DataTable();

        public static DataTable DTGoodsBase = new DataTable();

        /// <summary>
        /// After the first Tables call it holds DTGoods, DTGoodsProperties, DTProducer, DTFormaB,
        /// DTAkciz and DTBoxNum plus the five goods relations; the other tables of this class stay
        /// outside it.
        /// </summary>
        public static DataSet DsTTN = new DataSet();

        /// <summary>
        /// Each Tables call gives these fields new DataRelation objects, while DsTTN keeps the ones
        /// from the first call, so the lookups in Tables go through DsTTN.Relations by name and not
        /// through these fields.
        /// </summary>
        public static DataRelation goods_properties;
        public static DataRelation goods_producer;
        public static DataRelation goods_formb;
        public static DataRelation goods_akciz;
        public static DataRelation goods_box;
        public static DataRelation goods_base;

        /// <summary>
        /// Set by Tables to the first DTGoods row whose Identity matches the argument; a call with
        /// an empty Identity leaves it and the arrays below as they were.
        /// </summary>
        public static DataRow drGoods = null;

        /// <summary>
        /// Child rows of drGoods through the relation of the matching name, filled in the same step
        /// as drGoods.
        /// </summary>
        public static DataRow[] drGoodsProperties = null;

        public static DataRow[] drGoodsAkciz = null;

        public static DataRow[] drGoodsProducer = null;

        public static DataRow[] drGoodsFormaB = null;

        public static DataRow[] drGoodsBase = null;

        /// <summary>
        /// Declared without an instance, so each of these stays null until something assigns it;
        /// only BSGetNotProcessedTTN, BsQueryFormB and BsQueryFormBDetails are created up front.
        /// </summary>
        public static BindingSource BsGoods;
        public static BindingSource BsGoodsProperties;

        public static BindingSource BsProducer;

        public static BindingSource BsBoxNum;

        public static BindingSource BsAkciz;

        public static BindingSource BsFormaB;
        public static BindingSource BsFormExciseBase;

        public static BindingSource BsPartnersBase;

        public static BindingSource BsFormBoperations;

        public static BindingSource BsShipper;

        public static BindingSource BsAllExcise;

        public static BindingSource BsQueryFormB = new BindingSource();

        public static BindingSource BsQueryFormBDetails = new BindingSource();

        public static DataTable DtQueryFormB = new DataTable();

        public static DataTable DtQueryFormBDetails = new DataTable();

        /// <summary>
        /// Every schema block checks first, so repeated calls add no duplicate columns, tables or
        /// relations; only the relation fields, the table names and the dr* lookup run again on
        /// each call.
        /// </summary>
        public static void Tables(string Identity)
        {
            // A table that already has columns is taken as fully built, so a column added to one
            // of these lists is not added to a table already built earlier in the process.
            if (DTGetNotProcessedTTN.Columns.Count == 0)
            {
                DTGetNotProcessedTTN.Columns.Add("Data", typeof(System.DateTime));
                DTGetNotProcessedTTN.Columns.Add("OperNumber", typeof(int));
                DTGetNotProcessedTTN.Columns.Add("intType", typeof(int));
                // Columns added without a type hold strings, so only Data, OperNumber and intType
                // are typed here; StatusInt is text in this table, unlike in DtTTNNotProcessed.
                DTGetNotProcessedTTN.Columns.Add("FileNotProcessedTTN");
                DTGetNotProcessedTTN.Columns.Add("BaseEditDoc");
                DTGetNotProcessedTTN.Columns.Add("StatusInt");
                DTGetNotProcessedTTN.Columns.Add("Status");
                DTGetNotProcessedTTN.Columns.Add("Signatura");
                DTGetNotProcessedTTN.Columns.Add("Ticket1");
                DTGetNotProcessedTTN.Columns.Add("Ticket1_Message");
                DTGetNotProcessedTTN.Columns.Add("BaseHistoryID");
                DTGetNotProcessedTTN.Columns.Add("DocSendID");
            }
            if (DtTTNNotProcessed.Columns.Count == 0)
            {

                DtTTNNotProcessed.Columns.Add("OperNumber", typeof(int));

                DtTTNNotProcessed.Columns.Add("TTNRegID");

                DtTTNNotProcessed.Columns.Add("FileGetTTN");
                DtTTNNotProcessed.Columns.Add("BaseEditDoc");
                DtTTNNotProcessed.Columns.Add("CreateDate", typeof(System.DateTime));

                DtTTNNotProcessed.Columns.Add("SendDate", typeof(System.DateTime));
                DtTTNNotProcessed.Columns.Add("StatusInt", typeof(int));
                DtTTNNotProcessed.Columns.Add("Status");
                DtTTNNotProcessed.Columns.Add("Signatura");
                DtTTNNotProcessed.Columns.Add("Ticket1");
                DtTTNNotProcessed.Columns.Add("Ticket1_Message");
                DtTTNNotProcessed.Columns.Add("BaseHistoryID");
                DtTTNNotProcessed.Columns.Add("DocSendID");
            }

            if (DT_ArrayWaybill.Columns.Count == 0)
            {
                DT_ArrayWaybill.Columns.Add("url");
            }

            if (DT_ArrayTTNHistoryF2Reg.Columns.Count == 0)
            {
                DT_ArrayTTNHistoryF2Reg.Columns.Add("url");

            }

            if (DT_ArrayForm2RegInfo.Columns.Count == 0)
            {
                DT_ArrayForm2RegInfo.Columns.Add("url");

            }

            if (DTFormaB.Columns.Count == 0)
            {
                DTFormaB.Columns.Add("Identity");
                DTFormaB.Columns.Add("FormB");
                DTFormaB.Columns.Add("BottlingDate");
            }


            if (DTGoods.Columns.Count == 0)
            {
                // All DTGoods columns are untyped strings, including Quantity, PriceIn, PriceOut
                // and Sum, so arithmetic on them needs a conversion first.
                DTGoods.Columns.Add("ID");
                DTGoods.Columns.Add("Code");
                //идентификатор позиции
                DTGoods.Columns.Add("Identity");
                DTGoods.Columns.Add("FullName");
                DTGoods.Columns.Add("Measure");

                DTGoods.Columns.Add("Quantity");
                DTGoods.Columns.Add("PurshaseQuantity");
                DTGoods.Columns.Add("PriceIn");
                DTGoods.Columns.Add("PriceOut");
                DTGoods.Columns.Add("Sum");
            }
            if (DTGoodsProperties.Columns.Count == 0)
            {
                //Identity - идентификатор позиции, так как записи в таблице будут повторятся. 
                DTGoodsProperties.Columns.Add("Identity");
                DTGoodsProperties.Columns.Add("ShortName");
                DTGoodsProperties.Columns.Add("FormaA");
                DTGoodsProperties.Columns.Add("AlkoCode");
                DTGoodsProperties.Columns.Add("Capacity"); //Объём упаковки в литрах
                DTGoodsProperties.Columns.Add("AlcVolume"); //Обхемная доля спирта в %

                DTGoodsProperties.Columns.Add("ProductVCode"); //Код вида продукции
                DTGoodsProperties.Columns.Add("FormaBTTN");
            }
            if (DTProducer.Columns.Count == 0)
            {
                // DTProducer carries Identity so it can be a child of DTGoods; DTShipper and
                // DTConsigne have the same fields without it and stay outside DsTTN.
                DTProducer.Columns.Add("ID");
                //Идентификатор производителя
                DTProducer.Columns.Add("Identity");
                DTProducer.Columns.Add("FullName");
                DTProducer.Columns.Add("ShortName");
                DTProducer.Columns.Add("INN");
                DTProducer.Columns.Add("KPP");
                DTProducer.Columns.Add("ClientRegID");
                DTProducer.Columns.Add("Description");
                DTProducer.Columns.Add("RegionCode"); //Регион
                DTProducer.Columns.Add("Country"); //Страна
            }
            if (DTShipper.Columns.Count == 0)
            {

                DTShipper.Columns.Add("ID");
                DTShipper.Columns.Add("FullName");
                DTShipper.Columns.Add("ShortName");
                DTShipper.Columns.Add("INN");
                DTShipper.Columns.Add("KPP");
                DTShipper.Columns.Add("ClientRegID");
                DTShipper.Columns.Add("Description");
                DTShipper.Columns.Add("RegionCode"); //Регион
                DTShipper.Columns.Add("Country"); //Страна
            }
            if (DTConsigne.Columns.Count == 0)
            {
                DTConsigne.Columns.Add("ID");
                DTConsigne.Columns.Add("FullName");
                DTConsigne.Columns.Add("ShortName");
                DTConsigne.Columns.Add("INN");
                DTConsigne.Columns.Add("KPP");
                DTConsigne.Columns.Add("ClientRegID");
                DTConsigne.Columns.Add("Description");
                DTConsigne.Columns.Add("RegionCode"); //Регион
                DTConsigne.Columns.Add("Country"); //Страна
            }
            if (DTAkciz.Columns.Count == 0)
            {
                DTAkciz.Columns.Add("Check", typeof(bool));
                DTAkciz.Columns.Add("Code");
                //Идентификатор позиции акцизной марки, Код
                DTAkciz.Columns.Add("Identity");
                DTAkciz.Columns.Add("GFullName");
                DTAkciz.Columns.Add("AlkoCode");
                DTAkciz.Columns.Add("BoxNumber");
                DTAkciz.Columns.Add("Akciza");
            }
            if (DTBoxNum.Columns.Count == 0)
            {
                //Identity - идентификатор позиции, так как записи в таблице будут повторятся. 
                DTBoxNum.Columns.Add("Identity");
                DTBoxNum.Columns.Add("BoxNumber");
            }
            // A DataTable can belong to only one DataSet and adding it twice throws, so the tables
            // are added only while DsTTN is still empty.
            if (DsTTN.Tables.Count == 0)
            { //добавление таблиц в DataSet
                // The tables join the DataSet before they are named, so they first get default
                // names; the renaming further down is what makes DsTTN.Tables["DTGoods"] resolve.
                DsTTN.Tables.Add(DTGoods);
                DsTTN.Tables.Add(DTGoodsProperties);
                DsTTN.Tables.Add(DTProducer);
                DsTTN.Tables.Add(DTFormaB);
                DsTTN.Tables.Add(DTAkciz);
                DsTTN.Tables.Add(DTBoxNum);
            }

            if (DTDetailTTN.Columns.Count == 0)
            {
                DTDetailTTN.Columns.Add("OperNumber");
                DTDetailTTN.Columns.Add("TTNReg");
                DTDetailTTN.Columns.Add("Date");
                DTDetailTTN.Columns.Add("ShippingDate");
                DTDetailTTN.Columns.Add("WbNumber");
                DTDetailTTN.Columns.Add("Identity");
                DTDetailTTN.Columns.Add("PositionCount");
                DTDetailTTN.Columns.Add("Sum");
                DTDetailTTN.Columns.Add("GoodsCount");


            }

            if (DtQueryFormB.Columns.Count == 0)
            {
                DtQueryFormB.Columns.Add("Data");
                // Only OperNumber is typed; StatusInt is a string column, so an int written to it
                // is stored as text, for example 5 as "5".
                DtQueryFormB.Columns.Add("OperNumber", typeof(System.Int32)); //номер операции
                DtQueryFormB.Columns.Add("Status"); //Статус документа
                DtQueryFormB.Columns.Add("StatusInt"); //Статус документа числовое представление
                DtQueryFormB.Columns.Add("FileDocQueryFormB"); //Файл 
                DtQueryFormB.Columns.Add("BaseEditDoc");
                DtQueryFormB.Columns.Add("BaseHistoryID");
            }
            if (DtQueryFormBDetails.Columns.Count == 0)
            {
                DtQueryFormBDetails.Columns.Add("Data");
                DtQueryFormBDetails.Columns.Add("RowNum", typeof(System.Int32));
                DtQueryFormBDetails.Columns.Add("GoodID");
                DtQueryFormBDetails.Columns.Add("GoodName");
                DtQueryFormBDetails.Columns.Add("FormB");
                DtQueryFormBDetails.Columns.Add("FormA");
                DtQueryFormBDetails.Columns.Add("Status");
                DtQueryFormBDetails.Columns.Add("StatusInt");
                DtQueryFormBDetails.Columns.Add("Signatura");
                DtQueryFormBDetails.Columns.Add("Ticket1_Message");
            }
            // Built with createConstraints false, so DTGoods.Identity gets no unique constraint
            // and the child tables get no foreign key: duplicate goods identities and child rows
            // without a matching goods row are both accepted.
            goods_properties = new DataRelation("goods_properties", DTGoods.Columns["Identity"], DTGoodsProperties.Columns["Identity"], false);

            goods_producer = new DataRelation("goods_producer", DTGoods.Columns["Identity"], DTProducer.Columns["Identity"], false);

            goods_formb = new DataRelation("goods_formb", DTGoods.Columns["Identity"], DTFormaB.Columns["Identity"], false);

            goods_akciz = new DataRelation("goods_akciz", DTGoods.Columns["Identity"], DTAkciz.Columns["Identity"], false);

            goods_box = new DataRelation("goods_box", DTGoods.Columns["Identity"], DTBoxNum.Columns["Identity"], false);

            // A relation name can be added to the DataSet only once, so they are added on the first call.
            if (DsTTN.Relations.Count == 0)
                DsTTN.Relations.AddRange(new DataRelation[] { goods_properties, goods_producer, goods_formb, goods_akciz, goods_box });

            DTGoods.TableName = "DTGoods";
            DTGoodsProperties.TableName = "DTGoodsProperties";
            DTProducer.TableName = "DTProducer";
            DTFormaB.TableName = "DTFormaB";
            DTAkciz.TableName = "DTAkciz";
            DTBoxNum.TableName = "DTBoxNum";
            DTGoodsBase.TableName = "DTGoodsBase";

            // Only the empty string skips the lookup; null passes this test and is searched as
            // Identity = ''.
            if (Identity != "")
            {
                // Single quotes are doubled so the value stays one string literal in the filter,
                // for example A'1 becomes Identity = 'A''1'. Taking [0] throws
                // IndexOutOfRangeException when no row matches, and with duplicates only the first
                // match is used.
                drGoods = DsTTN.Tables["DTGoods"].Select("Identity = '" + (Identity ?? "").Replace("'", "''") + "'")[0];
                // Child rows come through the relations held by DsTTN, the ones added on the first
                // call, matched on the Identity value of drGoods.
                drGoodsProperties = drGoods.GetChildRows(DsTTN.Relations["goods_properties"]);
                drGoodsAkciz = drGoods.GetChildRows(DsTTN.Relations["goods_akciz"]);
                drGoodsProducer = drGoods.GetChildRows(DsTTN.Relations["goods_producer"]);
                drGoodsFormaB = drGoods.GetChildRows(DsTTN.Relations["goods_formb"]);

            }


        }

        /// <summary>
        /// Empties the rows of the goods tables, DTDetailTTN, DTShipper and DTConsigne. Columns,
        /// table names, relations and DsTTN membership stay, the dr* fields still reference the
        /// removed rows, and the status, query and url tables keep their rows.
        /// </summary>
        public static void TablesClear()
        {
            // The parent can be cleared before its children because the relations carry no foreign
            // key constraints.
            DTGoods.Rows.Clear();
            DTAkciz.Rows.Clear();
            DTBoxNum.Rows.Clear();
            DTDetailTTN.Rows.Clear();
            DTFormaB.Rows.Clear();
            DTGoodsProperties.Rows.Clear();
            DTProducer.Rows.Clear();
            DTShipper.Rows.Clear();
            DTConsigne.Rows.Clear();
        }

    }

}
