// Stand-in for the Rebex components (namespaces Rebex.Net, Rebex.Security.Certificates): SSH public
// and private keys and their fingerprints. Public keys are read from the SSH2 public key file
// format (RFC 4716); private keys are read by SSH.NET (OpenSSH, PEM and PuTTY files, with or
// without a passphrase) and saved in the OpenSSH private key format without a passphrase.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Numerics;
using System.Security.Cryptography;
using System.Text;
using Rebex.Security.Certificates;
using Renci.SshNet;
using Renci.SshNet.Security;

namespace Rebex.Security.Certificates
{
    public enum SignatureHashAlgorithm
    {
        MD5
    }
}

namespace Rebex.Net
{
    public enum SshPrivateKeyFormat
    {
        /// <summary>The "-----BEGIN OPENSSH PRIVATE KEY-----" file of OpenSSH.</summary>
        OpenSsh
    }

    /// <summary>The fingerprint of a public key: the hash of its SSH wire form.</summary>
    public class SshFingerprint
    {
        private readonly byte[] keyBlob;

        internal SshFingerprint(byte[] keyBlob)
        {
            this.keyBlob = keyBlob;
        }

        public byte[] ToArray()
        {
            return ToArray(SignatureHashAlgorithm.MD5);
        }

        public byte[] ToArray(SignatureHashAlgorithm algorithm)
        {
            using (var md5 = MD5.Create())
                return md5.ComputeHash(keyBlob);
        }
    }

    public class SshPublicKey
    {
        /// <summary>The key in SSH wire form: its algorithm name followed by its public values.</summary>
        protected byte[] KeyBlob;

        protected SshPublicKey()
        {
        }

        /// <summary>Reads an SSH2 public key file ("---- BEGIN SSH2 PUBLIC KEY ----").</summary>
        public SshPublicKey(Stream input)
        {
            var lines = new List<string>();
            using (var reader = new StreamReader(input, Encoding.ASCII, false, 1024, true))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                    lines.Add(line.Trim());
            }

            int begin = lines.IndexOf("---- BEGIN SSH2 PUBLIC KEY ----");
            int end = lines.IndexOf("---- END SSH2 PUBLIC KEY ----");
            if (begin < 0 || end < begin)
                throw new FormatException("Invalid or unsupported public key file.");

            var body = new StringBuilder();
            for (int i = begin + 1; i < end; i++)
            {
                string line = lines[i];
                if (line.Contains(":"))
                {
                    // A header, continued on the next line while it ends with a backslash.
                    string header = line;
                    while (header.EndsWith("\\") && i + 1 < end)
                        header = header.Substring(0, header.Length - 1) + lines[++i];
                    int colon = header.IndexOf(':');
                    if (string.Equals(header.Substring(0, colon).Trim(), "Comment", StringComparison.OrdinalIgnoreCase))
                        Comment = header.Substring(colon + 1).Trim().Trim('"');
                }
                else
                {
                    body.Append(line);
                }
            }
            KeyBlob = Convert.FromBase64String(body.ToString());
        }

        public string Comment { get; protected set; }

        /// <summary>The key algorithm name, for example "ssh-rsa" or "ssh-ed25519".</summary>
        public string KeyAlgorithmId => new SshReader(KeyBlob).ReadString();

        /// <summary>The key size in bits.</summary>
        public int KeySize
        {
            get
            {
                var reader = new SshReader(KeyBlob);
                string algorithm = reader.ReadString();
                switch (algorithm)
                {
                    case "ssh-rsa":
                        reader.ReadBytes();
                        return BitLength(reader.ReadBytes());
                    case "ssh-dss":
                        return BitLength(reader.ReadBytes());
                    case "ssh-ed25519":
                        return 256;
                    default:
                        if (algorithm.StartsWith("ecdsa-sha2-nistp"))
                            return int.Parse(algorithm.Substring("ecdsa-sha2-nistp".Length));
                        throw new NotSupportedException("Unsupported key algorithm " + algorithm + ".");
                }
            }
        }

        public SshFingerprint Fingerprint => new SshFingerprint(KeyBlob);

