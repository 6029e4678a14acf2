using FieldForce.ViewModels;
using System.Threading.Tasks;
using SkiaSharp;
using FieldForce.Model.Builder;

namespace FieldForce.ImageBuilderActionRenderers
{
    /// <summary>
    /// Base for drawing one image builder action onto a canvas, looked up by action type name.
    /// </summary>
    public abstract class ImageBuilderActionRenderer
    {
        public abstract Task RenderAsync(MessageProcessorViewModel messageProcessorViewModel, FieldForce.Model.Imdb imdb, string prefix, SKCanvas canvas, ImageBuilderAction action);

        protected ImageBuilderActionRenderer()
        {
        }
    }
}
