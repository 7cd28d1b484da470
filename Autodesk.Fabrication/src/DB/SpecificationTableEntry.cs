using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Autodesk.Fabrication.DotNetRuntimeBridge;
using Autodesk.Fabrication.Results;

namespace Autodesk.Fabrication.DB
{
   /// <summary>
   /// Abstract base class for all specification table entries.
   /// SpecificationTableEntry and its derived classes are used as
   /// returned objects by several of the Specification reflector methods.
   /// </summary>
   public abstract partial class SpecificationTableEntry : IDisposable
   {
      #region Properties

      /// <summary>
      /// Get a flag to determine if the entry can be modified.
      /// </summary>
      public bool CanChange { [return: MarshalAs( UnmanagedType.U1 )] get { return mCanChange; } }

      /// <summary>
      /// Gets the connector info that describes the entry's primary connection.
      /// If there is no connection, then it returns ConnectorInfo.None.
      /// If there can be no connection, then it returns ConnectorInfo.NotUsed.
      /// </summary>
      public unsafe ConnectorInfo PrimaryConnector
      {
         get
         {
            // Sentinel ids are matched first so None and NotUsed come back as the shared
            // instances; only other ids are resolved through the database.
            SpecCauseEffect props = NativeMethods.GetNativeSpecInfo( GetNativeInfo(), SpecPropPrimaryConnector );
            int nativeid = NativeMethods.GetNativeInt( props );
            ConnectorInfo connector;

            if ( nativeid == ConnectorInfo.None.mNativeId )
               connector = ConnectorInfo.None;
            else if ( nativeid == ConnectorInfo.NotUsed.mNativeId )
               connector = ConnectorInfo.NotUsed;
            else
               connector = Database.LocateConnector( nativeid );

            // Keeps this object alive until the native reads above have completed.
            GC.KeepAlive( this );
            return connector;
         }
      }

      /// <summary>
      /// Gets the connector info that describes the entry's secondary connection.
      /// If there is no connection, then it returns ConnectorInfo.None.
      /// If there can be no connection, then it returns ConnectorInfo.NotUsed.
      /// </summary>
      public unsafe ConnectorInfo SecondaryConnector
      {
         get
         {
            // Same sentinel handling as PrimaryConnector.
            SpecCauseEffect props = NativeMethods.GetNativeSpecInfo( GetNativeInfo(), SpecPropSecondaryConnector );
            int nativeid = NativeMethods.GetNativeInt( props );
            ConnectorInfo connector;

            if ( nativeid == ConnectorInfo.None.mNativeId )
               connector = ConnectorInfo.None;
            else if ( nativeid == ConnectorInfo.NotUsed.mNativeId )
               connector = ConnectorInfo.NotUsed;
            else
               connector = Database.LocateConnector( nativeid );

            GC.KeepAlive( this );
            return connector;
         }
      }
      #endregion

      #region Public Methods

      /// <summary>
      /// Sets the primary connector to the specified connector if allowed. Must be used by the
      /// Specification's Library.
      /// When done with the table entry, table entries must be set back with SetTableEntry() in order
      /// for changes to be saved to the database.
      /// </summary>
      /// <param name="connector">The connector</param>
      /// <returns>The result of the operation</returns>
      public unsafe DBOperationResult SetPrimaryConnector( ConnectorInfo connector )
      {
         // Status starts as Failed so every early return below reports failure with only its
         // message set.
         DBOperationResult result = new DBOperationResult();
         result.mStatus = ResultStatus.Failed;
         if ( connector == null )
         {
            result.mMessage = "The connector cannot be null. Use ConnectorInfo.None to set as 'None' or ConnectorInfo.NotUsed to set as 'Not Used'.";
            return result;
         }

         // Validity depends on Library, read from the native entry as Create stored it. Because
         // this runs before the CanChange test, an unsuitable connector is reported even on a
         // read-only entry.
         if ( !IsValidConnector( connector, Library ) )
         {
            result.mMessage = "The connector is not valid for this specification table.";
            return result;
         }

         if ( !mCanChange )
         {
            result.mMessage = "The table entry cannot be changed";
            return result;
         }

         // This writes straight into the native entry; per the summary, the change is kept in the
         // database only once the entry is passed back with SetTableEntry.
         SpecCauseEffect props = NativeMethods.GetNativeSpecInfo( GetNativeInfo(), SpecPropPrimaryConnector );
         NativeMethods.SetNativeInt( props, connector.mNativeId );

         result.mMessage = "The primary connector was set successfully";
         result.mStatus = ResultStatus.Succeeded;

         return result;
      }

