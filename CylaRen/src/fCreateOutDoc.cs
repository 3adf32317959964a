/*
 * Builds or edits an outgoing universal transfer document (УПД) held as a Файл XML model, then
 * saves it as a file and as a database record. The constructor loads reference data and sets
 * default selections. For a new document it creates a Файл; for an existing one it decodes
 * baseDoc.UPDDocByte and resolves the stored organization and partner IDs. SaveBaseWithOp first
 * records a purchase operation from listGoods and only then calls SaveBaseWithoutOp. SaveBase
 * fills the shipment fields and builds ИдФайл. It then serializes doc in code page 1251, writes a
 * copy under the EDO OutDocs folder, and inserts or updates baseDoc.
 */
using LormeVan.UI.Components;
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using Krypton.Navigator;
using Krypton.Toolkit;
using LormeVan.BusinesLogic;
using LormeVan.UI;
using CylaRen.Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR;

namespace CylaRen
{
    public partial class fCreateOutDoc : Form
    {
        #region Свойства
        

        /// <summary>
        /// The УПД being edited: created in the constructor for a new document or deserialized from
        /// baseDoc.UPDDocByte for an existing one; SaveBase changes its fields and serializes it.
        /// </summary>
        private Файл doc = null;   // Документ УПД

        // Полученный документ
        public BaseOutDoc baseDoc = null;
        /// <summary>
        /// Rows of the goods grid; SaveOperations turns each row whose first ИнфПолФХЖ2 entry has
        /// Идентиф "ИД" into a purchase operation row.
        /// </summary>
        private TeltaRexBindingList<ФайлДокументТаблСчФактСведТов> listGoods;
        /// <summary>
        /// Set to false only as the constructor's last step, so it is true during all of the
        /// initialization.
        /// </summary>
        private bool isOpen = true;

        /// <summary>
        /// Resolved from TeltaRexData by ID (the sender from Organizations, the others from
        /// Partners); SaveBase stores their IDs in baseDoc, using 0 when ShipperOrg is null.
        /// </summary>
        Organization_v3 SenderOrg;
        Partner_v3 ShipperOrg;
        Partner_v3 BuyerOrg;
        Partner_v3 ConsigneOrg;
        decimal vatValue = 0;

        VAT vat = null; // Ставка НДС

        /// <summary>
        /// Shared operation parameters: the constructor sets the purchase type and the
        /// ChangeResponse handler, and SaveOperations sets CurrentDocDate and passes it to
        /// OperationHelper.Init.
        /// </summary>
        OperationData opData = new OperationData();

        MethodsOperations methodsOperations;
        #endregion

