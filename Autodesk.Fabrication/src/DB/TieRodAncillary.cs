namespace Autodesk.Fabrication.DB
{
    /// <summary>
    /// Represents an Ancillary TieRod. It has a diameter that is used for port diameter canidate calculation. 
    /// <para>Example: Rod to connect and tie factories for example</para></summary>
    public class TieRodAncillary : AncillaryBase
    {
        /// <summary>
        /// Get/Set the PriceList to use for cost calculations.
        /// <para>Defer from the base AncillaryBase class</para></summary>
        public override PriceListBase PriceList {
            // Tie rods carry the same price list and time table overrides as support rods.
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
        /// Get/Set the diameter of the tie rod.
        /// <para>Defer from the base AncillaryBase class</para></summary>
        public override double Diameter {
            // The tie rod diameter is read the same way as the support rod diameter.
            get {
                return this.GetDiameter();
            }
            set {
                // The value goes to SetDiameter unchanged, with no range check in this class.
                this.SetDiameter(value);
            }
        }
        
        /// <summary>
        /// Constructor - use by the Ancillaries database to initialize an TieRodAncillary object that already exists in the DB.
        /// </summary>
        /// <param name="nativeId">Integer ID from the database to retrieve the tie rod.</param>
        internal TieRodAncillary(int nativeId) : base(nativeId,AncillaryTypeEnum.TieRod)
        {
        }
    }
}
