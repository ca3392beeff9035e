using Firebase.Database;
using System;
using System.Collections;
using System.Threading.Tasks;
using UnityEngine;

/// <summary>
/// Single persistent instance; later copies destroy themselves.
/// </summary>
public class FirebaseDatabaseManager : MonoBehaviour
{
    public static FirebaseDatabaseManager Instance;
    private FirebaseDatabase firebaseDatabase;
    private void Awake()
    {
        // Unity's bool conversion treats a destroyed instance as missing, so a replacement can
        // take over.
        if (!Instance)
        {
            Instance = this;
            Init();
            DontDestroyOnLoad(this);
        }
        else
        {
            Destroy(gameObject);
        }
    }
    /// <summary>
    /// init FirebaseDatabase
    /// </summary>
    private void Init()
    {
        firebaseDatabase = FirebaseDatabase.DefaultInstance;
        if (CanActive())
        {
            // Connects only when some network is reported; reachability does not prove the server
            // can be reached.
            firebaseDatabase.GoOnline();
        }
    }

    /// <summary>
    ///  check platform if  Application Reachablity is null we will not use firebase databse again.
    /// </summary>
    /// <returns></returns>
    public static bool CanActive()
    {
        return Application.internetReachability != NetworkReachability.NotReachable;
    }

    //-------------------------------------------------
    public void DeleteDatabse(string path, Action<bool> onComplete)
    {
        // Runs without a reachability check; a failed removal reports false.
        StartCoroutine(IEDeleteDatabase(path, onComplete));
    }
    /// <summary>
    /// delete the data path
    /// </summary>
    /// <param name="path"></param> path of data in firebase
    /// <param name="onComplete">callback on finish action</param>
    /// <returns></returns> ok or not response
    private IEnumerator IEDeleteDatabase(string path, Action<bool> onComplete)
    {
        //Get a reference on the firebase
        DatabaseReference reference = firebaseDatabase.GetReference(path);
        //Execute remove on this path 
        Task task = reference.RemoveValueAsync();
        yield return new WaitTask(task);
        //if data remove complate we repodent true is finish
        //--------------------//
        onComplete?.Invoke(!task.IsFaulted);
    }
    //------------------------------------------------------
    /// <summary>
    /// upload json data to the path
    /// </summary>
    /// <param name="path"></param> path data will upload or create
    /// <param name="jsonValue"></param> json data
    /// <param name="onComplete"></param> action for callback when complate
    public void UploadDatabse(string path, string jsonValue, Action<bool> onComplete)
    {
        // Offline, the callback runs at once with false and nothing is sent.
        if (!CanActive())
        {
            onComplete(false);
            return;
        }
        // Without an instance no coroutine starts and onComplete is never called.
        if (Instance)
        {
            StartCoroutine(IEUploadDatabse(path, jsonValue, onComplete));
        }
    }
    /// <summary>
    /// upload json data to databse path
    /// </summary>
    /// <param name="path"></param> path data will upload
    /// <param name="jsonValue"></param>json string
    /// <param name="onComplete"></param> return successful or not
    /// <returns></returns>
    private IEnumerator IEUploadDatabse(string path, string jsonValue, Action<bool> onComplete)
    {
        //Get a reference on the firebase
        DatabaseReference reference = firebaseDatabase.GetReference(path);
        //Execute upload json String convert  
        Task task = reference.SetRawJsonValueAsync(jsonValue);
        // Success means the write task did not fault.
        yield return new WaitTask(task);
        //if data upload complate we repodent true is finish
        //--------------------//
        onComplete?.Invoke(!task.IsFaulted);
    }
    //----------------------
    /// <summary>
    /// upload data object to databse path
    /// </summary>
    /// <param name="path"></param> path that data upload to database if path not existe it will create slot.
    /// <param name="obj"></param> OBJECT such as texture2D vector3 
    /// <param name="onComplete"></param> action for set when complate;
    public void UploadDatabseObj(string path, object obj, Action<bool> onComplete)
    {
        // Offline, the callback gets false immediately.
        if (!CanActive())
        {
            onComplete(false);
            return;
        }
        if (Instance)
        {
            StartCoroutine(IEUploadDatabseObj(path, obj, onComplete));
        }
    }
    /// <summary>
    /// upload data object to databse path
    /// </summary>
    /// <param name="path"></param> path that data upload to database if path not existe it will create slot.
    /// <param name="obj"></param> OBJECT such as texture2D vector3 
    /// <param name="onComplete"></param> action for set when complate;
    /// <returns></returns>
    private IEnumerator IEUploadDatabseObj(string path, object obj, Action<bool> onComplete)
    {
        DatabaseReference reference = firebaseDatabase.GetReference(path);
        Task task = reference.SetValueAsync(obj);
        yield return new WaitTask(task);
        // SetValueAsync accepts the plain types the database can store, not arbitrary Unity
        // objects.
        onComplete?.Invoke(!task.IsFaulted);
    }
    //-----------------------
    /// <summary>
    ///  download data at path
    /// </summary>
    /// <param name="path"></param> path that data download to local.
    /// <param name="onComplete"></param> action data snapshot when complate
    public void DownloadDatabse(string path, Action<DataSnapshot> onComplete)
    {
        if (!CanActive())
        {
            // Offline the callback gets null, the same value as a failed read, so callers cannot
            // tell the two apart.
            onComplete(null);
            return;
        }
        if (Instance)
        {
            DatabaseReference databaseReference = firebaseDatabase.GetReference(path);
            StartCoroutine(IEDownloadDatabse(databaseReference, onComplete));
        }
    }
    public void DownloadDatabseQuery(string path,string property ,int limited, Action<DataSnapshot> onComplete)
    {
        if (!CanActive())
        {
            onComplete(null);
            return;
        }
        if (Instance)
        {
            // Sorts children by the given child property and keeps the last ones, i.e. the highest
            // values. With limited 10 this gives the ten highest; the snapshot lists them in
            // ascending order.
            Query query = firebaseDatabase.GetReference(path).OrderByChild(property).LimitToLast(limited);
            StartCoroutine(IEDownloadDatabse(query, onComplete));
        }
    }

    /// <summary>
    /// Download Json data Snapshot in database
    /// </summary>
    /// <param name="query"></param> path that data download  
    /// <param name="onComplete"></param> action Snapshot
    /// <returns></returns>
    private IEnumerator IEDownloadDatabse(Query query, Action<DataSnapshot> onComplete)
    {
        // A DatabaseReference is also a Query, so plain and limited reads share this method.
        Task<DataSnapshot> task = query.GetValueAsync();
        yield return new WaitTask(task);
        onComplete?.Invoke(task.IsFaulted ? null : task.Result);
    }
    /// <summary>
    /// listen when data change
    /// </summary>
    /// <param name="path"></param> path to new value
    public void AddEventOnChangeValue(string path, EventHandler<ValueChangedEventArgs> ValueChanged)
    {
        // To stop listening later, the same handler delegate must be passed to
        // RemoveEventOnChangeValue.
        firebaseDatabase.GetReference(path).ValueChanged += ValueChanged;
    }
    /// <summary>
    /// stop listening when data change
    /// </summary>
    /// <param name="path"></param> path to new value
    public void RemoveEventOnChangeValue(string path, EventHandler<ValueChangedEventArgs> ValueChanged)
    {
        firebaseDatabase.GetReference(path).ValueChanged -= ValueChanged;
    }
    /// <summary>
    /// Lets a coroutine wait on a Task; Unity polls keepWaiting each frame, so code after the
    /// yield, including callbacks, runs on the main thread.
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
