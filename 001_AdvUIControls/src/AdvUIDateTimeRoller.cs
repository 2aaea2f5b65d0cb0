/*
 * A date-time roller that plays the shared beep after the base class has handled each mouse press.
 */
using AdvUIControls.Media;
using Log;
using Renvaren.UIElements;

namespace AdvUIControls
{
    public class AdvUIDateTimeRoller : UIDateTimeRoller
    {
        protected override void OnMouseDown(UIMouseEventArgs e)
        {
            // Calling the base class OnMouseDown method
            base.OnMouseDown(e);
            Beeper.Instance.Play();
        }
    }
}
