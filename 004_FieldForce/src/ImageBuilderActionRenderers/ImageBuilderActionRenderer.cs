/*
 * Callers resolve renderers through the untyped RenderAsync entry point. The generic base casts
 * the incoming action to its specific type and passes it to the subclass's typed overload.
 */
using FieldForce.ViewModels;
using System.Threading.Tasks;
using SkiaSharp;
using FieldForce.Model.Builder;

namespace FieldForce.ImageBuilderActionRenderers
{
    public abstract class ImageBuilderActionRenderer
    {
        public abstract Task RenderAsync(MessageProcessorViewModel messageProcessorViewModel, FieldForce.Model.Imdb imdb, string prefix, SKCanvas canvas, ImageBuilderAction action);

        protected ImageBuilderActionRenderer()
        {
        }
    }

    /// <summary>
    /// Base for the renderer of one action type: the action comes typed.
    /// </summary>
    public abstract class ImageBuilderActionRenderer<T> : ImageBuilderActionRenderer where T : ImageBuilderAction
    {
        /// <summary>
        /// Sealing this override means subclasses implement only the typed overload. The cast
        /// throws InvalidCastException if the action is not a T, so each renderer's registered name
        /// must match the action type name that GroupRenderer looks up.
        /// </summary>
        public sealed override Task RenderAsync(MessageProcessorViewModel messageProcessorViewModel, FieldForce.Model.Imdb imdb, string prefix, SKCanvas canvas, ImageBuilderAction action)
        {
            return RenderAsync(messageProcessorViewModel, imdb, prefix, canvas, (T)action);
        }

        protected abstract Task RenderAsync(MessageProcessorViewModel messageProcessorViewModel, FieldForce.Model.Imdb imdb, string prefix, SKCanvas canvas, T action);
    }
}
