/*
 * Declares the AutoColors switch shared by the IColorsSet-implementing controls.
 */
namespace AdvUIControls
{
    public interface IColorsSet
    {
        bool AutoColors { get; set; }
    }
}
