/*
 * Base type for message processor template dictionaries; it defines no members.
 */
namespace FieldForce.Templates.MessageProcessors
{
    using Xamarin.Forms;

    public abstract class MessageProcessorTemplate : ResourceDictionary
    {
    }
}
