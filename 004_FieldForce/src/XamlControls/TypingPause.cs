using System;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace FieldForce.XamlControls
{
    /// <summary>
    /// Hands a view's typed text on once typing has paused for half a second.
    /// </summary>
    static class TypingPause
    {
        public static void Attach(InputView view, Action<string> typed)
        {
            CancellationTokenSource delay = null;
            view.TextChanged += async (s, e) =>
            {
                delay?.Cancel();
                var current = delay = new CancellationTokenSource();
                try
                {
                    await Task.Delay(500, current.Token);
                }
                catch (TaskCanceledException)
                {
                    return;
                }
                typed(view.Text);
            };
        }
    }
}
