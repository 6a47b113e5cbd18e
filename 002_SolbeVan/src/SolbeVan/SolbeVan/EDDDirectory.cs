/*
 * Wraps file-system queries in virtual methods so a subclass can replace them. GetFilesRecursively
 * chains the recursive directory listing with the per-directory file search to gather matching
 * files from a root and all its subdirectories.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace SolbeVan
{
    public class EDDDirectory
    {
        public virtual string[] GetDirectoryPaths(string path)
        {
            return Directory.GetDirectories(path);
        }

        public virtual List<DirectoryInfo> GetDirectoriesRecursively(string path)
        {
            var dirInfo = new DirectoryInfo(path);
            return dirInfo.GetDirectories("*", SearchOption.AllDirectories).ToList();
        }

        public virtual bool Exists(string path)
        {
            return Directory.Exists(path);
        }

        public virtual FileInfo[] GetFiles(string pattern)
        {
            var dirInfo = new DirectoryInfo(pattern);
            // Searches only this one directory, not its subdirectories. The argument is treated as
            // a directory path, despite its parameter name.
            return dirInfo.GetFiles("*.fm?");
        }

        public virtual List<FileInfo> GetFilesRecursively(string pattern)
        {
            var directories = new List<DirectoryInfo>();
            // The root is added first because GetDirectoriesRecursively returns only its
            // descendants, not the starting directory itself.
            directories.Add(new DirectoryInfo(pattern));
            directories.AddRange(GetDirectoriesRecursively(pattern));
            var files = new List<FileInfo>();
            foreach (var d in directories)
            {
                var fs = GetFiles(d.FullName);
                files.AddRange(fs);
            }
            return files;
        }
    }
}
