/*
 * Reads, writes, checks and deletes files under a storage directory, and converts objects to
 * DataContract XML bytes and back, with optional raw deflate compression. Methods that take a file
 * name prepend StorageDirectory, which is resolved once and cached, while methods that take a path
 * use it as given. Bytes from SerializeToBytes must be read by DeserializeFromBytes with the same
 * compression flag they were written with.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml;
using System.Deployment.Application;
using System.IO.Compression;

namespace DradaLio.Engine.Components
{
    /// <summary>
    /// LocalStorage class provides methods to read,write and remove local storage files.
    /// It can also be used to serializing or deserializing .NET objects to local storage files.
    /// </summary>
    public class LocalStorage
    {
        /// <summary>
        /// StorageDirectory is a phyisical location where data system stores LocalStorage data.
        /// By default it should be CurrentDirectory and DataDirectory when it is ClickOnce deployment.
        /// </summary>
        static private string _storageDirectory;
        /// <summary>
        /// Resolved on the first read and then cached, so later changes to the current directory
        /// are ignored. A ClickOnce network deployment uses its DataDirectory, and any other run
        /// uses the current directory. The trailing backslash lets a bare name be appended, so
        /// "data.xml" becomes "&lt;dir&gt;\data.xml".
        /// </summary>
        public static string StorageDirectory
        {
            get
            {
                if (_storageDirectory == null)
                {
                    _storageDirectory = ApplicationDeployment.IsNetworkDeployed ? ApplicationDeployment.CurrentDeployment.DataDirectory + "\\" : System.Environment.CurrentDirectory + "\\";
                }
                return _storageDirectory;
            }
        }

        public static string GetPath(string fileName) { return StorageDirectory + fileName; }

        public static void WriteAllText(string fileName, string contents) { File.WriteAllText(StorageDirectory + fileName, contents); }

        public static string ReadAllText(string fileName) { return File.ReadAllText(StorageDirectory + fileName); }

        public static void WriteAllBytesInIsolatedStorage(string fileName, byte[] bytes) { File.WriteAllBytes(StorageDirectory + fileName, bytes); }

        public static byte[] ReadAllBytesInIsolatedStorage(string fileName) { return File.ReadAllBytes(StorageDirectory + fileName); }

        /// <summary>
        /// Takes a full path and, unlike the name-based methods, does not prepend StorageDirectory.
        /// </summary>
        public static void WriteAllBytes(string filePath, byte[] bytes) { File.WriteAllBytes(filePath, bytes); }

        public static byte[] ReadAllBytes(string filePath) { return File.ReadAllBytes(filePath); }

        public static bool Exists(string fileName) { return File.Exists(StorageDirectory + fileName); }

        /// <summary>
        /// Directory.GetFiles returns full paths, so an entry in exceptions must be a full path to
        /// match. A file that cannot be deleted is skipped and the loop goes on.
        /// </summary>
        public static void DeleteAllFiles(string searchPattern, params string[] exceptions)
        {
            string[] files = Directory.GetFiles(StorageDirectory, searchPattern);
            foreach (string f in files)
            {
                if (Array.IndexOf(exceptions, f) < 0)
                {
                    try { File.Delete(f); }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Serializes into memory with a DataContractSerializer for the declared type T. The XML
        /// bytes are deflated only when withCompression is true.
        /// </summary>
        public static byte[] SerializeToBytes<T>(T @object, bool withCompression) where T : class
        {
            MemoryStream strm = new MemoryStream();
            DataContractSerializer dcs = new DataContractSerializer(typeof(T));

            dcs.WriteObject(strm, @object);
            byte[] bytes = strm.ToArray();
            strm.Close();
            if (withCompression)
            {
                bytes = Compress(bytes);
            }
            return bytes;
        }

        /// <summary>
        /// Writes uncompressed XML. fileName goes to WriteAllBytes as a path, so the file is not
        /// placed under StorageDirectory.
        /// </summary>
        public static void SerializeToFile<T>(string fileName, T @object) where T : class
        {
            byte[] bytes = SerializeToBytes(@object, false);
            WriteAllBytes(fileName, bytes);
        }

        public static T DeserializeFromBytes<T>(byte[] bytes, bool withCompression) where T : class
        {
            // Decompression comes first because compression was the last step of SerializeToBytes.
            if (withCompression)
            {
                bytes = Decompress(bytes);
            }
            MemoryStream strm = new MemoryStream(bytes);
            DataContractSerializer dcs = new DataContractSerializer(typeof(T));
            T result = (T)dcs.ReadObject(strm);
            strm.Close();
            return result;
        }

        /// <summary>
        /// Reads uncompressed XML from the path as given and returns the object through the out
        /// parameter.
        /// </summary>
        public static void DeserializeFromFile<T>(string fileName, out T @object) where T : class
        {
            byte[] bytes = ReadAllBytes(fileName);
            @object = DeserializeFromBytes<T>(bytes, false);
        }

        static private byte[] Compress(byte[] bytes)
        {
            MemoryStream result = new MemoryStream();
            DeflateStream ds = new DeflateStream(result, CompressionMode.Compress);
            ds.Write(bytes, 0, bytes.Length);
            // Closing the DeflateStream flushes its final compressed block into result, and
            // reading result before this would lose trailing data. MemoryStream.ToArray still
            // works after the stream is closed.
            ds.Close();
            return result.ToArray();
        }

        /// <summary>
        /// Inflates raw deflate data such as Compress produces and copies all of the output into a
        /// new buffer.
        /// </summary>
        static private byte[] Decompress(byte[] bytes)
        {
            MemoryStream strm = new MemoryStream(bytes);
            DeflateStream ds = new DeflateStream(strm, CompressionMode.Decompress);
            MemoryStream result = new MemoryStream();
            ds.CopyTo(result);
            ds.Close();
            return result.ToArray();
        }

        public static void WriteObject<T>(string filePath, T @object) where T : new()
        {
            // FileMode.Create replaces an existing file, so its old contents are discarded.
            using (FileStream fs = new FileStream(filePath, FileMode.Create))
            {
                DataContractSerializer dcs = new DataContractSerializer(typeof(T));
                dcs.WriteObject(fs, @object);
            }
        }

        public static T ReadObject<T>(string filePath)
        {
            using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                // Default reader quotas cap string content length, and raising the cap to
                // int.MaxValue lets long string members be read. The true argument makes
                // ReadObject check that the root element matches T.
                XmlDictionaryReaderQuotas qt = new XmlDictionaryReaderQuotas();
                qt.MaxStringContentLength = int.MaxValue;
                using (XmlReader rd = XmlDictionaryReader.CreateTextReader(fs, qt))
                {
                    DataContractSerializer dcs = new DataContractSerializer(typeof(T));
                    return (T)dcs.ReadObject(rd, true);
                }
            }
        }

    }
}
