/*
 * Disposable encryption contract: the byte-array overloads take a key string, and the string
 * overloads take only the data.
 */
namespace Net.Tortevik.BackupCore.XSerialization
{
    using System;

    internal interface IDataProtector : IDisposable
    {
        byte[] Encrypt(string key, byte[] data);

        string Encrypt(string data);

        byte[] Decrypt(string key, byte[] data);

        string Decrypt(string data);
    }
}