      /// <summary>
      /// Sets the secondary connector to the specified connector if allowed. Must be used
      /// by the Specification's Library.
      /// When done with the table entry, table entries must be set back with SetTableEntry() in order
      /// for changes to be saved to the database.
      /// </summary>
      /// <param name="connector">The connector</param>
      /// <returns>The result of the operation</returns>
      public unsafe DBOperationResult SetSecondaryConnector( ConnectorInfo connector )
      {
         // Same order of checks and result handling as SetPrimaryConnector.
         DBOperationResult result = new DBOperationResult();
         result.mStatus = ResultStatus.Failed;
         if ( connector == null )
         {
            result.mMessage = "The connector cannot be null. Use ConnectorInfo.None to set as 'None' or ConnectorInfo.NotUsed to set as 'Not Used'.";
            return result;
         }

         if ( !IsValidConnector( connector, Library ) )
         {
            result.mMessage = "The connector is not valid for this specification table.";
            return result;
         }

         if ( !mCanChange )
         {
            result.mMessage = "The table entry cannot be changed";
            return result;
         }

         SpecCauseEffect props = NativeMethods.GetNativeSpecInfo( GetNativeInfo(), SpecPropSecondaryConnector );
         NativeMethods.SetNativeInt( props, connector.mNativeId );

         result.mMessage = "The secondary connector was set successfully";
         result.mStatus = ResultStatus.Succeeded;

         return result;
      }

      /// <summary>
      /// Static method for determining if a gauge is appropriate for the specified library type
      /// We use the gauge's table type to determine if it is appropriate for the specified library
      /// </summary>
      /// <param name="gauge">The gauge in question</param>
      /// <param name="library">A valid library for use with the material</param>
      /// <returns>True if it is a valid gauge for the specified library type</returns>
      [return: MarshalAs( UnmanagedType.U1 )]
      public static bool IsValidGauge( Gauge gauge, SpecificationLibraryType library )
      {
         if ( gauge == null )
            return false;

         // Undefined values are rejected before the enum is cast to uint for the native call.
         if ( !Enum.IsDefined( typeof( SpecificationLibraryType ), library ) )
            return false;

         // Gauge.None counts as valid for every defined library without asking the native side.
         if ( gauge.mIsNone )
            return true;

         // The gauge's table type decides validity; a non-zero native result means it fits the
         // library.
         return NativeMethods.IsValidMaterialAndFittingLibraryForSpec( (int)gauge.Type, (uint)library, 0 ) != 0;
      }
      #endregion

      #region IDisposable Methods and Helpers

      /// <summary>
      /// Dispose pattern helper function for managed resources that exist
      /// by design.  Inheriting class overrides should call the base version after
      /// deleting resources.  The caller of this method is
      /// the public Dispose().
      /// </summary>
      virtual protected void ReleaseManagedResources( )
      {
      }

      /// <summary>
      /// Dispose pattern helper function for unmanaged resources that exist
      /// by design.  Inheriting class overrides should call the base version after
      /// deleting resources. The caller of this method is
      /// the public Dispose() and the protected Finalizer.
      /// </summary>
      virtual protected void ReleaseUnmanagedResources( )
      {
      }

      #endregion

      /// <summary>
      /// Return the native length1.
      /// </summary>
      protected unsafe double Length1
      {
         get
         {
            SpecCauseEffect props = NativeMethods.GetNativeSpecInfo( GetNativeInfo(), SpecPropLength1 );
            double d = NativeMethods.GetNativeDouble( props );
            GC.KeepAlive( this );
            return d;
         }
      }

      /// <summary>
      /// Return the native length2.
      /// </summary>
      protected unsafe double Length2
      {
         get
         {
            SpecCauseEffect props = NativeMethods.GetNativeSpecInfo( GetNativeInfo(), SpecPropLength2 );
            double d = NativeMethods.GetNativeDouble( props );
            GC.KeepAlive( this );
            return d;
         }
      }

      /// <summary>
      /// Gets the material used in the entry
      /// If the material is any, then return Material.Any.
      /// </summary>
      protected unsafe Material Material
      {
         get
         {
            SpecCauseEffect props = NativeMethods.GetNativeSpecInfo( GetNativeInfo(), SpecPropMaterial );
            int mat = NativeMethods.GetNativeInt( props );
            Material material;

            // A negative native material id stands for Material.Any; zero and above are looked up.
            if ( mat < 0 )
               material = Material.Any;
            else
               material = Database.LocateMaterial( mat );

            GC.KeepAlive( this );
            return material;
         }
      }

