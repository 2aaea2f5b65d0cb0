// Stand-in for the Renvaren toolkit (outside code): the border styles of Renvaren.Controls.
namespace Renvaren.Controls
{
    public enum RenvarenBorderStyle
    {
        None,
        FixedSingle,
        Fixed3D,
        Rounded,
        Round,
        RoundRect,
        Double
    }
}
