/*
 * Draws an on-screen IMGUI browser over the local file system, starting at the application data
 * folder. Folder snapshots a directory's files and subfolders as PathBrowser wrappers, which
 * derive names and extensions from the path string. The component redraws on every GUI event,
 * replaces its Folder when the user opens a subfolder or goes back, and hands clicked files to the
 * system's default handler.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class PathBrowser
{
    public string path;
    /// <summary>
    /// return the file name
    /// </summary>
    public string fileName
    {
        get
        {
            // Splits on either slash, so "C:\\Game\\save.json" or "/game/save.json" gives "save.json".
            string[] a = path.Split('\\', '/');
            return a[a.Length - 1];
        }
    }
    /// <summary>
    /// return only the type of the file
    /// </summary>
    public string extent
    {
        get
        {
            // Takes the text after the last dot, without the dot, so "save.json" gives "json"; a
            // path with no dot returns the whole path.
            string[] a = path.Split('.');
            return a[a.Length - 1];
        }
    }
    public PathBrowser(string path)
    {
        this.path = path;
    }
}

public class Folder
{
    public string path;
    public PathBrowser[] files;
    public PathBrowser[] childs;
    public Folder(string path)
    {
        this.path = path;
        //---------------------//
        try
        {
            // Files and subfolders are listed in separate try blocks, so a failure in one, such as
            // denied access, leaves only that array null; callers check each for null.
            string[] fileDir = Directory.GetFiles(path);
            files = new PathBrowser[fileDir.Length];
            //------------ Create FileDir-----------//
            for (int f = 0; f < fileDir.Length; f++)
            {
                files[f] = new PathBrowser(fileDir[f]);
            }
        }
        catch { }
        //--------------------//
        try
        {
            string[] childDir = Directory.GetDirectories(path);
            // Subfolders are wrapped in PathBrowser too, so fileName yields the folder's own name
            // for its button.
            childs = new PathBrowser[childDir.Length];
            //------------ Create ChildDir-----------//
            for (int g = 0; g < childDir.Length; g++)
            {
                childs[g] = new PathBrowser(childDir[g]);
            }
        }
        catch { }
    }
}

public class FileBrowsers : MonoBehaviour
{
    Folder folder;
    /// <summary>
    /// Allowed extensions without the dot; the "all" entry shows every file, and other entries must
    /// match PathBrowser.extent exactly, case included.
    /// </summary>
    List<string> extent = new List<string>() { "all" };
    Vector2 scrollFolder = Vector2.zero;
    private void Awake()
    {
        folder = new Folder(Application.dataPath);
    }
    private void OnGUI()
    {
        ShowFolder();
    }

    private void ShowFolder()
    {
        //-------Custom GUIStyle for remove none set gui ----------//
        GUIStyle boxCustom = new GUIStyle(GUI.skin.box);
        // Both styles are rebuilt on every OnGUI call; left alignment keeps names flush with the
        // control's edge.
        boxCustom.alignment = TextAnchor.MiddleLeft;
        GUIStyle buttonCustom = new GUIStyle(GUI.skin.button);
        buttonCustom.alignment = TextAnchor.MiddleLeft;
        //--------Start------//
        if (folder != null)
        {
            //--------Back to Old Folder that is Parent---------//
            DirectoryInfo parent = Directory.GetParent(folder.path);
            // GetParent returns null at a root directory, so the Back button is hidden there.
            if (parent != null)
            {
                if (GUILayout.Button("Back", GUILayout.Width(50)))
                {
                    folder = new Folder(parent.FullName);
                }
            }
            //--------------------//
            scrollFolder = GUILayout.BeginScrollView(scrollFolder, new GUIStyle(GUI.skin.box));
            //---------Click on childFolder to open child folder and it files-//
            PathBrowser[] childs = folder.childs;
            if (childs != null)
            {
                // The loop reads the childs array captured before it, so opening a subfolder swaps
                // folder while this pass finishes drawing the old list; the files section below
                // then reads the new folder.
                for (int c = 0; c < childs.Length; c++)
                {
                    //-------disable hidden entries---//

                    FileAttributes attributes = File.GetAttributes(childs[c].path);
                    GUI.enabled = (attributes & FileAttributes.Hidden) != FileAttributes.Hidden;

                    //--------------------------------//
                    if (GUILayout.Button(childs[c].fileName, buttonCustom, GUILayout.Width(500)))
                    {
                        //Set New Folder that is child
                        folder = new Folder(childs[c].path);
                    }
                    // Resetting GUI.enabled stops a hidden entry's disabled state from carrying
                    // over to the next control.
                    GUI.enabled = true;
                }
            }
            //----------Click on a file to open it with the default application-------//
            if (folder.files != null)
            {
                for (int i = 0; i < folder.files.Length; i++)
                {
                    FileAttributes attributes = File.GetAttributes(folder.files[i].path);
                    //-------disable hidden entries---//
                    GUI.enabled = (attributes & FileAttributes.Hidden) != FileAttributes.Hidden;

                    //--------------------------------//
                    if ((extent.Contains("all") || extent.Contains(folder.files[i].extent)))
                    {
                        if (GUILayout.Button(folder.files[i].fileName, boxCustom))
                        {
                            // Passing a plain file path to OpenURL asks the operating system to
                            // open it with its default application.
                            Application.OpenURL(folder.files[i].path);
                        }
                    }
                    GUI.enabled = true;
                }
            }
            GUILayout.EndScrollView();
        }
    }
}