      /// <summary>
      /// Gets the specification library type
      /// </summary>
      protected unsafe SpecificationLibraryType Library
      {
         get
         {
            SpecCauseEffect props = NativeMethods.GetNativeSpecInfo( GetNativeInfo(), SpecPropLibraryType );
            // The raw int is cast without a range check, so the result can be an undefined enum
            // value; IsValidGauge rejects such values.
            int lib = NativeMethods.GetNativeInt( props );
            GC.KeepAlive( this );
            return (SpecificationLibraryType)lib;
         }
      }

      /// <summary>
      /// Gets the specification valid for type
      /// </summary>
      protected unsafe SpecificationValidForType ValidFor
      {
         get
         {
            SpecCauseEffect props = NativeMethods.GetNativeSpecInfo( GetNativeInfo(), SpecPropValidFor );
            int validFor = NativeMethods.GetNativeInt( props );
            GC.KeepAlive( this );
            return (SpecificationValidForType)validFor;
         }
      }

      #region Helper Methods

      /// <summary>
      /// Checks run in this order: null, material found and not Any, gauge not None, gauge on the material,
      /// CanChange, then fit for the library. The first failure sets the message and returns.
      /// </summary>
      protected unsafe DBOperationResult SetGaugeInternal( Gauge gauge )
      {
         DBOperationResult result = new DBOperationResult();
         result.mStatus = ResultStatus.Failed;
         if ( gauge == null )
         {
            result.mMessage = "The gauge cannot be null";
            return result;
         }

         // Material is read from native once and reused for the remaining checks.
         Material mat = Material;
         // A stored material id that the database no longer holds has no gauges to match.
         if ( mat == null )
         {
            result.mMessage = "The gauge was not found on the material";
            return result;
         }
         if ( mat.mIsAny )
         {
            result.mMessage = "The gauge cannot be set if the material is Material.Any";
            return result;
         }

         // Gauge.None is only acceptable with Material.Any, and Any was already rejected above, so
         // None is always refused here.
         if ( gauge.mIsNone )
         {
            result.mMessage = "The gauge cannot be Gauge.None unless the material is Material.Any";
            return result;
         }

         bool found = false;
         // Membership is decided by comparing GetGaugeInfo results, not native ids.
         foreach ( Gauge test in mat.Gauges )
         {
            if ( gauge.GetGaugeInfo() == test.GetGaugeInfo() )
            {
               found = true;
               break;
            }
         }

         if ( !found )
         {
            result.mMessage = "The gauge was not found on the material";
            return result;
         }

         // CanChange is tested only after the gauge has been matched to the material, so a
         // mismatch is reported first even on a read-only entry.
         if ( !mCanChange )
         {
            result.mMessage = "The table entry cannot be changed";
            return result;
         }

         if ( !IsValidGauge( gauge, Library ) )
         {
            result.mMessage = "The gauge is not valid for the Specification's Library";
            return result;
         }

         // Only the gauge's native id is stored; GetGauge resolves it back through the entry's
         // current material.
         SpecCauseEffect props = NativeMethods.GetNativeSpecInfo( GetNativeInfo(), SpecPropGauge );
         NativeMethods.SetNativeInt( props, gauge.mNativeId );

         result.mMessage = "The gauge was successfully set";
         result.mStatus = ResultStatus.Succeeded;

         return result;
      }

      /// <summary>
      /// Never returns null: every path without a match ends in Gauge.None.
      /// </summary>
      protected unsafe Gauge GetGauge()
      {
         SpecCauseEffect props = NativeMethods.GetNativeSpecInfo( GetNativeInfo(), SpecPropGauge );
         int nativeGaugeId = NativeMethods.GetNativeInt( props );

         // The None sentinel is matched before the material is read.
         if ( nativeGaugeId == Gauge.None.mNativeId )
            return Gauge.None;

         Material material = Material;

         // A material that cannot be resolved also yields Gauge.None.
         if ( material == null )
            return Gauge.None;

         // The stored id is searched only among the gauges of the entry's material; an id not
         // found there yields Gauge.None.
         foreach ( Gauge gauge in material.Gauges )
            if ( gauge.mNativeId == nativeGaugeId )
               return gauge;

         return Gauge.None;
      }
      #endregion

