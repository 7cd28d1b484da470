namespace Autodesk.Fabrication.DB
{
    /// <summary>
    /// Represents an Ancillary Material which is essentially a special material.
    /// <para>Example: Flanges and Fasteners</para></summary>
    public class AncillaryMaterialAncillary : AncillaryBase
    {
        /// <summary>
        /// Get/Set the PriceList to use for cost calculations.
        /// <para>Defer from the base AncillaryBase class</para></summary>
        public override PriceListBase PriceList {
            // The getter defers to the base-class lookup, so this override only fixes which helper
            // backs the property for this ancillary kind.
            get {
                return this.GetPriceList();
            }
            set {
                // The second argument is passed as true here and in the two time-table setters
                // below; its meaning is defined in AncillaryBase.
                SetPriceList(value, true);
            }
        }
        /// <summary>
        /// Get/Set the FabricationTimesTable to use for time calculations.
        /// <para>Defer from the base AncillaryBase class</para></summary>
        public override FabricationTimesTableBase FabricationTimesTable {
            get {
                return this.GetFabricationTimesTable();
            }
            set {
                // Same call shape as the price list setter, so all three tables are assigned the
                // same way for this kind.
                this.SetFabricationTimesTable(value, true);
            }
        }
        /// <summary>
        /// Get/Set the InstallationTimesTable to use for time calculations.
        /// <para>Defer from the base AncillaryBase class</para></summary>
        public override InstallationTimesTableBase InstallationTimesTable {
            get {
                return this.GetInstallationTimesTable();
            }
            set {
                this.SetInstallationTimesTable(value, true);
            }
        }

        /// <summary>
        /// Constructor - use by the Ancillaries database to initialize an AncillaryMaterial object that already exists in the DB.
        /// </summary>
        /// <param name="nativeId">Integer ID from the database to retrieve the material.</param>
        internal AncillaryMaterialAncillary(int nativeId) : base(nativeId,AncillaryTypeEnum.AncillaryMaterial)
        {
        }
    }
}
