/*
 * Wraps one native ancillary record, found by mNativeId, behind managed properties, with a
 * subclass for each ancillary kind. Each property calls a protected getter or setter, and that
 * getter or setter fetches the native record through GetAncillaryInfo on every call. It then reads
 * or writes one indexed value, the product id text, or the ids that link a price list or times
 * table. Links are turned back into managed objects through Database lookups each time, and
 * nothing is cached here. Writes take effect only while Database.CanEditDB is true. Subclasses
 * override properties that do not apply to their kind, so those read as zero or null and ignore
 * writes. Two static maps convert kinds to and from native type codes.
 */
namespace Autodesk.Fabrication.DB
{
    using System;
    using Autodesk.Fabrication.APIInternal;

    public abstract partial class AncillaryBase : APIObject
    {
        #region Members
        /// <summary>
        /// Set once by the constructor from the fixed kind each subclass passes; nothing here reads
        /// it again from native data.
        /// </summary>
        internal AncillaryTypeEnum mType;
        #endregion

        #region Properties
        /// <summary>
        /// Reports the kind given at construction, not a value mapped from a native type code.
        /// </summary>
        public AncillaryTypeEnum AncillaryType
        {
            get { return mType; }
        }        

        /// <summary>
        /// Virtual like the other properties, so a subclass can replace the native access; in the
        /// base class each read goes to the native record again.
        /// </summary>
        public virtual string ProductId
        {
            get
            {
                return GetProductId();
            }
            set
            {
                SetProductId(value);
            }
        }

        /// <summary>
        /// The three type properties keep enum values as doubles in native slots: the getter
        /// truncates to int and then casts, so a stored 1.0 becomes the enum member whose value is
        /// 1.
        /// </summary>
        public virtual AncillaryCostTypeEnum CostType
        {
            get { return GetCostType(); }
            set { SetCostType(value); }
        }

        public virtual AncillaryFabricationTimeTypeEnum FabricationTimeType
        {
            get { return GetFabricationTimeType(); }
            set { SetFabricationTimeType(value); }
        }

        public virtual AncillaryInstallationTimeTypeEnum InstallationTimeType
        {
            get { return GetInstallationTimeType(); }
            set { SetInstallationTimeType(value); }
        }


        /// <summary>
        /// Setters pass false as their second argument (setType: see SetPriceList); the getters
        /// resolve ids through the database each time.
        /// </summary>
        public virtual PriceListBase PriceList
        {
            get { return GetPriceList(); }
            // Passing false leaves CostType unchanged; only a direct SetPriceList call with true
            // also switches the cost type.
            set { SetPriceList(value, false); }
        }

        public virtual FabricationTimesTableBase FabricationTimesTable
        {
            get { return GetFabricationTimesTable(); }
            set { SetFabricationTimesTable(value, false); }
        }

        public virtual InstallationTimesTableBase InstallationTimesTable
        {
            get { return GetInstallationTimesTable(); }
            set { SetInstallationTimesTable(value, false); }
        }

        /// <summary>
        /// The quantity and length rates below each map one to one onto an AncillaryField slot
        /// through GetValue and SetValue; some subclasses at the end of the file pin them at zero.
        /// </summary>
        public virtual double CostByQty
        {
            get { return GetCostByQty(); }
            set { SetCostByQty(value);  }
        }

        public virtual double WeightByQty
        {
            get { return GetWeightByQty(); }
            set { SetWeightByQty(value); }
        }

        public virtual double FabricationTimeByQty
        {
            get { return GetFabricationTimeByQty(); }
            set { SetFabricationTimeByQty(value);}
        }

        public virtual double InstallationTimeByQty
        {
            get { return GetInstallationTimeByQty(); }
            set { SetInstallationTimeByQty(value); }
        }

        public virtual double CostByLength
        {
            get { return GetCostByLength(); }
            set { SetCostByLength(value); }
        }

        public virtual double WeightByLength
        {
            get { return GetWeightByLength(); }
            set { SetWeightByLength(value); }
        }

        public virtual double FabricationTimeByLength
        {
            get { return GetFabricationTimeByLength(); }
            set { SetFabricationTimeByLength(value); }
        }

        public virtual double InstallationTimeByLength
        {
            get { return GetInstallationTimeByLength(); }
            set { SetInstallationTimeByLength(value); }
        }

