/*
 * Gathers the title text of each top-level window once, in the constructor. The list travels to
 * the callback as a GCHandle in lParam. The callback recovers the list and appends each title,
 * then the constructor frees the handle and copies the titles into the array WindowNames returns.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Text;

public class EnumWin
{
    private delegate bool WNDENUMPROC(IntPtr hwnd,IntPtr lParam);
    
    [DllImport("user32.dll")]
    static extern bool EnumWindows(WNDENUMPROC enumProc,IntPtr lParam);

    [DllImport("user32.dll")]
    static extern int GetWindowTextLength(IntPtr hwnd);

    [DllImport("user32.dll", CharSet = CharSet.Auto)]
    static extern int GetWindowText(IntPtr hwnd,StringBuilder str,int max);
    
    private string[] names;

    private bool GetInfo(IntPtr hwnd, IntPtr lParam)
    {
        StringBuilder sb = null;
        int length = GetWindowTextLength(hwnd);
        // The extra slot holds the terminating null; a window with no title yields an empty
        // string.
        sb = new StringBuilder(length+1);

        GetWindowText(hwnd,sb,sb.Capacity);

        GCHandle handle = (GCHandle)lParam;
        ArrayList list = (ArrayList)handle.Target;
        list.Add(sb.ToString());

        // Returning true lets enumeration continue to the next window.
        return true;
    }

    public string[] WindowNames
    {
        get { return names; }
    }

    public EnumWin()
    {
        ArrayList list = null;
        list = new ArrayList();
        GCHandle gch = GCHandle.Alloc(list);
        WNDENUMPROC proc = new WNDENUMPROC(GetInfo);
        IntPtr pList = (IntPtr)gch;
        EnumWindows(proc,pList);
        gch.Free();
        names = new string[list.Count];
        for(int i=0;i<list.Count;i++)
        {
            names[i] = list[i].ToString();
        }
    }
}
