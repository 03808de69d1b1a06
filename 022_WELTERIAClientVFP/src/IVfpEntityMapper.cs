/*
 * Converts between an entity's value array and an IVfpObject, in both directions.
 */
namespace WELTERIA.Client.VFP
{
    public interface IVfpEntityMapper
    {
        IVfpObject MapToObj(object[] vfpValues);

        object[] MapFromObj(IVfpObject vfpObject);
    }
}