      #region Internal Create and Constructor
      /// <summary>
      /// Static Create methods for calling from the dotnetbridge
      /// These return instances of specyfic derived classes based upon
      /// the type of table entry.
      /// </summary>
      internal static unsafe SpecificationTableEntry Create( int nativeIndex, int nativeSpecId, SpecificationTableType tableType,
         int materialId, SpecificationLibraryType library, SpecificationValidForType validFor, double tableLength,
         [MarshalAs( UnmanagedType.U1 )] bool canChange )
      {
         // A negative index means there is no entry, so null is returned before anything native is
         // touched.
         if ( nativeIndex < 0 )
            return null;

         SpecificationTableEntry ste = null;
         // A null pointer from this lookup also yields null, with nothing written.
         SpecCauseEffect* entry = GetNativeInfoById( nativeIndex, nativeSpecId );

         // These values are written into the native entry before any derived object exists,
         // because the Library, Material and ValidFor getters read them back from there rather
         // than from fields.
         if ( entry != null )
         {
            // store setable vars
            NativeMethods.SetNativeInt( NativeMethods.GetNativeSpecInfo( entry, SpecPropMaterial ), materialId );
            NativeMethods.SetNativeInt( NativeMethods.GetNativeSpecInfo( entry, SpecPropValidFor ), (int)validFor );
            NativeMethods.SetNativeInt( NativeMethods.GetNativeSpecInfo( entry, SpecPropLibraryType ), (int)library );
            NativeMethods.SetNativeDouble( NativeMethods.GetNativeSpecInfo( entry, SpecPropTableLength ), tableLength );

            // A table type not listed here leaves ste null, so the caller gets null even though
            // the native values above were already written.
            switch ( tableType )
            {
               case SpecificationTableType.SingleDimension:
               case SpecificationTableType.SingleDimensionPlusLength:
                  switch ( library )
                  {
                     case SpecificationLibraryType.Rectangular:
                        ste = new SingleDimensionRectangularSpecificationTableEntry( nativeIndex, nativeSpecId, canChange );
                        break;
                     case SpecificationLibraryType.Round:
                        ste = new SingleDimensionRoundSpecificationTableEntry( nativeIndex, nativeSpecId, canChange );
                        break;
                     case SpecificationLibraryType.FlatOval:
                        ste = new SingleDimensionOvalSpecificationTableEntry( nativeIndex, nativeSpecId, canChange );
                        break;
                     case SpecificationLibraryType.Standard:
                        ste = new SingleDimensionStandardSpecificationTableEntry( nativeIndex, nativeSpecId, canChange );
                        break;
                     case SpecificationLibraryType.Electrical:
                        ste = new SingleDimensionElectricalSpecificationTableEntry( nativeIndex, nativeSpecId, canChange );
                        break;
                     case SpecificationLibraryType.Pipework:
                     default:
                        ste = new SingleDimensionPipeworkSpecificationTableEntry( nativeIndex, nativeSpecId, canChange );
                        break;
                  }
                  break;
               case SpecificationTableType.LongSideShortSide:
               case SpecificationTableType.LongSideShortSidePlusLength:
                  switch ( library )
                  {
                     case SpecificationLibraryType.Rectangular:
                        ste = new LongSideShortSideRectangularSpecificationTableEntry( nativeIndex, nativeSpecId, canChange );
                        break;
                     // Round gets the single-dimension round kind even for a long-side/short-side
                     // table.
                     case SpecificationLibraryType.Round:
                        ste = new SingleDimensionRoundSpecificationTableEntry( nativeIndex, nativeSpecId, canChange );
                        break;
                     case SpecificationLibraryType.FlatOval:
                        ste = new LongSideShortSideOvalSpecificationTableEntry( nativeIndex, nativeSpecId, canChange );
                        break;
                     case SpecificationLibraryType.Standard:
                        ste = new LongSideShortSideStandardSpecificationTableEntry( nativeIndex, nativeSpecId, canChange );
                        break;
                     case SpecificationLibraryType.Electrical:
                        ste = new LongSideShortSideElectricalSpecificationTableEntry( nativeIndex, nativeSpecId, canChange );
                        break;
                     // Pipework and any undefined library value get the single-dimension pipework
                     // kind in both table layouts.
                     case SpecificationLibraryType.Pipework:
                     default:
                        ste = new SingleDimensionPipeworkSpecificationTableEntry( nativeIndex, nativeSpecId, canChange );
                        break;
                  }
                  break;
            }

         }

         return ste;
      }

      /// <summary>
      /// Constructor
      /// </summary>
      /// <param name="nativeIndex">Index of the table entry in the spec</param>
      /// <param name="nativeSpecId">Native spec id this belongs to</param>
      /// <param name="canChange">Flag on whether this can be changed or not</param>
      internal SpecificationTableEntry( int nativeIndex, int nativeSpecId, [MarshalAs( UnmanagedType.U1 )] bool canChange )
      {
         // Only identifiers are kept; the native entry is found again on each access through
         // GetNativeInfo.
         mNativeIndex = nativeIndex;
         mNativeSpecId = nativeSpecId;
         mCanChange = canChange;
      }

