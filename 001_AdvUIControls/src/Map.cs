/*
 * Named values, with DEFAULT first, so an unset Map equals DEFAULT.
 */
namespace AdvUIControls
{
    public enum Map
    {
        DEFAULT,
        NUMERIC_INT, NUMERIC_DEC, WEIGHT,
        NUMERIC_INT_MINUS, NUMERIC_DEC_MINUS,
        VOLUME
    }
}