        #region Элементы управления
        private System.Windows.Forms.Panel fastPanelSearch;
        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private System.Windows.Forms.Panel pBottom;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.TableLayoutPanel tlpInfoDoc;
        private System.Windows.Forms.Label lblStatusUPD;
        private System.Windows.Forms.ComboBox cbStatusUPD;
        private KryptonTextBox ktbDocNumber;
        private KryptonTextBox ktbPayDoc;
        private System.Windows.Forms.DateTimePicker dtpDatePayDoc;
        private System.Windows.Forms.DateTimePicker dtpDateDoc;
        private System.Windows.Forms.TableLayoutPanel tlpInfoSender;
        private System.Windows.Forms.Label lblSender;
        private System.Windows.Forms.DateTimePicker dtpDocShipmentDate;
        private KryptonTextBox ktbDocShipmentNumber;
        private KryptonTextBox ktbDocShipmentName;
        private TeltaRexTextBoxHeader tbSenderINN;
        private KryptonTextBox ktbSenderFullName;
        private TeltaRexTextBoxHeader tbSenderKPP;
        private System.Windows.Forms.Panel pnlShipper;
        private System.Windows.Forms.CheckBox chbShipper;
        private System.Windows.Forms.Label lblShipper;
        private TeltaRexTextBoxHeader tbShipperINN;
        private KryptonTextBox ktbShipperFullName;
        private TeltaRexTextBoxHeader tbShipperKPP;
        private System.Windows.Forms.TableLayoutPanel tlpInfoRecipient;
        private TeltaRexTextBoxHeader tbConsigneINN;
        private KryptonTextBox ktbConsigneFullName;
        private TeltaRexTextBoxHeader tbConsigneKPP;
        private System.Windows.Forms.Label lblBuyer;
        private TeltaRexTextBoxHeader tbBuyerINN;
        private KryptonTextBox ktbBuyerFullName;
        private TeltaRexTextBoxHeader tbBuyerKPP;
        private System.Windows.Forms.Panel pnlConsigne;
        private System.Windows.Forms.Label lblConsigne;
        private System.Windows.Forms.TableLayoutPanel tlpInfoShipment;
        private System.Windows.Forms.Label lblShip;
        private System.Windows.Forms.Label lblOperationContains;
        private System.Windows.Forms.Label lblTypeOperation;
        private System.Windows.Forms.Label lblDateOperation;
        private System.Windows.Forms.ComboBox cbOperationContains;
        private System.Windows.Forms.TextBox tbOperationContains;
        private System.Windows.Forms.TextBox tbTypeOperation;
        private System.Windows.Forms.DateTimePicker dtpDateOperation;
        private System.Windows.Forms.Label lblParentDoc;
        private System.Windows.Forms.TextBox tbParentDocName;
        private System.Windows.Forms.TextBox tbParentDocNumber;
        private System.Windows.Forms.DateTimePicker dtpParentDocDate;
        private System.Windows.Forms.Label lblParentDocName;
        private System.Windows.Forms.Label lblParentDocNumber;
        private System.Windows.Forms.Label lblReleasing;
        private TeltaRexTextBoxHeader tbReleasingFam;
        private TeltaRexTextBoxHeader tbReleasingName;
        private TeltaRexTextBoxHeader tbReleasingSecondName;
        private System.Windows.Forms.TableLayoutPanel tlpInfoSigner;
        private System.Windows.Forms.Label lblSignerArea;
        private System.Windows.Forms.Label lblSignerStatus;
        private System.Windows.Forms.Label lblSignerFooting;
        private System.Windows.Forms.ComboBox cbSignerArea;
        private System.Windows.Forms.ComboBox cbSignerStatus;
        private System.Windows.Forms.TextBox tbSignerFooting;
        private System.Windows.Forms.TextBox tbCompanyName;
        private System.Windows.Forms.Label lblCompanyName;
        private TeltaRexTextBoxHeader tbSignerINN;
        private System.Windows.Forms.TableLayoutPanel tlpInfoGoods;
        private System.Windows.Forms.DataGridView dgvGoods;
        private TeltaRexTextBoxHeader mdtbhSenderFam;
        private TeltaRexTextBoxHeader mdtbhSenderSecondName;
        private TeltaRexTextBoxHeader mdtbhSenderName;
        private TeltaRexTextBoxHeader mdtbhShipperFam;
        private TeltaRexTextBoxHeader mdtbhShipperSecondName;
        private TeltaRexTextBoxHeader mdtbhShipperName;
        private TeltaRexTextBoxHeader mdtbhSenderCodeRegion;
        private TeltaRexTextBoxHeader mdtbhSenderIndex;
        private TeltaRexTextBoxHeader mdtbhSenderCity;
        private TeltaRexTextBoxHeader mdtbhSenderNasPunkt;
        private TeltaRexTextBoxHeader mdtbhSenderRaion;
        private TeltaRexTextBoxHeader mdtbhSenderStreet;
        private TeltaRexTextBoxHeader mdtbhSenderHouse;
        private TeltaRexTextBoxHeader mdtbhSenderKorpus;
        private TeltaRexTextBoxHeader mdtbhSenderAppartament;
        private KryptonTextBox mdtbhSearchGood;
        private System.Windows.Forms.DataGridViewTextBoxColumn GoodName;
        private System.Windows.Forms.DataGridViewTextBoxColumn Quantity;
        private System.Windows.Forms.DataGridViewTextBoxColumn Price;
        private System.Windows.Forms.DataGridViewTextBoxColumn SumPrice;
        private ButtonSpecAny bsaSenderSelect;
        private ButtonSpecAny bsaShipperSelect;
        private ButtonSpecAny bsaConsigneSelect;
        private ButtonSpecAny bsaBuyerSelect;
        private System.Windows.Forms.ComboBox cbShipperOrg;
        private System.Windows.Forms.ComboBox cbSenderOrg;
        private System.Windows.Forms.ComboBox cbConsigneOrg;
        private System.Windows.Forms.ComboBox cbBuyerOrg;
        private System.Windows.Forms.ComboBox cbSignerOrg;
        private System.Windows.Forms.Label lblTotalNotVatText;
        private System.Windows.Forms.Label lblTotalVatText;
        private System.Windows.Forms.Label lblTotalText;
        private System.Windows.Forms.Label lblTotalVat;
        private System.Windows.Forms.Label lblTotal;
        private System.Windows.Forms.Label lblTotalNotVat;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private ButtonSpecAny bsaSelectOperation;
        private KryptonNavigator knMain;
        private KryptonPage kpInfoSender;
        private KryptonHeaderGroup khgInfoDoc;
        private KryptonGroupBox kgbDocShipment;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private KryptonGroupBox kgbUPD;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private KryptonGroupBox kgbPayDoc;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private KryptonPage kpInfoShipment;
        private KryptonPage kpInfoSigner;
        private KryptonPage kpInfoRecipient;
        private KryptonPage kpInfoGoods;
        private ButtonSpecHeaderGroup bshgHideInfoDoc;
        private KryptonGroupBox kgbShipmentFIO;
        private KryptonGroupBox kgbSenderFIO;
        private KryptonGroupBox kgbShipperFIO;
        private KryptonGroupBox kgbSenderAddress;
        private System.Windows.Forms.TableLayoutPanel tlpSenderAddress;
        private TeltaRexTextBoxHeader tbSenderAddress;
        private KryptonGroupBox kgbShipperAddress;
        private System.Windows.Forms.TableLayoutPanel tlpShipperAddress;
        private TeltaRexTextBoxHeader tbShipperAddress;
        private TeltaRexTextBoxHeader mdtbhShipperCodeRegion;
        private TeltaRexTextBoxHeader mdtbhShipperIndex;
        private TeltaRexTextBoxHeader mdtbhShipperHouse;
        private TeltaRexTextBoxHeader mdtbhShipperCity;
        private TeltaRexTextBoxHeader mdtbhShipperStreet;
        private TeltaRexTextBoxHeader mdtbhShipperNasPunkt;
        private TeltaRexTextBoxHeader mdtbhShipperRaion;
        private TeltaRexTextBoxHeader mdtbhShipperAppartament;
        private TeltaRexTextBoxHeader mdtbhShipperKorpus;
        private TeltaRexTextBoxHeader tbSenderEDO;
        private TeltaRexTextBoxHeader tbReleasingPost;
        private TeltaRexTextBoxHeader ktbContractIdentity;
        private KryptonGroupBox kgbSignerFIO;
        private TeltaRexTextBoxHeader ktbSignerSecondName;
        private TeltaRexTextBoxHeader ktbSignerName;
        private TeltaRexTextBoxHeader ktbSignerFam;
        private TeltaRexTextBoxHeader tbRegistrationCert;
        private System.Windows.Forms.Label lblSigner;
        private System.Windows.Forms.Label lblHeaderSignerOrganization;
        private TeltaRexTextBoxHeader tbSignerPost;
        private TeltaRexTextBoxHeader tbBuyerEDO;
        private KryptonGroupBox kgbBuyerAddress;
        private System.Windows.Forms.TableLayoutPanel tlpBuyerAddress;
        private TeltaRexTextBoxHeader tbBuyerAddress;
        private TeltaRexTextBoxHeader mdtbhBuyerCodeRegion;
        private TeltaRexTextBoxHeader mdtbhBuyerIndex;
        private TeltaRexTextBoxHeader mdtbhBuyerHouse;
        private TeltaRexTextBoxHeader mdtbhBuyerCity;
        private TeltaRexTextBoxHeader mdtbhBuyerStreet;
        private TeltaRexTextBoxHeader mdtbhBuyerNasPunkt;
        private TeltaRexTextBoxHeader mdtbhBuyerRaion;
        private TeltaRexTextBoxHeader mdtbhBuyerAppartament;
        private TeltaRexTextBoxHeader mdtbhBuyerKorpus;
        private KryptonGroupBox kgbBuyerFIO;
        private TeltaRexTextBoxHeader mdtbhBuyerSecondName;
        private TeltaRexTextBoxHeader mdtbhBuyerName;
        private TeltaRexTextBoxHeader mdtbhBuyerFam;
        private KryptonGroupBox kgbConsigneFIO;
        private TeltaRexTextBoxHeader mdtbhConsigneSecondName;
        private TeltaRexTextBoxHeader mdtbhConsigneName;
        private TeltaRexTextBoxHeader mdtbhConsigneFam;
        private KryptonGroupBox kgbConsigneAddress;
        private System.Windows.Forms.TableLayoutPanel tlpConsigneAddress;
        private TeltaRexTextBoxHeader tbConsigneAddress;
        private TeltaRexTextBoxHeader mdtbhConsigneCodeRegion;
        private TeltaRexTextBoxHeader mdtbhConsigneIndex;
        private TeltaRexTextBoxHeader mdtbhConsigneHouse;
        private TeltaRexTextBoxHeader mdtbhConsigneCity;
        private TeltaRexTextBoxHeader mdtbhConsigneStreet;
        private TeltaRexTextBoxHeader mdtbhConsigneNasPunkt;
        private TeltaRexTextBoxHeader mdtbhConsigneRaion;
        private TeltaRexTextBoxHeader mdtbhConsigneAppartament;
        private TeltaRexTextBoxHeader mdtbhConsigneKorpus;
        /// <summary>
        /// Designer container for components that need disposal with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region Форма
        /// <summary>
        /// baseDoc is assigned before InitializeComponent, so the edit branch below can tell a new
        /// document (null) from an existing one.
        /// </summary>
        public fCreateOutDoc(BaseOutDoc baseDoc = null)
        {
            this.baseDoc = baseDoc;

            InitializeComponent();

            // Подготавливаем данные для первой страницы документа УПД
            GoodStore.GetQuantities_v2(CurrentSettings_v2.EDOObject.ID);       // Проверяем кол-во товара
            // Goods are loaded for the price group of the current EDO object; the TeltaRexData
            // lookups later in the constructor search the organization and partner collections
            // loaded by the next two calls.
            TeltaRexData.LoadGoods(CurrentSettings_v2.EDOObject.PriceGroupID);    // Загружаем список товаров
            Partner_v3.GetAll();    // Загружаем список партнеров
            Organization_v3.GetOrganizations(); // Список организаций

            // Purchase is the same operation type passed to MaxDocNumber below and to
            // OperationHelper.Init in SaveOperations.
            opData.TypeOperation = (int)ECodeOperationType.Purchase; // Покупка                                                          
            // Removing the handler before adding it keeps it attached once; removing a handler
            // that is not attached does nothing.
            opData.ChangeResponse -= OpData_ChangeResponse;
            opData.ChangeResponse += OpData_ChangeResponse;

            // Создаем экземпляр класса
            methodsOperations = new MethodsOperations();

            cbBuyerOrg.SelectedIndex = 0;    // Выбираем контрагента вводом из формы
            cbConsigneOrg.SelectedIndex = 0; // Выбираем  грузополучателя вводом из формы
            cbSenderOrg.SelectedIndex = 0;   // Выбираем продовца вводом из формы
            cbShipperOrg.SelectedIndex = 0;  // Выбираем грузодатеь вводом из формы

            cbOperationContains.SelectedIndex = 0;  // Выбираем содержание операции - типовая ситуация
            // The status starts at index 1, unlike the other combo boxes, which start at 0.
            cbStatusUPD.SelectedIndex = 1;          // Выбираем статус УПД

            // Подписант
            cbSignerArea.SelectedIndex = 0;     // Выбираем область полномочия подписанта
            cbSignerStatus.SelectedIndex = 0;   // Статус подписанта
            cbSignerOrg.SelectedIndex = 0;      // Выбираем подписанта вводом из формы

            // With AutoGenerateColumns off, only the columns defined in the designer are shown.
            dgvGoods.AutoGenerateColumns = false;
            // DataSource takes the reference listGoods holds at this moment; assigning a new list
            // to the field later does not rebind the grid.
            dgvGoods.DataSource = listGoods;

            // A null baseDoc means a new document; otherwise the stored XML and organization IDs
            // are loaded back.
            if (this.baseDoc == null)
            {
                // Заполнение полей по умолчанию
                // Сгенерировать мах номер документа
                var maxDocNumber = Operations.MaxDocNumber(CurrentSettings_v2.EDOObject.ID, (int)ECodeOperationType.Purchase);
                // The value from MaxDocNumber for purchase operations of the current EDO object is
                // shown as the proposed number without change.
                ktbDocNumber.Text = maxDocNumber.ToString();

                // SaveBase later chooses between InserBase and UpdateBase by this object's ID.
                this.baseDoc = new BaseOutDoc();

                SenderOrg = TeltaRexData.Organizations.FirstOrDefault(x => x.ID == CurrentSettings_v2.EDOObject.OrganizationID);


                // This ИдФайл is only a placeholder: SaveBase replaces it with the full composite
                // file name before serializing.
                doc = new Файл
                {
                    ИдФайл = Guid.NewGuid().ToString(),
                    ВерсПрог = "TeltaRex UNO " + LormeVan.BusinesLogic.CurrentSettings_v2.SoftwareVersion,
                };

                // The object initializer creates only the root, so the nested Документ and
                // СвСчФакт are created here before Функция is set.
                if(doc.Документ == null) doc.Документ = new ФайлДокумент();
                if(doc.Документ.СвСчФакт == null) doc.Документ.СвСчФакт = new ФайлДокументСвСчФакт();
                doc.Документ.Функция = ФайлДокументФункция.ДОП;
                SelectOrganization();
            }
            else
            {
                // A nonzero DocNumberBaseOp means SaveBaseWithOp already recorded a purchase
                // operation for this document. In that case the goods search, document date and
                // buyer selection are disabled. Example: 0 leaves them enabled; 15 disables them.
                mdtbhSearchGood.Enabled = baseDoc.DocNumberBaseOp == 0;
                dtpDateDoc.Enabled = baseDoc.DocNumberBaseOp == 0;
                bsaBuyerSelect.Enabled = baseDoc.DocNumberBaseOp == 0 ? ButtonEnabled.True : ButtonEnabled.False;
                mdtbhSearchGood.Enabled = baseDoc.DocNumberBaseOp == 0;
                cbBuyerOrg.Enabled = baseDoc.DocNumberBaseOp == 0;

                // IDs written by SaveBase are resolved back to objects; an ID with no matching
                // entry, such as the 0 stored for a missing shipper, leaves the field null.
                SenderOrg = TeltaRexData.Organizations.FirstOrDefault(x => x.ID == baseDoc.SenderOrgID);
                ShipperOrg = TeltaRexData.Partners.FirstOrDefault(x => x.ID == baseDoc.ShipperOrgID);
                BuyerOrg = TeltaRexData.Partners.FirstOrDefault(x => x.ID == baseDoc.BuyerOrgID);
                ConsigneOrg = TeltaRexData.Partners.FirstOrDefault(x => x.ID == baseDoc.ConsigneOrgID);

                // Decoded with code page 1251, the same encoding SaveBase uses to produce
                // UPDDocByte.
                string xmlOut = Encoding.GetEncoding(1251).GetString(baseDoc.UPDDocByte);
                // Every occurrence of this character reference is removed from the text before it
                // is deserialized.
                xmlOut = xmlOut.Replace("&#x1D;", "");

                XmlSerializer xmlSerializer = new XmlSerializer(typeof(Файл));
                using (StringReader textReader = new StringReader(xmlOut))
                {
                    doc = (Файл)xmlSerializer.Deserialize(textReader);
                }
                // These calls run only after doc has been deserialized and the four organization
                // fields have been resolved.
                SelectOrganization();
                SelectShipper();
                SelectBuyer();
                SelectConsigne();
                // тип документа
                GetFormalDoc();
                PreparingText();
            }
            // Both branches open the form on the sender page.
            knMain.SelectedPage = kpInfoSender;

            dgvGoods.AutoGenerateColumns = false;
            dgvGoods.EnableHeadersVisualStyles = false;
            dgvGoods.DataBindingComplete += dgvGoods_DataBindingComplete;
            isOpen = false;
        }
        #endregion