        public virtual double LinearLength
        {
            get { return GetLinearLength(); }
            set { SetLinearLength(value); }
        }

        public virtual double AdjustLength
        {
            get { return GetAdjustLength(); }
            set { SetAdjustLength(value); }
        }

        /// <summary>
        /// Unlike the other numeric properties, the base version returns 0.0 and ignores writes
        /// instead of going through GetDiameter and SetDiameter; only an override can reach the
        /// native Diameter slot.
        /// </summary>
        public virtual double Diameter
        {
            get { return 0.0; }
            set {  }
        }
        #endregion

        #region Disposable

        /// <summary>
        /// Explicit disposal path: managed state first, then unmanaged; both release methods are
        /// empty in this class, so disposal effectively only reaches the base.
        /// </summary>
        void TidyManagedAndUnmanagedResources()
        {
            ReleaseManagedResources();
            ReleaseUnmanagedResources();
        }

        /// <summary>
        /// Finalizer path, which touches only unmanaged state.
        /// </summary>
        void TidyUnmanagedResources()
        {
            ReleaseUnmanagedResources();
        }

        protected override void ReleaseManagedResources()
        {
        }

        protected override void ReleaseUnmanagedResources()
        {
        }
        
        /// <summary>
        /// Resolves the link in two steps because a price list is looked up inside its supplier
        /// group. The steps are a non-null pointer to a non-zero group id, a group that Database
        /// can locate, then a non-null pointer to a non-zero price list id that the group contains.
        /// If any step fails the result is null; for example, if group 7 is found but the price
        /// list id is 0, the result is null.
        /// </summary>
        protected unsafe PriceListBase GetPriceList()
        {
            int nativePriceListId = 0;
            int nativeSupplierGroupId = 0;

            // Slot 0 is the only supplier group and price list slot this file reads or writes,
            // here and in SetPriceList.
            var nativeSupplierGroup = InteropWrapper.GetAncillarySupplierGroupId(this.GetAncillaryInfo(), 0);
            
            if (null != nativeSupplierGroup)
            {
                    // Dereferences native memory; the pointer was checked for null just above.
                    nativeSupplierGroupId = *nativeSupplierGroup;
                if (0 == nativeSupplierGroupId)
                    return null;

                // A group id that Database cannot locate is treated the same as no link.
                var parentSuppGroup = Database.LocateSupplierGroup(nativeSupplierGroupId);

                if (null == parentSuppGroup)
                    return null;

                var nativePriceList = InteropWrapper.GetAncillaryPriceListId(this.GetAncillaryInfo(), 0);

                if (null != nativePriceList)
                {
                    nativePriceListId = *(nativePriceList);

                    if (0 != nativePriceListId)
                    {
                        // LocatePriceList may load the group's price lists from native data on
                        // first use; if nothing matches, the result is null as well.
                        var returnValue = parentSuppGroup.LocatePriceList(nativePriceListId);
                        // Keeps this wrapper reachable until the native reads are finished, so it
                        // cannot be finalized in the middle of them.
                        GC.KeepAlive(this);
                        return returnValue;
                    }
                }
            }

            return null;
        }


        /// <summary>
        /// Same pattern as GetPriceList without the supplier group step: table kind 2, a non-zero
        /// id, then Database.LocateFabricationTimesTable, whose result may itself be null.
        /// </summary>
        protected unsafe FabricationTimesTableBase GetFabricationTimesTable()
        {
            int nativeFabricationTableId = 0;

            var nativeFabricationTable = InteropWrapper.GetAncillaryTableId(this.GetAncillaryInfo(), 2);

            if (nativeFabricationTable != null)
            {
                nativeFabricationTableId = *(nativeFabricationTable);
                if (0 != nativeFabricationTableId)
                {
                    var returnValue = Database.LocateFabricationTimesTable(nativeFabricationTableId);
                    GC.KeepAlive(this);
                    return returnValue;
                }
            }

            return null;
        }

        /// <summary>
        /// Mirror of GetFabricationTimesTable using table kind 3; this kind must stay equal to the
        /// one SetInstallationTimesTable writes, or a stored link would not be read back.
        /// </summary>
        protected unsafe InstallationTimesTableBase GetInstallationTimesTable()
        {
            int nativeInstallationTableId = 0;

            var nativeInstallationTable = InteropWrapper.GetAncillaryTableId(this.GetAncillaryInfo(), 3);
            
            if (nativeInstallationTable != null)
            {
                    nativeInstallationTableId = *(nativeInstallationTable);
                if (0 != nativeInstallationTableId)
                {
                    var returnValue = Database.LocateInstallationTimesTable(nativeInstallationTableId);
                    GC.KeepAlive(this);
                    return returnValue;
                }
            }

            return null;
        }

