namespace AccessLvl
{
    /// <summary>
    /// Themed button of the screens that name it by its access-level namespace (ConfigMppForm).
    /// </summary>
    public class AdvUIButton : AdvUIControls.AdvUIButton
    {
    }
}