        /// <summary>
        /// Only QuestionYesOrNo is handled: e.IsResult becomes true when the user answers Yes. A
        /// null e.Response is shown as empty text, and other response codes leave e.IsResult
        /// unchanged.
        /// </summary>
        private void OpData_ChangeResponse(object sender, OperationEventArgs e)
        {
            switch (e.ResponseCode)
            {
                case (int)EResponseCodeDevice.QuestionYesOrNo:
                    e.IsResult = LormeVan.UI.MessageExtra.ShowQuestion(this, "Добавить в операцию?", e.Response ?? "",
                        "Добавить.", "Марка будет добавлена в документ.", "Отмена.", "Марка не будет добавлена в документ.") == DialogResult.Yes;
                    break;
            }
        }

        public void GetFormalDoc()
        {
        }

        // Сохраняем операцию
        void SaveBaseWithOp()
        {
            // The operation is saved first, and its number is stored in baseDoc before the
            // document is saved. On failure the error is logged, nothing else is saved and
            // DialogResult stays unset.
            if (SaveOperations(out int docNumber))
            {
                baseDoc.DocNumberBaseOp = docNumber;
                SaveBaseWithoutOp();
            }
            else
            {
                AppLogs.MessageLog("Сохранение операции в базу данных прошло неуспешно", ELogStatus.Error, true);
            }
        }
        // Сохраняем базу
        void SaveBaseWithoutOp()
        {
            // DialogResult is set to OK only when SaveBase succeeds; setting it closes the form
            // when it was shown with ShowDialog.
            if (SaveBase())
            {
                DialogResult = DialogResult.OK;
            }
            else
            {
                AppLogs.MessageLog("Сохранение документа в базу данных прошло неуспешно", ELogStatus.Error, true);
            }
        }

