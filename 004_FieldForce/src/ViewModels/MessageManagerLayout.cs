/*
 * Holds a message manager view model together with a header layout model.
 */
namespace FieldForce.ViewModels
{
    public class MessageManagerLayout
    {
        public MessageManagerViewModel MessageManagerViewModel { get; set; }
        public Model.Header.Layout Layout { get; set; }
    }
}
