/*
 * Response headers plus With methods that set the content to an entity, object, list, string,
 * number or boolean. The entity, object and list forms return writers.
 */
namespace WELTERIA.Client.VFP
{
    public interface IVfpMessasgeResponse
    {
        IVfpMessageHeaders Headers { get; }
        IVfpObjectWriter WithMappedEntity(object[] entityValues, IVfpEntityMapper entityMapper);
        IVfpObjectWriter WithEntity(object[] entityValues, object[,] fieldStructure);
        IVfpObjectWriter WithObject();
        IVfpListWriter WithList();
        void WithString(object value);
        void WithNumber(object value);
        void WithBoolean(object value);
    }
}