        /// <summary>
        /// Returns the result of InserBase or UpdateBase; the XML file in OutDocs is already
        /// written at that point.
        /// </summary>
        private bool SaveBase() // Сохраняем информацию в базе о маниулиции
        {
            // Конвертируем в XML
            var code = "ON_NSCHFDOPPR";

            var guiddID = doc.ИдФайл.Split('_').LastOrDefault();
            // The GUID made here is used twice: inside ИдФайл and as the name of the XML copy
            // written to OutDocs.
            guiddID = Guid.NewGuid().ToString();

            // Flags that are either 0 or 1 and go into ИдФайл; once set to 1 by any goods line
            // they stay 1.
            var isTobacco = 0;
            var isWater = 0;
            var isFurs = 0;

            // Only lines with at least one non-null identification entry with Items count. The
            // first such entry sets isTobacco and checks the good's subtype, then the loop moves
            // to the next line. Example: a marked Wool good gives isTobacco 1 and isFurs 1; a
            // marked LongWater good gives isTobacco 1 and isWater 1.
            foreach (var good in doc.Документ.ТаблСчФакт.СведТов)
            {
                if (good.ДопСведТов == null) continue;
                var nn = good.ДопСведТов?.НомСредИдентТов;
                if (nn == null) continue;

                foreach (var n in nn)
                {
                    if (n == null || n.Items == null) continue;

                    isTobacco = 1;

                    if (good.ИнфПолФХЖ2 != null)
                    {
                        // ИнфПолФХЖ2[0] is indexed directly, so a non-null array needs at least
                        // one element.
                        if (good.ИнфПолФХЖ2[0] != null && good.ИнфПолФХЖ2[0].Идентиф == "ИД")
                        {
                            var id = good.ИнфПолФХЖ2[0].Значен.ToInt();
                            // If no good is found for the ID, the subtype flags stay unchanged,
                            // but isTobacco is already 1.
                            if (Good_v3.Get(id, out Good_v3 good3))
                            {
                                if (good3.Property.GoodSubType == EGoodSubType.Wool) isFurs = 1; 
                                
                                // глупо но так и доложно быть
                                else if (good3.Property.GoodSubType == EGoodSubType.ShortWater || good3.Property.GoodSubType == EGoodSubType.LongWater) isWater = 1;
                            }
                        }
                    }
                    // Leaves the inner loop after the first usable entry, so each goods line
                    // affects the flags once.
                    break;
                }
            }


            
            // Both fields always get the same fixed description, whatever they held before.
            doc.Документ.ПоФактХЖ = "Документ об отгрузке товаров (выполнении работ), передаче имущественных прав (документ об оказании услуг)";
            doc.Документ.НаимДокОпр = "Документ об отгрузке товаров (выполнении работ), передаче имущественных прав (документ об оказании услуг)";
            // Replaces any earlier array with one entry that points to the document's own number
            // and date.
            doc.Документ.СвСчФакт.ДокПодтвОтгрНом = new CylaRen.Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.РеквДокТип[1];
            doc.Документ.СвСчФакт.ДокПодтвОтгрНом[0] = new CylaRen.Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.РеквДокТип()
            {
                РеквНаимДок = "Универсальный передаточный документ",
                РеквНомерДок = doc.Документ.СвСчФакт.НомерДок,
                РеквДатаДок = doc.Документ.СвСчФакт.ДатаДок
            };

            // ИдФайл is set before serialization, so the saved XML carries it. Parts: code, buyer
            // EDO ID, sender EDO ID, today as yyyyMMdd, GUID, then "0", the three flags, "0" and
            // "00". Example: one marked Wool good ends the name with _0_1_0_1_0_00.
            doc.ИдФайл = $"{code}_{tbBuyerEDO.Text}_{tbSenderEDO.Text}_{DateTime.Now.ToString("yyyyMMdd")}_{guiddID}_0_{isTobacco}_{isWater}_{isFurs}_0_00";

            XmlSerializer xmlSerializer = new XmlSerializer(typeof(Файл));
            byte[] bytes;
            using (MemoryStream xmlStream = new MemoryStream())
            {
                // The writer is disposed before ToArray, which flushes its buffer into the stream;
                // ToArray still works on a MemoryStream that has been closed.
                using (var xmlStreamWriter = new StreamWriter(xmlStream, Encoding.GetEncoding(1251)))
                {
                    xmlSerializer.Serialize(xmlStreamWriter, doc);
                }

                bytes = xmlStream.ToArray();
            }

            // After this guard, baseDoc is always set before its fields are filled.
            if (baseDoc == null) baseDoc = new BaseOutDoc();

            baseDoc.UPDDocByte = bytes;
            // BuyerOrg, SenderOrg and ConsigneOrg are dereferenced directly, while a null
            // ShipperOrg is stored as 0.
            baseDoc.BuyerOrgID = BuyerOrg.ID;
            baseDoc.SenderOrgID = SenderOrg.ID;
            baseDoc.ShipperOrgID = ShipperOrg == null ? 0 : ShipperOrg.ID;
            baseDoc.ConsigneOrgID = ConsigneOrg.ID;
            baseDoc.DocNumberXML = ktbDocNumber.Text;
            baseDoc.EdoID_Sender = tbSenderEDO.Text;
            baseDoc.EdoID_Buyer = tbBuyerEDO.Text;

            // сохранить в папку EDO
            var xml = Encoding.GetEncoding(1251).GetString(bytes);
            // The folder is built from Paths.GetPathEdo plus "OutDocs\\" and created, with any
            // missing parent folders, when it does not exist.
            string filePath = $"{LormeVan.BusinesLogic.Paths.GetPathEdo}OutDocs\\";
            if (!Directory.Exists(filePath)) Directory.CreateDirectory(filePath);  // Проверяем существует ли папка

            // With append set to false, an existing file with the same GUID name is overwritten.
            filePath = $"{filePath}{guiddID}.xml";
            using (StreamWriter streamWriter = new StreamWriter(filePath, false, Encoding.GetEncoding(1251)))
            {
                streamWriter.WriteLine(xml);
            }

            // ToJson runs before the assignment, so the JSON contains the new IDs and bytes
            // together with the previous Note value.
            baseDoc.Note = baseDoc.ToJson();

            // An ID of 0 inserts a new record; any other ID updates the existing one.
            if (baseDoc.ID == 0)
                return baseDoc.InserBase();
            else
                return baseDoc.UpdateBase();
        }

