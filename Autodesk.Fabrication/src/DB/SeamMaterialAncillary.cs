namespace Autodesk.Fabrication.DB
{
    /// <summary>
    /// Represents an Ancillary SeamMaterial. Only exists for compatibility and filling purpose. It has not properties or quantity.
    /// </summary>
    public class SeamMaterialAncillary : AncillaryBase
    {
        /// <summary>
        /// Not used for this type. Has no implementation.
        /// </summary>
        public override double CostByQty
        {
            // Always 0, so seam material adds nothing to cost totals.
            get { return 0; }
            // Writes are ignored, so the property never holds a caller's value.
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
            // Time values for seam material behave the same way: always 0, writes dropped.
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
        internal SeamMaterialAncillary(int nativeId) : base(nativeId,AncillaryTypeEnum.SeamMaterial)
        {
        }
    }
}
