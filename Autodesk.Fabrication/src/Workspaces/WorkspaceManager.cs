/*
 * Keeps one native workspace manager and the list of workspaces it has created, both in static
 * fields shared by every caller. Initialise must run first, since it creates the list and the
 * native manager that the later calls use. A workspace is made by CreateWorkspace and becomes
 * current through ActivateWorkspace. It must be deactivated before another is activated or before
 * it is destroyed, and each change is passed on to ItemFolders. ActiveWorkspace is read from the
 * native manager and matched to a tracked wrapper by pointer.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using Autodesk.Fabrication.APIInternal;
using System.Collections.ObjectModel;
using Autodesk.Fabrication.Results;

namespace Autodesk.Fabrication.Workspaces
{
  /// <summary>
  /// Manages the loading of standard content from CADmep Fabrication Database
  /// </summary>
  internal class WorkspaceManager : IDisposable
  {
    #region FIELDS

    /// <summary>
    /// Every workspace from CreateWorkspace, until DestroyWorkspace removes it; null until
    /// Initialise runs.
    /// </summary>
    protected static List<Workspace> mWorkspaces = null;
    /// <summary>
    /// Native manager state built by Initialise and passed to each native workspace call; disposing
    /// any instance zeroes it for the whole class.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]

    internal static unsafe WorkspaceInfo* mNativeInfo = (WorkspaceInfo *)IntPtr.Zero;
    #endregion

    #region METHODS
    /// <summary>
    /// 
    /// </summary>
    /// <returns>True if the API is initialised OK</returns>
    [return: MarshalAs(UnmanagedType.U1)]
    public static unsafe bool Initialise()
    {
      bool initialised = false;

      // Ensure this in initialised
      if(mWorkspaces == null)
      {
        // Created on the first call only, so repeated calls keep the workspaces already tracked.
        mWorkspaces = new List<Workspace>();
      }

      if (mNativeInfo == null)
      {
        // Raw native buffer whose size is given again to OperatorDelete should construction fail.
        WorkspaceInfo* newWorkspaceInfo = (WorkspaceInfo*)NativeConversion.OperatorNew(168ul);
        bool constructed = false;
        WorkspaceInfo* workspaceInfo;
        try
        {
          if (newWorkspaceInfo != null)
          {
            workspaceInfo = NativeConversion.CreateWorkspaceInfoTempCheckWrapper(newWorkspaceInfo);
          }
          else
            workspaceInfo = null;
          constructed = true;
        }
        finally
        {
          // Reached with constructed false only if the wrapper call threw; the buffer is then
          // freed and the exception carries on.
          if (!constructed)
            NativeConversion.OperatorDelete(newWorkspaceInfo, 168ul);
        }
        // A failed allocation leaves mNativeInfo null, so the next call tries again.
        mNativeInfo = workspaceInfo;
      }
        
      // Runs on every call, even when the native state already existed.
      if (NativeConversion.WorkspaceManagerInitialise(mNativeInfo) != 0)
      {
        initialised = true;
      }

      return initialised;
    }

    public static Workspace CreateWorkspace(string configpath)
    {
      // The empty profile name reaches the native side as a null pointer, since NativeString maps
      // null or empty strings to zero.
      return CreateWorkspace(configpath, "");
    }

    public static unsafe Workspace CreateWorkspace(string configpath, string profilename)
    {
      Workspace ws = null;

      WorkspaceProject* workspaceProjectInfo;

      NativeString nativeConfigPath = new NativeString(configpath);
      NativeString nativeProfileName = new NativeString(profilename);

      workspaceProjectInfo = NativeConversion.WorkspaceManagerGetWorkspaceProject(mNativeInfo, nativeConfigPath.String, nativeProfileName.String, 0);
      if (workspaceProjectInfo != null)
      {
        ws = new Workspace(workspaceProjectInfo);
        mWorkspaces.Add(ws);
      }

      return ws;

    }

    public static unsafe DBOperationResult DestroyWorkspace(Workspace workspace)
    {
      DBOperationResult dbOpResult = new DBOperationResult();
      dbOpResult.mStatus = ResultStatus.Failed;

      if(workspace != null)
      {
        // Checked before any native call, so the active project is left intact.
        if(WorkspaceManager.ActiveWorkspace == workspace)
        {
          dbOpResult.mMessage = "Cannot destroy the active workspace - deactivate it first";
        }
        else
        {
          if (NativeConversion.WorkspaceManagerDestroyWorkspaceProject(mNativeInfo, workspace.mNativeInfo) != 0)
          {
            // The wrapper's pointer is zeroed only when it was tracked; if the native destroy
            // succeeds for an untracked wrapper, the result stays Failed with no message.
            if (mWorkspaces.Remove(workspace))
            {
              workspace.mNativeInfo = (WorkspaceProject*)IntPtr.Zero;

              dbOpResult.mStatus = ResultStatus.Succeeded;
            }
          }
          else
          {
            dbOpResult.mMessage = "The workspace could not be destroyed. Unknown workspace?";
          }
        }
      }
      else
      {
        dbOpResult.mMessage = "The workspace parameter cannot be null";
      }

      return dbOpResult;
    }

    public static unsafe DBOperationResult ActivateWorkspace(Workspace workspace)
    {
      DBOperationResult dbOpResult = new DBOperationResult();
      dbOpResult.mStatus = ResultStatus.Failed;

      if(workspace != null)
      {
        // Only workspaces tracked in mWorkspaces are accepted, compared by reference.
        if(mWorkspaces.IndexOf(workspace) >= 0)
        {
          // One workspace at a time: switching means DeActivateWorkspace first, then
          // ActivateWorkspace.
          if(WorkspaceManager.ActiveWorkspace == null)
          {
            if (NativeConversion.WorkspaceManagerSetActiveWorkspace(mNativeInfo, workspace.mNativeInfo) != 0)
            {
              // On success ItemFolders drops its cached folders, so its next read lists this
              // workspace's folders; a zero native result leaves Failed with no message.
              dbOpResult.mStatus = ResultStatus.Succeeded;

              // Update the folders
              Autodesk.Fabrication.Content.ItemFolders.SetActive(workspace);
            }
          }
          else
          {
            dbOpResult.mMessage = "There is a workspace already active - de-activate it first";
          }
        }
        else
        {
          dbOpResult.mMessage = "Invalid object passed";
        }
      }
      else
      {
        dbOpResult.mMessage = "The workspace parameter cannot be null";
      }

      return dbOpResult;
    }

    public static unsafe DBOperationResult DeActivateWorkspace(Workspace workspace)
    {
      DBOperationResult dbOpResult = new DBOperationResult();
      dbOpResult.mStatus = ResultStatus.Failed;

      if (workspace != null)
      {
        if (mWorkspaces.IndexOf(workspace) >= 0)
        {
          if (WorkspaceManager.ActiveWorkspace == workspace)
          {
            if (NativeConversion.WorkspaceManagerClearActiveWorkspace(mNativeInfo, workspace.mNativeInfo) != 0)
            {
              // ItemFolders is reset to null, so its next read falls back to the folders of the
              // current configuration.
              dbOpResult.mStatus = ResultStatus.Succeeded;
              // Update the folders
              Autodesk.Fabrication.Content.ItemFolders.SetActive(null);
            }
          }
          else
          {
            dbOpResult.mMessage = "The workspace in not active";
          }
        }
        else
        {
          dbOpResult.mMessage = "The workspace is invalid";
        }
      }
      else
      {
        dbOpResult.mMessage = "The workspace parameter cannot be null";
      }

      return dbOpResult;
    }

    public static unsafe Workspace ActiveWorkspace
    {
      get
      {
        int index;
        // Asked of the native manager on each read; the loop maps the pointer back to a tracked
        // wrapper, and a project with no wrapper gives null.
        WorkspaceProject* activeproject = NativeConversion.WorkspaceManagerGetActiveWorkspace(mNativeInfo);
        Workspace workspace = null;

        if(activeproject != null)
        {
          for(index = 0; index < mWorkspaces.Count; index++)
          {
            if(mWorkspaces[index].mNativeInfo == activeproject)
            {
              workspace = mWorkspaces[index];
            }
          }
        }

        return workspace;
      }
    }

    public static ReadOnlyCollection<Workspace> GetWorkspaces()
    {
      // Needs Initialise to have run, since mWorkspaces is null before that.
      return mWorkspaces.AsReadOnly();
    }
    #endregion

#region CTOR/DTOR/DISPOSE

    internal WorkspaceManager()
    {
    }

    ~WorkspaceManager()
    {
      Dispose(false);
    }

    #region overrides

    protected void ReleaseManagedResources()
    {
    }

    protected unsafe void ReleaseUnmanagedResources()
    {
        // Only the pointer is cleared; the next Initialise then builds new native state.
        mNativeInfo = (WorkspaceInfo*)IntPtr.Zero;
    }

    virtual protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      if (disposing)
      {
        ReleaseManagedResources();
        ReleaseUnmanagedResources();
      }
      else
      {
        ReleaseUnmanagedResources();
      }
    }

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
    #endregion
#endregion
  }
}
