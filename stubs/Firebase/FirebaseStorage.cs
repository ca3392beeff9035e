// Stands in for Firebase Storage (Firebase.Storage): files in a folder, answering on a later frame.
using System;
using System.IO;
using System.Threading.Tasks;
using UnityEngine;

namespace Firebase.Storage
{
    /// <summary>Files live under FIREBASE_STORAGE, else the folder "firebase-storage" beside the database file.</summary>
    public class FirebaseStorage
    {
        private static FirebaseStorage defaultInstance;

        public static FirebaseStorage DefaultInstance
        {
            get { return defaultInstance ?? (defaultInstance = new FirebaseStorage()); }
        }

        public StorageReference GetReference(string path)
        {
            string folder = Environment.GetEnvironmentVariable("FIREBASE_STORAGE");
            if (string.IsNullOrEmpty(folder))
            {
                folder = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(Firebase.Database.DatabaseFile.FilePath)), "firebase-storage");
            }
            return new StorageReference(Path.Combine(folder, path.TrimStart('/')));
        }
    }

    public class StorageReference
    {
        private readonly string file;

        internal StorageReference(string file)
        {
            this.file = file;
        }

        public Task<StorageMetadata> PutBytesAsync(byte[] bytes)
        {
            return Firebase.Database.DatabaseFile.Later(() =>
            {
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                File.WriteAllBytes(file, bytes);
                // The metadata is empty here, while Firebase Storage fills in the stored object's
                // name, size and other details.
                return new StorageMetadata();
            });
        }

        /// <summary>Faults when the file is missing or larger than maxDownloadSizeBytes.</summary>
        public Task<byte[]> GetBytesAsync(long maxDownloadSizeBytes)
        {
            return Firebase.Database.DatabaseFile.Later(() =>
            {
                if (new FileInfo(file).Length > maxDownloadSizeBytes)
                {
                    throw new IOException("The file is larger than " + maxDownloadSizeBytes + " bytes: " + file);
                }
                return File.ReadAllBytes(file);
            });
        }
    }

    public class StorageMetadata
    {
    }
}
