using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using LormeVan.BusinesLogic;

namespace LormeVan.DeviceManager
{
    /// <summary>
    /// Uploads products to a scale over the network: a UDP probe, then a TCP status request, then
    /// one file-write packet per product, each with a CRC16.
    /// </summary>
    public class MassaVPM : IScale
    {
        private BindingSource bsDictionary;
        private BindingSource bsProperties;
        // Префикс весового кода
        private byte PrefixWeight { get; set; }
        // Признак кодирования PLU 
        // true - из штрих-кода; false - из кода товара
        private bool CodeInPLU { get; set; }
        // Tcp-клиент
        private TcpClient tcpClient;
        // Поток
        private NetworkStream stream;
        // Udp-клиент
        private UdpClient udpClient;
        // Контрольная сумма CRC16
        private CalculationCRC16 CalcCRC16;
        // Конечная точка
        private IPEndPoint RemoteIpEndPoint;

        /// <summary>
        /// Инициализация объекта MassaVPM
        /// </summary>
        /// <param name="bsDictionary">Справочныйк товаров</param>
        /// <param name="bsProperties">Свойства товаров</param>
        /// <param name="PrefixWeight">Префикс весового кода</param>
        /// <param name="Host">IP-адрес весов</param>
        /// <param name="CodeInPLU">Признак кодирования PLU</param>
        /// <param name="Port">Порт</param>
        public MassaVPM(BindingSource bsDictionary, BindingSource bsProperties, string PrefixWeight, string Host, bool CodeInPLU, int Port = 5001)
        {
            this.bsDictionary = bsDictionary;
            this.bsProperties = bsProperties;
            // PrefixWeight must parse as 0..255 or the constructor throws.
            this.PrefixWeight = Convert.ToByte(PrefixWeight);
            this.CodeInPLU = CodeInPLU;
            CalcCRC16 = new CalculationCRC16();
            string[] HostPort = Host.Split(':');
            Host = HostPort[0];
            Port = HostPort.Length == 2 ? Convert.ToInt32(HostPort[1]) : Port;
            RemoteIpEndPoint = new IPEndPoint(IPAddress.Parse(Host), Port);
            udpClient = new UdpClient();
            // The UDP socket connects in the constructor, so every instance holds a socket open
            // until LoadGoodsScale or Disconnect closes it.
            udpClient.Connect(IPAddress.Parse(Host), Port);
        }
        public MassaVPM(Models.Devices_v3.ScaleDevice device, int Port, IDeviceResponse responseHost = null)
            : this(null, null, CurrentSettings_v2.PrefixWeightMain, device.Connection?.ToAddress() ?? string.Empty, device.IsCodeInPLU, Port) { scaleDevice = device; }

        Models.Devices_v3.ScaleDevice scaleDevice;

        public bool IsRequestWeight { get; set; }

        /// <summary>
        /// Товары для выгрузки (ScaleService): справочник и свойства - как при выгрузке из Devices.ProgrammingAllScales
        /// </summary>
        public void Inizialization(List<Good_v3> goods) => ScaleService.ToBindingSources(scaleDevice, goods, out bsDictionary, out bsProperties);

        public void Dispose() => udpClient?.Close();

