/*
 * Writes goods and groups for a Shtrih-Print scale into an import text file, Import\PCScale.txt
 * under the export folder, together with BMP pictures in a Pictures folder, instead of talking to
 * the device directly. Inizialization must run before LoadGoodsScale, which builds the whole file
 * in memory. It writes a header, then D records for groups and goods, then R records for the
 * pictures that SaveImage managed to store. Only then is the text written to disk in code page
 * 1251. Dispose holds no connection or handle and only sets a flag.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager.Models.Devices_v3;
using LormeVan.DeviceManager.PC200;
using LormeVan.Resources;

namespace LormeVan.DeviceManager
{
    /// <summary>
    /// Implements IScale by producing files; IsRequestWeight is only stored and never read here.
    /// </summary>
    public class ShtrihPrintPC200 : IScale
    {
        private readonly ScaleDevice device;
        private readonly IDeviceResponse responseHost;

        /// <summary>
        /// Stays null until Inizialization runs. LoadGoodsScale on a null list throws inside its
        /// try and returns false.
        /// </summary>
        private List<Good_v3> goods;

        /// <summary>
        /// After the constructor this always ends with a backslash, so "Import\" and "Pictures\"
        /// can be appended directly.
        /// </summary>
        private readonly string pathExport;

        private bool disposed = false;

        public bool IsRequestWeight { get; set; }

        public ShtrihPrintPC200(ScaleDevice device, IDeviceResponse responseHost = null)
        {
            this.device = device;
            this.responseHost = responseHost;

            // Export goes to the device folder, or to the common offline path when none is set; a
            // trailing backslash is ensured so the subfolder names can be appended.
            pathExport = string.IsNullOrWhiteSpace(device.PathFolder) ? CurrentSettings_v2.PathOffline : device.PathFolder;
            pathExport = pathExport.EndsWith(@"\") ? pathExport : pathExport + @"\";
        }

        public void Inizialization(List<Good_v3> goods)
        {
            this.goods = goods;
        }

        /// <summary>
        /// Any exception is caught, logged as a warning and turned into false. The text file is
        /// written only at the very end, so a failure leaves no new PCScale.txt, though pictures
        /// saved by then remain in Pictures.
        /// </summary>
        public bool LoadGoodsScale()
        {
            try
            {
                // The encoder is looked up for BMP despite the variable name. The quality
                // parameter of 15 is passed along with it.
                ImageCodecInfo jpegEncoder = GlobalCommon.GetEncoder(ImageFormat.Bmp);
                EncoderParameters encoderParameters = new EncoderParameters(1);
                EncoderParameter parameter1 = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, 15L);
                encoderParameters.Param[0] = parameter1;

                StringBuilder sb = new StringBuilder();

                // File header lines, followed by group records, goods records and resource
                // records, each section separated by an empty line.
                sb.AppendLine("##@@&&");
                sb.AppendLine("#");
                sb.AppendLine();

                AppLogs.Info(Lang.ПодготовкаТоваровДляПередачиВВесы);

                // IDs are matched as exact strings against g.ID.ToString() with no trimming, so
                // "1,2" selects groups 1 and 2.
                string[] groupsId = device.GoodGroups.Split(',');

                DictionaryGroups.GetAll(out List<DictionaryGroups> dictionaryGroups);

                // GoodGroups "0" exports all groups; otherwise only the IDs in the comma-separated
                // list are exported.
                IEnumerable<DictionaryGroups> targetList = device.GoodGroups == "0" ? dictionaryGroups : dictionaryGroups.Where(g => groupsId.Any(s => s == g.ID.ToString())).ToList();

                // When no group matches, this section holds only the trailing empty line.
                foreach (DictionaryGroups item in targetList)
                {
                    // Group rows are written as D records with type 2 and the literal barcode
                    // "ГРУППА", using the group ID as both code and first group code.
                    ItemPC200 group = new ItemPC200
                    {
                        Code = item.ID.ToString(),
                        Barcode = "ГРУППА",
                        Name = item.Name,
                        Type = 2,
                        Price = "0",
                        GroupCode1 = item.ID,
                        GroupCode2 = 0,
                        GroupCode3 = 0,
                        GroupCode4 = 0
                    };

                    // Group field order is code, barcode, name, type, price and then group codes 1
                    // to 4, matching the first ten fields of a goods record.
                    sb.Append("<D ");
                    sb.Append(group.Code);
                    sb.Append(";");
                    sb.Append(group.Barcode);
                    sb.Append(";");
                    sb.Append(group.Name);
                    sb.Append(";");
                    sb.Append(group.Type);
                    sb.Append(";");
                    sb.Append(group.Price);
                    sb.Append(";");
                    sb.Append(group.GroupCode1);
                    sb.Append(";");
                    sb.Append(group.GroupCode2);
                    sb.Append(";");
                    sb.Append(group.GroupCode3);
                    sb.Append(";");
                    sb.AppendLine(group.GroupCode4.ToString());
                }

                sb.AppendLine();

                // Every good gets a D record here; nothing is filtered out, so a good whose chosen
                // barcode is shorter than 7 characters throws and aborts the whole export.
                foreach (Good_v3 item in goods)
                {
                    string barCode = string.Empty;
                    string code = string.Empty;
                    // BarcodeWeight takes precedence, and the plain Barcode is used only when it
                    // is blank.
                    if (string.IsNullOrWhiteSpace(item.BarcodeWeight))
                    {
                        barCode = item.Barcode;
                        // The product code is the five characters after the two-character prefix:
                        // "2012345678901" gives "12345". The barcode must be at least 7 characters
                        // long.
                        code = item.Barcode.Substring(2, 5);
                    }
                    else
                    {
                        barCode = item.BarcodeWeight;
                        // The same two-character prefix and five-character code rule applies to
                        // the weight barcode.
                        code = item.BarcodeWeight.Substring(2, 5);
                    }


                    // An empty or non-numeric shelf life leaves DateValidity at 0.
                    int.TryParse(item.Property.ShelfLife, out int shelfLife);

                    // Fields not set here keep the defaults of ItemPC200. Type is 0 when the
                    // barcode contains a dot and 1 otherwise.
                    ItemPC200 good = new ItemPC200()
                    {
                        Code = code,
                        Barcode = barCode,
                        Name = item.DisplayName,
                        Type = barCode.Contains('.') ? 0 : 1,
                        Price = item.PriceOut.ToString().Replace(',', '.'),
                        GroupCode1 = item.GroupID,
                        DateValidity = shelfLife
                    };

                    // The goods record repeats the group layout for its first ten fields and then
                    // continues with dates, label, tare and resource codes.
                    sb.Append("<D ");
                    sb.Append(good.Code);
                    sb.Append(";");
                    sb.Append(good.Barcode);
                    sb.Append(";");
                    sb.Append(good.Name);
                    sb.Append(";");
                    sb.Append(good.Type);
                    sb.Append(";");
                    sb.Append(good.Price);
                    sb.Append(";");
                    sb.Append(good.GroupCode1);
                    sb.Append(";");
                    sb.Append(good.GroupCode2);
                    sb.Append(";");
                    sb.Append(good.GroupCode3);
                    sb.Append(";");
                    sb.Append(good.GroupCode4);
                    sb.Append(";");
                    // Reserved fields 10 and 11 and fields 17 to 21 are appended with no separator
                    // between them, so the record's field count depends on this exact sequence.
                    sb.Append(good.Reserved10);
                    sb.Append(good.Reserved11);
                    sb.Append(good.DateValidity);
                    sb.Append(";");
                    sb.Append(good.DateSale);
                    sb.Append(";");
                    sb.Append(good.LabelCode);
                    sb.Append(";");
                    sb.Append(good.LockSale);
                    sb.Append(";");
                    sb.Append(good.ChangePrice);
                    sb.Append(";");
                    sb.Append(good.Reserved17);
                    sb.Append(good.Reserved18);
                    sb.Append(good.Reserved19);
                    sb.Append(good.Reserved20);
                    sb.Append(good.Reserved21);
                    sb.Append(good.Certificate);
                    sb.Append(";");
                    sb.Append(good.TareWeight1);
                    sb.Append(";");
                    sb.Append(good.TareWeight2);
                    sb.Append(";");
                    sb.Append(good.TareWeight3);
                    sb.Append(";");
                    sb.Append(good.TareCode1);
                    sb.Append(";");
                    sb.Append(good.TareCode2);
                    sb.Append(";");
                    sb.Append(good.TareCode3);
                    sb.Append(";");
                    sb.Append(good.NameCode);
                    sb.Append(";");
                    sb.Append(good.MessageCode);
                    sb.Append(";");
                    sb.Append(good.ImageCode);
                    sb.Append(";");
                    sb.Append(good.FileMessageCode);
                    sb.Append(";");
                    sb.Append(good.VideoCode);
                    sb.Append(";");
                    sb.AppendLine(good.SoundCode.ToString());
                }

                sb.AppendLine();

                // A third pass over the same goods list adds pictures after all goods records.
                // Goods without an image are skipped.
                foreach (Good_v3 item in goods)
                {
                    Bitmap img = item.GetImage(0);
                    if (img is null)
                    {
                        continue;
                    }

                    // The bitmap is encoded with the encoder and quality parameter chosen at the
                    // top. SaveImage then decodes these bytes and saves them again as BMP.
                    System.IO.MemoryStream streamImg = new System.IO.MemoryStream();
                    img.Save(streamImg, jpegEncoder, encoderParameters);
                    byte[] imageData = streamImg.ToArray();
                    // An R record is added only if the picture was written, so the import file
                    // never refers to a picture that was not saved.
                    if (SaveImage(imageData, item.Code))
                    {
                        // Type 3 marks a picture resource. NameFile is relative to the export
                        // folder and names the same file SaveImage writes, Pictures\<Code>.bmp.
                        ItemResourcePC200 resource = new ItemResourcePC200
                        {
                            Code = item.Code,
                            Type = 3,
                            NameFile = @"Pictures\" + item.Code + ".bmp"
                        };
                        // Unlike the goods record, every reserved field here is followed by its
                        // own semicolon, giving 21 separated fields before the file name.
                        sb.Append("<R ");
                        sb.Append(resource.Code);
                        sb.Append(";");
                        sb.Append(resource.Type);
                        sb.Append(";");
                        sb.Append(resource.Reserved3);
                        sb.Append(";");
                        sb.Append(resource.Reserved4);
                        sb.Append(";");
                        sb.Append(resource.Reserved5);
                        sb.Append(";");
                        sb.Append(resource.Reserved6);
                        sb.Append(";");
                        sb.Append(resource.Reserved7);
                        sb.Append(";");
                        sb.Append(resource.Reserved8);
                        sb.Append(";");
                        sb.Append(resource.Reserved9);
                        sb.Append(";");
                        sb.Append(resource.Reserved10);
                        sb.Append(";");
                        sb.Append(resource.Reserved11);
                        sb.Append(";");
                        sb.Append(resource.Reserved12);
                        sb.Append(";");
                        sb.Append(resource.Reserved13);
                        sb.Append(";");
                        sb.Append(resource.Reserved14);
                        sb.Append(";");
                        sb.Append(resource.Reserved15);
                        sb.Append(";");
                        sb.Append(resource.Reserved16);
                        sb.Append(";");
                        sb.Append(resource.Reserved17);
                        sb.Append(";");
                        sb.Append(resource.Reserved18);
                        sb.Append(";");
                        sb.Append(resource.Reserved19);
                        sb.Append(";");
                        sb.Append(resource.Reserved20);
                        sb.Append(";");
                        sb.Append(resource.Reserved21);
                        sb.Append(";");
                        sb.AppendLine(resource.NameFile);
                    }
                }

                // The Import folder is created on demand. Its existence is checked again
                // afterwards, because Create alone gives no clear result here.
                string path = pathExport + @"Import\";
                DirectoryInfo dirInfo = new DirectoryInfo(path);

                if (!dirInfo.Exists)
                {
                    dirInfo.Create();
                    dirInfo = new DirectoryInfo(path);

                    // When the folder still does not exist, nothing is written and the export
                    // reports false.
                    if (!dirInfo.Exists)
                    {
                        AppLogs.MessageLog(string.Format("Не найден путь: {0}", dirInfo.FullName), ELogStatus.Warning, false);
                        return false;
                    }
                }

                // The import file is written in Windows-1251, so Cyrillic names must be
                // representable in that code page.
                File.WriteAllText(path + @"PCScale.txt", sb.ToString(), Encoding.GetEncoding(1251));

                // Success means only that the file was written; the scale software has to pick it
                // up from the Import folder.
                return true;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, ex.Message, ELogStatus.Warning, false, true);
                return false;
            }
        }

        /// <summary>
        /// Returns true only when the picture is on disk, or when imageData is null. In
        /// LoadGoodsScale the bytes come from MemoryStream.ToArray, which never returns null.
        /// </summary>
        private bool SaveImage(byte[] imageData, string goodCode)
        {
            try
            {
                if (imageData == null)
                {
                    return true;
                }

                // pathExport already ends with a backslash, so this gives <export>\Pictures\.
                string path = pathExport + @"Pictures\";
                DirectoryInfo dirInfo = new DirectoryInfo(path);

                // Unlike the Import folder, Pictures is not created; if it is missing every
                // picture is skipped with a warning.
                if (!dirInfo.Exists)
                {
                    AppLogs.MessageLog(string.Format("Не найден путь: {0}", dirInfo.FullName), ELogStatus.Warning, false);
                    return false;
                }

                // Decoding and saving errors, such as unreadable bytes or a locked file, are
                // caught and logged, and false is returned so no R record is written for this
                // good.
                MemoryStream ms = new MemoryStream(imageData);
                Image image = Image.FromStream(ms);
                image.Save(path + @"\" + goodCode + ".bmp", ImageFormat.Bmp);

                return true;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [SaveImage]", ELogStatus.Warning, false, true);
                return false;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Holds no unmanaged state, so both paths only mark the object as disposed.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                disposed = true;
            }
        }

        /// <summary>
        /// Calls Dispose(false), which sets the flag only and releases nothing.
        /// </summary>
        ~ShtrihPrintPC200()
        {
            Dispose(false);
        }
    }
}
