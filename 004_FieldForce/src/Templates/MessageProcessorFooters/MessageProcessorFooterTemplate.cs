/*
 * Base type for message processor footer template dictionaries; it defines no members.
 */
namespace FieldForce.Templates.MessageProcessorFooters
{
    using Xamarin.Forms;

    public abstract class MessageProcessorFooterTemplate : ResourceDictionary
    {
    }
}