        /// <summary>
        /// True means explicit disposal and releases managed plus unmanaged state; false is the
        /// finalizer path. The finally blocks make base.Dispose run even if a release step throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    TidyManagedAndUnmanagedResources();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    TidyUnmanagedResources();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }

        #endregion

        #region Native values

        /// <summary>
        /// The values of the native ancillary that the properties read and write.
        /// </summary>
        internal enum AncillaryField
        {
            /// <summary>
            /// Each member is sent as its ordinal, CostType 0 through Diameter 13, to the native
            /// get and set calls, so inserting or reordering members changes which native value
            /// every property touches.
            /// </summary>
            CostType,
            FabricationTimeType,
            InstallationTimeType,
            CostByQty,
            WeightByQty,
            FabricationTimeByQty,
            InstallationTimeByQty,
            CostByLength,
            WeightByLength,
            FabricationTimeByLength,
            InstallationTimeByLength,
            LinearLength,
            AdjustLength,
            Diameter
        }

        /// <summary>
        /// Looks up the native record by mNativeId on every call instead of keeping a pointer in a
        /// field; every getter and setter here calls it fresh.
        /// </summary>
        internal unsafe AncillaryPart* GetAncillaryInfo()
        {
            AncillaryPart* info = InteropWrapper.GetAncillaryInfo(mNativeId);
            GC.KeepAlive(this);
            return info;
        }

        /// <summary>
        /// Every numeric and enum-typed value passes through this one native call as a double,
        /// indexed by the field's ordinal.
        /// </summary>
        private unsafe double GetValue(AncillaryField field)
        {
            double value = InteropWrapper.GetAncillaryValue(GetAncillaryInfo(), (int)field);
            GC.KeepAlive(this);
            return value;
        }

        /// <summary>
        /// Writes are dropped without edit permission, as for product entries.
        /// </summary>
        private unsafe void SetValue(AncillaryField field, double value)
        {
            // Permission is checked before the native record is fetched, so a refused write makes
            // no native call at all.
            if (Database.CanEditDB)
                InteropWrapper.SetAncillaryValue(GetAncillaryInfo(), (int)field, value);
        }

        /// <summary>
        /// Copies the native text into a new managed string, so the returned value does not follow
        /// later native changes.
        /// </summary>
        protected unsafe string GetProductId()
        {
            string productId = new string(InteropWrapper.GetAncillaryProductId(GetAncillaryInfo()));
            GC.KeepAlive(this);
            return productId;
        }

        protected unsafe void SetProductId(string value)
        {
            // Returns silently when editing is not allowed; the caller gets no error and ProductId
            // keeps its old value.
            if (!Database.CanEditDB)
                return;
            // The converted native string is released as soon as the using block ends, right after
            // the native setter returns.
            using (NativeString nativeProductId = new NativeString(value))
            {
                InteropWrapper.SetAncillaryProductId(GetAncillaryInfo(), nativeProductId.String);
            }
        }

