using System.Threading.Tasks;
using FieldForce.Core;
using FieldForce.Controls;
using FieldForce.ViewModels;

namespace FieldForce.Pages
{
    /// <summary>
    /// Shows a single annotation; the page keeps no state beyond the annotation passed in, and
    /// leaving it is left to the page's own actions.
    /// </summary>
    public class AnnotationPage : MessageProcessorPage
    {
        public AnnotationPage(MessageProcessorViewModel messageProcessorViewModel, Manager manager, Annotation annotation)
            : base(messageProcessorViewModel, manager)
        {
            Annotation = annotation;
        }

        public Annotation Annotation { get; }

        /// <summary>
        /// Returning true claims the back request as handled, so a hardware back press never pops
        /// this page.
        /// </summary>
        public override Task<bool> TryNavigateBackAsync()
        {
            // They can't go back without performing an action, this prevents them accidently going
            // back by pressing Android hardware back button.
            return Task.FromResult(true);
        }

        public override void OnNavigatedTo() { }
        public override void OnNavigatedAway(bool isDisposing) { }
    }
}
