using System;
using System.IO;
using Thrift.Protocol;
using Thrift.Transport;

namespace Thrift.Unity.Transport
{
    /// <summary>
    /// Copies Thrift objects and stores them in files, in the Thrift binary encoding.
    /// </summary>
    public static class TSerializer
    {
        /// <summary>
        /// Read by the balance references while they are written: on, they write only what a reader
        /// of the same balance needs; off, they write their verbose form.
        /// </summary>
        public static bool compressed = true;

        /// <summary>
        /// A deep copy made by writing obj and reading it back into a new object. A null gives null.
        /// </summary>
        public static T Copy<T>(T obj) where T : TBase, new()
        {
            if (obj == null)
            {
                return default(T);
            }
            var copy = new T();
            copy.Read(new TBinaryProtocol(new TMemoryBuffer(ToBytes(obj))));
            return copy;
        }

        public static bool Write(TBase obj, out byte[] buffer)
        {
            try
            {
                buffer = ToBytes(obj);
                return true;
            }
            catch (Exception e)
            {
                UnityEngine.Debug.LogError("TSerializer.Write failed: " + e);
                buffer = null;
                return false;
            }
        }

        public static void Write(TBase obj, FileInfo file)
        {
            if (file.Directory != null)
            {
                file.Directory.Create();
            }
            File.WriteAllBytes(file.FullName, ToBytes(obj));
        }

        /// <summary>
        /// Reads the file into obj and returns obj.
        /// </summary>
        public static T Read<T>(T obj, FileInfo file) where T : TBase
        {
            obj.Read(new TBinaryProtocol(new TMemoryBuffer(File.ReadAllBytes(file.FullName))));
            return obj;
        }

        private static byte[] ToBytes(TBase obj)
        {
            var buffer = new TMemoryBuffer();
            obj.Write(new TBinaryProtocol(buffer));
            return buffer.GetBuffer();
        }
    }
}