        /// <summary>
        /// Enum setters widen the value to int and then to double, and getters reverse that,
        /// truncating any fractional native value toward zero.
        /// </summary>
        protected AncillaryCostTypeEnum GetCostType() { return (AncillaryCostTypeEnum)(int)GetValue(AncillaryField.CostType); }
        protected void SetCostType(AncillaryCostTypeEnum value) { SetValue(AncillaryField.CostType, (int)value); }
        protected AncillaryFabricationTimeTypeEnum GetFabricationTimeType() { return (AncillaryFabricationTimeTypeEnum)(int)GetValue(AncillaryField.FabricationTimeType); }
        protected void SetFabricationTimeType(AncillaryFabricationTimeTypeEnum value) { SetValue(AncillaryField.FabricationTimeType, (int)value); }
        protected AncillaryInstallationTimeTypeEnum GetInstallationTimeType() { return (AncillaryInstallationTimeTypeEnum)(int)GetValue(AncillaryField.InstallationTimeType); }
        protected void SetInstallationTimeType(AncillaryInstallationTimeTypeEnum value) { SetValue(AncillaryField.InstallationTimeType, (int)value); }
        protected double GetCostByQty() { return GetValue(AncillaryField.CostByQty); }
        protected void SetCostByQty(double value) { SetValue(AncillaryField.CostByQty, value); }
        protected double GetWeightByQty() { return GetValue(AncillaryField.WeightByQty); }
        protected void SetWeightByQty(double value) { SetValue(AncillaryField.WeightByQty, value); }
        protected double GetFabricationTimeByQty() { return GetValue(AncillaryField.FabricationTimeByQty); }
        protected void SetFabricationTimeByQty(double value) { SetValue(AncillaryField.FabricationTimeByQty, value); }
        protected double GetInstallationTimeByQty() { return GetValue(AncillaryField.InstallationTimeByQty); }
        protected void SetInstallationTimeByQty(double value) { SetValue(AncillaryField.InstallationTimeByQty, value); }
        protected double GetCostByLength() { return GetValue(AncillaryField.CostByLength); }
        protected void SetCostByLength(double value) { SetValue(AncillaryField.CostByLength, value); }
        protected double GetWeightByLength() { return GetValue(AncillaryField.WeightByLength); }
        protected void SetWeightByLength(double value) { SetValue(AncillaryField.WeightByLength, value); }
        protected double GetFabricationTimeByLength() { return GetValue(AncillaryField.FabricationTimeByLength); }
        protected void SetFabricationTimeByLength(double value) { SetValue(AncillaryField.FabricationTimeByLength, value); }
        protected double GetInstallationTimeByLength() { return GetValue(AncillaryField.InstallationTimeByLength); }
        protected void SetInstallationTimeByLength(double value) { SetValue(AncillaryField.InstallationTimeByLength, value); }
        protected double GetLinearLength() { return GetValue(AncillaryField.LinearLength); }
        protected void SetLinearLength(double value) { SetValue(AncillaryField.LinearLength, value); }
        protected double GetAdjustLength() { return GetValue(AncillaryField.AdjustLength); }
        protected void SetAdjustLength(double value) { SetValue(AncillaryField.AdjustLength, value); }
        protected double GetDiameter() { return GetValue(AncillaryField.Diameter); }
        protected void SetDiameter(double value) { SetValue(AncillaryField.Diameter, value); }