        private static int BitLength(byte[] mpint)
        {
            int i = 0;
            while (i < mpint.Length && mpint[i] == 0)
                i++;
            if (i == mpint.Length)
                return 0;
            int bits = (mpint.Length - i - 1) * 8;
            for (int b = mpint[i]; b != 0; b >>= 1)
                bits++;
            return bits;
        }
    }

    public class SshPrivateKey : SshPublicKey
    {
        private readonly Key key;
        private readonly byte[] unencryptedFile;

        /// <summary>Reads a private key file; password is its passphrase, null when it has none.</summary>
        public SshPrivateKey(byte[] data, string password) : this(new MemoryStream(data), password)
        {
        }

        public SshPrivateKey(Stream input, string password)
        {
            var data = new MemoryStream();
            input.CopyTo(data);
            data.Position = 0;
            var file = string.IsNullOrEmpty(password) ? new PrivateKeyFile(data) : new PrivateKeyFile(data, password);
            if (string.IsNullOrEmpty(password))
                unencryptedFile = data.ToArray();
            key = file.Key;
            string name = key.ToString();
            HostAlgorithm host = file.HostKeyAlgorithms.FirstOrDefault(h => h.Name == name) ?? file.HostKeyAlgorithms.First();
            KeyBlob = host.Data;
            Comment = key.Comment;
        }

        /// <summary>
        /// Writes the key in the OpenSSH private key format. Only a key without a passphrase
        /// (password null or empty) is written. An ECDSA key whose private value SSH.NET keeps to
        /// itself is written as the passphrase-free file it was read from, and cannot be saved
        /// when that file had a passphrase.
        /// </summary>
        public void Save(Stream output, string password, SshPrivateKeyFormat format)
        {
            if (!string.IsNullOrEmpty(password))
                throw new NotSupportedException("Only a private key without a passphrase can be saved.");

            var secret = new SshWriter();
            // The two equal check numbers tell a reader that the private part was read whole.
            byte[] check = new byte[4];
            using (var random = RandomNumberGenerator.Create())
                random.GetBytes(check);
            secret.WriteRaw(check);
            secret.WriteRaw(check);
            switch (key)
            {
                case RsaKey rsa:
                    secret.WriteString("ssh-rsa");
                    secret.WriteMpint(rsa.Modulus);
                    secret.WriteMpint(rsa.Exponent);
                    secret.WriteMpint(rsa.D);
                    secret.WriteMpint(rsa.InverseQ);
                    secret.WriteMpint(rsa.P);
                    secret.WriteMpint(rsa.Q);
                    break;
                case ED25519Key ed:
                    secret.WriteRaw(KeyBlob);
                    // The private part is the 32-byte seed followed by the 32-byte public key.
                    secret.WriteBytes(ed.PrivateKey.Length == 64 ? ed.PrivateKey : ed.PrivateKey.Concat(ed.PublicKey).ToArray());
                    break;
                case EcdsaKey ecdsa when ecdsa.PrivateKey != null:
                    secret.WriteRaw(KeyBlob);
                    secret.WriteMpint(new BigInteger(Enumerable.Reverse(ecdsa.PrivateKey).Concat(new byte[] { 0 }).ToArray()));
                    break;
                case Key _ when unencryptedFile != null:
                    // SSH.NET does not hand out this key's private value; the file it was read
                    // from has no passphrase already, so it is written as it was.
                    output.Write(unencryptedFile, 0, unencryptedFile.Length);
                    return;
                default:
                    throw new NotSupportedException("Unsupported key algorithm " + key + ".");
            }
            secret.WriteString(Comment ?? string.Empty);
            for (byte pad = 1; secret.Length % 8 != 0; pad++)
                secret.WriteRaw(new[] { pad });

            var file = new SshWriter();
            file.WriteRaw(Encoding.ASCII.GetBytes("openssh-key-v1\0"));
            file.WriteString("none");
            file.WriteString("none");
            file.WriteBytes(new byte[0]);
            file.WriteUInt32(1);
            file.WriteBytes(KeyBlob);
            file.WriteBytes(secret.ToArray());

            string base64 = Convert.ToBase64String(file.ToArray());
            var text = new StringBuilder("-----BEGIN OPENSSH PRIVATE KEY-----\n");
            for (int i = 0; i < base64.Length; i += 70)
                text.Append(base64, i, Math.Min(70, base64.Length - i)).Append('\n');
            text.Append("-----END OPENSSH PRIVATE KEY-----\n");
            byte[] bytes = Encoding.ASCII.GetBytes(text.ToString());
            output.Write(bytes, 0, bytes.Length);
        }
    }

    /// <summary>Reads the SSH wire encoding (RFC 4251): big-endian lengths before each value.</summary>
    internal class SshReader
    {
        private readonly byte[] data;
        private int position;

        public SshReader(byte[] data)
        {
            this.data = data;
        }

        public byte[] ReadBytes()
        {
            int length = (data[position] << 24) | (data[position + 1] << 16) | (data[position + 2] << 8) | data[position + 3];
            position += 4;
            byte[] value = new byte[length];
            Array.Copy(data, position, value, 0, length);
            position += length;
            return value;
        }

        public string ReadString() => Encoding.ASCII.GetString(ReadBytes());
    }

    /// <summary>Writes the SSH wire encoding (RFC 4251).</summary>
    internal class SshWriter
    {
        private readonly MemoryStream stream = new MemoryStream();

        public long Length => stream.Length;

        public void WriteRaw(byte[] bytes) => stream.Write(bytes, 0, bytes.Length);

        public void WriteUInt32(uint value) => WriteRaw(new[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value });

        public void WriteBytes(byte[] bytes)
        {
            WriteUInt32((uint)bytes.Length);
            WriteRaw(bytes);
        }

        public void WriteString(string value) => WriteBytes(Encoding.ASCII.GetBytes(value));

        /// <summary>A non-negative integer, big-endian, with a leading zero byte when its top bit is set.</summary>
        public void WriteMpint(BigInteger value)
        {
            // ToByteArray is little-endian two's complement, already with the sign byte mpint needs.
            WriteBytes(value.IsZero ? new byte[0] : Enumerable.Reverse(value.ToByteArray()).ToArray());
        }

        public byte[] ToArray() => stream.ToArray();
    }
}
