/*
 * Base type for message processor page template dictionaries; it defines no members.
 */
namespace FieldForce.Templates.MessageProcessorPages
{
    using Xamarin.Forms;

    public abstract class MessageProcessorPageTemplate : ResourceDictionary
    {
    }
}