        /// <summary>
        /// Пустое тело команды с 8-ми байтами
        /// </summary>
        private List<byte> CMD_UDP_POOL
        {
            // A new list is made on each access, so callers may modify it freely.
            get
            {
                List<byte> CMD_UDP_POOL = new List<byte>();      // Оболочка запроса
                CMD_UDP_POOL.AddRange(new byte[] { 0xF8, 0x55, 0xCE, 0x01, 0x00, 0x00, 0x00, 0x00 });
                return CMD_UDP_POOL;
            }
        }
        /// <summary>
        /// Команда запроса статуса подключенной весов
        /// </summary>
        private List<byte> CMD_TCP_GET_STATUS
        {
            get
            {
                List<byte> CMD_TCP_GET_STATUS = new List<byte>();
                // Генерируем сообщение о запросе статуса подключенных весов
                // Оболочка запроса
                // [0] - 0xF8; [1] - 0x55; [2] - 0xCE;
                CMD_TCP_GET_STATUS.AddRange(new byte[] { 0xF8, 0x55, 0xCE });
                // Команда опроса состояния
                // [3] - 128
                CMD_TCP_GET_STATUS.Add(128);
                // Получим размер данных
                short Len = (short)CMD_TCP_GET_STATUS.GetRange(3, 1).ToArray().Length;
                // [0] - 0xF8; [1] - 0x55; [2] - 0xCE; [3] - 1; [4] - 0; [5] - 128
                CMD_TCP_GET_STATUS.InsertRange(3, BitConverter.GetBytes(Len));
                // [0] - 0xF8; [1] - 0x55; [2] - 0xCE; [3] - 1; [4] - 0; [5] - 128; CheckSum
                byte[] CheckSum = BitConverter.GetBytes(Calc(CMD_TCP_GET_STATUS.ToArray()));
                CMD_TCP_GET_STATUS.AddRange(CheckSum);
                return CMD_TCP_GET_STATUS;
            }
        }
        /// <summary>
        /// Получение команды записи файла на весы
        /// </summary>
        /// <param name="Data">Буфер массива данных.</param>
        /// <param name="Nums">Кол-во загружаемых файлов.</param>
        /// <param name="CurNum">Номер загружаемого в данный момент файла.</param>
        /// <param name="Len">Длина загружаемого файла.</param>
        /// <param name="FileType">Тип загружаемого файла.</param>
        private List<byte> CMD_TCP_DFILE(List<byte> Data, int Nums, int CurNum, short Len, byte FileType = 1)
        {
            // Len + 8 counts FileType (1), Nums (2), CurNum (2) and Lenbuf (2), but stores 8 where
            // these add up to 7 before the command byte.
            short iLen = (short)(Len + 8);
            List<byte> CMD_TCP_DFILE = new List<byte>();
            // Оболочка запроса
            // [0] - 0xF8; [1] - 0x55; [2] - 0xCE;
            CMD_TCP_DFILE.AddRange(new byte[] { 0xF8, 0x55, 0xCE });
            // Длина пакета
            CMD_TCP_DFILE.AddRange(BitConverter.GetBytes(iLen));
            // [0] - 0xF8; [1] - 0x55; [2] - 0xCE; [3] - Lo(Len); [4] - Hi(Len);
            // Команда записи файлов
            CMD_TCP_DFILE.Add(130);
            // [0] - 0xF8; [1] - 0x55; [2] - 0xCE; [3] - Lo(Len); [4] - Hi(Len); [5] - 130;
            CMD_TCP_DFILE.Add(FileType);
            // [0] - 0xF8; [1] - 0x55; [2] - 0xCE; [3] - Lo(Len); [4] - Hi(Len); [5] - 130; [6] - FileType;
            // Кол-во файлов
            CMD_TCP_DFILE.AddRange(BitConverter.GetBytes((short)Nums));
            // [0] - 0xF8; [1] - 0x55; [2] - 0xCE; [3] - Lo(Len); [4] - Hi(Len); [5] - 130; [6] - FileType; [7] - Lo(Nums); [8] - Hi(Nums);
            // Индекс файла
            CMD_TCP_DFILE.AddRange(BitConverter.GetBytes((short)CurNum));
            // [0] - 0xF8; [1] - 0x55; [2] - 0xCE; [3] - Lo(Len); [4] - Hi(Len); [5] - 130; [6] - FileType; [7] - Lo(Nums); [8] - Hi(Nums); [9] - Lo(CurNum); [10] - Hi(CurNum);
            // Длина буфера
            CMD_TCP_DFILE.AddRange(BitConverter.GetBytes(Len));
            // [0] - 0xF8; [1] - 0x55; [2] - 0xCE; [3] - Lo(Len); [4] - Hi(Len); [5] - 130; [6] - FileType; [7] - Lo(Nums); [8] - Hi(Nums); [9] - Lo(CurNum); [10] - Hi(CurNum); [11] - Lo(Lenbuf); [12] - Hi(Lenbuf);
            // Буфер с содержимым файла
            CMD_TCP_DFILE.AddRange(Data.ToArray());
            // [0] - 0xF8; [1] - 0x55; [2] - 0xCE; [3] - Lo(Len); [4] - Hi(Len); [5] - 130; [6] - FileType; [7] - Lo(Nums); [8] - Hi(Nums); [9] - Lo(CurNum); [10] - Hi(CurNum); [11] - Lo(Lenbuf); [12] - Hi(Lenbuf); [13]... - Data
            // Контрольная сумма
            byte[] CheckSum = BitConverter.GetBytes(Calc(CMD_TCP_DFILE.ToArray()));
            CMD_TCP_DFILE.AddRange(CheckSum);
            return CMD_TCP_DFILE;
        }
        /// <summary>
        /// Метод реализует загрузку товара на весы.
        /// </summary>
        /// <returns>Возвращает результат операции true - успешно, false - не успешно.</returns>    
        public bool LoadGoodsScale()
        {

            // Конвертируем весь список в массив байт и передаем в udpClient.Send
            udpClient.Send(CMD_UDP_POOL.ToArray(), CMD_UDP_POOL.ToArray().Length);
            // Получаем ответ от весов
            // [0] - Адрес устройства; [1] - PLU; [2] - Младший байт номера версии ПО контроллера; [3] - Старший байт номера версии ПО контроллера; [4] - CS1; [5] - CS2.
            List<byte> udpPoolReceive;
            udpClient.Client.ReceiveTimeout = 5000;
            try
            {
                udpPoolReceive = new List<byte>(udpClient.Receive(ref RemoteIpEndPoint));
            }
            catch (SocketException)
            {
                udpPoolReceive = null;
            }
            // Receive waits for a datagram until the timeout; on timeout or socket error the list
            // is null and this branch is taken.
            if (udpPoolReceive == null)
            {
                AppLogs.MessageLog("Не удалось установить соединение с весами.", ELogStatus.Warning, true);
                udpClient.Close();
                return false;
            }
            else udpClient.Close();
            tcpClient = new TcpClient();
            tcpClient.Connect(RemoteIpEndPoint);
            // Отправляем на весы запрос разрешающий загрузку товарных данных
            SendData(CMD_TCP_GET_STATUS);
            udpPoolReceive = ReadData();
            if (udpPoolReceive == null)
            {
                AppLogs.MessageLog("Не удалось установить соединение с весами.", ELogStatus.Warning, true);
                Disconnect();
                return false;
            }
            // 64 in the first payload byte means the status request succeeded; other values are
            // only left unlogged and the upload continues anyway.
            if (udpPoolReceive[0] == 64) AppLogs.MessageLog("Соединение с весами успешно установлено.", ELogStatus.Information, false);
            // Счетчик слоев
            int numLayer = 0;
            // Для ведения нумерации PLU
            int numPLU = 1;
            // Длина пакета, получается при подготовке формирования пакетов
            short CheckSumCMD_TCP;
            // Подчитываем загружаемые товары в один слой
            foreach (DataRowView Row in bsDictionary)
            {
                // Проверяем длину наименования товара, не может быть короче 3х символов
                if (Row["PrintName"].ToString().Length < 3)
                    continue;

                if (!int.TryParse(Row["Code"].ToString(), out int PLU)) continue;      // Получаем код PLU
                numLayer++;
            }
            // Увеличиваем кол-во "слоев" "созданных" на весах
            // Будет вызван для каждого товара
            foreach (DataRowView Row in bsDictionary)
            {
                // Пакет формирует и записвается на весы
                List<byte> CMD_PLU_UPDATE_NF = new List<byte>();

                // The eligibility tests below must match the counting loop, or the file count will
                // not agree with the number of packets sent.
                CheckSumCMD_TCP = 0;
                // Проверяем длину наименования товара, не может быть короче 3х символов
                if (Row["PrintName"].ToString().Length < 3)
                    continue;
                // Вес тары
                int Tare = 1;
                // Ищем свойства в объекте свойств
                bsProperties.Filter = string.Format("GoodID = {0} AND TypeID = 16", Convert.ToInt32(Row["ID"]));
                if (bsProperties.Count > 0)
                {
                    int.TryParse(((DataRowView)bsProperties.Current)["Value"].ToString(), out Tare);
                }
                // Shelf life in days is stored as minutes: 3 days becomes 4320. A product without
                // the property defaults to 1 day, 1440.
                Tare *= 1440; // Срок годности (дни)
                // Скидка (не использовать)
                int DiscountValue = 0;

                // Записываем в "слои" реквизиты товаров
                // Добавляем в пакет номер тега - Наименование товара
                List<byte> list_PrintName = new List<byte>();
                list_PrintName.Add(0x06);
                // Добавляем размер тега
                list_PrintName.Add(Convert.ToByte(Row["PrintName"].ToString().Length));
                // Добавляем данные в формате Unicode Codepage 1251 Cyrillic
                list_PrintName.AddRange(Encoding.GetEncoding(1251).GetBytes(Row["PrintName"].ToString()));
                // Each text tag is 0x06, a length byte, the text, then CR (13).
                list_PrintName.Add((byte)13);
                // Конвертируем в массив байт
                byte[] tagPrintName = list_PrintName.ToArray();
                // Очищаем список
                list_PrintName.Clear();

                // Добавляем в пакет номер тега - Описание товара
                List<byte> list_Description = new List<byte>();
                list_Description.Add(0x06);
                // Добавляем размер тега
                list_Description.Add(Convert.ToByte(Row["Description"].ToString().Length));
                // Добавляем данные в формате Unicode Codepage 1251 Cyrillic
                list_Description.AddRange(Encoding.GetEncoding(1251).GetBytes(Row["Description"].ToString()));
                list_Description.Add((byte)13);
                // Конвертируем в массив байт
                byte[] tagDescription = list_Description.ToArray();
                // Очищаем список
                list_Description.Clear();

                // Добавляем в пакет номер тега - Доп. Инфо
                List<byte> list_DopInfo = new List<byte>();
                list_DopInfo.Add(0x06);
                // Добавляем размер тега
                list_DopInfo.Add(Convert.ToByte("Info".Length));
                // Добавляем данные в формате Unicode Codepage 1251 Cyrillic
                list_DopInfo.AddRange(Encoding.GetEncoding(1251).GetBytes("Info"));
                list_DopInfo.Add((byte)13);
                // Конвертируем в массив байт
                byte[] tagDopInfo = list_DopInfo.ToArray();

                // Записываем в "слои" реквизиты товаров
                // Записываем цену товара 
                int itemPrice = Convert.ToInt32((Convert.ToDecimal(Row["PriceOut"].ToString()) * 100.0m));
                // Записываем номер PLU (код PLU) 
                if (!int.TryParse(Row["Code"].ToString(), out int PLU)) continue;      // Получаем код PLU

                // With CodeInPLU the stored number is the product Code; otherwise it is a running
                // number that starts at 1.
                if (CodeInPLU)
                    CMD_PLU_UPDATE_NF.AddRange(BitConverter.GetBytes((int)PLU));
                else
                    CMD_PLU_UPDATE_NF.AddRange(BitConverter.GetBytes((int)numPLU));
                // Длина пакета с учетом длины тегов
                CheckSumCMD_TCP = (short)(32 + 6 + tagPrintName.Length + tagDescription.Length + tagDopInfo.Length);
                // Записываем длину пакета
                CMD_PLU_UPDATE_NF.AddRange(BitConverter.GetBytes((short)CheckSumCMD_TCP));

                // Не учитывать контрольный разряд и признак уцененного товара
                // Является штучным если не содержит в штрих-коде символ '.'
                if (Row["Barcode"].ToString().Contains('.'))
                    CMD_PLU_UPDATE_NF.AddRange(new byte[] { 0, 0 });
                else
                    CMD_PLU_UPDATE_NF.AddRange(new byte[] { 192, 0 });

                // Код группы по балансовой классификации и тип весового товара
                CMD_PLU_UPDATE_NF.AddRange(new byte[] { 1, 1 });
                // Префикс весового кода, который записывается на весах 
                CMD_PLU_UPDATE_NF.Add(PrefixWeight);
                // Цена
                CMD_PLU_UPDATE_NF.AddRange(BitConverter.GetBytes((int)itemPrice));
                // Записываем скидку
                CMD_PLU_UPDATE_NF.AddRange(BitConverter.GetBytes((int)DiscountValue));
                // Записываем код PLU
                CMD_PLU_UPDATE_NF.AddRange(BitConverter.GetBytes((int)PLU));
                // Код обрабатывающего отдела
                CMD_PLU_UPDATE_NF.AddRange(new byte[6]);
                // Установка сроков хранения
                CMD_PLU_UPDATE_NF.AddRange(BitConverter.GetBytes(Tare));
                // Резерв
                CMD_PLU_UPDATE_NF.AddRange(new byte[2]);
                // reserv-str 
                CMD_PLU_UPDATE_NF.AddRange(Encoding.GetEncoding(866).GetBytes("    "));
                //!< Зерезервированно
                CMD_PLU_UPDATE_NF.AddRange(new byte[2]);
                //!< Зерезервированно
                CMD_PLU_UPDATE_NF.AddRange(new byte[2]);
                CMD_PLU_UPDATE_NF.AddRange(tagPrintName);
                CMD_PLU_UPDATE_NF.AddRange(tagDescription);
                CMD_PLU_UPDATE_NF.AddRange(tagDopInfo);
                // The last byte is the record length before it is appended, not a computed sum; a
                // record of 256 bytes or more makes Convert.ToByte throw.
                byte[] CheckSum = { Convert.ToByte(CMD_PLU_UPDATE_NF.ToArray().Length) };
                CMD_PLU_UPDATE_NF.Add(CheckSum[0]);
                // Отправляем на весы созд пакет
                SendData(CMD_TCP_DFILE(CMD_PLU_UPDATE_NF, numLayer, numPLU, (short)CMD_PLU_UPDATE_NF.ToArray().Length));
                // Получаем ответ от весов по загрузке пакета
                udpPoolReceive = ReadData();
                if (udpPoolReceive == null)
                {
                    AppLogs.MessageLog("Возникла ошибка при отправке данных.", ELogStatus.Warning, true);
                    Disconnect();
                    return false;
                }
                // 67 in the first payload byte means the scale rejected the file type, and the
                // whole upload stops.
                if (udpPoolReceive[0] == 67)
                {
                    AppLogs.MessageLog("Не поддерживаемый тип файла для загрузки", ELogStatus.Warning, true);
                    Disconnect();
                    return false;
                }
                // Увеличиваем счетчик PLU
                numPLU++;
            }
            // On success it returns true even if some products were skipped.
            Disconnect();
            return true;
        }

