// Stand-in for OpenNETCF.Desktop.Communication, which reaches a Windows CE device over ActiveSync.
// The device is a folder on this machine, named by CE_DEVICE_ROOT: it is connected while that folder
// exists, and a device path maps into it with every run of separators turned into one '/'.
// Only the members that the program calls are here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace OpenNETCF.Desktop.Communication
{
    public delegate void RAPIConnectedHandler();

    public class FileInformation
    {
        /// <summary>The name alone, without its folder.</summary>
        public string FileName;
        /// <summary>16 for a folder, 128 for a file.</summary>
        public int FileAttributes;
    }

    public class FileList : List<FileInformation>
    {
    }

    public class RAPI
    {
        public event RAPIConnectedHandler RAPIConnected;
        public event RAPIConnectedHandler RAPIDisconnected;

        private static string Root
        {
            get { return Environment.GetEnvironmentVariable("CE_DEVICE_ROOT"); }
        }

        public bool DevicePresent
        {
            get { return !string.IsNullOrEmpty(Root) && Directory.Exists(Root); }
        }

        /// <summary>
        /// Both arguments are ignored in this stub, and no session is opened: RAPIConnected fires
        /// at once only if the device folder exists. The library's Connect instead sets up a RAPI
        /// connection to the device over ActiveSync.
        /// </summary>
        public void Connect(bool waitForConnect, int timeout)
        {
            if (DevicePresent && RAPIConnected != null) RAPIConnected();
        }

        private string Map(string devicePath)
        {
            if (!DevicePresent) throw new IOException("The device is not connected");
            return Root.TrimEnd('/') + "/" + Regex.Replace(devicePath, @"[\\/]+", "/").TrimStart('/');
        }

        public FileList EnumFiles(string fileName)
        {
            string path = Map(fileName);
            int cut = path.LastIndexOf('/');
            string folder = path.Substring(0, cut + 1);
            string pattern = path.Substring(cut + 1);
            if (pattern == "*.*") pattern = "*";
            Regex match = new Regex("^" + Regex.Escape(pattern).Replace(@"\*", ".*").Replace(@"\?", ".") + "$", RegexOptions.IgnoreCase);
            FileList list = new FileList();
            if (!Directory.Exists(folder)) return list;
            foreach (string entry in Directory.GetFileSystemEntries(folder))
            {
                string name = Path.GetFileName(entry);
                if (match.IsMatch(name))
                    list.Add(new FileInformation { FileName = name, FileAttributes = Directory.Exists(entry) ? 16 : 128 });
            }
            return list;
        }

        public void CopyFileFromDevice(string localFile, string remoteFile)
        {
            File.Copy(Map(remoteFile), localFile);
        }

        public void CopyFileToDevice(string localFile, string remoteFile)
        {
            File.Copy(localFile, Map(remoteFile));
        }

        public void CreateDeviceDirectory(string path)
        {
            string folder = Map(path);
            if (DeviceFileExists(path)) throw new IOException("It exists already: " + path);
            Directory.CreateDirectory(folder);
        }

        public bool DeviceFileExists(string remoteFileName)
        {
            string path = Map(remoteFileName);
            return File.Exists(path) || Directory.Exists(path);
        }

        public void DeleteDeviceFile(string fileName)
        {
            string path = Map(fileName);
            if (!File.Exists(path)) throw new FileNotFoundException("No such device file", fileName);
            File.Delete(path);
        }

        public void RemoveDeviceDirectory(string path)
        {
            Directory.Delete(Map(path), false);
        }
    }
}