      #endregion

      #region Native Helpers

      /// <summary>
      /// The native entry at the index of the specification.
      /// </summary>
      internal static unsafe SpecCauseEffect* GetNativeInfoById( int nativeIndex, int nativeSpecId )
      {
         return NativeMethods.GetSpecRow( nativeSpecId, nativeIndex, 0 );
      }

      /// <summary>
      /// None and NotUsed suit every library; another connector suits one when its shape goes
      /// with the library's domain.
      /// </summary>
      private static bool IsValidConnector( ConnectorInfo connector, SpecificationLibraryType library )
      {
         if ( connector.mIsNone || connector.IsNotUsed )
            return true;

         ConnectorLibraryType shape = connector is RoundConnectorInfo ? ConnectorLibraryType.Round
            : connector is OvalConnectorInfo ? ConnectorLibraryType.Oval : ConnectorLibraryType.Rectangular;
         return ConnectorInfo.ValidateConnectorShapeAndDomain( shape, Specification.GetDomainFromLibrary( library ) );
      }

      /// <summary>
      /// The pointer is looked up again on every call from the stored index and spec id. KeepAlive
      /// stops this object being finalized before the lookup that uses its fields has finished.
      /// </summary>
      internal unsafe SpecCauseEffect* GetNativeInfo()
      {
         SpecCauseEffect* se = GetNativeInfoById( mNativeIndex, mNativeSpecId );
         GC.KeepAlive( this );
         return se;
      }
      #endregion

      #region Dispose Methods

      #region Implements IDisposable.
      // Derived classes should not be able to override this method.
      public void Dispose( )
      {
         Dispose( true );
         // After an explicit Dispose the finalizer is suppressed, so ReleaseUnmanagedResources
         // does not run a second time.
         GC.SuppressFinalize( this );
      }

      // Dispose(bool disposing) executes in two distinct scenarios.
      // If disposing equals true, the method has been called directly
      // or indirectly by a user's code. Managed and unmanaged resources
      // can be disposed.
      // If disposing equals false, the method has been called by the
      // runtime from inside the finalizer and you should not reference
      // other objects. Only unmanaged resources can be disposed.
      protected virtual void Dispose( [MarshalAs( UnmanagedType.U1 )] bool alsoManaged )
      {
         // Both paths release unmanaged resources; only the explicit path also releases managed
         // ones, and it does so first.
         if ( alsoManaged )
         {
            // Clean up managed resources
            ReleaseManagedResources();
            ReleaseUnmanagedResources();
         }
         else
         {
            // Clean up unmanaged resources
            ReleaseUnmanagedResources();
         }
      }

      // Use C# destructor syntax for finalization code.
      // This destructor will run only if the Dispose method
      // does not get called.
      // It gives your base class the opportunity to finalize.
      // Do not provide destructors in types derived from this class.
      ~SpecificationTableEntry( )
      {
         // Passing false means only unmanaged resources are released from the finalizer.
         Dispose( false );
      }

      #endregion //Implements IDisposable.

      #endregion //Dispose Methods

      #region Variables

      /// <summary>
      /// Selectors passed to GetNativeSpecInfo, each addressing one field of the native entry; the
      /// getter, setter and Create must use the same key for the same value.
      /// </summary>
      private const int SpecPropLibraryType = 1000;
      internal const int SpecPropLength1 = 1001;
      internal const int SpecPropLength2 = 1003;
      internal const int SpecPropTableLength = 1004;
      private const int SpecPropValidFor = 1005;
      private const int SpecPropPrimaryConnector = 2000;
      private const int SpecPropSecondaryConnector = 2003;
      private const int SpecPropMaterial = 3000;
      private const int SpecPropGauge = 3001;

      /// <summary>
      /// Flag on whether this entry can be changed
      /// </summary>
      [DebuggerBrowsable( DebuggerBrowsableState.Never )]
      internal bool mCanChange;

      /// <summary>
      /// Index of this entry in the spec
      /// </summary>
      [DebuggerBrowsable( DebuggerBrowsableState.Never )]
      internal int mNativeIndex;

      /// <summary>
      /// Spec that this entry belongs to
      /// </summary>
      [DebuggerBrowsable( DebuggerBrowsableState.Never )]
      internal int mNativeSpecId;

      #endregion
   }
}
