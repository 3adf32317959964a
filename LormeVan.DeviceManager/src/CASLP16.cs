using LormeVan.BusinesLogic;
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace LormeVan.DeviceManager
{
    /// <summary>
    /// Поддержка усллуг по передаче данных о товарах в весы CAS серии LP-16
    /// </summary>
    public class CASLP16
    {
        /// <summary>
        /// The driver type is only known at run time, so FPC is dynamic and every member access on
        /// it is bound late. A misspelt member fails only when it runs.
        /// </summary>
        Type FPObject;
        dynamic FPC;

        BindingSource bsDictionary;
        BindingSource bsProperties;

        /// <summary>
        /// IP адрес или COM порт весов
        /// </summary>
        string Host { get; set; }

        /// <summary>
        /// Порт по которому работают весы
        /// </summary>
        int Port { get; set; }

        /// <summary>
        /// Тип подключения:
        /// 0- COM
        /// 1- IP
        /// </summary>
        int Type { get; set; }

        /// <summary>
        /// Конструктор класса
        /// </summary>
        /// <param name="bsDictionary">Справочник издлелий</param>
        /// <param name="bsProperties">Характеристики изделий</param>
        /// <param name="Host">IP адрес весов</param>
        /// <param name="COM">COM-порт подключения устройства</param>
        /// <param name="Baudrate">Baudrate порт подключения устройства(Дублируется для ConnectType=1) Standart=9600</param>
        /// <param name="ConnectType">Тип подключения:
        /// 0- COM
        /// 1- IP
        /// </param>
        /// <param name="Port">Порт для IP соединения. Поумолчанию 1001. Automaticaly deffine from string, 
        /// if Device internal address is "IP:PORT". 
        ///192.168.1.100:1001
        /// </param>
        public CASLP16(BindingSource bsDictionary, BindingSource bsProperties, string Host, string COM, int Baudrate, int ConnectType, int Port = 1001)
        {
            if (ConnectType == 1)
            {
                string[] TypedHost = Host.Split(':');
                this.Host = TypedHost[0];
                this.Port = TypedHost.Length == 2 ? Convert.ToInt32(TypedHost[1]) : Port;
                Type = 1;
            }
            else
            {
                this.Host = COM;
                // In COM mode the Port property holds the baud rate, and Open passes it to the
                // driver's Port as it stands.
                this.Port = Baudrate;
                Type = 0;
            }
            this.bsDictionary = bsDictionary;
            this.bsProperties = bsProperties;
        }

        /// <summary>
        /// Загрузка компоненты устройства
        /// </summary>
        /// <returns></returns>
        bool LoadFP()
        {
            try
            {
                // The driver is loaded and instantiated once per CASLP16 instance. Later calls
                // reuse the same object.
                if (FPObject != null && FPC != null)
                    return true;

                //Подгружаем библиотеку драйвера
                Assembly Component;
                // A relative path is resolved against the process's current directory, not the
                // executable's folder.
                Component = Assembly.LoadFrom(".\\Devices\\CAScentre_DLL_printScale.dll");

                if (Component == null)
                {
                    AppLogs.MessageLog("Не найдена компонента драйвера CAScentre_DLL_printScale.dll", ELogStatus.Error, true);
                    return false;
                }

                // throwOnError is false, so a missing type comes back as null instead of an
                // exception. The name match ignores case.
                FPObject = Component.GetType("CAScentre_DLL_printScale.Scale", false, true);

                if (FPObject == null)
                {
                    AppLogs.MessageLog("Ошибка загрузки компонента драйвера CAScentre_DLL_printScale.dll", ELogStatus.Error, true);
                    return false;
                }

                //Создание экземпляра класса драйвера весов
                FPC = Activator.CreateInstance(FPObject);
                if (FPC == null)
                {
                    AppLogs.MessageLog("Не удается создать объект компоненты.", ELogStatus.Error, true);
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Не предвиденная ошибка. Не удается создать объект компоненты.", ELogStatus.Error, true, true);
                return false;
            }
        }

        /// <summary>
        /// Передача справочника товаров в весы
        /// </summary>
        public bool LoadGoodsScale()
        {
            try
            {
                // The cause has already been logged inside LoadFP.
                if (!LoadFP())
                    return false;

                // The connection stays open for the whole catalogue and is closed once after the
                // loop, not per item.
                Open();
                int Code;
                foreach (DataRowView good in bsDictionary)
                {
                    // Rows whose Code is not an integer are skipped without a log entry.
                    if (!int.TryParse(good["Code"].ToString(), out Code))
                    {
                        continue;
                    }
                    else if (Type == 1 && Code > 4000)
                    {
                        AppLogs.MessageLog($"Товар с кодом [{Code}] не передан в весы. Максимальное ПЛУ 4000.", ELogStatus.Warning, false);
                        continue;
                    }
                    SendPlu(good);
                    continue;
                }
                Close();
                return true;
            }
            catch (Exception ex)
            {
                // Exceptions raised by the driver assembly are told apart by their Source and
                // reported with the device's message. All other exceptions are logged as warnings.
                // Both paths return false.
                if (ex.Source == "CAScentre_DLL_printScale")
                {
                    AppLogs.MessageLog($"Не удалось передать данные в весы. \nОтвет устройства:\n {ex.Message} ({ex.InnerException?.Message})", ELogStatus.Error, true);
                    return false;
                }
                else
                {
                    AppLogs.MessageLog(ex, "", ELogStatus.Warning, false, true);
                }
                return false;
            }
        }

        void SendPlu(DataRowView good)
        {
            uint BestBefore = 0;
            // This changes the Filter of the shared bsProperties, so anything else bound to it
            // sees the filtered view afterwards. TypeID 16 is the property row read as shelf life.
            bsProperties.Filter = $@"GoodID = {Convert.ToInt32(good["ID"])} AND TypeID = 16";
            // If no property row exists or its Value is not an unsigned integer, BestBefore stays
            // 0.
            if (bsProperties.Count > 0)
            {
                UInt32.TryParse(((DataRowView)bsProperties.Current)["Value"].ToString(), out BestBefore);
            }

            FPC.pluDept = 28u;                                                                      //Отдел
            FPC.pluNumber = Convert.ToUInt32(good["Code"]);                                         //Номер ПЛУ
            FPC.pluType = 1;                                                                        //Тип изделия унитарный                                
            FPC.pluName1 = good["PrintName"].ToString();                                            //Наименование ПЛУ 1 строка
            // The second label line is whatever follows the first 28 characters. For a
            // 40-character name it gets characters 29–40 (12 characters). Names of 28 characters
            // or fewer leave it empty.
            FPC.pluName2 = good["PrintName"].ToString().Length > 28 ? good["PrintName"].ToString().Substring(28) : String.Empty;//Наименование ПЛУ 2 строка
            FPC.pluStrLogo = "АБВГ";
            FPC.pluGroupCode = Convert.ToUInt32(good["Code"]);                                      //Код группы ПЛУ
            FPC.pluItemCode = Convert.ToUInt32(good["Code"]);                                       //Код товара ПЛУ
            FPC.pluFixedPrice = 0u;                                                                  //Фиксированная цена
            // Price is sent in hundredths, e.g. 12.34 becomes 1234. A negative price throws
            // OverflowException. A fractional remainder is rounded to the nearest integer, with
            // ties going to even.
            FPC.pluPrice = Convert.ToUInt32(Convert.ToDecimal(good["PriceOut"].ToString()) * 100);   //Цена
            FPC.pluWeightTare = 0u;                                                                 //Вес тары
            FPC.pluDatePack = 0u;                                                                   //ДатаУпаковки
            FPC.pluTimePack = 0u;                                                                   //ВремяУпаковки
            FPC.pluDateLife = BestBefore;                                                           //ДатаСрокаХранения
            FPC.pluTimeLife = 0u;                                                                   //ВремяСрокаХранения
            FPC.pluNumberMsg = 0u;                                                                  //НомерСообщения для печати
            FPC.pluNumberLabel = 0u;                                                                //НомерЭтикетки для печати
            FPC.pluNumberBarcode = 0u;                                                              //НомерШтриКода для печати
            FPC.pluDateCreate = 0u;                                                                 //Дата изменения данных ПЛУ
            FPC.pluTextNumber = 0u;                                                                 //Текстовый номер ПЛУ
            FPC.pluSYmbol = 0u;                                                                     //Символ с кодом 0x01 или 0x02 паузы
            FPC.pluExtPCS = 0u;                                                                     //Количество продукта (отправляется при использовании функции от продажи со штучным способом упаковки на весовых CL5500, F-серии и в ядре LP15, а также функции продажи в унитарном ПЛУ с отображением цены за кг.)
            FPC.pluExtOrigin = 0u;                                                                  //Происхождение товара (отправляется при использовании функции от продажи со штучным способом упаковки на весовых CL5500, F-серии и в ядре LP15, а также функции продажи в унитарном ПЛУ с отображением цены за кг.)
            FPC.pluExtBar2 = 0u;                                                                    //Штрихкод (отправляется при использовании функции от продажи со штучным способом упаковки на весовых CL5500, F-серии и в ядре LP15)
            FPC.pluExtFixedWeight = 0u;                                                             //Фиксированный вес (после выпечки) (отправляется при использовании функции от продажи со штучным способом упаковки на весовых CL5500, F-серии и в ядре LP15, а также функции продажи в унитарном ПЛУ с отображением цены за кг.)
            FPC.pluLP16logoNumber = 0u;                                                             //Extended label number for LP16 with logo and in summay print

            //Отправка запроса
            FPC.SendPlu();
        }

        /// <summary>
        /// Открытие соединения с весами
        /// </summary>
        void Open()
        {
            // Connection settings must be assigned before FPC.Open, which uses them.
            FPC.IP = this.Host;
            FPC.Port = this.Port;
            FPC.Type = this.Type;
            FPC.Open();
            AppLogs.MessageLog("Установка соединения с весами", ELogStatus.Warning, false);
        }

        /// <summary>
        /// Закрытие соединения 
        /// </summary>
        void Close()
        {
            FPC.Close();
        }
    }
}
