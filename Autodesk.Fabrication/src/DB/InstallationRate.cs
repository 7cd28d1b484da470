/*
 * Another labour rate variant that only forwards its index to the base.
 */
namespace Autodesk.Fabrication.DB
{
    public class InstallationRate : LabourRate
    {
        internal InstallationRate(int nativeInfo) : base(nativeInfo)
        {
        }
    }
}
