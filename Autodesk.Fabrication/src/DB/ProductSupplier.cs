namespace Autodesk.Fabrication.DB
{
    /// <summary>
    /// A supplier of the product database.
    /// </summary>
    public class ProductSupplier : APIObject
    {
    }

    /// <summary>
    /// The id a supplier gives a product definition.
    /// </summary>
    public class ProductSupplierIdDefinition : APIObject
    {
    }
}
