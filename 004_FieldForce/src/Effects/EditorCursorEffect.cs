using Xamarin.Forms;

namespace FieldForce.Effects
{
    /// <summary>
    /// Keeps an editor's cursor and the attached CursorPosition (characters from the start) in
    /// step both ways; the platform's "FieldForce.EditorCursorEffect" carries it out: it sets
    /// CursorPosition when the user moves the cursor and moves the cursor when CursorPosition is set.
    /// </summary>
    public class EditorCursorEffect : RoutingEffect
    {
        public static readonly BindableProperty CursorPositionProperty = BindableProperty.CreateAttached("CursorPosition", typeof(int), typeof(EditorCursorEffect), 0, BindingMode.TwoWay);

        public EditorCursorEffect() : base("FieldForce.EditorCursorEffect")
        {
        }

        public static int GetCursorPosition(BindableObject view) => (int)view.GetValue(CursorPositionProperty);

        public static void SetCursorPosition(BindableObject view, int value) => view.SetValue(CursorPositionProperty, value);
    }
}
