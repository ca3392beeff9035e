/*
 * Uploads and downloads raw bytes in Firebase Storage through static calls routed to one
 * persistent instance. That instance runs each request as a coroutine and reports success, or the
 * downloaded bytes, to a callback.
 */
using Firebase.Storage;
using System;
using System.Collections;
using System.Threading.Tasks;
using UnityEngine;

public class FirebaseStorageManager : MonoBehaviour
{
    private static FirebaseStorageManager Instance;
    private FirebaseStorage firebaseStorage;
    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            firebaseStorage = FirebaseStorage.DefaultInstance;
            DontDestroyOnLoad(this);
        }
        else
        {
            Destroy(gameObject);
        }
    }
    #region Upload
    /// <summary>
    /// When no instance has woken yet, the request is dropped and the callback never runs.
    /// </summary>
    public static void UploadStorage(string path, byte[] datas, Action<bool> onUploadComplete)
    {
        if (Instance != null)
        {
            Instance.StartCoroutine(Instance.Upload(path, datas, onUploadComplete));
        }
    }
    private IEnumerator Upload(string path, byte[] datas, Action<bool> onUploadComplete)
    {
        StorageReference stroageReference = firebaseStorage.GetReference(path);
        Task<StorageMetadata> task = stroageReference.PutBytesAsync(datas);
        yield return new WaitTask(task);
        onUploadComplete?.Invoke(!task.IsFaulted);
    }
    #endregion
    #region Download
    public static void DownloadStorage(string path, Action<byte[]> onDownloadComplete)
    {
        if (Instance != null)
        {
            Instance.StartCoroutine(Instance.Dowwload(path, onDownloadComplete));
        }
    }
    private IEnumerator Dowwload(string path, Action<byte[]> onDownloadComplete)
    {
        StorageReference stroageReference = firebaseStorage.GetReference(path);
        // The argument is the maximum download size in bytes, so an object larger than 1024 bytes
        // makes the task fault and the callback receive null.
        Task<byte[]> task = stroageReference.GetBytesAsync(1024);
        yield return new WaitTask(task);
        onDownloadComplete?.Invoke(task.IsFaulted ? null : task.Result);
    }
    #endregion

    /// <summary>
    /// Lets a coroutine yield on a Task: Unity polls keepWaiting each frame and resumes the
    /// coroutine once the task completes, whether it succeeded, faulted or was canceled.
    /// </summary>
    private class WaitTask : CustomYieldInstruction
    {
        Task task;
        public WaitTask(Task task) : base()
        {
            this.task = task;
        }
        public override bool keepWaiting
        {
            get
            {
                return !task.IsCompleted;
            }
        }
    }
}
