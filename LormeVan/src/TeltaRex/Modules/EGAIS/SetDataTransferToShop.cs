/*
 * Reads and writes shop transfer documents. DeserializeFile parses XML text into the static
 * TransferToShop, and GetFileTransferxml returns a new object holding its Date, Number and
 * Positions. For output, SerializeTransferToShop and SerializeTransferFromShop load a
 * TransferRegistr's stored file and map its rows through GetTransferToShopPositions or
 * GetTransferFromShopPositions. They wrap the result in a Documents envelope with the configured
 * FSRAR id, the current time and the register's operation number, then return the envelope
 * serialized as text. Both static fields hold the last document handled.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace LormeVan.TeltaRex.Modules.EGAIS
{
    /// <summary>
    /// маршрутно- 
    /// товарно-сопроводительная ТТН
    /// </summary>
    public static class SetDataTransferToShop
    {
        /// <summary>
        /// Each successful DeserializeFile overwrites this field. A failed parse leaves the
        /// previous value in place.
        /// </summary>
        public static TransferToShop TransferToShop = null;
        /// <summary>
        /// Each Serialize method call replaces this with the envelope it just built.
        /// </summary>
        public static Documents Documents = null;      
        public static bool DeserializeFile(string file)
        {
            try
            {
                XmlDocument Doc = new XmlDocument();
                // Malformed text throws here and is caught below, so the method returns false.
                Doc.LoadXml(file);
                using (var reader = XmlReader.Create(new StringReader(Doc.InnerXml)))
                {
                    var serializer = new System.Xml.Serialization.XmlSerializer(typeof(TransferToShop));
                    TransferToShop = (TransferToShop)serializer.Deserialize(reader);
                }                

            }
            catch (Exception ex)
            {
                // The log entry includes the full input text. The failure is reported only through
                // the return value.
                BusinesLogic.AppLogs.MessageLog(ex, "TransferToShop. DeserializeFile. file:" + file + "." + ex.ToString(), BusinesLogic.ELogStatus.Warning, false, true);
                return false;
            }

            return true;
        }             
        
        /// <summary>
        /// Returns null when DeserializeFile fails to read the given text.
        /// </summary>
        public static TransferToShop GetFileTransferxml(string file)
        {
            if (!DeserializeFile(file))
                return null;

            // Only Date, Number and Positions are carried over. Any other members of the parsed
            // object keep their defaults in the returned instance.
            return new TransferToShop
            {
                Date = TransferToShop.Date,
                Number = TransferToShop.Number,
                Positions = TransferToShop.Positions
            };

        }
        
        /// <summary>
        /// Builds one outgoing row per grid position, in grid order. Identity counts from 1, and
        /// each row carries the product code and the form B registration id.
        /// </summary>
        public static TransferFromShopPositionType[] GetTransferFromShopPositions(BusinesLogic.TeltaRexBindingList<Forms.ListGrid.TransferRegistrPosition> Positions)
        {
            List<TransferFromShopPositionType> FwbPositions = new List<TransferFromShopPositionType>();

            int index = 1;

            foreach (Forms.ListGrid.TransferRegistrPosition Position in Positions)
            {
                var q = Position.QuantityReg;
                var qb = Position.QuantityRegBase;

                var qt = 0M;
                // If QuantityReg equals QuantityRegBase, the transfer quantity is used as is. If
                // it equals one tenth of the base, the quantity is divided by 10. For example,
                // with reg 5, base 50 and transfer 20, the row sends 2. Any other ratio, and both
                // being zero, falls back to the unchanged quantity.
                if (q == qb)
                {
                    qt = Position.QuantityTransfer;
                }
                else if (q == qb / 10)
                {
                    qt = Position.QuantityTransfer / 10;
                }
                else qt = Position.QuantityTransfer;

                TransferFromShopPositionType gtin = new TransferFromShopPositionType()
                {
                    Identity = index.ToString(),
                    ProductCode = Position.AlkoCode,
                    Quantity = qt,
                    InformF2 = new InformF2TypeItem() { F2RegId = Position.FormaB }
                };

                FwbPositions.Add(gtin);

                index++;
            }
            return FwbPositions.ToArray();
        }

        /// <summary>
        /// Mirrors GetTransferFromShopPositions but builds TransferToShopPositionType rows. It uses
        /// the same 1-based numbering and the same tenth-quantity rule, so any change to that rule
        /// must be made in both methods.
        /// </summary>
        public static TransferToShopPositionType[] GetTransferToShopPositions(BusinesLogic.TeltaRexBindingList<Forms.ListGrid.TransferRegistrPosition> Positions)
        {
            List<TransferToShopPositionType> FwbPositions = new List<TransferToShopPositionType>();

            int index = 1;

            foreach (Forms.ListGrid.TransferRegistrPosition Position in Positions)
            {
                var q = Position.QuantityReg;
                var qb = Position.QuantityRegBase;

                var qt = 0M;
                // Example: reg 3, base 30 and transfer 12 give 1.2; reg 3, base 3 and transfer 12
                // give 12.
                if (q == qb)
                {
                    qt = Position.QuantityTransfer;
                }
                else if (q == qb / 10)
                {
                    qt = Position.QuantityTransfer / 10;
                }
                else qt = Position.QuantityTransfer;

                TransferToShopPositionType gtin = new TransferToShopPositionType()
                {
                    Identity = index.ToString(),
                    ProductCode = Position.AlkoCode,
                    Quantity = qt   ,
                    InformF2 = new InformF2TypeItem() { F2RegId = Position.FormaB }
                };

                FwbPositions.Add(gtin);

                index++;
            }

            return FwbPositions.ToArray();
        }

        /// <summary>
        /// Маршрутная ТТН
        /// </summary>
        /// <param name="tr"></param>
        /// <returns></returns>
        public static string SerializeTransferToShop(Forms.ListGrid.TransferRegistr tr)
        {
            Forms.ListGrid.TransferRegistrFile TransferRegistrFile = new Forms.ListGrid.TransferRegistrFile();
            // The positions come from the register's stored file, read through tr.DeserializeFile,
            // not from the object passed in.
            tr.DeserializeFile(out TransferRegistrFile);

            // TransferDate comes from the clock at the time this runs, not from the register.
            // TransferNumber is the register's operation number as text.
            Documents = new Documents
            {
                Owner = new SenderInfo
                {
                    FSRAR_ID = BusinesLogic.CurrentSettings_v2.Egais_FsrarID
                },
                Document = new DocBody
                {
                    ItemElementName = ItemChoiceType.TransferToShop,
                    Item = new TransferToShopType()
                    {
                        Header = new TransferToShopTypeHeader()
                        {
                            TransferNumber = tr.OperNumber.ToString(),
                            TransferDate = DateTime.Now,
                        },
                        Content = GetTransferToShopPositions(TransferRegistrFile.Positions)
                    }
                }
            };

            var serializer = new XmlSerializer(typeof(Documents));

            string s = "";
            using (var stream = new MemoryStream())
            {
                serializer.Serialize(stream, Documents);
                // Rewinding is required before reading, or the returned string would be empty.
                stream.Position = 0;
                s = new StreamReader(stream, Encoding.UTF8).ReadToEnd();

            }
            return s;
        }

        /// <summary>
        /// Товарно-сопроводительная ТТН в Розницу
        /// </summary>
        /// <param name="tr"></param>
        /// <returns></returns>
        public static string SerializeTransferFromShop(Forms.ListGrid.TransferRegistr tr)
        {
            Forms.ListGrid.TransferRegistrFile TransferRegistrFile = new Forms.ListGrid.TransferRegistrFile();
            tr.DeserializeFile(out TransferRegistrFile);

            // Same envelope as SerializeTransferToShop, but it uses the TransferFromShop choice
            // with the From header and position types.
            Documents = new Documents
            {
                Owner = new SenderInfo
                {
                    FSRAR_ID = BusinesLogic.CurrentSettings_v2.Egais_FsrarID
                },
                Document = new DocBody
                {
                    ItemElementName = ItemChoiceType.TransferFromShop,
                    Item = new TransferFromShopType()
                    {
                        Header = new TransferFromShopTypeHeader()
                        {
                            TransferNumber = tr.OperNumber.ToString(),
                            TransferDate = DateTime.Now,
                        },
                        Content = GetTransferFromShopPositions(TransferRegistrFile.Positions)
                    }
                }
            };

            var serializer = new XmlSerializer(typeof(Documents));

            string s = "";
            using (var stream = new MemoryStream())
            {
                serializer.Serialize(stream, Documents);
                // The stream is rewound before reading for the same reason as above.
                stream.Position = 0;
                s = new StreamReader(stream, Encoding.UTF8).ReadToEnd();

            }
            return s;
        }

    }
}
