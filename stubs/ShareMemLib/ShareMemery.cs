// Stand-in for ShareMemLib, the shared-memory library that no registry serves. Mono shares a named
// memory-mapped file only inside one process, so the map is a file named after it in the temp folder.
using System;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Runtime.Serialization.Formatters.Binary;

namespace ShareMemLib
{
    public class ShareMemery
    {
        private MemoryMappedFile map = null;
        private MemoryMappedViewAccessor view = null;

        /// <summary>Opens the map, or creates it; 0 means ready</summary>
        public int Init(string name, int length)
        {
            if (view != null) { return 0; }
            try
            {
                map = MemoryMappedFile.CreateFromFile(Path.Combine(Path.GetTempPath(), name), FileMode.OpenOrCreate, null, length);
                view = map.CreateViewAccessor(0, length);
                return 0;
            }
            catch (Exception)
            {
                Close();
                return 1;
            }
        }

        public void Read(ref byte[] bytes, int offset, int length)
        {
            view.ReadArray(offset, bytes, 0, length);
        }

        public void Write(byte[] bytes, int offset, int length)
        {
            view.WriteArray(offset, bytes, 0, length);
        }

        public void Close()
        {
            if (view != null) { view.Dispose(); view = null; }
            if (map != null) { map.Dispose(); map = null; }
        }

        public static object DeserializeObject(byte[] data)
        {
            return new BinaryFormatter().Deserialize(new MemoryStream(data));
        }
    }
}
