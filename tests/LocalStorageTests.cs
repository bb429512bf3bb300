/*
 * Tests for LocalStorage, which keeps files under its StorageDirectory and turns objects into
 * bytes or files. One test round-trips text, bytes and serialized lists, including strings longer
 * than default reader quotas allow. The other checks that a failed read or write leaves the file
 * usable by the next write.
 */
using System.Collections.Generic;
using System.IO;
using DradaLio.Engine.Components;
using Xunit;

namespace DradaLio.Tests
{
    public class LocalStorageTests
    {
        [Fact]
        public void FilesAndObjectsRoundTripUnderStorageDirectory()
        {
            LocalStorage.WriteAllText("storage-text.tmp", "text");
            LocalStorage.WriteAllBytesInIsolatedStorage("storage-bytes.tmp", new byte[] { 1, 2 });

            Assert.Equal("text", LocalStorage.ReadAllText("storage-text.tmp"));
            Assert.Equal(new byte[] { 1, 2 }, LocalStorage.ReadAllBytesInIsolatedStorage("storage-bytes.tmp"));
            // The second argument lists files to keep, so only storage-bytes.tmp matches the
            // pattern and is deleted.
            LocalStorage.DeleteAllFiles("storage-*.tmp", Directory.GetFiles(LocalStorage.StorageDirectory, "storage-text.tmp"));
            Assert.True(LocalStorage.Exists("storage-text.tmp"));
            Assert.False(LocalStorage.Exists("storage-bytes.tmp"));

            // Longer than the 8192 characters that default reader quotas allow.
            var list = new List<string> { "a", new string('b', 10000) };
            Assert.Equal(list, LocalStorage.DeserializeFromBytes<List<string>>(LocalStorage.SerializeToBytes(list, false), false));
            // The flag passed to SerializeToBytes must match the one passed to
            // DeserializeFromBytes; both settings are checked.
            Assert.Equal(list, LocalStorage.DeserializeFromBytes<List<string>>(LocalStorage.SerializeToBytes(list, true), true));
            var path = LocalStorage.GetPath("storage-object.tmp");
            LocalStorage.SerializeToFile(path, list);
            LocalStorage.DeserializeFromFile(path, out List<string> read);
            Assert.Equal(list, read);
            // WriteObject overwrites the file SerializeToFile just wrote, so the two file formats
            // do not have to agree.
            LocalStorage.WriteObject(path, list);
            Assert.Equal(list, LocalStorage.ReadObject<List<string>>(path));

            LocalStorage.DeleteAllFiles("storage-*.tmp");
            Assert.False(LocalStorage.Exists("storage-text.tmp"));
        }

        [Fact]
        public void FailedReadOrWriteLeavesTheFileFree()
        {
            var path = LocalStorage.GetPath("storage-failed.tmp");
            File.WriteAllText(path, "<not-a-list/>");
            // The file holds XML that is not a list, so reading must fail.
            Assert.ThrowsAny<System.Exception>(() => LocalStorage.ReadObject<List<string>>(path));
            // A delegate in the list cannot be serialized, so writing must fail; the following
            // write and read show that neither failure left the file locked.
            Assert.ThrowsAny<System.Exception>(() => LocalStorage.WriteObject(path, new List<object> { (System.Action)(() => { }) }));
            LocalStorage.WriteObject(path, new List<string> { "a" });
            Assert.Equal(new List<string> { "a" }, LocalStorage.ReadObject<List<string>>(path));
            File.Delete(path);
        }
    }
}
