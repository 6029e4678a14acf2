using System.Threading.Tasks;
using FieldForce.Controls;
using FieldForce.Pages;

namespace FieldForce.ViewModels
{
    public partial class MessageProcessorViewModel
    {
        #region Annotations and damage checks

        /// <summary>
        /// Shows the annotation's image over the page on show, to mark defects on it full size.
        /// </summary>
        public Task NavigateAnnotationAsync(Annotation annotation)
        {
            return PushAsync(new AnnotationPage(this, Manager, annotation), false);
        }

        /// <summary>
        /// Shows the damage check's image over the page on show, to place its markers.
        /// </summary>
        public Task NavigateDamageCheckAsync(DamageCheck damageCheck)
        {
            return PushAsync(new DamageCheckPage(this, Manager, damageCheck), false);
        }

        #endregion
    }
}
