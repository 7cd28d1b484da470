using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

using Autodesk.Fabrication.APIInternal;
using Autodesk.Fabrication.Events;

namespace Autodesk.Fabrication
{
  /// <summary>
  /// This interface supports job content operations such as full deep/shallow copy, tree structure operations etc
  /// </summary>
  /// <seealso cref="Autodesk.Fabrication.Item"/>
  public class Job
  {
      #region EVENTS
      #region ItemAddingToJob
        /// <summary>
        /// This is a static backing delegate, so every subscriber stays attached until it is
        /// removed explicitly.
        /// </summary>
        private static EventHandler<FabricationAPIItemAddingToJobEventArgs> ItemAddingToJobEvent;

        /// <summary>
        /// Issued by Fabrication when adding an item to the job is requested -- this occurs when the user triggers a part remake or ancillary add operation to a progressive job from CADmep.
        /// This event sublcass the CanXXXEventArgs type of event and can be used to control whether the operation succeeds of fails using the eventargs "Cancel" property.
        /// </summary>
        /// <seealso cref="Autodesk.Fabrication.Events.FabricationAPIItemAddingToJobEventArgs"/>
        public static event EventHandler<FabricationAPIItemAddingToJobEventArgs> ItemAddingToJob
        {
          // Synchronized on a static accessor locks on the type, so concurrent add and remove
          // calls cannot lose a handler.
          [MethodImpl(MethodImplOptions.Synchronized)]
          add
          {
            Job.ItemAddingToJobEvent =
                (EventHandler<FabricationAPIItemAddingToJobEventArgs>)
                    Delegate.Combine(Job.ItemAddingToJobEvent, value);
          }
          [MethodImpl(MethodImplOptions.Synchronized)]
          remove
          {
            Job.ItemAddingToJobEvent =
                (EventHandler<FabricationAPIItemAddingToJobEventArgs>)
                    Delegate.Remove(Job.ItemAddingToJobEvent, value);
          }
        }

        protected internal static void raise_ItemAddingToJob(object args, FabricationAPIItemAddingToJobEventArgs e)
        {
          // Copying the delegate before the null check keeps a handler removed on another thread
          // from causing a null call.
          EventHandler<FabricationAPIItemAddingToJobEventArgs> raisingEvent = Job.ItemAddingToJobEvent;
          if (raisingEvent != null)
          {
              // Handlers can cancel the add through the Cancel property of the event args, which
              // the engine reads after this call returns.
              raisingEvent(args, e);
          }
       }
      #endregion

     #region ItemAddedToJob
        private static EventHandler<FabricationAPIItemAddedToJobEventArgs> ItemAddedToJobEvent;

        public static event EventHandler<FabricationAPIItemAddedToJobEventArgs> ItemAddedToJob
        {
          [MethodImpl(MethodImplOptions.Synchronized)]
          add
          {
            Job.ItemAddedToJobEvent =
                (EventHandler<FabricationAPIItemAddedToJobEventArgs>)
                    Delegate.Combine(Job.ItemAddedToJobEvent, value);
          }
          [MethodImpl(MethodImplOptions.Synchronized)]
          remove
          {
            Job.ItemAddedToJobEvent =
                (EventHandler<FabricationAPIItemAddedToJobEventArgs>)
                    Delegate.Remove(Job.ItemAddedToJobEvent, value);
          }
        }

        protected internal static void raise_ItemAddedToJob(object args, FabricationAPIItemAddedToJobEventArgs e)
        {
            // Copying the delegate first protects against a concurrent remove between the null
            // check and the call.
            EventHandler<FabricationAPIItemAddedToJobEventArgs> raisingEvent = Job.ItemAddedToJobEvent;
          if (raisingEvent != null)
          {
              raisingEvent(args, e);
          }
        }
        #endregion
        #endregion

      #region FIELDS
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal static List<Item> mItems = new List<Item>();
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal static JobInfo mInfo = new JobInfo();
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal static Object mLock = new Object();

      #endregion

      #region PROPERTIES

      /// <summary>
      /// Gets the JobInfo object containing attributes and methods associated with the active job,
      /// such as job number, name or custom datafields 
      /// </summary>
      /// <seealso cref="Autodesk.Fabrication.JobInfo"/>
      public static JobInfo Info
      {
        get
        {
          return mInfo;
        }
      }
      #endregion

      #region METHODS

      public static unsafe Item GetFabricationItemFromACADHandle(string handle)
      {
          ItemStruct* itemInfo;
          Item item = null;
          // The handle is parsed as hexadecimal. A handle that is not hex throws FormatException,
          // and null throws ArgumentNullException, both before any native call.
          itemInfo = NativeConversion.GetItemStructFromACADHandle((ulong)Int64.Parse(handle, System.Globalization.NumberStyles.HexNumber));
          if (itemInfo != null)
          {
              // A found item is wrapped as a job item without ownership, so it cannot be saved
              // with SaveItemAs.
              item = new Item(itemInfo, ItemType.JobItem, /* ownsData */ false);
          }
          
        return item;
      }
      #endregion
  }
}