        /// <summary>
        /// docNumber is read from the helper before rows are added and before Save, so it is
        /// assigned even when Save fails; SaveBaseWithOp uses it only on success.
        /// </summary>
        private bool SaveOperations(out int docNumber) // Сохраняем операции покупки
        {
            // Passed by ref to every AddRowSale call, so all rows share this one running value.
            decimal resRowSum = 0;

            // Документ об операции
            opData.CurrentDocDate = DateTime.Now;

            OperationHelper helper = new OperationHelper().Init(ECodeOperationType.Purchase, opData, 0);

            docNumber = helper.DocNumber; // Номер документа операции

            foreach (var good in listGoods)
            {
                // Lines without ИнфПолФХЖ2 are skipped; otherwise [0] is indexed directly, so a
                // non-null ИнфПолФХЖ2 array must have at least one element.
                if (good.ИнфПолФХЖ2 == null || good.ИнфПолФХЖ2[0] == null || good.ИнфПолФХЖ2[0].Идентиф != "ИД") continue; // Не обнарежен ID

                // A row whose ID has no matching Good_v3 is skipped without any message, so it
                // never reaches the operation.
                var code = good.ИнфПолФХЖ2[0].Значен.ToInt();
                    if (!Good_v3.Get(code, out Good_v3 good_))
                        continue;

                Item item = new Item(good_);
                // Math.Round with two digits rounds midpoints to even by default: 10.125 becomes
                // 10.12 and 10.135 becomes 10.14.
                item.PriceOut = Math.Round(good.ЦенаТов, 2);  //  Справочная оптовая
                item.Quantity = good.КолТов;

                // Each operation row is built from the item and added with the shared opData.Note.
                Operation op = GetRowOp(item);
                helper.AddRowSale(op, ref resRowSum, opData.Note);
            }

            // This result decides whether SaveBaseWithOp goes on to store docNumber and save the
            // document.
            return helper.Save();
        }
    }
}
