/*
 * Base type for message processor context template dictionaries; it defines no members.
 */
namespace FieldForce.Templates.MessageProcessorContexts
{
    using Xamarin.Forms;

    public abstract class MessageProcessorContextTemplate : ResourceDictionary
    {
    }
}
