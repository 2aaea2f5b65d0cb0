using System;
using Renvaren.UIElements;

namespace AccessLvl
{
    /// <summary>
    /// Themed button whose press goes through only if the current user's access level allows it.
    /// This library cannot know the user, so the host that does sets AccessGranted; while no host
    /// has set it, every press goes through.
    /// </summary>
    public class AdvUIButton : AdvUIControls.AdvUIButton
    {
        public static Predicate<AdvUIButton> AccessGranted;

        protected override void OnClick(UIMouseEventArgs e)
        {
            Predicate<AdvUIButton> granted = AccessGranted;
            if (granted == null || granted(this))
                base.OnClick(e);
        }
    }
}
