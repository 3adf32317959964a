/*
 * Maintenance actions on the shop database and image files: reset goods-group visibility settings,
 * purge operations with status 0 and their payments, export and then delete stored images linked
 * to older operations of type 2, re-encode every stored good image as a low-quality JPEG, renumber
 * codes or weight barcodes for goods in chosen groups, and copy payments that have no cashbook
 * match into cashbook. Three of the actions first ask the user for a Yes/No confirmation. Each
 * database action picks one of two SQL texts by CurrentSettings_v2.DatabaseType, a PostgreSQL form
 * when it is 2 and a SQL Server form otherwise, and runs it through a QueryProvider.
 * RemoveRevokeDocs, DeleteImage and InsertKudir catch their exceptions and write them to AppLogs
 * instead of rethrowing.
 */
using LormeVan;
using LormeVan.BusinesLogic;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Transactions;
using System.Windows.Forms;

namespace LormeVan
{
    /// <summary>
    /// The class has no fields, so its public methods do not depend on each other and can be called
    /// in any order.
    /// </summary>
    public class MethodsGodMode
    {
        public void ShowGoodsGroups()
        {
            var answer = MessageBox.Show("Вы действительно хотите все группы товаров сделать видимыми для фронта?", "Внимание", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (answer != DialogResult.Yes)
                return;
            // Both settings are written as "0" and saved before the in-memory CurrentSettings_v2
            // properties are updated below, so the stored and cached values agree once the method
            // returns.
            CurrentSettings_v2.SetSetting("GoodsGroupsVisible", "0");
            CurrentSettings_v2.SetSetting("GoodsGroupsSearch", "0");
            Setting.Save();

            CurrentSettings_v2.GoodsGroupsVisible = "0";
            CurrentSettings_v2.GoodsGroupsSearch = "0";
            AppLogs.ShowInfo("Все группы товаров отмечены видимыми в магазине");
        }

        public void RemoveRevokeDocs()
        {
            try
            {
                if (MessageBox.Show("Вы действительно хотите безвозвратно удалить все аннулированные документы?", "Внимание", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    return;

                string sql;
                // The first query only builds the log text: it counts distinct document numbers
                // with status 0 for each operation type name.
                if (CurrentSettings_v2.DatabaseType == 2)
                {
                    sql = @"SELECT ot.name AS name, COUNT(DISTINCT o.docnumber) AS count FROM operations o LEFT JOIN operationstypes ot ON ot.id = o.opertype WHERE o.status = 0 GROUP BY ot.name";
                }
                else
                {
                    sql = @"select ot.name name, count(distinct o.docnumber) count from operations o left join operationstypes ot on ot.id = o.opertype where o.status = 0 group by ot.name";
                }

                StringBuilder strLogRemOpers = new StringBuilder();
                using (var bdSelect = new QueryProvider())
                {
                    using (var cmd = bdSelect.CreateCommand(sql, CommandType.Text))
                    {
                        var rdrRemOpers = cmd.ExecuteReader();
                        // With no status-0 operations the method returns here, so nothing is
                        // logged and neither delete runs.
                        if (!rdrRemOpers.Read())
                            return;
                        strLogRemOpers.AppendLine("Количество удаляемых документов: ");
                        do
                        {
                            strLogRemOpers.AppendLine(string.Format("[{0} - {1}]", rdrRemOpers["name"], rdrRemOpers["count"]));
                        } while (rdrRemOpers.Read());
                        // The reader is closed before the delete commands are created on the same
                        // QueryProvider.
                        rdrRemOpers.Close();

                        ApplicationLog.AddRecord(string.Format("Начато удаление аннулированных операций: {0}", strLogRemOpers), ELogStatus.Information);

                        // Complete is reached only after both deletes succeed; an exception skips
                        // it and goes to the catch block.
                        using var trans = TransactionBuilder.CreateReadUncommitted();
                        if (CurrentSettings_v2.DatabaseType == 2)
                        {
                            // Payments are deleted first because this statement finds them by
                            // joining operations on docnumber, objectid, machinename, opertype and
                            // docprefix with status 0; if operations were removed first, no
                            // payment would match. In the SQL Server form the WHERE on o.status
                            // drops unmatched rows, so the LEFT JOIN behaves as an inner join.
                            sql = @"DELETE FROM payments p USING operations o WHERE o.docnumber = p.docnumber AND o.objectid = p.objectid AND o.machinename = p.machinename AND o.opertype = p.opertype AND o.docprefix = p.docprefix AND o.status = 0;";
                        }
                        else
                        {
                            sql = @"delete  p from payments p left join operations o on o.docnumber = p.docnumber and o.objectid = p.objectid and o.machinename = p.machinename and o.opertype = p.opertype and o.docprefix = p.docprefix where o.status = 0";
                        }
                        using (var delPayments = bdSelect.CreateCommand(sql, CommandType.Text))
                        {
                            delPayments.ExecuteNonQuery();
                            // The operations themselves are removed last, once their payments are
                            // gone.
                            sql = @"delete from operations where status = 0";
                            using (var cmdDelRecOpers = bdSelect.CreateCommand(sql, CommandType.Text))
                            {
                                cmdDelRecOpers.ExecuteNonQuery();
                                trans.Complete();
                                ApplicationLog.AddRecord("Выполнено удаление аннулированных операций", ELogStatus.Information);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e);
                ApplicationLog.AddRecord("Удаление аннулированных операций завершено с ошибкой, подробностив логе.");
            }
        }

        public void DeleteImage()
        {
            if (MessageBox.Show("Вы действительно хотите удалить все изображения для проданных товаров?", "Внимание", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            // Exported files go under the application data folder in Logs\RemovedImages, and the
            // folder is created when it is missing.
            var logpath = string.Format("{0}Logs\\RemovedImages\\", Paths.PathDataApp);
            List<Image> lstImg = new List<Image>();
            try
            {
                var dir = new DirectoryInfo(logpath);
                if (!dir.Exists)
                    dir.Create();

                string sql;
                if (CurrentSettings_v2.DatabaseType == 2)
                {
                    // The export selects images whose attributeid appears in type-2 operations
                    // that are at least 7 days old.
                    sql = @"SELECT gi.goodid, gi.attributeid, imagedata FROM goodsimages gi WHERE gi.attributeid IN (SELECT attributeid FROM operations WHERE opertype = 2 AND createddatetime <= NOW() - INTERVAL '7 days');";
                }
                else
                {
                    sql =
                        @"SELECT gi.goodid, gi.AttributeID, ImageData FROM [GoodsImages] gi WHERE gi.AttributeID IN (SELECT AttributeID FROM [Operations] WHERE [OperType] = 2 AND [CreatedDateTime] <= DATEADD(DAY, -7, GETDATE()))";
                }

                using (var cmd = new QueryProvider())
                {
                    using (var cmdSelect = cmd.CreateCommand(sql, CommandType.Text))
                    {
                        var rdr = cmdSelect.ExecuteReader();
                        // If nothing matches the 7-day query, the method returns and the delete
                        // below never runs.
                        if (!rdr.Read())
                            return;

                        do
                        {
                            var goodId = rdr.GetInt32(0);
                            var attribId = rdr.GetInt32(1);
                            // Each file is named goodId_attribId.jpg, for example 15_3.jpg for
                            // good 15 and attribute 3, so two rows with the same pair write to the
                            // same file.
                            var filename = string.Format("{0}{1}_{2}.jpg", logpath, goodId, attribId);
                            // The third column is cast straight to a byte array; the bytes are
                            // written unchanged, whatever their actual format.
                            var data = (byte[])rdr.GetValue(2);

                            Image obImg = new Image(goodId, filename, data);
                            lstImg.Add(obImg);

                        } while (rdr.Read());
                        rdr.Close();

                        if (lstImg.Count > 0)
                        {
                            for (var i = 0; i < lstImg.Count; i++)
                            {
                                // OpenOrCreate creates a missing file and starts writing at the
                                // beginning of an existing one.
                                using (var stream = new FileStream(lstImg[i].FileName, FileMode.OpenOrCreate))
                                {
                                    stream.Write(lstImg[i].Data, 0, lstImg[i].Data.Length);
                                }
                            }
                        }

                        if (CurrentSettings_v2.DatabaseType == 2)
                        {
                            // The delete uses a 14-day cutoff. Any operation at least 14 days old
                            // is also at least 7 days old, so its images were already in the
                            // export set above.
                            sql = @"DELETE FROM goodsimages WHERE attributeid IN (SELECT attributeid FROM operations WHERE opertype = 2 AND createddatetime <= NOW() - INTERVAL '14 days');";
                        }
                        else
                        {
                            sql = @"DELETE FROM [GoodsImages] WHERE [AttributeID] IN (SELECT [AttributeID] FROM [Operations] WHERE [OperType] = 2 AND [CreatedDateTime] <= DATEADD(DAY, -14, GETDATE()))";
                        }
                        using (var cmdDel = cmd.CreateCommand(sql, CommandType.Text))
                        {
                            cmdDel.ExecuteNonQuery();
                            // The logged count is the number of exported rows, not the number of
                            // rows deleted.
                            AppLogs.MessageLog(string.Format("Выполнено удаление изображений [{0}] для проданных товаров из базы данных. Файлы изображений сохранены по следующему пути: {1}", lstImg.Count, logpath));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e);
            }
        }

        /// <summary>
        /// A read-only holder for one exported image: the good id, the target file path and the raw
        /// bytes read from the database.
        /// </summary>
        public class Image
        {
            public Image(int id, string filename, byte[] data)
            {
                Id = id;
                FileName = filename;
                Data = data;
            }

            public int Id { get; private set; }

            public string FileName { get; private set; }

            public byte[] Data { get; private set; }
        }

        /// <summary>
        /// Every GoodImage is re-saved as a JPEG with encoder quality 15 on the 0–100 scale. The
        /// progress value is the number of images still to process: it starts at the total and
        /// drops by one after each successful save. Images that GetImage cannot read are logged and
        /// skipped without lowering the count. For example, with 5 images and one unreadable, the
        /// reports are 5, 4, 3, 2, 1.
        /// </summary>
        private void CompressImages(IProgress<int> progress)
        {
            var jpgEncoder = GlobalCommon.GetEncoder(ImageFormat.Jpeg);
            var encoderParams = new EncoderParameters(1);
            var encoderParam = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, 15L);
            encoderParams.Param[0] = encoderParam;
            GoodImage.GetAll(out List<GoodImage> images);

            if (images == null || images.Count == 0)
                return;
            var count = images.Count;
            progress.Report(count);

            foreach (var image in images)
            {
                var img = image.GetImage();
                if (img == null)
                {
                    AppLogs.MessageLog($"Не удалось получить изображение GoodID = [{image.GoodID}], AttributeID = [{image.AttributeID}]", ELogStatus.Information, false);
                    continue;
                }
                var ms = new MemoryStream();
                img.Save(ms, jpgEncoder, encoderParams);
                // The new bytes replace ImageData only long enough for AddUpdate to store them.
                // Clearing the field afterwards means the list does not keep every re-encoded
                // image in memory until the loop ends.
                image.ImageData = ms.ToArray();
                image.AddUpdate();
                image.ImageData = null;
                count--;
                progress.Report(count);
            }
        }

        public async Task CompressImagesAsync(IProgress<int> progress)
        {
            // The whole loop runs on a thread-pool thread, so progress.Report is called from that
            // thread.
            await Task.Run(() => { CompressImages(progress); });
        }

        /// <summary>
        /// GroupID is a comma-separated list of ids. Each part must equal g.GroupID.ToString()
        /// exactly, so "1,2" matches groups 1 and 2, but in "1, 2" the part " 2" matches nothing.
        /// </summary>
        public void ReNumeBarcode(bool isWeight, int startNum, string GroupID, bool boolEan13 = false)
        {
            // Goods are reloaded with ELoadMethod.Local before filtering, and every selected good
            // is saved with Update.
            TeltaRexData.LoadGoods(ELoadMethod.Local);
            var groups = GroupID.Split(',');
            var goods = TeltaRexData.Goods
                .Where(g => groups
                    .Any(s => s == g.GroupID.ToString()))
                .ToList();
            var i = 0;
            foreach (var good in goods)
            {
                if (isWeight)
                {
                    // Weight goods get "кг" as both measures, and BarcodeWeight is recomputed by
                    // the good itself; Code is left unchanged.
                    good.MeasureMain = "кг";
                    good.MeasureAdv = "кг";
                    good.BarcodeWeight = good.GetBarcodeWeight();
                }
                else
                {
                    // Codes follow the order of TeltaRexData.Goods; for example startNum 100 with
                    // three goods gives 100, 101, 102. startNum is advanced for weight goods too,
                    // but it is not used for them.
                    good.Code = startNum.ToString();
                    // An existing barcode is kept. An empty one is replaced with a generated
                    // EAN-13 only when boolEan13 is true.
                    if (string.IsNullOrWhiteSpace(good.Barcode))
                    {
                        if (boolEan13)
                            good.Barcode = GeneratedBarcode.BarcodeMainEAN13();
                    }
                }
                good.Update();
                startNum++;
                i++;
            }
        }

        public void InsertKudir()
        {
            try
            {
                string sql;
                if (CurrentSettings_v2.DatabaseType == 2)
                {
                    // Payments with no cashbook row matching on docnumber, objectid, paysum,
                    // createduserid and paytype are selected. Their columns are aliased to the
                    // cashbook column names, with an empty note and useroffer set to 0.
                    sql =
                        @"SELECT
p.opertype AS cashtype,
p.createddate::date AS datedoc,
p.docnumber AS docnumber,
p.sign AS sign,
p.paysum::numeric(18,2) AS paysum,
'' AS note,
p.paytype AS paytype,
0 AS useroffer,
p.createduserid AS createduserid,
p.objectid AS objectid,
p.createddate AS createddatetime,
p.editeduserid AS editeduserid,
p.editeddate AS editeddatetime
FROM payments p
WHERE NOT EXISTS (
  SELECT 1
  FROM cashbook c
  WHERE c.docnumber = p.docnumber
    AND c.objectid = p.objectid
    AND c.paysum = p.paysum
    AND c.createduserid = p.createduserid
    AND c.paytype = p.paytype
);";
                }
                else
                {
                    sql =
                        @"select opertype as [CashType], cast(createddate as Date) as [DateDoc], Docnumber as [DocNumber], sign as[Sign] ,  cast(paysum as decimal(18,2)) as [PaySum], '' as [Note], PayType as [PayType], 0 as [UserOffer], createduserid as [CreatedUserID], ObjectID as [ObjectID], Createddate as [CreatedDateTime], editeduserid as [EditedUserID], editeddate as [EditedDateTime] from payments p where docnumber not in (select docnumber from cashbook where p.objectid = objectid and p.paysum = paysum and p.createduserid = createduserid and paytype = p.paytype)";
                }
                var dt = new DataTable();
                using (var bd = new QueryProvider())
                {
                    using (var cmd = bd.CreateCommand(sql, CommandType.Text))
                    {
                        cmd.Fill(dt);
                        // When every payment already has a cashbook match, the method returns
                        // without inserting or logging.
                        if (dt.Rows.Count == 0)
                            return;
                        dt.TableName = "cashbook";
                        // Each result column is mapped to a target column of the same name, so the
                        // SELECT aliases must match the cashbook columns.
                        List<(string, string)> mi = new List<(string, string)>();
                        foreach (DataColumn dtc in dt.Columns)
                        {
                            mi.Add((dtc.ColumnName, dtc.ColumnName));
                        }
                        // The success message is logged only when Bulk reports success; when it
                        // returns false, the method ends silently.
                        if (!bd.Bulk(dt, mi))
                            return;
                        AppLogs.MessageLog("Выполнено заполнение КУДиР оплатами ");
                    }
                }
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e);
            }
        }
    }
}