        private string ByteArrayToString(byte[] ba)
        {
            StringBuilder hex = new StringBuilder(ba.Length * 2);
            foreach (byte b in ba)
                hex.AppendFormat("{0:x2}", b);
            return hex.ToString();
        }
        /// <summary>
        /// Закрытие соеденений (udpClient и TcpClient)
        /// </summary>
        private void Disconnect()
        {
            udpClient.Close();
            stream.Close();
            tcpClient.Close();
        }
        /// <summary>
        /// Получение контрольной суммы
        /// </summary>
        private static ushort Calc(byte[] data)
        {
            ushort CheckSum = 0;
            for (int i = 0; i < data.Length; i++)
            {
                // CRC16 with polynomial 0x1021, MSB first, initial value 0 and no final XOR.
                CheckSum ^= (ushort)(data[i] << 8);
                for (int j = 0; j < 8; j++)
                {
                    if ((CheckSum & 0x8000) != 0) CheckSum = (ushort)((CheckSum << 1) ^ 0x1021);
                    else CheckSum <<= 1;
                }
            }
            return CheckSum;
        }
        /// <summary>
        /// Метод используется для получения данных с весов (TCP\IP)
        /// </summary>
        /// <returns>Возвращает список полученных байт</returns>
        private List<byte> ReadData()
        {
            try
            {
                List<byte> data_stream = new List<byte>();
                stream = tcpClient.GetStream();
                // Each Read adds all 64 buffer bytes; the payload is then cut out using the length
                // field.
                byte[] buffer = new byte[64];
                do
                {
                    int bytes = stream.Read(buffer, 0, buffer.Length);
                    data_stream.AddRange(buffer);
                } while (stream.DataAvailable);
                // Bytes 3..4 hold the little-endian payload length, and the payload starts at byte
                // 5; a length past what was read throws and null is returned.
                byte[] sizePak = data_stream.GetRange(3, 2).ToArray();
                int len = BitConverter.ToInt16(sizePak, 0);
                data_stream = data_stream.GetRange(5, len);
                return data_stream;
            }
            catch(Exception exc)
            {
                AppLogs.MessageLog(exc, "", ELogStatus.Information, false, true);
                return null;
            }
        }
        /// <summary>
        /// Метод используется для отправки данных на весы (TCP\IP)
        /// </summary>
        /// <param name="listData">Данные для отправки (байты команд).</param>
        private void SendData(List<byte> listData)
        {
            try
            {
                // Send errors are only logged, so the following ReadData call is what reveals a
                // failure.
                stream = null;
                stream = tcpClient.GetStream();
                stream.Write(listData.ToArray(), 0, listData.ToArray().Length);
            }
            catch(Exception exc)
            {
                AppLogs.MessageLog(exc, "", ELogStatus.Information, false, true);
            }
        }
    }
}
