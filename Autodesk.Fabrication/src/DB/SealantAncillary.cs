namespace Autodesk.Fabrication.DB
{
    /// <summary>
    /// Represents an Ancillary Sealant. Only exists for compatibility and filling purpose. It has not properties or quantity.
    /// </summary>
    public class SealantAncillary : AncillaryBase
    {
        /// <summary>
        /// Not used for this type. Has no implementation.
        /// </summary>
        public override double CostByQty
        {
            // Always 0, so totals that add per-quantity cost get nothing from a sealant.
            get { return 0; }
            // Assignments are silently dropped, so a later read still gives 0.
            set { return; }
        }

        /// <summary>
        /// Not used for this type. Has no implementation.
        /// </summary>
        public override double WeightByQty
        {
            get { return 0; }
            set { return; }
        }

        /// <summary>
        /// Not used for this type. Has no implementation.
        /// </summary>
        public override double FabricationTimeByQty
        {
            // Time and weight per quantity also stay at 0 whatever is assigned.
            get { return 0; }
            set { return; }
        }

        /// <summary>
        /// Not used for this type. Has no implementation.
        /// </summary>
        public override double InstallationTimeByQty
        {
            get { return 0; }
            set { return; }
        }

        /// <summary>
        /// Constructor - use by the Ancillaries database to initialize an Ancillary object that already exists in the DB.
        /// </summary>
        /// <param name="nativeId">Integer ID from the database to retrieve the ancillary.</param>
        internal SealantAncillary(int nativeId) : base(nativeId,AncillaryTypeEnum.Sealant)
        {
        }
    }
}