        /// <summary>
        /// Links the price list, writing the ids GetPriceList reads back; null clears the link.
        /// With setType, the cost type follows: PriceList when linked, NotSet when cleared.
        /// </summary>
        protected unsafe void SetPriceList(PriceListBase priceList, bool setType)
        {
            if (!Database.CanEditDB)
                return;
            *InteropWrapper.GetAncillarySupplierGroupId(GetAncillaryInfo(), 0) = priceList == null ? 0 : priceList.mNativeSupplierGroupId;
            *InteropWrapper.GetAncillaryPriceListId(GetAncillaryInfo(), 0) = priceList == null ? 0 : priceList.mNativeId;
            // The cost type is written only after both ids, and only when the caller asks for it.
            if (setType)
                SetCostType(priceList == null ? AncillaryCostTypeEnum.NotSet : AncillaryCostTypeEnum.PriceList);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Links the fabrication times table (table kind 2); with setType, the fabrication time
        /// type follows.
        /// </summary>
        protected unsafe void SetFabricationTimesTable(FabricationTimesTableBase table, bool setType)
        {
            // Writing 0 clears the link, which GetFabricationTimesTable then reads as null; a null
            // table with setType sets NotSet, any other table sets TimesTable.
            if (!Database.CanEditDB)
                return;
            *InteropWrapper.GetAncillaryTableId(GetAncillaryInfo(), 2) = table == null ? 0 : table.mNativeId;
            if (setType)
                SetFabricationTimeType(table == null ? AncillaryFabricationTimeTypeEnum.NotSet : AncillaryFabricationTimeTypeEnum.TimesTable);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Links the installation times table (table kind 3); with setType, the installation time
        /// type follows.
        /// </summary>
        protected unsafe void SetInstallationTimesTable(InstallationTimesTableBase table, bool setType)
        {
            // Uses table kind 3, matching GetInstallationTimesTable.
            if (!Database.CanEditDB)
                return;
            *InteropWrapper.GetAncillaryTableId(GetAncillaryInfo(), 3) = table == null ? 0 : table.mNativeId;
            if (setType)
                SetInstallationTimeType(table == null ? AncillaryInstallationTimeTypeEnum.NotSet : AncillaryInstallationTimeTypeEnum.TimesTable);
            GC.KeepAlive(this);
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Only stores the id and the kind; no native call happens here, so the id is not checked.
        /// </summary>
        internal AncillaryBase(int nativeId, AncillaryTypeEnum ancillaryType)
        {
            var success = false;
            try
            {
                mNativeId = nativeId;
                mType = ancillaryType;

                success = true;
            }
            finally
            {
                // If an assignment threw, the base is disposed before the exception leaves the
                // constructor.
                if (!success)
                    base.Dispose(true);
            }
        }

        /// <summary>
        /// Kinds without a case, including Unknown, map to 0. The twelve codes match
        /// MapNativeToAncillaryType case for case, so each mapped kind survives a round trip:
        /// Gasket gives 32769, and 32769 gives Gasket.
        /// </summary>
        internal static int MapAncillaryTypeToNative(AncillaryTypeEnum value)
        {
            var type = 0; //Unknown or Undefined

            switch (value)
            {
                case AncillaryTypeEnum.Fixing:
                    type = 1; //MF_FIXINGMETHODLIB
                    break;
                case AncillaryTypeEnum.Corner:
                    type = 2; //MF_CORNERSYSTEM
                    break;
                case AncillaryTypeEnum.Clip:
                    type = 3; //MF_CLIPSYSTEM
                    break;
                case AncillaryTypeEnum.TieRod:
                    type = 5; //MF_TIEROD
                    break;
                case AncillaryTypeEnum.Gasket:
                    type = 32769; //MF_GASKET
                    break;
                case AncillaryTypeEnum.Sealant:
                    type = 32770; //MF_SEALANT
                    break;
                case AncillaryTypeEnum.SupportRod:
                    type = 32771;
                    break;
                case AncillaryTypeEnum.AncillaryMaterial:
                    type = 32772; //MF_ANCILLARYMATERIAL
                    break;
                case AncillaryTypeEnum.AirturnTrack:
                    type = 32773; //MGCF_AIRTURN_TRACK
                    break;
                case AncillaryTypeEnum.AirturnVane:
                    type = 32774; //MGCF_AIRTURN_VANE
                    break;
                case AncillaryTypeEnum.SeamMaterial:
                    type = 32775; //MF_SEAM_MATERIAL
                    break;
                case AncillaryTypeEnum.Isolator:
                    type = 32776; //MF_ISOLATOR_MATERIAL
                    break;
                default:
                    break;
            }

            return type;
        }

        /// <summary>
        /// Any code outside the twelve cases, such as 0 or 4, gives Unknown, which is also the
        /// starting value.
        /// </summary>
        internal static AncillaryTypeEnum MapNativeToAncillaryType(int ftype )
        {
            var ancillaryType = AncillaryTypeEnum.Unknown;

            switch (ftype)
            {
                case 32771:
                    ancillaryType = AncillaryTypeEnum.SupportRod;
                    break;
                case 1:
                    ancillaryType = AncillaryTypeEnum.Fixing;
                    break;
                case 2:
                    ancillaryType = AncillaryTypeEnum.Corner;
                    break;
                case 3:
                    ancillaryType = AncillaryTypeEnum.Clip;
                    break;
                case 5:
                    ancillaryType = AncillaryTypeEnum.TieRod;
                    break;
                case 32769: //MF_GASKET
                    ancillaryType = AncillaryTypeEnum.Gasket;
                    break;
                case 32770: //MF_SEALANT
                    ancillaryType = AncillaryTypeEnum.Sealant;
                    break;
                case 32772: //MF_ANCILLARYMATERIAL
                    ancillaryType = AncillaryTypeEnum.AncillaryMaterial;
                    break;
                case 32773: //MGCF_AIRTURN_TRACK
                    ancillaryType = AncillaryTypeEnum.AirturnTrack;
                    break;
                case 32774: //MGCF_AIRTURN_VANE
                    ancillaryType = AncillaryTypeEnum.AirturnVane;
                    break;
                case 32775: //MF_SEAM_MATERIAL
                    ancillaryType = AncillaryTypeEnum.SeamMaterial;
                    break;
                case 32776: //MF_ISOLATOR_MATERIAL
                    ancillaryType = AncillaryTypeEnum.Isolator;
                    break;
                default:
                    ancillaryType = AncillaryTypeEnum.Unknown;
                    break;
            }


            return ancillaryType;
        }
        #endregion

    }

    /// <summary>
    /// Fixing, corner, clip and isolator ancillaries have no length-based rates here: the four
    /// ByLength properties read 0.0 and drop writes, while the quantity rates and the other
    /// properties still use the base behavior.
    /// </summary>
    public class FixingAncillary : AncillaryBase
    {
        public override double CostByLength {get { return 0.0; } set{ } }
        public override double WeightByLength { get { return 0.0; } set { } }
        public override double FabricationTimeByLength { get { return 0.0; } set { }  }
        public override double InstallationTimeByLength { get { return 0.0; } set { }  }

        internal FixingAncillary(int nativeId) : base(nativeId, AncillaryTypeEnum.Fixing)
        {}
    }

    /// <summary>
    /// Same length-rate overrides as FixingAncillary.
    /// </summary>
    public class CornerAncillary : AncillaryBase
    {
        public override double CostByLength { get { return 0.0; } set { } }
        public override double WeightByLength { get { return 0.0; } set { } }
        public override double FabricationTimeByLength { get { return 0.0; } set { } }
        public override double InstallationTimeByLength { get { return 0.0; } set { } }

        internal CornerAncillary(int nativeId) : base(nativeId, AncillaryTypeEnum.Corner)
        { }
    }


    /// <summary>
    /// Same length-rate overrides as FixingAncillary.
    /// </summary>
    public class ClipAncillary : AncillaryBase
    {
        public override double CostByLength { get { return 0.0; } set { } }
        public override double WeightByLength { get { return 0.0; } set { } }
        public override double FabricationTimeByLength { get { return 0.0; } set { } }
        public override double InstallationTimeByLength { get { return 0.0; } set { } }

        internal ClipAncillary(int nativeId) : base(nativeId, AncillaryTypeEnum.Clip)
        { }
    }

    
    /// <summary>
    /// Same length-rate overrides as FixingAncillary.
    /// </summary>
    public class IsolatorAncillary : AncillaryBase
    {
        public override double CostByLength { get { return 0.0; } set { } }
        public override double WeightByLength { get { return 0.0; } set { } }
        public override double FabricationTimeByLength { get { return 0.0; } set { } }
        public override double InstallationTimeByLength { get { return 0.0; } set { } }

        internal IsolatorAncillary(int nativeId) : base(nativeId, AncillaryTypeEnum.Isolator)
        { }
    }

    /// <summary>
    /// Airturn tracks carry no installation data: the type reads NotSet, there is no table, both
    /// installation rates read 0.0, and writes to all four are ignored; cost, weight and
    /// fabrication properties keep the base behavior.
    /// </summary>
    public class AirturnTrackAncillary : AncillaryBase
    {
        public override AncillaryInstallationTimeTypeEnum InstallationTimeType
        {
            get { return AncillaryInstallationTimeTypeEnum.NotSet; }
            set { }
        }
        public override InstallationTimesTableBase InstallationTimesTable
        {
            get { return null; }
            set { }
        }

        public override double InstallationTimeByQty { get { return 0.0;} set {} }
        public override double InstallationTimeByLength { get { return 0.0; } set { } }

        internal AirturnTrackAncillary(int nativeId) : base(nativeId, AncillaryTypeEnum.AirturnTrack)
        { }
    }

    /// <summary>
    /// Same installation overrides as AirturnTrackAncillary.
    /// </summary>
    public class AirturnVaneAncillary : AncillaryBase
    {
        public override AncillaryInstallationTimeTypeEnum InstallationTimeType
        {
            get { return AncillaryInstallationTimeTypeEnum.NotSet; }
            set { }
        }
        public override InstallationTimesTableBase InstallationTimesTable
        {
            get { return null; }
            set { }
        }


        public override double InstallationTimeByQty { get { return 0.0; } set { } }
        public override double InstallationTimeByLength { get { return 0.0; } set { } }

        internal AirturnVaneAncillary(int nativeId) : base(nativeId, AncillaryTypeEnum.AirturnVane)
        { }
    }
}
