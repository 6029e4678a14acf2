/*
 * Base type for message processor menu template dictionaries; it defines no members.
 */
namespace FieldForce.Templates.MessageProcessorMenus
{
    using Xamarin.Forms;

    public abstract class MessageProcessorMenuTemplate : ResourceDictionary
    {
    }
}
