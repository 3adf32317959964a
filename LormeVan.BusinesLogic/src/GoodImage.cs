/*
 * Stores and loads one picture per good or per good variant, keyed by the pair GoodID and
 * AttributeID. When the PathDirectoryImages setting names an existing directory, AddUpdate writes
 * a PNG file named GoodID_AttributeID into it. GetImage reads that file back, falling back to the
 * GoodsImages table when no such file exists. Without that directory both methods use the table,
 * where AddUpdateBase updates the row for the pair or inserts one. GetAll lists the table rows
 * without their image bytes, and GetDefaultImage picks a bundled stock picture by matching the
 * start of a product name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;

namespace LormeVan.BusinesLogic
{
	/// <summary>
	/// Модель хранения картинки для товара
	/// </summary>
	public class GoodImage
	{
		/// <summary>
		/// Значение первичного ключа
		/// </summary>
		public int ID { get; set; }
        /// <summary>
        /// Уникально идентификатор товара
        /// </summary>
        public int GoodID { get; set; }
        /// <summary>
        /// Уникально идентификатор картинки характеристики товара
        /// <para>(0 - картинка для товара, а не характеристики)</para>
        /// <para>(> 0 - картинка для характеристики товара)</para>
        /// </summary>
        public int AttributeID { get; set; }
        /// <summary>
        /// Название файла картинки
        /// </summary>
        public string FileName { get; set; }
        /// <summary>
        /// Данные картинки для записи в БД.
        /// <para>Если путь определен - запись картинок будет напрямую</para>
        /// <para>Если путь не определен - запись картинок будет в БД</para>
        /// </summary>
        public byte[] ImageData { get; set; }

        /// <summary>
        /// Получение все картинок товаров
        /// </summary>
        /// <param name="images">Список картинок товаров</param>
        /// <returns>
        /// <para>Если картинки получены удачно - возвращает true</para>
        /// <para>В противном случае - false</para>
        /// </returns>
        public static bool GetAll(out List<GoodImage> images)
        {
            // The list is created before the query, so the out parameter is never null. On failure
            // it holds whatever rows were read before the error.
            images = new List<GoodImage>();
            return GoodImage.GetAllBase(images);
        }
        /// <summary>
        /// Получить картинку по умолчанию для товара
        /// </summary>
        /// <param name="goodName">
        /// Наименование товара и характеристики
        /// </param>
        /// <returns>
        /// Если картинка по умолчанию у товара найдена - возвращается картинка товара по умолчанию
        /// <para>В противном случае - возвращает null</para>
        /// </returns>
        public byte[] GetDefaultImage(string goodName)
        {
            // A null goodName makes StartsWith throw; the catch logs it and returns null, the same
            // result as no match.
            try
            {
                // Matching is a case-sensitive test of whether the good name starts with an entry's
                // Value or Name; the first hit in list order wins.
                ItemType defaultFileNameImage = this.DefaultImages().FirstOrDefault(i => goodName.StartsWith(i.Value) || (i.Name != null && goodName.StartsWith(i.Name)));
                // Because the first hit wins, an earlier entry shadows a later one that shares its
                // start. "Яблоки жёлтые" matches "Яблоки" before "ЯблокиЖёлтые" is tried, while
                // the lowercase "яблоки жёлтые" reaches that later entry through its Name.
                if (defaultFileNameImage == null)
                {
                    return null;
                }
                // The file name is the matched entry's Value followed by " 3.png", inside a fixed
                // folder under the program directory. A missing file gives null, just like no
                // match.
                var filePath = $"{Paths.Program}\\Media\\GoodsImages\\Прямоугольник\\{defaultFileNameImage.Value} 3.png";
                var file = new FileInfo(filePath);
                if (!file.Exists)
                {
                    return null;
                }
                using (var fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                {
                    // The whole file is read into a buffer sized to its length, and the stream is
                    // closed before the bytes are returned.
                    var buf = new byte[fs.Length];
                    fs.Read(buf, 0, buf.Length);
                    return buf;
                }
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, "Method [GoodImage.GetDefaultImage]", ELogStatus.Information, false, true);
                return null;
            }
        }
        private List<ItemType> DefaultImages()
        {
            // A new list is built on every call. Its order matters because names are tested
            // against the entries from top to bottom.
            return new List<ItemType>()
            {
                new ItemType() { Value = "Абрикосы", Name="абрикос"},
                new ItemType() { Value = "Авокадо"},
                new ItemType() { Value = "Ананас"},
                new ItemType() { Value = "Апельсин"},
                new ItemType() { Value = "Арбуз"},
                new ItemType() { Value = "Бананы", Name="банан"},
                new ItemType() { Value = "Вишня"},
                new ItemType() { Value = "Груши"},
                new ItemType() { Value = "Дыня"},
                new ItemType() { Value = "Капуста"},
                new ItemType() { Value = "КапустаЦветная", Name="цветная капуста"},
                new ItemType() { Value = "Картофель", Name="картошка"},
                new ItemType() { Value = "Киви"},
                new ItemType() { Value = "Клубника"},
                new ItemType() { Value = "Кокосы", Name="кокос"},
                new ItemType() { Value = "ЛукЗелёный", Name="лук зелёный"},
                new ItemType() { Value = "ЛукПорей", Name="лук порей"},
                new ItemType() { Value = "ЛукРепчатый", Name="лук репчатый"},
                new ItemType() { Value = "Мандарины", Name="Мандарин"},
                new ItemType() { Value = "Нектарин"},
                new ItemType() { Value = "Огурцы"},
                new ItemType() { Value = "ПерецБолгарский", Name="перец болгарский"},
                new ItemType() { Value = "ПерецЧили", Name="перец чили"},
                new ItemType() { Value = "Персик"},
                new ItemType() { Value = "Петрушка"},
                new ItemType() { Value = "Помидоры", Name="помидор"},
                new ItemType() { Value = "ПомидорыЧерри", Name="помидоры черри"},
                new ItemType() { Value = "Свекла"},
                new ItemType() { Value = "Слива"},
                new ItemType() { Value = "Тыква"},
                new ItemType() { Value = "Укроп"},
                new ItemType() { Value = "Чеснок"},
                new ItemType() { Value = "Яблоки"},
                new ItemType() { Value = "ЯблокиЖёлтые", Name="яблоки жёлтые"},
                new ItemType() { Value = "ЯблокиЗелёные", Name="яблоки зелёные"},
            };
        }
        /// <summary>
        /// Получить картинку в формате Bitmap
        /// </summary>
        /// <returns> <para>Если картинка существует - возвращает картинку</para> <para>В противном случае - возвращает null</para> </returns>
        public Bitmap GetImage()
        {
            try
            {
                // A blank setting, a directory that does not exist, or no matching file each fall
                // back to GetImageBase. That yields null when the table has no picture for the
                // pair.
                string imageDirectory = CurrentSettings_v2.ToSetting("PathDirectoryImages");
                if (string.IsNullOrWhiteSpace(imageDirectory))
                {
                    this.GetImageBase(out Bitmap goodImage);
                    return goodImage;
                }
                DirectoryInfo directory = new DirectoryInfo(imageDirectory);
                if (!directory.Exists)
                {
                    this.GetImageBase(out Bitmap goodImage);
                    return goodImage;
                }
                string imagePath = string.Empty;
                bool imageExists = false;
                var extensions = new string[] { "png", "jpg", "jpeg" };
                for (var i = 0; i < extensions.Length; i++)
                {
                    var extension = extensions[i];
                    // Extensions are tried in the order png, jpg, jpeg, and the first existing
                    // file wins; the name uses GoodID, as AddUpdate saves it.
                    imagePath = $"{imageDirectory}\\{GoodID}_{AttributeID}.{extension}";
                    var image = new FileInfo(imagePath);
                    if (image.Exists)
                    {
                        imageExists = true;
                        break;
                    }
                }
                if (!imageExists)
                {
                    this.GetImageBase(out Bitmap goodImage);
                    return goodImage;
                }
                // The file is copied into memory first, so the file handle is released when the
                // using block ends. The MemoryStream is left open because GDI+ needs the source
                // stream for the whole life of an image loaded from it. A decoded image that is
                // not a Bitmap comes back as null through the as cast.
                using (var fs = new FileStream(imagePath, FileMode.Open, FileAccess.Read))
                {
                    var buf = new byte[fs.Length];
                    fs.Read(buf, 0, buf.Length);
                    return Image.FromStream(new MemoryStream(buf)) as Bitmap;
                }
            }
            catch (Exception e)
            {
                // Any exception, including an undecodable file, is logged and gives null.
                AppLogs.MessageLog(e, "Method [GetImage]", ELogStatus.Information, false, true);
                return null;
            }
        }
        /// <summary>
        /// Создать / Обновить картинку товара
        /// </summary>
        /// <returns>
        /// <para>Если картинка создана / обновлена удачно - возвращает true</para>
        /// <para>В противном случае - false</para>
        /// </returns>
        public bool AddUpdate()
        {
            try
            {
                // No image data means nothing to save. This counts as success, and any stored
                // picture stays as it is.
                if (this.ImageData == null)
                {
                    return true;
                }
                string imageDirectory = CurrentSettings_v2.ToSetting("PathDirectoryImages");
                // Without a usable directory the bytes go to the GoodsImages table instead.
                if (string.IsNullOrWhiteSpace(imageDirectory))
                {
                    return this.AddUpdateBase();
                }
                DirectoryInfo directory = new DirectoryInfo(imageDirectory);
                if (!directory.Exists)
                {
                    return this.AddUpdateBase();
                }
                // The bytes are decoded and re-encoded as PNG whatever their source format,
                // overwriting any earlier file for the same good and variant; the table is not
                // touched in this branch. GetImage tries png first, so it finds this file even if
                // an older jpg or jpeg with the same name remains.
                var image = new MemoryStream(this.ImageData);
                var bitmap = Image.FromStream(image);
                bitmap.Save($"{imageDirectory}\\{GoodID}_{AttributeID}.png", ImageFormat.Png);
                return true;
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, "Method [AddUpdate]", ELogStatus.Information, false, true);
                return false;
            }
        }

        private static bool GetAllBase(List<GoodImage> images)
        {
            try
            {
                using (var con = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    // выборка изображений
                    var cmd = new SqlCommand("SELECT [ID], [GoodID], [AttributeID], [FileName] FROM [GoodsImages]", con);
                    cmd.CommandTimeout = 0;
                    con.Open();
                    var reader = cmd.ExecuteReader();
                    // An empty table returns false, the same result as a failed query.
                    if (!reader.HasRows)
                    {
                        return false;
                    }
                    var ioID = reader.GetOrdinal("ID");
                    var ioGoodID = reader.GetOrdinal("GoodID");
                    var ioAttributeID = reader.GetOrdinal("AttributeID");
                    var ioFileName = reader.GetOrdinal("FileName");
                    while (reader.Read())
                    {
                        // A NULL in any of the four columns makes its typed getter throw. The
                        // catch then returns false, with the rows read so far already in the list.
                        var image = new GoodImage()
                        {
                            ID = reader.GetInt32(ioID),
                            GoodID = reader.GetInt32(ioGoodID),
                            AttributeID = reader.GetInt32(ioAttributeID),
                            FileName = reader.GetString(ioFileName)
                        };
                        images.Add(image);
                    }
                    return true;
                }
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, "Method [GetAllBase]", ELogStatus.Information, false, true);
                return false;
            }
        }
        private void GetImageBase(out Bitmap goodImage)
        {
            // goodImage is set to null first so that every exit, errors included, leaves it
            // defined.
            goodImage = null;
            try
            {
                using (var con = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    con.Open();
                    var cmd = new SqlCommand("SELECT [ImageData] FROM [GoodsImages] WHERE [GoodID]=@GoodID AND [AttributeID]=@AttributeID", con);
                    cmd.Parameters.AddWithValue("@GoodID", GoodID);
                    cmd.Parameters.AddWithValue("@AttributeID", AttributeID);
                    cmd.CommandTimeout = 120;
                    // ExecuteScalar gives null when no row matches the pair, and only the first
                    // row's data is used when several do. A row whose ImageData is NULL yields
                    // DBNull, the cast throws, and the catch leaves goodImage null.
                    var imageArray = (byte[])cmd.ExecuteScalar();
                    if (imageArray == null)
                    {
                        return;
                    }
                    MemoryStream memory = new MemoryStream(imageArray);
                    // As in GetImage, the memory stream is kept open because the Bitmap reads from
                    // it for as long as it lives.
                    goodImage = new Bitmap(memory);
                }
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, "Method [Good_v3.GetImageBase]", ELogStatus.Information, false, true);
            }
        }
        private bool AddUpdateBase()
        {
            try
            {
                // A blank FileName is replaced by a new GUID with a .jpg suffix and kept on the
                // object. The name is stored in the row whatever format the bytes actually have.
                FileName = string.IsNullOrWhiteSpace(FileName) ? System.Guid.NewGuid().ToString() + ".jpg" : FileName;
                using (var con = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    con.Open();
                    SqlCommand cmd = null;
                    var cmdSelect = new SqlCommand("SELECT ID FROM [GoodsImages] WHERE [GoodID]=@GoodID AND [AttributeID]=@AttributeID", con);
                    cmdSelect.Parameters.AddWithValue("@GoodID", GoodID);
                    cmdSelect.Parameters.AddWithValue("@AttributeID", AttributeID);
                    // The existence check by GoodID and AttributeID decides between updating the
                    // pair's row and inserting a new one.
                    if (cmdSelect.ExecuteScalar() != null)
                    {
                        // The update rewrites every row of the pair, so duplicate rows would all
                        // receive the same name and data.
                        cmd = new SqlCommand("UPDATE [GoodsImages] SET [FileName]=@FileName, [ImageData]=@ImageData WHERE [GoodID]=@GoodID AND [AttributeID]=@AttributeID", con);
                        cmd.Parameters.AddWithValue("@GoodID", GoodID);
                        cmd.Parameters.AddWithValue("@FileName", FileName);
                        cmd.Parameters.AddWithValue("@ImageData", ImageData);
                        cmd.Parameters.AddWithValue("@AttributeID", AttributeID);
                    }
                    else
                    {
                        cmd = new SqlCommand("INSERT INTO [GoodsImages] ([GoodID], [AttributeID], [FileName], [ImageData]) VALUES (@GoodID, @AttributeID, @FileName, @ImageData)", con);
                        cmd.Parameters.AddWithValue("@GoodID", GoodID);
                        cmd.Parameters.AddWithValue("@FileName", FileName);
                        cmd.Parameters.AddWithValue("@ImageData", ImageData);
                        cmd.Parameters.AddWithValue("@AttributeID", AttributeID);
                    }
                    cmd.CommandTimeout = 120;
                    // Success means at least one row was changed or inserted.
                    return cmd.ExecuteNonQuery() > 0;
                }
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, "Method [Good_v3.AddUpdateImageBase]", ELogStatus.Information, false, true);
                return false;
            }
        }
    }
}
