// Stand-in for Xceed.FileSystem (Xceed Zip for .NET): files and folders that copy their files into one another.
using System.Collections.Generic;
using System.IO;

namespace Xceed.FileSystem
{
    public abstract class AbstractFile
    {
        protected AbstractFile(string fullName)
        {
            FullName = fullName;
        }

        public string FullName { get; }
    }

    public abstract class AbstractFolder
    {
        /// <summary>
        /// Copies this folder's files (and, when <paramref name="recursive"/>, those of its subfolders) into
        /// <paramref name="destination"/> under the same relative paths.
        /// </summary>
        public void CopyFilesTo(AbstractFolder destination, bool recursive, bool replaceExistingFiles)
        {
            foreach (var relativePath in GetFiles(recursive))
            {
                using (var source = OpenRead(relativePath))
                {
                    destination.Write(relativePath, source, replaceExistingFiles);
                }
            }
        }

        /// <summary>Relative paths of the files, with '/' between folders.</summary>
        protected internal abstract IEnumerable<string> GetFiles(bool recursive);

        protected internal abstract Stream OpenRead(string relativePath);

        protected internal abstract void Write(string relativePath, Stream content, bool replaceExistingFile);
    }

    public class DiskFile : AbstractFile
    {
        public DiskFile(string fullName)
            : base(fullName)
        {
        }
    }

    public class DiskFolder : AbstractFolder
    {
        public DiskFolder(string fullName)
        {
            FullName = fullName;
        }

        public string FullName { get; }

        protected internal override IEnumerable<string> GetFiles(bool recursive)
        {
            var root = Path.GetFullPath(FullName).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            foreach (var file in Directory.GetFiles(root, "*", recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly))
            {
                yield return file.Substring(root.Length).Replace(Path.DirectorySeparatorChar, '/');
            }
        }

        protected internal override Stream OpenRead(string relativePath)
        {
            return File.OpenRead(GetPath(relativePath));
        }

        protected internal override void Write(string relativePath, Stream content, bool replaceExistingFile)
        {
            var path = GetPath(relativePath);
            if (File.Exists(path) && !replaceExistingFile)
            {
                return;
            }

            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (var target = File.Create(path))
            {
                content.CopyTo(target);
            }
        }

        private string GetPath(string relativePath)
        {
            return Path.Combine(FullName, relativePath.Replace('/', Path.DirectorySeparatorChar));
        }
    }
}
