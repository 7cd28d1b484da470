/*
 * Labour rate variant that adds nothing beyond the base constructor.
 */
namespace Autodesk.Fabrication.DB
{
    public class FabricationRate : LabourRate
    {
        internal FabricationRate(int nativeInfo) : base(nativeInfo)
        {
        }
    }
}
