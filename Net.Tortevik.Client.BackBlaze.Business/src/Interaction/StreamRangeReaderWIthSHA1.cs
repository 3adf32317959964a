/*
 * Streams a data range while feeding it to SHA1, then serves the 40-character lowercase hex digest
 * as extra bytes after the data.
 */
using Net.Tortevik.Client.Common.Model;
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Net.Tortevik.Client.BackBlaze.Business.Interaction
{
	internal class StreamRangeReaderWithSHA1 : StreamRangeReader
	{
		private SHA1 _sha1;
		private byte[] _checkSumm;

		public StreamRangeReaderWithSHA1(Stream stream, DataRange range, Action<long, byte[], int, int> onRead = null) : base(stream, range, onRead)
		{
			_sha1 = SHA1.Create();
			// A 160-bit hash gives 20 bytes and 40 hex characters. Length reports this size before
			// the digest itself exists.
			_checkSumm = new byte[_sha1.HashSize / 8*2];
		}

		public override long Length => base.Length + _checkSumm.Length;

		public override int Read(byte[] buffer, int offset, int count)
		{
			int result = 0;
			// чтение данных из потока файла
			if (_position < _range.Length)
			{
				// The source stream may be shared by several readers, so the position is set and
				// the read is done under one lock.
				lock (_stream)
				{
					_stream.Position = AbsolutePosition;
					result           = _stream.Read(buffer, offset, (int)Math.Min(count, _range.Length - _position));
				}
				// The read that reaches the end of the range finishes the hash and replaces the
				// placeholder bytes with the hex text. SHA1 is then released and set to null, so
				// this block runs once.
				if (_position + result == _range.Length)
				{
					if (_sha1 != null)
					{
						_sha1.TransformFinalBlock(buffer, offset, result);
						StringBuilder sb = new StringBuilder();
						foreach (var b in _sha1.Hash)
						{
							sb.Append(b.ToString("x2"));
						}

						_checkSumm = Encoding.UTF8.GetBytes(sb.ToString());
						_sha1.Dispose();
						_sha1 = null;
					}
				}
				else
				{
					_sha1?.TransformBlock(buffer, offset, result, null, 0);
				}
			}

			int totalReadBytes = result;
			// чтение данных чек-суммы уже закрытого потока
			int chsumPos   = (int)(_position + result - _range.Length);
			int chsumCount = Math.Min(_checkSumm.Length - chsumPos, count - result);
			if (chsumPos >= 0 && chsumCount > 0)
			{
				Array.Copy(_checkSumm, chsumPos, buffer, offset + result, chsumCount);
				totalReadBytes += chsumCount;
			}

			// будет вызван если были прочитаны данные. Не вызовится когда читалась только чексумма
			if (result > 0)
			{
				_onRead?.Invoke(_position, buffer, offset, result);
			}
			// The position advances over both data and digest bytes, so later calls continue
			// inside the digest.
			_position += totalReadBytes;
			return totalReadBytes;
		}



		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
			if (disposing)
			{
				_sha1?.Dispose();
				_sha1 = null;
			}
		}
	}
}
