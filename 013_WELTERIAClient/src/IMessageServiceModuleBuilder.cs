/*
 * Declares a module that registers its actions when given a message service and an action builder.
 */
namespace WELTERIA.Client
{
    public interface IMessageServiceModuleBuilder
    {
        void BuildModule(IMessageService messageService, IMessageServiceActionBuilder actionBuilder);
    }
}
