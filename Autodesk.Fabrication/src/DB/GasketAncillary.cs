namespace Autodesk.Fabrication.DB
{
    /// <summary>
    /// Represents an Ancillary Gasket.
    /// <para>Example: Gaskets </para>
    /// </summary>
    public class GasketAncillary : AncillaryBase
    {
        /// <summary>
        /// Get/Set the PriceList to use for cost calculations.
        /// <para>Defer from the base AncillaryBase class</para></summary>
        public override PriceListBase PriceList {
            // Gaskets read the price list through the same base helper as the other priced
            // ancillary kinds.
            get {
                return this.GetPriceList();
            }
            set {
                // The true flag matches every other priced ancillary setter, so a gasket assigns
                // its price list the same way they do.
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
                // Fabrication and installation time tables are set with the same flag as the price
                // list.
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
        /// Constructor - use by the Ancillaries database to initialize an GasketAncillary object that already exists in the DB.
        /// </summary>
        /// <param name="nativeId">Integer ID from the database to retrieve the gasket.</param>
        internal GasketAncillary(int nativeId) : base(nativeId,AncillaryTypeEnum.Gasket)
        {
        }
    }
}
