using System.Linq;
using System.Threading.Tasks;
using FieldForce.Core;

namespace FieldForce.EFolderActions
{
    /// <summary>
    /// A heading of the e-folder's menu over the actions inside its element; executing it shows or
    /// hides them.
    /// </summary>
    [Expose(typeof(EFolderAction))]
    public class GroupedItems : EFolderAction
    {
        public EFolderAction[] EFolderActions { get; private set; }

        protected override void Initialise()
        {
            EFolderActions = Definition.Elements().Select(e => Load(EFolderMessageProcessor, e)).Where(a => a != null).ToArray();
        }

        public override Task ExecuteAsync()
        {
            IsShown = !IsShown;
            return Task.CompletedTask;
        }
    }
}
