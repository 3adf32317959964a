/*
 * Speaks a length-prefixed TCP protocol to a Mertech scale. Open connects within 10 seconds and
 * reduces the configured password to exactly four ASCII bytes, which every packet then carries
 * after its command bytes. Each upload first sends a header packet (a path and/or the MD5 hash and
 * size of the file). It then sends the file in 60000-byte chunks, waiting for each answer before
 * the next, and finally polls a verify command until the scale reports a final status. Packets are
 * built by Frame and wrapped by Send in a 4-byte length; replies come through ReadFrame and are
 * checked by ResultCode against the command just sent. Replies are matched to requests only by
 * their order on the one stream, so calls on one link should not run concurrently.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

namespace LormeVan.DeviceManager
{
    /// <summary>
    /// TCP-протокол весов Mertech (порт 1111): фрейм [02][len<=255][DATA...],
    /// в DATA идет 4-байтный пароль устройства (по умолчанию "1234").
    /// Команды подтверждаются кодом 0, а успешность импорта
    /// проверяется отдельной командой проверки до результата 0.
    /// </summary>
    internal static class MertechScaleProtocol
    {
        /// <summary>
        /// Порт сервиса обмена весов Mertech, если в конфигурации устройства не задан иной.
        /// </summary>
        public const int DefaultPort = 1111;

        /// <summary>
        /// Поднимает TCP-соединение с весами и входит под паролем устройства.
        /// </summary>
        public static MertechScaleLink Open(string host, int port, string password)
        {
            // Only delegates. The password is not sent here; it is normalised, stored and later
            // written into every packet.
            return MertechScaleLink.Open(host, port, password);
        }
    }

    /// <summary>
    /// Активный сеанс обмена с весами.
    /// </summary>
    internal sealed class MertechScaleLink : IDisposable
    {
        /// <summary>
        /// Command prefixes are written at the start of each request and compared byte for byte in
        /// each reply, so their length moves the result code: body[3] for the one-byte CommandFile,
        /// body[4] for the two-byte ones.
        /// </summary>
        private static readonly byte[] CommandJsonProducts = { 0xFF, 0x13 };
        private static readonly byte[] CommandFile = { 0xA9 };
        private static readonly byte[] CommandDelete = { 0xFF, 0x35 };
        /// <summary>
        /// Extensions DeleteProductImages tries to remove; the one being kept is skipped by a
        /// case-insensitive match.
        /// </summary>
        private static readonly string[] ImageExtensions = { "png", "jpg", "jpeg", "bmp" };
        /// <summary>
        /// Each chunk carries its size as a ushort, so this value has to stay at or below 65535.
        /// With 60000, a 150000-byte file goes out as 60000, 60000 and 30000 bytes.
        /// </summary>
        private const int ChunkSize = 60000;

        /// <summary>
        /// The client owns the socket; Dispose disposes only the client, which also closes the
        /// stream taken from it.
        /// </summary>
        private readonly TcpClient client;
        private readonly NetworkStream stream;
        /// <summary>
        /// Always exactly four ASCII bytes after PasswordBytes, which is why every packet builder
        /// writes a fixed count of 4.
        /// </summary>
        private readonly byte[] password;

        private MertechScaleLink(TcpClient client, NetworkStream stream, byte[] password)
        {
            this.client = client;
            this.stream = stream;
            this.password = password;
        }

        /// <summary>
        /// Соединяется с весами и выполняет вход под паролем.
        /// </summary>
        public static MertechScaleLink Open(string host, int port, string password)
        {
            // BeginConnect plus a wait handle puts a 10-second limit on the connect. On timeout
            // the client is closed before throwing, so no socket is left open.
            var client = new TcpClient();
            var connection = client.BeginConnect(host, port, null, null);
            if (!connection.AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(10)))
            {
                client.Close();
                throw new TimeoutException($"нет ответа от {host}:{port}");
            }
            // EndConnect rethrows any connection error, such as a refused or unreachable host,
            // once the wait has finished.
            client.EndConnect(connection);
            // Both timeouts are in milliseconds, so a scale that stops answering mid-exchange
            // makes Read or Write fail after 20 seconds instead of blocking forever.
            client.ReceiveTimeout = 20000;
            client.SendTimeout = 20000;

            return new MertechScaleLink(client, client.GetStream(), PasswordBytes(password));
        }

        /// <summary>
        /// Загружает в весы файл товаров. Сначала согласовывается очистка базы, затем
        /// выполняется обработка файла с ожиданием подтверждения.
        /// </summary>
        public void UploadProducts(byte[] file, bool clearDatabase, Action<int, int> progress)
        {
            if (file == null || file.Length == 0)
            {
                throw new InvalidOperationException("пустой файл товаров");
            }

            // Order matters. The scale must answer the hash packet with code 0 before any chunk is
            // sent, and polling starts only after the last chunk is acknowledged.
            Send(ProductHashPacket(file, clearDatabase));
            ExpectOk(ReadFrame(), CommandJsonProducts, "хэш файла");
            // progress receives the cumulative byte count after each acknowledged chunk and the
            // total file length.
            SendChunks(CommandJsonProducts, file, progress);
            WaitProcessed(CommandJsonProducts, "проверка файла");
        }

        /// <summary>
        /// Передает в весы файл изображения товара по указанному пути.
        /// </summary>
        public void UploadFile(string scalePath, byte[] file)
        {
            if (file == null || file.Length == 0)
            {
                throw new InvalidOperationException("пустой файл");
            }

            // For images the target path is sent first, then the hash and size, then the chunks.
            // Each step throws on a non-zero result, which stops the upload at that step.
            Send(FilePathPacket(scalePath));
            ExpectOk(ReadFrame(), CommandFile, "путь файла");
            Send(FileHashPacket(file));
            ExpectOk(ReadFrame(), CommandFile, "хэш файла");
            // No progress callback is passed, so image uploads report nothing.
            SendChunks(CommandFile, file, null);
            WaitProcessed(CommandFile, "проверка файла");
        }

        /// <summary>
        /// Удаляет из весов все варианты изображения товара, кроме указанного расширения.
        /// </summary>
        public void DeleteProductImages(int code, string keepExtension)
        {
            // With code 42 and keepExtension "png", this tries Products/42.jpg, Products/42.jpeg
            // and Products/42.bmp. A null keepExtension matches nothing, so all four are tried.
            foreach (string extension in ImageExtensions)
            {
                if (!string.Equals(extension, keepExtension, StringComparison.OrdinalIgnoreCase))
                {
                    TryDelete("Products/" + code + "." + extension);
                }
            }
        }

        public void Dispose()
        {
            client.Dispose();
        }

        private void SendChunks(byte[] command, byte[] file, Action<int, int> progress)
        {
            // offset advances by the size just acknowledged, and last is true exactly for the
            // chunk that reaches the end. A 60000-byte file is one chunk flagged last; a
            // 60001-byte file is two, the second one byte long.
            int offset = 0;
            while (offset < file.Length)
            {
                int size = Math.Min(ChunkSize, file.Length - offset);
                bool last = offset + size >= file.Length;

                Send(ChunkPacket(command, file, offset, size, last));
                ExpectOk(ReadFrame(), command, "порция файла");

                offset += size;
                progress?.Invoke(offset, file.Length);
            }
        }

        /// <summary>
        /// Проверяет результат обработки файла до получения итогового статуса:
        /// 0 - успех, 2 - ошибка, 1 - еще обрабатывается.
        /// </summary>
        private void WaitProcessed(byte[] command, string step)
        {
            // The three-minute deadline is checked only after a status of 1, so an immediate
            // success or error is always acted on, even late.
            DateTime deadline = DateTime.UtcNow.AddMinutes(3);
            while (true)
            {
                Send(VerifyPacket(command));
                byte[] body = ReadFrame();
                // The result code must be 0 before the status byte is looked at; any other code
                // aborts the wait.
                int code = ResultCode(body, command);
                if (code != 0)
                {
                    throw new InvalidOperationException($"{step}, код {code}");
                }

                // The status byte follows the result code: body[5] for the two-byte product
                // command, body[4] for the one-byte file command.
                int statusIndex = 2 + command.Length + 1;
                if (body.Length <= statusIndex)
                {
                    throw new InvalidOperationException("в ответе проверки нет статуса");
                }

                byte status = body[statusIndex];
                if (status == 0)
                {
                    return;
                }
                if (status == 2)
                {
                    // Status 2 may carry an error text, which ErrorText extracts for the exception
                    // message.
                    throw new InvalidOperationException(ErrorText(body, statusIndex));
                }
                if (status != 1)
                {
                    throw new InvalidOperationException($"{step}, статус {status}");
                }
                if (DateTime.UtcNow > deadline)
                {
                    throw new TimeoutException("весы не закончили обработку файла");
                }

                // With 300 ms between polls, the three-minute limit allows at most about 600
                // verify requests.
                Thread.Sleep(300);
            }
        }

        private void TryDelete(string scalePath)
        {
            try
            {
                // Any failure, including a timeout or a dropped connection, is swallowed. The
                // reply is read only to keep requests and replies paired, and its code is not
                // checked.
                Send(DeletePacket(scalePath));
                ReadFrame();
            }
            catch (Exception)
            {
                // Удаление старого файла не должно останавливать загрузку нового.
            }
        }

        /// <summary>
        /// Fields after the command and password are type 2 with the 16-byte MD5, then type 4 with
        /// the file length as 8 bytes in machine byte order. Last comes type 1 with one byte:
        /// clearDatabase true writes 0, false writes 1.
        /// </summary>
        private byte[] ProductHashPacket(byte[] file, bool clearDatabase)
        {
            using (var ms = new MemoryStream())
            {
                ms.Write(CommandJsonProducts, 0, CommandJsonProducts.Length);
                ms.Write(password, 0, 4);
                ms.WriteByte(2);              // тип "MD5 хэш файла"
                byte[] hash = Hash(file);
                ms.Write(hash, 0, 16);        // MD5 хэш файла
                ms.WriteByte(4);              // тип "размер файла"
                ms.Write(BitConverter.GetBytes((ulong)file.Length), 0, 8);
                ms.WriteByte(1);              // тип "согласие на очистку базы"
                ms.WriteByte((byte)(clearDatabase ? 0 : 1));
                return Frame(ms.ToArray());
            }
        }

        private byte[] FilePathPacket(string scalePath)
        {
            // The path is sent as UTF-8 behind a 2-byte length, so the byte count, not the
            // character count, is what goes out.
            byte[] path = Encoding.UTF8.GetBytes(scalePath);
            using (var ms = new MemoryStream())
            {
                ms.Write(CommandFile, 0, CommandFile.Length);
                ms.Write(password, 0, 4);
                ms.WriteByte(1);              // тип "путь файла"
                ms.Write(BitConverter.GetBytes((ushort)path.Length), 0, 2);
                ms.Write(path, 0, path.Length);
                return Frame(ms.ToArray());
            }
        }

        /// <summary>
        /// Same hash and size fields as the product header, but without the clear-database field.
        /// </summary>
        private byte[] FileHashPacket(byte[] file)
        {
            using (var ms = new MemoryStream())
            {
                ms.Write(CommandFile, 0, CommandFile.Length);
                ms.Write(password, 0, 4);
                ms.WriteByte(2);              // тип "хэш файла"
                byte[] hash = Hash(file);
                ms.Write(hash, 0, 16);
                ms.WriteByte(4);              // тип "размер файла"
                ms.Write(BitConverter.GetBytes((ulong)file.Length), 0, 8);
                return Frame(ms.ToArray());
            }
        }

        private byte[] ChunkPacket(byte[] command, byte[] file, int offset, int size, bool last)
        {
            using (var ms = new MemoryStream())
            {
                ms.Write(command, 0, command.Length);
                ms.Write(password, 0, 4);
                ms.WriteByte(3);              // тип "данные файла"
                // Flag 1 marks the final chunk. It is followed by the offset as a 4-byte int, the
                // size as a 2-byte ushort (both in machine byte order), then the chunk bytes.
                ms.WriteByte((byte)(last ? 1 : 0));
                ms.Write(BitConverter.GetBytes(offset), 0, 4);
                ms.Write(BitConverter.GetBytes((ushort)size), 0, 2);
                ms.Write(file, offset, size);
                return Frame(ms.ToArray());
            }
        }

        private byte[] VerifyPacket(byte[] command)
        {
            using (var ms = new MemoryStream())
            {
                ms.Write(command, 0, command.Length);
                ms.Write(password, 0, 4);
                // Type 9 has no payload. The answer holds the result code and the status byte that
                // WaitProcessed reads.
                ms.WriteByte(9);              // тип "проверить"
                return Frame(ms.ToArray());
            }
        }

        private byte[] DeletePacket(string scalePath)
        {
            byte[] path = Encoding.UTF8.GetBytes(scalePath);
            using (var ms = new MemoryStream())
            {
                ms.Write(CommandDelete, 0, CommandDelete.Length);
                ms.Write(password, 0, 4);
                // Unlike the file path packet, the delete packet has no type byte before the path
                // length.
                ms.Write(BitConverter.GetBytes((ushort)path.Length), 0, 2);
                ms.Write(path, 0, path.Length);
                return Frame(ms.ToArray());
            }
        }

        /// <summary>
        /// Returns the 16-byte MD5 digest, which the header packets write with a fixed count of 16.
        /// </summary>
        private static byte[] Hash(byte[] file)
        {
            using (MD5 md5 = MD5.Create())
            {
                return md5.ComputeHash(file);
            }
        }

        private static byte[] PasswordBytes(string password)
        {
            // Null or blank falls back to "1234"; anything else is trimmed and forced to four
            // characters, so "7" becomes "0007" and "123456" becomes "1234". Encoding.ASCII turns
            // any non-ASCII character into '?'.
            string value = string.IsNullOrWhiteSpace(password) ? "1234" : password.Trim();
            if (value.Length < 4)
            {
                value = value.PadLeft(4, '0');
            }
            if (value.Length > 4)
            {
                value = value.Substring(0, 4);
            }
            return Encoding.ASCII.GetBytes(value);
        }

        private static byte[] Frame(byte[] afterLength)
        {
            // The length byte is clamped at 255, but the whole payload is still copied. A
            // 60000-byte chunk packet therefore carries 255 here, and its full size reaches the
            // scale only through the 4-byte prefix Send writes.
            byte length = afterLength.Length > 255 ? (byte)255 : (byte)afterLength.Length;
            byte[] result = new byte[2 + afterLength.Length];
            result[0] = 0x02;
            result[1] = length;
            Buffer.BlockCopy(afterLength, 0, result, 2, afterLength.Length);
            return result;
        }

        private void Send(byte[] command)
        {
            // Every request is preceded by its total frame length as a 4-byte int in machine byte
            // order.
            byte[] length = BitConverter.GetBytes(command.Length);
            stream.Write(length, 0, 4);
            stream.Write(command, 0, command.Length);
        }

        private byte[] ReadFrame()
        {
            byte[] lengthBytes = new byte[4];
            ReadExact(lengthBytes, 4);
            // Replies use the same 4-byte prefix. Lengths of zero or less, or over two million
            // bytes, are rejected before the buffer is allocated.
            int length = BitConverter.ToInt32(lengthBytes, 0);
            if (length <= 0 || length > 2 * 1000 * 1000)
            {
                throw new InvalidOperationException($"некорректная длина ответа {length}");
            }

            byte[] body = new byte[length];
            ReadExact(body, length);
            // A usable reply is at least 4 bytes and starts with the 0x02 marker, matching what
            // Frame produces on the sending side.
            if (body.Length < 4 || body[0] != 0x02)
            {
                throw new InvalidOperationException("ответ весов не начинается с 0x02");
            }
            return body;
        }

        private void ReadExact(byte[] buffer, int count)
        {
            int offset = 0;
            while (offset < count)
            {
                // Read may return fewer bytes than requested, so this loops until the count is
                // filled. A return of 0 means the peer closed the connection.
                int read = stream.Read(buffer, offset, count - offset);
                if (read <= 0)
                {
                    throw new IOException("весы закрыли соединение");
                }
                offset += read;
            }
        }

        /// <summary>
        /// Проверяет, что ответ относится к ожидаемой команде и завершился кодом 0.
        /// </summary>
        private static void ExpectOk(byte[] body, byte[] command, string step)
        {
            int code = ResultCode(body, command);
            if (code != 0)
            {
                throw new InvalidOperationException($"{step}, код {code}");
            }
        }

        /// <summary>
        /// Возвращает код результата ответа и сверяет, что он относится к ожидаемой команде.
        /// </summary>
        private static int ResultCode(byte[] body, byte[] command)
        {
            // The reply must hold the marker, the length byte, the echoed command and one result
            // byte. The echo check rejects a reply that belongs to a different command.
            if (body.Length < 2 + command.Length + 1)
            {
                throw new InvalidOperationException("неожиданный ответ весов");
            }
            for (int i = 0; i < command.Length; i++)
            {
                if (body[2 + i] != command[i])
                {
                    throw new InvalidOperationException("неожиданный ответ весов");
                }
            }
            return body[2 + command.Length];
        }

        private static string ErrorText(byte[] body, int statusIndex)
        {
            int lengthIndex = statusIndex + 1;
            if (body.Length < lengthIndex + 2)
            {
                return "файл обработан с ошибкой";
            }

            // The text length is two bytes, low byte first, right after the status byte. Bytes
            // 0x05 0x00 give 5, and the 5 bytes after them are decoded as UTF-8.
            int length = body[lengthIndex] | (body[lengthIndex + 1] << 8);
            // A missing, zero or overlong length falls back to the generic message, as does text
            // that is blank after trimming.
            if (length <= 0 || lengthIndex + 2 + length > body.Length)
            {
                return "файл обработан с ошибкой";
            }

            string errorText = Encoding.UTF8.GetString(body, lengthIndex + 2, length).Trim();
            return string.IsNullOrWhiteSpace(errorText) ? "файл обработан с ошибкой" : errorText;
        }
    }
}
