namespace Autodesk.Fabrication.DB
{
    /// <summary>
    /// Represents an Ancillary SupportRod. It has a diameter that is used for port diameter canidate calculation.
    /// <para>Example: Rod to support a hanger </para>
    /// </summary>
    public class SupportRodAncillary : AncillaryBase
    {
        /// <summary>
        /// Get/Set the PriceList to use for cost calculations.
        /// <para>Defer from the base AncillaryBase class</para></summary>
        public override PriceListBase PriceList {
            // Support rods carry cost and time tables like gaskets, in addition to a diameter.
            get {
                return this.GetPriceList();
            }
            set {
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
        /// Get/Set the diameter of the support rod.
        /// <para>Defer from the base AncillaryBase class</para></summary>
        public override double Diameter {
            // Diameter is overridden only on rod kinds; reads go through the base GetDiameter
            // helper.
            get {
                return this.GetDiameter();
            }
            set {
                // Unlike the table setters, SetDiameter takes no flag, so the value is passed
                // straight through.
                this.SetDiameter(value);
            }
        }

        /// <summary>
        /// Constructor - use by the Ancillaries database to initialize an SupportRodAncillary object that already exists in the DB.
        /// </summary>
        /// <param name="nativeId">Integer ID from the database to retrieve the support rod.</param>
        internal SupportRodAncillary(int nativeId) : base(nativeId,AncillaryTypeEnum.SupportRod)
        {
        }
    }
}
